/*
 * Exposes the host log so that container-built services receive it injected.
 */
namespace Resto.Front.Api.BanquetInvoicesPrinting.Interfaces
{
    internal interface IPluginContextWrapper
    {
        ILog Log { get; }
    }
}

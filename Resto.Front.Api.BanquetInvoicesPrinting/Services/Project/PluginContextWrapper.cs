/*
 * Passes PluginContext.Log through, reading it anew on each access.
 */
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Services.Project
{
    internal class PluginContextWrapper : IPluginContextWrapper
    {
        public ILog Log => PluginContext.Log;
    }
}

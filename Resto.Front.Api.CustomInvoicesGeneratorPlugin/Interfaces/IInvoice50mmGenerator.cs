/*
 * Builds the SDK print Document, the kind Operation.Print accepts, from a cheque task.
 */
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Print;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    internal interface IInvoice50mmGenerator
    {
        Document GenerateDocument(ChequeTask chequeTask);
    }
}

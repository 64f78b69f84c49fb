using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    internal interface IInvoiceA4Generator
    {
        /// <summary>
        /// Builds the A4 invoice, saves it as a PDF and returns the document it rendered.
        /// </summary>
        Document GenerateDocument(IOrder order, ChequeTask chequeTask);
    }
}

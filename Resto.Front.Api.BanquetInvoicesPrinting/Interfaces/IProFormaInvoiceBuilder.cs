/*
 * Turns an order into the invoice document that the plug-in renders as PDF.
 */
using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Interfaces
{
    internal interface IProFormaInvoiceBuilder
    {
        Document Build(IOrder order);
    }
}

using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Interfaces
{
    /// <summary>
    /// Adds one part of the invoice to the section.
    /// </summary>
    internal interface IInvoiceSectionBuilder
    {
        void Build(Section section, IOrder order);
    }
}

using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    /// <summary>
    /// Adds one part of the A4 invoice to the section.
    /// </summary>
    internal interface IInvoiceSectionBuilder
    {
        void Build(Section section, IOrder order, ChequeTask chequeTask);
    }
}

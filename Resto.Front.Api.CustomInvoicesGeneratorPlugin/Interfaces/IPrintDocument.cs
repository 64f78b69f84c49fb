/*
 * Prints an SDK print document; the order comes along for the implementation to use.
 */
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Print;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    internal interface IPrintDocument
    {
        void Print(Document document, IOrder order);
    }
}

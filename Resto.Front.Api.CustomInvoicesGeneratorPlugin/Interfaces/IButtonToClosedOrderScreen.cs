/*
 * InvoicePrinting takes the same tuple that AddButtonToClosedOrderScreen passes, so the method
 * group fits that callback directly.
 */
using Resto.Front.Api.Data.Device;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    internal interface IButtonToClosedOrderScreen
    {
        void InvoicePrinting((IViewManager viewManager, IOrder order, ICashRegisterInfo device) tuple);
    }
}

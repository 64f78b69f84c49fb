/*
 * A payment-screen button: whether invoice printing is enabled, and a handler that receives the
 * order, the operation service, the view manager and the payment-mode data.
 */
using System;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    internal interface IButtonToPaymentScreen
    {
        bool IsInvoicePrintButtonEnabled { get; }

        void A4InvoicePrinting((IOrder order, IOperationService operationService, IViewManager viewManager, (Guid paymentModeId, string paymentModeName, bool autoPrintInvoice, string notification) data) tuple);
    }
}

/*
 * Keeps one on/off flag for A4 invoice printing. Each run of the payment-screen button handler
 * flips it and pushes the new state to that payment mode's button. ChequeTaskProcessor reads the
 * flag after each cheque.
 */
using System;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
	internal class ButtonToPaymentScreen : IButtonToPaymentScreen
	{
		private IPluginContextWrapper _pluginContext;

		public ButtonToPaymentScreen(IPluginContextWrapper pluginContext)
		{
			_pluginContext = pluginContext;
		}

		/// <summary>
		/// Starts false and is shared by every order this instance handles.
		/// </summary>
		public bool IsInvoicePrintButtonEnabled { get; private set; }

		public void A4InvoicePrinting((IOrder order, IOperationService operationService, IViewManager viewManager, (Guid paymentModeId, string paymentModeName, bool autoPrintInvoice, string notification) data) tuple)
		{
			ToggleButton();
			// Only the payment mode id and the new enabled state are passed, and the other
			// arguments are left at their defaults.
			_pluginContext.Operation.UpdatePaymentScreenButtonState(
				tuple.data.paymentModeId,
				default,
				IsInvoicePrintButtonEnabled,
				default,
				default);
		}

		private void ToggleButton()
		{
			IsInvoicePrintButtonEnabled = !IsInvoicePrintButtonEnabled;
		}
	}
}

/*
 * Runs after each cash-register cheque operation and turns a successful cheque that has customer
 * details into a printed 50 mm receipt for its order. It optionally generates an A4 invoice,
 * depending on the on/off flag kept by the payment-screen button. The receipt document is then
 * stored by order id through the storage service, so the closed-order screen can print it again
 * later. All other register hooks do nothing, and the two Before hooks return null.
 */
using System;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project;
using Resto.Front.Api.Data.Device;
using Resto.Front.Api.Data.Device.Results;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Devices;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.ChequeTaskProcessors
{
	internal sealed class ChequeTaskProcessor : IChequeTaskProcessor
	{
		private readonly IButtonToPaymentScreen _buttonToPaymentScreen;
		private readonly IInvoice50mmGenerator _invoice50mmGenerator;
		private readonly IInvoiceA4Generator _invoiceA4Generator;
		private readonly IPluginContextWrapper _pluginContext;
		private readonly IPrintDocument _printDocument;
		private readonly ILog _log;
		private readonly IStorage _storage;

		/// <summary>
		/// Either guard returns before the try block, so a cheque without customer details or with
		/// a failed register result gets no receipt and no stored copy.
		/// </summary>
		public void AfterDoChequeAction(ChequeTask chequeTask, PostResult result, ICashRegisterInfo device, IOperationService operationService,
			IViewManager viewManager)
		{
			_log.StartMethod("chequeTask is", chequeTask);
			if (chequeTask.CustomerDetailsInfo == null)
			{
				_log.DebugError("CustomerDetailsInfo is null.");
				return;
			}

			if (!result.Success)
			{
				_log.DebugError("The Cash Register worked with an error.", result);
				return;
			}

			try
			{
				// The order is loaded first because both the A4 generator and the printer take it
				// alongside the cheque task.
				var order = _pluginContext.Operation.GetOrderById(chequeTask.OrderId);
				var document = _invoice50mmGenerator.GenerateDocument(chequeTask);

				// The flag is flipped by the payment-screen button, and nothing returned by the A4
				// generator is kept here.
				if (_buttonToPaymentScreen.IsInvoicePrintButtonEnabled)
					_invoiceA4Generator.GenerateDocument(order, chequeTask);

				// Printing comes before saving, so if Print throws, no receipt is stored and a
				// later reprint for this order finds nothing.
				_printDocument.Print(document, order);
				_storage.SaveReceipt(chequeTask.OrderId, document);
			}
			catch (Exception e)
			{
				// Any failure in generating, printing or saving is shown to the cashier as an
				// error message under the plugin name and logged, but it is not rethrown out of
				// this hook.
				_pluginContext.Operation.AddErrorMessage(e.Message, GlobalConst.NamePlugin);
				_log.DebugError(e);
			}

			_log.FinishMethod();
		}

		public ChequeTaskProcessor(IPluginContextWrapper pluginContext, IInvoice50mmGenerator invoice50MmGenerator,
			IButtonToPaymentScreen buttonToPaymentScreen,
			IInvoiceA4Generator invoiceA4Generator,
			IPrintDocument printDocument, IStorage storage)
		{
			_buttonToPaymentScreen = buttonToPaymentScreen;
			_invoice50mmGenerator = invoice50MmGenerator;
			_invoiceA4Generator = invoiceA4Generator;
			_pluginContext = pluginContext;
			_printDocument = printDocument;
			_log = pluginContext.Log;
			_storage = storage;
		}

		public bool IsPrimary => false;

		public void AfterOpenSession(ICashRegisterInfo device, PostResult result, IViewManager viewManager)
		{
		}

		public void AfterPayIn(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager)
		{
		}

		public void AfterPayOut(ICashRegisterInfo device, decimal sum, PostResult result, IViewManager viewManager)
		{
		}

		public void AfterXReport(ICashRegisterInfo device, PostResult result, IViewManager viewManager)
		{
		}

		public void AfterZReport(ICashRegisterInfo device, PostResult result, IUser authUser, IViewManager viewManager)
		{
		}

		/// <summary>
		/// Returning null supplies no result before the cheque is run.
		/// </summary>
		public BeforeDoChequeActionResult? BeforeDoChequeAction(ChequeTask chequeTask, ICashRegisterInfo device,
			CashRegisterChequeExtensions chequeExtensions, IViewManager viewManager)
		{
			return null;
		}

		public void AfterDoFfd11CorrectionOnPaymentOrderAction(Ffd11CorrectionTask correctionTask, PostResult result,
			ICashRegisterInfo device, IOperationService operationService, IViewManager viewManager)
		{
		}

		/// <summary>
		/// Returns null, as BeforeDoChequeAction does, for correction tasks.
		/// </summary>
		public BeforeDoChequeActionResult? BeforeDoFfd11CorrectionOnPaymentOrderAction(Ffd11CorrectionTask correctionTask,
			ICashRegisterInfo device, IViewManager viewManager)
		{
			return null;
		}

		public void BeforeOpenSession(ICashRegisterInfo device, IUser authUser, IViewManager viewManager)
		{
		}

		public void BeforePayIn(ICashRegisterInfo device, decimal sumToPayIn, bool isCloseSession, IUser cashier, IViewManager viewManager)
		{
		}

		public void BeforePayOut(ICashRegisterInfo device, decimal availableSum, ref decimal sumToPayOut, bool isCloseSession, IUser cashier, IViewManager viewManager)
		{
		}

		public void BeforeXReport(ICashRegisterInfo device, IUser authUser, IViewManager viewManager)
		{
		}

		public void BeforeZReport(ICashRegisterInfo device, decimal cashRest, IUser authUser, IViewManager viewManager)
		{
		}
	}
}

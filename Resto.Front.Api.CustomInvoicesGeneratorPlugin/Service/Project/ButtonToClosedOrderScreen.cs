/*
 * Prints again a receipt saved earlier for an order. It reads the stored bytes by order id,
 * converts them back into a Document and sends that document to the printer with the order.
 */
using System;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.Data.Device;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
	internal class ButtonToClosedOrderScreen : IButtonToClosedOrderScreen
	{
		private DocumentConverter _documentConverter;
		private readonly IPrintDocument _printDocument;
		private readonly ILog _log;
		private readonly IStorage _storage;

		public ButtonToClosedOrderScreen(IPluginContextWrapper pluginContext, IStorage storage,
			IPrintDocument printDocument, DocumentConverter documentConverter)
		{
			_documentConverter = documentConverter;
			_printDocument = printDocument;
			_log = pluginContext.Log;
			_storage = storage;
		}

		/// <summary>
		/// Only the order from the tuple is used. When no receipt is stored, the method logs and
		/// returns, and exceptions are logged without being rethrown.
		/// </summary>
		public void InvoicePrinting((IViewManager viewManager, IOrder order, ICashRegisterInfo device) tuple)
		{
			_log.StartMethod();
			try
			{
				var receipt = _storage.GetReceiptByOrderId(tuple.order.Id);
				if (receipt == null)
				{
					_log.DebugError("data is null");
					return;
				}

				// If the bytes cannot be parsed, the converter returns its empty default Document,
				// and that document is what gets printed.
				var document = _documentConverter.BytesToDocument(receipt.ReceiptBytes);
				_printDocument.Print(document, tuple.order);
			}
			catch (Exception e)
			{
				_log.DebugError(e);
			}

			_log.FinishMethod();
		}
	}
}

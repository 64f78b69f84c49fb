/*
 * Stores at most one receipt per order in the plugin database, keyed by order id, as bytes from
 * DocumentConverter. Every call opens its own PluginDbContext, and a shared lock object makes
 * saves and reads on this instance take turns. Saving updates an existing row's bytes or adds a
 * new Receipt.
 */
using System;
using System.Linq;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project;
using Resto.Front.Api.Data.Print;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Storages
{
	internal sealed class Storage : IStorage
	{
		public Storage(IPluginContextWrapper pluginContext, DocumentConverter documentConverter)
		{
			_documentConverter = documentConverter;
			_log = pluginContext.Log;
			_lock = new object();
		}
		public void SaveReceipt(Guid orderId, Document document)
		{
			lock (_lock)
			{
				_log.StartMethod("orderId is", orderId);
				var documentBytes = _documentConverter.DocumentToBytes(document);
				using (var dbContext = new PluginDbContext())
				{
					// The new Receipt is only added on the insert path, and on the update path it
					// is used just for the lookup and the log.
					var receipt = Receipt.Create(orderId, documentBytes);
					_log.DebugInfo("receipt", receipt);
					if (dbContext.Receipts.Any(x => x.OrderId == receipt.OrderId))
					{
						_log.DebugInfo("Update old receipt.");
						// The second query returns the tracked row, so changing its bytes here is
						// what SaveChanges writes back.
						GetFirstOrDefault(orderId, dbContext).ReceiptBytes = documentBytes;
					}
					else
					{
						_log.DebugInfo("Add new receipt.");
						dbContext.Receipts.Add(receipt);
					}

					dbContext.SaveChanges();
					_log.FinishMethod();
				}
			}
		}

		public Receipt GetReceiptByOrderId(Guid orderId)
		{
			_log.StartMethod();
			lock (_lock)
			{
				_log.StartMethod();
				using (var dbContext = new PluginDbContext())
				{
					// Returns null when no receipt is stored for the order.
					var receipt = GetFirstOrDefault(orderId, dbContext);
					_log.FinishMethod("receipt is", receipt);
					return receipt;
				}
			}
		}

		private static Receipt? GetFirstOrDefault(Guid orderId, PluginDbContext pluginDbContext)
		{
			return pluginDbContext.Receipts.FirstOrDefault(x => x.OrderId == orderId);
		}

		#region private member

		private DocumentConverter? _documentConverter;

		#endregion
		private readonly ILog _log;
		private readonly object _lock;
	}

}

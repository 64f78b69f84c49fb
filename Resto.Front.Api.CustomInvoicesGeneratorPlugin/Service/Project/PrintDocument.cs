/*
 * Sends an SDK print document to the host's operation service, logging a start line with the order
 * id and a finish line.
 */
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Print;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
    internal class PrintDocument : IPrintDocument
    {
        private readonly IPluginContextWrapper _pluginContext;
        private readonly ILog _log;

        public PrintDocument(IPluginContextWrapper pluginContext)
        {
            _pluginContext = pluginContext;
            // The log is read once, so a later change behind the wrapper's Log does not reach this
            // instance.
            _log = pluginContext.Log;
        }

        /// <summary>
        /// Prints the document on the host's printer; the order only goes to the log.
        /// </summary>
        public void Print(Document document, IOrder order)
        {
            // order.Id is read first, so a null order throws before anything is printed.
            _log.StartMethod("order is", order.Id);
            // If printing throws, the exception leaves this method and no finish line is logged.
            _pluginContext.Operation.Print(document);
            _log.FinishMethod();
        }
    }
}

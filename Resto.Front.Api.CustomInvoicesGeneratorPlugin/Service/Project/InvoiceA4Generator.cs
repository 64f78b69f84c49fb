using System.Collections.Generic;
using System.IO;
using MigraDoc.DocumentObjectModel;
using MigraDoc.Rendering;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
    /// <summary>
    /// Runs every section builder, in the order the container holds them, into one document and saves it
    /// as a PDF named after the invoice number in the host's data storage directory.
    /// </summary>
    internal class InvoiceA4Generator : IInvoiceA4Generator
    {
        private readonly IEnumerable<IInvoiceSectionBuilder> _sectionBuilders;
        private readonly IPluginContextWrapper _pluginContext;
        private readonly ILog _log;

        public InvoiceA4Generator(IEnumerable<IInvoiceSectionBuilder> sectionBuilders, IPluginContextWrapper pluginContext)
        {
            _sectionBuilders = sectionBuilders;
            _pluginContext = pluginContext;
            _log = pluginContext.Log;
        }

        public Document GenerateDocument(IOrder order, ChequeTask chequeTask)
        {
            _log.StartMethod("chequeTask is", chequeTask);
            var document = new Document();
            document.Info.Title = $"{Language.InvoiceText} № {chequeTask.EInvoiceNumber}";
            var section = document.AddSection();

            foreach (var sectionBuilder in _sectionBuilders)
            {
                sectionBuilder.Build(section, order, chequeTask);
                // A blank line between sections keeps their tables apart.
                section.AddParagraph().AddLineBreak();
            }

            var renderer = new PdfDocumentRenderer { Document = document };
            renderer.RenderDocument();
            var fileName = string.Join("_", chequeTask.EInvoiceNumber.Split(Path.GetInvalidFileNameChars())) + ".pdf";
            var path = Path.Combine(_pluginContext.Integration.GetDataStorageDirectoryPath(), fileName);
            renderer.PdfDocument.Save(path);

            _log.FinishMethod("saved to", path);
            return document;
        }
    }
}

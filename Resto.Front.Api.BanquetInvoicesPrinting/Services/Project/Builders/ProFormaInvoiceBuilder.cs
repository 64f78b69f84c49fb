/*
 * Assembles the whole invoice document by passing one shared section to each injected section
 * builder in turn. The order in which the builders are enumerated is therefore the order of the
 * blocks on the page.
 */
using System.Collections.Generic;
using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.BanquetInvoicesPrinting.Extensions;
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Services.Project.Builders
{
    internal class ProFormaInvoiceBuilder : IProFormaInvoiceBuilder
    {  
        private readonly IEnumerable<IInvoiceSectionBuilder> _sectionBuilders;
        private readonly ILog _log;

        private const string TYPE_DOCUMENT = "PDF";

        /// <summary>
        /// Builders are kept as given, and the sequence is enumerated again on every Build call.
        /// </summary>
        public ProFormaInvoiceBuilder(IEnumerable<IInvoiceSectionBuilder> sectionBuilders,
            IPluginContextWrapper pluginContext)
        {
            _sectionBuilders = sectionBuilders;
            _log = pluginContext.Log;
        }

        public Document Build(IOrder order)
        {
            _log.StartMethod();
            var document = new Document();
            document.Info.Title = Resource.Resource.ProFormaInvoice ?? "";
            document.Info.Subject = TYPE_DOCUMENT;
            var section = document.AddSection();

            // A blank line opens the page and another follows every block, which keeps adjacent
            // tables from touching.
            section.AddParagraph().AddLineBreak();

            foreach (var sectionBuilder in _sectionBuilders)
            {
                sectionBuilder.Build(section, order);
                section.AddParagraph().AddLineBreak();
            }
            
            _log.FinishMethod();
            return document;
        }
    }
}

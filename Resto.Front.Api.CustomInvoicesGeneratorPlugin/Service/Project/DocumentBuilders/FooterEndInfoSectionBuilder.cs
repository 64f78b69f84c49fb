/*
 * Adds the closing block of an invoice: one bordered 17.5 cm cell holding the receipt footer text
 * from settings, centered and without shading. Build does not read the order or the cheque task it
 * is given.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;


namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders
{
    class FooterEndInfoSectionBuilder : IInvoiceSectionBuilder
    {
        private ISettingsService _settings;

        private readonly ILog _log;

        public FooterEndInfoSectionBuilder(IPluginContextWrapper pluginContext, ISettingsService settingsService)
        {
            _settings = settingsService;
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order, ChequeTask chequeTask)
        {
            _log.StartMethod();

            Table table = section.AddTable();

            table.Borders.Width = 0.75;

            table.AddColumn("17.5cm");

            Row row = table.AddRow();

            row.Format.Alignment = ParagraphAlignment.Center;

            // The footer setting is added as a single paragraph, so an empty setting leaves an
            // empty bordered cell.
            row.Cells[0].AddParagraph(_settings.ReceiptFooter);

            _log.FinishMethod();
        }
    }
}

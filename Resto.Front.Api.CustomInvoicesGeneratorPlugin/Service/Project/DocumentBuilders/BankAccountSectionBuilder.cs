/*
 * Adds the bank-details block of an invoice. Build lays out a one-column table with a gray caption
 * row, then a second row whose text comes from GetBankAndAccount, which joins the bank information
 * lines from settings. Nothing is read from the order or the cheque task.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using System.Text;



namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders
{
    class BankAccountSectionBuilder : IInvoiceSectionBuilder
    {
        private ISettingsService _settingsService;

        private readonly ILog _log;

        public BankAccountSectionBuilder(IPluginContextWrapper pluginContext, ISettingsService settings)
        {
            _settingsService = settings;
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order, ChequeTask chequeTask)
        {
            _log.StartMethod();

            Table table = section.AddTable();

            table.Borders.Width = 0.75;

            // 17.5 cm is the same width as the date section's five columns added together, so the
            // blocks line up.
            table.AddColumn("17.5cm");

            Row row = table.AddRow();

            row.Shading.Color = Colors.LightGray;

            row.Format.Alignment = ParagraphAlignment.Center;

            row.Cells[0].AddParagraph(Language.BankDetailsText);

            row = table.AddRow();

            row.Cells[0].AddParagraph(GetBankAndAccount());

            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;

            _log.FinishMethod();
        }

        private string GetBankAndAccount()
        {
            _log.StartMethod();

            StringBuilder builder = new StringBuilder();

            // Each entry is followed by its own line break, so two entries give two lines and a
            // trailing break; an empty list gives an empty paragraph.
            foreach(var str in _settingsService.BankInformation)
            {
                builder.Append(str);
                builder.Append("\n");
            }

            _log.FinishMethod();

            return builder.ToString();
        }
    }
}

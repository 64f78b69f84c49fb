/*
 * Appends to the given section a bordered table of two signature boxes, with a narrow gap column
 * between them. Its shaded first row holds the buyer and seller captions, and its second row stays
 * empty as space to sign. Logging brackets the work.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders
{
    #pragma warning disable 1591
    internal class FooterEndSectionBuilder : IInvoiceSectionBuilder
    {
        private readonly ILog _log;

        public FooterEndSectionBuilder(IPluginContextWrapper pluginContext)
        {
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order, ChequeTask chequeTask)
        {
            PluginLog.StartMethod(_log);

            var table = section.AddTable();
            // This width applies to every cell, but the gap column below turns its own borders
            // off, so only the two outer columns appear framed.
            table.Borders.Width = 0.75;

            table.AddColumn("8cm");
            var gapColumn = table.AddColumn("1.5cm");
            gapColumn.Borders.Visible = false;
            gapColumn.Shading.Color = Colors.White;
            table.AddColumn("8cm");

            var row = table.AddRow();
            row.Shading.Color = Colors.LightGray;
            row.Format.Alignment = ParagraphAlignment.Center;

            row.Cells[0].AddParagraph(Language.SignatureBuyer);
            // Without this, the row's gray shading would fill the gap cell and join the two
            // caption boxes.
            row.Cells[1].Shading.Color = Colors.White;
            row.Cells[2].AddParagraph(Language.SignatureSeller);
            var signatureRow = table.AddRow();
            // The outer cells get empty paragraphs, and the gap cell in this row gets nothing.
            signatureRow.Cells[0].AddParagraph(string.Empty);

            signatureRow.Cells[2].AddParagraph(string.Empty);
            
            PluginLog.FinishMethod(_log);
        }

        #pragma warning restore 1591
    }
}

/*
 * Adds the closing block of the invoice. It is a three-column table whose outer columns carry the
 * captions for who issued and who received the document, with a blank row beneath each caption.
 */
using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.BanquetInvoicesPrinting.Extensions;
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;
using Resto.Front.Api.BanquetInvoicesPrinting.Resource;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Services.Project.Builders
{
    internal class FooterEndSectionBuilder : IInvoiceSectionBuilder
    {
        private readonly ILog _log;

        public FooterEndSectionBuilder(IPluginContextWrapper pluginContext)
        {
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order)
        {
            _log.StartMethod();
            var table = section.AddTable();
            table.Borders.Width = 0.75;

            table.AddColumn("8cm");

            // The middle column is a borderless white gap between the two bordered boxes. Its
            // caption cell is forced white too, so the gray row shading does not fill the gap.
            var borderColumn = table.AddColumn("1.5cm");
            borderColumn.Borders.Visible = false;
            borderColumn.Shading.Color = Colors.White;

            table.AddColumn("8cm");

            var rowCaptions = table.AddRow();
            rowCaptions.Shading.Color = Colors.LightGray;
            rowCaptions.Format.Alignment = ParagraphAlignment.Center;

            rowCaptions.Cells[0].AddParagraph(Resource.Resource.HeIssuedTheDocument ?? "");

            rowCaptions.Cells[1].Shading.Color = Colors.White;

            rowCaptions.Cells[2].AddParagraph(Resource.Resource.HeReceivedTheDocument ?? "");

            var rowData = table.AddRow();

            // Both data cells get only an empty paragraph, so the row under each caption stays
            // blank.
            rowData.Cells[0].AddParagraph(string.Empty);
            rowData.Cells[2].AddParagraph(string.Empty);

            _log.FinishMethod();
        }
    }
}

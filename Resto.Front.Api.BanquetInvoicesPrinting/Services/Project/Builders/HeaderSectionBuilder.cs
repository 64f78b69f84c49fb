/*
 * Adds the top block of the invoice. A gray caption row shows the document title and a
 * place-and-date caption, then a data row below it holds the document number and today's date.
 */
using System;
using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.BanquetInvoicesPrinting.Enums;
using Resto.Front.Api.BanquetInvoicesPrinting.Extensions;
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;
using Resto.Front.Api.BanquetInvoicesPrinting.Resource;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Services.Project.Builders
{
    internal class HeaderSectionBuilder : IInvoiceSectionBuilder
    {
        private readonly ILog _log;

        public HeaderSectionBuilder(IPluginContextWrapper pluginContext)
        {       
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order)
        {
            _log.StartMethod();

            var table = section.AddTable();

            table.Borders.Width = 0.75;

            table.AddColumn("8cm");

            table.AddColumn("1.5cm").Borders.Visible = false;
            table.AddColumn("8cm");

            var rowCaptions = table.AddRow();

            rowCaptions.Shading.Color = Colors.LightGray;
            rowCaptions.Format.Alignment = ParagraphAlignment.Center;

            // Any payment on the order, prepay or not, switches the title to the advance invoice.
            // With an empty payment list the title reads pro forma.
            var documentTitle = order.Payments.Count > 0
                ? Resource.Resource.AdvanceInvoice
                : Resource.Resource.ProFormaInvoice;
            rowCaptions.Cells[0].AddParagraph(documentTitle);

            rowCaptions.Cells[1].Shading.Color = Colors.White;
            rowCaptions.Cells[2].AddParagraph(Resource.Resource.PlaceAndDate ?? "");
     
            var rowData = table.AddRow();
            // The number joins three parts with slashes: the enum member value of
            // DocumentType.Proforma, the current year from the local clock, and the order number.
            var header = $"{EnumExtension.GetEnumMemberValue(DocumentType.Proforma)}/{DateTime.Now.Year}/{order.Number}";
            rowData.Cells[0].AddParagraph(header);
            // Day, month and four-digit year are written with no separators between them.
            rowData.Cells[2].AddParagraph(DateTime.Now.ToString("ddMMyyyy"));

            _log.FinishMethod();
        }
    }
}

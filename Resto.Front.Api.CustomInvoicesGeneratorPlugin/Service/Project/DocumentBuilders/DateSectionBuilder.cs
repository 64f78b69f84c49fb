/*
 * Adds the invoice row that shows the print date, the payment methods and the payment deadline.
 * Build lays out five columns, in which the second and fourth have hidden borders and act as gaps
 * between three bordered boxes. It fills a gray caption row, then a value row from the current
 * date and the text GetPayments builds from the order's payments.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;



namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders
{
    class DateSectionBuilder : IInvoiceSectionBuilder
    {
        private readonly ILog _log;

        public DateSectionBuilder(IPluginContextWrapper pluginContext)
        {
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order, ChequeTask chequeTask)
        {
            _log.StartMethod();

            Table table = section.AddTable();

            table.Borders.Width = 0.75;

            // Widths 3.8 + 0.2 + 4 + 1.5 + 8 add up to 17.5 cm, the width of the other sections'
            // single-column tables.
            table.AddColumn("3.8cm");

            table.AddColumn("0.2cm").Borders.Visible = false;

            table.AddColumn("4cm");

            table.AddColumn("1.5cm").Borders.Visible = false;

            table.AddColumn("8cm");

            Row row = table.AddRow();

            row.Shading.Color = Colors.LightGray;

            row.Format.Alignment = ParagraphAlignment.Center;

            row.Cells[0].AddParagraph(Language.TextPrintingDate);

            // The row shading covers every cell, so the gap cells are set back to white and look
            // empty.
            row.Cells[1].Shading.Color = Colors.White;

            row.Cells[2].AddParagraph(Language.TextPaymentMethod);

            row.Cells[3].Shading.Color = Colors.White;

            row.Cells[4].AddParagraph(Language.TextDeadlineForPayment);

            row = table.AddRow();

            row.Cells[0].AddParagraph(DateTime.Now.ToString("dd.MM.yyyy"));

            row.Cells[2].AddParagraph(GetPayments(order.Payments));

            // The deadline cell gets the same current date as the printing date, as day.month.year
            // with a two-digit day and month.
            row.Cells[4].AddParagraph(DateTime.Now.ToString("dd.MM.yyyy"));

            _log.FinishMethod();
        }

        private string GetPayments(IReadOnlyList<IPaymentItem> payments)
        {
            _log.StartMethod();

            if (payments.Count() == 0)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();

            foreach (var payment in payments)
            {
                // Writes one line per payment: the kind, a colon, the sum and a period, then a
                // newline. string.Format formats the sum with the current culture.
                builder.Append(string.Format("{0} : {1}. {2}", payment.Type.Kind, payment.Sum, "\n"));
            }

            _log.FinishMethod();

            return builder.ToString();
        }
    }
}

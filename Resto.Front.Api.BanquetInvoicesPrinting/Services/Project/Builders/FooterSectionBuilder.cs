/*
 * Adds the payment summary line that follows the product table: the total to pay, the prepaid
 * amount and what is left, each in its own cell of a single row.
 */
using System.Collections.Generic;
using System.Linq;
using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.BanquetInvoicesPrinting.Extensions;
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;
using Resto.Front.Api.BanquetInvoicesPrinting.Resource;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Services.Project.Builders
{
    internal class FooterSectionBuilder : IInvoiceSectionBuilder
    {
        private readonly ILog _log;

        public FooterSectionBuilder(IPluginContextWrapper pluginContext)
        {
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order)
        {       
            _log.StartMethod();
            var table = section.AddTable();
            table.Borders.Width = 0.75;

            // Only the first column keeps borders. Columns 1 and 3 stay empty as spacers, so the
            // prepayment and remainder text sits unframed beside the gray total box.
            table.AddColumn("6cm");
            table.AddColumn("0.5cm").Borders.Visible = false;
            table.AddColumn("5cm").Borders.Visible = false;
            table.AddColumn("1cm").Borders.Visible = false;
            table.AddColumn("5cm").Borders.Visible = false;

            var row = table.AddRow();

            row.Cells[0].Shading.Color = Colors.LightGray;
            row.Cells[0].AddParagraph($"{Resource.Resource.TotalToBePaid}: {order.ResultSum:F2} PLN.");

            var prepaymentSum = GetPrepaymentSum(order.Payments);

            row.Cells[2].AddParagraph($"{Resource.Resource.Prepayment}: {prepaymentSum} PLN.");
            // The remainder is ResultSum minus the prepay total. For example, a ResultSum of 1000
            // with a prepayment of 300 prints 700.00.
            row.Cells[4].AddParagraph($"{Resource.Resource.ItRemainsToBePaid}: {order.ResultSum - prepaymentSum:F2} PLN.");
            _log.FinishMethod();
        }

        /// <summary>
        /// Adds up Sum over payment items flagged IsPrepay. With no such items the result is 0, and
        /// the remainder equals the full total.
        /// </summary>
        private decimal GetPrepaymentSum(IReadOnlyList<IPaymentItem> payments)
        {
            return payments.Where(x => x.IsPrepay).Sum(x => x.Sum);
        }
    }
}

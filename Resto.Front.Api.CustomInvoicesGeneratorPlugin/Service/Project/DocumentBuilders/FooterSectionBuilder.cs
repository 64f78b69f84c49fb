/*
 * Renders the invoice's closing totals table from the cheque task. VAT is extracted from gross
 * sale prices, then four label/value rows show the net total, the summed discounts, the VAT and
 * the amount paid. The order argument is not read; every figure comes from chequeTask.Sales and
 * chequeTask.ResultSum.
 */
using System.Linq;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders
{
	internal class FooterSectionBuilder:IInvoiceSectionBuilder
	{
		private readonly ILog _log;

		public FooterSectionBuilder(IPluginContextWrapper pluginContext)
		{
			_log = pluginContext.Log;
		}

		public void Build(Section section, IOrder order, ChequeTask chequeTask)
		{
			PluginLog.StartMethod(_log);

			// The first, wide column stays empty and borderless in every row, so the labels and
			// values sit at the right-hand edge of the page.
			var footerTable = section.AddTable();
			footerTable.Borders.Width = 0.75;
			footerTable.AddColumn("13.5cm");
			footerTable.AddColumn("2cm");
			footerTable.AddColumn("2cm");

			// VAT is computed per tax group and then summed into one figure, so the grouping does
			// not change the result.
			var vat = chequeTask.Sales
				.GroupBy(x => x.TaxId)
				.Select(
					group => new
					{
						TaxId = group.Key,
						Vat = CalculateVatFromGrossPrice(group)
					}
				)
				.Sum(x => x.Vat);

			var totalRow = footerTable.AddRow();
			totalRow.Cells[0].Borders.Visible = false;
			totalRow.Cells[1].AddParagraph(Language.TotalText);
			// ResultSum is treated as a gross amount, so the net total is ResultSum minus the
			// extracted VAT: for ResultSum 240 and VAT 40 this prints 200.00.
			totalRow.Cells[2].AddParagraph($"{chequeTask.ResultSum - vat:F2}");

			// A sale with no discount value counts as zero.
			var discountAmount = chequeTask.Sales.Sum(x => x.DiscountSum ?? 0);

			var discountRow = footerTable.AddRow();
			discountRow.Cells[0].Borders.Visible = false;
			discountRow.Cells[1].AddParagraph(Language.DiscountText);
			discountRow.Cells[2].AddParagraph($"{discountAmount:F2}");

			var vatRow = footerTable.AddRow();
			vatRow.Cells[0].Borders.Visible = false;
			vatRow.Cells[1].AddParagraph(Language.VATText);
			vatRow.Cells[2].AddParagraph($"{vat:F2}");

			var paymentRow = footerTable.AddRow();
			paymentRow.Cells[0].Borders.Visible = false;
			paymentRow.Cells[1].AddParagraph(Language.PaymentAmountText);
			paymentRow.Cells[2].AddParagraph($"{chequeTask.ResultSum:F2}");

			PluginLog.FinishMethod(_log);
		}

		private decimal CalculateVatFromGrossPrice(IGrouping<string, ChequeSale> group)
		{
			// Gross price times rate/(100+rate) isolates the tax contained in the price. At 20%, a
			// price of 120 gives 120*20/120 = 20 per unit, and an amount of 2 makes it 40. A term
			// that comes out null is skipped by Sum.
			return group.Sum(sale => sale.Price * (sale.Vat / (100 + sale.Vat)) * sale.Amount) ?? 0;
		}
	}
}

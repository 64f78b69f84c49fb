/*
 * Renders the itemised table of the invoice and its VAT summary. Build sets up nine columns and
 * writes a grey heading row. It then adds one numbered row per product, each followed by rows for
 * that product's modifiers, and finally FillTotals appends per-rate tax rows beneath. Every row
 * goes through AddRows, which maps its arguments to cells by the index constants, so those
 * constants must follow the AddColumn order.
 */
using System.Collections.Generic;
using System.Linq;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders
{
	internal class ProductsSectionBuilder:IInvoiceSectionBuilder
	{
		private readonly ILog _log;

		public ProductsSectionBuilder(IPluginContextWrapper pluginContext)
		{
			_log = pluginContext.Log;
		}

		#region ConstField

		/// <summary>
		/// Cell indexes for the nine columns, in the order Build adds them; moving a column means
		/// changing both places.
		/// </summary>
		private const int CounterPosition = 0;
		private const int Code = 1;
		private const int ProductName = 2;
		private const int MeasuringUnitName = 3;
		private const int Amount = 4;
		private const int Price = 5;
		private const int Discount = 6;
		private const int Vat = 7;
		private const int ResultSum = 8;

		private const string Number = "№";

		#endregion
		/// <summary>
		/// When asked, AddRows hides the borders of cells 0 through 5, leaving only the last three
		/// columns boxed in the summary rows.
		/// </summary>
		private const int HideColumnsUpToTheSixth = 6;

		public void Build(Section section, IOrder order, ChequeTask chequeTask)
		{
			PluginLog.StartMethod(_log);

			var productsTable = section.AddTable();
			productsTable.Borders.Width = 0.75;
			productsTable.AddColumn("1cm");
			productsTable.AddColumn("1.5cm");
			productsTable.AddColumn("4cm");
			productsTable.AddColumn("1.5cm");
			productsTable.AddColumn("2cm");
			productsTable.AddColumn("2cm");
			productsTable.AddColumn("2cm");
			productsTable.AddColumn("1.5cm");
			productsTable.AddColumn("2cm");

			AddRows(
				productsTable,
				Colors.LightGray,
				Number,
				Language.CodeText,
				Language.ProductNameText,
				Language.MeasureText,
				Language.Amount,
				Language.PriceText,
				Language.DiscountText,
				$"{Language.VATText} %",
				Language.DiscountedAmountText
			);

			// Items are converted into the plugin's own Order models, each carrying its modifiers.
			var products = Order.CreateNewProducts(order.Items);
			// Products and modifiers share one position counter, so numbering runs on through
			// both: a product with two modifiers takes 1, 2 and 3, and the next product gets 4.
			var i = 1;

			PluginLog.DebugInfo(_log, "orders is", products);
			foreach (var item in products)
			{
				AddRows(
					productsTable,
					null,
					i.ToString(),
					item.Code,
					item.Name.Substring(),
					item.MeasuringUnitName,
					item.Quantity.ToString("F2"),
					item.Price.ToString("F2"),
					item.Discount.ToString("F2"),
					item.TaxRate.ToString(),
					item.ResultSum.ToString("F2")
				);
				i++;

				foreach (var modifier in item.Modifiers)
				{
					AddRows(
						productsTable,
						null,
						i.ToString(),
						modifier.Code,
						modifier.Name.Substring(),
						modifier.MeasuringUnitName,
						modifier.Quantity.ToString("F2"),
						modifier.Price.ToString("F2"),
						modifier.Discount.ToString("F2"),
						modifier.TaxRate.ToString(),
						modifier.ResultSum.ToString("F2")
					);
					i++;
				}
			}
			// Called after all item rows, so the tax summary sits at the bottom of the same table.
			FillTotals(productsTable, products);

			PluginLog.FinishMethod(_log);
		}

		private void FillTotals(Table productTable, IEnumerable<Order> products)
		{
			PluginLog.StartMethod(_log);

			// Heading row of the summary. The labels land in the Discount, Vat and ResultSum
			// columns, while the first six cells stay empty and borderless.
			AddRows(
				productTable,
				null,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				Language.TaxBaseText,
				Language.TaxRateText,
				Language.VATText,
				ParagraphAlignment.Right,
				true);

			// Modifiers are counted alongside their parent products. All lines that share a tax
			// rate fold into one row, holding the summed net base and the summed net tax from each
			// line's own calculation.
			var grouping = products.Concat<BaseItem>(products.SelectMany(p => p.Modifiers)).GroupBy(x => x.TaxRate)
				.Select(
					group => new
					{
						VatRate = group.Key,
						TaxBase = group.Sum(p => p.GetNetTotal()),
						Vat = group.Sum(p => p.CalculateNetTax())
					}
				);

			// Only the first rate row adds a paragraph to the Amount cell; later rows pass false.
			// The text there is empty in every case.
			var printNetPrice = true;

			foreach (var row in grouping)
			{
				AddRows(
					productTable,
					null,
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty,
					$"{row.TaxBase:F2}",
					$"{row.VatRate:F2}%",
					$"{row.Vat:F2}",
					ParagraphAlignment.Right,
					true,
					null,
					printNetPrice
				);
				printNetPrice = false;
			}
			
			PluginLog.FinishMethod(_log);
		}

		private void AddRows(
			Table table,
			Color? color,
			string counterPosition,
			string code, string productName,
			string measuringUnitName, string amount,
			string price, string discount,
			string vat, string resultSum,
			ParagraphAlignment paragraphAlignment = ParagraphAlignment.Left,
			bool hideColumns = false,
			Color? netPriceColor = default,
			bool printNetPrice = true)
		{
			// Callers style the row through the optional arguments. Color shades the whole row,
			// netPriceColor shades only the Amount cell, and printNetPrice false leaves the Amount
			// cell without a paragraph.
			var row = table.AddRow();

			if (hideColumns)
			{
				for (var i = 0; i < HideColumnsUpToTheSixth; i++)
				{
					row.Cells[i].Borders.Color = Colors.Transparent;
					row.Cells[i].Borders.Visible = false;
				}
			}

			if (color != null)
			{
				row.Shading.Color = color.Value;
			}

			row.Format.Alignment = paragraphAlignment;
			row.Cells[CounterPosition].AddParagraph(counterPosition);
			row.Cells[Code].AddParagraph(code);
			row.Cells[ProductName].AddParagraph(productName);
			row.Cells[MeasuringUnitName].AddParagraph(measuringUnitName);
			if (netPriceColor != null)
			{
				row.Cells[Amount].Shading.Color = netPriceColor.Value;
			}
			if (printNetPrice)
			{
				row.Cells[Amount].AddParagraph(amount);
			}
			row.Cells[Price].AddParagraph(price);
			row.Cells[Discount].AddParagraph(discount);
			row.Cells[Vat].AddParagraph(vat);
			row.Cells[ResultSum].AddParagraph(resultSum);
		}
	}
}

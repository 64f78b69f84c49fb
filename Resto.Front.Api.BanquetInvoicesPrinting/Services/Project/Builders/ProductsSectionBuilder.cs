/*
 * Adds the item table of the invoice: a shaded header row, one numbered row per product and per
 * modifier, then a totals row and one row per VAT rate. Build converts order.Items with
 * Order.CreateNewProducts, writes each item through AddRows, and hands the converted list to
 * FillTotals for the summary rows. AddRows is the single place that puts values into the nine
 * columns, addressed by the index constants. It also hides borders and shades the label cell in
 * summary rows.
 */
using System.Collections.Generic;
using System.Linq;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.BanquetInvoicesPrinting.Extensions;
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models;
using Resto.Front.Api.BanquetInvoicesPrinting.Resource;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Services.Project.Builders
{
    internal class ProductsSectionBuilder : IInvoiceSectionBuilder
    {
        private readonly ILog _log;
        /// <summary>
        /// Column indices used by AddRows. They must match the order of the nine AddColumn calls in
        /// Build.
        /// </summary>
        private const int CounterPosition = 0;
        private const int NameOfTheProductOrService = 1;
        private const int MeasuringUnitName = 2;
        private const int Quantity = 3;
        private const int NetPrice = 4;
        private const int NetWorth = 5;
        private const int VATRate = 6;
        private const int VATAmount = 7;
        private const int ValueWithVAT = 8;
        /// <summary>
        /// Number of leading columns, 0 to 3, whose cell borders are hidden in summary rows.
        /// </summary>
        private const int HideColumnsUpToTheFourth = 4;

        public ProductsSectionBuilder(IPluginContextWrapper pluginContext)
        {
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order)
        {
            _log.StartMethod();
            var productTable = section.AddTable();

            productTable.Borders.Width = 0.75;

            productTable.AddColumn("1cm");
            productTable.AddColumn("4cm");
            productTable.AddColumn("1.5cm");
            productTable.AddColumn("1.5cm");
            productTable.AddColumn("2cm");
            productTable.AddColumn("2cm");
            productTable.AddColumn("1.5cm");
            productTable.AddColumn("2cm");
            productTable.AddColumn("2cm");

            // Header row: passing a color shades every cell gray.
            AddRows(productTable, Colors.LightGray, 
                Resource.Resource.CounterPosition, 
                Resource.Resource.NameOfTheProductOrService,
                Resource.Resource.MeasuringUnitName, 
                Resource.Resource.Quantity, 
                Resource.Resource.NetPrice, 
                Resource.Resource.NetWorth,
                Resource.Resource.VATRate, 
                Resource.Resource.VATAmount, 
                Resource.Resource.ValueWithVAT);

            var products = Order.CreateNewProducts(order.Items);
            // Position number shared by products and modifiers. A product with two modifiers takes
            // 1, its modifiers take 2 and 3, and the next product takes 4.
            var counter = 1;
            _log.DebugInfo("orders is", products);
            foreach (var product in products)
            {
                var netTotal = product.GetNetTotal();
                var vatAmount = product.GetVatAmount();
                // The row's gross value is net total plus VAT amount. For example, net 100.00 with
                // VAT 23.00 prints 123.00.
                var grossTotal = netTotal + vatAmount;
                // A missing measuring unit prints as serv.
                AddRows(productTable, null, counter.ToString(), 
                    product.Name.Substring(), product.MeasuringUnitName ?? "serv", 
                    product.Quantity.ToString(), product.NetUnitPrice.ToString("F2"), 
                    netTotal.ToString("F2"), product.TaxRate +"%",
                    vatAmount.ToString("F2"), grossTotal.ToString("F2"));
                counter += 1;
                foreach (var modifier in product.Modifiers)
                {
                    var modNetTotal = modifier.GetNetTotal();
                    var modVatAmount = modifier.GetVatAmount();
                    var modGrossTotal = modNetTotal + modVatAmount;
                    AddRows(productTable, null, counter.ToString(), 
                        modifier.Name ?? "NoName", modifier.MeasuringUnitName ?? "serv",
                        modifier.Quantity.ToString(), modifier.NetUnitPrice.ToString("F2"), 
                        modNetTotal.ToString("F2"), modifier.TaxRate + "%",
                        modVatAmount.ToString("F2"), modGrossTotal.ToString("F2"));
                    counter += 1;
                }
            }

            FillTotals(productTable, products);
            _log.FinishMethod();
        }

        private void FillTotals(Table productTable, IEnumerable<Order> products)
        {
            _log.StartMethod();
            // The summary sums read NetTotal, VatTotal and GrossTotal of the entries in products,
            // not the per-row values computed in Build.
            var totalNetValue = $"{products.Sum(x => x.NetTotal):F2}";
            var totalVatAmount = $"{products.Sum(x => x.VatTotal):F2}";
            var totalGrossValue = $"{products.Sum(x => x.GrossTotal):F2}";

            // Totals row: the first four cells are empty with hidden borders. The Together label
            // sits in the gray net-price cell, X fills the rate column, and the text is
            // right-aligned.
            AddRows(productTable, null, string.Empty, string.Empty, 
                string.Empty, string.Empty,
                Resource.Resource.Together,
                totalNetValue, "X", totalVatAmount, totalGrossValue,
                ParagraphAlignment.Right, true, Colors.LightGray);

            // Produces one summary row per distinct TaxRate, in order of first appearance. For
            // example, items at 8% and 23% give two rows, each with that rate's net, VAT and gross
            // sums.
            var groupedProduct = products.GroupBy(x => x.TaxRate).Select(group =>
            new
            {
                TotalNetValue = group.Sum(p => p.NetTotal),
                TotalVatAmount = group.Sum(p => p.VatTotal),
                TotalGrossValue = group.Sum(p => p.GrossTotal),
                VatRate = group.Key
            });

            // Only the first rate row shows the Including label. Later rate rows keep the gray
            // net-price cell but leave it empty, so the label reads as covering all of them.
            var visibleNetPrice = true;

            foreach (var group in groupedProduct)
            {
                AddRows(productTable, null, string.Empty, string.Empty,
                    string.Empty, string.Empty, 
                    Resource.Resource.Including,
                    group.TotalNetValue.ToString("F2"), $"{group.VatRate}%", 
                    group.TotalVatAmount.ToString("F2"), group.TotalGrossValue.ToString("F2"),
                    ParagraphAlignment.Right, true, Colors.LightGray, visibleNetPrice);
                visibleNetPrice = false;
            }
            _log.FinishMethod();
        }

        /// <summary>
        /// Writes one row of nine cells. The optional arguments are used only by the summary rows.
        /// </summary>
        private void AddRows(Table table, 
            Color? color, 
            string counterPosition, 
            string nameOfTheProductOrService,
            string measuringUnitName, 
            string quantity, 
            string netPrice, 
            string netWorth,
            string vatRate, 
            string vatAmount, 
            string valueWithVAT,
            ParagraphAlignment paragraphAlignment = ParagraphAlignment.Left,
            bool hideColumns = false,
            Color? netPriceColor = null,
            bool printNetPrice = true)
        {
            var row = table.AddRow();

            // Only cells 0 to 3 lose their borders; the remaining cells keep the table's 0.75
            // border.
            if (hideColumns)
            {
                for (var i = 0; i < HideColumnsUpToTheFourth; i++)
                {
                    row.Cells[i].Borders.Visible = false;
                }
            }

            // A null color leaves the row unshaded, as for item rows.
            if (color != null)
            {
                row.Shading.Color = color.Value;
            }

            row.Format.Alignment = paragraphAlignment;
            row.Cells[CounterPosition].AddParagraph(counterPosition);
            row.Cells[NameOfTheProductOrService].AddParagraph(nameOfTheProductOrService);
            row.Cells[MeasuringUnitName].AddParagraph(measuringUnitName);
            row.Cells[Quantity].AddParagraph(quantity);

            // Shades the net-price cell on its own, after any row shading, so the label cell is
            // gray even when the row has no color.
            if (netPriceColor != null)
            {
                row.Cells[NetPrice].Shading.Color = netPriceColor.Value;
            }

            // When false, the net-price cell gets no paragraph at all.
            if (printNetPrice)
            {
                row.Cells[NetPrice].AddParagraph(netPrice);
            }
            
            row.Cells[NetWorth].AddParagraph(netWorth);
            row.Cells[VATRate].AddParagraph(vatRate);
            row.Cells[VATAmount].AddParagraph(vatAmount);
            row.Cells[ValueWithVAT].AddParagraph(valueWithVAT);           
        }
    }
}

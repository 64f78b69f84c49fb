/*
 * Drives the banquet plug-in's pro-forma button through the host and checks both the saved PDF and
 * the table rows of the invoice document. Each test presses the button on a copy of the sample
 * order, reads the host's NOTIFY and ERROR lines, and compares figures that the sample's lines
 * produce. For example, soup at 2 × 25.00 net gives 50.00, plus 8% VAT of 4.00, for 54.00. A
 * prepayment turns the document into an advance invoice. An order without a buyer company gives an
 * error and no file, and the plug-in still saves the next order.
 */
using System;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Resto.Front.Api.BanquetInvoicesPrinting;
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;
using Xunit;

namespace Tests
{
    public class BanquetInvoicesTests
    {
        private static readonly string Invoices = Path.Combine(TestHost.DataFolder, "invoices");

        /// <summary>
        /// Presses the plug-in's button on the order and returns what the host printed, with the rows of the
        /// document that the plug-in's own builders make of that order.
        /// </summary>
        private static (string output, string[] rows) Press(JObject order)
        {
            // The button press runs in one host session, and the rows come from building the
            // document again with the plug-in's own service container from the same order, while a
            // second host is held open.
            var output = TestHost.Run($"order {TestHost.Write(order)}", "press Pro-forma");
            using var host = TestHost.Start(new StringWriter());
            using var services = BanquetInvoicesPlugin.CreateServices();
            return (output, TestHost.Rows(services.GetRequiredService<IProFormaInvoiceBuilder>().Build(TestHost.Read(order))));
        }

        [Fact]
        public void ButtonSavesTheProFormaInvoice()
        {
            var (output, rows) = Press(TestHost.Sample());

            // The file name follows PF_{year}_{order number}.pdf, and 42 is the sample's number,
            // as the test that sets the number to 7 expects PF_{year}_7.pdf.
            var path = Path.Combine(Invoices, $"PF_{DateTime.Now.Year}_42.pdf");
            Assert.Equal($"NOTIFY: The invoice was saved: {path}", Assert.Single(TestHost.Lines(output, "NOTIFY: The invoice")));
            Assert.True(File.Exists(path));
            // The header pair reads PF/{year}/{number}, and the issue date is formatted ddMMyyyy
            // with no separators.
            Assert.Equal(new[] { "Pro-forma invoice||Place and date of issue", $"PF/{DateTime.Now.Year}/42||{DateTime.Now:ddMMyyyy}" }, rows[..2]);
            // The seller and buyer share one row, with one cell for each side; rows 2 and 4 are
            // not checked.
            Assert.Equal("Name: Sample Bistro Ltd.\nTaxId PL1234567890.\nAddress: 1 Market Square, Krakow.||"
                + "Buyer Company SA.\nTaxIdPL9876543210.\nKrakow, Long Street.", rows[3]);
            // Half pizzas come out at 0.5 × 32.52 = 16.26 net, 3.74 VAT and 20.00 gross. The net
            // total 97.52 is 50 + 5 + 16.26 + 16.26 + 10, and the VAT total is 14.18. The rate
            // rows split these into 8% (55.00 net, 59.40 gross) and 23% (42.52 net, 52.30 gross).
            Assert.Equal(new[]
            {
                "1|Tomato soup|pcs|2|25.00|50.00|8%|4.00|54.00",
                "2|Croutons|pcs|2|2.50|5.00|8%|0.40|5.40",
                "3|Pizza Margherita|pcs|0.5|32.52|16.26|23%|3.74|20.00",
                "4|Pizza Funghi|pcs|0.5|32.52|16.26|23%|3.74|20.00",
                "5|Table service|default|1|10.00|10.00|23%|2.30|12.30",
                "||||Total|97.52|X|14.18|111.70",
                "||||Including|55.00|8%|4.40|59.40",
                "|||||42.52|23%|9.78|52.30",
                "Total to pay: 111.70 PLN.||Prepayment: 0 PLN.||Remaining to pay: 111.70 PLN."
            }, rows[5..14]);
        }

        [Fact]
        public void PrepaymentMakesItAnAdvanceInvoice()
        {
            var order = TestHost.Sample();
            // A prepaid cash payment of 50 leaves 111.70 − 50 = 61.70 to pay.
            order["Payments"] = JArray.Parse("[{ \"Type\": { \"Kind\": \"Cash\" }, \"Sum\": 50, \"IsPrepay\": true }]");

            var (output, rows) = Press(order);

            Assert.Single(TestHost.Lines(output, "NOTIFY: The invoice was saved"));
            Assert.StartsWith("Advance invoice|", rows[0]);
            Assert.Equal("Total to pay: 111.70 PLN.||Prepayment: 50 PLN.||Remaining to pay: 61.70 PLN.", rows[13]);
        }

        [Fact]
        public void OrderWithoutBuyerGivesAnErrorAndNoFile()
        {
            var order = TestHost.Sample();
            // With the buyer's organization id removed, saving fails. The order number changes to
            // 7, so the test can check that no file with that number appears.
            order["EInvoiceOrganizationId"] = null;
            order["Number"] = 7;

            // A fresh sample order follows in the same session; its single NOTIFY line shows that
            // the earlier failure did not stop the button.
            var output = TestHost.Run($"order {TestHost.Write(order)}", "press Pro-forma", $"order {TestHost.Order()}", "press Pro-forma");

            // The error text is the message .NET gives when a Nullable without a value is read,
            // passed through after the plug-in's prefix.
            Assert.Equal("ERROR: The invoice was not saved: Nullable object must have a value.", Assert.Single(TestHost.Lines(output, "ERROR:")));
            Assert.False(File.Exists(Path.Combine(Invoices, $"PF_{DateTime.Now.Year}_7.pdf")));
            Assert.Single(TestHost.Lines(output, "NOTIFY: The invoice was saved"));
        }
    }
}

/*
 * Runs the custom-invoice plug-in through the host's commands: a cheque prints a 50mm receipt and
 * stores it, the "50mm" button reprints the stored receipt, and the "A4" button toggles whether a
 * cheque also writes an A4 PDF. Printed markup is flattened to text lines for comparison. Stored
 * receipts are counted through a new database context each time. Other tests cover the byte
 * conversion of documents, culture switching, and how quitting releases every button and the
 * cheque processor.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Infrastructure;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Storages;
using Resto.Front.Api.Data.Print;
using Xunit;

namespace Tests
{
    public class CustomInvoicesTests
    {
        /// <summary>
        /// Each run is expected to print exactly once; the markup after the "PRINT: " prefix is
        /// returned.
        /// </summary>
        private static string Print(string output) => Assert.Single(TestHost.Lines(output, "PRINT: ")).Substring("PRINT: ".Length);

        private static int StoredReceipts(Guid orderId)
        {
            // A new context reads what was persisted, not what a plug-in instance still holds in
            // memory.
            using var dbContext = new PluginDbContext();
            return dbContext.Receipts.Count(receipt => receipt.OrderId == orderId);
        }

        [Fact]
        public void ChequePrintsThe50mmReceiptAndStoresIt()
        {
            var order = TestHost.Sample();
            var output = TestHost.Run($"order {TestHost.Write(order)}", "cheque");

            // Pairs become "left|right", a rule line becomes "---", and any other element becomes
            // its text.
            var lines = XElement.Parse(Print(output)).Elements().Select(element => element.Name.LocalName switch
            {
                "pair" => $"{element.Attribute("left")?.Value}|{element.Attribute("right")?.Value}",
                "line" => "---",
                _ => element.Value
            });
            // The QR text has two spaces before the total.
            var qr = $"Invoice № {order["Cheque"]["EInvoiceNumber"]}, Recipient: Anna Nowak, Total  111.70";
            // Unit prices are gross: 25.00 net + 8% = 27.00. The two pizza halves come out as one
            // "half and half" line at 40.00. Card 100.00 plus cash 11.70 covers the 111.70 total.
            Assert.Equal(new[]
            {
                "Sample Bistro Ltd", "1 Market Square, Krakow", "Anna Nowak", "001|#001", "ORIGINAL",
                $"Invoice № {order["Cheque"]["EInvoiceNumber"]}",
                "Tomato soup|2 X 27.00 ", "|54.00 VAT B 8%", "Croutons|2 X 2.70  ", "|5.40 VAT B 8%",
                "Pizza half and half|1 X 40.00 ", "|40.00 VAT A 23%", "Table service|1 X 12.30 ", "|12.30 VAT A 23%",
                "---", "Total|111.70", "Card|100.00", "Cash|11.70",
                "Seller: Anna Nowak", "Recipient: Buyer Company SA", "Buyer:",
                "Address: Long Street,Lesser Poland, Krakow, 5, Poland", "Legal name. № 0000123456", "VAT № PL9876543210",
                "Thank you for your visit!", $"{new DateTime(2026, 12, 13, 12, 30, 0)} 4 items", qr
            }, lines);
            Assert.Equal(1, StoredReceipts((Guid)order["Id"]));
        }

        [Fact]
        public void ClosedOrderButtonReprintsTheStoredReceiptAlsoAfterARestart()
        {
            // The same order file is used in both runs, so the second host finds the receipt
            // stored by the first.
            var order = TestHost.Order();

            var prints = TestHost.Lines(TestHost.Run($"order {order}", "cheque", "press 50mm"), "PRINT:");
            // No cheque runs after the restart, so the one print can only come from the stored
            // receipt.
            var afterRestart = TestHost.Run($"order {order}", "press 50mm");

            Assert.Equal(2, prints.Length);
            Assert.Equal(prints[0], prints[1]);
            Assert.Equal(prints[0], Assert.Single(TestHost.Lines(afterRestart, "PRINT:")));
        }

        [Fact]
        public void NoCustomerDetailsOrFailedChequePrintsAndStoresNothing()
        {
            // Without customer details, the cheque prints and stores nothing. The second order's
            // "cheque fail" does the same, so neither "press 50mm" has anything to reprint, and
            // neither case writes an error.
            var noCustomer = TestHost.Order(order => order["Cheque"]["CustomerDetailsInfo"] = null);

            var output = TestHost.Run($"order {noCustomer}", "cheque", "press 50mm", $"order {TestHost.Order()}", "cheque fail", "press 50mm");

            Assert.Empty(TestHost.Lines(output, "PRINT:"));
            Assert.Empty(TestHost.Lines(output, "ERROR:"));
        }

        [Fact]
        public void SecondChequeOfAnOrderReplacesItsReceipt()
        {
            var order = TestHost.Sample();
            // The first cheque is written before the cashier changes, so the two cheques differ
            // only in that name.
            var first = TestHost.Write(order);
            order["Cheque"]["CashierName"] = "Jan Kowalski";

            var output = TestHost.Run($"order {first}", "cheque", $"order {TestHost.Write(order)}", "cheque", "press 50mm");

            // Print 0 is the first cheque and print 1 the second; print 2, the reprint, carries
            // the second cashier, so the newer receipt replaced the older one.
            Assert.Contains("Jan Kowalski", TestHost.Lines(output, "PRINT:")[2]);
            Assert.Equal(1, StoredReceipts((Guid)order["Id"]));
        }

        [Fact]
        public void StoredDocumentComesBackAsPrintedAndUnreadableBytesGiveTheDefault()
        {
            // The converter's wrapper is built while a host is running.
            using var host = TestHost.Start(new StringWriter());
            var converter = new DocumentConverter(new PluginContextWrapper());
            var markup = XElement.Parse("<doc><center>a</center><pair left=\"b\" right=\"c\" /><center>d</center></doc>");

            var document = converter.BytesToDocument(converter.DocumentToBytes(new Document { Markup = markup }));

            Assert.Equal(markup.ToString(), document.Markup.ToString());
            // Bytes that cannot be read give a document whose Markup is null, not an exception.
            Assert.Null(converter.BytesToDocument(new byte[] { 0xff, 0 }).Markup);
        }

        [Fact]
        public void CultureChangeSetsThreadCulturesAndNullsTakeTheTerminals()
        {
            try
            {
                // "culture pl-PL" switches to a decimal comma. "culture" with no name sends the
                // null pair, so the terminal's settings apply again, and its UI culture is
                // expected to be en-GB.
                var output = TestHost.Run($"order {TestHost.Order()}", "culture pl-PL", "cheque", "culture", "cheque");

                var prints = TestHost.Lines(output, "PRINT:");
                Assert.Contains("2 X 27,00", prints[0]);
                Assert.Contains("2 X 27.00", prints[1]);
                Assert.Equal("en-GB", CultureInfo.DefaultThreadCurrentUICulture.Name);
            }
            finally
            {
                // The default thread cultures are process-wide, and the other tests expect a
                // decimal point, so they are put back even when an assertion fails.
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
            }
        }

        [Fact]
        public void QuitReleasesEveryRegistration()
        {
            var output = new StringWriter();
            var host = TestHost.Start(output);

            // "quit" arrives through the command stream, and the commands after it go straight to
            // the stopped host.
            host.Run(new StringReader($"order {TestHost.Order()}\npress A4\nquit"));
            host.Execute("press A4");
            host.Execute("press 50mm");
            host.Execute("cheque");

            // After quit, the output must not mention registrations left, and each later command
            // must find nothing registered.
            Assert.DoesNotContain("registrations left", output.ToString());
            Assert.Equal(new[] { "ERROR: no button A4", "ERROR: no button 50mm" }, TestHost.Lines(output.ToString(), "ERROR:"));
            Assert.Empty(TestHost.Lines(output.ToString(), "PRINT:"));
        }

        [Fact]
        public void A4ButtonTogglesAndPushesItsState()
        {
            // Each press flips the checked state and pushes it to the host, which writes one
            // BUTTON line per update.
            var output = TestHost.Run($"order {TestHost.Order()}", "press A4", "press A4");

            Assert.Equal(new[] { "BUTTON: A4 on", "BUTTON: A4 off" }, TestHost.Lines(output, "BUTTON:"));
        }

        [Fact]
        public void ChequeMakesTheA4PdfOnlyWhileA4IsOn()
        {
            var on = TestHost.Sample();
            var off = TestHost.Sample();

            // Both orders run in one session. The second "press A4" turns the button off again, so
            // the state carries over from one order to the next.
            TestHost.Run($"order {TestHost.Write(on)}", "press A4", "cheque", $"order {TestHost.Write(off)}", "press A4", "cheque");

            // The A4 PDF is named after the cheque's e-invoice number and written to the data
            // folder.
            Assert.True(File.Exists(Path.Combine(TestHost.DataFolder, $"{on["Cheque"]["EInvoiceNumber"]}.pdf")));
            Assert.False(File.Exists(Path.Combine(TestHost.DataFolder, $"{off["Cheque"]["EInvoiceNumber"]}.pdf")));
        }

        [Fact]
        public void A4InvoiceHoldsTheOrderLinesAndEachRatesBaseAndVat()
        {
            var order = TestHost.Read(TestHost.Sample());
            using var host = TestHost.Start(new StringWriter());
            using var container = new DIContainer();

            // The A4 generator is taken from the plug-in's container and called directly on the
            // order and its cheque.
            var rows = TestHost.Rows(container.Services.GetRequiredService<IInvoiceA4Generator>().GenerateDocument(order, order.Cheque));

            // Line rows hold number, code, name, unit, quantity, gross unit price, a zero column,
            // rate, and total. The crouton modifier gets its own numbered row, and a half pizza is
            // 0.50 × 40.00 = 20.00.
            Assert.Contains("1|101|Tomato soup|pcs|2.00|27.00|0.00|8|54.00", rows);
            Assert.Contains("2|901|Croutons|pcs|2.00|2.70|0.00|8|5.40", rows);
            Assert.Contains("3|201|Pizza Margherita|pcs|0.50|40.00|0.00|23|20.00", rows);
            Assert.Contains("5|S1|Table service|default|1.00|12.30|0.00|23|12.30", rows);
            // Each rate gets a summary row: 8% has a base of 55.00 and VAT of 4.40, and 23% has a
            // base of 42.52 and VAT of 9.78; the bases add up to the 97.52 net total.
            Assert.Contains("||||||55.00|8.00%|4.40", rows);
            Assert.Contains("||||||42.52|23.00%|9.78", rows);
            Assert.Contains("|Net total|97.52", rows);
        }
    }
}

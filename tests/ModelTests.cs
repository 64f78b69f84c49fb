/*
 * Tests the plug-in's order model, which turns an order's root items into product lines, and the
 * settings validator. Each case changes a copy of the sample, whose items are soup with a crouton
 * modifier, a two-half pizza and a table service. It then checks which lines and modifiers remain
 * and the net, VAT and gross figures they give. A root item type the model does not handle throws.
 * The validator reports a missing string setting by name and does not check collection settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.Validators;
using Resto.Front.Api.Data.Orders;
using Xunit;

namespace Tests
{
    public class ModelTests
    {
        /// <summary>
        /// The JSON change runs before the order is read, and the result is listed at once.
        /// </summary>
        private static List<Order> Lines(Action<JObject> change)
        {
            var order = TestHost.Sample();
            change(order);
            return Order.CreateNewProducts(TestHost.Read(order).Items).ToList();
        }

        [Fact]
        public void DeletedItemsAndModifiersAreSkipped()
        {
            var lines = Lines(order =>
            {
                // The deleted crouton modifier is dropped from the soup, and the deleted service
                // at index 2 leaves no line.
                order["Items"][0]["AssignedModifiers"][0]["Deleted"] = true;
                order["Items"][2]["Deleted"] = true;
            });

            Assert.Equal(new[] { "Tomato soup", "Pizza Margherita", "Pizza Funghi" }, lines.Select(line => line.Name));
            Assert.Empty(lines[0].Modifiers);
        }

        [Fact]
        public void CompoundItemSplitsItsAmountBetweenHalvesWithCommonModifiersOnThePrimary()
        {
            // The soup's crouton modifier is copied into the pizza's common modifiers, so the test
            // can see which half receives it.
            var halves = Lines(order => order["Items"][1]["CommonModifiers"] = new JArray(order["Items"][0]["AssignedModifiers"][0]));
            // Without a second component, the pizza is one line of quantity 1, and the service
            // moves up to index 2.
            var whole = Lines(order => order["Items"][1]["SecondaryComponent"] = null);

            // The compound item's amount of 1 is split as 0.5 for each half, and the common
            // modifier goes only to the primary half.
            Assert.Equal((0.5m, 0.5m), (halves[1].Quantity, halves[2].Quantity));
            Assert.Equal("Croutons", Assert.Single(halves[1].Modifiers).Name);
            Assert.Empty(halves[2].Modifiers);
            Assert.Equal((1m, "Table service"), (whole[1].Quantity, whole[2].Name));
        }

        [Fact]
        public void ServiceBecomesOneLine()
        {
            // The service's tax percent is removed, so its line's rate is 0, with quantity 1 and a
            // sum of 12.30.
            var service = Lines(order => order["Items"][2]["TaxPercent"] = null)[3];

            Assert.Equal(("Table service", "S1", "default", 1m, 12.30m, 0m),
                (service.Name, service.Code, service.MeasuringUnitName, service.Quantity, service.ResultSum, service.TaxRate));
            Assert.Empty(service.Modifiers);
        }

        /// <summary>
        /// This root item type is not one the model knows.
        /// </summary>
        private class UnknownItem : IOrderRootItem
        {
            public bool Deleted => false;
        }

        [Fact]
        public void UnsupportedItemThrows()
        {
            Assert.Throws<NotSupportedException>(() => Order.CreateNewProducts(new IOrderRootItem[] { new UnknownItem() }));
        }

        [Fact]
        public void NetAndVatMakeTheGrossPerLineAndWithModifiers()
        {
            var soup = Lines(order => { })[0];

            // Per line, 2 × 25 = 50 net and 8% of it gives 4 VAT. The totals add the crouton
            // modifier's 5 net and 0.4 VAT, so 55 + 4.4 = 59.4 gross.
            Assert.Equal((25m, 50m, 4m), (soup.NetUnitPrice, soup.GetNetTotal(), soup.GetVatAmount()));
            Assert.Equal((55m, 4.4m, 59.4m), (soup.NetTotal, soup.VatTotal, soup.GrossTotal));
        }

        /// <summary>
        /// Only the footer is a string setting here; both collection settings return null.
        /// </summary>
        private class Settings : ISettingsService
        {
            public Settings(string footer)
            {
                ReceiptFooter = footer;
            }

            public IEnumerable<string> ReceiptHeader => null;
            public IEnumerable<string> BankInformation => null;
            public string ReceiptFooter { get; }
        }

        [Fact]
        public void ValidatorReportsAMissingStringSettingAndSkipsCollections()
        {
            using var host = TestHost.Start(new StringWriter());
            var context = new PluginContextWrapper();

            // The message has two spaces before "is not set".
            Assert.False(new Validator(context, new Settings(null)).IsValidConfig(out var error));
            Assert.Equal("ReceiptFooter  is not set.", error);
            // A valid config sets the out message to empty, not null.
            Assert.True(new Validator(context, new Settings("footer")).IsValidConfig(out error));
            Assert.Empty(error);
        }
    }
}

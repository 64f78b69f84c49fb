/*
 * Invoice line item that carries its own modifier lines and reports net, VAT and gross totals over
 * itself plus those modifiers. CreateNewProducts turns the host order's root items into these
 * lines. It skips deleted items, hands each remaining one to a builder chosen by its item kind,
 * and flattens every builder's lines into one list in input order. An item of any other kind
 * throws NotSupportedException and aborts the whole conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.ItemFactory;
using Resto.Front.Api.Data.Orders;
using Newtonsoft.Json;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models
{
    public class Order : BaseItem
    {
        [JsonProperty("Modifiers")]
        public IEnumerable<BaseItem> Modifiers { get; protected set; }
        [JsonConstructor]
        protected Order(string name, string articleNumber, string measure, decimal volume, decimal price, decimal cost, decimal vatPercent, IEnumerable<BaseItem> modifiers) :
            base(name, articleNumber, measure, volume, price, cost, vatPercent)
        {
            Modifiers = modifiers;
        }

        /// <summary>
        /// Net, VAT and gross amounts of the line together with its modifiers.
        /// </summary>
        public decimal NetTotal => GetNetTotal() + Modifiers.Sum(modifier => modifier.GetNetTotal());
        public decimal VatTotal => GetVatAmount() + Modifiers.Sum(modifier => modifier.GetVatAmount());
        /// <summary>
        /// Example: line ResultSum 123 at rate 23 gives VAT 23 and net 100. A modifier with
        /// ResultSum 12.3 at 23 adds VAT 2.3 and net 10, so NetTotal 110, VatTotal 25.3 and
        /// GrossTotal 135.3.
        /// </summary>
        public decimal GrossTotal => NetTotal + VatTotal;

        internal static Order CreateNewProduct(string name, string code, string measuringUnitName, decimal quantity, decimal price, decimal resultSum, decimal vatRate, IEnumerable<BaseItem> modifiers)
        {
            return new Order(name, code, measuringUnitName, quantity, price, resultSum, vatRate, modifiers);
        }

        internal static IEnumerable<Order> CreateNewProducts(IReadOnlyList<IOrderRootItem> orderRootItems)
        {
            var orderedItemsList = new List<Order>();
            // Deleted root items produce no lines at all, including any modifiers they carry.
            var notDeletedItems = orderRootItems.Where(item => !item.Deleted);
            foreach (var item in notDeletedItems)
            {
                IEnumerable<Order> itemLines;
                // The first matching case wins, so an item implementing several of these
                // interfaces is built as compound before service, and service before product.
                switch (item)
                {
                    case IOrderCompoundItem orderCompoundItem:
                        itemLines = CompoundPositionLine.FromOrderRootItem(orderCompoundItem);
                        break;
                    case IOrderServiceItem orderServiceItem:
                        itemLines = ServicePositionLine.FromOrderRootItem(orderServiceItem);
                        break;
                    case IOrderProductItem orderProductItem:
                        itemLines = OrderProductItemLine.FromOrderRootItem(orderProductItem);
                        break;
                    default:
                        throw new NotSupportedException($"{item.GetType().Name} not supported.");
                }

                // A single root item may yield several lines, so the results are appended rather
                // than mapped one to one.
                orderedItemsList.AddRange(itemLines);
            }

            return orderedItemsList;

        }

    }
}

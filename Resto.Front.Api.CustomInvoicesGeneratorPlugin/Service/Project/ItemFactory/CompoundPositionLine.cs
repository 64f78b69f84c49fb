using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models;
using Resto.Front.Api.Data.Orders;
namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.ItemFactory
{
    public class CompoundPositionLine : Order
    {
        private CompoundPositionLine(IOrderCompoundItemComponent component,decimal qty, List<BaseItem> modifiers) : base(
            name: component.Product.Name,
            articleNumber: component.Product.FastCode,
            measure: component.Product.MeasuringUnit.Name,
            volume: qty,
            price: component.Price,
            cost: component.ResultSum,
            vatPercent: component.Product.TaxCategory.VatPercent
            ,modifiers: modifiers)
        {}

        /// <summary>
        /// Yields one line for the primary component and a second only when a secondary component
        /// exists.
        /// </summary>
        internal static IEnumerable<Order> FromOrderRootItem(IOrderCompoundItem compoundItem)
        {
            var prmComponent = compoundItem.PrimaryComponent;
            var secComponent = compoundItem.SecondaryComponent;

            IEnumerable<BaseItem> rootCompoundItemParams = Array.Empty<BaseItem>();
            if (compoundItem.CommonModifiers.Count > 0)
            {
                rootCompoundItemParams = ModifierPositionLine.FromOrderRootItem(compoundItem.CommonModifiers);
            }

            // A half-and-half dish splits its amount evenly, so each half gets half the quantity;
            // for example an amount of 3 gives 1.5 per half. Without a second half the primary
            // gets the whole amount.
            var componentAmount = secComponent != null
                ? compoundItem.Amount * 0.5m
                : compoundItem.Amount;

            var prmComponentParams = ModifierPositionLine.FromOrderRootItem(prmComponent.Modifiers);

            // Common modifiers go only on the primary line, ahead of its own modifiers, so they
            // are invoiced once rather than on both halves.
            rootCompoundItemParams = rootCompoundItemParams.Concat(prmComponentParams);
            yield return new CompoundPositionLine(
                component: prmComponent,
                qty: componentAmount,
                modifiers: new List<BaseItem>(rootCompoundItemParams)
            );

            if (secComponent != null)
            {
                var secComponentParams = ModifierPositionLine.FromOrderRootItem(secComponent.Modifiers);
                yield return new CompoundPositionLine(
                    component: secComponent,
                    qty: componentAmount,
                    modifiers: new List<BaseItem>(secComponentParams)
                );
            }
        }
    }
}

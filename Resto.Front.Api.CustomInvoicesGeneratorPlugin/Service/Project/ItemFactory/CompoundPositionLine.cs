/*
 * Converts one compound order item into one or two invoice lines: one for its primary component
 * and, when a secondary component exists, one for that as well. FromOrderRootItem splits the
 * item's amount between the components and builds each line through the private constructor. It
 * takes modifier lines from ModifierPositionLine, and the item's common modifiers are attached
 * only to the primary line.
 */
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

        internal static IEnumerable<Order> FromOrderRootItem(IOrderCompoundItem compoundItem)
        {
            var primaryComponent = compoundItem.PrimaryComponent;
            var secondaryComponent = compoundItem.SecondaryComponent;

            IEnumerable<BaseItem> primaryLineModifiers = Array.Empty<BaseItem>();
            if (compoundItem.CommonModifiers.Count > 0)
            {
                primaryLineModifiers = ModifierPositionLine.FromOrderRootItem(compoundItem.CommonModifiers);
            }

            // With a secondary component, each line gets half the amount, so an amount of 3 gives
            // 1.5 per line. Without one, the primary line keeps the full amount.
            var componentAmount = secondaryComponent != null
                ? compoundItem.Amount * 0.5m
                : compoundItem.Amount;

            var primaryModifiers = ModifierPositionLine.FromOrderRootItem(primaryComponent.Modifiers);

            // Common modifiers come first, then the primary component's own. Copying the sequence
            // into a new List makes each line hold a fixed set.
            primaryLineModifiers = primaryLineModifiers.Concat(primaryModifiers);
            yield return new CompoundPositionLine(
                component: primaryComponent,
                qty: componentAmount,
                modifiers: new List<BaseItem>(primaryLineModifiers)
            );

            if (secondaryComponent != null)
            {
                var secondaryModifiers = ModifierPositionLine.FromOrderRootItem(secondaryComponent.Modifiers);
                yield return new CompoundPositionLine(
                    component: secondaryComponent,
                    qty: componentAmount,
                    modifiers: new List<BaseItem>(secondaryModifiers)
                );
            }
        }
    }
}

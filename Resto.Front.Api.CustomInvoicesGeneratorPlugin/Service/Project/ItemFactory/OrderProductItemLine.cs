/*
 * Turns one product order item into a single invoice line that carries its non-deleted assigned
 * modifiers.
 */
using System.Collections.Generic;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.ItemFactory
{
    public partial class OrderProductItemLine : Order
    {
        internal static IEnumerable<Order> FromOrderRootItem(IOrderProductItem productItem)
        {
            var modifiers = ModifierPositionLine.FromOrderRootItem(productItem.AssignedModifiers);
            // Copying the lazy modifier sequence into a List enumerates it once, so the line keeps
            // a fixed modifier set.
            yield return new OrderProductItemLine(
                productItem: productItem,
                modifiers: new List<BaseItem>(modifiers)
            );
        }
    }
}

/*
 * Maps an order's modifier list to invoice modifier lines and leaves out deleted modifiers.
 */
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.ItemFactory
{
    public partial class ModifierPositionLine : BaseItem
    {
        internal static IEnumerable<BaseItem> FromOrderRootItem(IReadOnlyList<IOrderModifierItem> orderModifiers)
        {
            // The query is lazy. Filtering and line creation happen only when the caller
            // enumerates, and each enumeration builds new line objects.
            foreach (var modifier in from modifierItem in orderModifiers where !modifierItem.Deleted select new ModifierPositionLine(modifierItem))
            {
                yield return modifier;
            }
        }
    }
}

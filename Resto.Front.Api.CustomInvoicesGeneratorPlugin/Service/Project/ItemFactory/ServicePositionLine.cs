/*
 * Turns one service order item into a single invoice line named after the service's custom name,
 * with no modifiers.
 */
using System;
using System.Collections.Generic;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.ItemFactory
{
    public class ServicePositionLine : Order
    {
        /// <summary>
        /// The quantity is fixed at 1 and the unit is the literal "default". Price and cost come
        /// straight from the item, and a missing tax percent becomes 0.
        /// </summary>
        private ServicePositionLine(IOrderServiceItem serviceItem) : base(
            name: serviceItem.ServiceCustomName,
            articleNumber: serviceItem.Service.FastCode,
            measure: "default",
            volume: 1m,
            price: serviceItem.Price,
            cost: serviceItem.ResultSum,
            vatPercent: serviceItem.TaxPercent ?? 0,
            modifiers: Array.Empty<BaseItem>())
        {}

        internal static IEnumerable<Order> FromOrderRootItem(IOrderServiceItem orderService)
        {
            yield return new ServicePositionLine(orderService);
        }
    }
}

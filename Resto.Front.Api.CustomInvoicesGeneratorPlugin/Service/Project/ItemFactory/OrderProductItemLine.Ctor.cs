/*
 * Maps an ordered product item and its modifier lines onto the base line, passing the product's
 * name, fast code, unit name, amount, price, result sum and VAT percent.
 */
using System.Collections.Generic;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.ItemFactory
{
    public partial class OrderProductItemLine
    {
        /// <summary>
        /// Private, so only the class's own members build these lines; a null product, measuring
        /// unit or tax category throws here.
        /// </summary>
        private OrderProductItemLine(IOrderProductItem productItem, List<BaseItem> modifiers) : base(
            name: productItem.Product.Name,
            articleNumber: productItem.Product.FastCode,
            measure: productItem.Product.MeasuringUnit.Name,
            volume: productItem.Amount,
            price: productItem.Price,
            cost: productItem.ResultSum,
            vatPercent: productItem.Product.TaxCategory.VatPercent,
            modifiers: modifiers)
        {}
    }
}

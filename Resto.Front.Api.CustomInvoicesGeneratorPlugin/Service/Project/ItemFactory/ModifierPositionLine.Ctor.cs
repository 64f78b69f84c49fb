/*
 * Maps an order modifier item onto the base line: product name, fast code, unit name, amount,
 * price, result sum and VAT percent.
 */
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.ItemFactory
{
    public partial class ModifierPositionLine
    {
        /// <summary>
        /// Private, so only the class's own members build these; a null product, measuring unit or
        /// tax category throws here.
        /// </summary>
        private ModifierPositionLine(IOrderModifierItem modifierItem) : base(
            name: modifierItem.Product.Name,
            code: modifierItem.Product.FastCode,
            measuringUnitName: modifierItem.Product.MeasuringUnit.Name,
            quantity: modifierItem.Amount,
            price: modifierItem.Price,
            resultSum: modifierItem.ResultSum,
            vatRate: modifierItem.Product.TaxCategory.VatPercent)
        {}
    }
}

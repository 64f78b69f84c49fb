using Newtonsoft.Json;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Models
{
    /// <summary>
    /// базовый класс Order и Modifier, содержит общие поля
    /// </summary>
    public class BaseItem
    {
        /// <summary>
        /// имя
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; protected set; }
        /// <summary>
        /// код
        /// </summary>
        [JsonProperty("Code")]
        public string Code { get; protected set; }
        /// <summary>
        /// единица измерения
        /// </summary>
        [JsonProperty("MeasuringUnitName")]
        public string MeasuringUnitName { get; protected set; }
        /// <summary>
        /// кол-во
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal Quantity { get; protected set; }
        /// <summary>
        ///  цена без скидок
        /// </summary>
        [JsonProperty("Price")]
        public decimal Price { get; protected set; }
        /// <summary>
        /// скидка
        /// </summary>
        [JsonProperty("Discount")]
        public decimal Discount { get; protected set; }
        /// <summary>
        /// сумма по позиции
        /// </summary>
        [JsonProperty("ResultSum")]
        public decimal ResultSum { get; protected set; }
        /// <summary>
        /// ставка НДС, %
        /// </summary>
        [JsonProperty("VatRate")]
        public decimal TaxRate { get; protected set; }

        [JsonConstructor]
        protected BaseItem(string name, string code, string measuringUnitName, decimal quantity, decimal price, decimal resultSum, decimal vatRate)
        {
            Name = name;
            Code = code;
            MeasuringUnitName = measuringUnitName;
            Quantity = quantity;
            Price = price;
            // Discount is derived, not passed in: Price 100, quantity 2 with resultSum 180 gives Discount -20.
            Discount = resultSum - Price * quantity;
            ResultSum = resultSum;
            TaxRate = vatRate;
        }

        /// <summary>
        /// Tax on the undiscounted amount, TaxRate being a percentage: Price 50, Quantity 2, rate
        /// 20 gives 20.
        /// </summary>
        public decimal CalculateTax() => Price * Quantity * (TaxRate / 100);
        /// <summary>
        /// Tax already contained in ResultSum: ResultSum 120 at rate 20 gives 120 * 20 / 120 = 20;
        /// rate 0 gives 0.
        /// </summary>
        public decimal CalculateNetTax() => ResultSum * TaxRate / (100 + TaxRate);
        /// <summary>
        /// Unit price less the VAT it contains: Price 123 at rate 23 gives 100.
        /// </summary>
        public decimal NetUnitPrice => Price * 100 / (100 + TaxRate);
        /// <summary>
        /// ResultSum less the VAT it contains.
        /// </summary>
        public decimal GetNetTotal() => ResultSum - CalculateNetTax();
        /// <summary>
        /// The VAT contained in ResultSum.
        /// </summary>
        public decimal GetVatAmount() => CalculateNetTax();
    }
}

// Stand-in for the POS front's plug-in SDK (not served): the data types the plug-ins read. Only the
// members the plug-ins call; stubs/FrontHost fills them from its JSON files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Newtonsoft.Json;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Device;
using Resto.Front.Api.Data.Device.Results;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.Data.Common
{
    public class Restaurant
    {
        public string LegalName { get; set; }
        public string TaxId { get; set; }
        public string Address { get; set; }
    }

    public class TerminalSettings
    {
        public CultureInfo Culture { get; set; }
        public CultureInfo UICulture { get; set; }
    }
}

namespace Resto.Front.Api.Data.Assortment
{
    public class TaxCategory
    {
        public string Name { get; set; }
        public decimal VatPercent { get; set; }
    }

    public class MeasuringUnit
    {
        public string Name { get; set; }
    }

    public class Product
    {
        public string Name { get; set; }
        public string FastCode { get; set; }
        public MeasuringUnit MeasuringUnit { get; set; }
        public TaxCategory TaxCategory { get; set; }
    }

    public class Service
    {
        public string FastCode { get; set; }
    }
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
        Guid Id { get; }
        int Number { get; }
        decimal ResultSum { get; }
        Guid? EInvoiceOrganizationId { get; }
        IReadOnlyList<IOrderRootItem> Items { get; }
        IReadOnlyList<IPaymentItem> Payments { get; }
    }

    public interface IOrderRootItem
    {
        bool Deleted { get; }
    }

    public interface IOrderProductItem : IOrderRootItem
    {
        Product Product { get; }
        decimal Amount { get; }
        decimal Price { get; }
        decimal ResultSum { get; }
        IReadOnlyList<IOrderModifierItem> AssignedModifiers { get; }
    }

    public interface IOrderModifierItem
    {
        bool Deleted { get; }
        Product Product { get; }
        decimal Amount { get; }
        decimal Price { get; }
        decimal ResultSum { get; }
    }

    /// <summary>
    /// A dish made of one or two halves.
    /// </summary>
    public interface IOrderCompoundItem : IOrderRootItem
    {
        decimal Amount { get; }
        IOrderCompoundItemComponent PrimaryComponent { get; }
        IOrderCompoundItemComponent SecondaryComponent { get; }
        IReadOnlyList<IOrderModifierItem> CommonModifiers { get; }
    }

    public interface IOrderCompoundItemComponent
    {
        Product Product { get; }
        decimal Price { get; }
        decimal ResultSum { get; }
        IReadOnlyList<IOrderModifierItem> Modifiers { get; }
    }

    public interface IOrderServiceItem : IOrderRootItem
    {
        string ServiceCustomName { get; }
        Service Service { get; }
        decimal Price { get; }
        decimal ResultSum { get; }
        decimal? TaxPercent { get; }
    }

    public class OrganizationDetailsInfo
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string AccountingReasonCode { get; set; }
        public string FullAddressStreet { get; set; }
        public string FullAddressRegion { get; set; }
        public string FullAddressCity { get; set; }
        public string FullAddressHouse { get; set; }
        public string FullAddressCountry { get; set; }
    }
}

namespace Resto.Front.Api.Data.Payments
{
    public enum PaymentTypeKind
    {
        Cash,
        Card
    }

    public class PaymentType
    {
        public PaymentTypeKind Kind { get; set; }
    }

    public interface IPaymentItem
    {
        PaymentType Type { get; }
        decimal Sum { get; }
        bool IsPrepay { get; }
    }
}

namespace Resto.Front.Api.Data.Print
{
    /// <summary>
    /// A document for the host's printer: the markup of its lines under one root element.
    /// </summary>
    public class Document
    {
        [JsonIgnore]
        public XElement Markup { get; set; }

        /// <summary>
        /// The markup as XML text, so that it is stored and read back exactly as printed.
        /// </summary>
        [JsonProperty("Markup")]
        private string MarkupText
        {
            get => Markup?.ToString(SaveOptions.DisableFormatting);
            set => Markup = value == null ? null : XElement.Parse(value);
        }
    }
}

namespace Resto.Front.Api.Data.Device
{
    public interface ICashRegisterInfo
    {
    }

    public class CashRegisterChequeExtensions
    {
    }
}

namespace Resto.Front.Api.Data.Device.Results
{
    public class PostResult
    {
        public bool Success { get; set; }
    }

    public class BeforeDoChequeActionResult
    {
    }
}

namespace Resto.Front.Api.Data.Device.Tasks
{
    /// <summary>
    /// What the cash register prints for one cheque of an order.
    /// </summary>
    public class ChequeTask
    {
        public Guid OrderId { get; set; }
        public string CashierName { get; set; }
        public string EInvoiceNumber { get; set; }
        public DateTime OpenTime { get; set; }
        public decimal ResultSum { get; set; }
        public List<ChequeSale> Sales { get; set; } = new List<ChequeSale>();
        public List<ChequePayment> CardPayments { get; set; } = new List<ChequePayment>();
        public List<ChequePayment> CashPayments { get; set; } = new List<ChequePayment>();
        public OrganizationDetailsInfo CustomerDetailsInfo { get; set; }
    }

    public class ChequeSale
    {
        public string Name { get; set; }
        public decimal Amount { get; set; }
        public decimal? Price { get; set; }
        public decimal? Vat { get; set; }
        public string TaxId { get; set; }
        public decimal? DiscountSum { get; set; }
    }

    public class ChequePayment
    {
        public string Name { get; set; }
        public decimal Sum { get; set; }
    }

    public class Ffd11CorrectionTask
    {
    }
}

namespace Resto.Front.Api.Devices
{
    public interface IChequeTaskProcessor
    {
        /// <summary>
        /// Called after the cash register has printed the cheque; result tells whether it succeeded.
        /// </summary>
        void AfterDoChequeAction(ChequeTask chequeTask, PostResult result, ICashRegisterInfo device,
            IOperationService operationService, IViewManager viewManager);
    }
}

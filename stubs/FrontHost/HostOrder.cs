// Stand-in for the POS front host program: an order as the host reads it from an order JSON file (see the
// README), with the cheque the cash register prints for it.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;

namespace FrontHost
{
    internal sealed class HostOrder : IOrder
    {
        public Guid Id { get; set; }
        public int Number { get; set; }
        public decimal ResultSum { get; set; }
        public Guid? EInvoiceOrganizationId { get; set; }

        [JsonProperty(ItemConverterType = typeof(RootItemConverter))]
        public List<IOrderRootItem> Items { get; set; } = new List<IOrderRootItem>();

        public List<PaymentItem> Payments { get; set; } = new List<PaymentItem>();

        public ChequeTask Cheque { get; set; }

        IReadOnlyList<IOrderRootItem> IOrder.Items => Items;
        IReadOnlyList<IPaymentItem> IOrder.Payments => Payments;
    }

    internal sealed class ModifierItem : IOrderModifierItem
    {
        public bool Deleted { get; set; }
        public Product Product { get; set; }
        public decimal Amount { get; set; }
        public decimal Price { get; set; }
        public decimal ResultSum { get; set; }
    }

    internal sealed class ProductItem : IOrderProductItem
    {
        public bool Deleted { get; set; }
        public Product Product { get; set; }
        public decimal Amount { get; set; }
        public decimal Price { get; set; }
        public decimal ResultSum { get; set; }
        public List<ModifierItem> AssignedModifiers { get; set; } = new List<ModifierItem>();

        IReadOnlyList<IOrderModifierItem> IOrderProductItem.AssignedModifiers => AssignedModifiers;
    }

    internal sealed class CompoundComponent : IOrderCompoundItemComponent
    {
        public Product Product { get; set; }
        public decimal Price { get; set; }
        public decimal ResultSum { get; set; }
        public List<ModifierItem> Modifiers { get; set; } = new List<ModifierItem>();

        IReadOnlyList<IOrderModifierItem> IOrderCompoundItemComponent.Modifiers => Modifiers;
    }

    internal sealed class CompoundItem : IOrderCompoundItem
    {
        public bool Deleted { get; set; }
        public decimal Amount { get; set; }
        public CompoundComponent PrimaryComponent { get; set; }
        public CompoundComponent SecondaryComponent { get; set; }
        public List<ModifierItem> CommonModifiers { get; set; } = new List<ModifierItem>();

        IOrderCompoundItemComponent IOrderCompoundItem.PrimaryComponent => PrimaryComponent;
        IOrderCompoundItemComponent IOrderCompoundItem.SecondaryComponent => SecondaryComponent;
        IReadOnlyList<IOrderModifierItem> IOrderCompoundItem.CommonModifiers => CommonModifiers;
    }

    internal sealed class ServiceItem : IOrderServiceItem
    {
        public bool Deleted { get; set; }
        public string ServiceCustomName { get; set; }
        public Service Service { get; set; }
        public decimal Price { get; set; }
        public decimal ResultSum { get; set; }
        public decimal? TaxPercent { get; set; }
    }

    internal sealed class PaymentItem : IPaymentItem
    {
        public PaymentType Type { get; set; }
        public decimal Sum { get; set; }
        public bool IsPrepay { get; set; }
    }

    /// <summary>
    /// Reads an order item by its "Kind": product, compound or service.
    /// </summary>
    internal sealed class RootItemConverter : JsonConverter<IOrderRootItem>
    {
        public override IOrderRootItem ReadJson(JsonReader reader, Type objectType, IOrderRootItem existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var item = JObject.Load(reader);
            var kind = (string)item["Kind"];
            var type = kind switch
            {
                "product" => typeof(ProductItem),
                "compound" => typeof(CompoundItem),
                "service" => typeof(ServiceItem),
                _ => throw new JsonException($"unknown item kind {kind}")
            };
            return (IOrderRootItem)item.ToObject(type, serializer);
        }

        public override void WriteJson(JsonWriter writer, IOrderRootItem value, JsonSerializer serializer) =>
            throw new NotSupportedException();
    }
}

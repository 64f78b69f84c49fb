/*
 * Stored row linking an order identifier to a receipt held as raw bytes, keyed by an integer Id.
 * The parameterless constructor serves Entity Framework, and in JSON the bytes use the
 * TransactionId property name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Storages
{
    internal class Receipt
    {
        [Key]
        public int Id { get; set; }


        [JsonProperty("OrderId")] public Guid OrderId { get; set; }

        [JsonProperty("TransactionId")] public byte[] ReceiptBytes { get; set; }

        public Receipt()
        {
        }

        [JsonConstructor]
        public Receipt(Guid orderId, byte[] receiptBytes)
        {
            this.OrderId = orderId;
            this.ReceiptBytes = receiptBytes;
        }

        public static Receipt Create(Guid orderId, byte[] receiptBytes)
        {
            return new Receipt(orderId, receiptBytes);
        }
    }
}

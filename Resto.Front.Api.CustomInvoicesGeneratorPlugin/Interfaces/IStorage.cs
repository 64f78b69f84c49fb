/*
 * Saves an SDK print document under an order id and looks it up again as a Receipt by that id.
 */
using System;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Storages;
using Resto.Front.Api.Data.Print;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    internal interface IStorage
    {
        void SaveReceipt(Guid orderId, Document document);

        Receipt GetReceiptByOrderId(Guid orderId);
    }
}

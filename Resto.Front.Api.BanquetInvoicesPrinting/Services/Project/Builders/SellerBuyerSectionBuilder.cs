/*
 * Adds the party block: a gray caption row with seller and buyer captions over a data row holding
 * each party's multi-line details. Seller text comes from the host restaurant. Buyer text comes
 * from the organization looked up by the order's e-invoice organization id. Both are fetched
 * through the static PluginContext.Operations.
 */
using System;
using MigraDoc.DocumentObjectModel;
using Resto.Front.Api.BanquetInvoicesPrinting.Extensions;
using Resto.Front.Api.BanquetInvoicesPrinting.Interfaces;
using Resto.Front.Api.BanquetInvoicesPrinting.Resource;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Services.Project.Builders
{
    internal class SellerBuyerSectionBuilder : IInvoiceSectionBuilder
    {
        private readonly ILog _log;
        /// <summary>
        /// Label written before the tax identifier in both parties' details.
        /// </summary>
        private const string TaxIdText = "TaxId";

        public SellerBuyerSectionBuilder(IPluginContextWrapper pluginContext)
        {
            _log = pluginContext.Log;
        }

        public void Build(Section section, IOrder order)
        {        
            _log.StartMethod();
            var table = section.AddTable();
            table.Borders.Width = 0.75;

            table.AddColumn("8cm");
            table.AddColumn("1.5cm").Borders.Visible = false;
            table.AddColumn("8cm");

            var rowCaptions = table.AddRow();
            rowCaptions.Shading.Color = Colors.LightGray;
            rowCaptions.Format.Alignment = ParagraphAlignment.Center;
            
            rowCaptions.Cells[0].AddParagraph(Resource.Resource.SELLER ?? "");
            
            // Keeps the spacer cell white so the gray caption shading does not bridge the two
            // boxes.
            rowCaptions.Cells[1].Shading.Color = Colors.White;

            rowCaptions.Cells[2].AddParagraph(Resource.Resource.BUYER ?? "");

            var rowData = table.AddRow();

            rowData.Cells[0].AddParagraph(GetSellerDetailsInfo());
            // Requires EInvoiceOrganizationId to have a value, because reading Value of an empty
            // nullable Guid throws InvalidOperationException.
            rowData.Cells[2].AddParagraph(GetBuyerDetailsInfo(order.EInvoiceOrganizationId.Value));

            _log.FinishMethod();
        }

        private string GetSellerDetailsInfo()
        {
            _log.StartMethod();
            var restaurant = PluginContext.Operations.GetHostRestaurant();
            var name = restaurant.LegalName;
            var taxId = restaurant.TaxId;
            var address = restaurant.Address;
            // Builds three lines, for legal name, tax id and address, joined with newline
            // characters and each ending in a period.
            var sellerDetailsInfo = $"{Resource.Resource.RestaurantName} {name}.\n{TaxIdText} {taxId}.\n{Resource.Resource.Address} {address}.";
            _log.FinishMethod("SellerDetailsInfo is", sellerDetailsInfo);
            return sellerDetailsInfo;
        }

        public string GetBuyerDetailsInfo(Guid eInvoiceOrganizationId)
        {
            _log.StartMethod();
            var organization = PluginContext.Operations.GetOrganizationDetailsById(eInvoiceOrganizationId);
            // Builds three buyer lines: the name, then the TaxId label followed by
            // AccountingReasonCode, then city and street separated by a comma.
            var buyerDetailsInfo = $"{organization.Name}.\n" +
                                   $"{TaxIdText}{organization.AccountingReasonCode}.\n" +
                                   $"{organization.FullAddressCity}, {organization.FullAddressStreet}.";
            _log.FinishMethod("BuyerDetailsInfo is", buyerDetailsInfo);
            return buyerDetailsInfo;
        }
    }
}

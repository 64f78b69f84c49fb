/*
 * Renders the party-details block: a grey label row with the recipient on the left and the
 * supplier on the right, over a row holding their details. Buyer details come from the cheque
 * task's customer info. Seller details are fetched from the host restaurant through the plugin
 * context at build time. Both are assembled as plain strings and logged before being placed in the
 * cells.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project.DocumentBuilders
{
	internal class SellerBuyerSectionBuilder:IInvoiceSectionBuilder
	{
		/// <summary>
		/// Kept so that GetSellerDetailsInfo can reach the operation service after construction.
		/// </summary>
		private IPluginContextWrapper _pluginContext;
		private readonly ILog _log;

		public SellerBuyerSectionBuilder(IPluginContextWrapper pluginContext)
		{
			_pluginContext = pluginContext;
			_log = _pluginContext.Log;
		}

		public void Build(Section section, IOrder order, ChequeTask chequeTask)
		{
			PluginLog.StartMethod(_log);

			var sellerBuyerTable = section.AddTable();
			sellerBuyerTable.Borders.Width = 0.75;
			sellerBuyerTable.AddColumn("8cm");
			sellerBuyerTable.AddColumn("1.5cm").Borders.Visible = false;
			sellerBuyerTable.AddColumn("8cm");

			var header = sellerBuyerTable.AddRow();
			header.Shading.Color = Colors.LightGray;
			header.Format.Alignment = ParagraphAlignment.Center;
			header.Cells[0].AddParagraph(Language.TextRecipient);
			header.Cells[1].Shading.Color = Colors.White;
			header.Cells[2].AddParagraph(Language.TextSupplier);

			var content = sellerBuyerTable.AddRow();
			content.Cells[0].AddParagraph(GetBuyerDetailsInfo(chequeTask.CustomerDetailsInfo));
			content.Cells[2].AddParagraph(GetSellerDetailsInfo());

			PluginLog.FinishMethod(_log);
		}

		private string GetBuyerDetailsInfo(OrganizationDetailsInfo organizationDetailsInfo)
		{
			PluginLog.StartMethod(_log);
			// Builds three lines separated by newline characters: the name, the VAT label with the
			// accounting reason code, and the city with the street. String concatenation renders a
			// null field as empty, so a missing name still leaves its trailing period.
			// organizationDetailsInfo itself must be non-null.
			var buyerDetailsInfo = organizationDetailsInfo.Name + ".\n"
				+ $"{Language.VATText}: " + organizationDetailsInfo.AccountingReasonCode + ".\n"
				+ organizationDetailsInfo.FullAddressCity + ", "
				+ organizationDetailsInfo.FullAddressStreet + ".";
			PluginLog.FinishMethod(_log, "BuyerDetailsInfo is", buyerDetailsInfo);
			return buyerDetailsInfo;
		}

		public string GetSellerDetailsInfo()
		{
			PluginLog.StartMethod(_log);
			// The host restaurant is read on every call, so the supplier block shows its current
			// legal name, tax id and address.
			var hostRestaurant = _pluginContext.Operation.GetHostRestaurant();

			var legalName = hostRestaurant.LegalName;
			var taxId = hostRestaurant.TaxId;
			var address = hostRestaurant.Address;

			var sellerDetailsInfo = $"{Language.LegalName} {legalName} \n "
									+ $"{Language.VATText} №: {taxId}\n" + $"{Language.AddressText}: "
									+ $"{address}";

			PluginLog.FinishMethod(_log, "sellerDetailsInfo is", sellerDetailsInfo);
			return sellerDetailsInfo;
		}
	}
}

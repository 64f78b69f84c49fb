/*
 * Builds a print Document for a cheque task as XML markup under a "doc" root, laid out as header,
 * sale lines, totals and payments, customer footer, and a QR code. GenerateDocument hands the task
 * to GetRender, which collects each section in that order and appends the QR element last. Each
 * section asks the shared XElementCreator for aligned text, pair and line elements. Header lines
 * come from the settings service, and tax category names come from the plugin context's operation
 * service. Each method wraps its work in StartMethod and FinishMethod calls on the log.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;
using Resto.Front.Api.Data.Device.Tasks;
using Resto.Front.Api.Data.Print;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
    internal class Invoice50mmGenerator : IInvoice50mmGenerator
    {
        /// <summary>
        /// Printed as the left side of a header pair whose right side is the literal "#001".
        /// </summary>
        private const string DefaultCashierNumber = "001";

        private readonly XElementCreator _xElementCreator;
        private readonly IPluginContextWrapper _pluginContext;
        private readonly ISettingsService _settingsService;
        private readonly ILog _log;

        /// <summary>
        /// The log is read from the context once, here, and reused by every method.
        /// </summary>
        public Invoice50mmGenerator(XElementCreator xElementCreator, ISettingsService settingsService, IPluginContextWrapper pluginContext)
        {
            _xElementCreator = xElementCreator;
            _pluginContext = pluginContext;
            _settingsService = settingsService;
            _log = pluginContext.Log;
        }

        public Document GenerateDocument(ChequeTask chequeTask)
        {
            _log.StartMethod();

            var document = new Document
            {
                Markup = new XElement("doc", GetRender(chequeTask)),
            };

            _log.FinishMethod(document);
            return document;
        }

        /// <summary>
        /// The section order here is the printed order, and the QR code always comes last.
        /// </summary>
        private IEnumerable<XElement> GetRender(ChequeTask chequeTask)
        {
            _log.StartMethod();

            var renders = new List<XElement>();

            renders.AddRange(GetDocumentHeader(chequeTask));
            renders.AddRange(GetDocumentBody(chequeTask));
            renders.AddRange(GetDocumentFooter(chequeTask));

            renders.Add(GetQr(chequeTask));

            _log.FinishMethod();

            return renders;
        }

        private IEnumerable<XElement> GetDocumentHeader(ChequeTask chequeTask)
        {
            _log.StartMethod();

            var header = new List<XElement>();

            // ReceiptHeader yields an empty sequence when the setting is unset, so the header then
            // starts with the cashier name.
            foreach (var line in _settingsService.ReceiptHeader)
            {
                header.Add(_xElementCreator.GetCenter(line));
            }

            header.Add(_xElementCreator.GetCenter(chequeTask.CashierName));
            header.Add(_xElementCreator.GetPair(DefaultCashierNumber, "#001"));
            header.Add(_xElementCreator.GetCenter(Language.OriginalText));
            header.Add(_xElementCreator.GetCenter($"{Language.InvoiceText} № {chequeTask.EInvoiceNumber}"));

            _log.FinishMethod();
            return header;
        }

        private IEnumerable<XElement> GetDocumentBody(ChequeTask chequeTask)
        {
            _log.StartMethod();

            var result = new List<XElement>();

            foreach (var item in chequeTask.Sales)
            {
                var tax = GetTax(item.Vat);
                // For example, Amount 2 and Price 3.5 give "2 X 3.50", padded with spaces to at
                // least 10 characters; longer text is left as is.
                result.Add(_xElementCreator.GetPair(item.Name, $"{item.Amount} X {item.Price:F2}".PadRight(10)));
                // The line sum, amount times price. When no tax category matches, tax is null and
                // this line shows only the sum and a trailing space.
                result.Add(_xElementCreator.GetPair("", $"{item.Amount * item.Price:F2} {tax}".PadRight(10)));
            }

            // The separator ends the sale lines. The total printed is ResultSum as given, not a
            // sum of the lines above.
            result.Add(_xElementCreator.GetLine());
            result.Add(_xElementCreator.GetPair(Language.TotalAmount, $"{chequeTask.ResultSum:F2}"));

            // Card payments are listed before cash payments, each with its own name and sum.
            foreach (var item in chequeTask.CardPayments)
            {
                result.Add(_xElementCreator.GetPair(item.Name, $"{item.Sum:F2}"));
            }

            foreach (var item in chequeTask.CashPayments)
            {
                result.Add(_xElementCreator.GetPair(item.Name, $"{item.Sum:F2}"));
            }

            _log.FinishMethod();

            return result;
        }

        /// <summary>
        /// Returns the name of the first tax category whose VatPercent equals vat, or null when
        /// none does. It queries the categories again on every call, which means once per sale
        /// line.
        /// </summary>
        private string GetTax(decimal? vat)
        {
            _log.StartMethod();
            var tax = _pluginContext.Operation.GetTaxCategories().FirstOrDefault(x => x.VatPercent == vat)?.Name;

            _log.FinishMethod(tax);

            return tax;
        }

        /// <summary>
        /// Left-aligned rows for the seller, recipient, buyer label, address and two customer
        /// codes, followed by centered thanks and a line with the open time and the count of sale
        /// entries.
        /// </summary>
        private IEnumerable<XElement> GetDocumentFooter(ChequeTask chequeTask)
        {
            _log.StartMethod();

            var footer = new List<XElement>();
            footer.Add(_xElementCreator.GetLeft($"{Language.SellerText}: {chequeTask.CashierName}"));
            footer.Add(_xElementCreator.GetLeft($"{Language.TextRecipient}: {chequeTask.CustomerDetailsInfo.Name}"));
            footer.Add(_xElementCreator.GetLeft($"{Language.BuyerText}:"));
            footer.Add(_xElementCreator.GetLeft($"{Language.AddressText}: {GetFullAddress(chequeTask)}"));
            footer.Add(_xElementCreator.GetLeft($"{Language.LegalName}. № {chequeTask.CustomerDetailsInfo.Code}"));
            footer.Add(_xElementCreator.GetLeft($"{Language.VATText} № {chequeTask.CustomerDetailsInfo.AccountingReasonCode}"));
            footer.Add(_xElementCreator.GetCenter(Language.ThankYouText));
            // Count() counts sale entries, not the summed item amounts.
            footer.Add(_xElementCreator.GetCenter($"{chequeTask.OpenTime} {chequeTask.Sales.Count()} {Language.Article}"));

            _log.FinishMethod();
            return footer;
        }

        /// <summary>
        /// Joins address parts in the order street, region, city, house, country. The first
        /// separator has no space, so it gives "Main St,North, Town, 5, Land". A null part becomes
        /// empty text, which leaves ", , ".
        /// </summary>
        private static string GetFullAddress(ChequeTask chequeTask)
        {
            return chequeTask.CustomerDetailsInfo.FullAddressStreet
                   + ","
                   + chequeTask.CustomerDetailsInfo.FullAddressRegion
                   + ", "
                   + chequeTask.CustomerDetailsInfo.FullAddressCity
                   + ", "
                   + chequeTask.CustomerDetailsInfo.FullAddressHouse
                   + ", "
                   + chequeTask.CustomerDetailsInfo.FullAddressCountry;
        }

        /// <summary>
        /// The QR payload carries the invoice number, the cashier name and the total to two
        /// decimals. GetQRCode's default wraps it in a center element.
        /// </summary>
        private XElement GetQr(ChequeTask chequeTask)
        {
            _log.StartMethod();

            var request = $"{Language.TextTypeForma} № {chequeTask.EInvoiceNumber}" +
                          $", {Language.TextRecipient}: {chequeTask.CashierName}" +
                          $", {Language.TotalAmount}  {chequeTask.ResultSum:F2}";

            var qrXml = _xElementCreator.GetQRCode(request);

            _log.FinishMethod(qrXml);

            return qrXml;
        }
    }
}

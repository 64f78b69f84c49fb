namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AccessSelectedFolderDenied {
            get {
                return ResourceManager.GetString("AccessSelectedFolderDenied", resourceCulture);
            }
        }
        
        internal static string AddressText {
            get {
                return ResourceManager.GetString("AddressText", resourceCulture);
            }
        }
        
        internal static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }
        
        internal static string Article {
            get {
                return ResourceManager.GetString("Article", resourceCulture);
            }
        }
        
        internal static string BuyerText {
            get {
                return ResourceManager.GetString("BuyerText", resourceCulture);
            }
        }
        
        internal static string CodeText {
            get {
                return ResourceManager.GetString("CodeText", resourceCulture);
            }
        }
        
        internal static string DeveloperLicenseIsNotSupported {
            get {
                return ResourceManager.GetString("DeveloperLicenseIsNotSupported", resourceCulture);
            }
        }
        
        internal static string DiscountedAmountText {
            get {
                return ResourceManager.GetString("DiscountedAmountText", resourceCulture);
            }
        }
        
        internal static string DiscountText {
            get {
                return ResourceManager.GetString("DiscountText", resourceCulture);
            }
        }
        
        internal static string InvoiceText {
            get {
                return ResourceManager.GetString("InvoiceText", resourceCulture);
            }
        }
        
        internal static string IsNullOrEmpty {
            get {
                return ResourceManager.GetString("IsNullOrEmpty", resourceCulture);
            }
        }
        
        internal static string LegalName {
            get {
                return ResourceManager.GetString("LegalName", resourceCulture);
            }
        }
        
        internal static string MeasureText {
            get {
                return ResourceManager.GetString("MeasureText", resourceCulture);
            }
        }
        
        internal static string OriginalText {
            get {
                return ResourceManager.GetString("OriginalText", resourceCulture);
            }
        }
        
        internal static string PaymentAmountText {
            get {
                return ResourceManager.GetString("PaymentAmountText", resourceCulture);
            }
        }
        
        internal static string PluginFailedToStart {
            get {
                return ResourceManager.GetString("PluginFailedToStart", resourceCulture);
            }
        }
        
        internal static string PluginStartedSuccessfully {
            get {
                return ResourceManager.GetString("PluginStartedSuccessfully", resourceCulture);
            }
        }
        
        internal static string PriceText {
            get {
                return ResourceManager.GetString("PriceText", resourceCulture);
            }
        }
        
        internal static string ProductNameText {
            get {
                return ResourceManager.GetString("ProductNameText", resourceCulture);
            }
        }
        
        internal static string SellerText {
            get {
                return ResourceManager.GetString("SellerText", resourceCulture);
            }
        }
        
        internal static string SignatureBuyer {
            get {
                return ResourceManager.GetString("SignatureBuyer", resourceCulture);
            }
        }
        
        internal static string SignatureSeller {
            get {
                return ResourceManager.GetString("SignatureSeller", resourceCulture);
            }
        }
        
        internal static string TaxBaseText {
            get {
                return ResourceManager.GetString("TaxBaseText", resourceCulture);
            }
        }
        
        internal static string TaxRateText {
            get {
                return ResourceManager.GetString("TaxRateText", resourceCulture);
            }
        }
        
        internal static string BankDetailsText {
            get {
                return ResourceManager.GetString("BankDetailsText", resourceCulture);
            }
        }
        
        internal static string TextDeadlineForPayment {
            get {
                return ResourceManager.GetString("TextDeadlineForPayment", resourceCulture);
            }
        }
        
        internal static string TextDocumentDate {
            get {
                return ResourceManager.GetString("TextDocumentDate", resourceCulture);
            }
        }
        
        internal static string TextPaymentMethod {
            get {
                return ResourceManager.GetString("TextPaymentMethod", resourceCulture);
            }
        }
        
        internal static string TextPrintingDate {
            get {
                return ResourceManager.GetString("TextPrintingDate", resourceCulture);
            }
        }
        
        internal static string TextRecipient {
            get {
                return ResourceManager.GetString("TextRecipient", resourceCulture);
            }
        }
        
        internal static string TextSupplier {
            get {
                return ResourceManager.GetString("TextSupplier", resourceCulture);
            }
        }
        
        internal static string TextTypeForma {
            get {
                return ResourceManager.GetString("TextTypeForma", resourceCulture);
            }
        }
        
        internal static string ThankYouText {
            get {
                return ResourceManager.GetString("ThankYouText", resourceCulture);
            }
        }
        
        internal static string TotalAmount {
            get {
                return ResourceManager.GetString("TotalAmount", resourceCulture);
            }
        }
        
        internal static string TotalText {
            get {
                return ResourceManager.GetString("TotalText", resourceCulture);
            }
        }
        
        internal static string VATText {
            get {
                return ResourceManager.GetString("VATText", resourceCulture);
            }
        }
    }
}

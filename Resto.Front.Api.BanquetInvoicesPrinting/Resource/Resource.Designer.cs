namespace Resto.Front.Api.BanquetInvoicesPrinting.Resource {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resto.Front.Api.BanquetInvoicesPrinting.Resource.Resource", typeof(Resource).Assembly);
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
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string AdvanceInvoice {
            get {
                return ResourceManager.GetString("AdvanceInvoice", resourceCulture);
            }
        }
        
        internal static string BUYER {
            get {
                return ResourceManager.GetString("BUYER", resourceCulture);
            }
        }
        
        internal static string CounterPosition {
            get {
                return ResourceManager.GetString("CounterPosition", resourceCulture);
            }
        }
        
        internal static string HeIssuedTheDocument {
            get {
                return ResourceManager.GetString("HeIssuedTheDocument", resourceCulture);
            }
        }
        
        internal static string HeReceivedTheDocument {
            get {
                return ResourceManager.GetString("HeReceivedTheDocument", resourceCulture);
            }
        }
        
        internal static string Including {
            get {
                return ResourceManager.GetString("Including", resourceCulture);
            }
        }
        
        internal static string InvoiceFailed {
            get {
                return ResourceManager.GetString("InvoiceFailed", resourceCulture);
            }
        }
        
        internal static string InvoiceSaved {
            get {
                return ResourceManager.GetString("InvoiceSaved", resourceCulture);
            }
        }
        
        internal static string ItRemainsToBePaid {
            get {
                return ResourceManager.GetString("ItRemainsToBePaid", resourceCulture);
            }
        }
        
        internal static string MeasuringUnitName {
            get {
                return ResourceManager.GetString("MeasuringUnitName", resourceCulture);
            }
        }
        
        internal static string NameOfTheProductOrService {
            get {
                return ResourceManager.GetString("NameOfTheProductOrService", resourceCulture);
            }
        }
        
        internal static string NetPrice {
            get {
                return ResourceManager.GetString("NetPrice", resourceCulture);
            }
        }
        
        internal static string NetWorth {
            get {
                return ResourceManager.GetString("NetWorth", resourceCulture);
            }
        }
        
        internal static string PlaceAndDate {
            get {
                return ResourceManager.GetString("PlaceAndDate", resourceCulture);
            }
        }
        
        internal static string Prepayment {
            get {
                return ResourceManager.GetString("Prepayment", resourceCulture);
            }
        }
        
        internal static string ProFormaInvoice {
            get {
                return ResourceManager.GetString("ProFormaInvoice", resourceCulture);
            }
        }
        
        internal static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        internal static string RestaurantName {
            get {
                return ResourceManager.GetString("RestaurantName", resourceCulture);
            }
        }
        
        internal static string SELLER {
            get {
                return ResourceManager.GetString("SELLER", resourceCulture);
            }
        }
        
        internal static string Together {
            get {
                return ResourceManager.GetString("Together", resourceCulture);
            }
        }
        
        internal static string TotalToBePaid {
            get {
                return ResourceManager.GetString("TotalToBePaid", resourceCulture);
            }
        }
        
        internal static string ValueWithVAT {
            get {
                return ResourceManager.GetString("ValueWithVAT", resourceCulture);
            }
        }
        
        internal static string VATAmount {
            get {
                return ResourceManager.GetString("VATAmount", resourceCulture);
            }
        }
        
        internal static string VATRate {
            get {
                return ResourceManager.GetString("VATRate", resourceCulture);
            }
        }
    }
}

using System.Runtime.Serialization;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Enums
{
    /// <summary>
    /// The invoice kinds; the member value starts the document number.
    /// </summary>
    internal enum DocumentType
    {
        [EnumMember(Value = "PF")]
        Proforma
    }
}

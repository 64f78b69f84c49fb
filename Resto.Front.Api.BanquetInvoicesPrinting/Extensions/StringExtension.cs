namespace Resto.Front.Api.BanquetInvoicesPrinting.Extensions
{
    internal static class StringExtension
    {
        /// <summary>
        /// Cuts a product name to the length its column holds, as the other plug-in does.
        /// </summary>
        internal static string Substring(this string value) =>
            CustomInvoicesGeneratorPlugin.Extension.StringExtension.Substring(value);
    }
}

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension
{
    internal static class StringExtension
    {
        /// <summary>
        /// The most characters of a product name that fit its 4 cm column.
        /// </summary>
        internal const int MaxNameLength = 24;

        /// <summary>
        /// Cuts a product name to the length its column holds; a shorter or null name is returned as it is.
        /// </summary>
        internal static string Substring(this string value) =>
            value == null || value.Length <= MaxNameLength ? value : value.Substring(0, MaxNameLength);
    }
}

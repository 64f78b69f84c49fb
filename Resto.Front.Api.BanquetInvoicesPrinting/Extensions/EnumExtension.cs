using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Resto.Front.Api.BanquetInvoicesPrinting.Extensions
{
    internal static class EnumExtension
    {
        /// <summary>
        /// The value of the member's EnumMember attribute, or its name when it has none.
        /// </summary>
        public static string GetEnumMemberValue(Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(EnumMemberAttribute), false)
                .Cast<EnumMemberAttribute>().FirstOrDefault()?.Value ?? value.ToString();
    }
}

/*
 * Creates the XML elements of the print markup: left, right and centered text, left/right pairs, a
 * separator line and QR codes. Each can be wrapped in an outer element named by fontTags.
 */
using System.Xml.Linq;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Extension;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Resources;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Project
{
    internal class XElementCreator
    {
        /// <summary>
        /// Written as the QR element's size and correction attributes when callers pass no values.
        /// </summary>
        private const string _defaultSizeQrCode = "small";
        private const string _defaultCorrectionQrCode = "high";

        internal XElement GetLeft(string value, string fontTags = null)
        {
            var element = new XElement("left", value);
            return TryAddedFontTags(fontTags, element);
        }

        internal XElement GetRight(string value, string fontTags = null)
        {
            var element = new XElement("right", value);
            return TryAddedFontTags(fontTags, element);
        }

        internal XElement GetCenter(string value, string fontTags = null)
        {
            var element = new XElement("center", value);
            return TryAddedFontTags(fontTags, element);
        }

        /// <summary>
        /// Both values become attributes. XAttribute rejects a null value, so callers must pass
        /// strings, which may be empty.
        /// </summary>
        internal XElement GetPair(string valueLeft, string valueRight, string fontTags = null)
        {
            var element = new XElement("pair",
                new XAttribute("left", valueLeft),
                new XAttribute("right", valueRight));
            return TryAddedFontTags(fontTags, element);
        }

        internal XElement GetLine(string fontTags = null)
        {
            var element = new XElement("line");
            return TryAddedFontTags(fontTags, element);
        }

        /// <summary>
        /// fontTags defaults to "center", so a QR code is wrapped in a center element unless the
        /// caller passes null or an empty string.
        /// </summary>
        internal XElement GetQRCode(string qrCode, string sizeQr = _defaultSizeQrCode, string fontTags = "center",
            string correction = _defaultCorrectionQrCode)
        {
            var element = new XElement("qrcode",
                new XAttribute("size", sizeQr),
                new XAttribute("correction", correction),
                qrCode
            );

            return TryAddedFontTags(fontTags, element);
        }

        /// <summary>
        /// For example, fontTags "bold" turns a left element holding x into that element nested
        /// inside a bold element. Null or empty returns the element unchanged, and any other value
        /// must be a valid XML element name.
        /// </summary>
        private static XElement TryAddedFontTags(string fontTags, XElement element)
        {
            return string.IsNullOrEmpty(fontTags) ? element : new XElement(fontTags, element);
        }
    }
}

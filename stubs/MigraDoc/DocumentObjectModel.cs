// Stand-in for MigraDoc 6.2.4's document object model (that version is not served): only the members that
// the plug-ins, the custom-shape hook and its example call.
using System.Collections.Generic;
using System.Globalization;
using MigraDoc.DocumentObjectModel.Tables;

namespace MigraDoc.DocumentObjectModel
{
    public abstract class DocumentObject
    {
    }

    public class Document : DocumentObject
    {
        public DocumentInfo Info { get; } = new DocumentInfo();

        public List<Section> Sections { get; } = new List<Section>();

        public Section AddSection()
        {
            var section = new Section();
            Sections.Add(section);
            return section;
        }
    }

    public class DocumentInfo
    {
        public string Title { get; set; }

        public string Subject { get; set; }
    }

    public class Section : DocumentObject
    {
        /// <summary>
        /// Paragraphs, tables and shapes in the order they were added, which is the order they are laid out.
        /// </summary>
        public List<DocumentObject> Elements { get; } = new List<DocumentObject>();

        public Paragraph AddParagraph(string text = "") => Add(new Paragraph(text));

        public Table AddTable() => Add(new Table());

        public T Add<T>(T element) where T : DocumentObject
        {
            Elements.Add(element);
            return element;
        }
    }

    public class Paragraph : DocumentObject
    {
        public Paragraph(string text)
        {
            Text = text ?? string.Empty;
        }

        /// <summary>
        /// Line breaks are kept as '\n'.
        /// </summary>
        public string Text { get; private set; }

        public void AddLineBreak() => Text += "\n";
    }

    public enum ParagraphAlignment
    {
        Left,
        Center,
        Right
    }

    public class ParagraphFormat
    {
        internal ParagraphAlignment? alignment;

        public ParagraphAlignment Alignment { get => alignment ?? ParagraphAlignment.Left; set => alignment = value; }
    }

    /// <summary>
    /// A length in points, made from a number of points or from a text such as "8cm".
    /// </summary>
    public struct Unit
    {
        private const double PointsPerCentimeter = 72 / 2.54;

        public double Point { get; }

        private Unit(double point)
        {
            Point = point;
        }

        public static implicit operator Unit(double point) => new Unit(point);

        public static implicit operator Unit(string value)
        {
            value = value.Trim();
            return value.EndsWith("cm")
                ? new Unit(double.Parse(value.Substring(0, value.Length - 2), CultureInfo.InvariantCulture) * PointsPerCentimeter)
                : new Unit(double.Parse(value, CultureInfo.InvariantCulture));
        }
    }

    public struct Color
    {
        public Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }

    public static class Colors
    {
        public static readonly Color Black = new Color(255, 0, 0, 0);
        public static readonly Color White = new Color(255, 255, 255, 255);
        public static readonly Color LightGray = new Color(255, 211, 211, 211);
        public static readonly Color Transparent = new Color(0, 255, 255, 255);
    }

    /// <summary>
    /// Unset values fall back to the enclosing object's: cell, then column, then table.
    /// </summary>
    public class Borders
    {
        internal bool? visible;
        internal Color? color;

        public Unit Width { get; set; }

        public bool Visible { get => visible ?? true; set => visible = value; }

        public Color Color { get => color ?? Colors.Black; set => color = value; }
    }

    public class Shading
    {
        internal Color? color;

        public Color Color { get => color ?? Colors.Transparent; set => color = value; }
    }
}

// Stand-in for MigraDoc 6.2.4's renderer (that version is not served): a plain PdfDocumentRenderer that lays
// paragraphs, tables and custom shapes top-down on A4 pages with PDFsharp 6.2.4, and the shape renderer
// types that the fork's CustomShapeRenderer builds on.
using System;
using System.IO;
using System.Linq;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.DocumentObjectModel.Tables;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace MigraDoc.Rendering
{
    /// <summary>
    /// Page fields a shape could print; this renderer fills none.
    /// </summary>
    public class FieldInfos
    {
    }

    /// <summary>
    /// Where a formatted shape goes on the page.
    /// </summary>
    public class RenderInfo
    {
        public RenderInfo(DocumentObject documentObject, XRect area)
        {
            DocumentObject = documentObject;
            Area = area;
        }

        public DocumentObject DocumentObject { get; }

        public XRect Area { get; }
    }

    public abstract class ShapeRenderer
    {
        protected readonly XGraphics Gfx;
        protected readonly Shape Shape;
        protected readonly FieldInfos FieldInfos;
        protected RenderInfo RenderInfo;

        protected ShapeRenderer(XGraphics gfx, Shape shape, FieldInfos fieldInfos)
        {
            Gfx = gfx;
            Shape = shape;
            FieldInfos = fieldInfos;
        }

        protected ShapeRenderer(XGraphics gfx, RenderInfo renderInfo, FieldInfos fieldInfos)
            : this(gfx, (Shape)renderInfo.DocumentObject, fieldInfos)
        {
            RenderInfo = renderInfo;
        }

        /// <summary>
        /// Places the shape, in its own width and height, at the top left of the area left on the page.
        /// </summary>
        public virtual RenderInfo Format(XRect area)
        {
            return RenderInfo = new RenderInfo(Shape, new XRect(area.X, area.Y, Shape.Width.Point, Shape.Height.Point));
        }

        /// <summary>
        /// Draws the shape into RenderInfo.Area.
        /// </summary>
        public abstract void Render();
    }

    public class PdfDocumentRenderer
    {
        private const double Margin = 2 * 72 / 2.54;
        private const double Padding = 2;
        private const double FontSize = 9;

        private XGraphics _gfx;
        private XFont _font;
        private double _y;
        private double _pageHeight;
        private readonly FieldInfos _fieldInfos = new FieldInfos();

        static PdfDocumentRenderer()
        {
            // PDFsharp finds no fonts on Linux by itself.
            GlobalFontSettings.FontResolver ??= new DejaVuFontResolver();
        }

        public Document Document { get; set; }

        public PdfDocument PdfDocument { get; private set; }

        public void RenderDocument()
        {
            PdfDocument = new PdfDocument();
            PdfDocument.Info.Title = Document.Info.Title ?? string.Empty;
            PdfDocument.Info.Subject = Document.Info.Subject ?? string.Empty;
            _font = new XFont(DejaVuFontResolver.Family, FontSize);
            NewPage();
            foreach (var element in Document.Sections.SelectMany(section => section.Elements))
            {
                switch (element)
                {
                    case Paragraph paragraph:
                        foreach (var line in paragraph.Text.Split('\n'))
                        {
                            MakeRoom(LineHeight);
                            _gfx.DrawString(line, _font, XBrushes.Black, new XRect(Margin, _y, 0, LineHeight), XStringFormats.TopLeft);
                            _y += LineHeight;
                        }
                        break;
                    case Table table:
                        RenderTable(table);
                        break;
                    case CustomShape shape:
                        MakeRoom(shape.Height.Point);
                        var renderInfo = CustomShapeRenderer.Create(_gfx, shape, _fieldInfos)
                            .Format(new XRect(Margin, _y, shape.Width.Point, _pageHeight - Margin - _y));
                        CustomShapeRenderer.Create(_gfx, renderInfo, _fieldInfos).Render();
                        _y += renderInfo.Area.Height;
                        break;
                }
            }
            _gfx.Dispose();
        }

        private double LineHeight => _font.GetHeight();

        private void RenderTable(Table table)
        {
            foreach (var row in table.Rows)
            {
                var lines = row.Cells.Select(cell => cell.Elements.SelectMany(p => p.Text.Split('\n')).ToArray()).ToArray();
                var height = Math.Max(1, lines.Max(cellLines => cellLines.Length)) * LineHeight + 2 * Padding;
                MakeRoom(height);
                var x = Margin;
                for (var i = 0; i < table.Columns.Count; i++)
                {
                    var column = table.Columns[i];
                    var cell = row.Cells[i];
                    var area = new XRect(x, _y, column.Width.Point, height);
                    var shading = cell.Shading.color ?? row.Shading.color ?? column.Shading.color;
                    if (shading?.A > 0)
                        _gfx.DrawRectangle(new XSolidBrush(ToXColor(shading.Value)), area);

                    var format = (cell.Format.alignment ?? row.Format.alignment) switch
                    {
                        ParagraphAlignment.Center => XStringFormats.TopCenter,
                        ParagraphAlignment.Right => XStringFormats.TopRight,
                        _ => XStringFormats.TopLeft
                    };
                    for (var j = 0; j < lines[i].Length; j++)
                    {
                        var lineArea = new XRect(x + Padding, _y + Padding + j * LineHeight, column.Width.Point - 2 * Padding, LineHeight);
                        _gfx.DrawString(lines[i][j], _font, XBrushes.Black, lineArea, format);
                    }

                    var borderColor = cell.Borders.color ?? column.Borders.color ?? table.Borders.Color;
                    var visible = cell.Borders.visible ?? column.Borders.visible ?? table.Borders.Width.Point > 0;
                    if (visible && borderColor.A > 0)
                        _gfx.DrawRectangle(new XPen(ToXColor(borderColor), table.Borders.Width.Point), area);
                    x += column.Width.Point;
                }
                _y += height;
            }
        }

        /// <summary>
        /// Starts a new page when the given height does not fit under what is already on this one.
        /// </summary>
        private void MakeRoom(double height)
        {
            if (_y + height > _pageHeight - Margin && _y > Margin)
                NewPage();
        }

        private void NewPage()
        {
            _gfx?.Dispose();
            var page = PdfDocument.AddPage();
            page.Size = PageSize.A4;
            _pageHeight = page.Height.Point;
            _gfx = XGraphics.FromPdfPage(page);
            _y = Margin;
        }

        private static XColor ToXColor(Color color) => XColor.FromArgb(color.A, color.R, color.G, color.B);

        /// <summary>
        /// Serves DejaVu Sans (Debian's fonts-dejavu-core) for every family; bold and italic are simulated.
        /// </summary>
        private sealed class DejaVuFontResolver : IFontResolver
        {
            internal const string Family = "DejaVu Sans";
            private const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
                new FontResolverInfo(Family, isBold, isItalic);

            public byte[] GetFont(string faceName) => File.ReadAllBytes(FontFile);
        }
    }
}

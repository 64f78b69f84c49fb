/*
 * Builds a table and a custom Stamp shape into one document, renders it to PDF and saves it to the
 * path in the first argument. The registered provider returns a StampRenderer only for Stamp
 * shapes, and every other shape gets null. It builds the renderer from the shape when renderInfo
 * is null and from the render info otherwise.
 */
using System;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.Rendering;
using PdfSharp.Drawing;

// Draws a "PAID" stamp, a custom shape, beside a small table: dotnet run -- out.pdf
CustomShapeRenderer.RegisterCustomRendererProvider((gfx, shape, renderInfo, fieldInfos) =>
    shape is Stamp stamp
        ? renderInfo == null ? new StampRenderer(gfx, stamp, fieldInfos) : new StampRenderer(gfx, renderInfo, fieldInfos)
        : null);

var document = new Document();
var section = document.AddSection();
var table = section.AddTable();
// A plain double converts to points.
table.Borders.Width = 0.75;
table.AddColumn("6cm");
table.AddColumn("3cm");
var header = table.AddRow();
header.Shading.Color = Colors.LightGray;
header.Cells[0].AddParagraph("Item");
header.Cells[1].AddParagraph("Sum");
var row = table.AddRow();
row.Cells[0].AddParagraph("Soup");
row.Cells[1].AddParagraph("12.50");
section.AddParagraph().AddLineBreak();
section.Add(new Stamp { Width = "5cm", Height = "2cm" });

var renderer = new PdfDocumentRenderer { Document = document };
renderer.RenderDocument();
// With no argument this throws, but only after the whole document has been rendered.
renderer.PdfDocument.Save(args[0]);
Console.WriteLine($"Written {args[0]}");

class Stamp : CustomShape
{
}

class StampRenderer : CustomShapeRenderer
{
    public StampRenderer(XGraphics gfx, Stamp stamp, FieldInfos fieldInfos) : base(gfx, stamp, fieldInfos)
    {
    }

    public StampRenderer(XGraphics gfx, RenderInfo renderInfo, FieldInfos fieldInfos) : base(gfx, renderInfo, fieldInfos)
    {
    }

    public override void Render()
    {
        Gfx.DrawEllipse(new XPen(XColors.Red, 2), RenderInfo.Area);
        Gfx.DrawString("PAID", new XFont("DejaVu Sans", 20), XBrushes.Red, RenderInfo.Area, XStringFormats.Center);
    }
}

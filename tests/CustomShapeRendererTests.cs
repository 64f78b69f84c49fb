/*
 * Checks the custom-shape extension to the document renderer. Providers are registered once for
 * the class and are asked in turn until one returns a renderer. A shape that no provider takes
 * fails rendering with an ApplicationException that names its type. The test renderer draws the
 * shape's area as a rectangle and records each shape it draws in a static list shared by the
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using MigraDoc.Rendering;
using PdfSharp.Drawing;
using Xunit;

namespace Tests
{
    public class CustomShapeRendererTests
    {
        /// <summary>
        /// Only this shape type is claimed by the second provider.
        /// </summary>
        private class Drawn : CustomShape
        {
        }

        /// <summary>
        /// No provider claims this type, so rendering it has to fail.
        /// </summary>
        private class Unknown : CustomShape
        {
        }

        private class DrawnRenderer : CustomShapeRenderer
        {
            public static readonly List<Shape> Rendered = new List<Shape>();

            /// <summary>
            /// This constructor is used when the provider gets no render info.
            /// </summary>
            public DrawnRenderer(XGraphics gfx, CustomShape shape, FieldInfos fieldInfos) : base(gfx, shape, fieldInfos)
            {
            }

            /// <summary>
            /// This constructor is used when render info is supplied.
            /// </summary>
            public DrawnRenderer(XGraphics gfx, RenderInfo renderInfo, FieldInfos fieldInfos) : base(gfx, renderInfo, fieldInfos)
            {
            }

            public override void Render()
            {
                Gfx.DrawRectangle(XPens.Black, RenderInfo.Area);
                Rendered.Add(Shape);
            }
        }

        static CustomShapeRendererTests()
        {
            // The first provider answers no shape, so the second one has to be asked.
            CustomShapeRenderer.RegisterCustomRendererProvider((gfx, shape, info, fields) => null);
            // The provider picks a constructor by whether render info came with the call, and
            // returns null for any shape other than Drawn.
            CustomShapeRenderer.RegisterCustomRendererProvider((gfx, shape, info, fields) => shape is Drawn
                ? info == null ? new DrawnRenderer(gfx, shape, fields) : new DrawnRenderer(gfx, info, fields)
                : null);
        }

        private static PdfDocumentRenderer Render(CustomShape shape)
        {
            var document = new Document();
            var section = document.AddSection();
            // A paragraph goes ahead of the shape, so the shape is not the section's first
            // element.
            section.AddParagraph("before");
            section.Add(shape);
            var renderer = new PdfDocumentRenderer { Document = document };
            renderer.RenderDocument();
            return renderer;
        }

        [Fact]
        public void CustomShapeIsDrawnByTheProviderThatAnswers()
        {
            var shape = new Drawn { Width = "4cm", Height = "2cm" };
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");

            Render(shape).PdfDocument.Save(path);

            // The static list outlives each test, so the check is that this shape is in it, not
            // that it is the list's only entry.
            Assert.Contains(shape, DrawnRenderer.Rendered);
            // The saved file is only checked for being non-empty before the temp file is deleted.
            Assert.True(new FileInfo(path).Length > 0);
            File.Delete(path);
        }

        [Fact]
        public void ShapeNoProviderAnswersThrows()
        {
            // Width and height here are plain numbers, not unit strings.
            var error = Assert.Throws<ApplicationException>(() => Render(new Unknown { Width = 10, Height = 10 }));
            Assert.Equal("CustomShapeRenderer: Invalid custom shape (Unknown)", error.Message);
        }
    }
}

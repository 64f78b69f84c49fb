// Stand-in for MigraDoc 6.2.4's tables (that version is not served): only the members that the plug-ins call.
using System.Collections.Generic;

namespace MigraDoc.DocumentObjectModel.Tables
{
    public class Table : DocumentObject
    {
        public Borders Borders { get; } = new Borders();

        public List<Column> Columns { get; } = new List<Column>();

        public List<Row> Rows { get; } = new List<Row>();

        public Column AddColumn(Unit width)
        {
            var column = new Column { Width = width };
            Columns.Add(column);
            foreach (var row in Rows)
                row.Cells.Add(new Cell());
            return column;
        }

        public Row AddRow()
        {
            var row = new Row();
            for (var i = 0; i < Columns.Count; i++)
                row.Cells.Add(new Cell());
            Rows.Add(row);
            return row;
        }
    }

    public class Column : DocumentObject
    {
        public Unit Width { get; set; }

        public Borders Borders { get; } = new Borders();

        public Shading Shading { get; } = new Shading();
    }

    public class Row : DocumentObject
    {
        public List<Cell> Cells { get; } = new List<Cell>();

        public Shading Shading { get; } = new Shading();

        public ParagraphFormat Format { get; } = new ParagraphFormat();
    }

    public class Cell : DocumentObject
    {
        public List<Paragraph> Elements { get; } = new List<Paragraph>();

        public Borders Borders { get; } = new Borders();

        public Shading Shading { get; } = new Shading();

        public ParagraphFormat Format { get; } = new ParagraphFormat();

        public Paragraph AddParagraph(string text)
        {
            var paragraph = new Paragraph(text);
            Elements.Add(paragraph);
            return paragraph;
        }
    }
}

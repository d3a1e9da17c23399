// Replacement for the FastReport library (not served by any registry): the export base and the
// HTML export, with only the members that the plug-in calls. The HTML export writes the report's
// pages, bands, texts and tables as one HTML document (UTF-8) to the stream it is given.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using FastReport.Table;

namespace FastReport.Export
{
    /// <summary>The base of the report exports.</summary>
    public abstract class ExportBase : IDisposable
    {
        /// <summary>Writes the report to the stream; the stream is left open.</summary>
        internal abstract void Export(Report report, Stream stream);

        public void Dispose()
        {
        }
    }
}

namespace FastReport.Export.Html
{
    /// <summary>Writes a report as an HTML document.</summary>
    public class HTMLExport : ExportBase
    {
        /// <summary>Pictures go into the document itself (the report objects hold no pictures).</summary>
        public bool EmbedPictures { get; set; }

        /// <summary>A page break is put between pages.</summary>
        public bool PageBreaks { get; set; } = true;

        /// <summary>All pages are written into the one document.</summary>
        public bool SinglePage { get; set; }

        /// <summary>Extra files would go into a sub-folder (the export writes no extra files).</summary>
        public bool SubFolder { get; set; }

        internal override void Export(Report report, Stream stream)
        {
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>Report</title>\n");
            html.Append("<style>\nbody { font-family: sans-serif; }\n")
                .Append("table { border-collapse: collapse; table-layout: fixed; }\n")
                .Append("td { overflow-wrap: break-word; }\n</style>\n</head>\n<body>\n");
            // Every page goes into this one stream whatever SinglePage or SubFolder hold;
            // FastReport writes a file per page when SinglePage is off.
            for (int i = 0; i < report.Pages.Count; i++)
            {
                var page = report.Pages[i];
                string pageBreak = PageBreaks && i > 0 ? " page-break-before: always;" : "";
                html.Append("<div class=\"page\" id=\"").Append(Encode(page.Name)).Append("\" style=\"position: relative;")
                    .Append(pageBreak).Append("\">\n");
                foreach (var band in page.Bands)
                    WriteBand(html, band);
                html.Append("</div>\n");
            }
            html.Append("</body>\n</html>\n");
            var bytes = new UTF8Encoding(false).GetBytes(html.ToString());
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>The band's objects go in order of their top edge; the gaps between them are kept.</summary>
        private static void WriteBand(StringBuilder html, BandBase band)
        {
            // The band's objects flow one under another with top margins and their left edges are
            // dropped, unlike FastReport's default layered output, which places each object
            // absolutely.
            html.Append("<div class=\"band\" id=\"").Append(Encode(band.Name)).Append("\">\n");
            float bottom = 0;
            foreach (var obj in band.Objects.OrderBy(o => o.Top))
            {
                float gap = Math.Max(0, obj.Top - bottom);
                WriteObject(html, obj, gap);
                bottom = Math.Max(bottom, obj.Top + obj.Height);
            }
            html.Append("</div>\n");
        }

        private static void WriteObject(StringBuilder html, Base obj, float marginTop)
        {
            // Only tables and text objects are written; any other report object, such as a picture
            // or line, is skipped here, though FastReport exports those too.
            switch (obj)
            {
                case TableObject table:
                    WriteTable(html, table, marginTop);
                    break;
                case TextObject text:
                    html.Append("<div style=\"").Append(Px("margin-top", marginTop)).Append(Px("width", text.Width))
                        .Append(TextStyle(text)).Append("\">").Append(TextHtml(text.Text)).Append("</div>\n");
                    break;
            }
        }

        private static void WriteTable(StringBuilder html, TableObject table, float marginTop)
        {
            float width = table.Columns.Sum(c => c.Width);
            html.Append("<table style=\"").Append(Px("margin-top", marginTop)).Append(Px("width", width)).Append("\">\n<colgroup>");
            foreach (var column in table.Columns)
                html.Append("<col style=\"").Append(Px("width", column.Width)).Append("\">");
            html.Append("</colgroup>\n");
            // Cells covered by another cell's span are not written, as in a printed table.
            var covered = new bool[table.ColumnCount, table.RowCount];
            for (int row = 0; row < table.RowCount; row++)
            {
                html.Append("<tr style=\"").Append(Px("height", table.Rows[row].ActualHeight)).Append("\">");
                for (int column = 0; column < table.ColumnCount; column++)
                {
                    if (covered[column, row])
                        continue;
                    var cell = table[column, row];
                    int colSpan = Math.Min(cell.ColSpan, table.ColumnCount - column);
                    int rowSpan = Math.Min(cell.RowSpan, table.RowCount - row);
                    for (int c = column; c < column + colSpan; c++)
                        for (int r = row; r < row + rowSpan; r++)
                            covered[c, r] = true;
                    html.Append("<td");
                    if (colSpan > 1)
                        html.Append(" colspan=\"").Append(colSpan).Append('"');
                    if (rowSpan > 1)
                        html.Append(" rowspan=\"").Append(rowSpan).Append('"');
                    html.Append(" style=\"").Append(TextStyle(cell)).Append(BorderStyle(cell.Border)).Append("\">")
                        .Append(TextHtml(cell.Text));
                    foreach (var child in cell.Objects)
                        WriteObject(html, child, 0);
                    html.Append("</td>");
                }
                html.Append("</tr>\n");
            }
            html.Append("</table>\n");
        }

        private static string TextStyle(TextObject text)
        {
            var style = new StringBuilder();
            // Right and justified text come out left-aligned, and vertical alignment is always
            // middle, unlike FastReport, which keeps the object's own alignment.
            style.Append("text-align: ").Append(text.HorzAlign == HorzAlign.Center ? "center" : "left").Append("; ");
            style.Append("vertical-align: middle; ");
            var font = text.Font;
            if (font != null)
            {
                style.Append("font-family: '").Append(Encode(font.Name)).Append("', sans-serif; ");
                style.Append("font-size: ").Append(Number(font.SizeInPoints)).Append("pt; ");
                if (font.Bold)
                    style.Append("font-weight: bold; ");
                if (font.Italic)
                    style.Append("font-style: italic; ");
            }
            var padding = text.Padding;
            style.Append("padding: ").Append(Number(padding.Top)).Append("px ").Append(Number(padding.Right)).Append("px ")
                .Append(Number(padding.Bottom)).Append("px ").Append(Number(padding.Left)).Append("px; ");
            return style.ToString();
        }

        private static string BorderStyle(Border border)
        {
            if (border == null || (border.Lines & BorderLines.All) == 0)
                return "";
            var style = new StringBuilder();
            // All four sides are written whenever any line flag is set and the side is not null,
            // while FastReport draws only the sides named in Lines.
            AppendLine(style, "left", border.LeftLine);
            AppendLine(style, "top", border.TopLine);
            AppendLine(style, "right", border.RightLine);
            AppendLine(style, "bottom", border.BottomLine);
            return style.ToString();
        }

        private static void AppendLine(StringBuilder style, string side, BorderLine line)
        {
            if (line == null)
                return;
            // Every line is drawn solid, whereas FastReport keeps dashed, dotted and double line
            // styles.
            style.Append("border-").Append(side).Append(": ").Append(Number(line.Width)).Append("px solid ")
                .Append(CssColor(line.Color)).Append("; ");
        }

        private static string TextHtml(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            return Encode(text).Replace("\r\n", "<br>").Replace("\n", "<br>");
        }

        private static string Encode(string text) =>
            (text ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        private static string Px(string property, float value) => property + ": " + Number(value) + "px; ";

        private static string Number(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

        private static string CssColor(Color color) => "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
    }
}

// Stand-in for the SelectPdf library (not served by any registry; an HTML-to-PDF renderer would
// outgrow all its callers): only the members that the plug-in calls. The conversion keeps the
// options and the HTML; Save writes a minimal valid PDF (one empty page of the chosen size) at
// the path given. The HTML content itself is not rendered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SelectPdf
{
    /// <summary>The PDF standard the document is written to.</summary>
    public enum PdfStandard
    {
        PdfA
    }

    /// <summary>The page size of the document.</summary>
    public enum PdfPageSize
    {
        A4
    }

    /// <summary>The conversion options.</summary>
    public class HtmlToPdfOptions
    {
        public bool KeepImagesTogether { get; set; }

        public bool EmbedFonts { get; set; }

        public PdfStandard PdfStandard { get; set; }

        public int MarginTop { get; set; }

        public int MarginLeft { get; set; }

        public PdfPageSize PdfPageSize { get; set; }
    }

    /// <summary>Converts an HTML text to a PDF document.</summary>
    public class HtmlToPdf
    {
        public HtmlToPdfOptions Options { get; } = new HtmlToPdfOptions();

        public PdfDocument ConvertHtmlString(string htmlString)
        {
            if (htmlString == null)
                throw new ArgumentNullException(nameof(htmlString));
            return new PdfDocument(htmlString, Options.PdfPageSize);
        }
    }

    /// <summary>A converted document: saved as a PDF file, then closed.</summary>
    public class PdfDocument
    {
        private string _html;
        private readonly PdfPageSize _pageSize;

        internal PdfDocument(string html, PdfPageSize pageSize)
        {
            _html = html;
            _pageSize = pageSize;
        }

        /// <summary>Writes the document to the file at the path (replaced if it exists).</summary>
        public void Save(string path)
        {
            if (_html == null)
                throw new InvalidOperationException("The document is closed.");
            File.WriteAllBytes(path, MinimalPdf(_pageSize));
        }

        public void Close()
        {
            _html = null;
        }

        /// <summary>A one-page PDF with an empty page and a correct cross-reference table.</summary>
        private static byte[] MinimalPdf(PdfPageSize pageSize)
        {
            // A4 (the one size offered) in points (1/72 inch): 210 x 297 mm.
            string mediaBox = "0 0 595 842";
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [" + mediaBox + "] /Contents 4 0 R /Resources << >> >>",
                "<< /Length 0 >>\nstream\n\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n")
                .Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}

// Stands in for PdfiumViewer (PDF rendering over Google's pdfium, not served), with only the members
// the program calls: loading a PDF and printing it. The page count and page sizes are read with
// PDFsharp; no pdfium renderer is at hand, so each page is printed blank, at the size of its PDF page.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using PdfSharp.Pdf.IO;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        /// <summary>Page sizes in hundredths of an inch (PDF points * 100 / 72).</summary>
        private readonly List<PaperSize> pageSizes;

        private PdfDocument(List<PaperSize> pageSizes)
        {
            this.pageSizes = pageSizes;
        }

        public static PdfDocument Load(string path)
        {
            using (var pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                var sizes = pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>()
                    .Select(p => new PaperSize("PDF", (int)Math.Round(p.Width.Point * 100 / 72), (int)Math.Round(p.Height.Point * 100 / 72)))
                    .ToList();
                return new PdfDocument(sizes);
            }
        }

        /// <summary>A print document with one page per PDF page.</summary>
        public PrintDocument CreatePrintDocument()
        {
            int next = 0;
            var doc = new PrintDocument();
            doc.BeginPrint += (s, e) => next = 0;
            doc.QueryPageSettings += (s, e) =>
            {
                if (next < pageSizes.Count)
                    e.PageSettings.PaperSize = pageSizes[next];
            };
            doc.PrintPage += (s, e) =>
            {
                next++;
                e.HasMorePages = next < pageSizes.Count;
            };
            return doc;
        }

        public void Dispose()
        {
        }
    }
}

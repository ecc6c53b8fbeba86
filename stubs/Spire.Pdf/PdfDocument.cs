// Stands in for Spire.Pdf (e-iceblue's PDF library, not served): opening a PDF, turning its pages
// and saving it, with only the members the program calls. The work is handed to PDFsharp.
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Pdf.IO;

namespace Spire.Pdf
{
    /// <summary>Page rotation, clockwise; the numbers are Spire's.</summary>
    public enum PdfPageRotateAngle
    {
        RotateAngle0 = 0,
        RotateAngle90 = 1,
        RotateAngle180 = 2,
        RotateAngle270 = 3
    }

    public class PdfDocument : IDisposable
    {
        private PdfSharp.Pdf.PdfDocument document;

        /// <summary>Reads the whole file, so it may be saved back over itself.</summary>
        public void LoadFromFile(string filename)
        {
            document = PdfReader.Open(filename, PdfDocumentOpenMode.Modify);
            Pages = document.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => new PdfPageBase(p)).ToList();
        }

        public IReadOnlyList<PdfPageBase> Pages { get; private set; } = new List<PdfPageBase>();

        public void SaveToFile(string filename)
        {
            document.Save(filename);
        }

        public void Dispose()
        {
            document?.Dispose();
            document = null;
        }
    }

    public class PdfPageBase
    {
        private readonly PdfSharp.Pdf.PdfPage page;

        internal PdfPageBase(PdfSharp.Pdf.PdfPage page)
        {
            this.page = page;
        }

        /// <summary>The page's /Rotate entry, as a quarter-turn count.</summary>
        public PdfPageRotateAngle Rotation
        {
            get => (PdfPageRotateAngle)((page.Rotate % 360 + 360) % 360 / 90);
            set => page.Rotate = (int)value * 90;
        }
    }
}

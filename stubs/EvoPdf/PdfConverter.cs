// Stand-in for the EVO HTML to PDF Converter (EvoPdf.HtmlToPdf), a commercial library that no
// registry serves. It has no browser engine: it writes the text of the HTML, without its tags,
// line by line onto pages of the chosen size, drawn with System.Drawing and saved as a PDF
// through the PDFsharp package. The licence key is kept and checks nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace EvoPdf.HtmlToPdf
{
    public enum PdfPageSize
    {
        A4,
        Letter
    }

    public class PdfDocumentOptions
    {
        public PdfPageSize PdfPageSize = PdfPageSize.A4;
        /// <summary>Margins in points.</summary>
        public float LeftMargin;
        public float RightMargin;
    }

    public class PdfSecurityOptions
    {
        public bool CanPrint = true;
    }

    public class PdfConverter
    {
        // Pages are drawn at this resolution before they are placed on the PDF page.
        private const float Dpi = 150f;

        public string LicenseKey;
        public int NavigationTimeout;
        public PdfDocumentOptions PdfDocumentOptions = new PdfDocumentOptions();
        public PdfSecurityOptions PdfSecurityOptions = new PdfSecurityOptions();

        public void SavePdfFromHtmlStringToFile(string htmlString, string outFile)
        {
            string text = Regex.Replace(htmlString, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|/p|/div|/h\d|/tr|/li)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));

            double widthPt = PdfDocumentOptions.PdfPageSize == PdfPageSize.A4 ? 595 : 612;
            double heightPt = PdfDocumentOptions.PdfPageSize == PdfPageSize.A4 ? 842 : 792;
            int width = (int)(widthPt * Dpi / 72);
            int height = (int)(heightPt * Dpi / 72);
            float left = PdfDocumentOptions.LeftMargin * Dpi / 72;
            float right = PdfDocumentOptions.RightMargin * Dpi / 72;

            using (PdfDocument document = new PdfDocument())
            using (Font font = new Font(FontFamily.GenericSansSerif, 11f * Dpi / 72, GraphicsUnit.Pixel))
            {
                Queue<string> lines = new Queue<string>(text.Replace("\r", "").Split('\n'));
                do
                {
                    using (Bitmap bitmap = new Bitmap(width, height))
                    {
                        bitmap.SetResolution(Dpi, Dpi);
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.White);
                            float y = font.Height;
                            while (lines.Count > 0 && y + font.Height < height - font.Height)
                            {
                                string line = lines.Dequeue().Trim();
                                SizeF size = g.MeasureString(line, font, (int)(width - left - right));
                                g.DrawString(line, font, Brushes.Black, new RectangleF(left, y, width - left - right, size.Height));
                                y += Math.Max(size.Height, font.Height);
                            }
                        }
                        MemoryStream png = new MemoryStream();
                        bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        png.Position = 0;
                        PdfPage page = document.AddPage();
                        page.Width = XUnit.FromPoint(widthPt);
                        page.Height = XUnit.FromPoint(heightPt);
                        using (XGraphics gfx = XGraphics.FromPdfPage(page))
                        {
                            gfx.DrawImage(XImage.FromStream(png), 0, 0, widthPt, heightPt);
                        }
                    }
                }
                while (lines.Count > 0);
                document.Save(outFile);
            }
        }
    }
}

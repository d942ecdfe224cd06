// Stand-in for ceTe DynamicPDF's generator (Document, Page, page elements, TiffFile) and its
// Rasterizer: pages are written with PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Snippets.Font;

namespace ceTe.DynamicPDF
{
    public class Document
    {
        public List<Page> Pages = new List<Page>();

        static Document()
        {
            // Text (barcode captions) needs a font; PDFsharp's own fonts serve where no other resolver is set.
            if (GlobalFontSettings.FallbackFontResolver == null)
            {
                GlobalFontSettings.FallbackFontResolver = new FailsafeFontResolver();
            }
        }

        // DynamicPDF runs in evaluation mode without a key; the stand-in has no modes.
        public static void AddLicense(string licenseKey) { }

        public virtual void Draw(string filePath)
        {
            PdfSharp.Pdf.PdfDocument pdf = new PdfSharp.Pdf.PdfDocument();
            foreach (Page page in Pages)
            {
                PdfSharp.Pdf.PdfPage pdfPage = pdf.AddPage();
                pdfPage.Width = XUnit.FromPoint(page.Dimensions.Width);
                pdfPage.Height = XUnit.FromPoint(page.Dimensions.Height);
                page.DrawOn(pdfPage);
            }
            pdf.Save(filePath);
        }
    }

    public class PageDimensions
    {
        public float Width = 612;
        public float Height = 792;
        public float TopMargin;
        public float LeftMargin;
    }

    public class Page
    {
        public PageDimensions Dimensions = new PageDimensions();
        public List<PageElement> Elements = new List<PageElement>();

        internal void DrawOn(PdfSharp.Pdf.PdfPage pdfPage)
        {
            if (Elements.Count == 0) { return; }
            using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage, XGraphicsPdfPageOptions.Append))
            {
                foreach (PageElement element in Elements)
                {
                    element.Draw(gfx, Dimensions.LeftMargin, Dimensions.TopMargin);
                }
            }
        }
    }

    public abstract class PageElement
    {
        // x and y are from the top left of the page's content area, in points.
        internal abstract void Draw(XGraphics gfx, float left, float top);
    }
}

namespace ceTe.DynamicPDF.PageElements
{
    public class Image : PageElement
    {
        readonly Func<XImage> open;
        readonly float x, y;
        float width = -1, height = -1;

        // Any picture that System.Drawing reads (BMP, GIF, TIFF, metafiles as well as JPEG and PNG)
        // goes to PDFsharp as PNG. Files are read by .NET, not by the native GDI+ (the callers' "\"
        // paths are mapped by Mono's IO layer only).
        public Image(string filePath, float x, float y) : this(() => Png(System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(filePath)))), x, y) { }

        internal Image(Func<XImage> open, float x, float y)
        {
            this.open = open;
            this.x = x;
            this.y = y;
        }

        internal static XImage Png(System.Drawing.Image picture)
        {
            MemoryStream png = new MemoryStream();
            using (picture)
            {
                picture.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            }
            png.Position = 0;
            return XImage.FromStream(png);
        }

        public void SetSize(float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        internal override void Draw(XGraphics gfx, float left, float top)
        {
            using (XImage image = open())
            {
                gfx.DrawImage(image, left + x, top + y, width < 0 ? image.PointWidth : width, height < 0 ? image.PointHeight : height);
            }
        }
    }
}

namespace ceTe.DynamicPDF.Imaging
{
    // Each TIFF frame becomes a page of its own size.
    public class TiffFile
    {
        readonly System.Drawing.Image tiff;

        public TiffFile(string filePath)
        {
            tiff = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(filePath)));
        }

        public Document GetDocument()
        {
            Document document = new Document();
            System.Drawing.Imaging.FrameDimension frames = new System.Drawing.Imaging.FrameDimension(tiff.FrameDimensionsList[0]);
            for (int i = 0; i < tiff.GetFrameCount(frames); i++)
            {
                tiff.SelectActiveFrame(frames, i);
                System.Drawing.Bitmap frame = new System.Drawing.Bitmap(tiff);
                Page page = new Page();
                // A TIFF without a resolution is taken as 72 dpi: a pixel to a point.
                page.Dimensions.Width = tiff.Width * 72f / (tiff.HorizontalResolution > 0 ? tiff.HorizontalResolution : 72);
                page.Dimensions.Height = tiff.Height * 72f / (tiff.VerticalResolution > 0 ? tiff.VerticalResolution : 72);
                PageElements.Image image = new PageElements.Image(() => PageElements.Image.Png(frame), 0, 0);
                image.SetSize(page.Dimensions.Width, page.Dimensions.Height);
                page.Elements.Add(image);
                document.Pages.Add(page);
            }
            return document;
        }

        public void Close()
        {
            tiff.Dispose();
        }
    }
}

namespace ceTe.DynamicPDF.Rasterizer
{
    // PDF pages are drawn by PDFium (Docnet.Core).
    public class InputPdf
    {
        internal readonly byte[] Pdf;

        public InputPdf(byte[] pdf)
        {
            Pdf = pdf;
        }
    }

    public class JpegImageFormat
    {
        internal readonly long Quality;

        public JpegImageFormat(int quality)
        {
            Quality = quality;
        }
    }

    public class ImageSize
    {
        internal readonly int Dpi;

        ImageSize(int dpi)
        {
            Dpi = dpi;
        }

        public static readonly ImageSize Dpi300 = new ImageSize(300);
    }

    public class PdfRasterizer
    {
        readonly InputPdf input;

        public PdfRasterizer(InputPdf input)
        {
            this.input = input;
        }

        public static void AddLicense(string licenseKey) { }

        // The first page, on white, as a JPEG carrying the resolution it was drawn at.
        public void Draw(string filePath, JpegImageFormat format, ImageSize size)
        {
            using (Docnet.Core.Readers.IDocReader doc = Docnet.Core.DocLib.Instance.GetDocReader(input.Pdf, new Docnet.Core.Models.PageDimensions(size.Dpi / 72.0)))
            using (Docnet.Core.Readers.IPageReader page = doc.GetPageReader(0))
            {
                int width = page.GetPageWidth(), height = page.GetPageHeight();
                byte[] bgra = page.GetImage(Docnet.Core.Models.RenderFlags.RenderAnnotations);
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            int i = (y * width + x) * 4, a = bgra[i + 3];
                            // Unpainted pixels are transparent: blend onto white.
                            bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(255 - a + bgra[i + 2] * a / 255, 255 - a + bgra[i + 1] * a / 255, 255 - a + bgra[i] * a / 255));
                        }
                    }
                    System.Drawing.Imaging.EncoderParameters parameters = new System.Drawing.Imaging.EncoderParameters(1);
                    parameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, format.Quality);
                    System.Drawing.Imaging.ImageCodecInfo jpeg = System.Array.Find(System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders(), c => c.MimeType == "image/jpeg");
                    MemoryStream jpg = new MemoryStream();
                    bitmap.Save(jpg, jpeg, parameters);
                    byte[] bytes = jpg.ToArray();
                    // libgdiplus writes no resolution: the JFIF header gets it (units dots per inch, X, Y).
                    if (System.Text.Encoding.ASCII.GetString(bytes, 6, 4) == "JFIF")
                    {
                        bytes[13] = 1;
                        bytes[14] = bytes[16] = (byte)(size.Dpi >> 8);
                        bytes[15] = bytes[17] = (byte)size.Dpi;
                    }
                    File.WriteAllBytes(filePath, bytes);
                }
            }
        }
    }
}

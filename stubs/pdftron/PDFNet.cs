// Stand-in for PDFTron PDFNet, a commercial SDK that no registry serves: what the rendition
// engine (031) calls. Pages made of images are written through the PDFsharp package. PDFsharp
// cannot draw a PDF page to a bitmap nor extract its words, so PDFDraw.GetBitmap and
// TextExtractor.Begin throw PDFNetException, which the engine answers by converting the file
// through Outside In; the highlight members that run only after them throw the same.
using System;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace pdftron
{
    /// <summary>
    /// Start-up of the library; the stand-in checks no key and grants nothing.
    /// </summary>
    public static class PDFNet
    {
        public static void Initialize(string licenseKey)
        {
        }

        public static void SetResourcesPath(string path)
        {
        }
    }
}

namespace pdftron.Common
{
    public class PDFNetException : Exception
    {
        public PDFNetException(string message) : base(message)
        {
        }

        internal static PDFNetException NotAvailable(string member)
        {
            return new PDFNetException(member + " is not available in the PDFNet stand-in.");
        }
    }

    /// <summary>
    /// The affine matrix (a b c d h v) that places an element on a page.
    /// </summary>
    public class Matrix2D
    {
        public double m_a, m_b, m_c, m_d, m_h, m_v;

        public Matrix2D(double a, double b, double c, double d, double h, double v)
        {
            m_a = a; m_b = b; m_c = c; m_d = d; m_h = h; m_v = v;
        }
    }
}

namespace pdftron.SDF
{
    public class SDFDoc
    {
        public enum SaveOptions
        {
            e_incremental = 1,
            e_remove_unused = 2,
            e_hex_strings = 4,
            e_omit_xref = 8,
            e_linearized = 16,
            e_compatibility = 32
        }
    }

    public class Obj
    {
        public Obj PutArray(string key) { throw Common.PDFNetException.NotAvailable("Obj.PutArray"); }
        public void PutRect(string key, double x1, double y1, double x2, double y2) { throw Common.PDFNetException.NotAvailable("Obj.PutRect"); }
        public void PutName(string key, string name) { throw Common.PDFNetException.NotAvailable("Obj.PutName"); }
        public void PushBackNumber(double value) { throw Common.PDFNetException.NotAvailable("Obj.PushBackNumber"); }
    }
}

namespace pdftron.PDF
{
    using pdftron.Common;

    public class Rect
    {
        public double x1, y1, x2, y2;

        public Rect(double x1, double y1, double x2, double y2)
        {
            this.x1 = x1; this.y1 = y1; this.x2 = x2; this.y2 = y2;
        }
    }

    public class ColorPt
    {
        public double x, y, z;

        public ColorPt(double x, double y, double z)
        {
            this.x = x; this.y = y; this.z = z;
        }
    }

    public partial class PDFDoc
    {
        /// <summary>
        /// A new, empty document.
        /// </summary>
        public PDFDoc()
        {
            document = new PdfDocument();
        }

        public void InitSecurityHandler()
        {
        }

        public void Close()
        {
            document.Close();
        }

        public SDF.SDFDoc GetSDFDoc()
        {
            return new SDF.SDFDoc();
        }

        public PageIterator GetPageIterator(int pageNumber)
        {
            return new PageIterator(this, pageNumber);
        }

        /// <summary>
        /// A page of the given size in points; it joins the document with PagePushBack.
        /// </summary>
        public Page PageCreate(Rect mediaBox)
        {
            PdfPage page = new PdfPage(document);
            page.Width = XUnit.FromPoint(mediaBox.x2 - mediaBox.x1);
            page.Height = XUnit.FromPoint(mediaBox.y2 - mediaBox.y1);
            return new Page(page);
        }

        public void PagePushBack(Page page)
        {
            document.Pages.Add(page.page);
        }

        public void Save(ref byte[] buffer, ref int size, SDF.SDFDoc.SaveOptions flags)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                document.Save(ms, false);
                buffer = ms.ToArray();
                size = buffer.Length;
            }
        }
    }

    public class Page
    {
        internal readonly PdfPage page;

        internal Page(PdfPage page)
        {
            this.page = page;
        }

        public double GetPageWidth()
        {
            return page.Width.Point;
        }

        public void AnnotPushBack(Annot annot)
        {
            throw PDFNetException.NotAvailable("Page.AnnotPushBack");
        }
    }

    /// <summary>
    /// Walks the pages of a document by number, from 1.
    /// </summary>
    public class PageIterator
    {
        private readonly PDFDoc doc;
        private int pageNumber;

        internal PageIterator(PDFDoc doc, int pageNumber)
        {
            this.doc = doc;
            this.pageNumber = pageNumber;
        }

        public Page Current()
        {
            return new Page(null);
        }

        public bool HasNext()
        {
            return pageNumber < doc.GetPageCount();
        }

        public void Next()
        {
            pageNumber++;
        }
    }

    public class PDFDraw : IDisposable
    {
        public PDFDraw(double dpi)
        {
        }

        public Bitmap GetBitmap(Page page)
        {
            throw PDFNetException.NotAvailable("PDFDraw.GetBitmap");
        }

        public void Dispose()
        {
        }
    }

    public class TextExtractor : IDisposable
    {
        public void Begin(Page page)
        {
            throw PDFNetException.NotAvailable("TextExtractor.Begin");
        }

        public Line GetFirstLine() { throw PDFNetException.NotAvailable("TextExtractor.GetFirstLine"); }

        public void Dispose()
        {
        }

        public class Line
        {
            public bool IsValid() { throw PDFNetException.NotAvailable("TextExtractor.Line"); }
            public Line GetNextLine() { throw PDFNetException.NotAvailable("TextExtractor.Line"); }
            public Word GetFirstWord() { throw PDFNetException.NotAvailable("TextExtractor.Line"); }
        }

        public class Word
        {
            public bool IsValid() { throw PDFNetException.NotAvailable("TextExtractor.Word"); }
            public Word GetNextWord() { throw PDFNetException.NotAvailable("TextExtractor.Word"); }
            public string GetString() { throw PDFNetException.NotAvailable("TextExtractor.Word"); }
            public Rect GetBBox() { throw PDFNetException.NotAvailable("TextExtractor.Word"); }
        }
    }

    /// <summary>
    /// An image for a page, kept as PNG bytes that PDFsharp embeds.
    /// </summary>
    public class Image
    {
        internal XImage image;

        public static Image Create(SDF.SDFDoc doc, Bitmap bitmap)
        {
            MemoryStream ms = new MemoryStream();
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Position = 0;
            return new Image { image = XImage.FromStream(ms) };
        }
    }

    public class Element
    {
        internal Image image;
        internal Matrix2D matrix;

        public void SetPathFill(bool fill) { throw PDFNetException.NotAvailable("Element.SetPathFill"); }
        public void SetPathStroke(bool stroke) { throw PDFNetException.NotAvailable("Element.SetPathStroke"); }
        public GState GetGState() { throw PDFNetException.NotAvailable("Element.GetGState"); }
    }

    public class ElementBuilder : IDisposable
    {
        public Element CreateImage(Image image, Matrix2D matrix)
        {
            return new Element { image = image, matrix = matrix };
        }

        public Element CreateRect(double x, double y, double width, double height)
        {
            throw PDFNetException.NotAvailable("ElementBuilder.CreateRect");
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Draws placed images on a page. PDF places from the bottom left, PDFsharp from the top left.
    /// </summary>
    public class ElementWriter : IDisposable
    {
        private XGraphics gfx;
        private PdfPage page;

        public void Begin(Page page)
        {
            this.page = page.page;
            gfx = XGraphics.FromPdfPage(page.page);
        }

        public void Begin(PDFDoc doc)
        {
            throw PDFNetException.NotAvailable("ElementWriter.Begin(PDFDoc)");
        }

        public void WritePlacedElement(Element element)
        {
            Matrix2D m = element.matrix;
            gfx.DrawImage(element.image.image, m.m_h, page.Height.Point - m.m_v - m.m_d, m.m_a, m.m_d);
        }

        public void WriteElement(Element element)
        {
            throw PDFNetException.NotAvailable("ElementWriter.WriteElement");
        }

        public SDF.Obj End()
        {
            gfx.Dispose();
            gfx = null;
            return null;
        }

        public void Dispose()
        {
            if (gfx != null)
            {
                gfx.Dispose();
            }
        }
    }

    public class GState
    {
        public enum BlendMode
        {
            e_bl_multiply
        }

        public void SetFillColorSpace(ColorSpace cs) { throw PDFNetException.NotAvailable("GState"); }
        public void SetFillColor(ColorPt color) { throw PDFNetException.NotAvailable("GState"); }
        public void SetBlendMode(BlendMode mode) { throw PDFNetException.NotAvailable("GState"); }
    }

    public class ColorSpace
    {
        public static ColorSpace CreateDeviceRGB() { throw PDFNetException.NotAvailable("ColorSpace"); }
    }

    public class Annot
    {
        public enum Type
        {
            e_Highlight
        }

        public static Annot Create(PDFDoc doc, Type type, Rect pos) { throw PDFNetException.NotAvailable("Annot.Create"); }
        public void SetColor(ColorPt color) { throw PDFNetException.NotAvailable("Annot"); }
        public void SetAppearance(SDF.Obj appearance) { throw PDFNetException.NotAvailable("Annot"); }
        public SDF.Obj GetSDFObj() { throw PDFNetException.NotAvailable("Annot"); }
    }
}

// Stand-in for PDFTron PDFNet, a commercial SDK that no registry serves: what the rendition
// engine (031) calls. Pages made of images are written through the PDFsharp package, and a page
// that only shows one image (a scan, or a page the engine or the HTML stand-in wrote) is drawn
// from that image (JPEG, or 8-bit grey or RGB with Flate). PDFsharp cannot draw other page
// content nor extract words, so PDFDraw.GetBitmap on such a page and TextExtractor.Begin throw
// PDFNetException, which the engine answers by converting the file through Outside In; the
// highlight members that run only after them throw the same.
using System;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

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

        /// <summary>
        /// The path is ignored here, while PDFNet looks for its resource files there.
        /// </summary>
        public static void SetResourcesPath(string path)
        {
        }
    }
}

namespace pdftron.Common
{
    [Serializable]
    public class PDFNetException : Exception
    {
        public PDFNetException(string message) : base(message)
        {
        }

        protected PDFNetException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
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

        /// <summary>
        /// This does nothing here, while PDFNet sets up the document's security handler so that an
        /// encrypted file can be read.
        /// </summary>
        public void InitSecurityHandler()
        {
        }

        public void Close()
        {
            document.Close();
        }

        public SDF.SDFDoc GetSDFDoc()
        {
            // Each call gives a new, empty object that is not tied to this document, while PDFNet
            // returns the document's own SDFDoc.
            return new SDF.SDFDoc();
        }

        // The pages of an opened file, read on first use (the document itself holds only its
        // information).
        private PdfDocument pages;

        public PageIterator GetPageIterator(int pageNumber)
        {
            return new PageIterator(this, pageNumber);
        }

        internal PdfPage GetPage(int pageNumber)
        {
            if (pages == null)
            {
                pages = document.FullPath == "" ? document : PdfReader.Open(document.FullPath, PdfDocumentOpenMode.Import);
            }
            return pages.Pages[pageNumber - 1];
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

        /// <summary>
        /// The save options are ignored here and a full save is always written, while PDFNet
        /// applies them, for example incremental or linearized saving.
        /// </summary>
        public void Save(ref byte[] buffer, ref int size, SDF.SDFDoc.SaveOptions flags)
        {
            // PDFsharp's Flate streams on .NET Framework end without their Adler-32, which PDF readers
            // report as a zlib checksum error: page content stays plain, images get the checksum.
            document.Options.CompressContentStreams = false;
            foreach (PdfObject item in document.Internals.GetAllObjects())
            {
                PdfDictionary stream = item as PdfDictionary;
                if (stream != null && stream.Stream != null && stream.Elements.GetName("/Filter") == "/FlateDecode" && stream.Elements["/DecodeParms"] == null)
                {
                    byte[] data = stream.Stream.Value, plain = stream.Stream.UnfilteredValue;
                    uint a = 1, b = 0;
                    foreach (byte x in plain) { a = (a + x) % 65521; b = (b + a) % 65521; }
                    byte[] adler = { (byte)(b >> 8), (byte)b, (byte)(a >> 8), (byte)a };
                    if (data.Length < 4 || data[data.Length - 4] != adler[0] || data[data.Length - 3] != adler[1] || data[data.Length - 2] != adler[2] || data[data.Length - 1] != adler[3])
                    {
                        Array.Resize(ref data, data.Length + 4);
                        Array.Copy(adler, 0, data, data.Length - 4, 4);
                        stream.Stream.Value = data;
                    }
                }
            }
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
            return new Page(doc.GetPage(pageNumber));
        }

        /// <summary>
        /// On the last page this gives false here. In PDFNet, HasNext stays true while the iterator
        /// stands on any page, so the usual HasNext/Next loop reaches the last page there but stops
        /// before it here.
        /// </summary>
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
        // Operators that set the graphics state and draw nothing.
        private static readonly string[] StateOperators = { "q", "Q", "cm", "gs", "w", "J", "j", "M", "d", "ri", "i", "g", "G", "rg", "RG", "k", "K", "cs", "CS", "sc", "SC", "scn", "SCN" };

        private readonly double dpi;

        public PDFDraw(double dpi)
        {
            this.dpi = dpi;
        }

        /// <summary>
        /// The page at the resolution given, drawn from the one image that is its only content.
        /// </summary>
        public Bitmap GetBitmap(Page page)
        {
            string name = null;
            foreach (CObject item in ContentReader.ReadContent(page.page))
            {
                COperator op = item as COperator;
                if (op == null || Array.IndexOf(StateOperators, op.OpCode.Name) >= 0)
                {
                    continue;
                }
                if (op.OpCode.Name != "Do" || name != null)
                {
                    throw PDFNetException.NotAvailable("PDFDraw.GetBitmap of a page that is not one image");
                }
                name = ((CName)op.Operands[0]).Name;
            }
            PdfDictionary xobjects = page.page.Resources.Elements.GetDictionary("/XObject");
            PdfDictionary image = name == null || xobjects == null ? null : xobjects.Elements.GetDictionary(name);
            if (image == null || image.Elements.GetName("/Subtype") != "/Image")
            {
                throw PDFNetException.NotAvailable("PDFDraw.GetBitmap of a page that is not one image");
            }

            using (Bitmap source = Decode(image))
            {
                Bitmap bitmap = new Bitmap((int)(page.page.Width.Point * dpi / 72), (int)(page.page.Height.Point * dpi / 72));
                bitmap.SetResolution((float)dpi, (float)dpi);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.DrawImage(source, 0, 0, bitmap.Width, bitmap.Height);
                }
                return bitmap;
            }
        }

        private static Bitmap Decode(PdfDictionary image)
        {
            PdfItem filter = image.Elements["/Filter"];
            string filterName = filter is PdfArray ? ((PdfArray)filter).Elements.GetName(0) : image.Elements.GetName("/Filter");
            if (filterName == "/DCTDecode")
            {
                return new Bitmap(new MemoryStream(image.Stream.Value));
            }
            string colorSpace = image.Elements.GetName("/ColorSpace");
            int channels = colorSpace == "/DeviceRGB" ? 3 : colorSpace == "/DeviceGray" ? 1 : 0;
            if (filterName != "/FlateDecode" || channels == 0 || image.Elements.GetInteger("/BitsPerComponent") != 8)
            {
                throw PDFNetException.NotAvailable("PDFDraw.GetBitmap of an image with " + filterName + " " + colorSpace);
            }
            int width = image.Elements.GetInteger("/Width"), height = image.Elements.GetInteger("/Height");
            byte[] samples = image.Stream.UnfilteredValue;
            Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, bitmap.PixelFormat);
            byte[] row = new byte[data.Stride];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int at = (y * width + x) * channels;
                    row[x * 3 + 2] = samples[at];
                    row[x * 3 + 1] = samples[at + channels / 3];
                    row[x * 3] = samples[at + 2 * (channels / 3)];
                }
                System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
            }
            bitmap.UnlockBits(data);
            return bitmap;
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
            // Only scale and offset are taken from the matrix; m_b and m_c (rotation, skew) are
            // ignored here, while PDFNet applies the whole matrix.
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

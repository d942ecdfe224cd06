// Stand-in for ceTe DynamicPDF's bar codes: ZXing.Net encodes the symbol and PDFsharp draws its
// modules. Symbologies that ZXing.Net cannot write (Code 25, Postnet, EAN/UPC supplements) throw.
using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using ZXing;
using ZXing.Common;

namespace ceTe.DynamicPDF.PageElements.BarCoding
{
    public abstract class BarCode : PageElement
    {
        readonly BitMatrix symbol;
        readonly string value;
        readonly float x, y;
        public float Height;
        public bool ShowText = true;
        // Width of the narrowest bar, in points.
        protected float XDimension = 1;

        protected BarCode(BarcodeFormat format, string value, float x, float y, float height)
        {
            symbol = Encode(format, value);
            this.value = value;
            this.x = x;
            this.y = y;
            Height = height;
        }

        internal static BitMatrix Encode(BarcodeFormat format, string value)
        {
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.MARGIN] = 0;
            return new MultiFormatWriter().encode(value, format, 1, 1, hints);
        }

        internal static void DrawModules(XGraphics gfx, BitMatrix symbol, double left, double top, double moduleWidth, double rowHeight)
        {
            for (int row = 0; row < symbol.Height; row++)
            {
                for (int col = 0; col < symbol.Width; col++)
                {
                    if (!symbol[col, row]) { continue; }
                    int start = col;
                    while (col < symbol.Width && symbol[col, row]) { col++; }
                    gfx.DrawRectangle(XBrushes.Black, left + start * moduleWidth, top + row * rowHeight, (col - start) * moduleWidth, rowHeight);
                }
            }
        }

        public float GetSymbolWidth()
        {
            return symbol.Width * XDimension;
        }

        internal override void Draw(XGraphics gfx, float left, float top)
        {
            DrawModules(gfx, symbol, left + x, top + y, XDimension, Height / (double)symbol.Height);
            if (ShowText)
            {
                XFont font = new XFont("Arial", 8);
                gfx.DrawString(value, font, XBrushes.Black, new XRect(left + x, top + y + Height, GetSymbolWidth(), 10), XStringFormats.TopCenter);
            }
        }
    }

    public class Codabar : BarCode { public Codabar(string value, float x, float y, float height) : base(BarcodeFormat.CODABAR, value, x, y, height) { } }
    public class Code128 : BarCode { public Code128(string value, float x, float y, float height) : base(BarcodeFormat.CODE_128, value, x, y, height) { } }
    public class Code39 : BarCode { public Code39(string value, float x, float y, float height) : base(BarcodeFormat.CODE_39, value, x, y, height) { } }
    public class Interleaved25 : BarCode { public Interleaved25(string value, float x, float y, float height) : base(BarcodeFormat.ITF, value, x, y, height) { } }
    public class Ean13 : BarCode { public Ean13(string value, float x, float y) : base(BarcodeFormat.EAN_13, value, x, y, 64.8f) { } }
    public class Ean8 : BarCode { public Ean8(string value, float x, float y) : base(BarcodeFormat.EAN_8, value, x, y, 64.8f) { } }
    public class UpcVersionA : BarCode { public UpcVersionA(string value, float x, float y) : base(BarcodeFormat.UPC_A, value, x, y, 64.8f) { } }
    public class UpcVersionE : BarCode { public UpcVersionE(string value, float x, float y) : base(BarcodeFormat.UPC_E, value, x, y, 64.8f) { } }

    public class Unsupported : BarCode
    {
        protected Unsupported(string name) : base(BarcodeFormat.CODE_128, "", 0, 0, 0)
        {
            throw new NotSupportedException(name + " bar codes are not drawn by the DynamicPDF stand-in.");
        }
    }

    public class Code25 : Unsupported { public Code25(string value, float x, float y, float height) : base("Code 25") { } }
    public class Postnet : Unsupported { public Postnet(string value, float x, float y) : base("Postnet") { } }
    public class Ean13Sup2 : Unsupported { public Ean13Sup2(string value, float x, float y) : base("EAN 13 supplement") { } }
    public class Ean13Sup5 : Unsupported { public Ean13Sup5(string value, float x, float y) : base("EAN 13 supplement") { } }
    public class Ean8Sup2 : Unsupported { public Ean8Sup2(string value, float x, float y) : base("EAN 8 supplement") { } }
    public class Ean8Sup5 : Unsupported { public Ean8Sup5(string value, float x, float y) : base("EAN 8 supplement") { } }
    public class UpcVersionASup2 : Unsupported { public UpcVersionASup2(string value, float x, float y) : base("UPC-A supplement") { } }
    public class UpcVersionASup5 : Unsupported { public UpcVersionASup5(string value, float x, float y) : base("UPC-A supplement") { } }
    public class UpcVersionESup2 : Unsupported { public UpcVersionESup2(string value, float x, float y) : base("UPC-E supplement") { } }
    public class UpcVersionESup5 : Unsupported { public UpcVersionESup5(string value, float x, float y) : base("UPC-E supplement") { } }

    // PDF 417: columns of data and the module width; rows are three modules high.
    public class Pdf417 : PageElement
    {
        readonly BitMatrix symbol;
        readonly float x, y, xDimension;

        public Pdf417(string value, float x, float y, int columns, float xDimension)
        {
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.MARGIN] = 0;
            hints[EncodeHintType.PDF417_DIMENSIONS] = new ZXing.PDF417.Internal.Dimensions(columns, columns, 3, 90);
            symbol = new MultiFormatWriter().encode(value, BarcodeFormat.PDF_417, 1, 1, hints);
            this.x = x;
            this.y = y;
            this.xDimension = xDimension;
        }

        public float GetSymbolWidth()
        {
            return symbol.Width * xDimension;
        }

        public float GetSymbolHeight()
        {
            return symbol.Height * xDimension;
        }

        internal override void Draw(XGraphics gfx, float left, float top)
        {
            BarCode.DrawModules(gfx, symbol, left + x, top + y, xDimension, xDimension);
        }
    }

    // The stand-in draws a macro PDF 417 as one plain PDF 417 symbol.
    public class MacroPdf417 : Pdf417
    {
        public MacroPdf417(string value, float x, float y, int columns, float xDimension) : base(value, x, y, columns, xDimension) { }
    }
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Atalasoft.Annotate;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using DORLERIA.FortisBlue.Annotations;
using DORLERIA.FortisBlue.Annotations.AnnotationClasses;
using DORLERIA.FortisBlue.Server.Imaging;
using Xunit;
using RectangleAnnotation = DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle;

namespace Enterprise.Tests
{
    public class ImagingTests
    {
        /// <summary>A white page as a PNG file; draw puts marks on it.</summary>
        static string Page(string dir, string name, Action<Graphics> draw)
        {
            string path = Path.Combine(dir, name);
            using (Bitmap bmp = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    draw(g);
                }
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>Degrees (clockwise) of the straight line formed by the dark pixels of the file.</summary>
        internal static double LineAngle(string path)
        {
            // Least-squares slope of the dark pixels: (nΣxy − ΣxΣy) / (nΣxx − (Σx)²). Y grows
            // downward, so a positive angle is clockwise. With no dark pixels, or all of them in
            // one column, the denominator is zero.
            double n = 0, sx = 0, sy = 0, sxx = 0, sxy = 0;
            // For a TIFF, only the first frame is measured.
            using (Bitmap bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(path))))
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                        {
                            n++; sx += x; sy += y; sxx += (double)x * x; sxy += (double)x * y;
                        }
            return Math.Atan((n * sxy - sx * sy) / (n * sxx - sx * sx)) * 180 / Math.PI;
        }

        [Fact]
        public void DeskewTurnsASkewedLineLevel()
        {
            string dir = TestPaths.NewFolder();
            // Over 360 pixels, the line drops 360·tan 4° ≈ 25.2 pixels.
            string skewed = Page(dir, "skewed.png", g => g.DrawLine(new Pen(Color.Black, 3), 20, 140, 380, 140 + (float)(360 * Math.Tan(4 * Math.PI / 180))));
            string output = Path.Combine(dir, "level.tif");
            // The skew is checked before processing, so the test cannot pass on input that was
            // already level.
            Assert.InRange(LineAngle(skewed), 3.8, 4.2);

            ImageProcessing ip = new ImageProcessing(skewed);
            ip.AutoDeskew = true;
            ip.ProcessImage(output);

            Assert.InRange(LineAngle(output), -1, 1);
        }

        [Fact]
        public void BlankPageIsFoundBlankAndAPageWithTextIsNot()
        {
            string dir = TestPaths.NewFolder();
            string blank = Page(dir, "blank.png", g =>
            {
                // A dark strip along the top edge and two single-pixel specks: the page must still
                // count as blank.
                g.FillRectangle(Brushes.Black, 0, 0, 400, 6);
                g.FillRectangle(Brushes.Black, 100, 100, 1, 1);
                g.FillRectangle(Brushes.Black, 250, 180, 1, 1);
            });
            string text = Page(dir, "text.png", g => g.DrawString("Invoice 2011", new Font(FontFamily.GenericSansSerif, 14), Brushes.Black, 60, 120));

            Assert.True(new ImageProcessing(blank).IsImageBlank);
            Assert.False(new ImageProcessing(text).IsImageBlank);
        }

        [Fact]
        public void MultiPageTiffIsProcessedInPlaceWithEveryPage()
        {
            string dir = TestPaths.NewFolder();
            string tiff = Path.Combine(dir, "scan.tif");
            // Each Save through this encoder adds a frame to the same file, making a two-page
            // TIFF.
            TiffEncoder append = new TiffEncoder(TiffCompression.Lzw, true);
            new AtalaImage(Page(dir, "1.png", g => g.DrawString("Page one", new Font(FontFamily.GenericSansSerif, 14), Brushes.Black, 60, 120))).Save(tiff, append, null);
            new AtalaImage(Page(dir, "2.png", g => g.DrawString("Page two", new Font(FontFamily.GenericSansSerif, 14), Brushes.Black, 60, 120))).Save(tiff, append, null);

            ImageProcessing ip = new ImageProcessing(tiff);
            Assert.True(ip.IsMultiPageTiff);
            Assert.False(ip.IsImageBlank);
            ip.Despeckle = true;
            ip.AutoDeskew = true;
            // The input and output are the same path: processing in place.
            ip.ProcessImage(tiff);

            // No temporary or backup files may be left beside the scan. The names are sorted
            // because GetFiles gives no order.
            Assert.Equal(new[] { "1.png", "2.png", "scan.tif" }, Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName).OrderBy(f => f));
            using (FileStream result = File.OpenRead(tiff))
                Assert.Equal(2, new TiffDecoder().GetFrameCount(result));
        }

        static RectangleAnnotation NewRectangle()
        {
            // The fractional x, the half-transparent fill and the null shadow with an offset each
            // check a value the read-back must keep.
            RectangleAnnotation rect = new RectangleAnnotation(new RectangleData(new RectangleF(10.5f, 20, 300, 40),
                new AnnotationBrush(Color.FromArgb(128, Color.Yellow)), new AnnotationPen(Color.Red, 4), null, new PointF(2, 2)));
            rect.AnnotationId = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
            rect.Timestamp = "2011-12-20 10:00:00";
            rect.ZOrder = 3;
            return rect;
        }

        [Fact]
        public void AnnotationsSerializeAndReadBackEqual()
        {
            RectangleAnnotation rect = NewRectangle();
            Redaction redaction = new Redaction(new RectangleData(new RectangleF(5, 6, 70, 8),
                new AnnotationBrush(Color.Black), new AnnotationPen(Color.Black, 3), null, PointF.Empty));
            redaction.Markedasdeleted = "true";

            RectangleAnnotation rectBack = (RectangleAnnotation)AnnotationInformation.GetAnnotationData(AnnotationInformation.Serialize(rect)).Data;
            Redaction redactionBack = (Redaction)AnnotationInformation.GetAnnotationData(AnnotationInformation.Serialize(redaction)).Data;

            Assert.Equal(rect.Bounds, rectBack.Bounds);
            // Compared as ARGB values, because Color equality also compares the name and the
            // known-color state.
            Assert.Equal(rect.Fill.Color.ToArgb(), rectBack.Fill.Color.ToArgb());
            Assert.Equal(Color.Red, rectBack.Outline.Color);
            Assert.Equal(4f, rectBack.Outline.Width);
            Assert.Null(rectBack.Shadow);
            Assert.Equal(new PointF(2, 2), rectBack.ShadowOffset);
            Assert.Equal(rect.AnnotationId, rectBack.AnnotationId);
            Assert.Equal(rect.Timestamp, rectBack.Timestamp);
            // Never set above, so the read-back gives the default "false".
            Assert.Equal("false", rectBack.Markedasdeleted);
            Assert.Equal(3, rectBack.ZOrder);

            Assert.Equal(redaction.Bounds, redactionBack.Bounds);
            Assert.Equal(Color.Black, redactionBack.Fill.Color);
            Assert.Equal("true", redactionBack.Markedasdeleted);
            Assert.Equal("Redaction", AnnotationInformation.GetAnnotationTypeName(AnnotationInformation.Serialize(redaction)));
        }

        [Fact]
        public void OldPrivirexAnnotationsAreRenamedAndRead()
        {
            string saved = Encoding.UTF8.GetString(AnnotationInformation.Serialize(NewRectangle()));
            // Older files carry the old namespace name in their type names. Only that name is
            // changed here.
            byte[] old = Encoding.UTF8.GetBytes(saved.Replace("DORLERIA.FortisBlue.Annotations", "PrivirexAnnotations"));

            AnnotationDeserializationData result = AnnotationInformation.GetAnnotationData(old);

            Assert.IsType<RectangleAnnotation>(result.Data);
            Assert.Equal(new RectangleF(10.5f, 20, 300, 40), result.Data.Bounds);
            // The corrected string equals a current serialization, so it can be stored in place of
            // the old one.
            Assert.Equal(saved, result.CorrectedSerializedString);
        }
    }
}

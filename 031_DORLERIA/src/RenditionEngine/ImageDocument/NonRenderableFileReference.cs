using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using DORLERIA.RenditionEngine.RenditionBase;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    /// <summary>
    /// This class handles file types for which there is no thumbnail.
    /// Some example of file types include asp,zip,rar, etc. The base class is not abstract because
    /// it can be used as a factory, however, all of the methods can be overridden by developers.
    /// 
    /// This class will generate a jpeg image and return it for a generic placeholder page.
    /// </summary>
    class NonRenderableFileReference : NativeFileReference
    {
        internal NonRenderableFileReference(string path)
            : base(path)
        {
            this.RenderedFileType = false;
        }

        /// <summary>
        /// Always writes a single placeholder page as page 0, whatever the page range, hits or
        /// rotations.
        /// </summary>
        internal override void GenerateCachePages(string ext, int quality, int startPage, int endPage, HitHighlight[] ftHits, string hhPath, DocumentRotations rotatedPages)
        {
            string outFile = this.GenerateFileName(0);

            // 1700 by 2200 pixels is a US Letter page at 200 dpi, which matches the PDF
            // rasterization resolution.
            int width = 1700, height = 2200;
            Bitmap bmpOut = new Bitmap(width, height);
            Font myFont = new Font("Arial", 50, FontStyle.Regular, GraphicsUnit.Pixel);
            Graphics graph = Graphics.FromImage(bmpOut);
            string text = "This is a placeholder page for a non-viewable file \nformat or viewing of this file format has been disabled.";

            graph.Clear(Color.White);
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            int textWidth = (int)(graph.MeasureString(text, myFont).Width);
            int textHeight = (int)graph.MeasureString(text, myFont).Height;
            graph.DrawString(text, myFont, Brushes.Black,
              new Rectangle(width / 2 - (textWidth / 2), height / 3 - (textHeight / 2), textWidth + 1, textHeight));
            graph.Flush();
            
            ImageEncoder enc;
            if (quality > 0)
            {
                enc = new JpegEncoder(quality);
            }
            else
            {
                enc = new TiffEncoder(TiffCompression.Group4FaxEncoding);
            }

            string tmpImage;
            if (this.ParentDocument != null)
            {
                tmpImage = this.ParentDocument.OutputCacheDocPath + "\\temp$$_AtalaImage.bmp";
            }
            else
            {
                tmpImage = OutputFilePath + "\\temp$$_AtalaImage.bmp";
            }


            // The bitmap goes through the same shared temporary BMP path that PDF rendering uses.
            using (Stream s = File.Create(tmpImage)) bmpOut.Save(s, ImageFormat.Bmp);
            graph.Dispose();
            myFont.Dispose();
            bmpOut.Dispose();

            AtalaImage atalaimg = new AtalaImage(tmpImage);
            AtalaImage retimg = atalaimg;

            if (quality <= 0)
            {
                retimg = atalaimg.GetChangedPixelFormat(Atalasoft.Imaging.PixelFormat.Pixel1bppIndexed);
                atalaimg.Dispose();
            }

            retimg.Save(outFile, enc, null);
            retimg.Dispose();

            // clean up temp image
            File.Delete(tmpImage);

            this.cacheFilePaths = new string[1];
            this.cacheFilePaths[0] = this.GenerateNoPathFileName(0);
            // The page count is fixed at 1 to match GeneratePageCount.
            this.PageCount = 1;
        }

        /// <summary>
        /// This method is used to generate a page count. If for a given filetype there is no actual image
        /// cache (e.g. in a jpeg there is one page. In chronological email there is no page) return a 1 as the 
        /// pagecount and override this method. 
        /// 
        /// Note: This method is opened so that application code can call it.
        /// </summary>
        internal override int GeneratePageCount(string ext, int quality)
        {
            return 1;
        }

    }
}

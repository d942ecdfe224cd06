/*
 * Exports rendered pages as JPEG. Each page's cached image is decoded, the annotations for its
 * page number are burned in, images with an alpha channel are flattened, and the result is encoded
 * at the formatter's Quality. Process encodes every page before it assigns any output, so a
 * failure partway leaves every PageBytes unchanged.
 */
using System.IO;
using System.Linq;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.ImageProcessing.Channels;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.RenditionEngine.RenditionBase
{
    public class JPGExporter : ExportFormatter 
    {
        public JPGExporter()
        {
        }

        public override string MimeType()
        {
            return "image/jpeg";
        }

        /// <summary>
        /// Returns the first entry whose Page equals pageNumber, or null when none matches or when
        /// the formatter's Annotations property is null.
        /// </summary>
        private PageAnnotations findPageAnnotations(PageAnnotations[] pageAnnotationsArray, int pageNumber)
        {
            if (this.Annotations != null )
            {
                foreach (PageAnnotations pa in pageAnnotationsArray)
                {
                    if (pa.Page == pageNumber )
                    {
                        return pa;
                    }
                }
            }

            return null;
        }


        public override void Process()
        {
            AtalaImage img;
            JpegEncoder enc = new JpegEncoder(this.Quality);
            System.Collections.ArrayList imgStreams = new System.Collections.ArrayList();

            foreach (ImageDocument.RenderedPage renderedPage in this.renderedPages)
            {
                using (MemoryStream cacheStream = new MemoryStream(renderedPage.CacheBytes))
                {
                    img = BurnAnnotations(this.Annotations, renderedPage.PageNumber, new AtalaImage(cacheStream));

                    // JPEG stores no alpha, so pages in these alpha formats are first composited
                    // onto light gray (220, 220, 220).
                    if (img.PixelFormat == PixelFormat.Pixel16bppGrayscaleAlpha ||
                        img.PixelFormat == PixelFormat.Pixel32bppBgra ||
                        img.PixelFormat == PixelFormat.Pixel64bppBgra)
                    {
                        FlattenAlphaCommand cmd = new FlattenAlphaCommand(System.Drawing.Color.FromArgb(220, 220, 220));
                        AtalaImage tmpImg = cmd.Apply(img).Image;
                        img.Dispose();
                        img = tmpImg;
                    }

                    using (MemoryStream ms = new MemoryStream())
                    {
                        enc.Save(ms, img, null);
                        imgStreams.Add(ms.ToArray());
                    }

                    img.Dispose();
                }
            }

            int index = 0;
            // The second pass relies on renderedPages yielding pages in the same order as the
            // first, so index n of the encoded list belongs to the nth page.
            foreach (ImageDocument.RenderedPage renderedPage in this.renderedPages)
            {
                renderedPage.PageBytes = (byte[])imgStreams[index++];
                renderedPage.FileBytesFormat = Fortis.RenditionFormat.JPEG;
            }
        }

    }
}

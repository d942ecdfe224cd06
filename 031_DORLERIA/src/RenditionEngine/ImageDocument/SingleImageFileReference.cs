/*
 * Renders a single image file into one cached page image after flattening alpha and applying any
 * rotation recorded for this file. The page is written as a JPEG at the given quality when quality
 * is above zero, and as a one-bit Group 4 TIFF otherwise.
 */
namespace DORLERIA.RenditionEngine.ImageDocument
{
    using System.Data.OleDb;
    using System.Runtime.Remoting;

    using Atalasoft.Imaging;
    using Atalasoft.Imaging.Codec;
    using Atalasoft.Imaging.ImageProcessing.Channels;
    using Atalasoft.Imaging.WebControls;


    using DORLERIA.RenditionEngine.RenditionBase;

    using Color = System.Drawing.Color;

    internal class SingleImageFileReference : NativeFileReference
    {
        internal SingleImageFileReference(string path)
            : base(path)
        {
            // Sets the imaging license as each reference is built, before GenerateCachePages opens
            // the file.
            AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
        }

        internal override void GenerateCachePages(string ext, int quality, int startPage, int endPage, HitHighlight[] ftHits, string hhPath
            , DocumentRotations rotatedPages)
        {
            ImageEncoder enc;

            // Create image encoder
            if (quality > 0)
                enc = new JpegEncoder(quality);
            else
                enc = new TiffEncoder(TiffCompression.Group4FaxEncoding);

            AtalaImage img = new AtalaImage(this.InputFilePath);

            // JPEG holds no alpha channel, so transparent pixels are composited onto gray (220,
            // 220, 220) first.
            if (quality > 0)
            {
                // If the image carries an alpha channel, flatten it.
                if (img.PixelFormat == PixelFormat.Pixel16bppGrayscaleAlpha || img.PixelFormat == PixelFormat.Pixel32bppBgra || img.PixelFormat == PixelFormat.Pixel64bppBgra)
                {
                    FlattenAlphaCommand flatAlpha = new FlattenAlphaCommand(Color.FromArgb(220, 220, 220));
                    AtalaImage alphaFlattened = flatAlpha.Apply(img).Image;

                    img.Dispose();
                    img = alphaFlattened;
                }
            }

            AtalaImage rotImg = img;

            // Each matching rotation is applied to the unrotated img, so when several match, the
            // last one in the list decides the output.
            foreach (PageRotation rotation in rotatedPages.PageRotations)
            {
                if (FileID == rotation.FileID)
                {
                    rotImg = rotation.ApplyRotation(img);
                }
            }

            // Group 4 encodes only one-bit images, so any other pixel format is converted to black
            // and white first.
            if (quality <= 0 && rotImg.PixelFormat != PixelFormat.Pixel1bppIndexed)
            {
                AtalaImage bilevel = rotImg.GetChangedPixelFormat(PixelFormat.Pixel1bppIndexed);
                rotImg.Dispose();
                rotImg = bilevel;
            }

            // Save file
            string fullPath = this.GenerateFileName(0);
            rotImg.Save(fullPath, enc, null);
            // The image is saved under the full path, but only the path-less name is recorded, in
            // a one-slot array.
            this.cacheFilePaths = new string[1];
            this.cacheFilePaths[0] = this.GenerateNoPathFileName(0);
            rotImg.Dispose();
        }

        internal override int GeneratePageCount(string ext, int quality)
        {
            return 1;
        }
    }
}

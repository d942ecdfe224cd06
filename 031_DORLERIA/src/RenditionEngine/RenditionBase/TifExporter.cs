using System;
using System.Linq;
using DORLERIA.RenditionEngine.ImageDocument;
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Annotate;

namespace DORLERIA.RenditionEngine.RenditionBase
{
    /// <summary>
    /// Writes every rendered page, with annotations burned in, into one multi-page LZW TIFF.
    /// </summary>
    public class TifExporter : ExportFormatter
    {
        public TifExporter() : base() { }

        public override string MimeType()
        {
            return @"image/tiff";
        }
 
        /**
     * TIFF file will have multiple pages in one single file.  So using the createBook 
     * will create a TiffEncoder every time a page is read - severe performance penalty
     * The solution is to create the encoder once, and save each page to the encoder.
     * Memory streams are used instead but the image is written out to memory
     * 
     * Also, when the source page is not a tiff for some other types of files, there
     * is some differences in how the encoder handles the color channels - for jpegs,
     * a 24bit image would be used. Therefore additional processing is required to convert
     * the image to something suitable for the encoder to output as tiffs
     * 
     * Different pages might have a different image resolution, in which case the encoder will
     * crash with exception out of range;
     * */
        public override void Process()
        {
            AtalaImage img; //convert the cache files to image

            //assume we will always export as Tiff
            TiffEncoder tiffEncoder = new TiffEncoder(TiffCompression.Lzw, true);

            using (MemoryStream ms = new MemoryStream())
            {
                foreach (RenderedPage rp in renderedPages)
                {
                    //init variables we used in this loop
                    using (MemoryStream compressedStream = new MemoryStream(rp.CacheBytes))
                    {
                        img = new AtalaImage(compressedStream);
                        // The page number keys the annotation lookup, so it must match
                        // PageAnnotations.Page.
                        img = BurnAnnotations(this.Annotations, rp.PageNumber, img);
                        tiffEncoder.Save(ms, img, null); //this saves a page, not a file
                        // Disposes the result. When annotations caused a format conversion,
                        // BurnAnnotations has already disposed the decoded original.
                        img.Dispose();
                    }
                }
                //end of for

                ms.Close(); //always

                // ToArray still works after Close on a MemoryStream, so the buffer is read after
                // closing.
                fileBytes = ms.ToArray();
            }
        } //end of method

        /// <summary>
        /// Same as Process, but streams pages to a file. FileMode.Create overwrites an existing
        /// file.
        /// </summary>
        public void Process(string outputFile)
        {
            AtalaImage img; //convert the cache files to image

            //assume we will always export as Tiff
            TiffEncoder tiffEncoder = new TiffEncoder(TiffCompression.Lzw, true);

            // Not wrapped in using, so an exception in the loop leaves the file handle open.
            FileStream file = new FileStream(outputFile, FileMode.Create);

            foreach (RenderedPage rp in renderedPages)
            {
                //init variables we used in this loop
                using (MemoryStream compressedStream = new MemoryStream(rp.CacheBytes))
                {
                    img = new AtalaImage(compressedStream);
                    img = BurnAnnotations(this.Annotations, rp.PageNumber, img);
                    img.Save(file, tiffEncoder, null); //this saves a page, not a file
                    img.Dispose();
                    compressedStream.Dispose();
                }
            }
            //end of for

            file.Close();
            file.Dispose();
        } //end of method
    }
}

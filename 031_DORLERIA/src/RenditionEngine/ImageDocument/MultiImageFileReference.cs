/*
 * Renders each frame of a multi-frame TIFF into its own cache file, and counts the frames.
 * GenerateCachePages decodes frames one at a time from a read-only stream and applies any matching
 * page rotation. It then saves each frame with a JPEG or LZW TIFF encoder chosen by quality and
 * records the page's cache name, without directory, in cacheFilePaths. GeneratePageCount reads the
 * file's image list directly rather than going through the parent document.
 */
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.Codec.Tiff;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    internal class MultiImageFileReference : NativeFileReference
    {
        internal MultiImageFileReference(string path)
            : base(path)
        {
            // The imaging library's license code is set before any decoder or encoder here runs.
            AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
        }

        internal override void GenerateCachePages(string ext, int quality, int startPage, int endPage, HitHighlight[] fthits, string hhPath, RenditionBase.DocumentRotations rotatedPages)
        {
            TiffDecoder tiffDecoder;
            ImageEncoder saveEncoder;
            
            // A positive quality picks JPEG at that quality; zero or negative keeps pages as
            // LZW-compressed TIFF.
            if (quality > 0)
            {
                saveEncoder = new JpegEncoder(quality);
            }
            else
            {
                saveEncoder = new TiffEncoder(TiffCompression.Lzw);
            }

            using (Stream tiffStream = new FileStream(InputFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int targetPageNumber = this.SequenceNumber;

                tiffDecoder = new TiffDecoder();

                int pageCount = tiffDecoder.GetFrameCount(tiffStream);

                // Sized to the full frame count; slots for frames past endPage are left null.
                this.cacheFilePaths = new string[pageCount];

                for (int i = 0; i < pageCount; i++)
                {
                    //start with 0
                    int positionInFile = targetPageNumber + i;

                    // SequenceNumber + i is the frame's page in the whole document: with
                    // SequenceNumber 5 and endPage 7, frames 0 to 2 are cached and frame 3 (page
                    // 8) stops the loop.
                    if (positionInFile > endPage)
                    {
                        break;
                    }

                    string newFileName = GenerateFileName(i);

                    // An existing cache file is reused as is, so that frame is neither decoded nor
                    // rotated again.
                    if (!System.IO.File.Exists(newFileName))
                    {
                        // Rewinds so each Read starts from the beginning of the file after
                        // GetFrameCount or the previous Read moved the position.
                        tiffStream.Seek(0, System.IO.SeekOrigin.Begin);

                        AtalaImage rawImg = tiffDecoder.Read(tiffStream, i, null);

                        AtalaImage saveImg = rawImg;

                        foreach (RenditionBase.PageRotation rp in rotatedPages.PageRotations)
                        {
                            // Rotations match on this file's ID and the frame index within the
                            // file; each match is applied to rawImg, so with several matches the
                            // last one is what gets saved.
                            if (this.FileID == rp.FileID && i == rp.PageNum)
                            {
                                saveImg = rp.ApplyRotation(rawImg);
                            }
                        }

                        saveImg.Save(newFileName, saveEncoder, null);

                        saveImg.Dispose();
                    }

                    cacheFilePaths[i] = GenerateNoPathFileName(i);
                }

                tiffStream.Close();
            }
        }

        internal override int GeneratePageCount(string ext, int quality)
        {
            TiffFile tiffFile = new TiffFile();

            using (Stream tiffStream = new FileStream(InputFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                tiffFile.Read(tiffStream);

                return tiffFile.Images.Count;
            }
        }
    }
}

/*
 * Renders the pages of a PDF file into cached page images, marking full-text hits on them first.
 * GenerateCachePages calls GeneratePDFPages, which opens the document and hands it to DrawPages.
 * DrawPages walks the pages in order; for each page in the requested range it adds highlight
 * annotations for that page's hits, rasterizes the page, applies any matching rotation and saves
 * it with a JPEG or Group 4 TIFF encoder. The hit array and a running word counter are consumed
 * across pages, so pages must be visited in order. If the PDF library throws, the same request
 * goes to a plain NativeFileReference and its cache paths are adopted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using DORLERIA.RenditionEngine.RenditionBase;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    /// <summary>
    /// PDF renditions use the pdf.net wrapper to rasterize the pages of the document. The page image then
    /// goes through more processing (full text hit highlights, page rotations) and is saved with the Atalasoft lib.
    /// If the pdf.net wrapper cannot load the file, the raw NativeFileReference is used instead.
    /// 
    /// The listed image formats that are used in the class are tiff and jpeg.
    /// 
    /// Fortis requires a page count for all file types.
    /// </summary>
    [Serializable]
    class NativePDFReference : NativeFileReference
    {
        /// <summary>
        /// Calls AtalasoftLicenser when the reference is created, before any page is drawn with the
        /// Atalasoft image and encoder types.
        /// </summary>
        internal NativePDFReference(string path)
            : base(path)
        {
            AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
        }

        /// <summary>
        /// ext and hhPath are not used on the PDF path; they are passed on only when the request
        /// falls back to the plain file reference.
        /// </summary>
        internal override void GenerateCachePages(string ext, int quality, int startPage, int endPage, HitHighlight[] ftHits, string hhPath, DocumentRotations rotatedPages)
        {
            // Attempt to load the file using the pdf.net wrapper.
            // If it fails default to the raw file.
            try
            {
                GeneratePDFPages(quality, startPage, endPage, ftHits, rotatedPages);
            }
            catch (pdftron.Common.PDFNetException)
            {
                // Only a PDFNetException leads here; any other exception propagates to the caller.
                // The copy carries this reference's identity and metadata so the fallback writes
                // pages for the same file, sequence and type, and its page list is then taken over
                // as this reference's.
                NativeFileReference raw = new NativeFileReference(this.InputFilePath);
                raw.ParentDocument = this.ParentDocument;
                raw.SequenceNumber = this.SequenceNumber;
                raw.ProprietaryTypeNumber = this.ProprietaryTypeNumber;
                raw.FileID = this.FileID;
                raw.PageCount = this.PageCount;
                raw.FileLastModified = this.FileLastModified;
                raw.MimeType = this.MimeType;
                raw.TypeID = this.TypeID;

                raw.GenerateCachePages(ext, quality, startPage, endPage, ftHits, hhPath, rotatedPages);

                this.cacheFilePaths = raw.CacheFilePaths;
            }
        }

        /// <summary>
        /// Builds the visible form of a highlight: a filled, unstroked rectangle in device RGB,
        /// drawn with multiply blending so dark text under it stays readable.
        /// </summary>
        private static pdftron.SDF.Obj CreateHighlightAppearance(pdftron.PDF.PDFDoc doc, pdftron.PDF.Rect bbox, pdftron.PDF.ColorPt higlight_color)
        {
            pdftron.PDF.ElementBuilder builder = new pdftron.PDF.ElementBuilder();
            pdftron.PDF.ElementWriter writer = new pdftron.PDF.ElementWriter();
            writer.Begin(doc);
            // Add a filled rectangle to the appearance stream 
            pdftron.PDF.Element element = builder.CreateRect(bbox.x1 - 2, bbox.y1, bbox.x2 + 2, bbox.y2);
            // The rectangle is 2 units wider than the word on each side, so a word box from x 10
            // to 50 is filled from 8 to 52, with the word's own height.
            element.SetPathFill(true);
            element.SetPathStroke(false);
            pdftron.PDF.GState gstate = element.GetGState();
            gstate.SetFillColorSpace(pdftron.PDF.ColorSpace.CreateDeviceRGB());
            gstate.SetFillColor(higlight_color);
            gstate.SetBlendMode(pdftron.PDF.GState.BlendMode.e_bl_multiply);
            writer.WriteElement(element);
            pdftron.SDF.Obj appearanceStream = writer.End();
            builder.Dispose();
            writer.Dispose();
            // Set the appearance bounding box. 
            appearanceStream.PutRect("BBox", bbox.x1, bbox.y1, bbox.x2, bbox.y2);
            appearanceStream.PutName("Subtype", "Form");
            return appearanceStream;
        }

        /// <summary>
        /// The annotation's color, appearance stream and QuadPoints all come from the same
        /// rectangle.
        /// </summary>
        private static pdftron.PDF.Annot CreateHighlightAnnot(pdftron.PDF.PDFDoc doc, pdftron.PDF.Rect bbox, pdftron.PDF.ColorPt highlight_color)
        {
            pdftron.PDF.Annot annot = pdftron.PDF.Annot.Create(doc, pdftron.PDF.Annot.Type.e_Highlight, bbox);
            annot.SetColor(highlight_color);
            annot.SetAppearance(CreateHighlightAppearance(doc, bbox, highlight_color));
            // PDF_Net puts QuadPoints in clockwise order (e.g. x1,y2,x2,y2,x1,y1,x2,y1)
            pdftron.SDF.Obj Qp = annot.GetSDFObj().PutArray("QuadPoints");
            // Pushes the corners upper-left, upper-right, lower-left, lower-right, taking y2 as
            // the upper edge; for a box (10,20)-(50,32) the array is 10,32,50,32,10,20,50,20.
            Qp.PushBackNumber(bbox.x1);

            Qp.PushBackNumber(bbox.y2);
            Qp.PushBackNumber(bbox.x2);
            Qp.PushBackNumber(bbox.y2);
            Qp.PushBackNumber(bbox.x1);
            Qp.PushBackNumber(bbox.y1);
            Qp.PushBackNumber(bbox.x2);
            Qp.PushBackNumber(bbox.y1);
            return annot;
        }

        /// <summary>
        /// The HTML reference also calls this after converting its input to PDF. The finally block
        /// closes and disposes the document even when drawing throws, before a PDFNetException
        /// reaches the fallback in GenerateCachePages.
        /// </summary>
        internal void GeneratePDFPages(int quality, int startPage, int endPage, HitHighlight[] ftHits, DocumentRotations rotatedPages)
        {
            pdftron.PDF.PDFDoc doc = null;

            try
            {
                doc = new pdftron.PDF.PDFDoc(InputFilePath);
                // Must be called try before accessing any PDF document information.
                doc.InitSecurityHandler();
                DrawPages(quality, startPage, endPage, rotatedPages, doc, ftHits);
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close();
                    doc.Dispose();
                }
            }
        }

        /// <summary>
        /// One occurrence of a hit word in the page text: its place in the running word count and
        /// the box of the PDF word that contained it.
        /// </summary>
        private class PDFHit
        {
            public int WordOffset;
            public pdftron.PDF.Rect BBox;
        }

        /// <summary>
        /// ftHits is consumed in order, with hhCount kept at the first hit not yet used, so ftHits
        /// must be sorted by PageOffset; a hit listed after a hit for a later page is passed over
        /// and never highlighted.
        /// </summary>
        private void DrawPages(int quality, int startPage, int endPage, DocumentRotations rotatedPages, pdftron.PDF.PDFDoc doc, HitHighlight[] ftHits)
        {
            // The text extractor is used to parse page content.
            pdftron.PDF.TextExtractor reader = new pdftron.PDF.TextExtractor();
            int hhCount = 0;
            // Counts every word piece that is extracted and is not reset between pages. Only
            // differences between two counts on the same page are compared with differences
            // between the hits' WordOffset values, so the starting value does not change which
            // words are chosen.
            int wordOffset = 1;

            // RGB components run from 0 to 1: full red and green with half blue give a light
            // yellow.
            pdftron.PDF.ColorPt highlight_color = new pdftron.PDF.ColorPt(1, 1, 0.5);
            // Matches any character other than an ASCII letter, digit or space; each match becomes
            // a space, so "e-mail," splits into "e" and "mail", and each counts as its own word.
            Regex needsCleaning = new Regex("[^a-zA-Z0-9 ]");
            // At 200 dpi an 8.5 by 11 inch page becomes 1700 by 2200 pixels.
            double dpi = 200;
            // Rasterize PDF pages.
            pdftron.PDF.PDFDraw draw = new pdftron.PDF.PDFDraw(dpi);

            //pagenumbers in pdf are 1-based, compared to fortis cache pages being zero based
            pdftron.PDF.PageIterator itr = doc.GetPageIterator(1);
            pdftron.PDF.Page page = itr.Current();
            PageCount = doc.GetPageCount();

            Atalasoft.Imaging.Codec.ImageEncoder enc;
            // A positive quality selects JPEG at that quality. Zero or less selects Group 4 TIFF,
            // which is bilevel, and that is why such pages are converted to 1 bit per pixel before
            // saving.
            if (quality > 0)
            {
                enc = new JpegEncoder(quality);
            }
            else
            {
                enc = new TiffEncoder(TiffCompression.Group4FaxEncoding);
            }

            // The file's first page is numbered SequenceNumber when compared with startPage and
            // endPage. With SequenceNumber 5, startPage 6 and endPage 7, indexes 1 and 2 are drawn
            // and the loop stops at index 3; slots for pages that are not drawn stay null.
            int pageOffset = SequenceNumber;
            cacheFilePaths = new string[PageCount];

            // One bitmap path is reused for every page and deleted after each page is encoded.
            string tempImagePath;
            if (ParentDocument != null)
            {
                tempImagePath = ParentDocument.OutputCacheDocPath + "\\temp$$_AtalaImage.bmp";
            }
            else
            {
                tempImagePath = OutputFilePath + "\\temp$$_AtalaImage.bmp";
            }

            for (int i = 0; i < PageCount; i++)
            {
                try
                {
                    int DocPageNumber = pageOffset + i;
                    // Stops once the range is passed; pages before startPage are not drawn, but
                    // the iterator still advances past them.
                    if (DocPageNumber > endPage)
                    {
                        break;
                    }

                    if (DocPageNumber >= startPage && DocPageNumber <= endPage)
                    {
                        // Text extraction runs only while hits remain; once hhCount reaches the
                        // end, later pages are drawn without it.
                        if (ftHits != null && hhCount < ftHits.Length)
                        {
                            System.Collections.Generic.HashSet<string> wordsToHighlight = GetWords(i + 1, ftHits, hhCount);

                            reader.Begin(page);
                            Dictionary<string, List<PDFHit>> allWords = new Dictionary<string, List<PDFHit>>();
                            for (pdftron.PDF.TextExtractor.Line currentLine = reader.GetFirstLine(); currentLine.IsValid(); currentLine = currentLine.GetNextLine())
                                for (pdftron.PDF.TextExtractor.Word word = currentLine.GetFirstWord(); word.IsValid() && hhCount < ftHits.Length; word = word.GetNextWord())
                            {
                                // One PDF word may yield several pieces after scrubbing; each
                                // piece that matches a hit word records the box of the whole PDF
                                // word.
                                string scrubbedText = needsCleaning.Replace(word.GetString(), " ");

                                string[] individualWords = scrubbedText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (var modifiedString in individualWords)
                                {
                                    string s = modifiedString.ToLower();
                                    if (wordsToHighlight.Contains(s))
                                    {
                                        if (allWords.ContainsKey(s))
                                        {
                                            List<PDFHit> addMeToo = allWords[s];
                                            PDFHit current = new PDFHit();
                                            current.WordOffset = wordOffset;
                                            current.BBox = word.GetBBox();
                                            addMeToo.Add(current);
                                        }
                                        else
                                        {
                                            allWords.Add(s, new List<PDFHit> { new PDFHit() { WordOffset = wordOffset, BBox = word.GetBBox() } });
                                        }
                                    }

                                    // Every piece advances the counter, matched or not, so offsets
                                    // reflect the word distance in the text.
                                    wordOffset += 1;
                                }
                            }

                            // Takes this page's hits from hhCount onward, skips hits for earlier
                            // pages and stops at the first hit for a later page, leaving hhCount
                            // there for the next page.
                            List<HitHighlight> wordsToCheck = new List<HitHighlight>();
                            while (hhCount < ftHits.Length)
                            {
                                if (ftHits[hhCount].PageOffset == i + 1)
                                {
                                    wordsToCheck.Add(ftHits[hhCount]);
                                }
                                else if (ftHits[hhCount].PageOffset > i + 1)
                                    break;
                                hhCount++;
                            }

                            //Now we do minimization
                            if (wordsToCheck.Count > 0)
                            {
                                // The first hit on the page is the anchor. For each occurrence of
                                // the anchor word, every other hit takes the occurrence whose
                                // distance from the anchor best matches its distance in the search
                                // results, and the mismatches are summed; the anchor occurrence
                                // with the smallest sum wins, with ties going to the earlier one.
                                // If the anchor word is not in the page text, nothing on this page
                                // is highlighted.
                                string currentHit = wordsToCheck[0].HitWord.ToLower();
                                int totalMinimum = int.MaxValue;
                                List<PDFHit> usedPDFWords = null;
                                //make sure we didn't miss a word hit from the find
                                if (allWords.ContainsKey(currentHit))
                                {
                                    usedPDFWords = allWords[currentHit];
                                    List<pdftron.PDF.Rect> bestRects = null;
                                    // Example: hits cat at 100 and dog at 103; the page has cat at
                                    // 10 and 50 and dog at 13 and 60. Anchor cat@10 takes dog@13
                                    // at cost |3-3| = 0, and anchor cat@50 takes dog@60 at cost
                                    // |10-3| = 7, so the boxes of cat@10 and dog@13 are
                                    // highlighted.
                                    for (int counter = 0; counter < usedPDFWords.Count; counter += 1)
                                    {
                                        int pdfOffset = usedPDFWords[counter].WordOffset;
                                        int wtOffset = wordsToCheck[0].WordOffset;
                                        int minimized = 0;
                                        var currentRects = new List<pdftron.PDF.Rect>() { usedPDFWords[counter].BBox };
                                        for (int hitCounter = 1; hitCounter < wordsToCheck.Count; hitCounter += 1)
                                        {
                                            string nextHit = wordsToCheck[hitCounter].HitWord.ToLower();
                                            // A hit word with no occurrence in the page text adds
                                            // no cost and gets no box.
                                            if (allWords.ContainsKey(nextHit))
                                            {
                                                int minimum = int.MaxValue;
                                                pdftron.PDF.Rect nextBox = null;
                                                List<PDFHit> current = allWords[nextHit];
                                                foreach (PDFHit pdfMatch in current)
                                                {
                                                    int offset = Math.Abs(Math.Abs(pdfMatch.WordOffset - pdfOffset) - Math.Abs(wordsToCheck[hitCounter].WordOffset - wtOffset));
                                                    if (offset < minimum)
                                                    {
                                                        minimum = offset;
                                                        nextBox = pdfMatch.BBox;
                                                    }
                                                }
                                                minimized += minimum;
                                                currentRects.Add(nextBox);
                                            }
                                        }
                                        if (minimized < totalMinimum)
                                        {
                                            bestRects = currentRects;
                                            totalMinimum = minimized;
                                        }
                                    }
                                    // Annotations go onto the in-memory page before it is
                                    // rasterized below, so they show in the image; this method
                                    // never saves the document.
                                    foreach (var bbox in bestRects)
                                        page.AnnotPushBack(CreateHighlightAnnot(doc, bbox, highlight_color));
                                }
                            }
                        }

                        // An existing cache file is kept as it is; the page is not redrawn, so
                        // highlights added just above do not reach that image.
                        string fileName = GenerateFileName(i);
                        {
                            if (!File.Exists(fileName))
                            {
                                // rasterized
                                using (System.Drawing.Bitmap bmp = draw.GetBitmap(page))
                                {
                                    // The GDI+ bitmap is written to disk as BMP and loaded again
                                    // so that Atalasoft can process and encode it.
                                    using (Stream s = File.Create(tempImagePath)) bmp.Save(s, System.Drawing.Imaging.ImageFormat.Bmp);

                                    AtalaImage atalaimg = new AtalaImage(tempImagePath);
                                    AtalaImage returnimg = atalaimg;

                                    // Rotation entries index pages from zero, matching i. Each
                                    // match rotates the unrotated image, so when several entries
                                    // match, only the last result is kept.
                                    foreach (PageRotation pr in rotatedPages.PageRotations)
                                    {
                                        if (this.FileID == pr.FileID &&
                                            i == pr.PageNum)
                                        {
                                            returnimg = pr.ApplyRotation(atalaimg);
                                        }
                                    }                                    

                                    // Group 4 TIFF holds only 1-bit images, so the page is
                                    // converted when TIFF is chosen and the page is not already
                                    // bilevel. A rotated intermediate is disposed here, but the
                                    // original is kept for the disposal below.
                                    if (quality <= 0 && returnimg.PixelFormat != Atalasoft.Imaging.PixelFormat.Pixel1bppIndexed)
                                    {
                                        AtalaImage bilevel = returnimg.GetChangedPixelFormat(Atalasoft.Imaging.PixelFormat.Pixel1bppIndexed);
                                        if (returnimg != atalaimg)
                                            returnimg.Dispose();
                                        returnimg = bilevel;
                                    }

                                    returnimg.Save(fileName, enc, null);

                                    returnimg.Dispose();
                                    if (returnimg != atalaimg)
                                        atalaimg.Dispose();
                                    bmp.Dispose();
                                }
                                File.Delete(tempImagePath);
                            }
                            // The stored name has no folder and is recorded whether the page was
                            // just drawn or already cached.
                            cacheFilePaths[i] = GenerateNoPathFileName(i);
                        }
                    }

                    if (itr.HasNext())
                    {
                        itr.Next();
                    }
                    else
                    {
                        break;
                    }
                    page = itr.Current();
                }
                catch (pdftron.Common.PDFNetException)
                {
                    throw;
                }
            }

            {
                draw.Dispose();
                reader.Dispose();
            }
        }

        /// <summary>
        /// Returns the distinct lowercased hit words whose PageOffset equals page, searching from
        /// startIndex to the end of the array; an empty set matches no word.
        /// </summary>
        private System.Collections.Generic.HashSet<string> GetWords(int page, HitHighlight[] ftHits, int startIndex)
        {
            var output = new System.Collections.Generic.HashSet<string>();

            // collect the lower case hit words of the given page
            for (int j = startIndex; j < ftHits.Length; j++)
            {
                var hit = ftHits[j];
                if (hit.PageOffset == page)
                {
                    var cln = hit.HitWord.ToLower();
                    if (!output.Contains(cln))
                        output.Add(cln);
                }
            }
            return output;
        }

        /// <summary>
        /// Compares MimeType exactly, for example "image/jpeg", with each installed GDI+ encoder;
        /// returns null when none matches.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            System.Drawing.Imaging.ImageCodecInfo[] encoders;
            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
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
            // Opens the file only to read its page count. Unlike DrawPages it does not store the
            // count in PageCount and does not use ext or quality. A file the PDF library cannot
            // open throws here, because this method has no fallback.
            int pageCount = 0;
            pdftron.PDF.PDFDoc doc = new pdftron.PDF.PDFDoc(InputFilePath);
            // Must be called try before accessing any PDF document information.
            doc.InitSecurityHandler();
            pageCount = doc.GetPageCount();
            if (doc != null)
            {
                doc.Close();
            }
            return pageCount;
        }
    }
}

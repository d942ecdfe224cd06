using System;
using System.IO;
using System.Drawing.Imaging;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using LogManager = DORLERIA.Fortis.LogManager;
using DORLERIA.RenditionEngine.RenditionBase;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    /// <summary>
    /// This class converts HTML files to PDF with the EvoPdf library and then
    /// renders the PDF pages the same way as NativePDFReference.
    /// 
    /// Fortis requires a page count for all file types.
    /// </summary>
    [Serializable]
    class NativeHTMLReference : NativePDFReference
    {
        internal NativeHTMLReference(string path)
            : base(path)
        {
        }

        /// <summary>
        /// Converts the HTML to a PDF in a new GUID-named folder under the configured cache path,
        /// then renders that PDF. InputFilePath is repointed to the PDF, so later calls render the
        /// PDF directly.
        /// </summary>
        internal override void GenerateCachePages(string ext, int quality, int startPage, int endPage, HitHighlight[] ftHits, string hhPath, DocumentRotations rotatedPages)
        {
            EvoPdf.HtmlToPdf.PdfConverter pdfConverter = new EvoPdf.HtmlToPdf.PdfConverter();
            pdfConverter.LicenseKey = "YOUR-EVOPDF-LICENSE-KEY";
            pdfConverter.NavigationTimeout = 120;
            pdfConverter.PdfDocumentOptions.PdfPageSize = EvoPdf.HtmlToPdf.PdfPageSize.A4;
            pdfConverter.PdfSecurityOptions.CanPrint = true;
            pdfConverter.PdfDocumentOptions.LeftMargin = 5;
            pdfConverter.PdfDocumentOptions.RightMargin = 5;
            try
            {

                if (this.InputFilePath.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    this.GeneratePDFPages(quality, startPage, endPage, ftHits, rotatedPages);
                    return;
                }

                // The whole file is read as one string, so relative links resolve without any base
                // URL.
                StreamReader sr = new StreamReader(this.InputFilePath);
                string inputfileContents = sr.ReadToEnd();
                sr.Close();

                string outputpath = Fortis.ConfigurationManager.Item(Fortis.FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, Fortis.FortisConstants.CONFIG_KEY_IMAGE_CACHEPATH).ToString();
                if (!outputpath.EndsWith("\\"))
                    outputpath += "\\";

                if (!Directory.Exists(outputpath))
                    Directory.CreateDirectory(outputpath);

                string cacheid = System.Guid.NewGuid().ToString() + "\\";
                outputpath += "RenderedOutput\\";
                if (!Directory.Exists(outputpath))
                    Directory.CreateDirectory(outputpath);
                outputpath += cacheid;

                if (!Directory.Exists(outputpath))
                    Directory.CreateDirectory(outputpath);
                string outputfile = System.IO.Path.Combine(outputpath, Guid.NewGuid() + ".pdf");

                pdfConverter.SavePdfFromHtmlStringToFile(inputfileContents, outputfile);

                this.InputFilePath = outputfile;

                // The page count is read only when it has not been set yet.
                if (this.PageCount == 0)
                {
                    pdftron.PDF.PDFDoc doc = new pdftron.PDF.PDFDoc(this.InputFilePath);
                    if (doc != null)
                    {
                        doc.InitSecurityHandler();
                        this.PageCount = doc.GetPageCount();
                        doc.Close();
                    }
                }

                this.GeneratePDFPages(quality, startPage, endPage, ftHits, rotatedPages);
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
                throw;
            }
        }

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
            this.ParentDocument.StartPageNumber = 1;
            this.ParentDocument.EndPageNumber = int.MaxValue;
            this.ParentDocument.ConvertAndStoreCachePages(this);
            this.ParentDocument.SerializeFileTimestamp(this.FileID, this.SequenceNumber, quality, this.FileLastModified, this.TypeID);
            return this.PageCount;
        }

    }
}

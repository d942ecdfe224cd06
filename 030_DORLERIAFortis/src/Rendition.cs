namespace DORLERIA.Fortis
{
    /// <summary>
    /// The formats the rendition engine renders and exports pages in. A page that no exporter
    /// marks (the TIFF and PDF exporters) keeps the first, Tif: its cached image.
    /// </summary>
    public enum RenditionFormat
    {
        Tif,
        Unknown,
        Native,
        native,
        OriginalFormat,
        Thumb,
        GIF,
        JPG,
        JPEG,
        MultPageTiff,
        Tiff_Exploded_With_Annotations,
        PDF,
        MultPagePDF,
        PDF_With_Annotations
    }

    /// <summary>
    /// The thumbnail sizes of the rendition engine.
    /// </summary>
    public enum ThumbnailSize
    {
        Small,
        New,
        Large
    }

    /// <summary>
    /// How an image is fitted on a PDF page.
    /// </summary>
    public enum PDFPageFitOptions
    {
        ShrinkToFit
    }

    /// <summary>
    /// Which pages an export covers.
    /// </summary>
    public enum ImageRequestType
    {
        FullFile,
        PageFiles,
        Pages,
        PageRange,
        PageArray
    }

    /// <summary>
    /// A request to export a document's pages in a format. The PDF page defaults are US Letter
    /// in portrait at 96 DPI without margin.
    /// </summary>
    public class ImageOperationRequest
    {
        public RenditionFormat format;
        public ImageRequestType ImageRequestOtion;
        public int RangeStartPage;
        public int RangeEndPage;
        public int[] PageArray;
        public int Quality;
        public bool ExplodedExport;
        public bool PDFLandscape;
        public float PDFPaperHeightInches = 11;
        public float PDFPaperWidthInches = 8.5F;
        public float PDFPaperMarginInches;
        public int PDFResolutionDPI = 96;
        public PDFPageFitOptions PDFPageFitOption = PDFPageFitOptions.ShrinkToFit;
    }

    /// <summary>
    /// The result of an export: the document's bytes or, for an exploded export, one result per
    /// page with its page number.
    /// </summary>
    public class ImageOperationResponse
    {
        // The request this response answers.
        private ImageOperationRequest request;

        public int pageCount;
        public string mimeType;
        public byte[] DocumentExportResult;
        public object[] ExplodedPagesResult;
        public int[] ExplodedPageNumbers;

        public ImageOperationResponse(ImageOperationRequest request)
        {
            this.request = request;
        }
    }

    /// <summary>
    /// Barcode types of the recognition engine, by the names the capture settings store.
    /// </summary>
    public enum BarCodesType
    {
        BT_Autodetect = 0x3fff
    }
}

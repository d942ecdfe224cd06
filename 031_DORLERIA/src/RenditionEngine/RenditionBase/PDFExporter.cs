using System;
using System.IO;
using DORLERIA.Fortis;

namespace DORLERIA.RenditionEngine.RenditionBase
{
    /// <summary>
    /// Class that creates a PDF that contains the pages in the ImageDocument being exported.
    /// </summary>
    public class PDFExporter : ExportFormatter
	{
        /// <summary>
		/// Height of a target PDF document.
		/// </summary>
		protected float pdfPaperHeightInches;

		/// <summary>
		/// Width of a target PDF document.
		/// </summary>
		protected float pdfPaperWidthInches;

		/// <summary>
		/// Margin of a target PDF document.
		/// </summary>
		protected float pdfPaperMarginInches;

		/// <summary>
		/// PDF resolution in DPI.
		/// </summary>
		protected int pdfResolutionDPI;

		/// <summary>
		/// If true, a target PDF document will be in landscape mode
		/// </summary>
		protected bool pdfLandscape;

		/// <summary>
		/// How will a source image fit in a target PDF document.
		/// </summary>
		protected PDFPageFitOptions pdfPageFitOption;

		/// <summary>
		/// Initializes an object of the PDFExporter class.
		/// </summary>
		public PDFExporter() : base()
		{
			// The defaults are US Letter in portrait at 96 DPI, and the margin stays zero.
			PDFLandscape = false;
			pdfResolutionDPI = 96;
			pdfPaperHeightInches = 11;
			pdfPaperWidthInches = 8.5F;
			pdfPageFitOption = PDFPageFitOptions.ShrinkToFit;
		}

		/// <summary>
		/// Gets the MIME-encoded type.
		/// </summary>
		/// <returns></returns>
		public override string MimeType()
		{
			return @"application/pdf";
		}

		/// <summary>
		/// Returns the longer paper side in pixels for portrait and the shorter for landscape. For
		/// example, 8.5x11 inches at 96 DPI gives 1056 or 816. The casts truncate fractional
		/// pixels.
		/// </summary>
		protected int getHeight()
		{
			int portraitHeight = (int)(this.pdfPaperWidthInches * this.pdfResolutionDPI);
			int landscapeHeight = (int)(this.pdfPaperHeightInches * this.pdfResolutionDPI);
			int height = landscapeHeight;

			if (this.PDFLandscape)
			{
				//Then width is greater than height
				if (landscapeHeight > portraitHeight)
				{
					//Flip them
					height = portraitHeight;
				}
			}
			else
			{
				//then height should be greater than width;
				if (landscapeHeight < portraitHeight)
				{
					//Flip them
					height = portraitHeight;
				}
			}
			return height;
		}

		/// <summary>
		/// Mirrors getHeight, so 8.5x11 inches at 96 DPI gives 816 in portrait and 1056 in
		/// landscape.
		/// </summary>
		protected int getWidth()
		{
			int portraitWidth = (int)(this.pdfPaperWidthInches * this.pdfResolutionDPI);
			int landscapeWidth = (int)(this.pdfPaperHeightInches * this.pdfResolutionDPI);
			int width = portraitWidth;

			if (this.PDFLandscape)
			{
				//Then width is greater than height
				if (portraitWidth < landscapeWidth)
				{
					//Flip them
					width = landscapeWidth;
				}
			}
			else
			{
				//then height should be greater than width;
				if (portraitWidth > landscapeWidth)
				{
					//Flip them
					width = landscapeWidth;
				}
			}
			return width;
		}

        public float PDFPaperHeightInches
		{
			get
			{
				return pdfPaperHeightInches;
			}
			set
			{
				pdfPaperHeightInches = value;
			}
		}
		public float PDFPaperWidthInches
		{
			get
			{
				return pdfPaperWidthInches;
			}
			set
			{
				pdfPaperWidthInches = value;
			}
		}
		public float PDFMarginInches
		{
			get
			{
				return pdfPaperMarginInches;
			}
			set
			{
				pdfPaperMarginInches = value;
			}
		}
		public int PDFResolutionDPI
		{
			get
			{
				return pdfResolutionDPI;
			}
			set
			{
				pdfResolutionDPI = value;
			}
		}
		public bool PDFLandscape
		{
			get
			{
				return pdfLandscape;
			}
			set
			{
				pdfLandscape = value;
			}
		}
		public PDFPageFitOptions PDFPageFitOption
		{
			get
			{
				return pdfPageFitOption;
			}
			set
			{
				pdfPageFitOption = value;
			}
		}

        /// <summary>
        /// Creates a PDF file from rendered snippets.
        /// </summary>
        public override void Process() {
            // Documents under 50 pages are first saved linearized. Any exception reruns the whole
            // build into a fresh document and saves it incrementally; larger documents always go
            // straight to the incremental save.
            if (this.PageCount < 50)
                try {
                    this.Process(pdftron.SDF.SDFDoc.SaveOptions.e_linearized);
                } catch (Exception) {
                    this.Process(pdftron.SDF.SDFDoc.SaveOptions.e_incremental);
                }
            else
                this.Process(pdftron.SDF.SDFDoc.SaveOptions.e_incremental);
        }

        private void Process(pdftron.SDF.SDFDoc.SaveOptions option) {
            using (pdftron.PDF.PDFDoc doc = new pdftron.PDF.PDFDoc())
            using (pdftron.PDF.ElementBuilder element_builder = new pdftron.PDF.ElementBuilder())
            using (pdftron.PDF.ElementWriter element_writer = new pdftron.PDF.ElementWriter()) {
                foreach (DORLERIA.RenditionEngine.ImageDocument.RenderedPage page in this.renderedPages)
                using (System.IO.MemoryStream imgdata = new MemoryStream(page.CacheBytes))
                using (Atalasoft.Imaging.AtalaImage aiImage = this.BurnAnnotations(this.Annotations, page.PageNumber, new Atalasoft.Imaging.AtalaImage(imgdata))) {
                    System.Drawing.Bitmap bmpImage;
                    // A 1-bit image with no annotations gets its bitmap from the cached page
                    // bytes; every other page uses the Atalasoft image with annotations burned in.
                    if (aiImage.PixelFormat == Atalasoft.Imaging.PixelFormat.Pixel1bppIndexed && (this.Annotations == null || this.Annotations.Length == 0))
                        bmpImage = new System.Drawing.Bitmap(new MemoryStream(page.CacheBytes));
                    else
                        bmpImage = aiImage.ToBitmap();

                    // create the page with the pixel size of the document, converting pixels to PDF point size
                    pdftron.PDF.Page sdkPage = doc.PageCreate(new pdftron.PDF.Rect(0, 0, aiImage.Width / aiImage.Resolution.X * 72.0, aiImage.Height / aiImage.Resolution.Y * 72.0));

                    // begin writing content to the page
                    element_writer.Begin(sdkPage);

                    // create a new pdftron image, stretched full paper width, and keeping aspect ratio
                    pdftron.PDF.Image sdkImage = pdftron.PDF.Image.Create(doc.GetSDFDoc(), bmpImage);
                    // The image is scaled to the full page width, with its height set by the
                    // bitmap's aspect ratio. For example, 2550x3300 pixels at 300 DPI gives a
                    // 612x792 point page and an image of 612 by 612*3300/2550 = 792 points. It
                    // fills the page exactly only when the X and Y resolutions are equal.
                    pdftron.PDF.Element sdkElement = element_builder.CreateImage(sdkImage, new pdftron.Common.Matrix2D(sdkPage.GetPageWidth(), 0.0, 0.0, sdkPage.GetPageWidth() * bmpImage.Height / bmpImage.Width, 0.0, 0.0));

                    // write and push page into PDF
                    element_writer.WritePlacedElement(sdkElement);
                    element_writer.End();
                    // The page is appended only after End, so its content stream is complete when
                    // it joins the document.
                    doc.PagePushBack(sdkPage);
                    bmpImage.Dispose();

                    aiImage.Dispose();
                }
                // The one-byte array is only a starting value, because Save replaces both the
                // buffer and the size through ref.
                this.fileBytes = new byte[1];
                int size = 1;
                doc.Save(ref fileBytes, ref size, option);
                doc.Close();
            }
            return;
        }
	}
}

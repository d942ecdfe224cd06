/*
 * Base for exporters that combine rendered pages into one output file and burn annotations into
 * the page images. Pages are queued with AddPagex or AddRenderedPage, and both raise PageCount. A
 * subclass's Process then builds fileBytes, and Reset empties the state for another export.
 * BurnAnnotations finds a page's annotations, deserializes each from XMP bytes and draws it with
 * the renderer registered for its class in the static constructor.
 */
using System;
using System.Collections;
using DORLERIA.RenditionEngine.ImageDocument;
using System.Drawing;
using System.IO;
using Atalasoft.Imaging;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Annotate;
using Atalasoft.Annotate.UI;
using Atalasoft.Annotate.Renderer;
using DORLERIA.FortisBlue.Annotations.AnnotationClasses;
using Atalasoft.Annotate.Formatters;

namespace DORLERIA.RenditionEngine.RenditionBase
{
    public abstract class ExportFormatter
    {
        protected bool exportIsExploded;
        protected int pageCount;
        protected DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] annotations;
        protected ArrayList pagePaths;
        protected ArrayList renderedPages;
        protected int quality;
        protected byte[] fileBytes;

        public abstract void Process();
        public abstract string MimeType();

        /// <summary>
        /// Runs once, before the first use of any exporter, mapping each annotation class to a
        /// rendering engine; Highlight, Rectangle and Redaction all draw with the rectangle engine.
        /// </summary>
        static ExportFormatter()
        {
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Ellipse), new Atalasoft.Annotate.Renderer.EllipseRenderingEngine());
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Highlight), new Atalasoft.Annotate.Renderer.RectangleRenderingEngine());
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Image), new Atalasoft.Annotate.Renderer.ReferencedImageRenderingEngine());
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.FreeHand), new Atalasoft.Annotate.Renderer.FreehandRenderingEngine());
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Line), new Atalasoft.Annotate.Renderer.LineRenderingEngine());
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle), new Atalasoft.Annotate.Renderer.RectangleRenderingEngine());
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Redaction), new Atalasoft.Annotate.Renderer.RectangleRenderingEngine());
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.TextData), new Atalasoft.Annotate.Renderer.TextAnnotationRenderingEngine());
            Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Stamp), new Atalasoft.Annotate.Renderer.RubberStampRenderingEngine());
        }
              
        /// <summary>
        /// Both lists start with room for 256 pages and grow past that as needed.
        /// </summary>
        public ExportFormatter()
        {
            fileBytes = null;
            pagePaths = new ArrayList(256);
            renderedPages = new ArrayList(256);
            pageCount = 0;
        }

        /// <summary>
        /// renderedPages is cleared here along with pagePaths, so the next export starts empty
        /// with pageCount at 0.
        /// </summary>
        public void Reset()
        {
            fileBytes = null;
            pageCount = 0;
            pagePaths = new ArrayList(256);
            renderedPages = new ArrayList(256);
        }

        /// <summary>
        /// Both add methods raise the same pageCount, so PageCount is the total across pagePaths
        /// and renderedPages.
        /// </summary>
        public virtual void AddPagex(string pagePath)
        {
            pagePaths.Add(pagePath);
            pageCount++;
        }

        public virtual void AddRenderedPage(RenderedPage rp)
        {
            renderedPages.Add(rp);
            pageCount++;
        }

        /// <summary>
        /// Returns the first entry whose Page equals pageNumber, or null when none matches; the
        /// null test is on the Annotations property, while the search runs over the array passed
        /// in.
        /// </summary>
        private DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations findPageAnnotations(DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] pageAnnotationsArray, int pageNumber)
        {
            if (this.Annotations != null)
            {
                foreach (DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations pa in pageAnnotationsArray)
                {
                    if (pa.Page == pageNumber)
                    {
                        return pa;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the input image unchanged when there is nothing to burn. Otherwise the result
        /// may be a new 32bpp copy; the input is then disposed here, and the caller must dispose
        /// the copy.
        /// </summary>
        public AtalaImage BurnAnnotations(DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] pageAnnotationsArray, int pageNumber, AtalaImage image)
        {
            AtalaImage resultImage = image;

            // Nothing is drawn for a null image or a null or empty array; the page lookup below
            // searches the Annotations property.
            if (resultImage != null && pageAnnotationsArray != null && pageAnnotationsArray.Length > 0)
            {
                DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations pa = findPageAnnotations(this.Annotations, pageNumber);

                if (pa != null && pa.Annotations != null && pa.Annotations.Length > 0)
                {
                    //set up the rendering engine
                    DORLERIA.FortisBlue.Server.DataContracts.Annotation[] anns = pa.Annotations;

                    // Formats other than 24bpp BGR and 32bpp BGRA are converted to a 32bpp BGRA
                    // copy, and drawing happens on that copy.
                    if (resultImage.PixelFormat != PixelFormat.Pixel24bppBgr && resultImage.PixelFormat != PixelFormat.Pixel32bppBgra)
                    {
                        ChangePixelFormatCommand cpfCommand;
                        cpfCommand = new ChangePixelFormatCommand(PixelFormat.Pixel32bppBgra);
                        resultImage = cpfCommand.Apply(image).Image;
                    }

                    // Draws at scale 1 in pixel units, using the original image's resolution.
                    RenderEnvironment renderEnvironment = new RenderEnvironment(RenderDevice.Image, resultImage.GetGraphics(), new PointF(1f, 1f), AnnotationUnit.Pixel, null, new PointF((float)image.Resolution.X, (float)image.Resolution.Y));
                    
                    //burn each annotation into the image
                    foreach (DORLERIA.FortisBlue.Server.DataContracts.Annotation ann in anns)
                    {
                        XmpFormatter formatter = new XmpFormatter();
                        object data = null;

                        // Each annotation's Data bytes are deserialized with the XMP formatter; a
                        // null result or one that is not AnnotationData throws a localized
                        // exception, ending the burn for the page.
                        using (MemoryStream annStream = new MemoryStream(ann.Data))
                        {
                            data = formatter.Deserialize(annStream);
                        }

                        if (data == null)
                        {
                            throw new Exception(Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("AnnotationDeserializeNullReturn"));
                        }

                        AnnotationData ad = data as AnnotationData;
                        if (ad == null)
                        {
                            throw new Exception(Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("AnnotationInvalidType"));
                        }

                            AnnotationUIFactoryCollection fac = new AnnotationUIFactoryCollection();

                            //for rendering we can go straight to the rendering engine
                            IAnnotationRenderer renderer = AnnotationRenderers.Get(ad.GetType());
                            // The renderer is looked up by the annotation's runtime type in the
                            // registry filled by the static constructor.
                            renderer.RenderAnnotation(ad, renderEnvironment);
                    }// end of foreach

                    if (resultImage != image)
                        image.Dispose();
                }// end of checking Annotations
            }// end of checking if image is valid

            return resultImage; //well always return a image
        } // end of method

        #region properties
        public bool ExportIsExploded
        {
            get { return this.exportIsExploded; }
            set { this.exportIsExploded = value; }
        }

        /// <summary>
        /// Read-only; only the add methods and Reset change it.
        /// </summary>
        public int PageCount
        {
            get { return this.pageCount; }
        }

        public DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] Annotations
        {
            get
            {
                return this.annotations;
            }
            set
            {
                this.annotations = value;
            }

        }

        public ArrayList RenderedPages
        {
            get { return renderedPages; }
        }

        public int Quality
        {
            get { return quality; }
            set { quality = value; }
        }
        #endregion

        /// <summary>
        /// Null until a subclass's Process fills it, and again after Reset.
        /// </summary>
        public virtual byte[] FileBytes
        {
            get { return fileBytes; }
        }
    }
}

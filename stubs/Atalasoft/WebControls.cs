// Stand-in for Atalasoft.Imaging.WebControls (dotImage web controls): the image viewer, annotation
// viewer and thumbnail viewer that the browser client (035) places on its pages. Plain server
// controls: the viewer renders the page image it has open (with its annotations drawn on it) as an
// inline PNG and keeps its annotations across postbacks; the thumbnail viewer renders the pages as
// small images that post back a selection. There is no client-side script API and no interactive
// editing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Atalasoft.Annotate;
using Atalasoft.Annotate.Formatters;
using Atalasoft.Annotate.Renderer;
using Atalasoft.Annotate.UI;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.ImageProcessing;

namespace Atalasoft.Imaging.WebControls
{
    /// <summary>Marks the page methods that the viewer's client script calls back.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RemoteInvokableAttribute : Attribute
    {
    }

    public enum AutoZoomMode
    {
        None,
        BestFit,
        BestFitShrinkOnly,
        FitToWidth,
        FitToHeight
    }

    public enum VisibilityStyle
    {
        Show,
        Hide
    }

    public class Selection
    {
        private System.Drawing.Rectangle _rectangle;
        private VisibilityStyle _visibility = VisibilityStyle.Show;

        public System.Drawing.Rectangle Rectangle
        {
            get { return _rectangle; }
            set { _rectangle = value; }
        }

        public VisibilityStyle Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }
    }

    public delegate void ThumbnailImageCreatedEventHandler(object sender, EventArgs e);

    /// <summary>Shows one page of an image file (ImageUrl, CurrentPage), scaled by AutoZoom.</summary>
    public class WebImageViewer : WebControl
    {
        private AtalaImage _image;
        private Selection _selection = new Selection();

        public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } }

        /// <summary>The 1-based page of the file shown.</summary>
        public int CurrentPage { get { return ViewState["CurrentPage"] == null ? 1 : (int)ViewState["CurrentPage"]; } }

        public AutoZoomMode AutoZoom
        {
            get { return ViewState["AutoZoom"] == null ? AutoZoomMode.BestFit : (AutoZoomMode)ViewState["AutoZoom"]; }
            set { ViewState["AutoZoom"] = value; }
        }

        public string TitleBar
        {
            get { return (string)ViewState["TitleBar"] ?? ""; }
            set { ViewState["TitleBar"] = value; }
        }

        public Selection Selection { get { return _selection; } }

        /// <summary>The page shown, read from the file on first use; null when nothing is open.</summary>
        public AtalaImage Image
        {
            get
            {
                if (_image == null && ImageUrl != "")
                    _image = new AtalaImage(Page.MapPath(ImageUrl), CurrentPage - 1);
                return _image;
            }
        }

        /// <summary>The annotation layer that belongs to the page shown (0-based).</summary>
        internal int LayerIndex
        {
            get { return ViewState["LayerIndex"] == null ? CurrentPage - 1 : (int)ViewState["LayerIndex"]; }
            set { ViewState["LayerIndex"] = value; }
        }

        public void OpenUrl(string url)
        {
            OpenUrl(url, 0);
        }

        public void OpenUrl(string url, int frameIndex)
        {
            ViewState["ImageUrl"] = url;
            ViewState["CurrentPage"] = frameIndex + 1;
            _image = null;
        }

        /// <summary>Runs the command on the page shown; the viewer then shows the result.</summary>
        public void ApplyCommand(ImageCommand command)
        {
            _image = command.Apply(Image).Image;
        }

        protected virtual void Draw(Graphics g)
        {
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (TitleBar != "")
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(TitleBar);
                writer.RenderEndTag();
            }
            if (Image == null)
                return;
            string png;
            using (Bitmap page = Pixels.Copy(Image.Bitmap))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(page))
                    Draw(g);
                page.Save(ms, ImageFormat.Png);
                png = Convert.ToBase64String(ms.ToArray());
            }
            switch (AutoZoom)
            {
                case AutoZoomMode.BestFit: writer.AddStyleAttribute("width", "100%"); writer.AddStyleAttribute("height", "100%"); writer.AddStyleAttribute("object-fit", "contain"); break;
                case AutoZoomMode.BestFitShrinkOnly: writer.AddStyleAttribute("max-width", "100%"); writer.AddStyleAttribute("max-height", "100%"); break;
                case AutoZoomMode.FitToWidth: writer.AddStyleAttribute("width", "100%"); break;
                case AutoZoomMode.FitToHeight: writer.AddStyleAttribute("height", "100%"); break;
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/png;base64," + png);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
    }

    /// <summary>
    /// Shows the pages of a document (OpenUrl: a folder and its page files) as thumbnails; a click on
    /// one selects it and opens that page in the viewer named by ViewerID.
    /// </summary>
    public class WebThumbnailViewer : WebControl, IPostBackEventHandler
    {
        public event EventHandler SelectedIndexChanged;
        public event ThumbnailImageCreatedEventHandler StreamThumbnailImage;

        public string Caption
        {
            get { return (string)ViewState["Caption"] ?? ""; }
            set { ViewState["Caption"] = value; }
        }

        public bool AllowDragDrop
        {
            get { return ViewState["AllowDragDrop"] != null && (bool)ViewState["AllowDragDrop"]; }
            set { ViewState["AllowDragDrop"] = value; }
        }

        public bool AllowMultiSelect
        {
            get { return ViewState["AllowMultiSelect"] != null && (bool)ViewState["AllowMultiSelect"]; }
            set { ViewState["AllowMultiSelect"] = value; }
        }

        public Size ThumbSize
        {
            get { return ViewState["ThumbSize"] == null ? new Size(100, 100) : (Size)ViewState["ThumbSize"]; }
            set { ViewState["ThumbSize"] = value; }
        }

        /// <summary>ClientID of the viewer that shows the selected page.</summary>
        public string ViewerID
        {
            get { return (string)ViewState["ViewerID"] ?? ""; }
            set { ViewState["ViewerID"] = value; }
        }

        public int SelectedIndex
        {
            get { return ViewState["SelectedIndex"] == null ? -1 : (int)ViewState["SelectedIndex"]; }
            set { ViewState["SelectedIndex"] = value; }
        }

        private string[] Files { get { return (string[])ViewState["Files"] ?? new string[0]; } }

        public void OpenUrl(string path, string[] files)
        {
            ViewState["Path"] = path;
            ViewState["Files"] = files;
        }

        private string PageUrl(int index)
        {
            return (string)ViewState["Path"] + "/" + Files[index];
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            SelectedIndex = int.Parse(eventArgument);
            WebImageViewer viewer = FindViewer(Page);
            if (viewer != null)
            {
                viewer.OpenUrl(PageUrl(SelectedIndex));
                viewer.LayerIndex = SelectedIndex;
            }
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }

        private WebImageViewer FindViewer(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is WebImageViewer && c.ClientID == ViewerID)
                    return (WebImageViewer)c;
                WebImageViewer found = FindViewer(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.WriteEncodedText(Caption);
            writer.RenderEndTag();
            if (StreamThumbnailImage != null && Files.Length > 0)
                StreamThumbnailImage(this, EventArgs.Empty);
            for (int i = 0; i < Files.Length; i++)
            {
                string png;
                using (AtalaImage page = new AtalaImage(Page.MapPath(PageUrl(i))))
                using (AtalaImage thumb = new Thumbnail(ThumbSize).Create(page))
                using (MemoryStream ms = new MemoryStream())
                {
                    thumb.Bitmap.Save(ms, ImageFormat.Png);
                    png = Convert.ToBase64String(ms.ToArray());
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString()));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                if (i == SelectedIndex)
                    writer.AddStyleAttribute("border", "2px solid #316AC5");
                writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/png;base64," + png);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }
    }
}

namespace Atalasoft.Imaging.WebControls.Annotations
{
    public class AnnotationCreatedEventArgs : EventArgs
    {
        private AnnotationData _annotationData;

        public AnnotationCreatedEventArgs(AnnotationData annotationData)
        {
            _annotationData = annotationData;
        }

        public AnnotationData AnnotationData { get { return _annotationData; } }
    }

    public delegate void AnnotationCreatedEventHandler(object sender, AnnotationCreatedEventArgs e);

    /// <summary>The annotations of a viewer: one layer per page, and the annotations new ones copy.</summary>
    public class WebAnnotationController
    {
        private WebAnnotationViewer _viewer;
        private List<LayerAnnotation> _layers = new List<LayerAnnotation>();
        private List<AnnotationData> _defaultAnnotations = new List<AnnotationData>();
        private AnnotationUIFactoryCollection _factories = new AnnotationUIFactoryCollection();

        internal WebAnnotationController(WebAnnotationViewer viewer)
        {
            _viewer = viewer;
        }

        public List<LayerAnnotation> Layers { get { return _layers; } }
        public List<AnnotationData> DefaultAnnotations { get { return _defaultAnnotations; } }
        public AnnotationUIFactoryCollection Factories { get { return _factories; } }

        /// <summary>The layer of the page shown; made when the page has none yet.</summary>
        public LayerAnnotation CurrentLayer
        {
            get
            {
                while (_layers.Count <= _viewer.LayerIndex)
                    _layers.Add(new LayerAnnotation());
                return _layers[_viewer.LayerIndex];
            }
        }

        /// <summary>The index-th annotation of a layer (the stand-in has no groups: groupIndex is -1).</summary>
        public AnnotationUI GetAnnotation(int layerIndex, int groupIndex, int index)
        {
            return _layers[layerIndex].Items[index];
        }
    }

    /// <summary>An image viewer that draws the annotations of the page shown over it.</summary>
    public class WebAnnotationViewer : WebImageViewer
    {
        private WebAnnotationController _annotations;

        /// <summary>Raised for an annotation the user draws; the stand-in has no drawing on the client.</summary>
        public event AnnotationCreatedEventHandler AnnotationCreated;

        public WebAnnotationViewer()
        {
            _annotations = new WebAnnotationController(this);
        }

        public WebAnnotationController Annotations { get { return _annotations; } }

        public void ClearAnnotations()
        {
            foreach (LayerAnnotation layer in _annotations.Layers)
                layer.Items.Clear();
        }

        /// <summary>The annotations are drawn when the viewer renders, so there is nothing to send ahead.</summary>
        public void UpdateAnnotations()
        {
        }

        /// <summary>
        /// The annotations stay with the page across postbacks: each layer as its visibility and its
        /// annotations' data in the XMP form of the annotation formatter.
        /// </summary>
        protected override object SaveViewState()
        {
            List<object> layers = new List<object>();
            foreach (LayerAnnotation layer in _annotations.Layers)
            {
                List<string> items = new List<string>();
                foreach (AnnotationUI item in layer.Items)
                    using (MemoryStream ms = new MemoryStream())
                    {
                        new XmpFormatter().Serialize(ms, item.Data);
                        items.Add(Encoding.UTF8.GetString(ms.ToArray()));
                    }
                layers.Add(new Pair(layer.Visible, items.ToArray()));
            }
            return new Pair(base.SaveViewState(), layers.ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            _annotations.Layers.Clear();
            foreach (Pair saved in (object[])state.Second)
            {
                LayerAnnotation layer = new LayerAnnotation();
                layer.Visible = (bool)saved.First;
                foreach (string item in (string[])saved.Second)
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(item)))
                        layer.Items.Add(_annotations.Factories.GetAnnotationFromData((AnnotationData)new XmpFormatter().Deserialize(ms)));
                _annotations.Layers.Add(layer);
            }
        }

        protected override void Draw(Graphics g)
        {
            if (LayerIndex >= _annotations.Layers.Count || !_annotations.Layers[LayerIndex].Visible)
                return;
            RenderEnvironment environment = new RenderEnvironment(RenderDevice.Display, g, new PointF(1f, 1f), AnnotationUnit.Pixel, null,
                new PointF((float)Image.Resolution.X, (float)Image.Resolution.Y));
            foreach (AnnotationUI annotation in _annotations.Layers[LayerIndex].Items)
            {
                IAnnotationRenderer renderer = AnnotationRenderers.Get(annotation.Data.GetType());
                if (renderer != null)
                    renderer.RenderAnnotation(annotation.Data, environment);
            }
        }
    }
}

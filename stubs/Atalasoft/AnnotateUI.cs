// Stand-in for Atalasoft.Annotate.UI (DotAnnotate): the annotation objects that a viewer holds, page
// by page in layers. Each wraps its annotation data; the viewer draws them with the rendering engines.
using System.Collections.ObjectModel;
using System.Drawing;

namespace Atalasoft.Annotate.UI
{
    public class AnnotationUI
    {
        private AnnotationData _data;
        internal AnnotationUICollection Owner;

        public AnnotationUI(AnnotationData data)
        {
            _data = data;
        }

        public AnnotationData Data { get { return _data; } }

        public PointF Location
        {
            get { return _data.Location; }
            set { _data.Location = value; }
        }

        public SizeF Size
        {
            get { return _data.Size; }
            set { _data.Size = value; }
        }

        public bool Visible
        {
            get { return _data.Visible; }
            set { _data.Visible = value; }
        }

        public string Name
        {
            get { return _data.Name; }
            set { _data.Name = value; }
        }

        /// <summary>Takes the annotation out of its layer.</summary>
        public void Remove()
        {
            if (Owner != null)
                Owner.Remove(this);
        }
    }

    public class RectangleAnnotation : AnnotationUI
    {
        public RectangleAnnotation(RectangleData data) : base(data) { }
    }

    public class EllipseAnnotation : AnnotationUI
    {
        public EllipseAnnotation(EllipseData data) : base(data) { }
    }

    public class FreehandAnnotation : AnnotationUI
    {
        public FreehandAnnotation(FreehandData data) : base(data) { }
    }

    public class TextAnnotation : AnnotationUI
    {
        public TextAnnotation(TextData data) : base(data) { }
    }

    public class ReferencedImageAnnotation : AnnotationUI
    {
        public ReferencedImageAnnotation(ReferencedImageData data) : base(data) { }

        public string FileName
        {
            get { return ((ReferencedImageData)Data).FileName; }
            set { ((ReferencedImageData)Data).FileName = value; }
        }
    }

    public class AnnotationUICollection : Collection<AnnotationUI>
    {
        protected override void InsertItem(int index, AnnotationUI item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
        }

        protected override void SetItem(int index, AnnotationUI item)
        {
            this[index].Owner = null;
            base.SetItem(index, item);
            item.Owner = this;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (AnnotationUI item in this)
                item.Owner = null;
            base.ClearItems();
        }
    }

    /// <summary>The annotations of one page.</summary>
    public class LayerAnnotation
    {
        private AnnotationUICollection _items = new AnnotationUICollection();
        private bool _visible = true;
        private LayerData _data = new LayerData();

        /// <summary>The layer's own data (its annotations are in Items).</summary>
        public AnnotationData Data { get { return _data; } }

        public AnnotationUICollection Items { get { return _items; } }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
    }

    /// <summary>Makes the annotation object that fits a piece of annotation data.</summary>
    public class AnnotationUIFactoryCollection
    {
        public AnnotationUI GetAnnotationFromData(AnnotationData data)
        {
            if (data is ReferencedImageData)
                return new ReferencedImageAnnotation((ReferencedImageData)data);
            if (data is RectangleData)
                return new RectangleAnnotation((RectangleData)data);
            if (data is EllipseData)
                return new EllipseAnnotation((EllipseData)data);
            if (data is FreehandData)
                return new FreehandAnnotation((FreehandData)data);
            if (data is TextData)
                return new TextAnnotation((TextData)data);
            return new AnnotationUI(data);
        }
    }
}

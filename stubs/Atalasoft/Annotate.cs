// Stand-in for Atalasoft.Annotate (DotAnnotate): the annotation data classes the parts extend and read.
// Each is plain data that saves itself through ISerializable, as the parts' subclasses expect, so that
// XmpFormatter (Formatters.cs) writes and reads it back.
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Atalasoft.Annotate
{
    [Serializable]
    public class AnnotationPen : ISerializable
    {
        private Color _color;
        private float _width;

        public AnnotationPen(Color color, float width)
        {
            _color = color;
            _width = width;
        }

        protected AnnotationPen(SerializationInfo info, StreamingContext context)
        {
            _color = (Color)info.GetValue("Color", typeof(Color));
            _width = info.GetSingle("Width");
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>The pen draws in its brush's colour.</summary>
        public AnnotationBrush Brush
        {
            get { return new AnnotationBrush(_color); }
            set { _color = value.Color; }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Color", _color);
            info.AddValue("Width", _width);
        }
    }

    [Serializable]
    public class AnnotationBrush : ISerializable
    {
        private Color _color;
        private Color _hatchForeColor;

        public AnnotationBrush(Color color)
        {
            _color = color;
            _hatchForeColor = color;
        }

        protected AnnotationBrush(SerializationInfo info, StreamingContext context)
        {
            _color = (Color)info.GetValue("Color", typeof(Color));
            _hatchForeColor = (Color)info.GetValue("HatchForeColor", typeof(Color));
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>The colour that text drawn with the brush takes.</summary>
        public Color HatchForeColor
        {
            get { return _hatchForeColor; }
            set { _hatchForeColor = value; }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Color", _color);
            info.AddValue("HatchForeColor", _hatchForeColor);
        }
    }

    [Serializable]
    public class AnnotationFont : ISerializable
    {
        private string _name;
        private float _size;

        public AnnotationFont(string name, float size)
        {
            _name = name;
            _size = size;
        }

        protected AnnotationFont(SerializationInfo info, StreamingContext context)
        {
            _name = info.GetString("Name");
            _size = info.GetSingle("Size");
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>Points.</summary>
        public float Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", _name);
            info.AddValue("Size", _size);
        }
    }

    public enum AnnotationUnit
    {
        Pixel,
        Inch
    }

    /// <summary>Base of every annotation: where it sits, how big it is, and whether it shows.</summary>
    [Serializable]
    public abstract class AnnotationData : ISerializable
    {
        private PointF _location;
        private SizeF _size;
        private bool _visible = true;
        private string _name = "";
        private bool _canRotate;
        private string _toolTip = "";

        protected AnnotationData() { }

        protected AnnotationData(SerializationInfo info, StreamingContext context)
        {
            _location = (PointF)info.GetValue("Location", typeof(PointF));
            _size = (SizeF)info.GetValue("Size", typeof(SizeF));
            _visible = info.GetBoolean("Visible");
            _name = info.GetString("Name");
            _canRotate = info.GetBoolean("CanRotate");
            _toolTip = info.GetString("ToolTip");
        }

        public PointF Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public SizeF Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public RectangleF Bounds
        {
            get { return new RectangleF(_location, _size); }
            set
            {
                _location = value.Location;
                _size = value.Size;
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool CanRotate
        {
            get { return _canRotate; }
            set { _canRotate = value; }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Location", _location);
            info.AddValue("Size", _size);
            info.AddValue("Visible", _visible);
            info.AddValue("Name", _name);
            info.AddValue("CanRotate", _canRotate);
            info.AddValue("ToolTip", _toolTip);
        }
    }

    /// <summary>Shared by the box-shaped annotations: fill, outline and a shadow.</summary>
    [Serializable]
    public abstract class RectangleBaseData : AnnotationData
    {
        private AnnotationBrush _fill;
        private AnnotationPen _outline;
        private AnnotationBrush _shadow;
        private PointF _shadowOffset;
        private bool _translucent;

        protected RectangleBaseData()
        {
            _fill = new AnnotationBrush(Color.Transparent);
            _outline = new AnnotationPen(Color.Black, 1);
        }

        protected RectangleBaseData(RectangleF bounds, AnnotationBrush fill, AnnotationPen outline, AnnotationBrush shadow, PointF shadowOffset)
        {
            Bounds = bounds;
            _fill = fill;
            _outline = outline;
            _shadow = shadow;
            _shadowOffset = shadowOffset;
        }

        protected RectangleBaseData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _fill = (AnnotationBrush)info.GetValue("Fill", typeof(AnnotationBrush));
            _outline = (AnnotationPen)info.GetValue("Outline", typeof(AnnotationPen));
            _shadow = (AnnotationBrush)info.GetValue("Shadow", typeof(AnnotationBrush));
            _shadowOffset = (PointF)info.GetValue("ShadowOffset", typeof(PointF));
            _translucent = info.GetBoolean("Translucent");
        }

        public AnnotationBrush Fill
        {
            get { return _fill; }
            set { _fill = value; }
        }

        public AnnotationPen Outline
        {
            get { return _outline; }
            set { _outline = value; }
        }

        public AnnotationBrush Shadow
        {
            get { return _shadow; }
            set { _shadow = value; }
        }

        public PointF ShadowOffset
        {
            get { return _shadowOffset; }
            set { _shadowOffset = value; }
        }

        public bool Translucent
        {
            get { return _translucent; }
            set { _translucent = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Fill", _fill);
            info.AddValue("Outline", _outline);
            info.AddValue("Shadow", _shadow);
            info.AddValue("ShadowOffset", _shadowOffset);
            info.AddValue("Translucent", _translucent);
        }
    }

    [Serializable]
    public class RectangleData : RectangleBaseData
    {
        public RectangleData() { }
        public RectangleData(RectangleF bounds, AnnotationBrush fill, AnnotationPen outline, AnnotationBrush shadow, PointF shadowOffset)
            : base(bounds, fill, outline, shadow, shadowOffset) { }
        protected RectangleData(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class EllipseData : RectangleBaseData
    {
        public EllipseData() { }
        public EllipseData(RectangleF bounds, AnnotationBrush fill, AnnotationPen outline, AnnotationBrush shadow, PointF shadowOffset)
            : base(bounds, fill, outline, shadow, shadowOffset) { }
        protected EllipseData(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>Shared by the annotations that show text: the text, its font and its brush.</summary>
    [Serializable]
    public abstract class TextBaseData : RectangleBaseData
    {
        private string _text = "";
        private AnnotationFont _font = new AnnotationFont("Arial", 12);
        private AnnotationBrush _fontBrush = new AnnotationBrush(Color.Black);

        protected TextBaseData() { }

        protected TextBaseData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _text = info.GetString("Text");
            _font = (AnnotationFont)info.GetValue("Font", typeof(AnnotationFont));
            _fontBrush = (AnnotationBrush)info.GetValue("FontBrush", typeof(AnnotationBrush));
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public AnnotationFont Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public AnnotationBrush FontBrush
        {
            get { return _fontBrush; }
            set { _fontBrush = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Text", _text);
            info.AddValue("Font", _font);
            info.AddValue("FontBrush", _fontBrush);
        }
    }

    /// <summary>The data of an annotation layer itself.</summary>
    [Serializable]
    public class LayerData : AnnotationData
    {
        public LayerData() { }
        protected LayerData(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class TextData : TextBaseData
    {
        private bool _allowEditing = true;

        public TextData() { }
        protected TextData(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Whether a viewer lets the user edit the text; the stand-in's viewers edit nothing.</summary>
        public bool AllowEditing
        {
            get { return _allowEditing; }
            set { _allowEditing = value; }
        }
    }

    [Serializable]
    public class RubberStampData : TextBaseData
    {
        public RubberStampData() { }
        protected RubberStampData(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The bytes of an image file, carried inside an annotation.</summary>
    [Serializable]
    public class AnnotationImage : ISerializable
    {
        private byte[] _data;

        public AnnotationImage(string fileName)
        {
            _data = System.IO.File.ReadAllBytes(fileName);
        }

        protected AnnotationImage(SerializationInfo info, StreamingContext context)
        {
            _data = (byte[])info.GetValue("Data", typeof(byte[]));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Data", _data);
        }
    }

    /// <summary>An image annotation that carries the image's bytes.</summary>
    [Serializable]
    public class EmbeddedImageData : RectangleBaseData
    {
        private AnnotationImage _image;

        public EmbeddedImageData() { }

        protected EmbeddedImageData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _image = (AnnotationImage)info.GetValue("Image", typeof(AnnotationImage));
        }

        public AnnotationImage Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Image", _image);
        }
    }

    /// <summary>An image annotation that names an image file.</summary>
    [Serializable]
    public class ReferencedImageData : RectangleBaseData
    {
        private string _fileName = "";

        public ReferencedImageData() { }

        protected ReferencedImageData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _fileName = info.GetString("FileName");
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("FileName", _fileName);
        }
    }

    [Serializable]
    public class LineData : AnnotationData
    {
        private AnnotationPen _outline = new AnnotationPen(Color.Black, 1);

        public LineData() { }

        protected LineData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _outline = (AnnotationPen)info.GetValue("Outline", typeof(AnnotationPen));
        }

        public AnnotationPen Outline
        {
            get { return _outline; }
            set { _outline = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Outline", _outline);
        }
    }

    public enum FreehandLineType
    {
        Lines,
        Curves
    }

    [Serializable]
    public class FreehandData : AnnotationData
    {
        private PointF[] _points = new PointF[0];
        private AnnotationBrush _fill;
        private AnnotationPen _outline = new AnnotationPen(Color.Black, 1);
        private bool _translucent;
        private FreehandLineType _lineType;

        public FreehandData() { }

        public FreehandData(PointF[] points, AnnotationBrush fill, AnnotationPen outline, bool translucent)
        {
            _points = points;
            _fill = fill;
            _outline = outline;
            _translucent = translucent;
        }

        protected FreehandData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _points = (PointF[])info.GetValue("Points", typeof(PointF[]));
            _fill = (AnnotationBrush)info.GetValue("Fill", typeof(AnnotationBrush));
            _outline = (AnnotationPen)info.GetValue("Outline", typeof(AnnotationPen));
            _translucent = info.GetBoolean("Translucent");
            _lineType = (FreehandLineType)info.GetValue("LineType", typeof(FreehandLineType));
        }

        public PointF[] Points
        {
            get { return _points; }
            set { _points = value; }
        }

        public AnnotationBrush Fill
        {
            get { return _fill; }
            set { _fill = value; }
        }

        public AnnotationPen Outline
        {
            get { return _outline; }
            set { _outline = value; }
        }

        public bool Translucent
        {
            get { return _translucent; }
            set { _translucent = value; }
        }

        public FreehandLineType LineType
        {
            get { return _lineType; }
            set { _lineType = value; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Points", _points);
            info.AddValue("Fill", _fill);
            info.AddValue("Outline", _outline);
            info.AddValue("Translucent", _translucent);
            info.AddValue("LineType", _lineType);
        }
    }
}

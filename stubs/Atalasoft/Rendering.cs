// Stand-in for Atalasoft.Annotate.Renderer and Atalasoft.Annotate.UI (DotAnnotate): the rendering
// engines the parts register per annotation class, which draw the annotation data with System.Drawing
// onto the Graphics of a RenderEnvironment (burning annotations into exported pages).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace Atalasoft.Annotate.Renderer
{
    public enum RenderDevice
    {
        Display,
        Image,
        Printer
    }

    public class RenderEnvironment
    {
        private RenderDevice _device;
        private Graphics _graphics;
        private PointF _scale;
        private AnnotationUnit _unit;
        private Matrix _transform;
        private PointF _resolution;

        /// <summary>Annotations in unit, drawn at scale (and through transform when one is given).</summary>
        public RenderEnvironment(RenderDevice device, Graphics graphics, PointF scale, AnnotationUnit unit, Matrix transform, PointF resolution)
        {
            _device = device;
            _graphics = graphics;
            _scale = scale;
            _unit = unit;
            _transform = transform;
            _resolution = resolution;
        }

        public Graphics Graphics { get { return _graphics; } }

        /// <summary>Sets the graphics up for one annotation and gives back its state to restore.</summary>
        internal GraphicsState Begin()
        {
            GraphicsState state = _graphics.Save();
            if (_transform != null)
                _graphics.MultiplyTransform(_transform);
            float sx = _scale.X, sy = _scale.Y;
            if (_unit == AnnotationUnit.Inch)
            {
                sx *= _resolution.X;
                sy *= _resolution.Y;
            }
            _graphics.ScaleTransform(sx, sy);
            _graphics.SmoothingMode = SmoothingMode.AntiAlias;
            return state;
        }
    }

    public interface IAnnotationRenderer
    {
        void RenderAnnotation(AnnotationData data, RenderEnvironment environment);
    }

    public static class AnnotationRenderers
    {
        private static Dictionary<Type, IAnnotationRenderer> _renderers = new Dictionary<Type, IAnnotationRenderer>();

        public static void Add(Type dataType, IAnnotationRenderer renderer)
        {
            lock (_renderers)
                _renderers[dataType] = renderer;
        }

        /// <summary>The renderer registered for the type or its nearest base type; null if none.</summary>
        public static IAnnotationRenderer Get(Type dataType)
        {
            lock (_renderers)
                for (Type t = dataType; t != null; t = t.BaseType)
                    if (_renderers.ContainsKey(t))
                        return _renderers[t];
            return null;
        }
    }

    public abstract class AnnotationRenderingEngine : IAnnotationRenderer
    {
        public void RenderAnnotation(AnnotationData data, RenderEnvironment environment)
        {
            if (!data.Visible)
                return;
            GraphicsState state = environment.Begin();
            try
            {
                Draw(data, environment.Graphics);
            }
            finally
            {
                environment.Graphics.Restore(state);
            }
        }

        protected abstract void Draw(AnnotationData data, Graphics g);

        internal static Pen PenOf(AnnotationPen pen)
        {
            return pen == null || pen.Width <= 0 ? null : new Pen(pen.Color, pen.Width);
        }

        internal static void Box(RectangleBaseData box, Graphics g, bool ellipse)
        {
            RectangleF r = box.Bounds;
            if (box.Shadow != null)
                using (Brush shadow = new SolidBrush(box.Shadow.Color))
                    Shape(g, shadow, null, new RectangleF(r.X + box.ShadowOffset.X, r.Y + box.ShadowOffset.Y, r.Width, r.Height), ellipse);
            Color fill = box.Fill == null ? Color.Transparent : box.Fill.Color;
            if (box.Translucent && fill.A == 255)
                fill = Color.FromArgb(128, fill);
            using (Brush brush = new SolidBrush(fill))
            using (Pen pen = PenOf(box.Outline))
                Shape(g, brush, pen, r, ellipse);
        }

        private static void Shape(Graphics g, Brush brush, Pen pen, RectangleF r, bool ellipse)
        {
            if (ellipse)
            {
                g.FillEllipse(brush, r);
                if (pen != null)
                    g.DrawEllipse(pen, r.X, r.Y, r.Width, r.Height);
            }
            else
            {
                g.FillRectangle(brush, r);
                if (pen != null)
                    g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
            }
        }
    }

    public class RectangleRenderingEngine : AnnotationRenderingEngine
    {
        protected override void Draw(AnnotationData data, Graphics g)
        {
            Box((RectangleBaseData)data, g, false);
        }
    }

    public class EllipseRenderingEngine : AnnotationRenderingEngine
    {
        protected override void Draw(AnnotationData data, Graphics g)
        {
            Box((RectangleBaseData)data, g, true);
        }
    }

    /// <summary>A line across the annotation's bounds, from its location to the far corner.</summary>
    public class LineRenderingEngine : AnnotationRenderingEngine
    {
        protected override void Draw(AnnotationData data, Graphics g)
        {
            using (Pen pen = PenOf(((LineData)data).Outline))
                if (pen != null)
                    g.DrawLine(pen, data.Location, new PointF(data.Location.X + data.Size.Width, data.Location.Y + data.Size.Height));
        }
    }

    /// <summary>The points, taken from the annotation's location, joined by lines or curves.</summary>
    public class FreehandRenderingEngine : AnnotationRenderingEngine
    {
        protected override void Draw(AnnotationData data, Graphics g)
        {
            FreehandData free = (FreehandData)data;
            if (free.Points == null || free.Points.Length < 2)
                return;
            PointF[] points = Array.ConvertAll(free.Points, p => new PointF(p.X + data.Location.X, p.Y + data.Location.Y));
            using (Pen pen = PenOf(free.Outline))
                if (pen != null)
                {
                    if (free.Translucent)
                        pen.Color = Color.FromArgb(128, pen.Color);
                    if (free.LineType == FreehandLineType.Curves)
                        g.DrawCurve(pen, points);
                    else
                        g.DrawLines(pen, points);
                }
        }
    }

    public class TextAnnotationRenderingEngine : AnnotationRenderingEngine
    {
        protected override void Draw(AnnotationData data, Graphics g)
        {
            TextBaseData text = (TextBaseData)data;
            Box(text, g, false);
            // Only the font's name and size are used here, so bold, italic and the other font
            // styles are not drawn, unlike DotAnnotate; the text takes the brush's HatchForeColor
            // alone.
            using (Font font = new Font(text.Font.Name, text.Font.Size))
            using (Brush brush = new SolidBrush(text.FontBrush.HatchForeColor))
                g.DrawString(text.Text, font, brush, text.Bounds);
        }
    }

    /// <summary>The stamp's text centred in its box.</summary>
    public class RubberStampRenderingEngine : AnnotationRenderingEngine
    {
        protected override void Draw(AnnotationData data, Graphics g)
        {
            TextBaseData stamp = (TextBaseData)data;
            Box(stamp, g, false);
            using (Font font = new Font(stamp.Font.Name, stamp.Font.Size, FontStyle.Bold))
            using (Brush brush = new SolidBrush(stamp.FontBrush.HatchForeColor))
            using (StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(stamp.Text, font, brush, stamp.Bounds, centre);
        }
    }

    /// <summary>The named image file stretched over the annotation's bounds.</summary>
    public class ReferencedImageRenderingEngine : AnnotationRenderingEngine
    {
        protected override void Draw(AnnotationData data, Graphics g)
        {
            ReferencedImageData image = (ReferencedImageData)data;
            Box(image, g, false);
            if (File.Exists(image.FileName))
                using (System.Drawing.Image picture = System.Drawing.Image.FromFile(image.FileName))
                    g.DrawImage(picture, image.Bounds);
        }
    }
}

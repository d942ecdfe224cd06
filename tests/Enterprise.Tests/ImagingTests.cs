using System.Drawing;
using System.Text;
using Atalasoft.Annotate;
using DORLERIA.FortisBlue.Annotations;
using DORLERIA.FortisBlue.Annotations.AnnotationClasses;
using Xunit;
using RectangleAnnotation = DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle;

namespace Enterprise.Tests
{
    public class ImagingTests
    {
        static RectangleAnnotation NewRectangle()
        {
            RectangleAnnotation rect = new RectangleAnnotation(new RectangleData(new RectangleF(10.5f, 20, 300, 40),
                new AnnotationBrush(Color.FromArgb(128, Color.Yellow)), new AnnotationPen(Color.Red, 4), null, new PointF(2, 2)));
            rect.AnnotationId = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
            rect.Timestamp = "2011-12-20 10:00:00";
            rect.ZOrder = 3;
            return rect;
        }

        [Fact]
        public void AnnotationsSerializeAndReadBackEqual()
        {
            RectangleAnnotation rect = NewRectangle();
            Redaction redaction = new Redaction(new RectangleData(new RectangleF(5, 6, 70, 8),
                new AnnotationBrush(Color.Black), new AnnotationPen(Color.Black, 3), null, PointF.Empty));
            redaction.Markedasdeleted = "true";

            RectangleAnnotation rectBack = (RectangleAnnotation)AnnotationInformation.GetAnnotationData(AnnotationInformation.Serialize(rect)).Data;
            Redaction redactionBack = (Redaction)AnnotationInformation.GetAnnotationData(AnnotationInformation.Serialize(redaction)).Data;

            Assert.Equal(rect.Bounds, rectBack.Bounds);
            Assert.Equal(rect.Fill.Color.ToArgb(), rectBack.Fill.Color.ToArgb());
            Assert.Equal(Color.Red, rectBack.Outline.Color);
            Assert.Equal(4f, rectBack.Outline.Width);
            Assert.Null(rectBack.Shadow);
            Assert.Equal(new PointF(2, 2), rectBack.ShadowOffset);
            Assert.Equal(rect.AnnotationId, rectBack.AnnotationId);
            Assert.Equal(rect.Timestamp, rectBack.Timestamp);
            Assert.Equal("false", rectBack.Markedasdeleted);
            Assert.Equal(3, rectBack.ZOrder);

            Assert.Equal(redaction.Bounds, redactionBack.Bounds);
            Assert.Equal(Color.Black, redactionBack.Fill.Color);
            Assert.Equal("true", redactionBack.Markedasdeleted);
            Assert.Equal("Redaction", AnnotationInformation.GetAnnotationTypeName(AnnotationInformation.Serialize(redaction)));
        }

        [Fact]
        public void OldPrivirexAnnotationsAreRenamedAndRead()
        {
            string saved = Encoding.UTF8.GetString(AnnotationInformation.Serialize(NewRectangle()));
            byte[] old = Encoding.UTF8.GetBytes(saved.Replace("DORLERIA.FortisBlue.Annotations", "PrivirexAnnotations"));

            AnnotationDeserializationData result = AnnotationInformation.GetAnnotationData(old);

            Assert.IsType<RectangleAnnotation>(result.Data);
            Assert.Equal(new RectangleF(10.5f, 20, 300, 40), result.Data.Bounds);
            Assert.Equal(saved, result.CorrectedSerializedString);
        }
    }
}

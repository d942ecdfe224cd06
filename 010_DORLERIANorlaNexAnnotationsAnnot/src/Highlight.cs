/*
 * Highlight annotation built on the Atalasoft RectangleData. It stores an id, a timestamp, a
 * deleted flag and a stacking order next to the rectangle's own data. Its shape data is the same
 * kind as Rectangle, Redaction and the OCR zones, so the class name stored with the data is what
 * identifies it as a highlight. Both copy constructors end in the RectangleData overload.
 */
using System;
using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class Highlight : RectangleData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Stacking order. It is 0 for new objects and for records that lack it.
        /// </summary>
        private int zorder;
        public int ZOrder
        {
            get
            {
                return zorder;
            }
            set
            {
                zorder = value;
            }
        }

        public string Markedasdeleted
        {
            get
            {
                return markedasdeleted;
            }
            set
            {
                markedasdeleted = value;
            }
        }

        #endregion

        #endregion

        #region . . . .  Private  . . . .
        /// <summary>
        /// Initialized to "" and expected to stay non-null, since GetObjectData serializes it
        /// through annotationId.GetType().
        /// </summary>
        private string annotationId = "";
        private string timestamp = "";
        /// <summary>
        /// The deleted state is text, "false" by default.
        /// </summary>
        private string markedasdeleted = "false";
        #endregion

        #region . . . .  IAnnotationInterface Implementation  . . . .
        public string AnnotationId
        {
            get
            {
                return annotationId;
            }
            set
            {
                annotationId = value;
            }
        }

        public string Timestamp
        {
            get
            {
                return timestamp;
            }
            set
            {
                timestamp = value;
            }
        }

        #endregion
        public Highlight() : base() { }

        /// <summary>
        /// Copies the same data from the argument as the RectangleData overload below.
        /// </summary>
        public Highlight(Highlight hlt) : this((RectangleData)hlt)
        {
        }

        /// <summary>
        /// Passes bounds, fill, outline, shadow and shadow offset to the base constructor and then
        /// sets the location. The id, timestamp, flag and order are not taken from the source.
        /// </summary>
        public Highlight(RectangleData cls) : base(cls.Bounds, cls.Fill, cls.Outline, cls.Shadow, cls.ShadowOffset)
        {
            base.Location = cls.Location;
        }

        /// <summary>
        /// Restores the rectangle through the base, then reads the required string keys. Only
        /// zorder tolerates absence and falls back to 0.
        /// </summary>
        public Highlight(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            annotationId = (string)info.GetValue("annotationId", typeof(string));
            timestamp = (string)info.GetValue("timestamp", typeof(string));
            markedasdeleted = (string)info.GetValue("markedasdeleted", typeof(string));
            try
            {
                zorder = (int)info.GetValue("zorder", typeof(int));
            }
            catch
            {
                zorder = 0;
            }
        }

        /// <summary>
        /// Keys match the deserialization constructor one for one, and the base rectangle data is
        /// written last.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("annotationId", annotationId, annotationId.GetType());
            info.AddValue("timestamp", timestamp, timestamp.GetType());
            info.AddValue("markedasdeleted", markedasdeleted, markedasdeleted.GetType());
            info.AddValue("zorder", zorder, zorder.GetType());
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Returns the qualified type name, shortened to "Highlight" by GetAnnotationTypeName.
        /// </summary>
        public string getAnnotationTypeName()
        {
            return this.GetType().ToString();
        }

    }
}

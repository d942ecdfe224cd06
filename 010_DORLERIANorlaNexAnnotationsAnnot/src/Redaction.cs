/*
 * Redaction annotation on the Atalasoft RectangleData. It carries an id, a timestamp, a deleted
 * flag and a stacking order in the same serialization record as the rectangle. Its geometry is
 * plain rectangle data, so only the class name marks it as a redaction. Both copy constructors
 * lead to the RectangleData overload, which copies shape and style but not this class's own
 * fields.
 */
using System;
using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class Redaction : RectangleData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Stacking order. A record without a readable value yields 0.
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
        /// Initialized to "" so that the GetType call in GetObjectData has an object to work on,
        /// and it must not be set to null.
        /// </summary>
        private string annotationId = "";
        private string timestamp = "";
        /// <summary>
        /// Deleted state as text, "false" by default.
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
        public Redaction() : base() { }

        /// <summary>
        /// Copies the same data from the argument as the RectangleData overload below.
        /// </summary>
        public Redaction(Redaction redact) : this((RectangleData)redact)
        {
        }

        /// <summary>
        /// Bounds, fill, outline, shadow and shadow offset go to the base constructor, and the
        /// location is set afterwards. The id, timestamp, flag and order are left at their
        /// defaults.
        /// </summary>
        public Redaction(RectangleData cls)
            : base(cls.Bounds, cls.Fill, cls.Outline, cls.Shadow, cls.ShadowOffset)
        {
            base.Location = cls.Location;
        }

        /// <summary>
        /// The base restores the rectangle. The string keys are required, and zorder is caught and
        /// defaulted.
        /// </summary>
        public Redaction(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
        /// Same key names as the constructor above, with the base rectangle data written after
        /// them.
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
        /// Returns the qualified type name, which GetAnnotationTypeName cuts to "Redaction".
        /// </summary>
        public string getAnnotationTypeName()
        {
            return this.GetType().ToString();
        }

    }
}

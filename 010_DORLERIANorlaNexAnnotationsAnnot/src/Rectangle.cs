/*
 * Rectangle annotation on the Atalasoft RectangleData that adds an id, a timestamp, a deleted flag
 * and a stacking order. These are serialized with the rectangle. A copy constructor converts plain
 * RectangleData into this type. The deserialization constructor and GetObjectData must agree on
 * key names for saved data to round-trip.
 */
using System;
using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class Rectangle : RectangleData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Stacking order. It falls back to 0 when a saved record does not have it.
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
        /// Starts as "". GetObjectData calls annotationId.GetType(), so it must never be null.
        /// </summary>
        private string annotationId = "";
        private string timestamp = "";
        /// <summary>
        /// Deleted flag as a string, "false" by default.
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
        public Rectangle() : base() { }

        /// <summary>
        /// Takes geometry and styling (bounds, fill, outline, shadow, shadow offset) plus location
        /// from the source. This class's own fields keep their defaults.
        /// </summary>
        public Rectangle(RectangleData cls)
            : base(cls.Bounds, cls.Fill, cls.Outline, cls.Shadow, cls.ShadowOffset)
        {
            base.Location = cls.Location;
        }

        /// <summary>
        /// Base data first, then the required string keys. Any failure reading zorder leaves it at
        /// 0.
        /// </summary>
        public Rectangle(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
        /// Writes this class's values and then the base rectangle under keys the constructor reads.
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
        /// The qualified type name, reported as "Rectangle".
        /// </summary>
        public string getAnnotationTypeName()
        {
            return this.GetType().ToString();
        }

    }
}

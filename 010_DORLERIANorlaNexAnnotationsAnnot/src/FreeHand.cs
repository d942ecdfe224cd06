/*
 * Freehand annotation on the Atalasoft FreehandData that adds an id, a timestamp, a deleted flag
 * and a stacking order. These travel in the base class's serialization record. Two copy
 * constructors turn existing freehand data into this type. Unlike most annotation classes here, it
 * reports a fixed display name rather than its type name.
 */
using System;
using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class FreeHand : FreehandData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Stacking order. Records written without it load as 0 through the catch in the
        /// deserialization constructor.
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
        /// Defaults to "". A null value here would make GetObjectData throw when it calls GetType
        /// on it.
        /// </summary>
        private string annotationId = "";
        private string timestamp = "";
        /// <summary>
        /// Deleted flag kept as a string, initially "false".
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
        public FreeHand() : base() { }
        /// <summary>
        /// Copies what the FreehandData overload below copies, plus the annotation id.
        /// </summary>
        public FreeHand(FreeHand freeHand) : this((FreehandData)freeHand)
        {
            annotationId = freeHand.AnnotationId;
        }

        /// <summary>
        /// Copies points, fill, outline and translucency through the base constructor, then the
        /// line type and location. The extra fields of this class start at their defaults.
        /// </summary>
        public FreeHand(FreehandData cls) : base(cls.Points, cls.Fill, cls.Outline, cls.Translucent)
        {
            base.LineType = cls.LineType;
            base.Location = cls.Location;
        }

        /// <summary>
        /// Reads the base freehand data first, then the three string values, which must all be
        /// present. A missing or unreadable zorder becomes 0 rather than failing the load.
        /// </summary>
        public FreeHand(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
        /// Writes this class's four values under the same keys the constructor reads, then lets the
        /// base add the freehand data.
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
        /// Fixed text with no dot, so GetAnnotationTypeName returns "Free Hand" unchanged.
        /// </summary>
        public string getAnnotationTypeName()
        {
            return "Free Hand";
        }

    }
}

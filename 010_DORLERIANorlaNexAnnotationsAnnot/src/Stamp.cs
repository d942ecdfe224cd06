/*
 * Rubber-stamp annotation on the Atalasoft RubberStampData that adds an id, a timestamp, a deleted
 * flag and a stacking order. These are stored in the stamp's own serialization record. Reading
 * through the SerializationInfo constructor and writing through GetObjectData depend on the same
 * key names.
 */
using System;
using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class Stamp : RubberStampData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Stacking order. It is 0 when new or when a saved record lacks it.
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
        /// "" by default. A null value would break GetObjectData, which calls GetType on it.
        /// </summary>
        private string annotationId = "";
        private string timestamp = "";
        /// <summary>
        /// String deleted flag that starts as "false".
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
        public Stamp()
            : base()
        { }

        public Stamp(Stamp stmp)
        {}

        /// <summary>
        /// The base restores the stamp first. The three string values must be present, and zorder
        /// falls back to 0.
        /// </summary>
        public Stamp(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
        /// This class's values are added first, then the base stamp data, under keys matching the
        /// constructor.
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
        /// The qualified type name, which GetAnnotationTypeName shortens to "Stamp".
        /// </summary>
        public string getAnnotationTypeName()
        {
            return this.GetType().ToString();
        }

    }
}

/*
 * Text annotation that shares its name with the Atalasoft TextData class it extends. It adds an
 * id, a timestamp, a deleted flag and a stacking order, which are serialized with the text data.
 * Inside the class, the bare name TextData means this type, so the base must be written with its
 * full namespace. It reports a fixed display name rather than its type name.
 */
using Atalasoft.Annotate;
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class TextData : Atalasoft.Annotate.TextData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Stacking order. Records without it load as 0.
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
        /// Starts as "" and must stay non-null, because GetObjectData calls GetType on it.
        /// </summary>
        private string annotationId = "";
        private string timestamp = "";
        /// <summary>
        /// Deleted flag stored as text, "false" by default.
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

        public TextData()
            : base()
        { }

        public TextData(TextData txt)
        { }

        /// <summary>
        /// The base restores the text annotation. The three string keys are required, and a missing
        /// or unreadable zorder becomes 0.
        /// </summary>
        public TextData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
        /// Writes under the same keys the constructor reads, then appends the base text data.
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
        /// Fixed text without a dot, so GetAnnotationTypeName returns "Text Data" as is.
        /// </summary>
        public string getAnnotationTypeName()
        {
            return "Text Data";
        }

    }
}

/*
 * Embedded-image annotation on the Atalasoft EmbeddedImageData that carries an id, a timestamp, a
 * deleted flag and a stacking order. These values are stored in the same SerializationInfo as the
 * image data. Reading and writing use matching keys, and the base class handles its own data
 * around them.
 */
using System;
using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class EmbeddedImage : EmbeddedImageData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Stacking order. It defaults to 0 both on construction and when a record has no readable
        /// "zorder" value.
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
        /// Kept non-null by its "" initializer, which GetObjectData relies on when it calls
        /// annotationId.GetType().
        /// </summary>
        private string annotationId = "";
        private string timestamp = "";
        /// <summary>
        /// Deleted state stored as the text "false" or another string, not as a bool.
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

        public EmbeddedImage() : base() { }

        public EmbeddedImage(EmbeddedImage img)
        { }

        public EmbeddedImage(EmbeddedImageData img)
        { }
        /// <summary>
        /// The base constructor restores the image data first. The three string keys are then
        /// required, while zorder is optional and falls back to 0.
        /// </summary>
        public EmbeddedImage(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
        /// Key names here must match the constructor above, or saved annotations will not load
        /// back. The base data is appended after this class's values.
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
        /// Returns the fully qualified class name, and its last segment "EmbeddedImage" is what
        /// GetAnnotationTypeName reports.
        /// </summary>
        public string getAnnotationTypeName()
        {
            return this.GetType().ToString();
        }
    }
}

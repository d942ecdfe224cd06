/*
 * OCR template zone based on the Atalasoft RectangleData. Besides the id, timestamp, deleted flag
 * and stacking order carried by every annotation class here, it holds a field id, a field name, a
 * zone type and an orientation. All eight values go into the serialization record together with
 * the rectangle data. On load, every value except zorder is required.
 */
using System;
using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class OCRTemplateZone : RectangleData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Integer code with no checks or range applied, saved and restored as is. The same goes
        /// for orientation.
        /// </summary>
        private int zoneType;
        private int orientation;
         /// <summary>
         /// Stacking order. It is the only value allowed to be missing from a record, in which case
         /// it loads as 0.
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

        /// <summary>
        /// Backed by fieldID, which starts as "" and must stay non-null for GetObjectData.
        /// </summary>
        public string FieldId
        {
            get
            {
                return fieldID;
            }
            set
            {
                fieldID = value;
            }
        }

        public string FieldName
        {
            get
            {
                return fieldName;
            }
            set
            {
                fieldName = value;
            }
        }

        public int ZoneType
        {
            get
            {
                return zoneType;
            }
            set
            {
                zoneType = value;
            }
        }

        public int Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                orientation = value;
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
        private string annotationId = "";
        private string timestamp = "";
        private string markedasdeleted = "false";
        /// <summary>
        /// Both field strings default to "". A null value would make GetObjectData throw, because
        /// it calls GetType on them.
        /// </summary>
        private string fieldID = "";
        private string fieldName = "";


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


        /// <summary>
        /// Implicitly calls the base parameterless constructor, the same as the other classes'
        /// explicit base() call.
        /// </summary>
        public OCRTemplateZone()  { }

        public OCRTemplateZone(OCRTemplateZone OCRTemplateZone)
        {}

        /// <summary>
        /// Besides the three common string keys, this reads fieldID, fieldName, zoneType and
        /// orientation with no fallback. A record lacking any of these, for example one saved
        /// before they existed in the record, fails to load. Only zorder defaults to 0.
        /// </summary>
        public OCRTemplateZone(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            annotationId = (string)info.GetValue("annotationId", typeof(string));
            timestamp = (string)info.GetValue("timestamp", typeof(string));
            markedasdeleted = (string)info.GetValue("markedasdeleted", typeof(string));
            fieldID = (string)info.GetValue("fieldID", typeof(string));
            fieldName = (string)info.GetValue("fieldName", typeof(string));
            zoneType = (int)info.GetValue("zoneType", typeof(int));
            orientation = (int)info.GetValue("orientation", typeof(int));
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
        /// Writes eight values under keys matching the constructor above, then the base rectangle.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("annotationId", annotationId, annotationId.GetType());
            info.AddValue("timestamp", timestamp, timestamp.GetType());
            info.AddValue("markedasdeleted", markedasdeleted, markedasdeleted.GetType());
            info.AddValue("fieldID", fieldID, fieldID.GetType());
            info.AddValue("fieldName", fieldName, fieldName.GetType());
            info.AddValue("zoneType", zoneType, zoneType.GetType());
            info.AddValue("orientation", orientation, orientation.GetType());
            info.AddValue("zorder", zorder, zorder.GetType());
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The qualified type name, which GetAnnotationTypeName shortens to "OCRTemplateZone".
        /// </summary>
        public string getAnnotationTypeName()
        {
            return this.GetType().ToString();
        }
    }
}

/*
 * Line annotation on the Atalasoft LineData that adds an id, a timestamp, a deleted flag and a
 * stacking order. These are written into the same serialization record as the line. The
 * SerializationInfo constructor and GetObjectData form a matched pair over the key names, with the
 * base handling the line geometry.
 */
using System;
using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{
    [Serializable]
    public class Line : LineData, IAnnotationInterface
    {
        #region not_serializable_information
        #region . . . Public . . .
        /// <summary>
        /// Stacking order. A record saved without it loads as 0.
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
        /// Kept non-null from its "" initializer, because GetObjectData calls
        /// annotationId.GetType().
        /// </summary>
        private string annotationId = "";
        private string timestamp = "";
        /// <summary>
        /// String deleted flag, "false" unless set.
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
        public Line() : base() {}

        public Line(Line ln)
        {

        }

        /// <summary>
        /// Line data comes from the base first. The three string keys are mandatory, while zorder
        /// is caught and set to 0 on any failure.
        /// </summary>
        public Line(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            annotationId = (string)info.GetValue("annotationId", typeof(string));
            timestamp    = (string)info.GetValue("timestamp", typeof(string));
			markedasdeleted	= (string)info.GetValue("markedasdeleted", typeof(string));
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
        /// Adds this class's values, then the base line data, using keys that must match the
        /// constructor.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("annotationId", annotationId, annotationId.GetType());
            info.AddValue("timestamp",    timestamp, timestamp.GetType());
            info.AddValue("markedasdeleted", markedasdeleted, markedasdeleted.GetType());
            info.AddValue("zorder", zorder, zorder.GetType());
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Returns the qualified name, reported as "Line" by GetAnnotationTypeName.
        /// </summary>
        public string getAnnotationTypeName()
        {
            return this.GetType().ToString();
        }

    }
}

/*
 * Contract shared by all annotation classes here. Callers read the id, timestamp, deleted flag,
 * stacking order and visibility without knowing the shape type.
 */
namespace DORLERIA.FortisBlue.Annotations.AnnotationClasses
{   
    public interface IAnnotationInterface
    {
        string AnnotationId
        {
            get;
            set;
        }

        string Timestamp
        {
            get;
            set;
        }

        string Markedasdeleted
        {
            get;
            set;
        }

        int ZOrder
        {
            get;
            set;
        }

        /// <summary>
        /// Served by the annotation data's own Visible flag.
        /// </summary>
        bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Most implementations return the full type name, but FreeHand and TextData return fixed
        /// display text.
        /// </summary>
        string getAnnotationTypeName();
    }
}

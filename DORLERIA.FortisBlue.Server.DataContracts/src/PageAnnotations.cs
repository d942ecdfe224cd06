using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Annotations for one page number; the array stays null until assigned.
    /// </summary>
    [Serializable]
    public class PageAnnotations
    {
        public Annotation[] Annotations { get; set; }
        public int Page { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// rotationDegree is a short, and no set of allowed angles is enforced here.
    /// </summary>
    [Serializable]
    public class PageDetail
    {
        public Guid fileID { get; set; }
        public int filePageNumber { get; set; }
        public short rotationDegree { get; set; }
    }
}

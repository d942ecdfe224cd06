using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// VersionID and documentProps are independent arrays, and both stay null until assigned.
    /// </summary>
    [Serializable]
    public class FullTextIndexFileInfo
    {
        public Guid DestinationDB { get; set; }
        public Guid SourceDB { get; set; }
        public Guid TypeID { get; set; }
        public Guid[] VersionID { get; set; }
        public Guid destinationTypeID { get; set; }
        public string docText { get; set; }
        public ImageDocProperties[] documentProps { get; set; }
    }
}

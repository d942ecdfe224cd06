using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// One entry of a document's version history.
    /// </summary>
    public class CheckInHistory
    {
        public string UserName;
        public string CheckedInTime;
        public string Version;
        public string Action;
        public int MajorVersion;
        public int MinorVersion;
        public Guid DatabaseID;
        public Guid DocTypeID;
        public Guid VersionID;
    }
}

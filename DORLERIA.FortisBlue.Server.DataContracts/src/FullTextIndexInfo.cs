using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Unset dates stay DateTime.MinValue, so a DateLastRun that was never set reads as that value;
    /// TimeStamp stays null until filled.
    /// </summary>
    [Serializable]
    public class FullTextIndexInfo
    {
        public Guid DatabaseID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateLastRun { get; set; }
        public DateTime DateModified { get; set; }
        public bool DeleteExistingIndex { get; set; }
        public bool DoIncrementalCrawl { get; set; }
        public string FullTextIndexName { get; set; }
        public Guid TaskID { get; set; }
        public TaskSchedule TaskSchedule { get; set; }
        public byte[] TimeStamp { get; set; }
        public Guid TypeID { get; set; }
    }
}

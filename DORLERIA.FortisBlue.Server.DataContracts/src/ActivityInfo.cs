using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ActivityInfo
    {
        public ActivityType ActType { get; set; }
        public Guid ActivityID { get; set; }
        public Guid DatabaseID { get; set; }
        public DateTime DateCompleted { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateLastModified { get; set; }
        /// <summary>
        /// ItemsComplete and TotalItems are separate counts. A ratio of them needs a guard for
        /// TotalItems of zero.
        /// </summary>
        public int ItemsComplete { get; set; }
        public string Name { get; set; }
        public ActivityState State { get; set; }
        public byte[] TimeStamp { get; set; }
        public int TotalItems { get; set; }
    }
}

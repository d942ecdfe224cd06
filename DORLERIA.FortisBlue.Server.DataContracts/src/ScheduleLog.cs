using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ScheduleLog
    {
        public string Comments { get; set; }
        public DateTime DateCreated { get; set; }
        public string LogMessage { get; set; }
        /// <summary>
        /// MessageType is free text rather than an enum, so any value is accepted.
        /// </summary>
        public string MessageType { get; set; }
        public Guid ScheduleID { get; set; }
        public Guid SettingID { get; set; }
        public string SettingName { get; set; }
    }
}

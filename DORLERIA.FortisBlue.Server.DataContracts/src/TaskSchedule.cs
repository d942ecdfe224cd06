using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class TaskSchedule
    {
        public enScheduleAction Action { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Run times are strings rather than DateTime, so their format is up to whoever fills them.
        /// </summary>
        public string LastRunTime { get; set; }
        public string Name { get; set; }
        public string NextRunTime { get; set; }
        public string Status { get; set; }
        public Guid TaskID { get; set; }
        public TaskTrigger[] Triggers { get; set; }
        public string CommandSwitch { get; set; }
        public string TaskType { get; set; }
    }
}

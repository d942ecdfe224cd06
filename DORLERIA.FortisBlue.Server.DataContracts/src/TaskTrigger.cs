using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class TaskTrigger
    {
        public int DayOfMonth { get; set; }
        /// <summary>
        /// A flags value, so several days combine in one field; for example, Monday | Friday is 34.
        /// </summary>
        public enDaysOfTheWeek DaysOfWeek { get; set; }
        public int Duration { get; set; }
        public string EndBoundary { get; set; }
        public int Interval { get; set; }
        public string StartBoundary { get; set; }
        public string Summary { get; set; }
        public enTriggerType TriggerType { get; set; }
    }
}

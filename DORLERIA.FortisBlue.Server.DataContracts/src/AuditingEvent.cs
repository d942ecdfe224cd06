using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class AuditingEvent
    {
        public bool Enabled { get; set; }
        public string EventGroupName { get; set; }
        public string EventName { get; set; }
        /// <summary>
        /// Enabled and MayBeDisabled are independent flags, and this class does not tie one to the
        /// other.
        /// </summary>
        public bool MayBeDisabled { get; set; }
        public string ReasonCodeListName { get; set; }
        public bool ReasonCodeSettingAvailable { get; set; }
    }
}

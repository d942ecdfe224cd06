using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum SettingScheduled
    {
        /// <summary>
        /// Scheduled is the zero value, so an unset field reads as Scheduled.
        /// </summary>
        Scheduled,
        Unscheduled
    }
}

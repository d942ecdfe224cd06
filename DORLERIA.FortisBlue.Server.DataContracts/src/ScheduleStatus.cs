using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum ScheduleStatus
    {
        /// <summary>
        /// Active is the zero value, so an unset Status reads as Active.
        /// </summary>
        Active,
        Inactive
    }
}

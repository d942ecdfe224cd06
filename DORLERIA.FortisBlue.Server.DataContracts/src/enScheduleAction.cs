using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum enScheduleAction
    {
        /// <summary>
        /// Values count from zero in declaration order, so reordering changes any persisted numeric
        /// value.
        /// </summary>
        Create,
        Update,
        Delete,
        StartTask,
        Allow,
        delete,
        submit
    }
}

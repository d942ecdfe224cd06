using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>The step states a ScheduleLog's MessageType names.</summary>
    public enum ProcessStatus
    {
        Started,
        Completed,
        Failed
    }
}

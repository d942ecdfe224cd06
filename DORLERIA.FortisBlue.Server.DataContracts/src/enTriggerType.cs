using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>The trigger kinds, numbered as the Task Scheduler numbers them.</summary>
    public enum enTriggerType
    {
        Daily = 2,
        Weekly,
        Monthly,
        WEEKLY = Weekly
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum enTriggerType
    {
        Daily,
        Weekly,
        Monthly,
        WEEKLY = Weekly
    }
}

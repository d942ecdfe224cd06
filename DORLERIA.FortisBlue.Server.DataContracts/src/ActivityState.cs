using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum ActivityState
    {
        Added,
        aActive,
        Finished,
        Failed
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum ActivityState
    {
        Added = 1,
        /// <summary>
        /// Same value 1 as Added, so both names map to one state.
        /// </summary>
        aActive = 1,
        Finished = 2,
        Failed = 3
    }
}

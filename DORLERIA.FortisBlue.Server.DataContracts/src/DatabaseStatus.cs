using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum DatabaseStatus
    {
        /// <summary>
        /// Offline is zero, the default, so reordering changes the stored numbers.
        /// </summary>
        Offline,
        Online,
        SingleUser
    }
}

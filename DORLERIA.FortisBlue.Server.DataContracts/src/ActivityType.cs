using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum ActivityType
    {
        /// <summary>
        /// Value zero is the default, so an unset ActType reads as aDocCopy.
        /// </summary>
        aDocCopy = 0,
        FullTextIndex = 1
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum ActivityType
    {
        Other,
        FullTextIndex,
        aDocCopy
    }
}

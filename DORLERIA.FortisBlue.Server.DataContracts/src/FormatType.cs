using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Values follow declaration order from 0, so All is also the default.
    /// </summary>
    public enum FormatType
    {
        All,
        Character,
        Numeric,
        Date
    }
}

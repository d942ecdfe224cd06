using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Starts at 1, so default(MultiRecordOption), which is 0, matches no member.
    /// </summary>
    public enum MultiRecordOption
    {
        Skip = 1,
        FirstRecord = 2
    }
}

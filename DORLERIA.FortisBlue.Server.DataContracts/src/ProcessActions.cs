using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Starts at 1 and later members follow in order, so DatabaseLookupCheckIn is 8.
    /// </summary>
    public enum ProcessActions
    {
        Email = 1,
        SetData,
        AddFieldGroupRow,
        Move,
        RunQuery,
        Delete,
        Policy,
        DatabaseLookupCheckIn
    }
}

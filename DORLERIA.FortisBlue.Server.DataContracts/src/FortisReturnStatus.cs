using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Numbered from 0: Success (3) and success (5) are different values, as are OK and Success.
    /// </summary>
    public enum FortisReturnStatus
    {
        FailRecordNotFound,
        GlobalVariableInUse,
        OK,
        Success,
        failure,
        success
    }
}

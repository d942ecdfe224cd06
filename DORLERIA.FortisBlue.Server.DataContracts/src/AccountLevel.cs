using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum AccountLevel
    {
        UserAcount = 0,
        NormalUser = 1,
        BusinessUnitAdministrator = 2,
        /// <summary>
        /// Shares value 2 with BusinessUnitAdministrator, so the two compare equal.
        /// </summary>
        ClientAdmin = 2,
        SystemAdministrator = 3
    }
}

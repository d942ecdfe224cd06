using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum AccountLevel
    {
        NormalUser,
        ClientAdmin,
        BusinessUnitAdministrator,
        SystemAdministrator,
        UserAcount
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class UserEffectiveFaPermissions
    {
        /// <summary>
        /// Nothing here rejects two entries with the same DBID.
        /// </summary>
        public UserDBFaPermissions[] DBFaPermissions { get; set; }
        public UserSysFaPermissions SysFaPermissions { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FaDatabaseRole : FaRole
    {
        /// <summary>
        /// Users are grouped per database, beside the role's permissions.
        /// </summary>
        public DatabaseUsers[] DBUsers { get; set; }
        public FaPermission[] FaPermissions { get; set; }
    }
}

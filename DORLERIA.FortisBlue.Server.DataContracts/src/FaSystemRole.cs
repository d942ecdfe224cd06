using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FaSystemRole : FaRole
    {
        /// <summary>
        /// Unlike FaDatabaseRole, users here are a flat list, not grouped per database.
        /// </summary>
        public FaPermission[] FaPermissions { get; set; }
        public User[] Users { get; set; }
    }
}

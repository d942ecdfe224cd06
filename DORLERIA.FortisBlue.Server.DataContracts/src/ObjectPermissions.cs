using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Adds the user's ID, name and type to Permissions; UserType is free text.
    /// </summary>
    [Serializable]
    public class ObjectPermissions : Permissions
    {
        public Guid UserID { get; set; }
        public string UserName { get; set; }
        public string UserType { get; set; }
    }
}

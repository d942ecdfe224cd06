using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class UserProfile
    {
        /// <summary>
        /// Links a profile to a user by ID; both IDs default to Guid.Empty.
        /// </summary>
        public Guid ProfileID { get; set; }
        public Guid UserID { get; set; }
    }
}

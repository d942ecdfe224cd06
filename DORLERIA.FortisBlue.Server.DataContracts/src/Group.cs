using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// UsersAndGroups holds IDs only and stays null until assigned.
    /// </summary>
    [Serializable]
    public class Group : User
    {
        public Guid[] UsersAndGroups { get; set; }
        public string Password { get; set; }
    }
}

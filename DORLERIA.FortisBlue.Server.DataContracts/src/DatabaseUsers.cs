using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DatabaseUsers
    {
        public Guid DBID { get; set; }
        public string DBName { get; set; }
        /// <summary>
        /// These users belong to the database given by DBID and DBName.
        /// </summary>
        public User[] Users { get; set; }
    }
}

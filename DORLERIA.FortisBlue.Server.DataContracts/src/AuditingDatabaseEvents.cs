using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class AuditingDatabaseEvents
    {
        /// <summary>
        /// Events for the database named by DatabaseID and DatabaseName of this same object.
        /// </summary>
        public AuditingEvent[] DatabaseEvents { get; set; }
        public Guid DatabaseID { get; set; }
        public string DatabaseName { get; set; }
    }
}

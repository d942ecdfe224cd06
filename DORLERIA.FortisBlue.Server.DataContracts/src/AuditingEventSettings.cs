using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class AuditingEventSettings
    {
        /// <summary>
        /// Database-level events, grouped per database and kept apart from SystemEvents.
        /// </summary>
        public AuditingDatabaseEvents[] DatabaseEventsDatabases { get; set; }
        public AuditingEvent[] SystemEvents { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class AuditReport
    {
        /// <summary>
        /// Null on a new instance, so an unset report differs from an empty one.
        /// </summary>
        public Event[] EventData { get; set; }
    }
}

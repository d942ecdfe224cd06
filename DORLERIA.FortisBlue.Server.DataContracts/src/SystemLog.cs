using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SystemLog
    {
        /// <summary>
        /// Category and Source are free text rather than enums, so any value is accepted.
        /// </summary>
        public string Category { get; set; }
        public DateTime DateCreated { get; set; }
        public Guid ID { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class AuditingReasonCodeList
    {
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public Guid ID { get; set; }
        /// <summary>
        /// A plain string array, so order and duplicates are kept as given.
        /// </summary>
        public string[] Items { get; set; }
        public string Name { get; set; }
        public byte[] Timestamp { get; set; }
    }
}

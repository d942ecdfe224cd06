/*
 * Serializable pair linking a Guid FieldID, stored in ddid, to an integer MappingID, stored in id;
 * EmailInboxMonitorData builds these from its domain mapping entries.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorMapping object.</summary>
    [DataContract]
    public class EmailInboxMonitorMapping
    {
        private Guid ddid;
        private int id;

        [DataMember]
        public Guid FieldID { get { return this.ddid; } set { this.ddid = value; } }

        [DataMember]
        public int MappingID { get { return this.id; } set { this.id = value; } }

    }
}

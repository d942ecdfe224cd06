/*
 * Serializable id-and-text pair, with the text kept in the field val; EmailInboxMonitorResponse
 * returns an array of these beside the monitor summaries.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorMappingType object.</summary>
    [DataContract]
    public class EmailInboxMonitorMappingType
    {
        private int id;
        private string val;

        [DataMember]
        public int ID { get { return this.id; } set { this.id = value; } }

        [DataMember]
        public string Value { get { return this.val; } set { this.val = value; } }
    }
}

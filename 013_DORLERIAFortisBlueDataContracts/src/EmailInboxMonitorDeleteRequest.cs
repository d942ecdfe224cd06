/*
 * Request contract carrying only the integer ID of the inbox monitor to delete; an unset ID
 * serializes as zero.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorDeleteRequest object.</summary>
    [DataContract]
    public class EmailInboxMonitorDeleteRequest : RequestBase {
        private int id;

        [DataMember]
        public int ID { get { return this.id; } set { this.id = value; } }
    }
}

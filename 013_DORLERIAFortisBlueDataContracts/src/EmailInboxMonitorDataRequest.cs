/*
 * Request contract that pairs a numeric monitor ID with a full EmailInboxMonitorData object;
 * either may be left at its default.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorDataRequest object.</summary>
    [DataContract]
    public class EmailInboxMonitorDataRequest : RequestBase
    {
        private int id;
        private EmailInboxMonitorData emailInboxMonitorData;

        [DataMember]
        public int ID { get { return this.id; } set { this.id = value; } }

        [DataMember]
        public EmailInboxMonitorData EmailInboxMonitorData { get { return this.emailInboxMonitorData; } set { this.emailInboxMonitorData = value; } }
    }
}

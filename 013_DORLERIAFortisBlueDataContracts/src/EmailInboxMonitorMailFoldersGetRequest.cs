/*
 * Request contract that sends a whole EmailInboxMonitorData, server, port and credentials
 * included, rather than a monitor ID.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorMailFoldersGetRequest object.</summary>
    [DataContract]
    public class EmailInboxMonitorMailFoldersGetRequest : RequestBase
    {
        private EmailInboxMonitorData emailInboxMonitorData;

        [DataMember]
        public EmailInboxMonitorData EmailInboxMonitorData { get { return this.emailInboxMonitorData; } set { this.emailInboxMonitorData = value; } }
    }
}

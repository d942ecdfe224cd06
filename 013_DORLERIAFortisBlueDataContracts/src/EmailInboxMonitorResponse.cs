/*
 * List response holding two independent arrays: EmailInboxMonitor summaries and
 * EmailInboxMonitorMappingType id-text pairs. Nothing ties their lengths or order together, and
 * both stay null until assigned. The constructors forward UserInfo and ResultInfo to RespondBase
 * unchanged.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorResponse object.</summary>
    [DataContract]
    public class EmailInboxMonitorResponse : RespondBase
    {
        private EmailInboxMonitor[] emailInboxMonitor;
        private EmailInboxMonitorMappingType[] emailMappingTypes;

        public EmailInboxMonitorResponse() { }
        public EmailInboxMonitorResponse(UserInfo userInfo) : base(userInfo) { }
        public EmailInboxMonitorResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public EmailInboxMonitorMappingType[] EmailMappingTypes {
            get { return this.emailMappingTypes; }
            set { this.emailMappingTypes = value; }
        }
        [DataMember]
        public EmailInboxMonitor[] EmailInboxMonitor
        {
            get { return this.emailInboxMonitor; }
            set { this.emailInboxMonitor = value;
            }
        }
    }
}

/*
 * Response contract returning a monitor's numeric ID and its full EmailInboxMonitorData, including
 * the decrypted user and password that type carries. The three constructors forward UserInfo and
 * ResultInfo to RespondBase, and both members stay at their defaults until set.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorDataResponse object.</summary>
    [DataContract]
    public class EmailInboxMonitorDataResponse : RespondBase
    {
        private int id;
        private EmailInboxMonitorData emailInboxMonitorData;

        [DataMember]
        public int ID { get { return this.id; } set { this.id = value; } }

        [DataMember]
        public EmailInboxMonitorData EmailInboxMonitorData { get { return this.emailInboxMonitorData; } set { this.emailInboxMonitorData = value; } }

        public EmailInboxMonitorDataResponse() { }
        public EmailInboxMonitorDataResponse(UserInfo userInfo) : base(userInfo) { }
        public EmailInboxMonitorDataResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

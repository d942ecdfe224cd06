/*
 * Response contract with no members beyond RespondBase; the three constructors only forward an
 * optional UserInfo and ResultInfo to the base.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorInitResponse object.</summary>
    [DataContract]
    public class EmailInboxMonitorInitResponse : RespondBase
    {
        public EmailInboxMonitorInitResponse() { }
        public EmailInboxMonitorInitResponse(UserInfo userInfo) : base(userInfo) { }
        public EmailInboxMonitorInitResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

/*
 * Response contract adding nothing to RespondBase; its constructors forward UserInfo and an
 * optional ResultInfo, which is where any execution outcome has to be reported.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorExecuteResponse object.</summary>
    [DataContract]
    public class EmailInboxMonitorExecuteResponse : RespondBase
    {
        public EmailInboxMonitorExecuteResponse() { }
        public EmailInboxMonitorExecuteResponse(UserInfo userInfo) : base(userInfo) { }
        public EmailInboxMonitorExecuteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

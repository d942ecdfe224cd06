/*
 * Response contract with no members of its own; the outcome travels in RespondBase, reached
 * through constructors that pass UserInfo and ResultInfo through unchanged.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorDeleteResponse object.</summary>
    [DataContract]
    public class EmailInboxMonitorDeleteResponse : RespondBase
    {
        public EmailInboxMonitorDeleteResponse() { }
        public EmailInboxMonitorDeleteResponse(UserInfo userInfo) : base(userInfo) { }
        public EmailInboxMonitorDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

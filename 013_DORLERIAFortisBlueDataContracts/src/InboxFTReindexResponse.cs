/*
 * Response contract with no members of its own; results travel only through RespondBase, set via
 * the forwarding constructors.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the InboxFTReindexResponse object.</summary>
    [DataContract]
    public class InboxFTReindexResponse : RespondBase
    {
        public InboxFTReindexResponse() { }
        public InboxFTReindexResponse(UserInfo userInfo) : base(userInfo) { }
        public InboxFTReindexResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

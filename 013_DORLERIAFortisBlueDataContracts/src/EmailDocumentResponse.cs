/*
 * Response contract with no members of its own; all it carries comes from RespondBase through the
 * three forwarding constructors.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class used to define the EmailDocumentResponse object.</summary>
    [DataContract]
    public class EmailDocumentResponse : RespondBase
    {
        public EmailDocumentResponse() { }
        public EmailDocumentResponse(UserInfo userInfo) : base(userInfo) { }
        public EmailDocumentResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

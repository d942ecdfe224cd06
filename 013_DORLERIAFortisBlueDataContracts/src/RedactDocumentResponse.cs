/*
 * Response contract adding no members to RespondBase; any result is reported through the base,
 * filled by the three forwarding constructors.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the RedactDocumentResponse object.</summary>
    [DataContract]
    public class RedactDocumentResponse : RespondBase
    {
        public RedactDocumentResponse() { }
        public RedactDocumentResponse(UserInfo userInfo) : base(userInfo) { }
        public RedactDocumentResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

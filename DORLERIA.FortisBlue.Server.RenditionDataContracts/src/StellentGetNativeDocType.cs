using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.RenditionDataContracts
{
    [DataContract]
    public class StellentGetNativeDocTypeRequest : RequestBase
    {
        [DataMember]
        public string InFileName { get; set; }
    }

    [DataContract]
    public class StellentGetNativeDocTypeResponse : ResponseBase
    {
        /// <summary>
        /// Only members marked DataMember are serialized; MimeType is sent as an int, not as a MIME
        /// string.
        /// </summary>
        public StellentGetNativeDocTypeResponse() { }
        public StellentGetNativeDocTypeResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public int MimeType { get; set; }
    }
}

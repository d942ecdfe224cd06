using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.RenditionDataContracts
{
    [DataContract]
    public class StellentExportTextToFileRequest : RequestBase
    {
        [DataMember]
        public string InFileName { get; set; }
        [DataMember]
        public string OutFileName { get; set; }
    }

    /// <summary>
    /// The response holds only a page count; the contract does not return the text itself.
    /// </summary>
    [DataContract]
    public class StellentExportTextToFileResponse : ResponseBase
    {
        public StellentExportTextToFileResponse() { }
        public StellentExportTextToFileResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public int PageCount { get; set; }
    }
}

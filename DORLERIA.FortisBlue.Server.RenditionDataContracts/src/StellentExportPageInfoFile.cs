using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.RenditionDataContracts
{
    /// <summary>
    /// Input and output are both file names; the response carries only a page count.
    /// </summary>
    [DataContract]
    public class StellentExportPageInfoFileRequest : RequestBase
    {
        [DataMember]
        public string InFileName { get; set; }
        [DataMember]
        public string OutFileName { get; set; }
    }

    [DataContract]
    public class StellentExportPageInfoFileResponse : ResponseBase
    {
        public StellentExportPageInfoFileResponse() { }
        public StellentExportPageInfoFileResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// Zero when unset, so a zero count alone does not show that the call ran.
        /// </summary>
        [DataMember]
        public int PageCount { get; set; }
    }
}

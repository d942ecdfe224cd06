using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.RenditionDataContracts
{
    [DataContract]
    public class StellentExportToImageFileRequest : RequestBase
    {
        [DataMember]
        public string InFileName { get; set; }
        [DataMember]
        public string OutFileName { get; set; }
        /// <summary>
        /// Quality is a bare int; nothing in the contract bounds its range.
        /// </summary>
        [DataMember]
        public int Quality { get; set; }
    }

    /// <summary>
    /// Same shape as the other Stellent responses: the base info plus PageCount.
    /// </summary>
    [DataContract]
    public class StellentExportToImageFileResponse : ResponseBase
    {
        public StellentExportToImageFileResponse() { }
        public StellentExportToImageFileResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public int PageCount { get; set; }
    }
}

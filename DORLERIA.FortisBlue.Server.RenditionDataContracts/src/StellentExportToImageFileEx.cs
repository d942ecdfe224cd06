using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.RenditionDataContracts
{
    /// <summary>
    /// Extends the plain image export request with DPI and Color; the other three members match.
    /// </summary>
    [DataContract]
    public class StellentExportToImageFileExRequest : RequestBase
    {
        [DataMember]
        public string InFileName { get; set; }
        [DataMember]
        public string OutFileName { get; set; }
        [DataMember]
        public int Quality { get; set; }
        [DataMember]
        public int DPI { get; set; }
        /// <summary>
        /// Defaults to false when unset.
        /// </summary>
        [DataMember]
        public bool Color { get; set; }
    }

    [DataContract]
    public class StellentExportToImageFileExResponse : ResponseBase
    {
        public StellentExportToImageFileExResponse() { }
        public StellentExportToImageFileExResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public int PageCount { get; set; }
    }
}

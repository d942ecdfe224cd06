using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.RenditionDataContracts
{
    [DataContract]
    public class StellentExportToImageFileWithHitHighlightsRequest : RequestBase
    {
        [DataMember]
        public string InFileName { get; set; }
        [DataMember]
        public string OutFileName { get; set; }
        [DataMember]
        public int Quality { get; set; }
        /// <summary>
        /// Offsets and HitSize stay null unless the caller sets them.
        /// </summary>
        [DataMember]
        public int[] Offsets { get; set; }
        /// <summary>
        /// HitCount is sent separately from the Offsets and HitSize arrays; nothing here keeps the
        /// three consistent.
        /// </summary>
        [DataMember]
        public int HitCount { get; set; }
        [DataMember]
        public int[] HitSize { get; set; }
    }

    [DataContract]
    public class StellentExportToImageFileWithHitHighlightsResponse : ResponseBase
    {
        public StellentExportToImageFileWithHitHighlightsResponse() { }
        public StellentExportToImageFileWithHitHighlightsResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public int PageCount { get; set; }
    }
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
{
    [DataContract]
    public class OcrMICRZoneRequest : RequestBase
    {
        [DataMember]
        public string MICRType { get; set; }
        [DataMember]
        public string FilePath { get; set; }
        /// <summary>
        /// These are edges, not an origin and size, matching OcrBarcodeZoneRequest member for
        /// member apart from MICRType.
        /// </summary>
        [DataMember]
        public int Left { get; set; }
        [DataMember]
        public int Top { get; set; }
        [DataMember]
        public int Right { get; set; }
        [DataMember]
        public int Bottom { get; set; }
        /// <summary>
        /// Defaults to zero when unset.
        /// </summary>
        [DataMember]
        public int Orientation { get; set; }
    }

    [DataContract]
    public class OcrMICRZoneRespose : ResposeBase
    {
        public OcrMICRZoneRespose() { }
        public OcrMICRZoneRespose(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public string Text { get; set; }
    }
}

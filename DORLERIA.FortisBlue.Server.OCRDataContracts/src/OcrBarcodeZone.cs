using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
{
    [DataContract]
    public class OcrBarcodeZoneRequest : RequestBase
    {
        [DataMember]
        public string BarcodeType { get; set; }
        [DataMember]
        public string FilePath { get; set; }
        /// <summary>
        /// The zone is given as four edges, not as an origin and a size.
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
        /// Orientation is a bare int; nothing here restricts its values.
        /// </summary>
        [DataMember]
        public int Orientation { get; set; }
    }

    [DataContract]
    public class OcrBarcodeZoneRespose : ResposeBase
    {
        public OcrBarcodeZoneRespose() { }
        public OcrBarcodeZoneRespose(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public string Text { get; set; }
    }
}

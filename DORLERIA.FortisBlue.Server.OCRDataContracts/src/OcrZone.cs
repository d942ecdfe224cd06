using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
{
    [DataContract]
    public class OcrZoneRequest : RequestBase
    {
        [DataMember]
        public string FilePath { get; set; }
        /// <summary>
        /// Uses the same four-edge layout as the other zone requests.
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
        /// Unlike the barcode and MICR zone requests, this one carries languages instead of a type.
        /// </summary>
        [DataMember]
        public string OcrLanguages { get; set; }
        [DataMember]
        public int Orientation { get; set; }
    }

    [DataContract]
    public class OcrZoneRespose : ResposeBase
    {
        public OcrZoneRespose() { }
        public OcrZoneRespose(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public string Text { get; set; }
    }
}

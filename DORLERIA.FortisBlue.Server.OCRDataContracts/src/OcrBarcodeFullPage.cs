using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
{
    [DataContract]
    public class OcrBarcodeFullPageRequest : RequestBase
    {
        [DataMember]
        public string BarcodeType { get; set; }
        [DataMember]
        public string FilePath { get; set; }
    }

    /// <summary>
    /// Only members marked DataMember are serialized; the constructors just pass user and result
    /// info to the base.
    /// </summary>
    [DataContract]
    public class OcrBarcodeFullPageRespose : ResposeBase
    {
        public OcrBarcodeFullPageRespose() { }
        public OcrBarcodeFullPageRespose(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public string Text { get; set; }
    }
}

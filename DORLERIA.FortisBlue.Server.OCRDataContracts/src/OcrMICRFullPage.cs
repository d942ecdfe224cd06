using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
{
    [DataContract]
    public class OcrMICRFullPageRequest : RequestBase
    {
        /// <summary>
        /// MICRType is free text rather than an enum, so the request does not check it.
        /// </summary>
        [DataMember]
        public string MICRType { get; set; }
        [DataMember]
        public string FilePath { get; set; }
    }

    [DataContract]
    public class OcrMICRFullPageRespose : ResposeBase
    {
        public OcrMICRFullPageRespose() { }
        public OcrMICRFullPageRespose(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public string Text { get; set; }
    }
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
{
    [DataContract]
    public class OcrFullPageRequest : RequestBase
    {
        [DataMember]
        public string FilePath { get; set; }
        /// <summary>
        /// A single string, so several languages must share one value.
        /// </summary>
        [DataMember]
        public string OcrLanguages { get; set; }
    }

    [DataContract]
    public class OcrFullPageRespose : ResposeBase
    {
        public OcrFullPageRespose() { }
        public OcrFullPageRespose(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public string Text { get; set; }
    }
}

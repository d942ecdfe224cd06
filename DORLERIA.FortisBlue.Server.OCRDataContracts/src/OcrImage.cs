using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
{
    [DataContract]
    public class OcrImageRequest : RequestBase
    {
        [DataMember]
        public string InputFilePath { get; set; }
        [DataMember]
        public string OutputFilePath { get; set; }
        /// <summary>
        /// FileId is a Guid alongside the path strings; it reads as Guid.Empty when unset.
        /// </summary>
        [DataMember]
        public Guid FileId { get; set; }
        /// <summary>
        /// ArchivePath is a separate member that stays null unless the caller fills it.
        /// </summary>
        [DataMember]
        public string ArchivePath { get; set; }
        [DataMember]
        public string OcrLanguages { get; set; }
    }

    [DataContract]
    public class OcrImageRespose : ResposeBase
    {
        public OcrImageRespose() { }
        public OcrImageRespose(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public string Text { get; set; }
    }
}

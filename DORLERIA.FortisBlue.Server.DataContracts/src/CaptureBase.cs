using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class CaptureBase
    {
        public Guid DBID { get; set; }
        public Guid DestinationFolderOrInboxID { get; set; }
        public Guid TypeID { get; set; }
        public bool UseDataForSystemEnteredFields { get; set; }
        /// <summary>
        /// OcrSettings and ImageEnhancementSettings are references and are null on a new instance.
        /// </summary>
        public OCRSettings OcrSettings { get; set; }
        public ImageEnhancementSettings ImageEnhancementSettings { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FileDataInfo
    {
        public Guid FileID { get; set; }
        public AuxFileInfo[] auxFiles { get; set; }
        public bool isImageFormat { get; set; }
        public int numOfPages { get; set; }
        public string originalFileName { get; set; }
        public PageDetail[] pageDetails { get; set; }
        public int sequentialPageNum { get; set; }
        public string storagePath { get; set; }
        /// <summary>
        /// Has no storage of its own: reading or writing fileID reads or writes FileID, so the two
        /// names always agree.
        /// </summary>
        public Guid fileID { get { return FileID; } set { FileID = value; } }
        public string mimeType { get; set; }
        public string storageName { get; set; }
        public string FileName { get; set; }
        public bool isReadOnly { get; set; }
        public string objectPath { get; set; }
    }
}

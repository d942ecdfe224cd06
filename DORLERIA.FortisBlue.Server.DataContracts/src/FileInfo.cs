using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Size is a long so files past 2 GB fit; PageCount and Dpi are ints.
    /// </summary>
    [Serializable]
    public class FileInfo
    {
        public string CaptureFileName { get; set; }
        public int Dpi { get; set; }
        public Guid FileID { get; set; }
        public string FileType { get; set; }
        public bool IsImageType { get; set; }
        public int PageCount { get; set; }
        public string Path { get; set; }
        public string RtfText { get; set; }
        public string SHA1Hash { get; set; }
        public long Size { get; set; }
    }
}

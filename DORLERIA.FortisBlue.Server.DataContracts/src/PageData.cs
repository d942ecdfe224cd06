using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// auxFileGuids stays null until assigned, and lastModified defaults to DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class PageData
    {
        public Guid[] auxFileGuids { get; set; }
        public DateTime lastModified { get; set; }
        public string mimeType { get; set; }
        public int numOfPages { get; set; }
        public string originalFileName { get; set; }
        public string relativeFolder { get; set; }
        public int sequentialPageNum { get; set; }
        public bool renderedFileType { get; set; }
    }
}

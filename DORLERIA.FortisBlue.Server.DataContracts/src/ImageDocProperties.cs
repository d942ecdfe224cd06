using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Per-file values sit in separate arrays; keeping their lengths and order matched is left to
    /// whoever fills them.
    /// </summary>
    [Serializable]
    public class ImageDocProperties
    {
        public Guid[] fileID { get; set; }
        public DateTime[] fileLastModified { get; set; }
        public string[] mimeType { get; set; }
        public string[] originalFileName { get; set; }
        public int[] pageCount { get; set; }
        public int[] sequenceNum { get; set; }
        public string[] storagePath { get; set; }
        public Guid typeID { get; set; }
        public bool[] renderedFileType { get; set; }
        public DORLERIA.Fortis.FileScrubMode scrubSetting { get; set; }
        public DORLERIA.Fortis.Rowver modTimestamp { get; set; }
    }
}

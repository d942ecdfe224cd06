using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// The page files of a document version as the rendition engine reads them: one entry per
    /// file in each array, in sequence order.
    /// </summary>
    public class ImageDocProperties
    {
        public Guid[] fileID;
        public int[] pageCount;
        public string[] storagePath;
        public int[] sequenceNum;
        public string[] mimeType;
        public string[] originalFileName;
        public DateTime[] fileLastModified;
        public bool[] renderedFileType;
        public Guid typeID;
        public FileScrubMode scrubSetting;
        public Rowver modTimestamp;
    }

    /// <summary>
    /// The annotations of one page that a caller hands to page rendering.
    /// </summary>
    public class PageAnnotation
    {
    }
}

/*
 * A stored document of one type: field values come from TypedObjectBase, and it adds its database
 * and folder, location, files and renditions, page count, version, checkout and hold state, and
 * search hits.
 */
using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Document : TypedObjectBase
    {
        public string CheckedOutBy { get; set; }
        public Guid DatabaseID { get; set; }
        public Guid DocumentID { get; set; }
        public FileInfo[] Fileinfo { get; set; }
        public Guid FolderID { get; set; }
        public HitResults Hits { get; set; }
        public string Location { get; set; }
        public bool Master { get; set; }
        public int PageCount { get; set; }
        public RenditionInfo RenderedImages { get; set; }
        public string RepositoryType { get; set; }
        public string Version { get; set; }
        public bool OnHold { get; set; }
    }
}

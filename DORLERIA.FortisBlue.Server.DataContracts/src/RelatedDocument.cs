using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Plain serializable holder; unset Guid members read as Guid.Empty and unset strings as null.
    /// </summary>
    [Serializable]
    public class RelatedDocument
    {
        public Guid DatabaseID { get; set; }
        public Guid DocumentID { get; set; }
        public Guid FolderID { get; set; }
        public string Name { get; set; }
        public string RelationshipName { get; set; }
        public Guid TypeID { get; set; }
        public string TypeName { get; set; }
        public string Version { get; set; }
        public Guid VersionID { get; set; }
    }
}

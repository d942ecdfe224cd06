using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class UserDBFaPermissions
    {
        /// <summary>
        /// Flags for the database identified by DBID; each flag defaults to false when left unset.
        /// </summary>
        public Guid DBID { get; set; }
        public bool HasDocumentEmail { get; set; }
        public bool HasDocumentExport { get; set; }
        public bool HasDocumentExportEncrypted { get; set; }
        public bool HasDocumentLaunch { get; set; }
        public bool HasDocumentPrint { get; set; }
        public bool HasDocumentUndoCheckOut { get; set; }
        public bool HasFolderAdd { get; set; }
        public bool HasQueryAdd { get; set; }
        public bool HasQueryExport { get; set; }
        public bool HasInboxAdd { get; set; }
    }
}

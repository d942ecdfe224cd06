using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the FolderCopyRequest object.</summary>
    [DataContract]
    public class FolderCopyRequest : RequestBase
    {
        /// <summary>
        /// Guid fields default to Guid.Empty, so any identifier the client leaves unset reaches the
        /// service as an empty Guid rather than null.
        /// </summary>
        private Guid databaseId;
        private Guid folderId;
        private Guid newDatabaseId;
        private Guid newParentFolderId;
        private bool includeDocuments;


        /// <summary>Database Identification</summary>
        [DataMember]
        public Guid DatabaseID { get { return databaseId; } set { databaseId = value; } }

        /// <summary>Folder that is being copied</summary>
        [DataMember]
        public Guid FolderID { get { return folderId; } set { folderId = value; } }

        /// <summary>Database where folder will be copied to</summary>
        [DataMember]
        public Guid NewDatabaseID { get { return newDatabaseId; } set { newDatabaseId = value; } }

        /// <summary>Folder where folder will be copied in to (NewParentID = DatabaseID, CreateInDB = true).</summary>
        [DataMember]
        public Guid NewParentFolderID { get { return newParentFolderId; } set { newParentFolderId = value; } }

        /// <summary>Include documents when copying folder</summary>
        [DataMember]
        public bool IncludeDocuments { get { return includeDocuments; } set { includeDocuments = value; } }
    }
}

using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the FolderMoveRequest object.</summary>
    [DataContract]
    public class FolderMoveRequest : RequestBase
    {

        /// <summary>
        /// Same shape as FolderCopyRequest. A move request therefore serializes with the same
        /// member names, and any field the client omits arrives as Guid.Empty or false.
        /// </summary>
        private Guid databaseId;
        private Guid folderId;
        private Guid newDatabaseId;
        private Guid newParentFolderId;
        private bool includeDocuments;


        /// <summary>Database Identification</summary>
        [DataMember]
        public Guid DatabaseID { get { return databaseId; } set { databaseId = value; } }

        /// <summary>Folder that is being moved</summary>
        [DataMember]
        public Guid FolderID { get { return folderId; } set { folderId = value; } }

        /// <summary>Database where folder will be moved to</summary>
        [DataMember]
        public Guid NewDatabaseID { get { return newDatabaseId; } set { newDatabaseId = value; } }

        /// <summary>Folder where folder will be moved in to (NewParentID = DatabaseID, CreateInDB = true).</summary>
        [DataMember]
        public Guid NewParentFolderID { get { return newParentFolderId; } set { newParentFolderId = value; } }

        /// <summary>Include documents when moving folder</summary>
        [DataMember]
        public bool IncludeDocuments { get { return includeDocuments; } set { includeDocuments = value; } }
    }
}

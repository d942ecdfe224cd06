/*
 * Request contract naming a folder by two Guids, the database it lives in and the folder itself,
 * so the pair together identifies what to purge; no other options are carried.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the FolderPurgeRequest object.</summary>
    [DataContract]
    public class FolderPurgeRequest : RequestBase
    {
        private Guid databaseId;
        private Guid folderID;

        /// <summary>Database Identification</summary>
        [DataMember]
        public Guid DatabaseID { get { return databaseId; } set { databaseId = value; } }

        /// <summary>Folder to delete</summary>
        [DataMember]
        public Guid FolderID { get { return folderID; } set { folderID = value; } }
    }
}

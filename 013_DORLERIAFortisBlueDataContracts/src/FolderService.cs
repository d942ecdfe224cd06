/*
 * Defines the request and response for listing folders. The request names a database and a folder
 * by Guid. The response returns a Folder array together with a database id, and its constructors
 * only forward user and result info to RespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    #region Client.Folder

    #region GetList

    [DataContract]
    public class FolderGetListRequest : RequestBase
    {
        private Guid databaseId;
        private Guid folderId;

        [DataMember]
        public Guid DatabaseId
        {
            get
            {
                return databaseId;
            }
            set
            {
                databaseId = value;
            }
        }

        [DataMember]
        public Guid FolderId
        {
            get
            {
                return folderId;
            }
            set
            {
                folderId = value;
            }
        }
    }

    /// <summary>
    /// Folders and DatabaseId are independent members, so setting one does not fill the other.
    /// Folders stays null until assigned.
    /// </summary>
    [DataContract]
    public class FolderGetListRespond : RespondBase
    {
        private Folder[] folders;
        private Guid databaseId;

        public FolderGetListRespond()
        {
        }

        public FolderGetListRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public FolderGetListRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public Folder[] Folders
        {
            get
            {
                return (folders);
            }
            set
            {
                folders = value;
            }
        }

        /// <summary>
        /// Guid is a value type, so an unset DatabaseId is sent as Guid.Empty rather than left out.
        /// </summary>
        [DataMember]
        public Guid DatabaseId
        {
            get
            {
                return databaseId;
            }
            set
            {
                databaseId = value;
            }
        }


    }
    #endregion GetList

    #endregion

}

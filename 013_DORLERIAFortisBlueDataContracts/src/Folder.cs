/*
 * Declares request and response messages to get, create, update, delete and run FolderFTReindex on
 * folders within a database. Get, delete and reindex requests each identify the folder by
 * DatabaseID and FolderID. Create takes a database, a parent folder and a Folder object, while
 * update takes a database and a Folder object with no separate folder identifier. Every response
 * forwards userInfo and resultInfo to RespondBase; get, create and update responses return a
 * Folder, delete returns a flag, and reindex returns nothing of its own.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// The same DatabaseID and FolderID pair is repeated in FolderDeleteRequest and
    /// FolderFTReindexRequest.
    /// </summary>
    [DataContract]
    public class FolderGetRequest : RequestBase
    {
        private Guid databaseId;
        private Guid folderID;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid FolderID
        {
            get { return folderID; }
            set { folderID = value; }
        }

    }

    /// <summary>
    /// The property is named Folder and has type Folder, which C# allows; on the wire the member is
    /// Folder, while the create and update responses use FolderInfo.
    /// </summary>
    [DataContract]
    public class FolderGetResponse : RespondBase
    {
        //** MemberData *****************
        private Folder folder;

        //** Constructors ***************
        public FolderGetResponse() : base() { }
        public FolderGetResponse(UserInfo userInfo) : base(userInfo) { }
        public FolderGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        //** Properties *****************
        [DataMember]
        public Folder Folder
        {
            get { return folder; }
            set { folder = value; }
        }
    }



    [DataContract]
    public class FolderCreateRequest : RequestBase
    {
        private Guid databaseId;
        /// <summary>
        /// ParentFolderID travels beside FolderInfo rather than inside it, and create is the only
        /// folder request that names a parent.
        /// </summary>
        private Guid parentFolderID;
        private Folder folderInfo;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid ParentFolderID
        {
            get { return parentFolderID; }
            set { parentFolderID = value; }
        }

        [DataMember]
        public Folder FolderInfo
        {
            get { return folderInfo; }
            set { folderInfo = value; }
        }

    }

    /// <summary>
    /// Returns the folder under FolderInfo, matching the request member name rather than the Folder
    /// name used by FolderGetResponse.
    /// </summary>
    [DataContract]
    public class FolderCreateResponse : RespondBase
    {
        //** MemberData *****************
        private Folder folder;

        //** Constructors ***************
        public FolderCreateResponse() : base() { }
        public FolderCreateResponse(UserInfo userInfo) : base(userInfo) { }
        public FolderCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        //** Properties *****************
        [DataMember]
        public Folder FolderInfo
        {
            get { return folder; }
            set { folder = value; }
        }
    }



    /// <summary>
    /// Has no FolderID member, so the folder being updated is identified only by what FolderInfo
    /// carries.
    /// </summary>
    [DataContract]
    public class FolderUpdateRequest : RequestBase
    {
        private Guid databaseId;

        private Folder folderInfo;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Folder FolderInfo
        {
            get { return folderInfo; }
            set { folderInfo = value; }
        }

    }


    /// <summary>
    /// Has the same shape as FolderCreateResponse: one Folder returned as FolderInfo, null until
    /// assigned.
    /// </summary>
    [DataContract]
    public class FolderUpdateResponse : RespondBase
    {
        //** MemberData *****************
        private Folder folder;

        //** Constructors ***************
        public FolderUpdateResponse() : base() { }
        public FolderUpdateResponse(UserInfo userInfo) : base(userInfo) { }
        public FolderUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        //** Properties *****************
        [DataMember]
        public Folder FolderInfo
        {
            get { return folder; }
            set { folder = value; }
        }
    }


    [DataContract]
    public class FolderDeleteRequest : RequestBase
    {
        private Guid databaseId;
        private Guid folderID;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid FolderID
        {
            get { return folderID; }
            set { folderID = value; }
        }

    }

    [DataContract]
    public class FolderDeleteResponse : RespondBase
    {
        /// <summary>
        /// A bool defaults to false, so a response built without setting it reports false.
        /// </summary>
        private bool documentsAreCheckedOutInFolder;

        //** Constructors ***************
        public FolderDeleteResponse() : base() { }
        public FolderDeleteResponse(UserInfo userInfo) : base(userInfo) { }
        public FolderDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        //** Properties *****************
        [DataMember]
        public bool DocumentsAreCheckedOutInFolder
        {
            get { return documentsAreCheckedOutInFolder; }
            set { documentsAreCheckedOutInFolder = value; }
        }
    }

    [DataContract]
    public class FolderFTReindexRequest : RequestBase
    {
        private Guid databaseId;
        private Guid folderID;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid FolderID
        {
            get { return folderID; }
            set { folderID = value; }
        }

    }

    /// <summary>
    /// Adds no members, so the outcome of the reindex travels only through RespondBase.
    /// </summary>
    [DataContract]
    public class FolderFTReindexResponse : RespondBase
    {
        //** Constructors ***************
        public FolderFTReindexResponse() : base() { }
        public FolderFTReindexResponse(UserInfo userInfo) : base(userInfo) { }
        public FolderFTReindexResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

}

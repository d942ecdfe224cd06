/*
 * Defines request and response contracts for client document operations: paged listing of a folder
 * or inbox by type, listing a folder, fetching one document version, updating a document, and an
 * update that also carries page annotations, redactions, rotations and enhancements. Requests hold
 * identifiers and options as plain properties with no validation. Responses wrap DocumentResults
 * values on top of RespondBase, and their constructors only forward UserInfo and ResultInfo to the
 * base. The update-all request inherits from the update request, so it serializes the base
 * database id and document along with its own page-level arrays.
 */
using System;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    #region Client.Document

    #region GetFolderOrInboxListByType

    /// <summary>
    /// Holds paging and filtering options for listing documents of one type in a folder or inbox.
    /// Every setter stores its value as given. Nothing here checks that StartRow is below EndRow,
    /// that the ids are non-empty, or that the type string is set.
    /// </summary>
    [DataContract]
    public class DocumentGetFolderOrInboxListByTypeRequest : RequestBase
    {
        Guid databaseId;
        Guid folderOrInboxId;
        string typeNameOrID;
        string sortField;
        int startRow;
        int endRow;
        bool allVersions;
        bool useSpecialVersionSort;
        bool getCount;

        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid FolderOrInboxId
        {
            get
            {
                return folderOrInboxId;
            }
            set
            {
                folderOrInboxId = value;
            }
        }

        [DataMember]
        public String TypeNameOrID
        {
            get
            {
                return typeNameOrID;
            }
            set
            {
                typeNameOrID = value;
            }
        }

        [DataMember]
        public String SortField
        {
            get
            {
                return sortField;
            }
            set
            {
                sortField = value;
            }
        }

        /// <summary>
        /// StartRow and EndRow are plain ints that default to zero, so a request that sets neither
        /// sends 0 and 0.
        /// </summary>
        [DataMember]
        public int StartRow
        {
            get
            {
                return startRow;
            }
            set
            {
                startRow = value;
            }
        }

        [DataMember]
        public int EndRow
        {
            get
            {
                return endRow;
            }
            set
            {
                endRow = value;
            }
        }

        /// <summary>
        /// AllVersions, UseSpecialVersionSort and GetCount are independent flags, and each is false
        /// unless set.
        /// </summary>
        [DataMember]
        public bool AllVersions
        {
            get
            {
                return allVersions;
            }
            set
            {
                allVersions = value;
            }
        }

        [DataMember]
        public bool UseSpecialVersionSort
        {
            get
            {
                return useSpecialVersionSort;
            }
            set
            {
                useSpecialVersionSort = value;
            }
        }

        [DataMember]
        public bool GetCount
        {
            get
            {
                return getCount;
            }
            set
            {
                getCount = value;
            }
        }
    }

    /// <summary>
    /// The response for the folder-or-inbox listing holds one DocumentResults value plus a 64-bit
    /// Count.
    /// </summary>
    [DataContract]
    public class DocumentGetFolderOrInboxListByTypeRespond : RespondBase
    {
        private DocumentResults documents;
        /// <summary>
        /// A constructor leaves this at 0. A serializer that skips constructors also leaves it at
        /// 0, because that is the Int64 default.
        /// </summary>
        private Int64 count = 0;
        public DocumentGetFolderOrInboxListByTypeRespond()
        {
        }

        public DocumentGetFolderOrInboxListByTypeRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentGetFolderOrInboxListByTypeRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// The property is named DocumentResults after its type, while the backing field is
        /// documents. The wire name follows the property.
        /// </summary>
        [DataMember]
        public DocumentResults DocumentResults
        {
            get
            {
                return (documents);
            }
            set
            {
                documents = value;
            }
        }

        [DataMember]
        public Int64 Count
        {
            get { return count; }
            set { count = value; }
        }

    }
        #endregion

    #region GetList

    /// <summary>
    /// Identifies a folder within a database by two Guids. An unset id is sent as Guid.Empty.
    /// </summary>
    [DataContract]
    public class DocumentGetListRequest : RequestBase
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
    /// Unlike the folder-or-inbox response, this one holds an array of DocumentResults rather than
    /// a single value, and it has no count.
    /// </summary>
    [DataContract]
    public class DocumentGetListRespond : RespondBase
    {
        private DocumentResults[] documents;

        public DocumentGetListRespond()
        {
        }

        public DocumentGetListRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentGetListRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public DocumentResults[] DocumentResults
        {
            get
            {
                return (documents);
            }
            set
            {
                documents = value;
            }
        }
    }
    #endregion GetList

    #region Get

    /// <summary>
    /// Selects one document version by database id and version id.
    /// </summary>
    [DataContract]
    public class DocumentGetRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;

        [DataMember]
        public Guid DatabaseID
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
        public Guid VersionID
        {
            get
            {
                return versionId;
            }
            set
            {
                versionId = value;
            }
        }
    }

    /// <summary>
    /// Has the same two members as DocumentGetRequest but is a separate contract type with no
    /// inheritance between them, so changing one leaves the other unchanged.
    /// </summary>
    [DataContract]
    public class DocumentGetExRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;

        [DataMember]
        public Guid DatabaseID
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
        public Guid VersionID
        {
            get
            {
                return versionId;
            }
            set
            {
                versionId = value;
            }
        }
    }

    /// <summary>
    /// Holds a single DocumentResults, and the field is null until assigned.
    /// </summary>
    [DataContract]
    public class DocumentGetResponse : RespondBase
    {
        private DocumentResults document;

        public DocumentGetResponse()
        {
        }

        public DocumentGetResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentGetResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public DocumentResults Document
        {
            get
            {
                return (document);
            }
            set
            {
                document = value;
            }
        }
    }
    #endregion Get

    #region Update

    /// <summary>
    /// Sends a whole DocumentResults object together with its database id. DocumentUpdateAllRequest
    /// inherits both members.
    /// </summary>
    [DataContract]
    public class DocumentUpdateRequest : RequestBase
    {
        private Guid databaseId;
        private DocumentResults document;

        [DataMember]
        public Guid DatabaseID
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
        public DocumentResults Document
        {
            get
            {
                return (document);
            }
            set
            {
                document = value;
            }
        }
    }

    /// <summary>
    /// Has the same shape as DocumentGetResponse but is its own contract type.
    /// </summary>
    [DataContract]
    public class DocumentUpdateResponse : RespondBase
    {
        private DocumentResults document;

        public DocumentUpdateResponse()
        {
        }

        public DocumentUpdateResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentUpdateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public DocumentResults Document
        {
            get
            {
                return (document);
            }
            set
            {
                document = value;
            }
        }
    }
    #endregion

    #region UpdateAll

    /// <summary>
    /// Extends the update request, so a serialized instance carries DatabaseID and Document from
    /// the base, followed by its own members. Each page-level array may be left null independently
    /// of the others.
    /// </summary>
    [DataContract]
    public class DocumentUpdateAllRequest : DocumentUpdateRequest
    {
        private Guid versionId;
        private PageAnnotations[] annotations;
        private PageAnnotations[] redactions;
        private RotateDocumentBatchPagesItem[] pgItems;
        private EnhanceDocumentPagesItem[] pgItemsEnhance;

        /// <summary>
        /// Adds a version id alongside the Document inherited from the base request.
        /// </summary>
        [DataMember]
        public Guid VersionID
        {
            get
            {
                return versionId;
            }
            set
            {
                versionId = value;
            }
        }

        [DataMember]
        public PageAnnotations[] PageAnnotations
        {
            get
            {
                return (annotations);
            }
            set
            {
                annotations = value;
            }
        }

        /// <summary>
        /// Redactions uses the same PageAnnotations element type as PageAnnotations, so only the
        /// member name tells them apart.
        /// </summary>
        [DataMember]
        public PageAnnotations[] Redactions
        {
            get
            {
                return (redactions);
            }
            set
            {
                redactions = value;
            }
        }

        /// <summary>
        /// The field pgItems holds rotation items and pgItemsEnhance holds enhancement items. The
        /// contract uses the public names PageRotations and PageEnhancements.
        /// </summary>
        [DataMember]
        public RotateDocumentBatchPagesItem[] PageRotations
        {
            get
            {
                return (pgItems);
            }
            set
            {
                pgItems = value;
            }
        }

        [DataMember]
        public EnhanceDocumentPagesItem[] PageEnhancements
        {
            get
            {
                return (pgItemsEnhance);
            }
            set
            {
                pgItemsEnhance = value;
            }
        }
    }
    #endregion UpdateAll

    #endregion

}

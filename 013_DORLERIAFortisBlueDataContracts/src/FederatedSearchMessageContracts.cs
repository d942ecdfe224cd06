/*
 * Message contracts for repositories, servers, content-type mappings, folder and document access,
 * and search across several sources. Each operation pairs a RequestBase-derived request with a
 * response derived from RespondBase, or in one case from TypesListRespond. A repository is
 * addressed by a Guid exposed as SPID. Federated search takes arrays of repository and database
 * Guids and returns an array of FederatedSearchDocumentResults, while the single-repository search
 * returns one such object. Paging is carried by StartRow, EndRow and GetCount members, and only
 * DataMember properties are serialized.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Single repository lookup: the payload stays null until the handler assigns it.
    /// </summary>
    [DataContract]
    public class SharePointRepositoryGetResponse : RespondBase
    {
        private SharePointRepository sharePointRepository;

        [DataMember]
        public SharePointRepository SharePointRepository{get{return sharePointRepository;}set{sharePointRepository = value;}}
        
        public SharePointRepositoryGetResponse(){}
        public SharePointRepositoryGetResponse(UserInfo userInfo) : base(userInfo){}
        public SharePointRepositoryGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}
    }

    /// <summary>
    /// The repository is identified by SPID alone, and an unset value is Guid.Empty.
    /// </summary>
    [DataContract]
    public class SharePointRepositoryGetRequest : RequestBase
    {
        private Guid spid;
        [DataMember]
        public Guid SPID { get { return spid; } set { spid = value; } }
    }

    [DataContract]
    public class SharePointRepositoryGetListResponse : RespondBase
    {
        /// <summary>
        /// A reader of this array should treat null and zero-length as separate cases, because they
        /// serialize differently.
        /// </summary>
        private SharePointRepository[] sharePointRepositories;
        
        [DataMember]
        public SharePointRepository[] SharePointRepositories{get{return sharePointRepositories;}set{sharePointRepositories = value;}}
        public SharePointRepositoryGetListResponse(){}
        public SharePointRepositoryGetListResponse(UserInfo userInfo) : base(userInfo){}
        public SharePointRepositoryGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}
    }
    
    /// <summary>
    /// Declares no members of its own, so whatever RequestBase holds is everything this request
    /// sends.
    /// </summary>
    [DataContract]
    public class SharePointRepositoryGetListRequest : RequestBase
    {
        
    }
    
    /// <summary>
    /// Adds no members, so the outcome of the delete is carried only by what RespondBase holds.
    /// </summary>
    [DataContract]
    public class SharePointRepositoryDeleteResponse : RespondBase
    {
        public SharePointRepositoryDeleteResponse(){}
        public SharePointRepositoryDeleteResponse(UserInfo userInfo) : base(userInfo){}
        public SharePointRepositoryDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}
    }
    
    /// <summary>
    /// Keyed the same way as the get request, by a single SPID Guid.
    /// </summary>
    [DataContract]
    public class SharePointRepositoryDeleteRequest : RequestBase
    {
        private Guid spid;
        [DataMember]
        public Guid SPID { get { return spid; } set { spid = value; } }
    }
    
    /// <summary>
    /// Set response returns only a Guid, not the full repository object.
    /// </summary>
    [DataContract]
    public class SharePointRepositorySetResponse : RespondBase
    {
        private Guid spid;
        [DataMember]
        public Guid SPID{get{return spid;}set{spid = value;}}
        public SharePointRepositorySetResponse(){}
        public SharePointRepositorySetResponse(UserInfo userInfo) : base(userInfo){}
        public SharePointRepositorySetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}
    }
    
    /// <summary>
    /// Set request sends the whole SharePointRepository object.
    /// </summary>
    [DataContract]
    public class SharePointRepositorySetRequest : RequestBase
    {
        private SharePointRepository sharePointRepository;
        [DataMember]
        public SharePointRepository SharePointRepository{get{return sharePointRepository;}set{sharePointRepository = value;}}
    }
    
    /// <summary>
    /// Derives from TypesListRespond rather than directly from RespondBase, so its payload comes
    /// entirely from that base class. Its constructors only forward their arguments.
    /// </summary>
    [DataContract]
    public class DocumentGetSharePointFolderTypesListRespond : TypesListRespond
    {
        public DocumentGetSharePointFolderTypesListRespond() { }
        public DocumentGetSharePointFolderTypesListRespond(UserInfo userInfo) : base(userInfo) { }
        public DocumentGetSharePointFolderTypesListRespond(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
    
    /// <summary>
    /// Names both a repository and a folder inside it, and both default to Guid.Empty when left
    /// unset.
    /// </summary>
    [DataContract]
    public class DocumentGetSharePointFolderTypesListRequest : RequestBase
    {
        private Guid spId;
        private Guid sharePointFolderId;

        [DataMember]
        public Guid SPID { get { return spId; } set { spId = value; } }
        [DataMember]
        public Guid SharePointFolderID { get { return sharePointFolderId; } set { sharePointFolderId = value; } }
    }
    
    /// <summary>
    /// Repository-wide counterpart of the folder-scoped request above; it carries only SPID, with
    /// no folder Guid.
    /// </summary>
    [DataContract]
    public class SharePointTypesListGetRequest : RequestBase
    {
        private Guid spId;
        
        [DataMember]
        public Guid SPID{get{return spId;}set{spId = value;}}
    }
    
    [DataContract]
    public class SharePointTypesListGetRespond : RespondBase
    {
        /// <summary>
        /// Content types come back as a SharePointContentType array held here, not through
        /// TypesListRespond as in the folder variant.
        /// </summary>
        private SharePointContentType[] types;
        
        [DataMember]
        public SharePointContentType[] Types{get{return types;}set{types = value;}}
        
        public SharePointTypesListGetRespond(){}
        public SharePointTypesListGetRespond(UserInfo userInfo) : base(userInfo){}
        public SharePointTypesListGetRespond(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}
    }

    /// <summary>
    /// The content type is identified by a string while the site is identified by a Guid. A null
    /// ContentTypeID is sent as null, since nothing here checks it.
    /// </summary>
    [DataContract]
    public class SharePointToFortisBlueMappingGetRequest : RequestBase
    {
        private string contentTypeID;
        private Guid sharePointSiteID;

        [DataMember]
        public string ContentTypeID { get { return contentTypeID; } set { contentTypeID = value; } }
        [DataMember]
        public Guid SharePointSiteID { get { return sharePointSiteID; } set { sharePointSiteID = value; } }
    }
    
    [DataContract]
    public class SharePointToFortisBlueMappingGetResponse : RespondBase
    {
        /// <summary>
        /// An array, so one request can yield several mappings, or none.
        /// </summary>
        private SharePointContentTypeMapping[] mappings;
        
        [DataMember]
        public SharePointContentTypeMapping[] Mappings { get { return mappings; } set { mappings = value; } }

        public SharePointToFortisBlueMappingGetResponse(){}
        public SharePointToFortisBlueMappingGetResponse(UserInfo userInfo) : base(userInfo){}
        public SharePointToFortisBlueMappingGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}
    }
    
    /// <summary>
    /// Keyed in the other direction, by a type Guid plus a site Guid. It returns the same
    /// SharePointContentTypeMapping array shape as the request above.
    /// </summary>
    [DataContract]
    public class FortisBlueToSharePointMappingGetRequest : RequestBase
    {
        private Guid typeID;
        private Guid sharePointSiteID;

        [DataMember]
        public Guid TypeID { get { return typeID; } set { typeID = value; } }
        [DataMember]
        public Guid SharePointSiteID { get { return sharePointSiteID; } set { sharePointSiteID = value; } }
    }
    
    [DataContract]
    public class FortisBlueToSharePointMappingGetResponse : RespondBase
    {
        private SharePointContentTypeMapping[] mappings;
        
        [DataMember]
        public SharePointContentTypeMapping[] Mappings { get { return mappings; } set { mappings = value; } }

        public FortisBlueToSharePointMappingGetResponse() { }
        public FortisBlueToSharePointMappingGetResponse(UserInfo userInfo) : base(userInfo) { }
        public FortisBlueToSharePointMappingGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
    
    /// <summary>
    /// Sorted, row-ranged listing of one folder's documents of a given type. TypeNameOrID and
    /// SortField are free strings that nothing here validates.
    /// </summary>
    [DataContract]
    public class DocumentGetSharePointFolderListByTypeRequest : RequestBase
    {
        private Guid sharePointId;
        private Guid sharePointFolderId;
        private string typeNameOrID;
        private string sortField;
        /// <summary>
        /// StartRow and EndRow are plain ints with no check that StartRow is at most EndRow. A
        /// request that sets neither sends 0 for both.
        /// </summary>
        private int startRow;
        private int endRow;
        /// <summary>
        /// Each of the three flags is false unless the caller sets it.
        /// </summary>
        private bool allVersions;
        private bool useSpecialVersionSort;
        private bool getCount;
        
        [DataMember]
        public Guid SPID{get{return sharePointId;}set{sharePointId = value;}}
        [DataMember]
        public Guid SharePointFolderId{get{return sharePointFolderId;}set{sharePointFolderId = value;}}
        [DataMember]
        public string TypeNameOrID{get{return typeNameOrID;}set{typeNameOrID = value;}}
        [DataMember]
        public string SortField { get { return sortField; } set { sortField = value; } }
        [DataMember]
        public int StartRow { get { return startRow; } set { startRow = value; } }
        [DataMember]
        public int EndRow { get { return endRow; } set { endRow = value; } }
        [DataMember]
        public bool AllVersions { get { return allVersions; } set { allVersions = value; } }
        [DataMember]
        public bool UseSpecialVersionSort { get { return useSpecialVersionSort; } set { useSpecialVersionSort = value; } }
        [DataMember]
        public bool GetCount { get { return getCount; } set { getCount = value; } }
    }
    
    [DataContract]
    public class DocumentGetSharePointFolderListByTypeRespond : RespondBase
    {
        /// <summary>
        /// The field is named documents, but it serializes under the property name DocumentResults.
        /// </summary>
        private DocumentResults documents;
        /// <summary>
        /// Defaults to 0, so a zero Count alone does not show whether the handler assigned it.
        /// </summary>
        private int count;
        
        public DocumentGetSharePointFolderListByTypeRespond(){}
        public DocumentGetSharePointFolderListByTypeRespond(UserInfo userInfo) : base(userInfo){}
        public DocumentGetSharePointFolderListByTypeRespond(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo){}
        
        [DataMember]
        public DocumentResults DocumentResults{get{return documents;}set{documents = value;}}
        [DataMember]
        public int Count{get{return count;}set{count = value;}}
    }
    
    /// <summary>
    /// Locates one document by a URL string within a repository; the URL is neither parsed nor
    /// checked here.
    /// </summary>
    [DataContract]
    public class SharePointDocumentGetRequest : RequestBase
    {
        private string fileUrl;
        private Guid sharePointId;

        [DataMember]
        public string FileUrl { get { return fileUrl; } set { fileUrl = value; } }
        [DataMember]
        public Guid SPID { get { return sharePointId; } set { sharePointId = value; } }
    }
    
    [DataContract]
    public class SharePointDocumentGetResponse : RespondBase
    {
        private DocumentResults document;
        
        [DataMember]
        public DocumentResults Document { get { return document; } set { document = value; } }

        public SharePointDocumentGetResponse() { }
        public SharePointDocumentGetResponse(UserInfo userInfo) : base(userInfo) { }
        public SharePointDocumentGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
    
    /// <summary>
    /// Search scoped to a single repository: free text plus that repository's SPID.
    /// </summary>
    [DataContract]
    public class SharePointDocumentSearchRequest : RequestBase
    {
        private string searchText;
        private Guid sharePointId;

        [DataMember]
        public string SearchText { get { return searchText; } set { searchText = value; } }
        [DataMember]
        public Guid SPID { get { return sharePointId; } set { sharePointId = value; } }
    }
    
    [DataContract]
    public class SharePointDocumentSearchResponse : RespondBase
    {
        /// <summary>
        /// Holds one FederatedSearchDocumentResults, whereas FederatedSearchResponse holds an array
        /// of them.
        /// </summary>
        private FederatedSearchDocumentResults results;
        
        [DataMember]
        public FederatedSearchDocumentResults Results { get { return results; } set { results = value; } }

        public SharePointDocumentSearchResponse() { }
        public SharePointDocumentSearchResponse(UserInfo userInfo) : base(userInfo) { }
        public SharePointDocumentSearchResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// Searches many sources at once. SPIDs and DBIDs are arrays, and either of them may be null or
    /// empty.
    /// </summary>
    [DataContract]
    public class FederatedSearchRequest : RequestBase
    {
        private string searchText;
        private string documentName;
        
        private Guid[] sharePointIds;
        private Guid[] databaseIds;
        /// <summary>
        /// The four date bounds are strings, so no format or ordering between begin and end is
        /// enforced here, and any of them may be left null.
        /// </summary>
        private string beginCreatedDate;
        private string endCreatedDate;
        private string beginModifiedDate;
        private string endModifiedDate;
        /// <summary>
        /// Row range and count flag work like those in the folder listing request: ints default to
        /// 0 and the flag defaults to false.
        /// </summary>
        private int startRow;
        private int endRow;
        private bool getCount;
        
        [DataMember]
        public string SearchText{get{return searchText;}set{searchText = value;}}
        [DataMember]
        public string DocumentName { get { return documentName; } set { documentName = value; } }
        [DataMember]
        public Guid[] SPIDs{get{return sharePointIds;}set{sharePointIds = value;}}
        [DataMember]
        public Guid[] DBIDs{get{return databaseIds;}set{databaseIds = value;}}
        [DataMember]
        public string BeginCreatedDate { get { return beginCreatedDate; } set { beginCreatedDate = value; } }
        [DataMember]
        public string EndCreatedDate { get { return endCreatedDate; } set { endCreatedDate = value; } }
        [DataMember]
        public string BeginModifiedDate { get { return beginModifiedDate; } set { beginModifiedDate = value; } }
        [DataMember]
        public string EndModifiedDate { get { return endModifiedDate; } set { endModifiedDate = value; } }
        [DataMember]
        public int StartRow { get { return startRow; } set { startRow = value; } }
        [DataMember]
        public int EndRow { get { return endRow; } set { endRow = value; } }
        [DataMember]
        public bool GetCount { get { return getCount; } set { getCount = value; } }
    }

    [DataContract]
    public class FederatedSearchResponse : RespondBase
    {
        /// <summary>
        /// One FederatedSearchDocumentResults entry per element; the array is null until it is
        /// assigned.
        /// </summary>
        private FederatedSearchDocumentResults[] results;
        
        [DataMember]
        public FederatedSearchDocumentResults[] Results { get { return results; } set { results = value; } }

        public FederatedSearchResponse() { }
        public FederatedSearchResponse(UserInfo userInfo) : base(userInfo) { }
        public FederatedSearchResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// A server is addressed by its own ServerID Guid, separate from the repository SPID.
    /// </summary>
    [DataContract]
    public class SharePointServerGetRequest : RequestBase
    {
        private Guid serverID;

        [DataMember]
        public Guid ServerID { get { return serverID; } set { serverID = value; } }
    }

    [DataContract]
    public class SharePointServerGetResponse : RespondBase
    {
        private SharePointServer server;

        public SharePointServerGetResponse() { }
        public SharePointServerGetResponse(UserInfo userInfo) : base(userInfo) { }
        public SharePointServerGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public SharePointServer Server { get { return server; } set { server = value; } }
    }
    
    /// <summary>
    /// Declares no members, so only what RequestBase carries is sent.
    /// </summary>
    [DataContract]
    public class SharePointServerGetListRequest : RequestBase
    {

    }

    [DataContract]
    public class SharePointServerGetListResponse : RespondBase
    {
        /// <summary>
        /// Null until it is assigned; an empty array and null reach the caller as different values.
        /// </summary>
        private SharePointServer[] servers;

        public SharePointServerGetListResponse() { }
        public SharePointServerGetListResponse(UserInfo userInfo) : base(userInfo) { }
        public SharePointServerGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public SharePointServer[] Servers { get { return servers; } set { servers = value; } }
    }

    [DataContract]
    public class SharePointServerSetRequest : RequestBase
    {
        /// <summary>
        /// Sends a whole SharePointServer object.
        /// </summary>
        private SharePointServer server;

        [DataMember]
        public SharePointServer Server { get { return server; } set { server = value; } }
    }

    [DataContract]
    public class SharePointServerSetResponse : RespondBase
    {
        /// <summary>
        /// Unlike SharePointRepositorySetResponse, which returns only a Guid, this response returns
        /// the full server object.
        /// </summary>
        private SharePointServer server;

        [DataMember]
        public SharePointServer Server { get { return server; } set { server = value; } }

        public SharePointServerSetResponse() { }
        public SharePointServerSetResponse(UserInfo userInfo) : base(userInfo) { }
        public SharePointServerSetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// Deletes by ServerID, and an unset value is Guid.Empty.
    /// </summary>
    [DataContract]
    public class SharePointServerDeleteRequest : RequestBase
    {
        private Guid serverID;

        [DataMember]
        public Guid ServerID { get { return serverID; } set { serverID = value; } }
    }

    [DataContract]
    public class SharePointServerDeleteResponse : RespondBase
    {
        public SharePointServerDeleteResponse() { }
        public SharePointServerDeleteResponse(UserInfo userInfo) : base(userInfo) { }
        public SharePointServerDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// Keyed by an int MachineID rather than a Guid like the other server operations; left unset it
    /// is 0.
    /// </summary>
    [DataContract]
    public class SharePointServerAuthorizedRequest : RequestBase
    {
        private int machineID;

        [DataMember]
        public int MachineID
        {
            get { return machineID; }
            set { machineID = value; }
        }
    }

    /// <summary>
    /// Adds no members, so any outcome is carried only by RespondBase.
    /// </summary>
    [DataContract]
    public class SharePointServerAuthorizedResponse : RespondBase
    {
        public SharePointServerAuthorizedResponse() { }
        public SharePointServerAuthorizedResponse(UserInfo userInfo) : base(userInfo) { }
        public SharePointServerAuthorizedResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

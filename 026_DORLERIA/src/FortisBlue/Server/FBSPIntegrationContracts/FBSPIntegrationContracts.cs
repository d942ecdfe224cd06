/*
 * Defines the data contracts exchanged by the FB SPI service. Every request derives from
 * RequestBase and every response from ResposeBase, and both share RequestResposeBase, which
 * carries the caller's UserInfo. Responses add a ResultInfo, which the parameterless response
 * constructor presets to success while the two-argument constructor takes a prepared one, the form
 * the service uses on failure. FBSPList, FBSPFolder, FBSPFile and FBSPField hold list, folder and
 * file data, with folders nesting through a subfolder array. All members are unchecked get/set
 * pairs over private fields.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    #region primitives
    /// <summary>
    /// Credentials and context sent with every request and echoed in every response. All six values
    /// are strings and none is checked here. Since each property is a DataMember, the password
    /// travels in both directions unless a caller blanks it, as the service does on failure.
    /// </summary>
    [DataContract]
    public class UserInfo
    {
        /// <summary>
        /// An explicit null is the same as the default. ProductID and SessionID stay null unless
        /// set through their properties, since no constructor takes them.
        /// </summary>
        string _productid = null;
        string _sessionid;
        string _userName;
        string _password;
        string _authenticationToken;
        string _spSite;

        /// <summary>
        /// Sets four of the six values, storing the arguments as given, so null or empty strings
        /// pass straight through.
        /// </summary>
        public UserInfo(string username, string password, string authenticationtoken, string spSite)
        {
            this._userName = username;
            this._password = password; ;
            this._authenticationToken = authenticationtoken;
            this._spSite = spSite;
        }

        /// <summary>
        /// Leaves every value null. DataContractSerializer does not run constructors or field
        /// initializers when reading a message, so members absent from the message stay null either
        /// way.
        /// </summary>
        public UserInfo()
        {

        }

        [DataMember]
        public string ProductID
        {
            get { return _productid; }
            set { _productid = value; }
        }

        
        [DataMember]
        public string UserName
        {
            get
                    
            {
                return _userName; 
            }
            set { _userName = value; }
        }
                
                    
        [DataMember]
        public string SessionID
        {
            get { return _sessionid; }
            set { _sessionid = value; }
        }
        
        /// <summary>
        /// A blanked password is an empty string, not null, so it is still written as an empty
        /// Password element rather than left out.
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        
        [DataMember]
        public string AuthenticationToken
        {
            get { return _authenticationToken; }
            set { _authenticationToken = value; }
        }

        /// <summary>
        /// The wire name is SharePointSite, taken from the property, while the field and
        /// constructor parameter use spSite; renaming the property changes the contract.
        /// </summary>
        [DataMember]
        public string SharePointSite
        {
            get { return _spSite; }
            set { _spSite = value; }
        }
        
    }

    /// <summary>
    /// A result code of "0" with "Success" text marks a successful call; an operation whose work
    /// fails sets code "501" with the error's message, and fault results come from the fault
    /// provider.
    /// </summary>
    [DataContract]
    public class ResultInfo
    {
        /// <summary>
        /// Result values are held as text, so callers compare codes such as "0" as strings, not
        /// numbers.
        /// </summary>
        string resultCode;
        string resultMessage;
        string resultDetail;

        [DataMember]
        public string ResultCode
        {
            get { return resultCode; }
            set { resultCode = value; }
        }

        [DataMember]
        public string ResultMessage
        {
            get { return resultMessage; }
            set { resultMessage = value; }
        }

        [DataMember]
        public string ResultDetail
        {
            get { return resultDetail; }
            set { resultDetail = value; }
        }

    }

    /// <summary>
    /// Shared base of requests and responses. It must stay a DataContract, because
    /// DataContractSerializer rejects a DataContract type whose base is neither a data contract nor
    /// serializable.
    /// </summary>
    [DataContract]
    public class RequestResposeBase
    {
        UserInfo _userInfo;

        /// <summary>
        /// Only objects built in code with this constructor get a non-null empty UserInfo. A
        /// deserialized message without a UserInfo element leaves the property null, because
        /// constructors are not run.
        /// </summary>
        public RequestResposeBase()
        {
            _userInfo = new UserInfo();
        }

        /// <summary>
        /// Stores the given reference as is, so a null argument gives a null UserInfo, and the
        /// object stays shared with whoever passed it.
        /// </summary>
        public RequestResposeBase(UserInfo userInfo)
        {
            _userInfo = userInfo;
        }

        [DataMember]
        public UserInfo UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

    }

    /// <summary>
    /// Adds no members; request contracts derive from it and inherit UserInfo.
    /// </summary>
    [DataContract]
    public class RequestBase : RequestResposeBase
    {
        /// <summary>
        /// Implicitly runs the base parameterless constructor, so a request built this way starts
        /// with an empty UserInfo rather than null.
        /// </summary>
        public RequestBase()
        {

        }

        public RequestBase(UserInfo userInfo)
            :
            base(userInfo)
        {


        }

    }

    [DataContract]
    public class ResposeBase : RequestResposeBase
    {
        ResultInfo _resultInfo;

        /// <summary>
        /// Presets success: code "0", with both message and detail set to "Success". A response
        /// built this way reports success unless its ResultInfo is later changed.
        /// </summary>
        public ResposeBase()
        {
            _resultInfo = new ResultInfo();
            _resultInfo.ResultCode = "0";
            _resultInfo.ResultDetail = "Success";
            _resultInfo.ResultMessage = "Success";
        }

        /// <summary>
        /// Unlike the other two constructors, this one leaves ResultInfo null, so a response built
        /// with it has no result code until one is assigned. Readers of ResultInfo.ResultCode must
        /// check for null first.
        /// </summary>
        public ResposeBase(UserInfo userInfo)
            : base(userInfo)
        {

        }

        /// <summary>
        /// Stores the given ResultInfo as is and skips the success defaults; a null argument leaves
        /// ResultInfo null.
        /// </summary>
        public ResposeBase(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo)
        {
            _resultInfo = resultInfo;
        }

        [DataMember]
        public ResultInfo ResultInfo
        {
            get { return _resultInfo; }
            set { _resultInfo = value; }
        }

    }
    #endregion



    /// <summary>
    /// Folder description whose SubFBSPFolder array lets a folder hold further folders, forming a
    /// tree that is serialized in full under its parent. The contract does not preserve object
    /// references, so a folder placed inside its own subtree cannot be serialized.
    /// </summary>
    [DataContract]
    public class FBSPFolder
    {
        /// <summary>
        /// Guid fields default to Guid.Empty, and that is what the wire carries when they are never
        /// set.
        /// </summary>
        private Guid _containingDocumentLibrary;
        private bool _exists;
        private string _name;
        private Guid _parentListId;
        private string _serverRelativeUrl;
        private Guid _uniqueId;
        private string _url;
        private Guid _parentFolderId;
        private FBSPFolder[] _subFolders;
        /// <summary>
        /// Starts at zero and is not computed here; it holds whatever count the producer assigns.
        /// </summary>
        private int _fileCount;

        /// <summary>
        /// A jagged array whose layout is set by whoever fills it. This class places no limit on
        /// the number or length of the inner arrays.
        /// </summary>
        private string[][] _properties;

        #region Constructors

        public FBSPFolder()
        {
        }
        #endregion      
        #region Properties
        [DataMember]
        public Guid ContainingDocumentLibrary
        {
            get { return _containingDocumentLibrary; }
            set { _containingDocumentLibrary = value; }
        }
        [DataMember]
        public bool Exists
        {
            get { return _exists; }
            set { _exists = value; }
        }
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [DataMember]
        public Guid ParentListId
        {
            get { return _parentListId; }
            set { _parentListId = value; }
        }
        [DataMember]
        public string ServerRelativeUrl
        {
            get { return _serverRelativeUrl; }
            set { _serverRelativeUrl = value; }
        }
        [DataMember]
        public Guid UniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }
        [DataMember]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        [DataMember]
        public Guid ParentFolderId
        {
            get { return _parentFolderId; }
            set { _parentFolderId = value; }
        }
        /// <summary>
        /// The wire name is SubFBSPFolder, from this property rather than the field. A null value
        /// means no array was set, which serializes differently from an empty one.
        /// </summary>
        [DataMember]
        public FBSPFolder[] SubFBSPFolder
        {
            get { return _subFolders; }
            set { _subFolders = value; }
        }
        [DataMember]
        public int FileCount
        {
            get { return _fileCount; }
            set { _fileCount = value; }
        }

        [DataMember]
        public string[][] Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        #endregion
    }

    /// <summary>
    /// Carries only a column name. FBSPFile and the documents-by-type response each hold arrays of
    /// these.
    /// </summary>
    [DataContract]
    public class FBSPField
    {
        private string _name;
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        #region Constructors
        public FBSPField()
        {

        }
        #endregion
    }

    /// <summary>
    /// class used as container for share point list info
    /// </summary>
    [DataContract]
    public class FBSPList
    {
        string _userAuthorName;
        string _title;
        /// <summary>
        /// Created and the last deleted and modified dates are plain strings with no parsing or
        /// format check here, so the producer's format reaches the client unchanged.
        /// </summary>
        string _created;
        string _description;
        string _direction;
        string _imageUrl;
        /// <summary>
        /// ItemCount and Version are ints and stay 0 when never set.
        /// </summary>
        int _itemCount;
        string _lastItemDeletedDate;
        string _lastItemModifiedDate;		
        string _parentWebUrl;
        string _parentWebName;
        int _version;
        string _sPaddress;
        /// <summary>
        /// Holds a single FBSPFolder, which may carry its own subfolder tree, so one list can
        /// serialize a deep hierarchy.
        /// </summary>
        FBSPFolder _rootFolder;

        #region Constructors
        public FBSPList()
        {
           
        }
        #endregion

        #region Properties

        [DataMember]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [DataMember]
        public string UserAuthorName
        {
            get { return _userAuthorName; }
            set { _userAuthorName = value; }
        }
        [DataMember]
        public string Created
        {
            get { return _created; }
            set { _created = value; }
        }
        [DataMember]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        [DataMember]
        public string Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        [DataMember]
        public string ImageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }
        [DataMember]
        public int ItemCount
        {
            get { return _itemCount; }
            set { _itemCount = value; }
        }
        [DataMember]
        public string LastItemDeletedDate
        {
            get { return _lastItemDeletedDate; }
            set { _lastItemDeletedDate = value; }
        }
        [DataMember]
        public string LastItemModifiedDate
        {
            get { return _lastItemModifiedDate; }
            set { _lastItemModifiedDate = value; }
        }

        [DataMember]
        public string ParentWebUrl
        {
            get { return _parentWebUrl; }
            set { _parentWebUrl = value; }
        }
        [DataMember]
        public string ParentWebName
        {
            get { return _parentWebName; }
            set { _parentWebName = value; }
        }
        [DataMember]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
        [DataMember]
        public FBSPFolder RootFolder
        {
            get { return _rootFolder; }
            set { _rootFolder = value; }
        }

        /// <summary>
        /// Exposed on the wire as SPAddress, the property's name, not the field's.
        /// </summary>
        [DataMember]
        public string SPAddress
        {
            get { return _sPaddress; }
            set { _sPaddress = value; }
        }

        #endregion
    }

    /// <summary>
    /// Carries only the base UserInfo; the list request has no other parameters.
    /// </summary>
    [DataContract]
    public class FBSPListFolderGetListRequest : RequestBase
    {

       public FBSPListFolderGetListRequest()
            : base()
        {
        }
       public FBSPListFolderGetListRequest(UserInfo userInfo)
            : base(userInfo)
        {
        }

    }

    /// <summary>
    /// The date bounds are plain strings, and no value here is validated. When a client omits them,
    /// StartRow, EndRow and GetCount arrive as 0, 0 and false, because deserialization leaves
    /// absent members at their type defaults.
    /// </summary>
    [DataContract]
    public class FBSPSearchRequest : RequestBase
    {
        private string searchText;

        /// <summary>
        /// Without Order values, DataContractSerializer writes base members first and then each
        /// class's members alphabetically, so the interleaving of fields and properties here does
        /// not set element order.
        /// </summary>
        [DataMember]
        public string SearchText
        {
            get { return searchText; }
            set { searchText = value; }
        }
        private string documentName;

        [DataMember]
        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }
        private string beginCreatedDate;

        [DataMember]
        public string BeginCreatedDate
        {
            get { return beginCreatedDate; }
            set { beginCreatedDate = value; }
        }
        private string endCreatedDate;

        [DataMember]
        public string EndCreatedDate
        {
            get { return endCreatedDate; }
            set { endCreatedDate = value; }
        }
        private string beginModifiedDate;

        [DataMember]
        public string BeginModifiedDate
        {
            get { return beginModifiedDate; }
            set { beginModifiedDate = value; }
        }
        private string endModifiedDate;

        [DataMember]
        public string EndModifiedDate
        {
            get { return endModifiedDate; }
            set { endModifiedDate = value; }
        }

        private int startRow;

        [DataMember]
        public int StartRow
        {
            get { return startRow; }
            set { startRow = value; }
        }
        private int endRow;

        [DataMember]
        public int EndRow
        {
            get { return endRow; }
            set { endRow = value; }
        }
        private bool getCount;

        [DataMember]
        public bool GetCount
        {
            get { return getCount; }
            set { getCount = value; }
        }
    }

    /// <summary>
    /// Search results plus a separate ResultCount. Both are set by the producer, and nothing here
    /// ties ResultCount to the length of Results.
    /// </summary>
    [DataContract]
    public class FBSPSearchResponse : ResposeBase
    {
        FBSPFile[] results;

        [DataMember]
        public FBSPFile[] Results
        {
            get { return results; }
            set { results = value; }
        }
        private int resultCount;

        [DataMember]
        public int ResultCount
        {
            get { return resultCount; }
            set { resultCount = value; }
        }

    

        public FBSPSearchResponse()
            : base()
        {

        }

        /// <summary>
        /// Leaves ResultInfo null, as ResposeBase(UserInfo) does.
        /// </summary>
        public FBSPSearchResponse(UserInfo userInfo)
            : base(userInfo)
        {

        }

        /// <summary>
        /// The form used by the service's failure path, which supplies the fault provider's
        /// ResultInfo.
        /// </summary>
        public FBSPSearchResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {

        }

    }

    /// <summary>
    /// Response for the list request. FBSPLists stays null on the failure path, where only UserInfo
    /// and ResultInfo are set.
    /// </summary>
    [DataContract]
    public class FBSPListFolderGetListRespose : ResposeBase
    {
        FBSPList[] _spLists;

        public FBSPListFolderGetListRespose()
            : base()
        {
            
        }

        public FBSPListFolderGetListRespose(UserInfo userInfo)
            : base(userInfo)
        {

        }

        public FBSPListFolderGetListRespose(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {

        }

        [DataMember]
        public FBSPList[] FBSPLists
        {
            get { return _spLists; }
            set { _spLists = value; }
        }

    }

    /// <summary>
    /// File entry used by both the search response and the documents-by-type response. The dates
    /// and the ID are strings.
    /// </summary>
    [DataContract]
    public class FBSPFile
    {
        private string _name;
        private string _url;
        private string _created;
        private string _modified;
        private string _id;        
        /// <summary>
        /// A per-file int that defaults to 0; its value comes only from whoever fills the entry.
        /// </summary>
        private int totalCount;

        string _typeName;

        [DataMember]
        public int TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }

        

        [DataMember]
        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }

        [DataMember]
        public string Created
        {
            get { return _created; }
            set { _created = value; }
        }

        [DataMember]
        public string Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }

        [DataMember]
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Fields and FieldData are two independent arrays; nothing here keeps their lengths equal
        /// or their order matched.
        /// </summary>
        FBSPField[] _fields;

        [DataMember]
        public FBSPField[] Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        string[] _fieldData;

        [DataMember]
        public string[] FieldData
        {
            get { return _fieldData; }
            set { _fieldData = value; }
        }
        #region Constructors
        public FBSPFile()
        {
            
        }

       
        #endregion

    }

    /// <summary>
    /// Request naming a folder and a type as strings, plus a row range. The row values arrive as 0
    /// when a client omits them.
    /// </summary>
    [DataContract]
    public class FBSPFolderDocumentsGetListByTypeRequest : RequestBase
    {
        string _folderID;
        string _typeName;
        int startRow;
        int endRow;

        public FBSPFolderDocumentsGetListByTypeRequest()
            : base()
        {
        }
        public FBSPFolderDocumentsGetListByTypeRequest(UserInfo userInfo)
            : base(userInfo)
        {
        }

        [DataMember]
        public int StartRow
        {
            get { return startRow; }
            set { startRow = value; }
        }

        [DataMember]
        public int EndRow
        {
            get { return endRow; }
            set { endRow = value; }
        }

        [DataMember]
        public string FolderID
        {
            get { return _folderID; }
            set { _folderID = value; }
        }
        [DataMember]
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }
    }

    /// <summary>
    /// Returns file entries alongside a separate column list. Both arrays stay null when the
    /// response is built on the failure path.
    /// </summary>
    [DataContract]
    public class FBSPFolderDocumentsGetListByTypeResponse : ResposeBase
    {
        FBSPFile[] _spFiles;
        FBSPField[] _spFields;

        public FBSPFolderDocumentsGetListByTypeResponse()
            : base()
        {

        }

        public FBSPFolderDocumentsGetListByTypeResponse(UserInfo userInfo)
            : base(userInfo)
        {

        }

        public FBSPFolderDocumentsGetListByTypeResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {

        }

        [DataMember]
        public FBSPFile[] FBSPFiles
        {
            get { return _spFiles; }
            set { _spFiles = value; }
        }

        [DataMember]
        public FBSPField[] FBSPFields
        {
            get { return _spFields; }
            set { _spFields = value; }
        }

    }

    [DataContract]
    public class FBSPFolderTypesGetRequest : RequestBase
    {
        private string _folderID;

        public FBSPFolderTypesGetRequest()
            : base()
        {
        }
        /// <summary>
        /// The only request constructor here that takes a value beyond UserInfo; FolderID is stored
        /// as given, null included.
        /// </summary>
        public FBSPFolderTypesGetRequest(UserInfo userInfo,string FolderID)
            : base(userInfo)
        {
            _folderID = FolderID;
        }

        [DataMember]
        public string FolderID
        {
            get { return _folderID; }
            set { _folderID = value; }
        }
    }

    
    /// <summary>
    /// ContentTypes holds type names as plain strings and is null when the response comes from the
    /// failure path.
    /// </summary>
    [DataContract]
    public class FBSPFolderTypesGetResponse : ResposeBase
    {
        string[] _contentTypes; 

        public FBSPFolderTypesGetResponse()
            : base()
        {
            
        }

        public FBSPFolderTypesGetResponse(UserInfo userInfo)
            : base(userInfo)
        {

        }

        public FBSPFolderTypesGetResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {

        }


        [DataMember]
        public string[] ContentTypes
        {
            get { return _contentTypes; }
            set { _contentTypes = value; }
        }

    }

    /// <summary>
    /// File fetch request. SpFileURL can hold any number of URLs, and a null or empty array is
    /// passed along unchanged.
    /// </summary>
    [DataContract]
    public class FBSPGetFileRequest : RequestBase
    {
        private string[] _spFileURL;
        private string _sharedFolder;

        public FBSPGetFileRequest()
            : base()
        {
        }
        public FBSPGetFileRequest(UserInfo userInfo)
            : base(userInfo)
        {
        }

        [DataMember]
        public string[] SpFileURL
        {
            get { return _spFileURL; }
            set { _spFileURL = value; }
        }

        /// <summary>
        /// A single string sent alongside the URL array; it is neither checked nor defaulted here.
        /// </summary>
        [DataMember]
        public string SharedFolder
        {
            get { return _sharedFolder; }
            set { _sharedFolder = value; }
        }
    }
}

using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using DORLERIA.FortisBlue.Util;

using Atalasoft.Annotate;

namespace DORLERIA.FortisBlue.DataContracts
{
    #region Get Document Types

    /// <summary>
    /// This object is used to retrieve a list of document type names from the database.
    /// </summary>
    [DataContract]
    public class DocumentTypesGetListRequest : RequestBase
    {
        /// <summary>
        /// Empty Constructor
        /// </summary>
        public DocumentTypesGetListRequest() { }
    }

    /// <summary>
    /// This object is used as a response for getting document types
    /// </summary>
    [DataContract]
    public class DocumentTypesGetListResponse : RespondBase
    {  
        /// <summary>
        /// Has no access modifier, so it is private. Only the TypeList property is a data member.
        /// </summary>
        TypeInfo[] typeList;
        /// <summary>
        /// Empty Constructor
        /// </summary>
        public DocumentTypesGetListResponse() { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DocumentTypesGetListResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DocumentTypesGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// An array of all document type informations retrieved from the database.
        /// </summary>
        [DataMember]
        public TypeInfo[] TypeList
        {
            // Null unless the service assigns the list. An empty database and an unfilled reply
            // are told apart only by null versus an empty array.
            get { return typeList; }
            // Required for deserialization, because the serializer assigns members through their
            // setters.
            set { typeList = value; }
        }
    }

    #endregion Get Document Types

    #region Delete Document Types

    /// <summary>
    /// This object is used to delete a document type.
    /// </summary>
    [DataContract]
    public class DocumentTypeDeleteRequest : RequestBase
    {
        /// <summary>
        /// Guid.Empty when the client does not set it.
        /// </summary>
        private Guid typeID;

        /// <summary>
        /// The type ID that you want to delete.
        /// </summary>
        [DataMember]
        public Guid TypeID
        {
            // Renaming this property changes the element name on the wire.
            get { return typeID; }
            // Accepts any value. There is no local check on the ID.
            set { typeID = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTypeDeleteRequest()
        { 

        }
    }

    /// <summary>
    /// This object is used to as a response to the document delete request.
    /// </summary>
    [DataContract]
    public class DocumentTypeDeleteResponse : RespondBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTypeDeleteResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DocumentTypeDeleteResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DocumentTypeDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
    #endregion Delete Document Types

    #region Create Document Types

    /// <summary>
    /// This object is used to create a document type 
    /// </summary>
    [DataContract]
    public class DocumentTypeCreateRequest : RequestBase
    {
        /// <summary>
        /// The member is named TypeInfo, but it holds a TypeDefinition. The response returns the
        /// full definition in a member named Type instead.
        /// </summary>
        private TypeDefinition typeInfo;

        /// <summary>
        /// The information of the document type you want to create.
        /// </summary>
        [DataMember]
        public TypeDefinition TypeInfo
        {
            // The wire name is "TypeInfo", taken from the property name rather than from its type,
            // TypeDefinition.
            get { return typeInfo; }
            // Null is allowed here and is sent as a nil element.
            set { typeInfo = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTypeCreateRequest() { }
    }

    /// <summary>
    /// This object is used as a response to the document type create request.
    /// </summary>
    [DataContract]
    public class DocumentTypeCreateResponse : RespondBase
    {
        /// <summary>
        /// Holds the definition as the service stored it. This is the place to read any values the
        /// service filled in for the new type.
        /// </summary>
        private TypeDefinition type;
        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTypeCreateResponse() { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DocumentTypeCreateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DocumentTypeCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// The complete document type definition of the newly created type.
        /// </summary>
        [DataMember]
        public TypeDefinition Type
        {
            // Null when creation failed or the reply was not filled. Check the base class result
            // first.
            get { return type; }
            // Written by the service and by the serializer on the client side.
            set { type = value; }
        }
    }


    #endregion Create Document Types

    #region Update Document Types

    /// <summary>
    /// This object is used to update a document type. 
    /// </summary>
    [DataContract]
    public class DocumentTypeUpdateRequest : RequestBase
    {
        /// <summary>
        /// Unlike DocumentTypeCreateRequest, this update request also carries DatabaseID next to
        /// the definition.
        /// </summary>
        private TypeDefinition typeInfo;
        /// <summary>
        /// Guid.Empty unless set. It is serialized either way, because the property below is marked
        /// [DataMember].
        /// </summary>
        private Guid databaseID;

        /// <summary>
        /// The type information of the document you are updating.
        /// </summary>
        [DataMember]
        public TypeDefinition TypeInfo
        {
            // Keeps the same wire name, "TypeInfo", as the create request, so the two requests
            // stay shaped alike.
            get { return typeInfo; }
            // Stores the reference as given, with no copy made.
            set { typeInfo = value; }
        }

        /// <summary>
        /// A data member even without a doc comment. Removing the attribute would silently drop the
        /// database ID from every update request.
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            // Its default is Guid.Empty. A client that forgets to set it still sends a valid
            // message with an all-zero ID.
            get { return databaseID; }
            // Written by client code and by the serializer on the service side.
            set { databaseID = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTypeUpdateRequest() { }
    }

    /// <summary>
    /// This object is used to as a response to the document type update request.
    /// </summary>
    [DataContract]
    public class DocumentTypeUpdateResponse : RespondBase
    {
        /// <summary>
        /// The service's view of the type after the update. It may differ from what the client
        /// sent.
        /// </summary>
        private TypeDefinition type;

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTypeUpdateResponse() { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DocumentTypeUpdateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DocumentTypeUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// The complete document type definition of the updated document type.
        /// </summary>
        [DataMember]
        public TypeDefinition Type
        {
            // Null when the update did not succeed or no definition was returned.
            get { return type; }
            // The serializer needs this setter to fill the property.
            set { type = value; }
        }
    }

    #endregion Update Document Types

    #region Get Document Type
    
    /// <summary>
    /// This object is used to retrieve a document type.
    /// </summary>
    [DataContract]
    public class DocumentTypeGetRequest : RequestBase
    {
        /// <summary>
        /// The get request needs both a type ID and a database ID. Neither has a default other than
        /// Guid.Empty.
        /// </summary>
        private Guid typeID;
        /// <summary>
        /// Paired with the type ID. Both are serialized whether or not they were set.
        /// </summary>
        private Guid databaseID;

        /// <summary>
        /// The ID of the document type whose information you want to retrieve.
        /// </summary>
        [DataMember]
        public Guid TypeID
        {
            // Wire name "TypeID". It matches DocumentTypeDeleteRequest, so the same value can be
            // used for both.
            get { return typeID; }
            // No check is made here. An empty Guid is sent as is.
            set { typeID = value; }
        }

        /// <summary>
        /// The db ID of the document type whose information you want to retrieve.
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            // Uses the same member name, DatabaseID, as DocumentTypeUpdateRequest and
            // DatabaseGetRequest.
            get { return databaseID; }
            // Guid.Empty when left unset.
            set { databaseID = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTypeGetRequest()
        {   }
    }

    /// <summary>
    /// The reply to DocumentTypeGetRequest. It returns the complete TypeDefinition in Type.
    /// </summary>
    [DataContract]
    public class DocumentTypeGetResponse : RespondBase
    {
        /// <summary>
        /// Null until the service assigns the definition.
        /// </summary>
        private TypeDefinition type;
        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentTypeGetResponse()
        { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DocumentTypeGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DocumentTypeGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// The complete type definition of the requested type.
        /// </summary>
        [DataMember]
        public TypeDefinition Type
        {
            // Same member name, Type, as the create and update responses, so a client can read all
            // three the same way.
            get { return type; }
            // The serializer assigns this member through the setter.
            set { type = value; }
        }
    }

    #endregion Get Document TypeDefinition

    #region Get Database

    /// <summary>
    /// This object is used to retrieve a Database.
    /// </summary>
    [DataContract]
    public class DatabaseGetRequest : RequestBase
    {
        /// <summary>
        /// Private by default. It travels on the wire only through the DatabaseID property.
        /// </summary>
        Guid databaseID;

        /// <summary>
        /// ID of the database to retrieve.
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            // Wire name "DatabaseID".
            get { return databaseID; }
            // Guid.Empty if the client never sets it.
            set { databaseID = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseGetRequest()
        { }
    }

    /// <summary>
    /// This object is used as a response to the database get request.
    /// </summary>
    [DataContract]
    public class DatabaseGetResponse : RespondBase
    {
        /// <summary>
        /// Null unless the service fills it. The same DatabaseProperties type is used by the
        /// create, update and list messages.
        /// </summary>
        DatabaseProperties dbProps;

        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseGetResponse() { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DatabaseGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DatabaseGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// This contains the specified database's information.
        /// </summary>
        [DataMember]
        public DatabaseProperties DBProps
        {
            // The member name DBProps is shared with the other database messages, where it holds a
            // single object or an array.
            get { return dbProps; }
            // Written by the service and by the serializer.
            set { dbProps = value; }
        }
    }
    #endregion Get Database

    #region Database Admin

    /// <summary>
    /// This object is used to retrieve the Database Administration list.
    /// </summary>
    [DataContract]
    public class DatabaseAdminGetListRequest : RequestBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseAdminGetListRequest() { }
    }

    /// <summary>
    /// This object is used as a response to the Database Administration
    /// list retrieve request.
    /// </summary>
    [DataContract]
    public class DatabaseAdminGetListResponse : RespondBase
    {
        /// <summary>
        /// In this response DBProps is an array, while the other database messages use a single
        /// DatabaseProperties under the same name.
        /// </summary>
        DatabaseProperties[] dbProps;
        /// <summary>
        /// A plain string that is null unless the service sets it. It is serialized as a separate
        /// member next to the list.
        /// </summary>
        string defaultDBServer;

        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseAdminGetListResponse() { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DatabaseAdminGetListResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DatabaseAdminGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>
        /// This is a list of Database properties registered with this server.
        /// </summary>
        [DataMember]
        public DatabaseProperties[] DBProps
        {
            // Null when nothing was assigned. Callers must handle null as well as an empty array.
            get { return dbProps; }
            // Needed so the serializer can assign the array.
            set { dbProps = value; }
        }

        /// <summary>
        /// The default DB server for this service
        /// </summary>
        [DataMember]
        public string DefaultDBServer
        {
            // No format is imposed here. The value is passed through as the service set it.
            get { return defaultDBServer; }
            // Null is allowed and is sent as a nil element.
            set { defaultDBServer = value; }
        }
    }
    #endregion Database Admin

    #region Create Databse

    /// <summary>
    /// This object is used to send a request to create a Database. 
    /// You can only create one Database at a time. 
    /// </summary>
    [DataContract]
    public class DatabaseCreateRequest : RequestBase
    {
        /// <summary>
        /// A single object, not an array, which is what limits a request to creating one database.
        /// </summary>
        DatabaseProperties props;

        /// <summary>
        /// The new Database information.
        /// </summary>
        [DataMember]
        public DatabaseProperties DBProps
        {
            // Null is accepted locally. Any validation happens wherever the request is handled.
            get { return props; }
            // Stores the reference without copying it.
            set { props = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseCreateRequest()
        { 

        }
    }

    /// <summary>
    /// This object is used as a response to the Database create 
    /// </summary>
    [DataContract]
    public class DatabaseCreateResponse : RespondBase
    {
        /// <summary>
        /// Holds the properties returned after creation, which may include values the client did
        /// not send.
        /// </summary>
        DatabaseProperties props;
        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseCreateResponse() { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DatabaseCreateResponse(UserInfo userInfo) : base(userInfo) { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DatabaseCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
        /// <summary>
        /// The complete information of the newly created database.
        /// </summary>
        [DataMember]
        public DatabaseProperties DBProps
        {
            // Null when creation failed. Read the base class result before using this.
            get { return props; }
            // Used by the serializer when reading the reply.
            set { props = value; }
        }
    }

    #endregion Create Database

    #region Update Database

    /// <summary>
    /// This object is used to send a request to update a Database. 
    /// You can only update one Database at a time. 
    /// </summary>
    [DataContract]
    public class DatabaseUpdateRequest : RequestBase
    {
        /// <summary>
        /// A single DatabaseProperties, so one database is updated per request.
        /// </summary>
        DatabaseProperties props;

        /// <summary>
        /// The new Database information.
        /// </summary>
        [DataMember]
        public DatabaseProperties DBProps
        {
            // Same member name as in the create request. The two requests have identical shapes.
            get { return props; }
            // Null is allowed here.
            set { props = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseUpdateRequest() { }
    }

    /// <summary>
    /// This object is used to as a response to the Database update.
    /// </summary>
    [DataContract]
    public class DatabaseUpdateResponse : RespondBase
    {
        /// <summary>
        /// The properties after the update, as returned by the service.
        /// </summary>
        DatabaseProperties props;
        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseUpdateResponse() { }
        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DatabaseUpdateResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DatabaseUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
        /// <summary>
        /// The updated Database information.
        /// </summary>
        [DataMember]
        public DatabaseProperties DBProps
        {
            // Null unless the service assigns it.
            get { return props; }
            // Written by the serializer on the client side.
            set { props = value; }
        }
    }

    #endregion Update Database

    #region Delete Database

    /// <summary>
    /// This object is used to send a request to delete an existing Database. 
    /// </summary>
    [DataContract]
    public class DatabaseDeleteRequest : RequestBase
    {
        /// <summary>
        /// Guid.Empty unless set.
        /// </summary>
        Guid databaseID;
        /// <summary>
        /// Database ID.
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            // Wire name "DatabaseID", the same as in DatabaseGetRequest.
            get { return databaseID; }
            // No local validation is done.
            set { databaseID = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseDeleteRequest()
        { }
    }

    /// <summary>
    /// This object is used as a response to the delete Database request.
    /// </summary>
    [DataContract]
    public class DatabaseDeleteResponse : RespondBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseDeleteResponse() { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        public DatabaseDeleteResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Initializes the class with information.
        /// </summary>
        /// <param name="userInfo">Information of the user doing the request.</param>
        /// <param name="resultInfo">Information of the result of a performed service.</param>
        public DatabaseDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }   
    }

    #endregion Delete Database

    #region Database Lookup Methods

    /// <summary>
    /// Carries a raw connection string rather than a database ID. Whatever text the client puts
    /// here is sent to the service unchanged.
    /// </summary>
    [DataContract]
    public class DatabaseLookupTablesGetRequest : RequestBase
    {
        /// <summary>
        /// Private by default and null until assigned. The text is serialized as plain string
        /// content.
        /// </summary>
        string connectionString;

        /// <summary>
        /// A data member, so the full connection string is part of the message body.
        /// </summary>
        [DataMember]
        public string ConnectionString
        {
            // Returns null when the client never set a value.
            get { return connectionString; }
            // No parsing or checking is done on assignment.
            set { connectionString = value; }
        }
    }


    /// <summary>
    /// The reply listing lookup tables for the connection string that was sent.
    /// </summary>
    [DataContract]
    public class DatabaseLookupTablesGetResponse : RespondBase
    {
        /// <summary>
        /// Null unless the service fills it.
        /// </summary>
        private DatabaseLookupTable[] tables;

        /// <summary>
        /// Wire name "Tables".
        /// </summary>
        [DataMember]
        public DatabaseLookupTable[] Tables
        {
            // Callers should check for null before iterating.
            get { return this.tables; }
            // Needed for deserialization.
            set { this.tables = value; }
        }

        /// <summary>
        /// Kept public so client code can build an empty reply. The serializer itself does not call
        /// constructors.
        /// </summary>
        public DatabaseLookupTablesGetResponse() { }

        /// <summary>
        /// Records the calling user only. The result stays unset.
        /// </summary>
        public DatabaseLookupTablesGetResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Records both the calling user and the outcome of the call.
        /// </summary>
        public DatabaseLookupTablesGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }

    /// <summary>
    /// Like the tables request, but it also names the table whose columns are wanted.
    /// </summary>
    [DataContract]
    public class DatabaseLookupColumnsGetRequest : RequestBase
    {
        /// <summary>
        /// Sent as given. It may be null when not assigned.
        /// </summary>
        string connectionString;
        /// <summary>
        /// A DatabaseLookupTable object, presumably one taken from
        /// DatabaseLookupTablesGetResponse.Tables. It is null unless set.
        /// </summary>
        DatabaseLookupTable table;

        /// <summary>
        /// Same member name, ConnectionString, as in DatabaseLookupTablesGetRequest.
        /// </summary>
        [DataMember]
        public string ConnectionString
        {
            // Returns whatever the caller assigned, or null.
            get { return connectionString; }
            // Not validated here.
            set { connectionString = value; }
        }

        /// <summary>
        /// Renaming this property changes the wire element name, "Table".
        /// </summary>
        [DataMember]
        public DatabaseLookupTable Table
        {
            // Null when no table was assigned.
            get { return table; }
            // Stores the reference as given.
            set { table = value; }
        }

        /// <summary>
        /// An explicit public constructor. DatabaseLookupTablesGetRequest relies on the implicit
        /// one instead.
        /// </summary>
        public DatabaseLookupColumnsGetRequest() { }
    }

    /// <summary>
    /// Its name, DatabaseLookupColumnsResponse, has no "Get". The name is part of the data
    /// contract, so renaming the class changes the contract name.
    /// </summary>
    [DataContract]
    public class DatabaseLookupColumnsResponse : RespondBase
    {
        /// <summary>
        /// Null until the service assigns the columns.
        /// </summary>
        private DatabaseLookupColumn[] columns;

        /// <summary>
        /// Wire name "Columns".
        /// </summary>
        [DataMember]
        public DatabaseLookupColumn[] Columns
        {
            // Check for null before iterating.
            get { return this.columns; }
            // The serializer assigns the columns through this setter.
            set { this.columns = value; }
        }

        /// <summary>
        /// Builds a reply with no user, no result and no columns.
        /// </summary>
        public DatabaseLookupColumnsResponse() { }

        /// <summary>
        /// Records the calling user. Columns and result remain unset.
        /// </summary>
        public DatabaseLookupColumnsResponse(UserInfo userInfo) : base(userInfo) { }

        /// <summary>
        /// Records both the calling user and the outcome.
        /// </summary>
        public DatabaseLookupColumnsResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }


    #endregion
}

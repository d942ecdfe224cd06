/*
 * Defines contracts for reading type information: listing the simple types of a database, getting
 * one type, getting full type definitions for one or several databases, getting picklist
 * definitions, and listing type names for a query or for a folder or inbox. Some pairs reuse
 * contracts by inheritance. The picklist request and response extend the definition ones, and
 * three name-list responses extend TypesListRespond, which carries a string array. Requests hold
 * Guids and Guid arrays as given. Response arrays stay null until assigned, and every response
 * constructor only forwards UserInfo and ResultInfo to RespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    #region Client.Types

    #region GetList

    /// <summary>
    /// Returns SimpleType entries together with a DatabaseId, both as data members.
    /// </summary>
    [DataContract]
    public class TypesGetListResponse : RespondBase
    {
        private SimpleType[] types;
        /// <summary>
        /// This DatabaseId is set independently of the DatabaseId in the request.
        /// </summary>
        private Guid databaseId;

        public TypesGetListResponse()
        {
        }

        public TypesGetListResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public TypesGetListResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public SimpleType[] Types
        {
            get
            {
                return (types);
            }
            set
            {
                types = value;
            }
        }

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

    /// <summary>
    /// Names only a database, and DatabaseId is Guid.Empty if left unset.
    /// </summary>
    [DataContract]
    public class TypesGetListRequest : RequestBase
    {
        private Guid databaseId;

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


    #endregion

    #region GetInfo

    /// <summary>
    /// Names one type by Guid within a database.
    /// </summary>
    [DataContract]
    public class TypeGetInfoRequest : RequestBase
    {
        Guid databaseId;
        private Guid typeId;

        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid TypeId
        {
            get
            {
                return typeId;
            }
            set
            {
                typeId = value;
            }
        }
    }

    [DataContract]
    public class TypeGetInfoResponse : RespondBase
    {
        FortisType type;
        private Guid databaseId;

        public TypeGetInfoResponse()
        {
        }

        public TypeGetInfoResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public TypeGetInfoResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Returns one FortisType under the member name Type, which is null until assigned.
        /// </summary>
        [DataMember]
        public FortisType Type
        {
            get
            {
                return (type);
            }
            set
            {
                type = value;
            }
        }
    }

    #endregion

    #region GetDefinition

    /// <summary>
    /// Asks for the definitions of several types in one database. TypeIDArray may hold any number
    /// of ids, including none.
    /// </summary>
    [DataContract]
    public class TypesGetDefinitionRequest : RequestBase
    {
        Guid databaseId;
        /// <summary>
        /// The setter keeps the caller's array reference, and duplicate or Guid.Empty entries are
        /// not filtered out.
        /// </summary>
        Guid[] typeIds;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
        
        [DataMember]
        public Guid[] TypeIDArray
        {
            get { return typeIds; }
            set { typeIds = value; }
        }
    }

    /// <summary>
    /// Returns the definitions as a FortisType array. TypesPicklistGetDefinitionResponse derives
    /// from this class and so also carries Types.
    /// </summary>
    [DataContract]
    public class TypesGetDefinitionResponse : RespondBase
    {
        FortisType[] types;

        public TypesGetDefinitionResponse()
        {
        }

        public TypesGetDefinitionResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public TypesGetDefinitionResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public FortisType[] Types
        {
            get
            {
                return (types);
            }
            set
            {
                types = value;
            }
        }
    }

    /// <summary>
    /// Takes arrays for both databases and types, so one request can span several databases.
    /// </summary>
    [DataContract]
    public class TypesGetDefinitionByDBRequest : RequestBase
    {
        /// <summary>
        /// DatabaseIDs and TypeIDArray are separate arrays. Nothing here pairs them by index or
        /// requires them to be the same length.
        /// </summary>
        Guid[] databaseIds;
        Guid[] typeIds;

        [DataMember]
        public Guid[] DatabaseIDs
        {
            get { return databaseIds; }
            set { databaseIds = value; }
        }

        [DataMember]
        public Guid[] TypeIDArray
        {
            get { return typeIds; }
            set { typeIds = value; }
        }
    }

    /// <summary>
    /// Returns three independent arrays: a flat FortisType array, a DBFortisType array under the
    /// name TypesByDB, and picklist definitions.
    /// </summary>
    [DataContract]
    public class TypesGetDefinitionByDBResponse : RespondBase
    {
        FortisType[] types;
        DBFortisType[] dbtypes;
        PicklistDefinition[] picklistDefinitions;

        public TypesGetDefinitionByDBResponse()
        {
        }

        public TypesGetDefinitionByDBResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public TypesGetDefinitionByDBResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public FortisType[] Types
        {
            get
            {
                return (types);
            }
            set
            {
                types = value;
            }
        }

        /// <summary>
        /// The property name TypesByDB differs from its field dbtypes, and the contract uses the
        /// property name.
        /// </summary>
        [DataMember]
        public DBFortisType[] TypesByDB
        {
            get
            {
                return dbtypes;
            }
            set
            {
                dbtypes = value;
            }
        }

        [DataMember]
        public PicklistDefinition[] PicklistDefinitions
        {
            get
            {
                return picklistDefinitions;
            }
            set
            {
                picklistDefinitions = value;
            }
        }
    }

    #endregion

    #region GetPicklistDefinition

    /// <summary>
    /// Adds nothing to TypesGetDefinitionRequest, so it sends DatabaseID and TypeIDArray under its
    /// own contract name.
    /// </summary>
    [DataContract]
    public class TypesPicklistGetDefinitionRequest : TypesGetDefinitionRequest
    {
    }

    /// <summary>
    /// Inherits Types from TypesGetDefinitionResponse and adds DatabaseID and PicklistDefinitions.
    /// Each constructor chains through TypesGetDefinitionResponse to RespondBase.
    /// </summary>
    [DataContract]
    public class TypesPicklistGetDefinitionResponse : TypesGetDefinitionResponse
    {
        Guid databaseId;
        /// <summary>
        /// This field is separate from the PicklistDefinitions member of
        /// TypesGetDefinitionByDBResponse, since the two classes are not related by inheritance.
        /// </summary>
        PicklistDefinition[] picklistDefinitions;

        public TypesPicklistGetDefinitionResponse()
        {
        }

        public TypesPicklistGetDefinitionResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public TypesPicklistGetDefinitionResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// DatabaseID here has a capital ID, while TypesGetListResponse uses DatabaseId, so the two
        /// serialize under different member names.
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public PicklistDefinition[] PicklistDefinitions
        {
            get
            {
                return picklistDefinitions;
            }
            set
            {
                picklistDefinitions = value;
            }
        }
    }

    #endregion

    #region TypesList

    /// <summary>
    /// Names a query in a database plus a set of type ids.
    /// </summary>
    [DataContract]
    public class QueryGetTypesListRequest : RequestBase
    {
        private Guid databaseId;
        private Guid queryId;
        private Guid[] typeIds;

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
        public Guid QueryId
        {
            get
            {
                return queryId;
            }
            set
            {
                queryId = value;
            }
        }

        /// <summary>
        /// A null or empty array is passed on as given.
        /// </summary>
        [DataMember]
        public Guid[] TypeIds
        {
            get
            {
                return typeIds;
            }
            set
            {
                typeIds = value;
            }
        }
    }

    /// <summary>
    /// Has exactly the same members as QueryGetTypesListRequest but is a separate type, and its
    /// response also returns prompts.
    /// </summary>
    [DataContract]
    public class QueryGetTypesAndPromptsRequest : RequestBase
    {
        private Guid databaseId;
        private Guid queryId;
        private Guid[] typeIds;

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
        public Guid QueryId
        {
            get
            {
                return queryId;
            }
            set
            {
                queryId = value;
            }
        }

        [DataMember]
        public Guid[] TypeIds
        {
            get
            {
                return typeIds;
            }
            set
            {
                typeIds = value;
            }
        }
    }

    /// <summary>
    /// Serves as the base for the three name-list responses. Types here is a string array, unlike
    /// the SimpleType and FortisType arrays elsewhere in this file.
    /// </summary>
    [DataContract]
    public class TypesListRespond : RespondBase
    {
        private string[] types;

        /// <summary>
        /// Without an Order on DataMember, members serialize alphabetically within each class, with
        /// base-class members first. Moving this property above the constructors therefore does not
        /// change the wire layout.
        /// </summary>
        [DataMember]
        public string[] Types
        {
            get
            {
                return (types);
            }
            set
            {
                types = value;
            }
        }

        public TypesListRespond()
        {
        }

        public TypesListRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public TypesListRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }

    /// <summary>
    /// Adds Prompts to the inherited Types, so one response carries both the type names and a
    /// QueryPrompts value. Prompts is null until assigned.
    /// </summary>
    [DataContract]
    public class QueryGetTypesAndPromptsResponse : TypesListRespond
    {
        private QueryPrompts prompts;

        [DataMember]
        public QueryPrompts Prompts
        {
            get { return (prompts); }
            set { prompts = value; }
        }

        public QueryGetTypesAndPromptsResponse()
        {
        }

        public QueryGetTypesAndPromptsResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public QueryGetTypesAndPromptsResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

    }

    /// <summary>
    /// Names a folder or inbox by one Guid, using the same FolderOrInboxId member name as
    /// DocumentGetFolderOrInboxListByTypeRequest.
    /// </summary>
    [DataContract]
    public class DocumentGetFolderOrInboxTypesListRequest : RequestBase
    {
        private Guid databaseId;
        private Guid folderOrInboxId;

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
    }

    /// <summary>
    /// Adds no members and returns the inherited Types string array under its own contract name.
    /// </summary>
    [DataContract]
    public class QueryGetTypesListRespond : TypesListRespond
    {
        public QueryGetTypesListRespond()
        {
        }

        public QueryGetTypesListRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public QueryGetTypesListRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }

    /// <summary>
    /// Like QueryGetTypesListRespond, it holds only the inherited Types, under a distinct contract
    /// name.
    /// </summary>
    [DataContract]
    public class DocumentGetFolderOrInboxTypesListRespond : TypesListRespond
    {
        public DocumentGetFolderOrInboxTypesListRespond()
        {
        }

        public DocumentGetFolderOrInboxTypesListRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentGetFolderOrInboxTypesListRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }

    #endregion

    #endregion

}

/*
 * Defines the data-contract classes for saved queries and their per-type search settings, and also
 * for prompts, results and process actions. Most classes mirror a type in Server.DataContracts and
 * pair a parameterless constructor with one that copies the matching server object member by
 * member. Conversion runs top-down: Query builds one QueryType per server result type. Each
 * QueryType in turn builds its criteria, select and sort fields, full-text options, process
 * actions and a sorted list of system field columns. Where a server collection is checked for null
 * and found null, the matching member is left null rather than empty. Serialization sees only the
 * [DataMember] properties, each under its property name.
 */
namespace DORLERIA.FortisBlue.DataContracts
{

	using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// Pairs a field identifier with a search value held as text; it has no conversion constructor,
    /// so callers set both properties directly.
    /// </summary>
    [DataContract]
    public class SimpleQueryCriteria
    {
        private Guid fieldID;
        private string searchValue;
        [DataMember]
        public Guid FieldID
        {
            get { return fieldID;}
            set{ fieldID = value; }
        }

        [DataMember]
        public string SearchValue
        {
            get { return searchValue; }
            set { searchValue = value; }
        }
    }

    /// <summary>
    /// Client-side copy of a saved query. On top of the members inherited from ObjectBase, it holds
    /// the query's result types, folder and database placement, location, federation flag, schedule
    /// and error behaviour. DatabaseId and ActiveProcessRule are not filled by the conversion
    /// constructor and keep Guid.Empty and false unless a caller sets them.
    /// </summary>
    [DataContract]
    public class Query : ObjectBase
    {
        private QueryType[] queryTypes;
        private Guid parentFolderID;
        private Guid databaseID;
        private string _location;
        private bool _activeProcessRule;
        private bool isFederated;
        private TaskSchedule taskSchedule;
        private bool stopOnError;

        /// <summary>
        /// For building a query by hand; DataContractSerializer does not run constructors on
        /// deserialization, so nothing set in a constructor applies to received instances.
        /// </summary>
        public Query()
        {
        }

        /// <summary>
        /// Copies a server query into this contract: scalars first, dates as strings, permissions
        /// rebuilt as a Permissions object, then each server result type converted into a
        /// QueryType. FederatedQuery reaches this constructor through base(qry) before copying its
        /// locations.
        /// </summary>
        public Query(Server.DataContracts.Query qry)
        {
            ID = qry.ID;
            Name = qry.Name;
            parentFolderID = qry.ParentFolderID;
            Description = qry.Description;
            // Both dates are stored as the text produced by the server value's ToString, so any
            // code parsing them back must expect that format.
            DateCreated = qry.DateCreated.ToString();
            DateModified = qry.DateModified.ToString();
            SecurityPolicyID = qry.SecurityPolicyID;
            SecurityPolicyName = qry.SecurityPolicyName;
            // Effective permissions are wrapped in a new Permissions object built from the server
            // value rather than assigned directly.
            UsersEffPerms = new Permissions(qry.UsersEffPerms);
            Timestamp = qry.Timestamp;
            // DateDeleted is only assigned for deleted queries; for a live query it is left
            // untouched, so check MarkedAsDeleted before reading it.
            if (qry.MarkedAsDeleted == true)
            {
                DateDeleted = qry.DateDeleted.ToString();
            }
            MarkedAsDeleted = qry.MarkedAsDeleted;
            isFederated = qry.IsFederated;
            _location = qry.Location;
            // StopOnError goes through its property while isFederated and _location go straight to
            // fields; the setters only assign, so both paths give the same result.
            StopOnError = qry.StopOnError;
            // A null ResultTypes leaves QueryTypes null, and an empty one gives an empty array;
            // two server result types give a two-element array in the same order.
            if (qry.ResultTypes != null)
            {
                List<QueryType> newTypes = new List<QueryType>();
                foreach (Server.DataContracts.QueryType type in qry.ResultTypes)
                {
                    QueryType newType = new QueryType(type);
                    newTypes.Add(newType);
                }
                queryTypes = newTypes.ToArray();

            }
            // The schedule is converted only when it has at least one trigger. A schedule with
            // null or empty Triggers is dropped, so a null TaskSchedule means either no schedule
            // or one without triggers.
            if(qry.TaskSchedule != null && qry.TaskSchedule.Triggers != null && qry.TaskSchedule.Triggers.Length > 0)
            {
                TaskSchedule = new TaskSchedule(qry.TaskSchedule);
            }
        }
        [DataMember]
        public QueryType[] QueryTypes
        {
            get
            {
                return queryTypes;
            }
            set
            {
                queryTypes = value;
            }
        }
        /// <summary>
        /// The wire name is ParentFolderId because [DataMember] sets no Name; renaming this
        /// property changes the serialized member even though the field is parentFolderID.
        /// </summary>
        [DataMember]
        public Guid ParentFolderId
        {
            get
            {
                return parentFolderID;
            }
            set
            {
                parentFolderID = value;
            }
            
        }

        /// <summary>
        /// Not filled by the conversion constructor, so converted queries carry Guid.Empty here
        /// unless a caller assigns it.
        /// </summary>
        [DataMember]
        public Guid DatabaseId
        {
            get
            {
                return databaseID;
            }
            set
            {
                databaseID = value;
            }
        }
        [DataMember]
        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }
        [DataMember]
        public bool ActiveProcessRule
        {
            get
            {
                return _activeProcessRule;
            }
            set
            {
                _activeProcessRule = value;
            }
        }

        [DataMember]
        public bool IsFederated
        {
            get
            {
                return isFederated;
            }
            set
            {
                isFederated = value;
            }
        }
        /// <summary>
        /// Null when the server schedule was absent or had no triggers.
        /// </summary>
        [DataMember]
        public TaskSchedule TaskSchedule
        {
            get
            {
                return taskSchedule;
            }
            set
            {
                taskSchedule = value;
            }
        }
        [DataMember]
        public bool StopOnError
        {
            get
            {
                return stopOnError;
            }
            set
            {
                stopOnError = value;
            }
        }
    }

    /// <summary>
    /// Shared base of SelectField, CriteriaField and SortField. Constructors are not inherited and
    /// QueryField declares none taking a server field, so each subclass constructor copies these
    /// three members itself.
    /// </summary>
    [DataContract]
    public class QueryField
    {
        private Guid fieldID;
        private bool isFieldGroupField;
        private string systemFieldColumnName;

        [DataMember]
        public Guid FieldID
        {
            get { return fieldID; }
            set { fieldID = value; }
        }
        [DataMember]
        public bool IsFieldGroupField
        {
            get { return isFieldGroupField; }
            set { isFieldGroupField = value; }
        }
        [DataMember]
        public string SystemFieldColumnName
        {
            get { return systemFieldColumnName; }
            set { systemFieldColumnName = value; }
        }
   }

    /// <summary>
    /// Adds no members of its own; its conversion constructor copies only the three inherited
    /// QueryField values.
    /// </summary>
    [DataContract]
    public class SelectField : QueryField
    {
        public SelectField()
        {

        }
        public SelectField(Server.DataContracts.SelectField fld)
        {
            FieldID = fld.FieldID;
            IsFieldGroupField = fld.IsFieldGroupField;
            SystemFieldColumnName = fld.SystemFieldColumnName;
        }
    }

    /// <summary>
    /// One condition in a query type's criteria list; Criteria, Prompt and both bracket strings are
    /// copied as given, with no validation.
    /// </summary>
    [DataContract]
    public class CriteriaField : QueryField
    {
        private SearchOperators searchOperator;
        private string criteria;
        private string prompt;
        private bool hasPrompt;
        private ContinuationOperators continuationOperator;
        private string leftBracket;
        private string rightBracket;

        public CriteriaField()
        {

        }
        /// <summary>
        /// Both operator enums are converted by explicit cast, which carries the numeric value
        /// across. The client enums must keep the server numbering, and a value with no client
        /// member stays an unnamed number instead of failing.
        /// </summary>
        public CriteriaField(Server.DataContracts.CriteriaField fld)
        {
            ContinuationOperator = (ContinuationOperators)fld.ContinuationOperator;
            Criteria = fld.Criteria;
            Prompt = fld.Prompt;
            HasPrompt = fld.HasPrompt;
            SearchOperator = (SearchOperators)fld.SearchOperator;
            RightBracket = fld.RightBracket;
            LeftBracket = fld.LeftBracket;

            // The base QueryField members are copied last; the order does not matter since each
            // setter only assigns its own field.
            FieldID = fld.FieldID;
            IsFieldGroupField = fld.IsFieldGroupField;
            SystemFieldColumnName = fld.SystemFieldColumnName;
        }

        [DataMember]
        public SearchOperators SearchOperator
        {
            get { return searchOperator; }
            set { searchOperator = value; }
        }

        [DataMember]
        public string Criteria
        {
            get { return criteria; }
            set { criteria = value; }
        }

        [DataMember]
        public string Prompt
        {
            get { return prompt; }
            set { prompt = value; }
        }

        /// <summary>
        /// Copied independently of Prompt; nothing here requires prompt text when HasPrompt is
        /// true.
        /// </summary>
        [DataMember]
        public bool HasPrompt
        {
            get { return hasPrompt; }
            set { hasPrompt = value; }
        }

        [DataMember]
        public ContinuationOperators ContinuationOperator
        {
            get { return continuationOperator; }
            set { continuationOperator = value; }
        }

        [DataMember]
        public string LeftBracket
        {
            get { return leftBracket; }
            set { leftBracket = value; }
        }

        [DataMember]
        public string RightBracket
        {
            get { return rightBracket; }
            set { rightBracket = value; }
        }
    }

    /// <summary>
    /// Adds a sort direction to a query field; Ascending is false on a hand-built SortField until
    /// set.
    /// </summary>
    [DataContract]
    public class SortField : QueryField
    {

        private bool ascending;

        [DataMember]
        public bool Ascending
        {
            get { return ascending; }
            set { ascending = value; }
        }

        public SortField()
        {
        }

        public SortField(Server.DataContracts.SortField fld)
        {
            Ascending = fld.Ascending;

            FieldID = fld.FieldID;
            IsFieldGroupField = fld.IsFieldGroupField;
            SystemFieldColumnName = fld.SystemFieldColumnName;
        }

    }

    /// <summary>
    /// Search settings for one result type: where to search, which fields to select, filter and
    /// sort on, full-text options, actions and system column order. The conversion constructor
    /// fills only this class's own members; members inherited from ObjectBase are not copied from
    /// the server type.
    /// </summary>
    [DataContract]
    public class QueryType: ObjectBase
    {
        private Guid databaseID;
        private Guid typeID;
        private Guid searchFolderID;
        private bool searchSubFolders;
        private SelectField[] selectFields;
        private CriteriaField[] criteriaFields;
        private SortField[] sortFields;
        private FTSearchOptions ftoptions;
        private ProcessAction[] actions;
        private SystemFieldColumn[] systemFieldsOrder;

        public QueryType()
        {
        }

        /// <summary>
        /// Each collection is built by sizing a new array to the server array's length and filling
        /// it by index with a converted element. This keeps the order of criteria, select and sort
        /// fields, and actions. A null server collection leaves the matching member null.
        /// </summary>
        public QueryType(Server.DataContracts.QueryType sType)
        {
            DatabaseID = sType.DatabaseID;
            SearchFolderID = sType.SearchFolderID;
            SearchSubFolders = sType.SearchSubFolders;
            TypeID = sType.TypeID;

            // One counter serves every index-filling loop: it starts at 0 for the criteria loop
            // and is reset before each later one. A new loop added here must reset it first or it
            // would write past the end of its array.
            int i = 0;
            if (sType.CriteriaFields != null)
            {
                CriteriaFields = new CriteriaField[sType.CriteriaFields.Length];
                foreach (Server.DataContracts.CriteriaField fld in sType.CriteriaFields)
                {
                    CriteriaField crit = new CriteriaField(fld);
                    CriteriaFields[i] = crit;
                    i++;
                }
            }

            if (sType.SelectFields != null)
            {
                SelectFields = new SelectField[sType.SelectFields.Length];
                i = 0;
                foreach (Server.DataContracts.SelectField fld in sType.SelectFields)
                {
                    SelectField sel = new SelectField(fld);
                    SelectFields[i] = sel;
                    i++;
                }
            }

            if (sType.SortFields != null)
            {
                SortFields = new SortField[sType.SortFields.Length];
                i = 0;
                foreach (Server.DataContracts.SortField fld in sType.SortFields)
                {
                    SortField sort = new SortField(fld);
                    SortFields[i] = sort;
                    i++;
                }
            }

            // Assigned to the backing field rather than the FTOptions property; the setter is a
            // plain assignment, so the result is identical.
            if(sType.FTOptions != null)
            {
                ftoptions = new FTSearchOptions(sType.FTOptions);
            }

            if (sType.Actions != null)
            {
                ProcessAction[] newActions = new ProcessAction[sType.Actions.Length];
                i = 0;
                foreach (Server.DataContracts.ProcessAction type in sType.Actions)
                {
                    ProcessAction newType = new ProcessAction(type);
                    newActions[i] = newType;
                    i++;
                }
                Actions = newActions;
            }

            // Each column is rebuilt from Name and Order only, then sorted with
            // SystemFieldOrderComparer, so SystemFieldsOrder follows that comparer rather than the
            // server's array order. List.Sort is not stable, so columns the comparer ranks equal
            // may swap places.
            if(sType.SystemFieldsOrder != null)
            {
                List<SystemFieldColumn> tempSystemFieldsOrder = new List<SystemFieldColumn>();
                foreach(Server.DataContracts.SystemFieldColumn fld in sType.SystemFieldsOrder)
                {
                    tempSystemFieldsOrder.Add(new SystemFieldColumn
                    {
                        Name = fld.Name,
                        Order = fld.Order
                    });
                }
                tempSystemFieldsOrder.Sort(new SystemFieldOrderComparer());
                SystemFieldsOrder = tempSystemFieldsOrder.ToArray();
            }
        }

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseID; }
            set { databaseID = value; }
        }

        [DataMember]
        public Guid TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        [DataMember]
        public Guid SearchFolderID
        {
            get { return searchFolderID; }
            set { searchFolderID = value; }
        }

        /// <summary>
        /// Null when the server type had no full-text options.
        /// </summary>
        [DataMember]
        public FTSearchOptions FTOptions
        {
            get { return ftoptions; }
            set
            {
                ftoptions = value;
            }
        }

        [DataMember]
        public CriteriaField[] CriteriaFields
        {
            get { return criteriaFields; }
            set { criteriaFields = value; }
        }

        [DataMember]
        public SortField[] SortFields
        {
            get { return sortFields; }
            set { sortFields = value; }
        }

        [DataMember]
        public SelectField[] SelectFields
        {
            get { return selectFields; }
            set { selectFields = value; }
        }

        [DataMember]
        public ProcessAction[] Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        [DataMember]
        public bool SearchSubFolders
        {
            get { return searchSubFolders; }
            set { searchSubFolders = value; }
        }

        [DataMember]
        public SystemFieldColumn[] SystemFieldsOrder
        {
            get { return systemFieldsOrder; }
            set { systemFieldsOrder = value; }
        }
    }

    /// <summary>
    /// Full-text settings for a query type: search text, fuzzy flag and level, stemming, phonic
    /// matching, synonyms, an operator and a prompt flag, all copied straight from the server
    /// options.
    /// </summary>
    [DataContract]
    public class FTSearchOptions
    {
        private string searchText;
        private int fuzzyLevel;
        private bool stemming;
        private bool phonic;
        private bool useFuzzy;
        private bool synonyms;
        private FTOperators searchOperator;
        private bool showPrompt;

        public FTSearchOptions()
        {

        }
        /// <summary>
        /// FuzzyLevel is copied with no range check and separately from UseFuzzy, so a non-zero
        /// level can sit alongside UseFuzzy being false.
        /// </summary>
        public FTSearchOptions(Server.DataContracts.FTSearchOptions sType)
        {
            searchText = sType.SearchText;
            fuzzyLevel = sType.FuzzyLevel;
            useFuzzy = sType.UseFuzzy;
            stemming = sType.Stemming;
            synonyms = sType.Synonyms;
            phonic = sType.Phonic;
            // The cast keeps the numeric value, so FTOperators must number its members as the
            // server enum does.
            searchOperator = (FTOperators)sType.SearchOperator;
            showPrompt = sType.ShowPrompt;
        }
        [DataMember]
        public string SearchText 
        {
            get { return searchText; }
            set { searchText = value; }
        }

        [DataMember]
        public int FuzzyLevel
        {
            get { return fuzzyLevel; }
            set { fuzzyLevel = value; }
        }

        [DataMember]
        public bool Stemming
        {
            get { return stemming; }
            set { stemming = value; }
        }

        [DataMember]
        public bool Phonic
        {
            get { return phonic; }
            set { phonic = value; }
        }

        [DataMember]
        public bool UseFuzzy
        {
            get { return useFuzzy; }
            set { useFuzzy = value; }
        }

        [DataMember]
        public bool Synonyms
        {
            get { return synonyms; }
            set { synonyms = value;}
        }

        /// <summary>
        /// Serialized as SearchOperators, the property name, though it holds a single FTOperators
        /// value from searchOperator.
        /// </summary>
        [DataMember]
        public FTOperators SearchOperators
        {
            get
            {
                return searchOperator;
            }

            set
            {
               searchOperator = value;
            }
        }

        [DataMember]
        public bool ShowPrompt
        {
            get { return showPrompt; }
            set { showPrompt = value; }
        }
    }
	
	/// <summary>
	/// Result set of a run query: its ID, its name and one DocumentResults entry per result type.
	/// </summary>
	[DataContract]
    public class QueryResults
    {
        Guid _id;
        string _name;
        DocumentResults[] _resultTypes;
        
        public QueryResults(){}

        /// <summary>
        /// ResultTypes is built only when the server array has at least one element, so both null
        /// and empty input leave it null. Zero result types give null, and three give a
        /// three-element array in server order.
        /// </summary>
        public QueryResults(Server.DataContracts.QueryResults qResults)
        {
            _id = qResults.ID;
            _name = qResults.Name;

            if (qResults.ResultTypes != null && qResults.ResultTypes.Length > 0)
            {
                _resultTypes = new DocumentResults[qResults.ResultTypes.Length];
                for (int i = 0; i < qResults.ResultTypes.Length; i++)
                {
                    _resultTypes[i] = new DocumentResults(qResults.ResultTypes[i]);
                }
            }
        }

        [DataMember]
        public Guid ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [DataMember]
        public DocumentResults[] ResultTypes
        {
            get
            {
                return _resultTypes;
            }
            set
            {
                _resultTypes = value;
            }
        }
    }

    /// <summary>
    /// Prompt values for a query identified by ID and name; ProcessAction's conversion constructor
    /// builds one for a RunQueryAction when the server action carries prompts.
    /// </summary>
    [DataContract]
    public class QueryPrompts
    {
        Guid _id;
        string _name;
        QueryPromptFields[] _promptFields;
        
        public QueryPrompts(){}
        /// <summary>
        /// As in QueryResults, null and empty server PromptFields both leave PromptFields null;
        /// otherwise each entry is converted in order.
        /// </summary>
        public QueryPrompts(Server.DataContracts.QueryPrompts qPrompt)
        {
            _id = qPrompt.ID;
            _name = qPrompt.Name;

            if (qPrompt.PromptFields != null && qPrompt.PromptFields.Length > 0)
            {
                _promptFields = new QueryPromptFields[qPrompt.PromptFields.Length];
                for (int i = 0; i < qPrompt.PromptFields.Length; i++)
                {
                    _promptFields[i] = new QueryPromptFields(qPrompt.PromptFields[i]);
                }
            }
        }

        [DataMember]
        public Guid ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [DataMember]
        public QueryPromptFields[] PromptFields
        {
            get
            {
                return _promptFields;
            }
            set
            {
                _promptFields = value;
            }
        }
    }
    /// <summary>
    /// One prompt of a query: the field it applies to, the prompt and result strings, the owning
    /// type by name and ID, and a full-text flag.
    /// </summary>
    [DataContract]
    public class QueryPromptFields
    {
        Field _field;
        string _promptString;
        string _promptResult;
        string _typeName;
        Guid _typeId;
        bool _fullText;

        public QueryPromptFields() { }

        /// <summary>
        /// The Field is always rebuilt through the Field conversion constructor, with no null check
        /// here on the server field.
        /// </summary>
        public QueryPromptFields(Server.DataContracts.QueryPromptFields qPromptFields)
        {
            _field = new Field(qPromptFields.Field);
            _promptResult = qPromptFields.PromptResult;
            _promptString = qPromptFields.PromptString;
            _typeName = qPromptFields.TypeName;
            _typeId = qPromptFields.TypeID;
            _fullText = qPromptFields.FullText;
        }
        
        [DataMember]
        public Field Field
        {
            get
            {
                return _field;
            }
            set
            {
                _field = value;
            }
        }

        [DataMember]
        public string PromptString
        {
            get
            {
                return _promptString;
            }
            set
            {
                _promptString = value;
            }
        }

        [DataMember]
        public string PromptResult
        {
            get
            {
                return _promptResult;
            }
            set
            {
                _promptResult = value;
            }
        }
        [DataMember]
        public bool FullText
{
    get
    {
        return _fullText;
    }
    set
    {
        _fullText = value;
    }
}

        [DataMember]
        public string TypeName
        {
            get
            {
                return _typeName;
            }
            set
            {
                _typeName = value;
            }
        }

        [DataMember]
        public Guid TypeID
        {
            get
            {
                return _typeId;
            }
            set
            {
                _typeId = value;
            }
        }
    }
	/// <summary>
	/// A Query that also lists the database and container pairs it spans. It declares only the
	/// conversion constructor, so it has no parameterless constructor for building one by hand.
	/// </summary>
	[DataContract]
    public class FederatedQuery : Query
    {
        Location[] locations;
        [DataMember]
        public Location[] Locations
        {
            get { return locations; }
            set { locations = value; }
        }
        /// <summary>
        /// base(qry) runs the full Query conversion first, then each server location is copied by
        /// index into a new Location, keeping server order. qry.Locations must not be null, since
        /// its Length is read without a check; an empty array gives an empty Locations.
        /// </summary>
        public FederatedQuery(Server.DataContracts.FederatedQuery qry)
            : base(qry)
        {
            locations = new Location[qry.Locations.Length];
            for (int i = 0; i < locations.Length; i++)
            {
                locations[i] = new Location();
                locations[i].ContainerID = qry.Locations[i].ContainerID;
                locations[i].DatabaseID = qry.Locations[i].DatabaseID;
            }

        }
    }

    /// <summary>
    /// Pairs a database ID with a container ID; FederatedQuery holds one per location it covers.
    /// </summary>
    [DataContract]
    public class Location
    {
        Guid databaseID;
        Guid containerID;
        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseID; }
            set 
            {
                databaseID = value;
            }
        }
        [DataMember]
        public Guid ContainerID
        {
            get { return containerID; }
            set { containerID = value; }
        }
    }

    /// <summary>
    /// Adds no members to QueryResults. Constructors are not inherited, so it has no constructor
    /// taking server results, and callers fill the inherited properties directly.
    /// </summary>
    [DataContract]
    public class FederatedQueryResults : QueryResults
    {
        public FederatedQueryResults()
        {

        }
    }
    
    /// <summary>
    /// One action of a query type. ActionType gives the kind of action and the other members hold
    /// per-kind settings. The conversion constructor fills only those whose server counterpart is
    /// non-null and leaves the rest null.
    /// </summary>
    [DataContract]
    public class ProcessAction
    {
        ProcessActions actionType;
        EmailAction emailData;
        SetDataAction setData;
        MoveAction moveData;
        RunQueryAction runData;
        AddFieldGroupAction fgData;
        DeleteAction deleteData;
        PolicyAction polData;
        DatabaseLookupAction lookupData;

        [DataMember]
        public ProcessActions ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }

        [DataMember]
        public EmailAction EmailData
        {
            get { return emailData; }
            set { emailData = value; }
        }

        [DataMember]
        public SetDataAction SetData
        {
            get { return setData; }
            set { setData = value; }
        }

        [DataMember]
        public MoveAction MoveData
        {
            get { return moveData; }
            set { moveData = value; }
        }

        [DataMember]
        public RunQueryAction RunData
        {
            get { return runData; }
            set { runData = value; }
        }

        [DataMember]
        public AddFieldGroupAction FGActionData
        {
            get { return fgData; }
            set { fgData = value; }
        }

        [DataMember]
        public DeleteAction DeleteData
        {
            get { return deleteData; }
            set { deleteData = value; }
        }

        [DataMember]
        public PolicyAction PolicyData
        {
            get { return polData; }
            set { polData = value; }
        }
        [DataMember]
        public DatabaseLookupAction DatabaseLookupData
        {
            get { return lookupData; }
            set { lookupData = value; }
        }
        public ProcessAction()
        {
        }

        public ProcessAction(Server.DataContracts.ProcessAction act)
        {
            // Cast by numeric value, so ProcessActions must stay numbered like the server enum.
            ActionType = (ProcessActions)act.ActionType;
            // Email settings are copied field by field into a new EmailAction assigned through the
            // backing field; later blocks use properties, with the same effect since the setters
            // only assign.
            if (act.EmailData != null)
            {
                emailData = new EmailAction();
                emailData.Addresses = act.EmailData.Addresses;
                emailData.WaitUntilEnd = act.EmailData.WaitUntilEnd;
                emailData.SendOnEachRun = act.EmailData.SendOnEachRun;
                emailData.Message = act.EmailData.Message;
                emailData.FromAddress = act.EmailData.FromAddress;
                emailData.Subject = act.EmailData.Subject;
            }
            if (act.FGActionData != null)
            {
                FGActionData = new AddFieldGroupAction();
                // FieldGroupData is assigned by reference, so this action and the server object
                // share one string array and element changes show through both.
                FGActionData.FieldGroupIndex = act.FGActionData.FieldGroupIndex;
                FGActionData.FieldGroupData = act.FGActionData.FieldGroupData;
            }
            if (act.SetData != null)
            {
                SetData = new SetDataAction();
                SetData.FieldID = act.SetData.FieldID;
                // The server value is held as object and turned into text with ToString, so a
                // boxed integer 5 becomes "5"; a null value stays null instead of throwing.
                object setValue = act.SetData.SetData;
                SetData.SetData = setValue == null ? null : setValue.ToString();
                SetData.TypeID = act.SetData.TypeID;
            }
            if(act.MoveData != null)
            {
                MoveData = new MoveAction();
                MoveData.ContainerID = act.MoveData.ContainerID;
                MoveData.DatabaseID = act.MoveData.DatabaseID;
            }
            if (act.RunData != null)
            {
                RunData = new RunQueryAction();
                RunData.QueryID = act.RunData.QueryID;
                RunData.DatabaseID = act.RunData.DatabaseID;

                RunData.Always = act.RunData.Always;
                RunData.RunForEachResult = act.RunData.RunForEachResult;
                // Prompts are converted only when present, so a server action without prompts
                // yields a null Prompts rather than an empty QueryPrompts.
                if (act.RunData.Prompts == null) RunData.Prompts = null;
                else RunData.Prompts = new QueryPrompts(act.RunData.Prompts);
            }
            if (act.DeleteData != null)
            {
                DeleteData = new DeleteAction();
                DeleteData.DeleteData = act.DeleteData.DeleteData;
            }
            if (act.PolicyData != null)
            {
                PolicyData = new PolicyAction();
                PolicyData.SecurityPolicyID = act.PolicyData.SecurityPolicyID;
            }
            if (act.DatabaseLookupData != null)
            {
                DatabaseLookupData = new DatabaseLookupAction();
                // FieldIDs shares the server's Guid array rather than copying it, and the lookup
                // option is cast by numeric value into MultiRecordOption.
                DatabaseLookupData.FieldIDs = act.DatabaseLookupData.FieldIDs;
                DatabaseLookupData.LookupOption = (MultiRecordOption)act.DatabaseLookupData.LookupOption;
                
            }

        }
    }

    /// <summary>
    /// Email settings of a process action: sender, recipients, subject, message and two flags.
    /// Addresses is one string that this contract neither splits nor checks.
    /// </summary>
    [DataContract]
    public class EmailAction
    {
        private string fromAddress;
        private string addresses;
        private string subject;
        private string message;
        private bool waitUntilEnd;
        private bool sendOnEachRun;
        [DataMember]
        public string Addresses
        {
            get { return addresses; }
            set { addresses = value; }
        }

        [DataMember]
        public bool WaitUntilEnd
        {
            get { return waitUntilEnd; }
            set { waitUntilEnd = value; }
        }

        [DataMember]
        public bool SendOnEachRun
        {
            get { return sendOnEachRun; }
            set { sendOnEachRun = value; }
        }

        [DataMember]
        public string FromAddress
        {
            get { return fromAddress; }
            set { fromAddress = value; }
        }

        [DataMember]
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        [DataMember]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public EmailAction()
        {
        }
    }

    /// <summary>
    /// Value to store in one field of one type; SetData is text because ProcessAction's conversion
    /// constructor converts the server value with ToString.
    /// </summary>
    [DataContract]
    public class SetDataAction
    {
        private Guid fieldID;
        private Guid typeID;
        private string setData;

        [DataMember]
        public Guid FieldID
        {
            get { return fieldID; }
            set { fieldID = value; }
        }

        [DataMember]
        public Guid TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        [DataMember]
        public string SetData
        {
            get { return setData; }
            set { setData = value; }
        }

        public SetDataAction()
        {

        }
    }

    /// <summary>
    /// Target database and container for a move action; both IDs stay Guid.Empty unless set.
    /// </summary>
    [DataContract]
    public class MoveAction
    {
        private Guid databaseID;
        private Guid containerID;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseID; }
            set { databaseID = value; }
        }

        [DataMember]
        public Guid ContainerID
        {
            get { return containerID; }
            set { containerID = value; }
        }

        public MoveAction()
        {

        }
    }

    /// <summary>
    /// Names another query by database and query ID, with the Always and RunForEachResult flags and
    /// optional prompts; Prompts is null when the server action had none.
    /// </summary>
    [DataContract]
    public class RunQueryAction
    {
        private Guid databaseID;
        private Guid queryID;
        private bool always;
        private bool runForEachResult;
        private QueryPrompts prompts;
        [DataMember]
        public QueryPrompts Prompts
        {
            get
            {
                return prompts;
            }
            set
            {
                prompts = value;
            }
        }

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseID; }
            set { databaseID = value; }
        }
        
        [DataMember]
        public Guid QueryID
        {
            get { return queryID; }
            set { queryID = value; }
        }
        
        [DataMember]
        public bool Always
        {
            get { return always; }
            set {always = value;}
        }
         
        [DataMember]
        public bool RunForEachResult
        {
            get { return runForEachResult; }
            set {runForEachResult = value;}
        }

        public RunQueryAction()
        {

        }
    }
    /// <summary>
    /// FieldGroupIndex is a plain integer with no range check, and FieldGroupData is a string array
    /// that the conversion constructor shares with the server object instead of copying.
    /// </summary>
    [DataContract]
    public class AddFieldGroupAction
    {
        private int fieldGroupindex;
        private string[] fieldGroupData;
        [DataMember]
        public int FieldGroupIndex
        {
            get
            {
                return fieldGroupindex;
            }
            set
            {
                fieldGroupindex = value;
            }
        }
        [DataMember]
        public string[] FieldGroupData
        {
            get
            {
                return fieldGroupData;
            }
            set
            {
                fieldGroupData = value;
            }
        }
        public AddFieldGroupAction()
        {
        }
    }

    /// <summary>
    /// Holds only a security policy ID; with no declared constructor, the implicit parameterless
    /// one is used.
    /// </summary>
    [DataContract]
    public class PolicyAction
    {
        Guid securityPolicyID;

        [DataMember]
        public Guid SecurityPolicyID
        {
            get { return securityPolicyID; }
            set { securityPolicyID = value; }
        }
    }
    /// <summary>
    /// FieldIDs is stored as given, with no check for null or duplicate IDs, alongside one
    /// MultiRecordOption value.
    /// </summary>
    [DataContract]
    public class DatabaseLookupAction
    {
        private Guid[] fieldIDs;
        private MultiRecordOption lookupOption;
        [DataMember]
        public Guid[] FieldIDs
        {
            get
            {
                return fieldIDs;
            }
            set
            {
                fieldIDs = value;

            }
        }
        [DataMember]
        public MultiRecordOption LookupOption
        {
            get
            {
                return lookupOption;
            }
            set
            {
                lookupOption = value;
            }
        }
        public DatabaseLookupAction()
        {
        }
    }
    /// <summary>
    /// Carries a single string, copied from the server action as is.
    /// </summary>
    [DataContract]
    public class DeleteAction
    {
        private string deleteData;
        [DataMember]
        public string DeleteData
        {
            get
            {
                return deleteData;
            }
            set
            {
                deleteData = value;
            }
        }
        public DeleteAction()
        {
        }
    }

    /// <summary>
    /// Name and position of one system field column. QueryType's conversion constructor builds
    /// these from the server list and sorts them with SystemFieldOrderComparer. Order has no range
    /// or uniqueness check, so two columns can share a value.
    /// </summary>
    [DataContract]
    public class SystemFieldColumn
    {
        int _order;
        string _name;
        [DataMember]
        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
    }
}

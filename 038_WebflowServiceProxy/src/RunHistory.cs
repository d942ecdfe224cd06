/*
 * Defines the request and response shapes that are exchanged as JSON for saving, emailing,
 * deleting and retaining scheduled run history, listing server folders and listing document types.
 * Each request adds its values to a base request class, and each response adds its values to a
 * base response class, so shared members come from those bases. The classes only hold data: each
 * DataMember property reads and writes a backing field with no checks, and the serializer uses the
 * property names as the JSON names. WebflowTypeDefinition is the one type built from another
 * object, because its constructor copies an existing type definition into a subclass that can also
 * carry capture templates.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Timers;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using WebflowServiceProxy;

	#region JSON Request/Response Wrapper Classes
	/// <summary>
	/// Carries one run of a process for saving. Every value, the start and finish times included,
	/// is a string, and nothing here parses or validates the values.
	/// </summary>
	[DataContract]
	public class WebflowSaveScheduledRunHistoryJSONRequest : CBaseSaveRequest
	{
		#region Instance Member Varibales
		/// <summary>
		/// These fields are public but have no DataMember mark, so under DataContract rules only
		/// the properties below go on the wire, under the property names rather than the field
		/// names.
		/// </summary>
		public String strGUID;
		public String strProcessName;
		public String strMSMQName;
		public String strRunType;
		public String strManualRunUserName;
		public String strScheduleName;
		public String strScheduleGUID;
		public String strStartDateTime;
		public String strFinishDateTime;
		public String strVerboseLogFile;
		#endregion
		#region Constructors
		/// <summary>
		/// DataContractSerializer does not run this constructor when it reads JSON. The fields are
		/// still null in that case, because null is the default for reference types, so a property
		/// missing from the JSON reads back as null.
		/// </summary>
		public WebflowSaveScheduledRunHistoryJSONRequest() : base()
		{
			this.strGUID = null;
			this.strProcessName = null;
			this.strMSMQName = null;
			this.strRunType = null;
			this.strManualRunUserName = null;
			this.strScheduleName = null;
			this.strScheduleGUID = null;
			this.strStartDateTime = null;
			this.strFinishDateTime = null;
			this.strVerboseLogFile = null;
		}
		#endregion
		#region Data Contract Properties
		/// <summary>
		/// Every property below is a plain pass-through to its field. Renaming a property changes
		/// its JSON name, unless the DataMember attribute is given a Name.
		/// </summary>
		[DataMember]
		public string GUID
		{
			get { return this.strGUID; }
			set { this.strGUID = value; }
		}
		[DataMember]
		public string ProcessName
		{
			get { return this.strProcessName; }
			set { this.strProcessName = value; }
		}
		[DataMember]
		public string MSMQName
		{
			get { return this.strMSMQName; }
			set { this.strMSMQName = value; }
		}
		[DataMember]
		public string RunType
		{
			get { return this.strRunType; }
			set { this.strRunType = value; }
		}
		[DataMember]
		public string ManualRunUserName
		{
			get { return this.strManualRunUserName; }
			set { this.strManualRunUserName = value; }
		}
        [DataMember]
        public string ScheduleName
        {
            get { return this.strScheduleName; }
            set { this.strScheduleName = value; }
        }
        [DataMember]
        public string ScheduleGUID
        {
            get { return this.strScheduleGUID; }
            set { this.strScheduleGUID = value; }
        }
        [DataMember]
        public string StartDateTime
        {
            get { return this.strStartDateTime; }
            set { this.strStartDateTime = value; }
        }
        [DataMember]
        public string FinishDateTime
        {
            get { return this.strFinishDateTime; }
            set { this.strFinishDateTime = value; }
        }
        [DataMember]
        public string VerboseLogFile
        {
            get { return strVerboseLogFile; }
            set { strVerboseLogFile = value; }
        }
        #endregion
    }
	[DataContract]
	public class WebflowSaveScheduledRunHistoryJSONResponse : CBaseResponse
	{
        #region Instance Member Variables
        /// <summary>
        /// Holds the GUID sent back for the saved record, and stays null until something sets it.
        /// </summary>
        private String strGUID;
        #endregion
        #region Constructors
        public WebflowSaveScheduledRunHistoryJSONResponse()
            : base()
		{
			
		}
		#endregion
        #region Data Contract Properties
        [DataMember]
        public string GUID
        {
            get { return strGUID; }
            set { strGUID = value; }
        }
        #endregion
    }
	/// <summary>
	/// Extends the base delete request, not the save request, and adds the addresses, the
	/// log-attachment choice as a string, and a whole run-history object to include in the email.
	/// </summary>
	[DataContract]
	public class WebflowEmailScheduledRunHistoryJSONRequest : CBaseDeleteRequest
	{
        #region Instance Member Variables
        private String strTo;
        private String strFrom;
        private String strAttachLog;
        /// <summary>
        /// The run history is nested as an object, so its own data contract is serialized inside
        /// this request.
        /// </summary>
        private ScheduledRunHistory rhRunHistory;
        #endregion
        #region Constructors
        public WebflowEmailScheduledRunHistoryJSONRequest() : base()
		{
		}
		#endregion
        #region Data Contract Properties
        [DataMember]
        public string To
        {
            get { return this.strTo; }
            set { this.strTo = value; }
        }
        [DataMember]
        public string From
        {
            get { return this.strFrom; }
            set { this.strFrom = value; }
        }
        [DataMember]
        public string AttachLog
        {
            get { return this.strAttachLog; }
            set { this.strAttachLog = value; }
        }
        [DataMember]
        public ScheduledRunHistory RunHistory
        {
            get { return this.rhRunHistory; }
            set { this.rhRunHistory = value; }
        }
        #endregion
    }
	[DataContract]
	public class WebflowEmailScheduledRunHistoryJSONResponse : CBaseResponse
	{
		#region Constructors
		public WebflowEmailScheduledRunHistoryJSONResponse()
			: base()
		{

		}
		#endregion
	}
    /// <summary>
    /// Lists the run-history records to delete, with a separate list of log file strings.
    /// </summary>
    [DataContract]
    public class WebflowDeleteScheduledRunHistoryJSONRequest : CBaseDeleteRequest
    {
        #region Instance Member Variables
        /// <summary>
        /// Nothing here links the two arrays. Any pairing of a GUID with a log by index is left to
        /// the code that fills them and reads them.
        /// </summary>
        private Guid[] runHistoryGUIDS;
        private String[] runHistoryLogs;
        #endregion
        #region Constructors
        public WebflowDeleteScheduledRunHistoryJSONRequest()
            : base()
        {
        }
        #endregion
        #region Data Contract Properties
        [DataMember]
        public Guid[] RunHistoryGUIDS
        {
            get { return runHistoryGUIDS; }
            set { runHistoryGUIDS = value; }
        }
        [DataMember]
        public String[] RunHistoryLogs
        {
            get { return runHistoryLogs; }
            set { runHistoryLogs = value; }
        }
        #endregion
    }
    [DataContract]
	public class WebflowDeleteScheduledRunHistoryJSONResponse : CBaseResponse
	{
		#region Constructors
		public WebflowDeleteScheduledRunHistoryJSONResponse()
			: base()
		{

		}
		#endregion
	}
	/// <summary>
	/// Adds no members of its own, so everything it sends comes from the base delete request.
	/// </summary>
	[DataContract]
	public class WebflowScheduledRunHistoryRetentionJSONRequest : CBaseDeleteRequest
	{
		#region Constructors
		public WebflowScheduledRunHistoryRetentionJSONRequest()
			: base()
		{
			
		}
		#endregion
	}
	[DataContract]
	public class WebflowScheduledRunHistoryRetentionJSONResponse : CBaseResponse
	{
		#region Constructors
		public WebflowScheduledRunHistoryRetentionJSONResponse()
			: base()
		{

		}
		#endregion
	}
    /// <summary>
    /// Names a folder and a filter string for a server folder listing. The code here gives no
    /// format or default to either value.
    /// </summary>
    [DataContract]
    public class WebflowGetServerFoldersJSONRequest : CBaseAdministrationRequest
    {
        #region Instance Member Variables
        private string strFolder;
        private string strFilter;
        #endregion
        #region Constructors
        public WebflowGetServerFoldersJSONRequest()
            : base()
        {
        }
        #endregion
        #region Data Contract Properties
        [DataMember]
        public string Folder
        {
            get { return strFolder; }
            set { strFolder = value; }
        }
        [DataMember]
        public string Filter
        {
            get { return strFilter; }
            set { strFilter = value; }
        }
        #endregion
    }
    /// <summary>
    /// Returns the subfolders and files as two separate string arrays. Each array stays null until
    /// it is set, so readers should handle null as well as empty.
    /// </summary>
    [DataContract]
    public class WebflowGetServerFoldersJSONResponse : CBaseResponse
    {
        #region Instance Member Variables
        private String[] arrFolders;
        private String[] arrFiles;
        #endregion
        #region Data Contract Properties
        [DataMember]
        public String[] Folders
        {
            get
            {
                return this.arrFolders;
            }

            set
            {
                this.arrFolders = value;
            }
        }
        [DataMember]
        public String[] Files
        {
            get
            {
                return this.arrFiles;
            }

            set
            {
                this.arrFiles = value;
            }
        }
        #endregion
        #region Constructors
        
        public WebflowGetServerFoldersJSONResponse()
            : base()
        {

        }
        #endregion
    }
    /// <summary>
    /// Uses the document-types list request unchanged, under a name that fits this service.
    /// </summary>
    [DataContract]
    public class WebflowGetAllDocTypesJSONRequest : DORLERIA.FortisBlue.DataContracts.DocumentTypesGetListRequest
    {
        #region Constructors
        public WebflowGetAllDocTypesJSONRequest()
            : base()
        {
        }
        #endregion
    }
    /// <summary>
    /// Returns the extended type definitions below instead of the base ones, so that each type can
    /// carry its capture templates.
    /// </summary>
    [DataContract]
    public class WebflowGetAllDocTypesJSONResponse : CBaseResponse
    {
        #region Instance Member Variables
        private WebflowTypeDefinition[] types;
        #endregion
        #region Data Contract Properties
        [DataMember]
        public WebflowTypeDefinition[] Types
        {
            get { return this.types; }
            set { this.types = value; }
        }
        #endregion
        #region Constructors
        public WebflowGetAllDocTypesJSONResponse()
            : base()
        {

        }
        #endregion
    }
    /// <summary>
    /// Extends the type definition with a list of capture templates. It can only be built from an
    /// existing definition.
    /// </summary>
    [DataContract]
    public class WebflowTypeDefinition : DORLERIA.FortisBlue.DataContracts.TypeDefinition
    {
        #region Instance Member Variables
        private DORLERIA.FortisBlue.DataContracts.CaptureTemplate[] captureTemplateDefinitions;
        #endregion
        #region Constructors
        /// <summary>
        /// A null docTypeDefinition throws at the first property read below, after the base
        /// constructor has already run.
        /// </summary>
        public WebflowTypeDefinition(DORLERIA.FortisBlue.DataContracts.TypeDefinition docTypeDefinition)
            // 013's TypeDefinition has only the constructor from the server type; an empty one is
            // given, and every member is set from docTypeDefinition below.
            : base(new DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition { Fields = new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition[0], DatabaseLookup = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookup { Mappings = new DORLERIA.FortisBlue.Server.DataContracts.DatabaseLookupMapping[0] } })
        {
            // Copies twenty members by plain assignment. If a member is added to the base type and
            // not to this list, it keeps the value that the empty base construction gave it.
            this.AuditField = docTypeDefinition.AuditField;
            this.DatabaseLookup = docTypeDefinition.DatabaseLookup;
            this.DatabaseSecurityPolicies = docTypeDefinition.DatabaseSecurityPolicies;
            this.DateCreated = docTypeDefinition.DateCreated;
            this.DateDeleted = docTypeDefinition.DateDeleted;
            this.DateModified = docTypeDefinition.DateModified;
            this.Description = docTypeDefinition.Description;
            this.FieldGroups = docTypeDefinition.FieldGroups;
            this.Fields = docTypeDefinition.Fields;
            this.FullText = docTypeDefinition.FullText;
            this.Icon = docTypeDefinition.Icon;
            this.ID = docTypeDefinition.ID;
            this.MarkedAsDeleted = docTypeDefinition.MarkedAsDeleted;
            this.Name = docTypeDefinition.Name;
            this.RelatedDocuments = docTypeDefinition.RelatedDocuments;
            this.SecurityPolicyID = docTypeDefinition.SecurityPolicyID;
            this.SecurityPolicyName = docTypeDefinition.SecurityPolicyName;
            this.Timestamp = docTypeDefinition.Timestamp;
            this.UsersEffPerms = docTypeDefinition.UsersEffPerms;
            this.Versioned = docTypeDefinition.Versioned;
        }
        #endregion
        #region Data Contract Properties
        /// <summary>
        /// The constructor never sets this property, so it stays null until the caller fills it.
        /// </summary>
        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.CaptureTemplate[] CaptureTemplateDefinitions
        {
            get { return this.captureTemplateDefinitions; }
            set { this.captureTemplateDefinitions = value; }
        }
        #endregion
    }
	#endregion

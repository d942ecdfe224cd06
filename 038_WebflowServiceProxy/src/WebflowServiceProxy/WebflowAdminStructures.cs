/*
 * Defines the data contracts for two webflow calls, listing registered options and the web login,
 * plus the tree of workflow configuration that the login response carries. The login response
 * holds UserProcess entries, and each process holds UserStep and UserWebShortcut entries, each
 * with a UserRole. A step holds query definitions and ActionRule entries, whose conditions and
 * rule definitions nest further typed objects. Every property reads and writes one private field
 * with no checks, defaults or copying. No attribute sets a Name, so the wire names are the class
 * and property names, and renaming one changes the serialized form.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace WebflowServiceProxy
{
    /// <summary>
    /// Request for the list of registered options; it adds no members of its own and only fills the
    /// inherited user information at construction.
    /// </summary>
    [DataContract]
	public class WebflowGetAllRegisteredOptionsJSONRequest : CBaseAdministrationRequest
	{
        /// <summary>
        /// Stores the caller's user info on the base request; uInfo is not checked, so a null
        /// argument leaves the request without user information.
        /// </summary>
        public WebflowGetAllRegisteredOptionsJSONRequest(DORLERIA.FortisBlue.DataContracts.UserInfo uInfo)
            : base()
		{
            UserInfo = uInfo;
		}
	}

    /// <summary>
    /// Returns the registered option names as a flat string array; a null array and an empty one
    /// are distinct values on the wire.
    /// </summary>
    [DataContract]
    public class WebflowGetAllRegisteredOptionsJSONResponse : CBaseResponse
    {
		/// <summary>
		/// Backing store for RegisteredOptions; it stays null until something sets the property.
		/// </summary>
		private String[] strarrRegisteredOptions;

        public WebflowGetAllRegisteredOptionsJSONResponse() : base()
        {
		}

        /// <summary>
        /// The attribute sits on the property, not the field, so the serialized member is named
        /// RegisteredOptions and the private field is not written separately.
        /// </summary>
        [DataMember]
        public String[] RegisteredOptions { get { return strarrRegisteredOptions; } set { strarrRegisteredOptions = value; } }
    }

    /// <summary>
    /// Login request built on the document request base; the three members here add a snapshot user
    /// identity and an embedded flag to whatever the base carries.
    /// </summary>
    [DataContract]
    public class WebflowWebLoginJSONRequest : CBaseDocumentRequest
    {
        private String strSnapshotUserName;
        private String strSnapshotUserID;
        /// <summary>
        /// When Embedded is absent from incoming data, deserialization leaves it at false, so a
        /// sender that omits it is read as not embedded.
        /// </summary>
        private Boolean bEmbedded;

        /// <summary>
        /// Deserialization through the data contract serializer does not run this constructor, so
        /// anything placed in it would not apply to received objects.
        /// </summary>
        public WebflowWebLoginJSONRequest()
            : base()
        {
        }

        /// <summary>
        /// The snapshot user name and user ID travel as separate strings; nothing here requires
        /// them to agree or to be non-empty.
        /// </summary>
        [DataMember]
        public String SnapshotUserName { get { return strSnapshotUserName; } set { strSnapshotUserName = value; } }
        [DataMember]
        public String SnapshotUserID { get { return strSnapshotUserID; } set { strSnapshotUserID = value; } }
        [DataMember]
        public Boolean Embedded { get { return bEmbedded; } set { bEmbedded = value; } }
    }

    /// <summary>
    /// Answer to the web login: registration and workflow membership flags, the user's info,
    /// out-of-office state, the user's processes, open step names and the databases list.
    /// </summary>
    [DataContract]
    public class WebflowWebLoginJSONResponse : CBaseResponse
    {
        private Boolean bRegistered;
        private Boolean bWorkflowUser;
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;
        /// <summary>
        /// Out-of-office state is a string, unlike the two Boolean prompt flags below, so its
        /// values are whatever the sender writes and nothing here checks them.
        /// </summary>
        private String strIsUserOOTO;
        private Boolean bOOTOOutDatePrompt;
        private Boolean bOOTOInDatePrompt;
        /// <summary>
        /// Root of the workflow configuration tree; each UserProcess nests steps, shortcuts, roles,
        /// queries and action rules.
        /// </summary>
        private UserProcess[] arrAllUserProcesses;
        /// <summary>
        /// Step names are kept as a flat list beside AllUserProcesses; nothing links them by index
        /// or keeps the two in step.
        /// </summary>
        private string[] arrOpenStepNames;
        private DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] diDatabases;

        /// <summary>
        /// Leaves every member at its default: null for the strings and arrays, false for the three
        /// flags.
        /// </summary>
        public WebflowWebLoginJSONResponse()
            : base()
        {
        }

        [DataMember]
        public Boolean Registered { get { return bRegistered; } set { bRegistered = value; } }
        [DataMember]
        public Boolean WorkflowUser { get { return bWorkflowUser; } set { bWorkflowUser = value; } }
        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo { get { return uiUserInfo; } set { uiUserInfo = value; } }
        [DataMember]
        public String IsUserOOTO { get { return strIsUserOOTO; } set { strIsUserOOTO = value; } }
        [DataMember]
        public Boolean OOTOOutDatePrompt { get { return bOOTOOutDatePrompt; } set { bOOTOOutDatePrompt = value; } }
        [DataMember]
        public Boolean OOTOInDatePrompt { get { return bOOTOInDatePrompt; } set { bOOTOInDatePrompt = value; } }
        [DataMember]
        public UserProcess[] AllUserProcesses { get { return arrAllUserProcesses; } set { arrAllUserProcesses = value; } }
        [DataMember]
        public string[] OpenStepNames { get { return arrOpenStepNames; } set { arrOpenStepNames = value; } }
        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] Databases { get { return diDatabases; } set { diDatabases = value; } }
    }

    /// <summary>
    /// One workflow process tied to a document type, holding its steps and web shortcuts as two
    /// separate arrays.
    /// </summary>
    [DataContract]
    public class UserProcess
    {
        private string strProcessName;
        private string strProcessDescription;
        /// <summary>
        /// DocType and DocTypeID are independent strings; the class does not keep them consistent
        /// with each other.
        /// </summary>
        private string strDocType;
        private string strDocTypeID;
        private UserStep[] arrSteps;
        private UserWebShortcut[] arrWebShortcuts;

        /// <summary>
        /// Deserialization does not run this constructor, so nothing placed in it would initialise
        /// received objects.
        /// </summary>
        public UserProcess()
        {
        }

        [DataMember]
        public String ProcessName { get { return strProcessName; } set { strProcessName = value; } }
        [DataMember]
        public String ProcessDescription { get { return strProcessDescription; } set { strProcessDescription = value; } }
        [DataMember]
        public String DocType { get { return strDocType; } set { strDocType = value; } }
        [DataMember]
        public String DocTypeID { get { return strDocTypeID; } set { strDocTypeID = value; } }
        [DataMember]
        public UserStep[] Steps { get { return arrSteps; } set { arrSteps = value; } }
        [DataMember]
        public UserWebShortcut[] WebShortcuts { get { return arrWebShortcuts; } set { arrWebShortcuts = value; } }
    }

    /// <summary>
    /// Role attached to a step or shortcut, with the user who holds it and an out-of-office
    /// substitute, each as plain text.
    /// </summary>
    [DataContract]
    public class UserRole
    {
        private String strRoleName;
        private String strRoleDescription;
        /// <summary>
        /// When Inherited is true, InheritedFrom names the source; the class does not clear
        /// InheritedFrom when the flag is false.
        /// </summary>
        private Boolean bInherited;
        private String strInheritedFrom;
        private String strUser;
        private String strUserEmail;
        /// <summary>
        /// The substitute user and email default to null and stay null unless the sender fills
        /// them.
        /// </summary>
        private String strOutOfTheOfficeUser;
        private String strOutOfTheOfficeUserEmail;

        public UserRole()
        {
        }

        [DataMember]
        public String RoleName { get { return strRoleName; } set { strRoleName = value; } }
        [DataMember]
        public String RoleDescription { get { return strRoleDescription; } set { strRoleDescription = value; } }
        [DataMember]
        public Boolean Inherited { get { return bInherited; } set { bInherited = value; } }
        [DataMember]
        public String InheritedFrom { get { return strInheritedFrom; } set { strInheritedFrom = value; } }
        [DataMember]
        public String User { get { return strUser; } set { strUser = value; } }
        [DataMember]
        public String UserEmail { get { return strUserEmail; } set { strUserEmail = value; } }
        [DataMember]
        public String OutOfTheOfficeUser { get { return strOutOfTheOfficeUser; } set { strOutOfTheOfficeUser = value; } }
        [DataMember]
        public String OutOfTheOfficeUserEmail { get { return strOutOfTheOfficeUserEmail; } set { strOutOfTheOfficeUserEmail = value; } }
    }

    /// <summary>
    /// A workflow step: its role, query definitions, action rules, field layout and display
    /// options.
    /// </summary>
    [DataContract]
    public class UserStep
    {
        private String strStepName;
        private String strStepDescription;
        private UserRole urRole;
        /// <summary>
        /// StepQueryType is text, and StepFortisQuery and StepBrowseQuery exist side by side; no
        /// code here ties the type to which query is filled, so both, one or neither may be set.
        /// </summary>
        private String strStepQueryType;
        /// <summary>
        /// Page size arrives as text; the contract performs no numeric parse and no range check.
        /// </summary>
        private String strQueryPageSize;
        private FortisQuery fqStepFortisQuery;
        private String strQueryValidated;
        private BrowseQuery bqStepBrowseQuery;
        private ActionRule[] arrStepActionRules;
        private String strShowButtonsInQueryResults;
        /// <summary>
        /// Jagged array: each inner array may have a different length, and the serializer writes
        /// the nesting without checking its shape. Example: { {"A","B"}, {"C"} } round-trips as two
        /// inner arrays of lengths 2 and 1.
        /// </summary>
        private string[][] strarrVisibleFields;
        /// <summary>
        /// Hidden field names are a flat list, unlike the nested VisibleFields.
        /// </summary>
        private string[] strarrHiddenFields;
        private string strTriggerEventHooks;
        /// <summary>
        /// Display options are kept as strings, the height included, so a value such as "200" is
        /// not checked as a number here.
        /// </summary>
        private string strShowSouthPanel;
        private string strSouthPanelHeight;

        public UserStep()
        {
        }

        [DataMember]
        public String StepName { get { return strStepName; } set { strStepName = value; } }
        [DataMember]
        public String StepDescription { get { return strStepDescription; } set { strStepDescription = value; } }
        [DataMember]
        public UserRole Role { get { return urRole; } set { urRole = value; } }
        [DataMember]
        public String StepQueryType { get { return strStepQueryType; } set { strStepQueryType = value; } }
        [DataMember]
        public String QueryPageSize { get { return strQueryPageSize; } set { strQueryPageSize = value; } }
        [DataMember]
        public FortisQuery StepFortisQuery { get { return fqStepFortisQuery; } set { fqStepFortisQuery = value; } }
        [DataMember]
        public String QueryValidated { get { return strQueryValidated; } set { strQueryValidated = value; } }
        [DataMember]
        public BrowseQuery StepBrowseQuery { get { return bqStepBrowseQuery; } set { bqStepBrowseQuery = value; } }
        [DataMember]
        public ActionRule[] StepActionRules { get { return arrStepActionRules; } set { arrStepActionRules = value; } }
        [DataMember]
        public String ShowButtonsInQueryResults { get { return strShowButtonsInQueryResults; } set { strShowButtonsInQueryResults = value; } }
        [DataMember]
        public String[][] VisibleFields { get { return strarrVisibleFields; } set { strarrVisibleFields = value; } }
        [DataMember]
        public String[] HiddenFields { get { return strarrHiddenFields; } set { strarrHiddenFields = value; } }
        [DataMember]
        public String TriggerEventHooks { get { return strTriggerEventHooks; } set { strTriggerEventHooks = value; } }
        [DataMember]
        public String ShowSouthPanel { get { return strShowSouthPanel; } set { strShowSouthPanel = value; } }
        [DataMember]
        public String SouthPanelHeight { get { return strSouthPanelHeight; } set { strSouthPanelHeight = value; } }
    }

    /// <summary>
    /// Web shortcut listed under a process: a link with name, type, URL and icon, its own role and
    /// the same display options a step has.
    /// </summary>
    [DataContract]
    public class UserWebShortcut
    {
        private String strWebShortcutName;
        private String strWebShortcutDescription;
        private UserRole urRole;
        private String strWebShortcutType;
        private String strWebShortcutURL;
        private String strWebShortcutFavicon;
        /// <summary>
        /// Same string-typed hook and panel settings as UserStep, duplicated rather than shared
        /// through a common type.
        /// </summary>
        private String strTriggerEventHooks;
        private String strShowSouthPanel;
        private String strSouthPanelHeight;

        public UserWebShortcut()
        {
        }

        [DataMember]
        public String WebShortcutName { get { return strWebShortcutName; } set { strWebShortcutName = value; } }
        [DataMember]
        public String WebShortcutDescription { get { return strWebShortcutDescription; } set { strWebShortcutDescription = value; } }
        [DataMember]
        public UserRole Role { get { return urRole; } set { urRole = value; } }
        [DataMember]
        public String WebShortcutType { get { return strWebShortcutType; } set { strWebShortcutType = value; } }
        [DataMember]
        public String WebShortcutURL { get { return strWebShortcutURL; } set { strWebShortcutURL = value; } }
        [DataMember]
        public String WebShortcutFavicon { get { return strWebShortcutFavicon; } set { strWebShortcutFavicon = value; } }
        [DataMember]
        public String TriggerEventHooks { get { return strTriggerEventHooks; } set { strTriggerEventHooks = value; } }
        [DataMember]
        public String ShowSouthPanel { get { return strShowSouthPanel; } set { strShowSouthPanel = value; } }
        [DataMember]
        public String SouthPanelHeight { get { return strSouthPanelHeight; } set { strSouthPanelHeight = value; } }
    }

    /// <summary>
    /// Saved query reference: database ID, query set and query name, plus prompts as a jagged
    /// string array.
    /// </summary>
    [DataContract]
    public class FortisQuery
    {
        private string strDatabaseID;
        private string strQuerySet;
        private string strQuery;
        /// <summary>
        /// Each inner prompt array may differ in length; the contract keeps whatever shape the
        /// sender built.
        /// </summary>
        private string[][] strarrQueryPrompts;

        public FortisQuery()
        {
        }

        [DataMember]
        public String DatabaseID { get { return strDatabaseID; } set { strDatabaseID = value; } }
        [DataMember]
        public String QuerySet { get { return strQuerySet; } set { strQuerySet = value; } }
        [DataMember]
        public String Query { get { return strQuery; } set { strQuery = value; } }
        [DataMember]
        public String[][] QueryPrompts { get { return strarrQueryPrompts; } set { strarrQueryPrompts = value; } }
    }

    /// <summary>
    /// Browse query over folders: database, document type, start folders, a subfolder setting and
    /// field rules.
    /// </summary>
    [DataContract]
    public class BrowseQuery
    {
        private string strDatabaseID;
        private string strDocTypeID;
        private FolderInfo[] fiStartFolders;
        /// <summary>
        /// The subfolder setting is a string, not a Boolean, so its accepted values depend on the
        /// code that reads it.
        /// </summary>
        private string strSubFolders;
        /// <summary>
        /// Field rules keep the order of the array as sent; each rule carries its own QContinue
        /// value.
        /// </summary>
        private BrowseQueryFieldRule[] arrStepBrowseQueryFieldRules;

        public BrowseQuery()
        {
        }

        [DataMember]
        public String DatabaseID { get { return strDatabaseID; } set { strDatabaseID = value; } }
        [DataMember]
        public String DocTypeID { get { return strDocTypeID; } set { strDocTypeID = value; } }
        [DataMember]
        public FolderInfo[] StartFolders { get { return fiStartFolders; } set { fiStartFolders = value; } }
        [DataMember]
        public String SubFolders { get { return strSubFolders; } set { strSubFolders = value; } }
        [DataMember]
        public BrowseQueryFieldRule[] StepBrowseQueryFieldRules { get { return arrStepBrowseQueryFieldRules; } set { arrStepBrowseQueryFieldRules = value; } }
    }

    /// <summary>
    /// One filter term of a browse query: field, operator, value, a continuation value and the
    /// field's ID, all as strings.
    /// </summary>
    [DataContract]
    public class BrowseQueryFieldRule
    {
        private String strQField;
        private String strQOperator;
        private String strQValue;
        private String strQContinue;
        /// <summary>
        /// QFieldID sits beside QField; TargetConditionQuery has the same first four members but no
        /// ID.
        /// </summary>
        private String strQFieldID;

        public BrowseQueryFieldRule()
        {
        }

        [DataMember]
        public String QField { get { return strQField; } set { strQField = value; } }
        [DataMember]
        public String QOperator { get { return strQOperator; } set { strQOperator = value; } }
        [DataMember]
        public String QValue { get { return strQValue; } set { strQValue = value; } }
        [DataMember]
        public string QContinue { get { return strQContinue; } set { strQContinue = value; } }
        [DataMember]
        public string QFieldID { get { return strQFieldID; } set { strQFieldID = value; } }
    }

    /// <summary>
    /// Action offered on a step: name, icon, order, its conditions and the rule definitions it
    /// holds.
    /// </summary>
    [DataContract]
    public class ActionRule
    {
        private String strRuleName;
        private String strIcon;
        /// <summary>
        /// Order is text, so compared as strings "10" sorts before "2"; numeric ordering needs a
        /// parse first.
        /// </summary>
        private String strOrder;
        /// <summary>
        /// Conditions and rule definitions are separate arrays with no index link between them.
        /// </summary>
        private ActionConditionDefinition[] arrConditionDefinition;
        private ActionRuleDefinition[] arrRuleDefinition;

        public ActionRule()
        {
        }

        [DataMember]
        public String RuleName { get { return strRuleName; } set { strRuleName = value; } }
        [DataMember]
        public String Icon { get { return strIcon; } set { strIcon = value; } }
        [DataMember]
        public String Order { get { return strOrder; } set { strOrder = value; } }
        [DataMember]
        public ActionConditionDefinition[] ConditionDefinition { get { return arrConditionDefinition; } set { arrConditionDefinition = value; } }
        [DataMember]
        public ActionRuleDefinition[] RuleDefinition { get { return arrRuleDefinition; } set { arrRuleDefinition = value; } }
    }

    /// <summary>
    /// One rule inside an action: a RuleType string, its order, an on-error setting and twelve
    /// typed definition slots.
    /// </summary>
    [DataContract]
    public class ActionRuleDefinition
    {
        /// <summary>
        /// RuleType is text and nothing here enforces that only a matching slot is filled; any of
        /// the twelve slots may be set or null at the same time.
        /// </summary>
        private String strRuleType;
        private String strOrder;
        private String strScheduledOnError;
        private FieldTypeRule ftFieldDefinition;
        private EmailTypeRule etEmailDefinition;
        private FolderTypeRule foFolderDefinition;
        private ProgramTypeRule prProgramDefinition;
        private ScriptTypeRule seScriptDefinition;
        private SQLTypeRule sqlSQLDefinition;
        private SecurityPolicyChangeTypeRule spSecurityPolicyDefinition;
        private DocumentDeleteTypeRule ddDeleteDefinition;
        private DataExportTypeRule deDataExportDefinition;
        private StepExecuteTypeRule seStepExecuteDefinition;
        private DatabaseLookupTypeRule dlDatabaseLookupDefinition;
        private CaptureTemplateTypeRule ctCaptureTemplateDefinition;

        public ActionRuleDefinition()
        {
        }

        [DataMember]
        public String RuleType { get { return strRuleType; } set { strRuleType = value; } }
        /// <summary>
        /// Order is text here as well, with the same string-comparison caveat as ActionRule.Order.
        /// </summary>
        [DataMember]
        public String Order { get { return strOrder; } set { strOrder = value; } }
        [DataMember]
        public String ScheduledOnError { get { return strScheduledOnError; } set { strScheduledOnError = value; } }
        [DataMember]
        public FieldTypeRule FieldDefinition { get { return ftFieldDefinition; } set { ftFieldDefinition = value; } }
        [DataMember]
        public EmailTypeRule EmailDefinition { get { return etEmailDefinition; } set { etEmailDefinition = value; } }
        [DataMember]
        public FolderTypeRule FolderDefinition { get { return foFolderDefinition; } set { foFolderDefinition = value; } }
        [DataMember]
        public ProgramTypeRule ProgramDefinition { get { return prProgramDefinition; } set { prProgramDefinition = value; } }
        [DataMember]
        public ScriptTypeRule ScriptDefinition { get { return seScriptDefinition; } set { seScriptDefinition = value; } }
        [DataMember]
        public SQLTypeRule SQLDefinition { get { return sqlSQLDefinition; } set { sqlSQLDefinition = value; } }
        [DataMember]
        public SecurityPolicyChangeTypeRule SecurityPolicyDefinition { get { return spSecurityPolicyDefinition; } set { spSecurityPolicyDefinition = value; } }
        [DataMember]
        public DocumentDeleteTypeRule DeleteDefinition { get { return ddDeleteDefinition; } set { ddDeleteDefinition = value; } }
        [DataMember]
        public DataExportTypeRule DataExportDefinition { get { return deDataExportDefinition; } set { deDataExportDefinition = value; } }
        [DataMember]
        public StepExecuteTypeRule StepExecuteDefinition { get { return seStepExecuteDefinition; } set { seStepExecuteDefinition = value; } }
        [DataMember]
        public DatabaseLookupTypeRule DatabaseLookupDefinition { get { return dlDatabaseLookupDefinition; } set { dlDatabaseLookupDefinition = value; } }
        [DataMember]
        public CaptureTemplateTypeRule CaptureTemplateDefinition { get { return ctCaptureTemplateDefinition; } set { ctCaptureTemplateDefinition = value; } }
    }

    /// <summary>
    /// Condition on an action: a ConditionType string plus a query condition and a required-field
    /// condition, either or both of which may be null.
    /// </summary>
    [DataContract]
    public class ActionConditionDefinition
    {
        private String strConditionType;
        private QueryCondition qcQueryCondition;
        private RequiredFieldCondition rfFieldCondition;


        public ActionConditionDefinition()
        {
        }

        [DataMember]
        public String ConditionType { get { return strConditionType; } set { strConditionType = value; } }
        [DataMember]
        public QueryCondition QueryCondition { get { return qcQueryCondition; } set { qcQueryCondition = value; } }
        [DataMember]
        public RequiredFieldCondition FieldCondition { get { return rfFieldCondition; } set { rfFieldCondition = value; } }
    }

    /// <summary>
    /// Condition built on a query against a target database and document type, with optional pass
    /// and fail messages.
    /// </summary>
    [DataContract]
    public class QueryCondition
    {
        private String strConditionName;
        private String strConditionDescription;
        private String strTargetDatabase;
        private String strTargetDocType;
        /// <summary>
        /// The send settings are strings paired with message text; the class does not require a
        /// message when a send setting is filled.
        /// </summary>
        private String strSendFailedMessage;
        private String strFailedMessage;
        private String strSendPassedMessage;
        private String strPassedMessage;
        /// <summary>
        /// These four members repeat UserStep's query members, so a condition carries its own query
        /// definition independent of the step's.
        /// </summary>
        private String strStepQueryType;
        private FortisQuery fqStepFortisQuery;
        private String strQueryValidated;
        private BrowseQuery bqStepBrowseQuery;
        /// <summary>
        /// Target rules use the same field, operator, value and continuation shape as browse field
        /// rules, without a field ID.
        /// </summary>
        private TargetConditionQuery[] tcTargetConditionRule;

        public QueryCondition()
        {
        }

        [DataMember]
        public String ConditionName { get { return strConditionName; } set { strConditionName = value; } }
        [DataMember]
        public String ConditionDescription { get { return strConditionDescription; } set { strConditionDescription = value; } }
        [DataMember]
        public String TargetDatabase { get { return strTargetDatabase; } set { strTargetDatabase = value; } }
        [DataMember]
        public String TargetDocType { get { return strTargetDocType; } set { strTargetDocType = value; } }
        [DataMember]
        public String SendFailedMessage { get { return strSendFailedMessage; } set { strSendFailedMessage = value; } }
        [DataMember]
        public String FailedMessage { get { return strFailedMessage; } set { strFailedMessage = value; } }
        [DataMember]
        public String SendPassedMessage { get { return strSendPassedMessage; } set { strSendPassedMessage = value; } }
        [DataMember]
        public String PassedMessage { get { return strPassedMessage; } set { strPassedMessage = value; } }
        [DataMember]
        public String StepQueryType { get { return strStepQueryType; } set { strStepQueryType = value; } }
        [DataMember]
        public FortisQuery StepFortisQuery { get { return fqStepFortisQuery; } set { fqStepFortisQuery = value; } }
        [DataMember]
        public String QueryValidated { get { return strQueryValidated; } set { strQueryValidated = value; } }
        [DataMember]
        public BrowseQuery StepBrowseQuery { get { return bqStepBrowseQuery; } set { bqStepBrowseQuery = value; } }
        [DataMember]
        public TargetConditionQuery[] TargetConditionRule { get { return tcTargetConditionRule; } set { tcTargetConditionRule = value; } }
    }

    /// <summary>
    /// One comparison term of a query condition's target rules, all four parts as strings.
    /// </summary>
    [DataContract]
    public class TargetConditionQuery
    {
        private String strQField;
        private String strQOperator;
        private String strQValue;
        private String strQContinue;

        public TargetConditionQuery()
        {
        }

        [DataMember]
        public String QField { get { return strQField; } set { strQField = value; } }
        [DataMember]
        public String QOperator { get { return strQOperator; } set { strQOperator = value; } }
        [DataMember]
        public String QValue { get { return strQValue; } set { strQValue = value; } }
        [DataMember]
        public String QContinue { get { return strQContinue; } set { strQContinue = value; } }
    }

    /// <summary>
    /// Condition naming required fields as a jagged string array; inner arrays may differ in length
    /// and nothing checks them.
    /// </summary>
    [DataContract]
    public class RequiredFieldCondition
    {
        private String strConditionName;
        private String strConditionDescription;
        private string[][] strarrRequiredFields;

        public RequiredFieldCondition()
        {
        }

        [DataMember]
        public String ConditionName { get { return strConditionName; } set { strConditionName = value; } }
        [DataMember]
        public String ConditionDescription { get { return strConditionDescription; } set { strConditionDescription = value; } }
        [DataMember]
        public String[][] RequiredFields { get { return strarrRequiredFields; } set { strarrRequiredFields = value; } }
    }

    /// <summary>
    /// Rule definition holding a single Field and Value and, beside them, a group flag with group
    /// action, fields and values; all members exist at once and setting one does not clear another.
    /// </summary>
    [DataContract]
    public class FieldTypeRule
    {
        private String strFieldRuleName;
        private String strFieldRuleDescription;
        private String strField;
        private String strValue;
        private Boolean bFieldGroup;
        private String strFieldGroupAction;
        /// <summary>
        /// FieldGroupFields is flat while FieldGroupValues is jagged; nothing checks that their
        /// lengths match, so two fields with one value row are accepted as is.
        /// </summary>
        private String[] fgfFieldGroupFields;
        private String[][] strFieldGroupValues;

        public FieldTypeRule()
        {
        }

        [DataMember]
        public String FieldRuleName { get { return strFieldRuleName; } set { strFieldRuleName = value; } }
        [DataMember]
        public String FieldRuleDescription { get { return strFieldRuleDescription; } set { strFieldRuleDescription = value; } }
        [DataMember]
        public String Field { get { return strField; } set { strField = value; } }
        [DataMember]
        public String Value { get { return strValue; } set { strValue = value; } }
        [DataMember]
        public Boolean FieldGroup { get { return bFieldGroup; } set { bFieldGroup = value; } }
        [DataMember]
        public String FieldGroupAction { get { return strFieldGroupAction; } set { strFieldGroupAction = value; } }
        [DataMember]
        public String[] FieldGroupFields { get { return fgfFieldGroupFields; } set { fgfFieldGroupFields = value; } }
        [DataMember]
        public String[][] FieldGroupValues { get { return strFieldGroupValues; } set { strFieldGroupValues = value; } }
    }

    /// <summary>
    /// Email rule: addresses, subject, body and two attachment settings, each held as one string.
    /// </summary>
    [DataContract]
    public class EmailTypeRule
    {
        private String strEmailRuleName;
        private String strEmailRuleDescription;
        /// <summary>
        /// Each recipient member is a single string, so several addresses share one value and any
        /// splitting is left to the code that reads it.
        /// </summary>
        private String strEmailTo;
        private String strEmailFrom;
        private String strEmailCC;
        private String strEmailBCC;
        private String strEmailSubject;
        private String strEmailBody;
        private String strEmailAttachments;
        /// <summary>
        /// A second attachment member kept apart from EmailAttachments; the two are independent
        /// strings and neither affects the other here.
        /// </summary>
        private String strEmailAttachmentsFortis;

        public EmailTypeRule()
        {
        }

        [DataMember]
        public String EmailRuleName { get { return strEmailRuleName; } set { strEmailRuleName = value; } }
        [DataMember]
        public String EmailRuleDescription { get { return strEmailRuleDescription; } set { strEmailRuleDescription = value; } }
        [DataMember]
        public String EmailTo { get { return strEmailTo; } set { strEmailTo = value; } }
        [DataMember]
        public String EmailFrom { get { return strEmailFrom; } set { strEmailFrom = value; } }
        [DataMember]
        public String EmailCC { get { return strEmailCC; } set { strEmailCC = value; } }
        [DataMember]
        public String EmailBCC { get { return strEmailBCC; } set { strEmailBCC = value; } }
        [DataMember]
        public String EmailSubject { get { return strEmailSubject; } set { strEmailSubject = value; } }
        [DataMember]
        public String EmailBody { get { return strEmailBody; } set { strEmailBody = value; } }
        [DataMember]
        public String EmailAttachments { get { return strEmailAttachments; } set { strEmailAttachments = value; } }
        [DataMember]
        public String EmailAttachmentsFortis { get { return strEmailAttachmentsFortis; } set { strEmailAttachmentsFortis = value; } }
    }
}

using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace WebflowServiceProxy
{
    #region Webflow Original Methods

    [DataContract]
    public class WebflowSaveSQLCommandActionJSONRequest : CBaseSaveRequest
    {
        /// <summary>
        /// These settings are plain strings without validation, so any value, including null, is
        /// sent as given; the server decides what is valid.
        /// </summary>
        string strSQLAuthType;                  //SQL database authentication type - "Windows" or "SQL"
        string strSQLServer;                    //SQL server database server
        string strSQLDatabase;                  //SQL server database database 
        string strSQLUser;                      //SQL server database user
        /// <summary>
        /// The password travels as a plain string DataMember and is serialized into the message
        /// like every other member.
        /// </summary>
        string strSQLPassword;                  //SQL server database password
        string strSQLCustomConnectionString;    //SQL server database custom connect string
        string strSQLStatement;                 //SQL command statement
       

        public WebflowSaveSQLCommandActionJSONRequest()
        {

        }

        /// <summary>
        /// Gets or sets the SQL database authentication type SQL or Windows.  If the value is SQL then the rest of the parameters will be available to be set.  
        /// </summary>
        [DataMember]
        public string SQLAuthType
        {
            get { return strSQLAuthType; }
            set { strSQLAuthType = value; }
        }

        /// <summary>
        /// Gets or sets the SQL database server.  
        /// </summary>
        [DataMember]
        public string SQLServer
        {
            get { return strSQLServer; }
            set { strSQLServer = value; }
        }

        /// <summary>
        /// Gets or sets the SQL database database.  
        /// </summary>
        [DataMember]
        public string SQLDatabase
        {
            get { return strSQLDatabase; }
            set { strSQLDatabase = value; }
        }

        /// <summary>
        /// Gets or sets the SQL database user.  
        /// </summary>
        [DataMember]
        public string SQLUser
        {
            get { return strSQLUser; }
            set { strSQLUser = value; }
        }
        /// <summary>
        /// Gets or sets the SQL database password.  
        /// </summary>
        [DataMember]
        public string SQLPassword
        {
            get { return strSQLPassword; }
            set { strSQLPassword = value; }
        }

        /// <summary>
        /// Gets or sets the SQL database custom connect string.  
        /// </summary>
        [DataMember]
        public string SQLCustomConnectionString
        {
            get { return strSQLCustomConnectionString; }
            set { strSQLCustomConnectionString = value; }
        }

        /// <summary>
        /// Gets or sets the SQL command statement.  
        /// </summary>
        [DataMember]
        public string SQLStatement
        {
            get { return strSQLStatement; }
            set { strSQLStatement = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveSQLCommandActionJSONResponse : CBaseResponse
    {
        /// <summary>
        /// Defaults to false, so a response built without setting this flag reports that the action
        /// does not exist.
        /// </summary>
        bool bSQLCommandActionExists;

        public WebflowSaveSQLCommandActionJSONResponse()
        {

        }

        /// <summary>
        /// Gets or sets a Boolean representing whether or not the provided ID is connected to a valid SQL command action.
        /// </summary>
        [DataMember]
        public bool SQLCommandActionExists
        {
            get { return bSQLCommandActionExists; }
            set { bSQLCommandActionExists = value; }
        }
    }

    #endregion

    #region Webflow Set 4 Methods

    [DataContractAttribute]
    public class WebflowDeleteSQLCommandActionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteSQLCommandActionJSONRequest()
        {

        }
    }

    [DataContractAttribute]
    public class WebflowDeleteSQLCommandActionJSONResponse : CBaseResponse
    {
        public WebflowDeleteSQLCommandActionJSONResponse()
        {
        }
    }

    #endregion

    #region Webflow Set 5 Methods

    [DataContractAttribute]
    public class WebflowGetAllSecurityPolicyChangeActionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllSecurityPolicyChangeActionsJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowGetAllSecurityPolicyChangeActionsJSONResponse : CBaseResponse
    {
        SecurityPolicyChangeActionSettings[] spSettings;

        public WebflowGetAllSecurityPolicyChangeActionsJSONResponse() { }

        /// <summary>
        /// Gets or sets the security policy change action settings.
        /// </summary>
        [DataMember]
        public SecurityPolicyChangeActionSettings[] SPSettings
        {
            get { return spSettings; }
            set { spSettings = value; }
        }
    }

    /// <summary>
    /// Only the policy ID is added here; everything else a save needs comes from CBaseSaveRequest.
    /// </summary>
    [DataContractAttribute]
    public class WebflowSaveSecurityPolicyChangeActionJSONRequest : CBaseSaveRequest
    {
        string strSecurityPolicyID;

        public WebflowSaveSecurityPolicyChangeActionJSONRequest() { }

        /// <summary>
        /// Gets or sets the security policy ID.
        /// </summary>
        [DataMember]
        public string SecurityPolicyID
        {
            get { return strSecurityPolicyID; }
            set { strSecurityPolicyID = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveSecurityPolicyChangeActionJSONResponse : CBaseResponse
    {
        bool bSecurityPolicyChangeActionExists;

        public WebflowSaveSecurityPolicyChangeActionJSONResponse() { }

        /// <summary>
        /// Specifies if a step security policy actino exists by the provided ID.
        /// </summary>
        [DataMember]
        public bool SecurityPolicyChangeActionExists
        {
            get { return bSecurityPolicyChangeActionExists; }
            set { bSecurityPolicyChangeActionExists = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowDeleteSecurityPolicyChangeActionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteSecurityPolicyChangeActionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowDeleteSecurityPolicyChangeActionJSONResponse : CBaseResponse
    {
        public WebflowDeleteSecurityPolicyChangeActionJSONResponse() { }
    }

    #endregion

    #region Webflow Set 6 Methods

    [DataContractAttribute]
    public class WebflowGetAllStepExecuteActionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllStepExecuteActionsJSONRequest() { }
    }

    /// <summary>
    /// 6.9.0
    /// Updated the SESettings to be a StepExecuteActionSettings[] object
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetAllStepExecuteActionsJSONResponse : CBaseResponse
    {
        StepExecuteActionSettings[] seSettings;
        /// <summary>
        /// Each query field rule set is sent as a jagged array of untyped objects, so the meaning
        /// of each position is fixed only by the code that builds and reads it; keep both sides in
        /// step when adding or reordering columns.
        /// </summary>
        object[][][] objQueryFieldRules;
        /// <summary>
        /// The prompt values use the same untyped jagged layout as QueryFieldRules, with the same
        /// need to keep the positions in step.
        /// </summary>
        object[][][] objQueryPromptValues;

        public WebflowGetAllStepExecuteActionsJSONResponse() { }

        /// <summary>
        /// Gets or sets the step execute action settings.
        /// </summary>
        [DataMember]
        public StepExecuteActionSettings[] SESettings
        {
            get { return seSettings; }
            set { seSettings = value; }
        }

        /// <summary>
        /// Gets or sets a multidimensional object array of the query rule data.
        /// </summary>
        [DataMember]
        public object[][][] QueryFieldRules
        {
            get { return objQueryFieldRules; }
            set { objQueryFieldRules = value; }
        }

        /// <summary>
        /// Gets or sets a multidimensional object array of the query prompt data.
        /// </summary>
        [DataMember]
        public object[][][] QueryPromptValues
        {
            get { return objQueryPromptValues; }
            set { objQueryPromptValues = value; }
        }
    }

    /// <summary>
    /// The save request carries enum values for ProcessType and NoDocHandler, and these serialize
    /// by member name, so renaming an enum member breaks saved clients.
    /// </summary>
    [DataContractAttribute]
    public class WebflowSaveStepExecuteActionJSONRequest : CBaseSaveRequest
    {
        string strQueryType;
        /// <summary>
        /// System.Array carries no element type, so the serializer has to resolve the runtime type
        /// of whatever array the caller assigns; the Get All response sends the same data back as
        /// object[][][].
        /// </summary>
        object[] arrQueryFieldRules;
        object[] arrQueryPromptValues;
        string strStepName;
        /// <summary>
        /// An unset ProcessType keeps the enum's default value, the zero member, rather than a
        /// null.
        /// </summary>
        ProcessType processType;
        NoDocHandler noDocHandler;

        /// <summary>
        /// Gets or sets the query type.
        /// </summary>
        [DataMember]
        public string QueryType
        {
            get { return strQueryType; }
            set { strQueryType = value; }
        }
        /// <summary>
        /// Gets or sets the multidimensional array of the query rule data.
        /// </summary>
        [DataMember]
        public object[] QueryFieldRules
        {
            get { return arrQueryFieldRules; }
            set { arrQueryFieldRules = value; }
        }
        /// <summary>
        /// Gets or sets the multidimensional array of the query prompt data.
        /// </summary>
        [DataMember]
        public object[] QueryPromptValues
        {
            get { return arrQueryPromptValues; }
            set { arrQueryPromptValues = value; }
        }
        /// <summary>
        /// Gets or sets the step name to execute.
        /// </summary>
        [DataMember]
        public string StepName
        {
            get { return strStepName; }
            set { strStepName = value; }
        }
        /// <summary>
        /// Gets or sets the ProcessType for the step execute action.  
        /// Each ProcessType will have an updated set of parameters that automatically populate prior to webflow saving the object data.
        /// </summary>
        [DataMember]
        public ProcessType ProcessType
        {
            get { return processType; }
            set { processType = value; }
        }
        /// <summary>
        /// Gets or sets the no doc handler for the step execute action.  
        /// </summary>
        [DataMember]
        public NoDocHandler NoDocHandler
        {
            get { return noDocHandler; }
            set { noDocHandler = value; }
        }

        public WebflowSaveStepExecuteActionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowSaveStepExecuteActionJSONResponse : CBaseResponse
    {
        bool bStepExecuteActionExists;

        public WebflowSaveStepExecuteActionJSONResponse() { }

        /// <summary>
        /// Gets or sets a Boolean representing whether or not the provided ID is connected to a valid step execute action.
        /// </summary>
        [DataMember]
        public bool StepExecuteActionExists
        {
            get { return bStepExecuteActionExists; }
            set { bStepExecuteActionExists = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowDeleteStepExecuteActionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteStepExecuteActionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowDeleteStepExecuteActionJSONResponse : CBaseResponse
    {
        public WebflowDeleteStepExecuteActionJSONResponse() { }
    }

    #endregion

    #region Webflow Set 7 Methods

    [DataContractAttribute]
    public class WebflowGetAllDocumentDeleteActionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllDocumentDeleteActionsJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowGetAllDocumentDeleteActionsJSONResponse : CBaseResponse
    {
        DocumentDeleteActionSettings[] ddSettings;

        public WebflowGetAllDocumentDeleteActionsJSONResponse() { }

        /// <summary>
        /// Gets or sets the document delete action settings.
        /// </summary>
        [DataMember]
        public DocumentDeleteActionSettings[] DDSettings
        {
            get { return ddSettings; }
            set { ddSettings = value; }
        }
    }

    /// <summary>
    /// No members are added here, so a document delete save sends only the fields of
    /// CBaseSaveRequest.
    /// </summary>
    [DataContractAttribute]
    public class WebflowSaveDocumentDeleteActionJSONRequest : CBaseSaveRequest
    {
        public WebflowSaveDocumentDeleteActionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowSaveDocumentDeleteActionJSONResponse : CBaseResponse
    {
        bool bDocumentDeleteActionExists;

        public WebflowSaveDocumentDeleteActionJSONResponse() { }

        /// <summary>
        /// Gets or sets a Boolean representing whether or not the provided ID is connected to a valid documnet delete action.
        /// </summary>
        [DataMember]
        public bool DocumentDeleteActionExists
        {
            get { return bDocumentDeleteActionExists; }
            set { bDocumentDeleteActionExists = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowDeleteDocumentDeleteActionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteDocumentDeleteActionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowDeleteDocumentDeleteActionJSONResponse : CBaseResponse
    {
        public WebflowDeleteDocumentDeleteActionJSONResponse() { }
    }

    #endregion

    #region Webflow Set 10 Methods

    [DataContractAttribute]
    public class WebflowGetAllDataExportActionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllDataExportActionsJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowGetAllDataExportActionsJSONResponse : CBaseResponse
    {
        DataExportActionSettings[] deSettings;
        /// <summary>
        /// This is returned together with the action list so that a client can show the default
        /// account for an export alongside its settings.
        /// </summary>
        DefaultUserAccount duaDefaultAccount;

        public WebflowGetAllDataExportActionsJSONResponse() { }

        /// <summary>
        /// Gets or sets the data export action settings.
        /// </summary>
        [DataMember]
        public DataExportActionSettings[] DESettings
        {
            get { return deSettings; }
            set { deSettings = value; }
        }

        /// <summary>
        /// Gets or sets the default system user account settings.
        /// </summary>
        [DataMember]
        public DefaultUserAccount DefaultAccount
        {
            get { return duaDefaultAccount; }
            set { duaDefaultAccount = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveDataExportActionJSONRequest : CBaseSaveRequest
    {
        /// <summary>
        /// AccountType, ExportDocuments, DataFileMode and similar flags are strings, not enums or
        /// bools, so the exact text the server expects must be sent; nothing here checks it.
        /// </summary>
        string strAccountType;
        string strAccountUser;
        /// <summary>
        /// The account password is a plain string member and is serialized with the rest of the
        /// message.
        /// </summary>
        string strAccountPass;
        string strAccountDomain;
        string strDataFilePath;
        string strDataFileName;
        string strDataFileMode;
        string strFormatDefinition;
        string strExportDocuments;
        string strDocumentFilePath;
        string strDocumentFileName;
        string strDocumentExportType;

        public WebflowSaveDataExportActionJSONRequest() { }

        [DataMember]
        public string AccountType
        {
            get { return strAccountType; }
            set { strAccountType = value; }
        }

        [DataMember]
        public string AccountUser
        {
            get { return strAccountUser; }
            set { strAccountUser = value; }
        }

        [DataMember]
        public string AccountPass
        {
            get { return strAccountPass; }
            set { strAccountPass = value; }
        }

        [DataMember]
        public string AccountDomain
        {
            get { return strAccountDomain; }
            set { strAccountDomain = value; }
        }

        [DataMember]
        public string DataFilePath
        {
            get { return strDataFilePath; }
            set { strDataFilePath = value; }
        }

        [DataMember]
        public string DataFileName
        {
            get { return strDataFileName; }
            set { strDataFileName = value; }
        }

        [DataMember]
        public string DataFileMode
        {
            get { return strDataFileMode; }
            set { strDataFileMode = value; }
        }

        [DataMember]
        public string FormatDefinition
        {
            get { return strFormatDefinition; }
            set { strFormatDefinition = value; }
        }

        [DataMember]
        public string ExportDocuments
        {
            get { return strExportDocuments; }
            set { strExportDocuments = value; }
        }

        [DataMember]
        public string DocumentFilePath
        {
            get { return strDocumentFilePath; }
            set { strDocumentFilePath = value; }
        }

        [DataMember]
        public string DocumentFileName
        {
            get { return strDocumentFileName; }
            set { strDocumentFileName = value; }
        }

        [DataMember]
        public string DocumentExportType
        {
            get { return strDocumentExportType; }
            set { strDocumentExportType = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveDataExportActionJSONResponse : CBaseResponse
    {
        bool bDataExportActionExists;

        public WebflowSaveDataExportActionJSONResponse() { }

        /// <summary>
        /// Gets or sets a Boolean representing whether or not the provided ID is connected to a valid data export action.
        /// </summary>
        [DataMember]
        public bool DataExportActionExists
        {
            get { return bDataExportActionExists; }
            set { bDataExportActionExists = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowDeleteDataExportActionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteDataExportActionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowDeleteDataExportActionJSONResponse : CBaseResponse
    {
        public WebflowDeleteDataExportActionJSONResponse() { }
    }

    #endregion

    #region Webflow Set 17 Methods

    [DataContractAttribute]
    public class WebflowGetAllDatabaseLookupActionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllDatabaseLookupActionsJSONRequest() { }
    }

    /// <summary>
    /// 6.9.1
    /// Updated the DLSettings to be a DatabaseLookupActionSettings[] object
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetAllDatabaseLookupActionsJSONResponse : CBaseResponse
    {
        DatabaseLookupActionSettings[] dlSettings;

        public WebflowGetAllDatabaseLookupActionsJSONResponse() { }

        /// <summary>
        /// Gets or sets the database lookup action settings.
        /// </summary>
        [DataMember]
        public DatabaseLookupActionSettings[] DLSettings
        {
            get { return dlSettings; }
            set { dlSettings = value; }
        }
    }
    
    [DataContractAttribute]
    public class WebflowSaveDatabaseLookupActionJSONRequest : CBaseSaveRequest
    {
        string strLookupField;
        string strLookupFieldID;
        /// <summary>
        /// The flag is sent as a string, not a bool, so the server defines which texts count as
        /// set.
        /// </summary>
        string strMultipleRecords;

        public WebflowSaveDatabaseLookupActionJSONRequest() { }

        [DataMember]
        public string LookupField
        {
            get { return strLookupField; }
            set { strLookupField = value; }
        }
        [DataMember]
        public string LookupFieldID
        {
            get { return strLookupFieldID; }
            set { strLookupFieldID = value; }
        }
        [DataMember]
        public string MultipleRecords
        {
            get { return strMultipleRecords; }
            set { strMultipleRecords = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveDatabaseLookupActionJSONResponse : CBaseResponse
    {
        bool bDatabaseLookupActionExists;

        public WebflowSaveDatabaseLookupActionJSONResponse() { }

        /// <summary>
        /// Gets or sets a Boolean representing whether or not the provided ID is connected to a valid database lookup action.
        /// </summary>
        [DataMember]
        public bool DatabaseLookupActionExists
        {
            get { return bDatabaseLookupActionExists; }
            set { bDatabaseLookupActionExists = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowDeleteDatabaseLookupActionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteDatabaseLookupActionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowDeleteDatabaseLookupActionJSONResponse : CBaseResponse
    {
        public WebflowDeleteDatabaseLookupActionJSONResponse() { }
    }

    #endregion

    #region Webflow Set 19 Methods

    [DataContractAttribute]
    public class WebflowGetAllCaptureTemplateActionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllCaptureTemplateActionsJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowGetAllCaptureTemplateActionsJSONResponse : CBaseResponse
    {
        CaptureTemplateActionSettings[] ctSettings;

        public WebflowGetAllCaptureTemplateActionsJSONResponse() { }

        /// <summary>
        /// Gets or sets the capture template action settings.
        /// </summary>
        [DataMember]
        public CaptureTemplateActionSettings[] CTSettings
        {
            get { return ctSettings; }
            set { ctSettings = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveCaptureTemplateActionJSONRequest : CBaseSaveRequest
    {
        /// <summary>
        /// The template is identified by a string ID, and nothing here checks its format.
        /// </summary>
        string strCaptureTemplateID;

        public WebflowSaveCaptureTemplateActionJSONRequest() { }

        [DataMember]
        public string CaptureTemplateID
        {
            get { return strCaptureTemplateID; }
            set { strCaptureTemplateID = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveCaptureTemplateActionJSONResponse : CBaseResponse
    {
        bool bCaptureTemplateActionExists;

        public WebflowSaveCaptureTemplateActionJSONResponse() { }

        /// <summary>
        /// Gets or sets a Boolean representing whether or not the provided ID is connected to a valid capture template action.
        /// </summary>
        [DataMember]
        public bool CaptureTemplateActionExists
        {
            get { return bCaptureTemplateActionExists; }
            set { bCaptureTemplateActionExists = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowDeleteCaptureTemplateActionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteCaptureTemplateActionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowDeleteCaptureTemplateActionJSONResponse : CBaseResponse
    {
        public WebflowDeleteCaptureTemplateActionJSONResponse() { }
    }

    #endregion

    #region Webflow Set 24 Methods

    [DataContractAttribute]
    public class WebflowGetAllActionConditionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllActionConditionsJSONRequest() { }
    }

    /// <summary>
    /// 6.9.0
    /// Updated the ACSettings to be a ActionConditionSettings[] object
    /// Updated the BrowseLocations to be a FolderInfo[][] object
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetAllActionConditionsJSONResponse : CBaseResponse
    {
        ActionConditionSettings[] acSettings;
        /// <summary>
        /// This is jagged with one FolderInfo array per entry, while the save request's
        /// StartFolders is a flat FolderInfo[], so one inner array is chosen when saving.
        /// </summary>
        FolderInfo[][] arrBrowseLocations;
        object[][][] objQueryFieldRules;
        object[][][] objQueryPromptValues;
        /// <summary>
        /// Condition rules use the same untyped three-level layout as the query arrays above.
        /// </summary>
        object[][][] objConditionRules;


        public WebflowGetAllActionConditionsJSONResponse() { }

        /// <summary>
        /// Gets or sets the action condition settings.
        /// </summary>
        [DataMember]
        public ActionConditionSettings[] ACSettings
        {
            get { return acSettings; }
            set { acSettings = value; }
        }

        /// <summary>
        /// Gets or sets the selectable large file repository locations.
        /// </summary>
        [DataMember]
        public FolderInfo[][] BrowseLocations
        {
            get { return arrBrowseLocations; }
            set { arrBrowseLocations = value; }
        }

        /// <summary>
        /// Gets or sets a multidimensional object array of the query rule data.
        /// </summary>
        [DataMember]
        public object[][][] QueryFieldRules
        {
            get { return objQueryFieldRules; }
            set { objQueryFieldRules = value; }
        }

        /// <summary>
        /// Gets or sets a multidimensional object array of the query prompt data.
        /// </summary>
        [DataMember]
        public object[][][] QueryPromptValues
        {
            get { return objQueryPromptValues; }
            set { objQueryPromptValues = value; }
        }

        /// <summary>
        /// Gets or sets a multidimensional object array of the condition rule data.
        /// </summary>
        [DataMember]
        public object[][][] ConditionRules
        {
            get { return objConditionRules; }
            set { objConditionRules = value; }
        }
    }

    /// <summary>
    /// Unlike the other save requests, this one derives from CBaseSaveGeneralRequest.
    /// </summary>
    [DataContractAttribute]
    public class WebflowSaveActionConditionJSONRequest : CBaseSaveGeneralRequest
    {
        string strSourceDocType;
        string strSourceDocTypeID;
        string strTargetDocType;
        string strTargetDocTypeID;
        /// <summary>
        /// The Send... and Sub/Query flags in this request are strings and are passed through
        /// without parsing.
        /// </summary>
        string strSendFailedMessage;
        string strFailedMessage;
        string strSendPassedMessage;
        string strPassedMessage;
        string strQueryType;
        /// <summary>
        /// This is kept as System.Array while the matching Get All response exposes object[][][],
        /// so values read from that response have to be reshaped before they are sent back through
        /// this request.
        /// </summary>
        object[] arrQueryFieldRules;
        FolderInfo[] fiStartFolders;
        string strSubFolders;
        string strQuerySet;
        string strQuery;
        string strQueryDatabaseID;
        /// <summary>
        /// Like QueryFieldRules, this is typed only as System.Array, so the element types inside
        /// come from the runtime array and not from the contract.
        /// </summary>
        object[] arrQueryPromptValues;
        /// <summary>
        /// The validation state is supplied by the caller as a string; this class does not validate
        /// the query itself.
        /// </summary>
        string strQueryValidated;
        /// <summary>
        /// ConditionRules follows the same System.Array pattern, and DocTypeDirty below controls
        /// whether the document type inside these rule arrays is honored.
        /// </summary>
        object[] arrConditionRules;
        string strDocTypeDirty;

        public WebflowSaveActionConditionJSONRequest() { }

        /// <summary>
        /// Gets or sets the source document type or optional document type name.
        /// </summary>
        [DataMember]
        public string SourceDocType
        {
            get { return strSourceDocType; }
            set { strSourceDocType = value; }
        }
        /// <summary>
        /// Gets or sets the source document type or optional document type ID.
        /// </summary>
        [DataMember]
        public string SourceDocTypeID
        {
            get { return strSourceDocTypeID; }
            set { strSourceDocTypeID = value; }
        }
        /// <summary>
        /// Gets or sets the target document type name.
        /// </summary>
        [DataMember]
        public string TargetDocType
        {
            get { return strTargetDocType; }
            set { strTargetDocType = value; }
        }
        /// <summary>
        /// Gets or sets the target document type ID.
        /// </summary>
        [DataMember]
        public string TargetDocTypeID
        {
            get { return strTargetDocTypeID; }
            set { strTargetDocTypeID = value; }
        }
        /// <summary>
        /// Gets or sets whether or not to send the failure condition message.
        /// </summary>
        [DataMember]
        public string SendFailedMessage
        {
            get { return strSendFailedMessage; }
            set { strSendFailedMessage = value; }
        }
        /// <summary>
        /// Gets or sets the failure condition message.
        /// </summary>
        [DataMember]
        public string FailedMessage
        {
            get { return strFailedMessage; }
            set { strFailedMessage = value; }
        }
        /// <summary>
        /// Gets or sets whether or not to send the success condition message.
        /// </summary>
        [DataMember]
        public string SendPassedMessage
        {
            get { return strSendPassedMessage; }
            set { strSendPassedMessage = value; }
        }
        /// <summary>
        /// Gets or sets the success condition message.
        /// </summary>
        [DataMember]
        public string PassedMessage
        {
            get { return strPassedMessage; }
            set { strPassedMessage = value; }
        }
        /// <summary>
        /// Gets or sets the query type.
        /// </summary>
        [DataMember]
        public string QueryType
        {
            get { return strQueryType; }
            set { strQueryType = value; }
        }
        /// <summary>
        /// Gets or sets the multidimensional array of the query rule data.
        /// </summary>
        [DataMember]
        public object[] QueryFieldRules
        {
            get { return arrQueryFieldRules; }
            set { arrQueryFieldRules = value; }
        }
        /// <summary>
        /// Gets or sets the list of large file repository folders to execute the query on.
        /// </summary>
        [DataMember]
        public FolderInfo[] StartFolders
        {
            get { return fiStartFolders; }
            set { fiStartFolders = value; }
        }
        /// <summary>
        /// Gets or sets whether or not to include subfolders when executing the query on the large file repository folders.
        /// </summary>
        [DataMember]
        public string SubFolders
        {
            get { return strSubFolders; }
            set { strSubFolders = value; }
        }
        /// <summary>
        /// Gets or sets whether to execute the query set or single query.
        /// </summary>
        [DataMember]
        public string QuerySet
        {
            get { return strQuerySet; }
            set { strQuerySet = value; }
        }
        /// <summary>
        /// Gets or sets the query statement to execute.
        /// </summary>
        [DataMember]
        public string Query
        {
            get { return strQuery; }
            set { strQuery = value; }
        }
        /// <summary>
        /// Gets or sets the query database ID to execute the query against.
        /// </summary>
        [DataMember]
        public string QueryDatabaseID
        {
            get { return strQueryDatabaseID; }
            set { strQueryDatabaseID = value; }
        }
        /// <summary>
        /// Gets or sets the multidimensional array of the query prompt data.
        /// </summary>
        [DataMember]
        public object[] QueryPromptValues
        {
            get { return arrQueryPromptValues; }
            set { arrQueryPromptValues = value; }
        }
        /// <summary>
        /// Gets or sets whether the query was validated.
        /// </summary>
        [DataMember]
        public string QueryValidated
        {
            get { return strQueryValidated; }
            set { strQueryValidated = value; }
        }
        /// <summary>
        /// Gets or sets the multidimensional array of the condition rule data.
        /// </summary>
        [DataMember]
        public object[] ConditionRules
        {
            get { return arrConditionRules; }
            set { arrConditionRules = value; }
        }
        /// <summary>
        /// Gets or sets whether or not to ignore the document type in the condition rule data arrays.
        /// </summary>
        [DataMember]
        public string DocTypeDirty
        {
            get { return strDocTypeDirty; }
            set { strDocTypeDirty = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveActionConditionJSONResponse : CBaseResponse
    {
        bool bActionConditionExists;

        public WebflowSaveActionConditionJSONResponse() { }

        /// <summary>
        /// Gets or sets a Boolean representing whether or not the provided ID is connected to a valid global action condition.
        /// </summary>
        [DataMember]
        public bool ActionConditionExists
        {
            get { return bActionConditionExists; }
            set { bActionConditionExists = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowDeleteActionConditionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteActionConditionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowDeleteActionConditionJSONResponse : CBaseResponse
    {
        public WebflowDeleteActionConditionJSONResponse() { }
    }

    #endregion
    
    #region Webflow Set 25 Methods

    [DataContractAttribute]
    public class WebflowGetAllRequiredFieldConditionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllRequiredFieldConditionsJSONRequest() { }
    }

    /// <summary>
    /// 6.9.0
    /// Updated the RFConditionSettings to be a RequiredFieldConditionSettings[] object
    /// </summary>
    [DataContractAttribute]
    public class WebflowGetAllRequiredFieldConditionsJSONResponse : CBaseResponse
    {
        RequiredFieldConditionSettings[] rfConditionSettings;
        /// <summary>
        /// Required field data is untyped and three levels deep; the positions have meaning only by
        /// agreement with the code that fills and reads them.
        /// </summary>
        object[][][] objRequiredFields;

        public WebflowGetAllRequiredFieldConditionsJSONResponse() { }

        /// <summary>
        /// Gets or sets the required field condition settings.
        /// </summary>
        [DataMember]
        public RequiredFieldConditionSettings[] RFConditionSettings
        {
            get { return rfConditionSettings; }
            set { rfConditionSettings = value; }
        }

        /// <summary>
        /// Gets or sets the multidimensional object array of required field data.
        /// </summary>
        [DataMember]
        public object[][][] RequiredFields
        {
            get { return objRequiredFields; }
            set { objRequiredFields = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveRequiredFieldConditionJSONRequest : CBaseSaveRequest
    {
        /// <summary>
        /// Typed as System.Array, while the Get All response returns RequiredFields as
        /// object[][][], so a save that echoes read data needs the rows reshaped to match.
        /// </summary>
        object[] arrRequiredFields;

        public WebflowSaveRequiredFieldConditionJSONRequest() { }

        /// <summary>
        /// Gets or sets the required field array.
        /// </summary>
        [DataMember]
        public object[] RequiredFields
        {
            get { return arrRequiredFields; }
            set { arrRequiredFields = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowSaveRequiredFieldConditionJSONResponse : CBaseResponse
    {
        bool bRequiredFieldConditionExists;

        public WebflowSaveRequiredFieldConditionJSONResponse() { }

        /// <summary>
        /// Gets or sets a Boolean representing whether or not the provided ID is connected to a valid required field condition.
        /// </summary>
        [DataMember]
        public bool RequiredFieldConditionExists
        {
            get { return bRequiredFieldConditionExists; }
            set { bRequiredFieldConditionExists = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowDeleteRequiredFieldConditionJSONRequest : CBaseDeleteRequest
    {
        public WebflowDeleteRequiredFieldConditionJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowDeleteRequiredFieldConditionJSONResponse : CBaseResponse
    {
        public WebflowDeleteRequiredFieldConditionJSONResponse() { }
    }

    #endregion

    #region Webflow Set 26 Methods

    [DataContractAttribute]
    public class WebflowGetAllGlobalActionConditionsJSONRequest : CBaseGetAllRequest
    {
        public WebflowGetAllGlobalActionConditionsJSONRequest() { }
    }

    [DataContractAttribute]
    public class WebflowGetAllGlobalActionConditionsJSONResponse : CBaseResponse
    {
        /// <summary>
        /// Each global action condition is sent as one untyped object row, so the column order is
        /// part of the contract.
        /// </summary>
        object[][] objGlobalActionConditions;

        public WebflowGetAllGlobalActionConditionsJSONResponse() { }

        /// <summary>
        /// Gets or sets an array of object arrays of the global action condition data.
        /// </summary>
        [DataMember]
        public object[][] GlobalActionConditions
        {
            get { return objGlobalActionConditions; }
            set { objGlobalActionConditions = value; }
        }
    }

    #endregion

    #region Webflow Set 29 Methods

    /// <summary>
    /// Registration derives from CBaseAdministrationRequest, not from the save/delete bases used
    /// for actions.
    /// </summary>
    [DataContractAttribute]
    public class WebflowOptionRegisterJSONRequest : CBaseAdministrationRequest
    {
        /// <summary>
        /// The product and license keys are plain string members with no format checking at this
        /// level.
        /// </summary>
        string strCustomersProductKey;
        string strCustomersLicenseKey;

        public WebflowOptionRegisterJSONRequest() { }

        /// <summary>
        /// Gets or sets the customer's product key.
        /// </summary>
        [DataMember]
        public string CustomersProductKey
        {
            get { return strCustomersProductKey; }
            set { strCustomersProductKey = value; }
        }

        /// <summary>
        /// Gets or sets the customer's license key.
        /// </summary>
        [DataMember]
        public string CustomersLicenseKey
        {
            get { return strCustomersLicenseKey; }
            set { strCustomersLicenseKey = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowOptionRegisterJSONResponse : CBaseResponse
    {
        /// <summary>
        /// Defaults to false when the server does not set it. The property is named BRegistered,
        /// and that name is what appears on the wire.
        /// </summary>
        bool bRegistered;
        /// <summary>
        /// The list returned after a registration may be null or empty when no options are
        /// registered.
        /// </summary>
        string[] strarrRegisteredOptions;

        public WebflowOptionRegisterJSONResponse() { }

        /// <summary>
        /// Gets or sets a boolean indicating whether the option was registered.
        /// </summary>
        [DataMember]
        public bool BRegistered
        {
            get { return bRegistered; }
            set { bRegistered = value; }
        }

        /// <summary>
        /// Gets or sets a string array containing the names of the Webflow options that have been registered.
        /// </summary>
        [DataMember]
        public string[] RegisteredOptions
        {
            get { return strarrRegisteredOptions; }
            set { strarrRegisteredOptions = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowOptionRemoveJSONRequest : CBaseAdministrationRequest
    {
        /// <summary>
        /// The option is identified only by its name string, so it has to match a registered option
        /// name as the server knows it.
        /// </summary>
        string strOptionName;

        public WebflowOptionRemoveJSONRequest() { }

        /// <summary>
        /// Gets or sets the name of the option to be removed.
        /// </summary>
        [DataMember]
        public string OptionName
        {
            get { return strOptionName; }
            set { strOptionName = value; }
        }
    }

    [DataContractAttribute]
    public class WebflowOptionRemoveJSONResponse : CBaseResponse
    {
        /// <summary>
        /// This lists the options that remain registered after the removal, in the same shape as
        /// the RegisteredOptions returned by the register response.
        /// </summary>
        string[] strarrRegisteredOptions;

        public WebflowOptionRemoveJSONResponse() { }

        /// <summary>
        /// Gets or sets a string array containing the names of the Webflow options that have been registered.
        /// </summary>
        [DataMember]
        public string[] RegisteredOptions
        {
            get { return strarrRegisteredOptions; }
            set { strarrRegisteredOptions = value; }
        }
    }
    
    #endregion

}

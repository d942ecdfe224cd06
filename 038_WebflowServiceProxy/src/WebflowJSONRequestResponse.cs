/*
 * Defines the data-contract request and response classes that a JSON web service exchanges for SQL
 * Server tests, commands and selects, custom SQL settings, service administration, process
 * snapshots, scheduled processes and steps, next run times, and scheduled run history. Each class
 * is a plain holder with no logic: a private field sits behind a property marked [DataMember], so
 * only the properties are serialized and the field names never reach the wire. Most request
 * classes extend one of the request bases, such as CBaseDocumentRequest,
 * CBaseAdministrationRequest, CBaseSaveRequest, CBaseDeleteRequest, CBaseGetAllRequest or
 * CBaseSaveGeneralRequest. Every response class except WebflowGetMultipleJSONResponse extends
 * CBaseResponse, so members inherited from those bases travel with the ones declared here. Many
 * flags and counts are carried as strings, and several collections are typed object or jagged
 * object arrays, so any parsing and shape checks happen in the code that fills or reads them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using DORLERIA;
using DORLERIA.FortisBlue.Util;
using WebflowLib;
using WebflowServiceProxy;

/// <summary>
/// Databases is a plain string array with no default value, so it serializes as null unless a
/// handler assigns it.
/// </summary>
[DataContract()]
public class WebflowSQLServerTestJSONResponse : CBaseResponse
{
	string[] strarrDatabases;

	/// <summary>
	/// A data contract serializer does not run constructors when it builds an object from incoming
	/// JSON. Any setup placed in these empty constructors would apply only to instances created
	/// with new, not to deserialized requests.
	/// </summary>
	public WebflowSQLServerTestJSONResponse()
	{
	}

	/// <summary>
	/// The property name, not the field name, becomes the JSON key. Renaming a property changes the
	/// wire format for every client that sends or reads it.
	/// </summary>
	[DataMember()]
	public String[] Databases
	{
		get { return strarrDatabases; }
		set { strarrDatabases = value; }
	}
}

/// <summary>
/// Carries two ways of describing a connection side by side: the separate parts (AuthType, Server,
/// Database, User, Password) and CustomConnectionString, plus SettingsName. Nothing in this class
/// decides which of them takes effect, so the handler must make that choice.
/// </summary>
[DataContract()]
public class WebflowSQLServerCommandJSONRequest : CBaseDocumentRequest
{
	string strAuthType;
	string strServer;
	string strDatabase;
	string strUser;
	string strPassword;
	string strCustomConnectionString;
	string strCommandStatement;
	string strSettingsName;
	string[] strarrVariables;

	public WebflowSQLServerCommandJSONRequest()
	{
	}

	[DataMember()]
	public String AuthType
	{
		get { return strAuthType; }
		set { strAuthType = value; }
	}

	[DataMember()]
	public String Server
	{
		get { return strServer; }
		set { strServer = value; }
	}

	[DataMember()]
	public String Database
	{
		get { return strDatabase; }
		set { strDatabase = value; }
	}

	[DataMember()]
	public String User
	{
		get { return strUser; }
		set { strUser = value; }
	}

	[DataMember()]
	public String Password
	{
		get { return strPassword; }
		set { strPassword = value; }
	}

	[DataMember()]
	public String CustomConnectionString
	{
		get { return strCustomConnectionString; }
		set { strCustomConnectionString = value; }
	}

	[DataMember()]
	public String CommandStatement
	{
		get { return strCommandStatement; }
		set { strCommandStatement = value; }
	}

	[DataMember()]
	public String SettingsName
	{
		get { return strSettingsName; }
		set { strSettingsName = value; }
	}

	/// <summary>
	/// Variables is an unstructured string array. Element order and format are whatever the caller
	/// and handler agree on, and the field stays null when the key is omitted from the JSON.
	/// </summary>
	[DataMember()]
	public String[] Variables
	{
		get { return strarrVariables; }
		set { strarrVariables = value; }
	}
}

/// <summary>
/// Adds only Statement, a single string returned alongside the CBaseResponse members.
/// </summary>
[DataContract()]
public class WebflowSQLServerCommandJSONResponse : CBaseResponse
{
	string strStatement;

	public WebflowSQLServerCommandJSONResponse()
	{
	}

	[DataMember()]
	public String Statement
	{
		get { return strStatement; }
		set { strStatement = value; }
	}
}

/// <summary>
/// Has the same connection fields as the command request, with SelectStatement in place of
/// CommandStatement. The two classes share no base, so any change to the connection fields must be
/// repeated in both.
/// </summary>
[DataContract()]
public class WebflowSQLServerSelectJSONRequest : CBaseDocumentRequest
{
	string strAuthType;
	string strServer;
	string strDatabase;
	string strUser;
	string strPassword;
	string strCustomConnectionString;
	string strSelectStatement;
	string strSettingsName;
	string[] strarrVariables;

	public WebflowSQLServerSelectJSONRequest()
	{
	}

	[DataMember()]
	public String AuthType
	{
		get { return strAuthType; }
		set { strAuthType = value; }
	}

	[DataMember()]
	public String Server
	{
		get { return strServer; }
		set { strServer = value; }
	}

	[DataMember()]
	public String Database
	{
		get { return strDatabase; }
		set { strDatabase = value; }
	}

	[DataMember()]
	public String User
	{
		get { return strUser; }
		set { strUser = value; }
	}

	[DataMember()]
	public String Password
	{
		get { return strPassword; }
		set { strPassword = value; }
	}

	[DataMember()]
	public String CustomConnectionString
	{
		get { return strCustomConnectionString; }
		set { strCustomConnectionString = value; }
	}

	[DataMember()]
	public String SelectStatement
	{
		get { return strSelectStatement; }
		set { strSelectStatement = value; }
	}

	[DataMember()]
	public String SettingsName
	{
		get { return strSettingsName; }
		set { strSettingsName = value; }
	}

	[DataMember()]
	public String[] Variables
	{
		get { return strarrVariables; }
		set { strarrVariables = value; }
	}
}

/// <summary>
/// Returns the selected data together with the statement text as the handler reports it.
/// </summary>
[DataContract()]
public class WebflowSQLServerSelectJSONResponse : CBaseResponse
{
	object[] objSQLResults;
	string strStatement;

	public WebflowSQLServerSelectJSONResponse()
	{
	}

	/// <summary>
	/// SQLResults is typed object[], so the real type of each element is decided when the array is
	/// filled. The serializer must be able to write every type placed here; a type it is not told
	/// about can make serialization fail.
	/// </summary>
	[DataMember()]
	public object[] SQLResults
	{
		get { return objSQLResults; }
		set { objSQLResults = value; }
	}

	[DataMember()]
	public String Statement
	{
		get { return strStatement; }
		set { strStatement = value; }
	}
}

/// <summary>
/// Adds no members, so everything the handler needs comes from CBaseAdministrationRequest.
/// </summary>
[DataContract()]
public class WebflowGetAllCustomSQLSettingsJSONRequest : CBaseAdministrationRequest
{
	public WebflowGetAllCustomSQLSettingsJSONRequest()
	{
	}
}

[DataContract()]
public class WebflowGetAllCustomSQLSettingsJSONResponse : CBaseResponse
{
	CustomSQLSettings[] sqlSettings;

	public WebflowGetAllCustomSQLSettingsJSONResponse()
	{
	}

	/// <summary>
	/// Holds null rather than an empty array when the handler never assigns it.
	/// </summary>
	[DataMember()]
	public CustomSQLSettings[] SQLSettings
	{
		get { return sqlSettings; }
		set { sqlSettings = value; }
	}
}

/// <summary>
/// Mirrors the connection and statement fields of the select and command requests but with an SQL
/// prefix. The JSON keys therefore differ for the same value, for example SQLServer here versus
/// Server there.
/// </summary>
[DataContract()]
public class WebflowSaveCustomSQLSettingsJSONRequest : CBaseSaveGeneralRequest
{
	string strSQLAuthType;
	string strSQLServer;
	string strSQLDatabase;
	string strSQLUser;
	string strSQLPassword;
	string strSQLCustomConnectionString;
	string strSQLStatement;

	public WebflowSaveCustomSQLSettingsJSONRequest()
	{
	}

	[DataMember()]
	public String SQLAuthType
	{
		get { return strSQLAuthType; }
		set { strSQLAuthType = value; }
	}

	[DataMember()]
	public String SQLServer
	{
		get { return strSQLServer; }
		set { strSQLServer = value; }
	}

	[DataMember()]
	public String SQLDatabase
	{
		get { return strSQLDatabase; }
		set { strSQLDatabase = value; }
	}

	[DataMember()]
	public String SQLUser
	{
		get { return strSQLUser; }
		set { strSQLUser = value; }
	}

	[DataMember()]
	public String SQLPassword
	{
		get { return strSQLPassword; }
		set { strSQLPassword = value; }
	}

	[DataMember()]
	public String SQLCustomConnectionString
	{
		get { return strSQLCustomConnectionString; }
		set { strSQLCustomConnectionString = value; }
	}

	[DataMember()]
	public String SQLStatement
	{
		get { return strSQLStatement; }
		set { strSQLStatement = value; }
	}
}

[DataContract()]
public class WebflowSaveCustomSQLSettingsJSONResponse : CBaseResponse
{
	bool bCustomSQLSettingsExists;

	public WebflowSaveCustomSQLSettingsJSONResponse()
	{
	}

	/// <summary>
	/// Defaults to false when the handler never sets it, so a false value alone does not show that
	/// the check was made.
	/// </summary>
	[DataMember()]
	public bool CustomSQLSettingsExists
	{
		get { return bCustomSQLSettingsExists; }
		set { bCustomSQLSettingsExists = value; }
	}
}

/// <summary>
/// Adds no members; whatever identifies the entry to delete comes from CBaseDeleteRequest.
/// </summary>
[DataContract()]
public class WebflowDeleteCustomSQLSettingsJSONRequest : CBaseDeleteRequest
{
	public WebflowDeleteCustomSQLSettingsJSONRequest()
	{
	}
}

/// <summary>
/// Adds nothing to CBaseResponse.
/// </summary>
[DataContract()]
public class WebflowDeleteCustomSQLSettingsJSONResponse : CBaseResponse
{
	public WebflowDeleteCustomSQLSettingsJSONResponse()
	{
	}
}

/// <summary>
/// Unlike the other requests, this one has no base class. It carries only ServiceName and none of
/// the members the request bases add.
/// </summary>
[DataContract()]
public class WebflowGetServiceStatusJSONRequest
{
	string strServiceName;

	public WebflowGetServiceStatusJSONRequest()
	{
	}

	[DataMember()]
	public String ServiceName
	{
		get { return strServiceName; }
		set { strServiceName = value; }
	}
}

/// <summary>
/// Adds nothing to CBaseResponse; any status travels in the inherited members.
/// </summary>
[DataContract()]
public class WebflowGetServiceStatusJSONResponse : CBaseResponse
{
	public WebflowGetServiceStatusJSONResponse() {}
}

/// <summary>
/// Names a service, an action to apply to it, and optional account details. All values are strings
/// with no validation here.
/// </summary>
[DataContract()]
public class WebflowServiceActionJSONRequest : CBaseAdministrationRequest
{
	string strServiceName;
	string strAction;
	string strAccountType;
	string strAccountUser;
	string strAccountPass;
	string strAccountDomain;

	public WebflowServiceActionJSONRequest() {}

	[DataMember()]
	public String ServiceName
	{
		get { return strServiceName; }
		set { strServiceName = value; }
	}

	[DataMember()]
	public String Action
	{
		get { return strAction; }
		set { strAction = value; }
	}

	[DataMember()]
	public String AccountType
	{
		get { return strAccountType; }
		set { strAccountType = value; }
	}

	[DataMember()]
	public String AccountUser
	{
		get { return strAccountUser; }
		set { strAccountUser = value; }
	}

	[DataMember()]
	public String AccountPass
	{
		get { return strAccountPass; }
		set { strAccountPass = value; }
	}

	[DataMember()]
	public String AccountDomain
	{
		get { return strAccountDomain; }
		set { strAccountDomain = value; }
	}
}

[DataContract()]
public class WebflowServiceActionJSONResponse : CBaseResponse
{
	public WebflowServiceActionJSONResponse() {}
}

[DataContract()]
public class WebflowGetServiceJSONRequest : CBaseAdministrationRequest
{
	public WebflowGetServiceJSONRequest() {}
}

/// <summary>
/// Bundles the service settings and the default user account in one response, so a client needs
/// only one call to read both.
/// </summary>
[DataContract()]
public class WebflowGetServiceJSONResponse : CBaseResponse
{
	ServiceSettings ssSettings;
	DefaultUserAccount duaDefaultAccount;

	public WebflowGetServiceJSONResponse() {}

	[DataMember()]
	public ServiceSettings SSSettings
	{
		get { return ssSettings; }
		set { ssSettings = value; }
	}

	[DataMember()]
	public DefaultUserAccount DefaultAccount
	{
		get { return duaDefaultAccount; }
		set { duaDefaultAccount = value; }
	}
}

/// <summary>
/// Every setting arrives as a string, including EmailErrors and AttachServiceLog. Any conversion to
/// another type happens outside this class.
/// </summary>
[DataContract()]
public class WebflowSaveServiceJSONRequest : CBaseAdministrationRequest
{
	string strAccountType;
	string strAccountUser;
	string strAccountPass;
	string strAccountDomain;
	string strFortisUser;
	string strFortisPassword;
	string strEmailErrors;
	string strEmailErrorsSMTPTo;
	string strEmailErrorsSMTPFrom;
	string strEmailErrorsSMTPCC;
	string strEmailErrorsSMTPBCC;
	string strAttachServiceLog;

	public WebflowSaveServiceJSONRequest() {}

	[DataMember()]
	public String AccountType
	{
		get { return strAccountType; }
		set { strAccountType = value; }
	}

	[DataMember()]
	public String AccountUser
	{
		get { return strAccountUser; }
		set { strAccountUser = value; }
	}

	[DataMember()]
	public String AccountPass
	{
		get { return strAccountPass; }
		set { strAccountPass = value; }
	}

	[DataMember()]
	public String AccountDomain
	{
		get { return strAccountDomain; }
		set { strAccountDomain = value; }
	}

	[DataMember()]
	public String FortisUser
	{
		get { return strFortisUser; }
		set { strFortisUser = value; }
	}

	[DataMember()]
	public String FortisPassword
	{
		get { return strFortisPassword; }
		set { strFortisPassword = value; }
	}

	[DataMember()]
	public String EmailErrors
	{
		get { return strEmailErrors; }
		set { strEmailErrors = value; }
	}

	[DataMember()]
	public String EmailErrorsSMTPTo
	{
		get { return strEmailErrorsSMTPTo; }
		set { strEmailErrorsSMTPTo = value; }
	}

	[DataMember()]
	public String EmailErrorsSMTPFrom
	{
		get { return strEmailErrorsSMTPFrom; }
		set { strEmailErrorsSMTPFrom = value; }
	}

	[DataMember()]
	public String EmailErrorsSMTPCC
	{
		get { return strEmailErrorsSMTPCC; }
		set { strEmailErrorsSMTPCC = value; }
	}

	[DataMember()]
	public String EmailErrorsSMTPBCC
	{
		get { return strEmailErrorsSMTPBCC; }
		set { strEmailErrorsSMTPBCC = value; }
	}

	[DataMember()]
	public String AttachServiceLog
	{
		get { return strAttachServiceLog; }
		set { strAttachServiceLog = value; }
	}
}

[DataContract()]
public class WebflowSaveServiceJSONResponse : CBaseResponse
{
	public WebflowSaveServiceJSONResponse() {}
}

/// <summary>
/// Carries a UserProcess whose steps are to be run. The response reports results grouped per step.
/// </summary>
[DataContract()]
public class WebflowSnapshotExecuteProcessStepsJSONRequest : CBaseAdministrationRequest
{
	UserProcess userProcess;

	public WebflowSnapshotExecuteProcessStepsJSONRequest() {}

	[DataMember()]
	public UserProcess UserProcess
	{
		get { return userProcess; }
		set { userProcess = value; }
	}
}

[DataContract()]
public class WebflowSnapshotExecuteProcessStepsJSONResponse : CBaseResponse
{
	WebflowSnapshotDocuments[] arrAllDocuments;

	public WebflowSnapshotExecuteProcessStepsJSONResponse() {}

	/// <summary>
	/// Each entry pairs a step name with its documents, in whatever array order the handler
	/// produced.
	/// </summary>
	[DataMember()]
	public WebflowSnapshotDocuments[] AllDocuments
	{
		get { return arrAllDocuments; }
		set { arrAllDocuments = value; }
	}
}

/// <summary>
/// Has no base class, so it is a nested value inside WebflowSnapshotExecuteProcessStepsJSONResponse
/// rather than a response itself.
/// </summary>
[DataContract()]
public class WebflowSnapshotDocuments
{
	string strStepName;
	DORLERIA.FortisBlue.DataContracts.DocumentResults[] arrDocuments;

	public WebflowSnapshotDocuments() {}

	[DataMember()]
	public String StepName
	{
		get { return strStepName; }
		set { strStepName = value; }
	}

	[DataMember()]
	public DORLERIA.FortisBlue.DataContracts.DocumentResults[] Documents
	{
		get { return arrDocuments; }
		set { arrDocuments = value; }
	}
}

/// <summary>
/// Adds no members; any paging or filtering comes from CBaseGetAllRequest.
/// </summary>
[DataContract()]
public class WebflowGetAllScheduledProcessesJSONRequest : CBaseGetAllRequest
{
	public WebflowGetAllScheduledProcessesJSONRequest()
	{
	}
}

/// <summary>
/// SPSettings is typed, but the other members are jagged object arrays. They are written as nested
/// JSON arrays whose levels may differ in length and carry no names, so a reader must rely on the
/// order in which the handler built them.
/// </summary>
[DataContract()]
public class WebflowGetAllScheduledProcessesJSONResponse : CBaseResponse
{
	ScheduledProcessSettings[] spSettings;
	object[][][] objSteps;
	object[][][] objSchedules;
	object[][][] objVerboseConversion;
	object[][][][] objNextRunTimes;

	public WebflowGetAllScheduledProcessesJSONResponse()
	{
	}

	[DataMember()]
	public ScheduledProcessSettings[] SPSettings
	{
		get { return spSettings; }
		set { spSettings = value; }
	}

	[DataMember()]
	public Object[][][] Steps
	{
		get { return objSteps; }
		set { objSteps = value; }
	}

	[DataMember()]
	public Object[][][] Schedules
	{
		get { return objSchedules; }
		set { objSchedules = value; }
	}

	[DataMember()]
	public Object[][][] VerboseConversion
	{
		get { return objVerboseConversion; }
		set { objVerboseConversion = value; }
	}

	/// <summary>
	/// Has one more nesting level than Steps, Schedules and VerboseConversion.
	/// </summary>
	[DataMember()]
	public Object[][][][] NextRunTimes
	{
		get { return objNextRunTimes; }
		set { objNextRunTimes = value; }
	}
}

/// <summary>
/// Saves a scheduled process. The scalar settings are all strings, so a value such as "30" for
/// LogRetentionDays is kept as text until something parses it.
/// </summary>
[DataContract()]
public class WebflowSaveScheduledProcessJSONRequest : CBaseSaveRequest
{
	string strEnabled;
	string strSaveProcessLogs;
	string strLogRetentionDays;
	string strNumberOfSteps;
	object[] arrSteps;
	string[] strarrSchedules;

	public WebflowSaveScheduledProcessJSONRequest()
	{
	}

	[DataMember()]
	public String Enabled
	{
		get { return strEnabled; }
		set { strEnabled = value; }
	}

	[DataMember()]
	public String SaveProcessLogs
	{
		get { return strSaveProcessLogs; }
		set { strSaveProcessLogs = value; }
	}

	[DataMember()]
	public String LogRetentionDays
	{
		get { return strLogRetentionDays; }
		set { strLogRetentionDays = value; }
	}

	/// <summary>
	/// NumberOfSteps is sent separately from Steps, and nothing here checks that it matches
	/// Steps.Length.
	/// </summary>
	[DataMember()]
	public String NumberOfSteps
	{
		get { return strNumberOfSteps; }
		set { strNumberOfSteps = value; }
	}

	/// <summary>
	/// Steps is object[] while Schedules is string[], so steps may hold structured values but
	/// schedules arrive only as text.
	/// </summary>
	[DataMember()]
	public object[] Steps
	{
		get { return arrSteps; }
		set { arrSteps = value; }
	}

	[DataMember()]
	public String[] Schedules
	{
		get { return strarrSchedules; }
		set { strarrSchedules = value; }
	}
}

[DataContract()]
public class WebflowSaveScheduledProcessJSONResponse : CBaseResponse
{
	bool bScheduledProcessExists;

	public WebflowSaveScheduledProcessJSONResponse()
	{
	}

	/// <summary>
	/// Defaults to false when the handler never sets it.
	/// </summary>
	[DataMember()]
	public bool ScheduledProcessExists
	{
		get { return bScheduledProcessExists; }
		set { bScheduledProcessExists = value; }
	}
}

[DataContract()]
public class WebflowDeleteScheduledProcessJSONRequest : CBaseDeleteRequest
{
	public WebflowDeleteScheduledProcessJSONRequest()
	{
	}
}

[DataContract()]
public class WebflowDeleteScheduledProcessJSONResponse : CBaseResponse
{
	public WebflowDeleteScheduledProcessJSONResponse()
	{
	}
}

/// <summary>
/// Adds Name on top of CBaseAdministrationRequest to pick the scheduled process to run now.
/// </summary>
[DataContract()]
public class WebflowManuallyRunScheduledProcessJSONRequest : CBaseAdministrationRequest
{
	string strName;

	public WebflowManuallyRunScheduledProcessJSONRequest() {}

	[DataMember()]
	public String Name
	{
		get { return strName; }
		set { strName = value; }
	}
}

[DataContract()]
public class WebflowManuallyRunScheduledProcessJSONResponse : CBaseResponse
{
	/// <summary>
	/// Adds nothing to CBaseResponse.
	/// </summary>
	public WebflowManuallyRunScheduledProcessJSONResponse() {}
}

[DataContract()]
public class WebflowGetAllScheduledStepsJSONRequest : CBaseGetAllRequest
{
	public WebflowGetAllScheduledStepsJSONRequest()
	{
	}
}

/// <summary>
/// Returns the typed step settings plus several untyped jagged arrays. The same-named members in
/// WebflowSaveScheduledStepJSONRequest have one fewer array level than these.
/// </summary>
[DataContract()]
public class WebflowGetAllScheduledStepsJSONResponse : CBaseResponse
{
	ScheduledStepSettings[] ssSettings;
	FolderInfo[][] arrStepBrowseLocations;
	object[][][] objQueryFieldRules;
	object[][][] objQueryPromptValues;
	object[][][] objStepActions;
	object[][][] objStepActionConditions;

	public WebflowGetAllScheduledStepsJSONResponse()
	{
	}

	[DataMember()]
	public ScheduledStepSettings[] SSSettings
	{
		get { return ssSettings; }
		set { ssSettings = value; }
	}

	/// <summary>
	/// FolderInfo[][] here, compared with FolderInfo[] for StartFolders in the save request.
	/// </summary>
	[DataMember()]
	public FolderInfo[][] StepBrowseLocations
	{
		get { return arrStepBrowseLocations; }
		set { arrStepBrowseLocations = value; }
	}

	[DataMember()]
	public Object[][][] QueryFieldRules
	{
		get { return objQueryFieldRules; }
		set { objQueryFieldRules = value; }
	}

	[DataMember()]
	public Object[][][] QueryPromptValues
	{
		get { return objQueryPromptValues; }
		set { objQueryPromptValues = value; }
	}

	[DataMember()]
	public object[][][] StepActions
	{
		get { return objStepActions; }
		set { objStepActions = value; }
	}

	[DataMember()]
	public object[][][] StepActionConditions
	{
		get { return objStepActionConditions; }
		set { objStepActionConditions = value; }
	}
}

/// <summary>
/// Saves one scheduled step. QueryFieldRules, QueryPromptValues, StepActions and
/// StepActionConditions are object[][], so their inner shape is set only by the caller and the
/// handler.
/// </summary>
[DataContract()]
public class WebflowSaveScheduledStepJSONRequest : CBaseSaveRequest
{
	string strQueryType;
	object[][] arrQueryFieldRules;
	FolderInfo[] fiStartFolders;
	string strSubFolders;
	string strQuerySet;
	string strQuery;
	string strQueryDatabaseID;
	object[][] arrQueryPromptValues;
	string strQueryValidated;
	object[][] arrStepActions;
	object[][] arrStepActionConditions;

	public WebflowSaveScheduledStepJSONRequest()
	{
	}

	[DataMember()]
	public String QueryType
	{
		get { return strQueryType; }
		set { strQueryType = value; }
	}

	[DataMember()]
	public object[][] QueryFieldRules
	{
		get { return arrQueryFieldRules; }
		set { arrQueryFieldRules = value; }
	}

	/// <summary>
	/// A null or empty array is accepted as is; no minimum count is enforced here.
	/// </summary>
	[DataMember()]
	public FolderInfo[] StartFolders
	{
		get { return fiStartFolders; }
		set { fiStartFolders = value; }
	}

	/// <summary>
	/// SubFolders and QueryValidated are strings, not bools, so any conversion happens outside this
	/// class.
	/// </summary>
	[DataMember()]
	public String SubFolders
	{
		get { return strSubFolders; }
		set { strSubFolders = value; }
	}

	[DataMember()]
	public String QuerySet
	{
		get { return strQuerySet; }
		set { strQuerySet = value; }
	}

	[DataMember()]
	public String Query
	{
		get { return strQuery; }
		set { strQuery = value; }
	}

	[DataMember()]
	public String QueryDatabaseID
	{
		get { return strQueryDatabaseID; }
		set { strQueryDatabaseID = value; }
	}

	[DataMember()]
	public object[][] QueryPromptValues
	{
		get { return arrQueryPromptValues; }
		set { arrQueryPromptValues = value; }
	}

	[DataMember()]
	public String QueryValidated
	{
		get { return strQueryValidated; }
		set { strQueryValidated = value; }
	}

	[DataMember()]
	public object[][] StepActions
	{
		get { return arrStepActions; }
		set { arrStepActions = value; }
	}

	[DataMember()]
	public object[][] StepActionConditions
	{
		get { return arrStepActionConditions; }
		set { arrStepActionConditions = value; }
	}
}

[DataContract()]
public class WebflowSaveScheduledStepJSONResponse : CBaseResponse
{
	bool bScheduledStepExists;

	public WebflowSaveScheduledStepJSONResponse()
	{
	}

	[DataMember()]
	public bool ScheduledStepExists
	{
		// Defaults to false when the handler never sets it.
		get { return bScheduledStepExists; }
		set { bScheduledStepExists = value; }
	}
}

[DataContract()]
public class WebflowDeleteScheduledStepJSONRequest : CBaseDeleteRequest
{
	/// <summary>
	/// Adds no members; the step to delete is identified through CBaseDeleteRequest.
	/// </summary>
	public WebflowDeleteScheduledStepJSONRequest()
	{
	}
}

[DataContract()]
public class WebflowDeleteScheduledStepJSONResponse : CBaseResponse
{
	public WebflowDeleteScheduledStepJSONResponse()
	{
	}
}

/// <summary>
/// Extends the scheduler service's next-run-times request by adding StringStartTimeTick, a tick
/// value carried as text rather than as a number.
/// </summary>
[DataContract()]
public class WebflowGetMultipleJSONRequest : DORLERIA.FortisBlue.SchedulerService.GetMultipleNextRunTimesJSONRequest
{
	string strStartTimeTick;

	public WebflowGetMultipleJSONRequest() {}

	/// <summary>
	/// Any conversion of this text to a numeric tick count happens outside this class; an empty or
	/// non-numeric value is not rejected here.
	/// </summary>
	[DataMember()]
	public String StringStartTimeTick
	{
		get { return strStartTimeTick; }
		set { strStartTimeTick = value; }
	}
}

/// <summary>
/// Extends the scheduler service's next-run-times response by adding the last run tick as text.
/// </summary>
[DataContract()]
public class WebflowGetMultipleJSONResponse : DORLERIA.FortisBlue.SchedulerService.GetMultipleNextRunTimesJSONResponse
{
	string strLastRunTimeTick;

	public WebflowGetMultipleJSONResponse() {}

	[DataMember()]
	public String StringLastRunTimeTick
	{
		get { return strLastRunTimeTick; }
		set { strLastRunTimeTick = value; }
	}
}

/// <summary>
/// Requests one page of scheduled run history, with a GUID, a search filter and a sort field on top
/// of CBaseGetAllRequest.
/// </summary>
[DataContract()]
public class WebflowGetAllScheduledRunHistorysJSONRequest : CBaseGetAllRequest
{
	string strGUID;
	DORLERIA.FortisBlue.DataContracts.WorkflowSearchFilter wsfFilter;
	string strSortField;
	int startRow;
	int pageSize;

	public WebflowGetAllScheduledRunHistorysJSONRequest()
	{
	}

	[DataMember()]
	public String GUID
	{
		get { return strGUID; }
		set { strGUID = value; }
	}

	/// <summary>
	/// Filter is null when omitted from the JSON; SortField is free text.
	/// </summary>
	[DataMember()]
	public DORLERIA.FortisBlue.DataContracts.WorkflowSearchFilter Filter
	{
		get { return wsfFilter; }
		set { wsfFilter = value; }
	}

	[DataMember()]
	public String SortField
	{
		get { return strSortField; }
		set { strSortField = value; }
	}

	/// <summary>
	/// StartRow and PageSize are ints that default to 0 when absent from the JSON. Nothing here
	/// rejects zero or negative values.
	/// </summary>
	[DataMember()]
	public int StartRow
	{
		get { return startRow; }
		set { startRow = value; }
	}

	[DataMember()]
	public int PageSize
	{
		get { return pageSize; }
		set { pageSize = value; }
	}
}

[DataContract()]
public class WebflowGetAllScheduledRunHistorysJSONResponse : CBaseResponse
{
	ScheduledRunHistory[] arrRunHistory;
	int count;

	public WebflowGetAllScheduledRunHistorysJSONResponse()
	{
	}

	[DataMember()]
	public ScheduledRunHistory[] RunHistory
	{
		get { return arrRunHistory; }
		set { arrRunHistory = value; }
	}

	/// <summary>
	/// Count is set independently of RunHistory. Nothing ties it to RunHistory.Length, so it can
	/// hold a total larger than the page returned.
	/// </summary>
	[DataMember()]
	public int Count
	{
		get { return count; }
		set { count = value; }
	}
}

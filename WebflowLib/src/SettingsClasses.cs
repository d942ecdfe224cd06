// The Webflow settings items. Each str field holds the setting of the same name (without
// "str") as Settings stores it.

/// <summary>
/// The name that keys each settings item.
/// </summary>
public class CBaseSetting
{
    /// <summary>
    /// Filled from the Name column, the key most kinds are stored and found by.
    /// </summary>
    public string strName;
}

/// <summary>
/// Settings fills these by name: field str&lt;X&gt; reads and writes column X, so renaming a field
/// detaches it from its stored value. Only public string fields, and bool fields named b&lt;X&gt;,
/// are set.
/// </summary>
public class GeneralSettings : CBaseSetting
{
    /// <summary>
    /// Every value is kept as text, flags and counts included.
    /// </summary>
    public string strAccountDomain;
    public string strAccountPass;
    public string strAccountType;
    public string strAccountUser;
    public string strAdminRoles;
    public string strLogPath;
    public string strSMTPPassword;
    public string strSMTPServer;
    public string strSMTPUseSSL;
    public string strSMTPUser;
    public string strSettingsVersion;
    public string strShowSouthPanelObjects;
    public string strTriggerEventHookObjects;
}

/// <summary>
/// Stored as the single row named "Service".
/// </summary>
public class ServiceSettings : CBaseSetting
{
    public string strAccountDomain;
    public string strAccountPass;
    public string strAccountType;
    public string strAccountUser;
    public string strAttachServiceLog;
    public string strEmailErrors;
    public string strEmailErrorsSMTPBCC;
    public string strEmailErrorsSMTPCC;
    public string strEmailErrorsSMTPFrom;
    public string strEmailErrorsSMTPTo;
    public string strFortisPassword;
    public string strFortisUser;
    public string strLogPath;
}

/// <summary>
/// Single reads, writes and deletes key users by strUserID. A list write through SetUserValue
/// stores every str field here, its key included.
/// </summary>
public class UserSettings : CBaseSetting
{
    public string strConfigured;
    public string strEmailAddress;
    public string strInEmail;
    public string strOOTO;
    public string strOOTOUserID;
    public string strOutEmail;
    public string strOOTOUser;
    /// <summary>
    /// Supplies the key when a list write matches by user ID; "" matches or adds a row with an
    /// empty ID.
    /// </summary>
    public string strUserID;
}

public class RoleSettings : CBaseSetting
{
    /// <summary>
    /// Has no column of its own: it is read from the OpenStep column and is true only when that
    /// text is "true" in any case. Settings never writes it back.
    /// </summary>
    public bool bOpenStep;
    public string strDescription;
    public string strOpenStep;
    public string strOpenStepName;
    public string strUsers;
}

public class ProcessSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    /// <summary>
    /// Held as text, like every count in these classes.
    /// </summary>
    public string strNumberOfSteps;
    public string strNumberOfWebShortcuts;
    public string strSteps;
    public string strWebShortcuts;
}

public class StepSettings : CBaseSetting
{
    public string strActionConditions;
    public string strActionRules;
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strHiddenFields;
    public string strQuery;
    public string strQueryDatabaseID;
    public string strQueryFieldRules;
    public string strQueryPageSize;
    public string strQueryPromptValues;
    public string strQuerySet;
    public string strQueryType;
    public string strQueryValidated;
    public string strRoles;
    public string strShowButtonsInQueryResults;
    public string strStartFolder;
    public string strSubFolders;
    public string strVisibleFields;
}

public class ScheduledProcessSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strEnabled;
    public string strLogRetentionDays;
    public string strNumberOfSteps;
    public string strSaveProcessLogs;
    public string strSchedules;
    public string strSteps;
}

public class ScheduledStepSettings : CBaseSetting
{
    public string strActionConditions;
    public string strActionRules;
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strQuery;
    public string strQueryDatabaseID;
    public string strQueryFieldRules;
    public string strQueryPromptValues;
    public string strQuerySet;
    public string strQueryType;
    public string strQueryValidated;
    public string strStartFolder;
    public string strSubFolders;
}

public class WebShortcutSettings : CBaseSetting
{
    public string strDescription;
    public string strRoles;
    public string strURL;
}

public class FormItSettings : CBaseSetting
{
    public string strDescription;
    public string strRoles;
    public string strURL;
}

public class CustomSQLSettings : CBaseSetting
{
    public string strDescription;
    public string strSQLAuthType;
    public string strSQLCustomConnectionString;
    public string strSQLDatabase;
    public string strSQLPassword;
    public string strSQLServer;
    public string strSQLStatement;
    public string strSQLUser;
}

public class EmailActionSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strEmailAttachments;
    public string strEmailAttachmentsFortis;
    public string strEmailBCC;
    public string strEmailBody;
    public string strEmailCC;
    public string strEmailFrom;
    public string strEmailSubject;
    public string strEmailTo;
}

public class FieldActionSettings : CBaseSetting
{
    /// <summary>
    /// Derived from the FieldGroup column the same way, true only for "true" in any case.
    /// </summary>
    public bool bFieldGroup;
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strField;
    public string strFieldGroup;
    public string strFieldGroupAction;
    public string strFieldGroupFields;
    public string strFieldGroupValues;
    public string strFieldID;
    public string strValue;
    public string strValueType;
}

public class FolderActionSettings : CBaseSetting
{
    public string strAdditionalFolderPath;
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strNewDatabaseID;
    public string strStartFolderID;
}

public class ProgramActionSettings : CBaseSetting
{
    public string strAccountDomain;
    public string strAccountPass;
    public string strAccountType;
    public string strAccountUser;
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strKillAfterWait;
    public string strProgramArguments;
    public string strProgramPath;
    public string strWaitForExit;
    public string strWaitForExitTimeout;
}

public class ScriptActionSettings : CBaseSetting
{
    public string strAccountDomain;
    public string strAccountPass;
    public string strAccountType;
    public string strAccountUser;
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strKillAfterWait;
    public string strScriptFileName;
    public string strScriptParameters;
    public string strScriptType;
    public string strWaitForExit;
    public string strWaitForExitTimeout;
}

public class SQLCommandActionSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strSQLAuthType;
    public string strSQLCustomConnectionString;
    public string strSQLDatabase;
    public string strSQLPassword;
    public string strSQLServer;
    public string strSQLStatement;
    public string strSQLUser;
}

public class SecurityPolicyChangeActionSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strSecurityPolicyID;
}

public class DocumentDeleteActionSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
}

public class DataExportActionSettings : CBaseSetting
{
    public string strAccountDomain;
    public string strAccountPass;
    public string strAccountType;
    public string strAccountUser;
    public string strDataFileMode;
    public string strDataFileName;
    public string strDataFilePath;
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strDocumentExportType;
    public string strDocumentFileName;
    public string strDocumentFilePath;
    public string strExportDocuments;
    public string strFormatDefinition;
}

public class StepExecuteActionSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strNoDocHandler;
    public string strProcessType;
    public string strQueryFieldRules;
    public string strQueryPromptValues;
    public string strQueryType;
    /// <summary>
    /// GetAllStepExecuteActions compares this against a step name, ignoring case, to find the
    /// actions for that step.
    /// </summary>
    public string strStepName;
}

public class DatabaseLookupActionSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strLookupField;
    public string strLookupFieldID;
    public string strMultipleRecords;
}

public class CaptureTemplateActionSettings : CBaseSetting
{
    public string strCaptureTemplateID;
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
}

public class ActionConditionSettings : CBaseSetting
{
    public string strConditionRules;
    public string strDescription;
    public string strFailedMessage;
    public string strPassedMessage;
    public string strQuery;
    public string strQueryDatabaseID;
    public string strQueryFieldRules;
    public string strQueryPromptValues;
    public string strQuerySet;
    public string strQueryType;
    public string strQueryValidated;
    public string strSendFailedMessage;
    public string strSendPassedMessage;
    public string strSourceDocType;
    public string strSourceDocTypeID;
    public string strStartFolder;
    public string strSubFolders;
    public string strTargetDocType;
    public string strTargetDocTypeID;
}

public class RequiredFieldConditionSettings : CBaseSetting
{
    public string strDescription;
    public string strDocType;
    public string strDocTypeID;
    public string strRequiredFields;
}

public class OOTOEmailSettings : CBaseSetting
{
    public string strDescription;
    public string strEmailBCC;
    public string strEmailBody;
    public string strEmailCC;
    public string strEmailFrom;
    public string strEmailSubject;
    public string strEmailTo;
}

/*
 * Defines the request and response messages for the global, email, field, folder, program, script
 * and SQL command action operations. Each class is marked [DataContract], so only its [DataMember]
 * properties are serialized, and its own fields are never written directly. Requests derive from
 * CBaseGetAllRequest, CBaseSaveRequest or CBaseDeleteRequest, and responses derive from
 * CBaseResponse. Members common to a kind of operation therefore come from those bases, and each
 * class adds only what one action type needs. No attribute sets a Name or Order, so the wire names
 * are the class and property names, and renaming either changes the contract. The classes hold no
 * logic: each property reads and writes one private field, and nothing is checked, converted or
 * defaulted.
 */
using System;
using System.Runtime.Serialization;
using System.Web.Util;
using WebflowServiceProxy;

#region General

/// <summary>
/// Request for the global action list, adding only Type to what CBaseGetAllRequest carries. Type is
/// passed through as an unparsed string.
/// </summary>
[DataContract]
public class WebflowGetAllGlobalActionsJSONRequest : CBaseGetAllRequest
{
    private string strType;

    public WebflowGetAllGlobalActionsJSONRequest()
    {
    }

    /// <summary>
    /// No member here is marked IsRequired. If an incoming payload omits Type, deserialization
    /// leaves the field at its default, null.
    /// </summary>
    [DataMember]
    public string Type
    {
        get
        {
            return strType;
        }
        set
        {
            strType = value;
        }
    }
}

/// <summary>
/// Returns the global actions as a jagged object array rather than typed settings objects. The
/// element types and meaning of each row are fixed only by the code that fills and reads it.
/// </summary>
[DataContract]
public class WebflowGetAllGlobalActionsJSONResponse : CBaseResponse
{
    private object[][] objGlobalActions;

    public WebflowGetAllGlobalActionsJSONResponse()
    {
    }

    /// <summary>
    /// Declared as object[][], so each element is written with its runtime type. An element whose
    /// type the serializer does not already know as a contract can make serialization fail unless
    /// that type is declared as a known type.
    /// </summary>
    [DataMember]
    public object[][] GlobalActions
    {
        get
        {
            return objGlobalActions;
        }
        set
        {
            objGlobalActions = value;
        }
    }
}

#endregion

#region Email

#region Get All

/// <summary>
/// Adds no members. Everything the email get-all call sends comes from CBaseGetAllRequest.
/// </summary>
[DataContract]
public class WebflowGetAllEmailActionsJSONRequest : CBaseGetAllRequest
{
    public WebflowGetAllEmailActionsJSONRequest()
    {
    }
}

/// <summary>
/// Returns the email actions as typed EmailActionSettings objects. That type must itself be
/// serializable for this response to be written.
/// </summary>
[DataContract]
public class WebflowGetAllEmailActionsJSONResponse : CBaseResponse
{
    private EmailActionSettings[] eaSettings;

    public WebflowGetAllEmailActionsJSONResponse()
    {
    }

    /// <summary>
    /// Stays null until an array is assigned. A null array and an empty array serialize
    /// differently, so code reading EASettings has to handle both.
    /// </summary>
    [DataMember]
    public EmailActionSettings[] EASettings
    {
        get
        {
            return eaSettings;
        }
        set
        {
            eaSettings = value;
        }
    }
}

#endregion

#region Save

/// <summary>
/// Save request for an email action. Every member is a plain string, so recipient lists, subject,
/// body and attachment lists reach the service exactly as sent, with no splitting or format checks
/// here.
/// </summary>
[DataContract]
public class WebflowSaveEmailActionJSONRequest : CBaseSaveRequest
{
    private string strEmailTo;
    private string strEmailFrom;
    private string strEmailCC;
    private string strEmailBCC;
    private string strEmailSubject;
    private string strEmailBody;
    private string strEmailAttachments;
    private string strEmailAttachmentsFortis;

    public WebflowSaveEmailActionJSONRequest()
    {
    }

    [DataMember]
    public string EmailTo
    {
        get
        {
            return strEmailTo;
        }
        set
        {
            strEmailTo = value;
        }
    }

    [DataMember]
    public string EmailFrom
    {
        get
        {
            return strEmailFrom;
        }
        set
        {
            strEmailFrom = value;
        }
    }

    [DataMember]
    public string EmailCC
    {
        get
        {
            return strEmailCC;
        }
        set
        {
            strEmailCC = value;
        }
    }

    [DataMember]
    public string EmailBCC
    {
        get
        {
            return strEmailBCC;
        }
        set
        {
            strEmailBCC = value;
        }
    }

    [DataMember]
    public string EmailSubject
    {
        get
        {
            return strEmailSubject;
        }
        set
        {
            strEmailSubject = value;
        }
    }

    [DataMember]
    public string EmailBody
    {
        get
        {
            return strEmailBody;
        }
        set
        {
            strEmailBody = value;
        }
    }

    [DataMember]
    public string EmailAttachments
    {
        get
        {
            return strEmailAttachments;
        }
        set
        {
            strEmailAttachments = value;
        }
    }

    /// <summary>
    /// Kept separate from EmailAttachments. A save can set either one, both or neither, and nothing
    /// in this class ties the two together.
    /// </summary>
    [DataMember]
    public string EmailAttachmentsFortis
    {
        get
        {
            return strEmailAttachmentsFortis;
        }
        set
        {
            strEmailAttachmentsFortis = value;
        }
    }
}

/// <summary>
/// Adds one flag to CBaseResponse. EmailActionExists stays false unless the code building the
/// response sets it, and it is also false when a payload being read omits it.
/// </summary>
[DataContract]
public class WebflowSaveEmailActionJSONResponse : CBaseResponse
{
    private bool bEmailActionExists;

    public WebflowSaveEmailActionJSONResponse()
    {
    }

    [DataMember]
    public bool EmailActionExists
    {
        get
        {
            return bEmailActionExists;
        }
        set
        {
            bEmailActionExists = value;
        }
    }
}

#endregion

#region Delete

/// <summary>
/// Has no members of its own. Whatever identifies the email action to delete comes from
/// CBaseDeleteRequest.
/// </summary>
[DataContract]
public class WebflowDeleteEmailActionJSONRequest : CBaseDeleteRequest
{
    public WebflowDeleteEmailActionJSONRequest()
    {
    }
}

/// <summary>
/// Adds nothing to CBaseResponse, so the caller learns the outcome only from the members the base
/// defines.
/// </summary>
[DataContract]
public class WebflowDeleteEmailActionJSONResponse : CBaseResponse
{
    public WebflowDeleteEmailActionJSONResponse()
    {
    }
}

#endregion

#endregion

#region Field

#region Get All

/// <summary>
/// Same shape as the other get-all requests: no members beyond CBaseGetAllRequest.
/// </summary>
[DataContract]
public class WebflowGetAllFieldActionsJSONRequest : CBaseGetAllRequest
{
    public WebflowGetAllFieldActionsJSONRequest()
    {
    }
}

/// <summary>
/// Besides the typed settings, returns field-group data as nested string arrays. Each of these
/// arrays is nested one level deeper than the member of the same name on the field save request.
/// </summary>
[DataContract]
public class WebflowGetAllFieldActionsJSONResponse : CBaseResponse
{
    private FieldActionSettings[] faSettings;
    private string[][] strFieldGroupFields;
    private string[][][] strFieldGroupValues;

    public WebflowGetAllFieldActionsJSONResponse()
    {
    }

    [DataMember]
    public FieldActionSettings[] FASettings
    {
        get
        {
            return faSettings;
        }
        set
        {
            faSettings = value;
        }
    }

    /// <summary>
    /// string[][]: each FieldGroupFields[i] is a whole string array, whereas the save request's
    /// FieldGroupFields is a single string[].
    /// </summary>
    [DataMember]
    public string[][] FieldGroupFields
    {
        get
        {
            return strFieldGroupFields;
        }
        set
        {
            strFieldGroupFields = value;
        }
    }

    /// <summary>
    /// A three-level jagged array. For example, FieldGroupValues[0][1][2] is the third string of
    /// the second inner array of the first outer entry. Any level may have its own length or be
    /// null.
    /// </summary>
    [DataMember]
    public string[][][] FieldGroupValues
    {
        get
        {
            return strFieldGroupValues;
        }
        set
        {
            strFieldGroupValues = value;
        }
    }
}
#endregion

#region Save

/// <summary>
/// Carries both a single-field part (ValueType, Field, FieldID, Value) and a field-group part
/// (FieldGroup, FieldGroupAction, FieldGroupFields, FieldGroupValues). Nothing here enforces which
/// part is filled, so both travel in every message, with unset strings and arrays as null.
/// </summary>
[DataContract]
public class WebflowSaveFieldActionJSONRequest : CBaseSaveRequest
{
    private string strValueType;
    private string strField;
    private string strFieldID;
    private string strValue;
    private bool bFieldGroup;
    private string strFieldGroupAction;
    private string[] fgfFieldGroupFields;
    private string[][] strFieldGroupValues;

    public WebflowSaveFieldActionJSONRequest()
    {
    }

    [DataMember]
    public string ValueType
    {
        get
        {
            return strValueType;
        }
        set
        {
            strValueType = value;
        }
    }

    [DataMember]
    public string Field
    {
        get
        {
            return strField;
        }
        set
        {
            strField = value;
        }
    }

    [DataMember]
    public string FieldID
    {
        get
        {
            return strFieldID;
        }
        set
        {
            strFieldID = value;
        }
    }

    [DataMember]
    public string Value
    {
        get
        {
            return strValue;
        }
        set
        {
            strValue = value;
        }
    }

    /// <summary>
    /// Because this is a bool, an unset value serializes as false and cannot be told apart from an
    /// explicit false.
    /// </summary>
    [DataMember]
    public bool FieldGroup
    {
        get
        {
            return bFieldGroup;
        }
        set
        {
            bFieldGroup = value;
        }
    }

    [DataMember]
    public string FieldGroupAction
    {
        get
        {
            return strFieldGroupAction;
        }
        set
        {
            strFieldGroupAction = value;
        }
    }

    /// <summary>
    /// A flat list here, whereas FieldGroupValues below is two levels deep.
    /// </summary>
    [DataMember]
    public string[] FieldGroupFields
    {
        get
        {
            return fgfFieldGroupFields;
        }
        set
        {
            fgfFieldGroupFields = value;
        }
    }

    /// <summary>
    /// Jagged, so uneven rows survive the wire. For example, [["a","b"],["c"]] holds two inner
    /// arrays of lengths 2 and 1.
    /// </summary>
    [DataMember]
    public string[][] FieldGroupValues
    {
        get
        {
            return strFieldGroupValues;
        }
        set
        {
            strFieldGroupValues = value;
        }
    }
}

/// <summary>
/// Follows the same pattern as the other Exists flags in this file: false by default and false
/// whenever the payload omits it.
/// </summary>
[DataContract]
public class WebflowSaveFieldActionJSONResponse : CBaseResponse
{
    private bool bFieldActionExists;

    public WebflowSaveFieldActionJSONResponse()
    {
    }

    [DataMember]
    public bool FieldActionExists
    {
        get
        {
            return bFieldActionExists;
        }
        set
        {
            bFieldActionExists = value;
        }
    }
}

#endregion

#region Delete

/// <summary>
/// No members of its own. The request relies entirely on CBaseDeleteRequest.
/// </summary>
[DataContract]
public class WebflowDeleteFieldActionJSONRequest : CBaseDeleteRequest
{
    public WebflowDeleteFieldActionJSONRequest()
    {
    }
}

[DataContract]
public class WebflowDeleteFieldActionJSONResponse : CBaseResponse
{
    public WebflowDeleteFieldActionJSONResponse()
    {
    }
}

#endregion
#endregion

#region Folder

#region Get All

/// <summary>
/// No members beyond CBaseGetAllRequest.
/// </summary>
[DataContract]
public class WebflowGetAllFolderActionsJSONRequest : CBaseGetAllRequest
{
    public WebflowGetAllFolderActionsJSONRequest()
    {
    }
}

/// <summary>
/// Uses the member name FASettings, the same name as the field-action response, but the element
/// type here is FolderActionSettings. The two responses are therefore not interchangeable on the
/// wire.
/// </summary>
[DataContract]
public class WebflowGetAllFolderActionsJSONResponse : CBaseResponse
{
    private FolderActionSettings[] faSettings;

    public WebflowGetAllFolderActionsJSONResponse()
    {
    }

    [DataMember]
    public FolderActionSettings[] FASettings
    {
        get
        {
            return faSettings;
        }
        set
        {
            faSettings = value;
        }
    }
}

#endregion

#region Save

/// <summary>
/// Folder save request. NewDatabaseID, StartFolderID and AdditionalFolderPath are all strings, so
/// the IDs and the path reach the service unparsed. A null means the member was absent or
/// explicitly null.
/// </summary>
[DataContract]
public class WebflowSaveFolderActionJSONRequest : CBaseSaveRequest
{
    private string strNewDatabaseID;
    private string strStartFolderID;
    private string strAdditionalFolderPath;

    public WebflowSaveFolderActionJSONRequest()
    {
    }

    [DataMember]
    public string NewDatabaseID
    {
        get
        {
            return strNewDatabaseID;
        }
        set
        {
            strNewDatabaseID = value;
        }
    }

    [DataMember]
    public string StartFolderID
    {
        get
        {
            return strStartFolderID;
        }
        set
        {
            strStartFolderID = value;
        }
    }

    [DataMember]
    public string AdditionalFolderPath
    {
        get
        {
            return strAdditionalFolderPath;
        }
        set
        {
            strAdditionalFolderPath = value;
        }
    }
}

/// <summary>
/// Same single-flag pattern as the other save responses: FolderActionExists is false unless set.
/// </summary>
[DataContract]
public class WebflowSaveFolderActionJSONResponse : CBaseResponse
{
    private bool bFolderActionExists;

    public WebflowSaveFolderActionJSONResponse()
    {
    }

    [DataMember]
    public bool FolderActionExists
    {
        get
        {
            return bFolderActionExists;
        }
        set
        {
            bFolderActionExists = value;
        }
    }
}

#endregion

#region Delete

/// <summary>
/// Adds nothing to CBaseDeleteRequest.
/// </summary>
[DataContract]
public class WebflowDeleteFolderActionJSONRequest : CBaseDeleteRequest
{
    public WebflowDeleteFolderActionJSONRequest()
    {
    }
}

[DataContract]
public class WebflowDeleteFolderActionJSONResponse : CBaseResponse
{
    public WebflowDeleteFolderActionJSONResponse()
    {
    }
}

#endregion

#endregion

#region Program

#region Get All

/// <summary>
/// No members beyond CBaseGetAllRequest.
/// </summary>
[DataContract]
public class WebflowGetAllProgramActionsJSONRequest : CBaseGetAllRequest
{
    public WebflowGetAllProgramActionsJSONRequest()
    {
    }
}

/// <summary>
/// Returns a DefaultUserAccount alongside the settings array. The two members are independent, so
/// either can be null while the other is set.
/// </summary>
[DataContract]
public class WebflowGetAllProgramActionsJSONResponse : CBaseResponse
{
    private ProgramActionSettings[] paSettings;
    private DefaultUserAccount duaDefaultAccount;

    public WebflowGetAllProgramActionsJSONResponse()
    {
    }

    [DataMember]
    public ProgramActionSettings[] PASettings
    {
        get
        {
            return paSettings;
        }
        set
        {
            paSettings = value;
        }
    }

    [DataMember]
    public DefaultUserAccount DefaultAccount
    {
        get
        {
            return duaDefaultAccount;
        }
        set
        {
            duaDefaultAccount = value;
        }
    }
}

#endregion

#region Save

/// <summary>
/// Program save request. The account type, user, password and domain travel as plain strings next
/// to the program path and arguments.
/// </summary>
[DataContract]
public class WebflowSaveProgramActionJSONRequest : CBaseSaveRequest
{
    private string strAccountType;
    private string strAccountUser;
    private string strAccountPass;
    private string strAccountDomain;
    private string strProgramPath;
    private string strProgramArguments;
    private string strWaitForExit;
    private string strWaitForExitTimeout;
    private string strKillAfterWait;

    public WebflowSaveProgramActionJSONRequest()
    {
    }

    [DataMember]
    public string AccountType
    {
        get
        {
            return strAccountType;
        }
        set
        {
            strAccountType = value;
        }
    }

    [DataMember]
    public string AccountUser
    {
        get
        {
            return strAccountUser;
        }
        set
        {
            strAccountUser = value;
        }
    }

    [DataMember]
    public string AccountPass
    {
        get
        {
            return strAccountPass;
        }
        set
        {
            strAccountPass = value;
        }
    }

    [DataMember]
    public string AccountDomain
    {
        get
        {
            return strAccountDomain;
        }
        set
        {
            strAccountDomain = value;
        }
    }

    [DataMember]
    public string ProgramPath
    {
        get
        {
            return strProgramPath;
        }
        set
        {
            strProgramPath = value;
        }
    }

    [DataMember]
    public string ProgramArguments
    {
        get
        {
            return strProgramArguments;
        }
        set
        {
            strProgramArguments = value;
        }
    }

    /// <summary>
    /// WaitForExit and the two members after it are strings, not bool or int. Any parsing into
    /// numbers or on/off values happens in the code that reads this object.
    /// </summary>
    [DataMember]
    public string WaitForExit
    {
        get
        {
            return strWaitForExit;
        }
        set
        {
            strWaitForExit = value;
        }
    }

    /// <summary>
    /// A timeout such as "30" arrives as text. An empty or non-numeric value is not rejected here.
    /// </summary>
    [DataMember]
    public string WaitForExitTimeout
    {
        get
        {
            return strWaitForExitTimeout;
        }
        set
        {
            strWaitForExitTimeout = value;
        }
    }

    /// <summary>
    /// Any text can be stored. What counts as "on" is decided by whichever code interprets it.
    /// </summary>
    [DataMember]
    public string KillAfterWait
    {
        get
        {
            return strKillAfterWait;
        }
        set
        {
            strKillAfterWait = value;
        }
    }
}

/// <summary>
/// ProgramActionExists is false unless the code building the response sets it.
/// </summary>
[DataContract]
public class WebflowSaveProgramActionJSONResponse : CBaseResponse
{
    private bool bProgramActionExists;

    public WebflowSaveProgramActionJSONResponse()
    {
    }

    [DataMember]
    public bool ProgramActionExists
    {
        get
        {
            return bProgramActionExists;
        }
        set
        {
            bProgramActionExists = value;
        }
    }
}

#endregion

#region Delete

/// <summary>
/// Adds nothing to CBaseDeleteRequest.
/// </summary>
[DataContract]
public class WebflowDeleteProgramActionJSONRequest : CBaseDeleteRequest
{
    public WebflowDeleteProgramActionJSONRequest()
    {
    }
}

[DataContract]
public class WebflowDeleteProgramActionJSONResponse : CBaseResponse
{
    public WebflowDeleteProgramActionJSONResponse()
    {
    }
}

#endregion

#endregion

#region Script

#region Get All

[DataContract]
public class WebflowGetAllScriptActionsJSONRequest : CBaseGetAllRequest
{
    public WebflowGetAllScriptActionsJSONRequest()
    {
    }
}

/// <summary>
/// Mirrors the program get-all response: a typed settings array plus an independent
/// DefaultUserAccount.
/// </summary>
[DataContract]
public class WebflowGetAllScriptActionsJSONResponse : CBaseResponse
{
    private ScriptActionSettings[] saSettings;
    private DefaultUserAccount duaDefaultAccount;

    public WebflowGetAllScriptActionsJSONResponse()
    {
    }

    [DataMember]
    public ScriptActionSettings[] SASettings
    {
        get
        {
            return saSettings;
        }
        set
        {
            saSettings = value;
        }
    }

    [DataMember]
    public DefaultUserAccount DefaultAccount
    {
        get
        {
            return duaDefaultAccount;
        }
        set
        {
            duaDefaultAccount = value;
        }
    }
}

#endregion

#region Save

/// <summary>
/// Has the same account and wait members as the program save request, with ScriptType,
/// ScriptFileName and ScriptParameters in place of the program path and arguments. The two classes
/// share no base beyond CBaseSaveRequest, so changing one of the shared members means editing both.
/// </summary>
[DataContract]
public class WebflowSaveScriptActionJSONRequest : CBaseSaveRequest
{
    private string strAccountType;
    private string strAccountUser;
    private string strAccountPass;
    private string strAccountDomain;
    private string strScriptType;
    private string strScriptFileName;
    private string strScriptParameters;
    private string strWaitForExit;
    private string strWaitForExitTimeout;
    private string strKillAfterWait;

    public WebflowSaveScriptActionJSONRequest()
    {
    }

    [DataMember]
    public string AccountType
    {
        get
        {
            return strAccountType;
        }
        set
        {
            strAccountType = value;
        }
    }

    [DataMember]
    public string AccountUser
    {
        get
        {
            return strAccountUser;
        }
        set
        {
            strAccountUser = value;
        }
    }

    [DataMember]
    public string AccountPass
    {
        get
        {
            return strAccountPass;
        }
        set
        {
            strAccountPass = value;
        }
    }

    [DataMember]
    public string AccountDomain
    {
        get
        {
            return strAccountDomain;
        }
        set
        {
            strAccountDomain = value;
        }
    }

    [DataMember]
    public string ScriptType
    {
        get
        {
            return strScriptType;
        }
        set
        {
            strScriptType = value;
        }
    }

    [DataMember]
    public string ScriptFileName
    {
        get
        {
            return strScriptFileName;
        }
        set
        {
            strScriptFileName = value;
        }
    }

    [DataMember]
    public string ScriptParameters
    {
        get
        {
            return strScriptParameters;
        }
        set
        {
            strScriptParameters = value;
        }
    }

    [DataMember]
    public string WaitForExit
    {
        get
        {
            return strWaitForExit;
        }
        set
        {
            strWaitForExit = value;
        }
    }

    [DataMember]
    public string WaitForExitTimeout
    {
        get
        {
            return strWaitForExitTimeout;
        }
        set
        {
            strWaitForExitTimeout = value;
        }
    }

    [DataMember]
    public string KillAfterWait
    {
        get
        {
            return strKillAfterWait;
        }
        set
        {
            strKillAfterWait = value;
        }
    }
}

/// <summary>
/// ScriptActionExists follows the same default-false rule as the other save responses.
/// </summary>
[DataContract]
public class WebflowSaveScriptActionJSONResponse : CBaseResponse
{
    private bool bScriptActionExists;

    public WebflowSaveScriptActionJSONResponse()
    {
    }

    [DataMember]
    public bool ScriptActionExists
    {
        get
        {
            return bScriptActionExists;
        }
        set
        {
            bScriptActionExists = value;
        }
    }
}

#endregion

#region Delete

/// <summary>
/// Adds nothing to CBaseDeleteRequest.
/// </summary>
[DataContract]
public class WebflowDeleteScriptActionJSONRequest : CBaseDeleteRequest
{
    public WebflowDeleteScriptActionJSONRequest()
    {
    }
}

[DataContract]
public class WebflowDeleteScriptActionJSONResponse : CBaseResponse
{
    public WebflowDeleteScriptActionJSONResponse()
    {
    }
}

#endregion
#endregion

#region SQL Command

#region Get All

/// <summary>
/// No members beyond CBaseGetAllRequest.
/// </summary>
[DataContract]
public class WebflowGetAllSQLCommandActionsJSONRequest : CBaseGetAllRequest
{
    public WebflowGetAllSQLCommandActionsJSONRequest()
    {
    }
}

/// <summary>
/// Returns SQL command actions as SQLCommandActionSettings under the wire name SQLSettings.
/// </summary>
[DataContract]
public class WebflowGetAllSQLCommandActionsJSONResponse : CBaseResponse
{
    private SQLCommandActionSettings[] sqlSettings;

    public WebflowGetAllSQLCommandActionsJSONResponse()
    {
    }

    [DataMember]
    public SQLCommandActionSettings[] SQLSettings
    {
        get
        {
            return sqlSettings;
        }
        set
        {
            sqlSettings = value;
        }
    }
}

#endregion
#endregion

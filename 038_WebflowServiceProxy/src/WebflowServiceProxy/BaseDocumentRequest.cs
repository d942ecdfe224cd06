/*
 * Defines the concrete request and response data contracts for the Webflow administration
 * operations, mostly as XxxJSONRequest and XxxJSONResponse pairs. Requests inherit a base that
 * supplies UserInfo, and for save and delete also Name and related fields; responses inherit
 * CBaseResponse for ResultInfo and add their results. Helper contracts such as LogObject,
 * LoggedInUser and FolderInfo appear as elements inside these payloads. Many collections are typed
 * as object arrays, so the contract fixes how deeply they nest but not what their entries contain.
 * The read-side responses often nest one or two array levels deeper than the matching save
 * requests.
 */
using System;

using System.Runtime.Serialization; //added for the fb

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using System.IO;
using System.ServiceModel.Description;
using System.Web;

using WTIFB = DORLERIA.FortisBlue;
using DORLERIA.FortisBlue.Util;

namespace WebflowServiceProxy
{
    /// <summary>
    /// Derives from no base, so unlike most requests it carries no UserInfo; its members serialize
    /// under the keys StrMessage, StrDetail and StrName, Str prefix included, because the property
    /// names become the keys.
    /// </summary>
    [DataContract]
    public class WebflowLogClientErrorJSONRequest
    {
        private string strMessage;
        private string strDetail;
        private string strName;

        [DataMember]
        public string StrMessage
        {
            get { return strMessage; }
            set { strMessage = value; }
        }

        [DataMember]
        public string StrDetail
        {
            get { return strDetail; }
            set { strDetail = value; }
        }

        [DataMember]
        public string StrName
        {
            get { return strName; }
            set { strName = value; }
        }

    }

    /// <summary>
    /// Adds nothing, so a serialized instance holds only the inherited ResultInfo.
    /// </summary>
    [DataContract]
    public class WebflowLogClientErrorJSONResponse : CBaseResponse
    {

    }
    /// <summary>
    /// An empty subclass: its whole payload is the inherited UserInfo. Being its own type gives the
    /// operation its own data contract name, which defaults to the class name.
    /// </summary>
    [DataContract]
    public class WebflowGetLoggedInUsersJSONRequest : CBaseAdministrationRequest
    {

    }

    [DataContract]
    public class WebflowGetLoggedInUsersJSONResponse : CBaseResponse
    {
        /// <summary>
        /// Each element is a LoggedInUser, which carries its own UserInfo inherited from
        /// CBaseDocumentRequest.
        /// </summary>
        private LoggedInUser[] liUsers;

        [DataMember]
        public LoggedInUser[] Users
        {
            get { return liUsers; }
            set { liUsers = value; }
        }

    }

    /// <summary>
    /// Although it inherits a request base, it is used here as an array element inside a response;
    /// each entry serializes UserInfo from the base first, then LastActive and WebflowStationType.
    /// </summary>
    [DataContract]
    public class LoggedInUser : CBaseDocumentRequest
    {
        private string strWebflowStationType;
        /// <summary>
        /// LastActive is a string, not a DateTime, so the contract imposes no date format and the
        /// text passes through as given.
        /// </summary>
        private string strLastActive;

        [DataMember]
        public string WebflowStationType
        {
            get { return strWebflowStationType; }
            set { strWebflowStationType = value; }
        }

        [DataMember]
        public string LastActive
        {
            get { return strLastActive; }
            set { strLastActive = value; }
        }

    }

    /// <summary>
    /// Embedded is a bool; if the key is missing from the incoming payload, it stays false, because
    /// deserialization leaves unset members at their defaults.
    /// </summary>
    [DataContract]
    public class WebflowAdminLoginJSONRequest : CBaseAdministrationRequest
    {
        private bool bEmbedded;

        [DataMember]
        public bool Embedded
        {
            get { return bEmbedded; }
            set { bEmbedded = value; }
        }

    }


    /// <summary>
    /// Declares its own UserInfo because CBaseResponse carries only ResultInfo; each of the four
    /// flags defaults to false unless it is set before the response is serialized.
    /// </summary>
    [DataContract]
    public class WebflowAdminLoginJSONResponse : CBaseResponse
    {
        private bool bUserWorkflowRegistered;
        private bool bScheduledWorkflowRegistered;
        private bool bDatabaseLookupRegistered;
        private bool bAdminUser;
        private DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo;

        [DataMember]
        public bool UserWorkflowRegistered
        {
            get { return bUserWorkflowRegistered; }
            set { bUserWorkflowRegistered = value; }
        }

        [DataMember]
        public bool ScheduledWorkflowRegistered
        {
            get { return bScheduledWorkflowRegistered; }
            set { bScheduledWorkflowRegistered = value; }
        }

        [DataMember]
        public bool DatabaseLookupRegistered
        {
            get { return bDatabaseLookupRegistered; }
            set { bDatabaseLookupRegistered = value; }
        }

        [DataMember]
        public bool AdminUser
        {
            get { return bAdminUser; }
            set { bAdminUser = value; }
        }

        [DataMember]
        public DORLERIA.FortisBlue.DataContracts.UserInfo UserInfo
        {
            get { return uiUserInfo; }
            set { uiUserInfo = value; }
        }

    }

    /// <summary>
    /// Like the other empty administration requests, it sends only the inherited UserInfo.
    /// </summary>
    [DataContract]
    public class WebflowGetGeneralJSONRequest : CBaseAdministrationRequest
    {

    }

    /// <summary>
    /// The read counterpart of WebflowSaveGeneralJSONRequest, but the shapes differ: EventHooks and
    /// SouthPanel are object[][] here and object[] in the save request, and ServerName,
    /// RegisteredOptions and Logs exist only here.
    /// </summary>
    [DataContract]
    public class WebflowGetGeneralJSONResponse : CBaseResponse
    {
        private GeneralSettings gsSettings;
        private string[] strarrAdminRoles;
        private string[] strarrRegisteredOptions;
        private string strServerName;
        private object[][] objEventHooks;
        private object[][] objSouthPanel;
        /// <summary>
        /// These entries use the same LogObject type as WebflowEmailLogsJSONRequest.Logs, so a
        /// client can send back the entries it received.
        /// </summary>
        private LogObject[] logarrayLogs;

        [DataMember]
        public GeneralSettings GSSettings
        {
            get { return gsSettings; }
            set { gsSettings = value; }
        }

        [DataMember]
        public string[] AdminRoles
        {
            get { return strarrAdminRoles; }
            set { strarrAdminRoles = value; }
        }

        [DataMember]
        public string[] RegisteredOptions
        {
            get { return strarrRegisteredOptions; }
            set { strarrRegisteredOptions = value; }
        }

        [DataMember]
        public string ServerName
        {
            get { return strServerName; }
            set { strServerName = value; }
        }

        [DataMember]
        public object[][] EventHooks
        {
            get { return objEventHooks; }
            set { objEventHooks = value; }
        }

        [DataMember]
        public object[][] SouthPanel
        {
            get { return objSouthPanel; }
            set { objSouthPanel = value; }
        }

        [DataMember]
        public LogObject[] Logs
        {
            get { return logarrayLogs; }
            set { logarrayLogs = value; }
        }

    }

    /// <summary>
    /// A plain record of three strings with no base class, so it carries no UserInfo; nothing
    /// checks that Path and FileName agree.
    /// </summary>
    [DataContract]
    public class LogObject
    {
        private string strPath;
        private string strFileName;
        private string strFriendlyName;

        [DataMember]
        public string Path
        {
            get { return strPath; }
            set { strPath = value; }
        }

        [DataMember]
        public string FileName
        {
            get { return strFileName; }
            set { strFileName = value; }
        }

        [DataMember]
        public string FriendlyName
        {
            get { return strFriendlyName; }
            set { strFriendlyName = value; }
        }

    }

    /// <summary>
    /// All account and SMTP settings are strings; SMTPUseSSL is text rather than a bool, so
    /// whatever reads it decides which values mean on or off.
    /// </summary>
    [DataContract]
    public class WebflowSaveGeneralJSONRequest : CBaseAdministrationRequest
    {
        private string strAccountType;
        private string strAccountUser;
        private string strAccountPass;
        private string strAccountDomain;
        private string strSMTPServer;
        private string strSMTPUser;
        private string strSMTPPassword;
        private string strSMTPUseSSL;
        private string[] strarrAdminRoles;
        /// <summary>
        /// Typed as object[], so the contract fixes no schema for a hook entry; the matching
        /// response field has one more array level.
        /// </summary>
        private object[] arrEventHooks;
        private object[] arrSouthPanel;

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
        public string SMTPServer
        {
            get { return strSMTPServer; }
            set { strSMTPServer = value; }
        }

        [DataMember]
        public string SMTPUser
        {
            get { return strSMTPUser; }
            set { strSMTPUser = value; }
        }

        [DataMember]
        public string SMTPPassword
        {
            get { return strSMTPPassword; }
            set { strSMTPPassword = value; }
        }

        [DataMember]
        public string SMTPUseSSL
        {
            get { return strSMTPUseSSL; }
            set { strSMTPUseSSL = value; }
        }

        [DataMember]
        public string[] AdminRoles
        {
            get { return strarrAdminRoles; }
            set { strarrAdminRoles = value; }
        }

        [DataMember]
        public object[] EventHooks
        {
            get { return arrEventHooks; }
            set { arrEventHooks = value; }
        }

        [DataMember]
        public object[] SouthPanel
        {
            get { return arrSouthPanel; }
            set { arrSouthPanel = value; }
        }

    }

    [DataContract]
    public class WebflowSaveGeneralJSONResponse : CBaseResponse
    {

    }

    [DataContract]
    public class WebflowUpgradeSettingsJSONRequest : CBaseAdministrationRequest
    {

    }

    /// <summary>
    /// Both flags default to false unless they are set, so a response built without touching them
    /// reports neither kind of settings as configured.
    /// </summary>
    [DataContract]
    public class WebflowUpgradeSettingsJSONResponse : CBaseResponse
    {
        private bool bGeneralSettingsConfigured;
        private bool bServiceSettingsConfigured;

        [DataMember]
        public bool GeneralSettingsConfigured
        {
            get { return bGeneralSettingsConfigured; }
            set { bGeneralSettingsConfigured = value; }
        }

        [DataMember]
        public bool ServiceSettingsConfigured
        {
            get { return bServiceSettingsConfigured; }
            set { bServiceSettingsConfigured = value; }
        }

    }

    /// <summary>
    /// Carries the same four account strings as WebflowSaveGeneralJSONRequest, plus
    /// MinimumAuthenticationGroupLevel, which is typed as AuthenticationLevel rather than a string.
    /// </summary>
    [DataContract]
    public class WebflowTestImpersonateJSONRequest : CBaseAdministrationRequest
    {
        private string strAccountType;
        private string strAccountUser;
        private string strAccountPass;
        private string strAccountDomain;
        private AuthenticationLevel enuMinimumAuthenticationGroupLevel;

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
        public AuthenticationLevel MinimumAuthenticationGroupLevel
        {
            get { return enuMinimumAuthenticationGroupLevel; }
            set { enuMinimumAuthenticationGroupLevel = value; }
        }

    }

    [DataContract]
    public class WebflowTestImpersonateJSONResponse : CBaseResponse
    {

    }

    /// <summary>
    /// To and From are plain strings with no format check here; Logs reuses LogObject, so entries
    /// from WebflowGetGeneralJSONResponse.Logs fit unchanged.
    /// </summary>
    [DataContract]
    public class WebflowEmailLogsJSONRequest : CBaseAdministrationRequest
    {
        private string strTo;
        private string strFrom;
        private LogObject[] logarrayLogs;

        [DataMember]
        public string To
        {
            get { return strTo; }
            set { strTo = value; }
        }

        [DataMember]
        public string From
        {
            get { return strFrom; }
            set { strFrom = value; }
        }

        [DataMember]
        public LogObject[] Logs
        {
            get { return logarrayLogs; }
            set { logarrayLogs = value; }
        }

    }

    /// <summary>
    /// Has no base class and so no UserInfo; it repeats the account fields of
    /// WebflowTestImpersonateJSONRequest as strings and adds AccountServer.
    /// </summary>
    [DataContract]
    public class DefaultUserAccount
    {
        private string strAccountType;
        private string strAccountUser;
        private string strAccountPass;
        private string strAccountDomain;
        private string strAccountServer;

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
        public string AccountServer
        {
            get { return strAccountServer; }
            set { strAccountServer = value; }
        }

    }

    [DataContract]
    public class WebflowEmailLogsJSONResponse : CBaseResponse
    {

    }

    [DataContract]
    public class WebflowGetAllProcessesJSONRequest : CBaseAdministrationRequest
    {

    }

    /// <summary>
    /// Steps and WebShortcuts here are object[][][], two array levels deeper than the string[]
    /// Steps and object[] WebShortcuts that WebflowSaveProcessJSONRequest takes for a single
    /// process.
    /// </summary>
    [DataContract]
    public class WebflowGetAllProcessesJSONResponse : CBaseResponse
    {
        private ProcessSettings[] psSettings;
        private object[][][] objSteps;
        private object[][][] objWebShortcuts;

        [DataMember]
        public ProcessSettings[] PSSettings
        {
            get { return psSettings; }
            set { psSettings = value; }
        }

        [DataMember]
        public object[][][] Steps
        {
            get { return objSteps; }
            set { objSteps = value; }
        }

        [DataMember]
        public object[][][] WebShortcuts
        {
            get { return objWebShortcuts; }
            set { objWebShortcuts = value; }
        }

    }

    /// <summary>
    /// Serialized member order is the base members first, then this class's, each group sorted by
    /// name: Action, Description, DocType, DocTypeDirty, DocTypeID, Name, UserInfo, then
    /// NumberOfSteps, NumberOfWebShortcuts, Steps, WebShortcuts.
    /// </summary>
    [DataContract]
    public class WebflowSaveProcessJSONRequest : CBaseSaveRequest
    {
        /// <summary>
        /// The counts are strings and nothing here ties them to the arrays; for example,
        /// NumberOfSteps "3" with a two-element Steps array passes through unchanged.
        /// </summary>
        private string strNumberOfSteps;
        private string strNumberOfWebShortcuts;
        private string[] strarrSteps;
        private object[] arrWebShortcuts;

        [DataMember]
        public string NumberOfSteps
        {
            get { return strNumberOfSteps; }
            set { strNumberOfSteps = value; }
        }

        [DataMember]
        public string NumberOfWebShortcuts
        {
            get { return strNumberOfWebShortcuts; }
            set { strNumberOfWebShortcuts = value; }
        }

        [DataMember]
        public string[] Steps
        {
            get { return strarrSteps; }
            set { strarrSteps = value; }
        }

        [DataMember]
        public object[] WebShortcuts
        {
            get { return arrWebShortcuts; }
            set { arrWebShortcuts = value; }
        }

    }

    /// <summary>
    /// ProcessExists defaults to false unless it is set, so a response built without setting it
    /// reports that no such process exists.
    /// </summary>
    [DataContract]
    public class WebflowSaveProcessJSONResponse : CBaseResponse
    {
        private bool bProcessExists;

        [DataMember]
        public bool ProcessExists
        {
            get { return bProcessExists; }
            set { bProcessExists = value; }
        }

    }

    /// <summary>
    /// Identifies the process to delete only by the inherited Name, alongside UserInfo.
    /// </summary>
    [DataContract]
    public class WebflowDeleteProcessJSONRequest : CBaseDeleteRequest
    {

    }

    [DataContract]
    public class WebflowDeleteProcessJSONResponse : CBaseResponse
    {

    }

    /// <summary>
    /// The only get-all request in this file that inherits CBaseGetAllRequest, so it alone sends a
    /// DocType; the process and web-shortcut get-all requests use CBaseAdministrationRequest and
    /// send no DocType.
    /// </summary>
    [DataContract]
    public class WebflowGetAllStepsJSONRequest : CBaseGetAllRequest
    {

    }

    /// <summary>
    /// Compared with WebflowSaveStepJSONRequest, StepBrowseLocations and Roles gain one array level
    /// (FolderInfo[] and string[] become FolderInfo[][] and string[][]), and each object-typed
    /// rule, action and field list gains two levels (object[] becomes object[][][]).
    /// </summary>
    [DataContract]
    public class WebflowGetAllStepsJSONResponse : CBaseResponse
    {
        private StepSettings[] stepSettings;
        private FolderInfo[][] arrStepBrowseLocations;
        private object[][][] objQueryFieldRules;
        private object[][][] objQueryPromptValues;
        private string[][] strarrRoles;
        private object[][][] objStepActions;
        private object[][][] objStepActionConditions;
        private object[][][] objVisibleFields;
        private object[][][] objHiddenFields;

        /// <summary>
        /// The serialized key is the property name SSSettings, not the field name stepSettings.
        /// </summary>
        [DataMember]
        public StepSettings[] SSSettings
        {
            get { return stepSettings; }
            set { stepSettings = value; }
        }

        [DataMember]
        public FolderInfo[][] StepBrowseLocations
        {
            get { return arrStepBrowseLocations; }
            set { arrStepBrowseLocations = value; }
        }

        [DataMember]
        public object[][][] QueryFieldRules
        {
            get { return objQueryFieldRules; }
            set { objQueryFieldRules = value; }
        }

        [DataMember]
        public object[][][] QueryPromptValues
        {
            get { return objQueryPromptValues; }
            set { objQueryPromptValues = value; }
        }

        [DataMember]
        public string[][] Roles
        {
            get { return strarrRoles; }
            set { strarrRoles = value; }
        }

        [DataMember]
        public object[][][] StepActions
        {
            get { return objStepActions; }
            set { objStepActions = value; }
        }

        [DataMember]
        public object[][][] StepActionConditions
        {
            get { return objStepActionConditions; }
            set { objStepActionConditions = value; }
        }

        [DataMember]
        public object[][][] VisibleFields
        {
            get { return objVisibleFields; }
            set { objVisibleFields = value; }
        }

        [DataMember]
        public object[][][] HiddenFields
        {
            get { return objHiddenFields; }
            set { objHiddenFields = value; }
        }

    }

    /// <summary>
    /// Several switches and sizes, namely QueryPageSize, SubFolders, QueryValidated and
    /// ShowButtonsInQueryResults, are strings rather than numbers or bools, so any parsing falls to
    /// the code that reads them.
    /// </summary>
    [DataContract]
    public class WebflowSaveStepJSONRequest : CBaseSaveRequest
    {
        private string strQueryType;
        private string strQueryPageSize;
        private object[] arrQueryFieldRules;
        /// <summary>
        /// StartFolders is a flat FolderInfo[], each entry pairing a FolderID with a DatabaseID.
        /// </summary>
        private FolderInfo[] fiStartFolders;
        private string strSubFolders;
        private string strQuerySet;
        private string strQuery;
        private string strQueryDatabaseID;
        private object[] arrQueryPromptValues;
        private string strQueryValidated;
        private string[] strarrRoles;
        private object[] arrStepActions;
        private object[] arrStepActionConditions;
        private string strShowButtonsInQueryResults;
        private object[] arrVisibleFields;
        private object[] arrHiddenFields;

        [DataMember]
        public string QueryType
        {
            get { return strQueryType; }
            set { strQueryType = value; }
        }

        [DataMember]
        public string QueryPageSize
        {
            get { return strQueryPageSize; }
            set { strQueryPageSize = value; }
        }

        [DataMember]
        public object[] QueryFieldRules
        {
            get { return arrQueryFieldRules; }
            set { arrQueryFieldRules = value; }
        }

        [DataMember]
        public FolderInfo[] StartFolders
        {
            get { return fiStartFolders; }
            set { fiStartFolders = value; }
        }

        [DataMember]
        public string SubFolders
        {
            get { return strSubFolders; }
            set { strSubFolders = value; }
        }

        [DataMember]
        public string QuerySet
        {
            get { return strQuerySet; }
            set { strQuerySet = value; }
        }

        [DataMember]
        public string Query
        {
            get { return strQuery; }
            set { strQuery = value; }
        }

        [DataMember]
        public string QueryDatabaseID
        {
            get { return strQueryDatabaseID; }
            set { strQueryDatabaseID = value; }
        }


        [DataMember]
        public object[] QueryPromptValues
        {
            get { return arrQueryPromptValues; }
            set { arrQueryPromptValues = value; }
        }

        [DataMember]
        public string QueryValidated
        {
            get { return strQueryValidated; }
            set { strQueryValidated = value; }
        }

        [DataMember]
        public string[] Roles
        {
            get { return strarrRoles; }
            set { strarrRoles = value; }
        }

        [DataMember]
        public object[] StepActions
        {
            get { return arrStepActions; }
            set { arrStepActions = value; }
        }

        [DataMember]
        public object[] StepActionConditions
        {
            get { return arrStepActionConditions; }
            set { arrStepActionConditions = value; }
        }

        [DataMember]
        public string ShowButtonsInQueryResults
        {
            get { return strShowButtonsInQueryResults; }
            set { strShowButtonsInQueryResults = value; }
        }

        [DataMember]
        public object[] VisibleFields
        {
            get { return arrVisibleFields; }
            set { arrVisibleFields = value; }
        }

        [DataMember]
        public object[] HiddenFields
        {
            get { return arrHiddenFields; }
            set { arrHiddenFields = value; }
        }

    }

    /// <summary>
    /// StepExists defaults to false unless it is set, so a response built without setting it
    /// reports that no such step exists.
    /// </summary>
    [DataContract]
    public class WebflowSaveStepJSONResponse : CBaseResponse
    {
        private bool bStepExists;

        [DataMember]
        public bool StepExists
        {
            get { return bStepExists; }
            set { bStepExists = value; }
        }

    }

    /// <summary>
    /// Identifies the step to delete only by the inherited Name, alongside UserInfo.
    /// </summary>
    [DataContract]
    public class WebflowDeleteStepJSONRequest : CBaseDeleteRequest
    {

    }

    [DataContract]
    public class WebflowDeleteStepJSONResponse : CBaseResponse
    {

    }

    /// <summary>
    /// Derives from no base, so it carries no UserInfo; its only input is the DateMask string.
    /// </summary>
    [DataContract]
    public class WebflowTestDateJSONRequest
    {
        private string strDateMask;

        [DataMember]
        public string DateMask
        {
            get { return strDateMask; }
            set { strDateMask = value; }
        }

    }

    /// <summary>
    /// Both results are strings, so the contract imposes no date format on DateComputed.
    /// </summary>
    [DataContract]
    public class WebflowTestDateJSONResponse : CBaseResponse
    {
        private string strDateComputed;
        private string strDateDetails;

        [DataMember]
        public string DateComputed
        {
            get { return strDateComputed; }
            set { strDateComputed = value; }
        }

        [DataMember]
        public string DateDetails
        {
            get { return strDateDetails; }
            set { strDateDetails = value; }
        }

    }

    /// <summary>
    /// Pairs two string identifiers; used flat in WebflowSaveStepJSONRequest.StartFolders and
    /// nested in WebflowGetAllStepsJSONResponse.StepBrowseLocations.
    /// </summary>
    [DataContract]
    public class FolderInfo
    {
        private string strFolderID;
        private string strDatabaseID;

        public FolderInfo()
        {
            //Required for deserialization
        }

        /// <summary>
        /// The parameters share the property names, so this. is needed; without it, FolderID =
        /// FolderID would assign the parameter to itself and leave the field null.
        /// </summary>
        public FolderInfo(string FolderID, string DatabaseID)
        {
            this.FolderID = FolderID;
            this.DatabaseID = DatabaseID;
        }

        [DataMember]
        public string FolderID
        {
            get { return strFolderID; }
            set { strFolderID = value; }
        }

        [DataMember]
        public string DatabaseID
        {
            get { return strDatabaseID; }
            set { strDatabaseID = value; }
        }

    }

    /// <summary>
    /// Inherits CBaseAdministrationRequest rather than CBaseGetAllRequest, so it sends only
    /// UserInfo and no DocType.
    /// </summary>
    [DataContract]
    public class WebflowGetAllWebShortcutsJSONRequest : CBaseAdministrationRequest
    {

    }

    [DataContract]
    public class WebflowGetAllWebShortcutsJSONResponse : CBaseResponse
    {
        private WebShortcutSettings[] wsSettings;
        /// <summary>
        /// Roles is string[][], one string[] per inner array, while WSSettings is a flat array;
        /// nothing here ties their lengths together.
        /// </summary>
        private string[][] strarrRoles;

        [DataMember]
        public WebShortcutSettings[] WSSettings
        {
            get { return wsSettings; }
            set { wsSettings = value; }
        }

        [DataMember]
        public string[][] Roles
        {
            get { return strarrRoles; }
            set { strarrRoles = value; }
        }

    }
}

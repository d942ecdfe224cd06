/*
 * Logs a user into the workflow web front end and returns what that user may work with. The caller
 * is authenticated either by user name and password or by an existing authentication token, and
 * the licence is checked for workflow features. For a user who is configured, the result lists the
 * processes, steps, web shortcuts and databases the user can open. Data passes through a chain of
 * private builders: roles come from role membership, OOTO coverage and delegation; steps,
 * shortcuts and FormIt objects come from those roles; processes come from those objects; and
 * open-step names come from processes and roles. Each private builder catches and logs its own
 * exceptions and returns whatever it had built so far, while the login method turns any exception
 * into result code -5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    #region WebflowWebLoginJSON
        /// <summary>
        /// Works through authentication, licence check, user settings check, UI build, active-user
        /// registration and database listing in that order, and each stage runs only if the one
        /// before it succeeded. Failures are reported through ResultInfo rather than thrown: "0"
        /// means success, "1" means a configuration, user or licence problem with localized text,
        /// and "-5" means an exception was caught.
        /// </summary>
        public WebflowWebLoginJSONResponse WebflowWebLoginJSON(WebflowWebLoginJSONRequest request)
        {
            WebflowWebLoginJSONResponse response = new WebflowWebLoginJSONResponse();
            // ResultInfo and UserInfo are created up front, so the failure branches and the catch
            // block can write ResultInfo fields even when authentication never ran.
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            response.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();

            // These loop counters are shared by every loop below, so each loop must set its own
            // starting value.
            int i, j, k;

            try
            {
                #region Variable Initialization

                Settings objSettings = new Settings();
                GeneralSettings objGeneralSettings = objSettings.GetGeneral();
                UserSettings objUserSettings = new UserSettings();
                // Holds the user ID whose roles are built later; on the token path this can be a
                // snapshot user rather than the caller.
                string strUserID = "";
                DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest authUserRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse authUserResponse = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse();

                #endregion

                #region Authenticate User
                // An empty token selects a credential login; any other token value is passed on
                // for token-based authentication.
                if (request.UserInfo.AuthenticationToken.Length == 0)
                {
                    authUserRequest.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
                    authUserRequest.UserInfo.UserName = request.UserInfo.UserName;
                    authUserRequest.UserInfo.Password = request.UserInfo.Password;
                    // Only a null ProductID gets the default product name; an empty string is
                    // passed through unchanged.
                    if (request.UserInfo.ProductID == null)
                    {
                        authUserRequest.UserInfo.ProductID = "Workflow User";
                    }
                    else
                    {
                        authUserRequest.UserInfo.ProductID = request.UserInfo.ProductID;
                    }
                    authUserRequest.UserInfo.IPAddress = request.UserInfo.IPAddress;
                    authUserResponse = AuthenticateUserJSONProxy(authUserRequest);

                    response.ResultInfo = FBConvertResultInfo(authUserResponse.ResultInfo);
                    response.UserInfo = authUserResponse.UserInfo;
                    // The numeric UserID is turned into a string because the settings lookups and
                    // role lists compare user IDs as strings.
                    strUserID = authUserResponse.UserInfo.UserID.ToString();
                }
                else
                {
                    // The token path uses its own request and response objects and then copies the
                    // result into authUserResponse, so the code after this block reads
                    // authUserResponse the same way for both paths.
                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest authUserRequest2 = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse authUserResponse2 = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse();
                    authUserRequest2.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
                    authUserRequest2.UserInfo.AuthenticationToken = request.UserInfo.AuthenticationToken;
                    authUserRequest2.UserInfo.UserName = request.UserInfo.UserName;
                    authUserRequest2.UserInfo.Password = request.UserInfo.Password;
                    if (request.UserInfo.ProductID == null)
                    {
                        authUserRequest2.UserInfo.ProductID = "Workflow User";
                    }
                    else
                    {
                        authUserRequest2.UserInfo.ProductID = request.UserInfo.ProductID;
                    }
                    authUserRequest2.UserInfo.IPAddress = request.UserInfo.IPAddress;
                    authUserResponse2 = AuthenticateUserJSONProxy(authUserRequest2);

                    response.ResultInfo = FBConvertResultInfo(authUserResponse2.ResultInfo);
                    response.UserInfo = authUserResponse2.UserInfo;

                    authUserResponse.ResultInfo = authUserResponse2.ResultInfo;
                    authUserResponse.UserInfo = authUserResponse2.UserInfo;

                    DORLERIA.FortisBlue.DataContracts.ResultInfo snapshotResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
                    // With no SnapshotUserID the caller's own ID is used. With one, roles are
                    // built for that user, but only when the admin check passes; otherwise the
                    // ResultInfo written by that check through the ref parameter replaces the
                    // authentication result, and the result code test below decides based on that
                    // replacement.
                    if (request.SnapshotUserID == null)
                    {
                        strUserID = authUserResponse.UserInfo.UserID.ToString();
                    }
                    else if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref snapshotResultInfo, true))
                    {
                        strUserID = request.SnapshotUserID;
                    }
                    else
                    {
                        authUserResponse.ResultInfo = snapshotResultInfo;
                    }
                }

                #endregion

                // A result code of "0" is the only value treated as successful authentication;
                // every other code falls to the final else branch, which returns the
                // authentication result as it is.
                if (authUserResponse.ResultInfo.ResultCode == "0")
                {
                    #region Check Product Registration

                    DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest liReq = new DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest();
                    // The licence request carries the user info returned by authentication,
                    // converted to the form that request expects.
                    liReq.UserInfo = FBConvertUserInfo(response.UserInfo);
                    DORLERIA.FortisBlue.DataContracts.LicenseInfoGetResponse liResp = LicenceInfoGetJSONProxy(liReq);
                    if (liResp.ResultInfo.ResultCode == "0")
                    {
                        // Either workflow licence flag is enough to mark the login as registered.
                        if (liResp.Info.HasWorkflow || liResp.Info.HasUserWorkflow)
                        {
                            response.Registered = true;

                        #region Exchange Settings & Build Response Message

                            // The user must exist in the workflow user settings, looked up by ID,
                            // and have strConfigured equal to "yes" in any letter case; otherwise
                            // code "1" is returned with the matching localized message.
                            if (objSettings.UserExists(strUserID, Settings.SearchType.ID))
                            {
                                objUserSettings = objSettings.GetUser(strUserID);

                                if (objUserSettings.strConfigured.ToLower() == "yes")
                                {
                                    response.WorkflowUser = true;

                                    #region Start Login Process

                                    // The four builders must run in this order because each one
                                    // takes the output of the one before: roles, then accessible
                                    // objects per role, then processes holding those objects, and
                                    // finally open-step names from processes and roles.
                                    ArrayList arlsAuthUsersRoles = BuildUsersRoleList(strUserID, authUserResponse.UserInfo);
                                    ArrayList arlsAuthUsersObjects = BuildUsersStepList(arlsAuthUsersRoles, response.UserInfo);
                                    ArrayList arlsAuthUsersProcesses = BuildUsersProcessList(arlsAuthUsersObjects);
                                    String[] openSteps = BuildOpenStepsList(arlsAuthUsersProcesses, arlsAuthUsersRoles);

                                    #endregion

                                    #region Build TriggerEventHooks Object

                                    object[][] arrObjTriggerEventHooks;

                                    // The setting is a list of entries separated by "*&*", each
                                    // holding fields separated by "*|*". For example,
                                    // "A*|*B*&*C*|*D" gives two rows, [A, B] and [C, D]. Each
                                    // entry must have at least two fields; a shorter entry throws,
                                    // and the catch below turns that into result code -5.
                                    if (objGeneralSettings.strTriggerEventHookObjects.Length > 0)
                                    {
                                        string[] strObjTriggerEventHooks;
                                        string[] strObjTriggerEventHookFields;

                                        strObjTriggerEventHooks = objGeneralSettings.strTriggerEventHookObjects.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                        arrObjTriggerEventHooks = new object[strObjTriggerEventHooks.Length][];

                                        for (i = 0; i <= strObjTriggerEventHooks.Length - 1; i++)
                                        {
                                            strObjTriggerEventHookFields = strObjTriggerEventHooks[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                            // Each row is sized to the number of fields in its
                                            // entry, but only the first two fields are copied, so
                                            // any extra slots stay null.
                                            arrObjTriggerEventHooks[i] = new object[strObjTriggerEventHookFields.Length];
                                            arrObjTriggerEventHooks[i][0] = strObjTriggerEventHookFields[0];
                                            arrObjTriggerEventHooks[i][1] = strObjTriggerEventHookFields[1];
                                        }
                                    }
                                    else
                                    {
                                        // Empty Jagged Array
                                        arrObjTriggerEventHooks = new object[0][];
                                    }
                                    #endregion

                                    #region Build ShowSouthPanel Object

                                    object[][] arrObjShowSouthPanel;

                                    // Same format as the trigger hook setting, but every entry
                                    // here must have at least three fields; for example,
                                    // "X*|*Y*|*Z" becomes the single row [X, Y, Z].
                                    if (objGeneralSettings.strShowSouthPanelObjects.Length > 0)
                                    {
                                        string[] strObjShowSouthPanel;
                                        string[] strObjShowSouthPanelFields;

                                        strObjShowSouthPanel = objGeneralSettings.strShowSouthPanelObjects.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                        arrObjShowSouthPanel = new object[strObjShowSouthPanel.Length][];

                                        for (i = 0; i <= strObjShowSouthPanel.Length - 1; i++)
                                        {
                                            strObjShowSouthPanelFields = strObjShowSouthPanel[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                            arrObjShowSouthPanel[i] = new object[strObjShowSouthPanelFields.Length];
                                            arrObjShowSouthPanel[i][0] = strObjShowSouthPanelFields[0];
                                            arrObjShowSouthPanel[i][1] = strObjShowSouthPanelFields[1];
                                            arrObjShowSouthPanel[i][2] = strObjShowSouthPanelFields[2];
                                        }
                                    }
                                    else
                                    {
                                        // Empty Jagged Array
                                        arrObjShowSouthPanel = new object[0][];
                                    }
                                    #endregion

                                    #region Build User UI

                                    ProcessSettings psProcessSettings = new ProcessSettings();
                                    LoginProcess lpLoginProcess;
                                    UserProcess upUserProcess;
                                    LoginWebflowObject lwoLoginWebflowObject;
                                    UserStep usUserStep;
                                    UserWebShortcut uwsUserWebShortcut;

                                    // One slot per accessible process, in the order
                                    // BuildUsersProcessList returned them.
                                    response.AllUserProcesses = new UserProcess[arlsAuthUsersProcesses.Count];
                                    response.IsUserOOTO = objUserSettings.strOOTO;
                                    // The two date prompts are worked out from the OOTO email
                                    // texts stored under the user's out and in email settings.
                                    response.OOTOOutDatePrompt = OOTOEmailHasDate(objSettings.GetEmailOOTO(objUserSettings.strOutEmail));
                                    response.OOTOInDatePrompt = OOTOEmailHasDate(objSettings.GetEmailOOTO(objUserSettings.strInEmail));
                                    response.OpenStepNames = openSteps;

                                    for (i = 0; i <= arlsAuthUsersProcesses.Count - 1; i++)
                                    {
                                        lpLoginProcess = new LoginProcess();
                                        lpLoginProcess = (LoginProcess)arlsAuthUsersProcesses[i];

                                        upUserProcess = new UserProcess();
                                        upUserProcess.ProcessName = lpLoginProcess.psProcess.strName;
                                        upUserProcess.ProcessDescription = lpLoginProcess.psProcess.strDescription;
                                        upUserProcess.DocType = lpLoginProcess.psProcess.strDocType;
                                        upUserProcess.DocTypeID = lpLoginProcess.psProcess.strDocTypeID;
                                        // The array sizes come from the counters
                                        // BuildUsersProcessList kept while adding objects. Step
                                        // objects increment the step counter, and Internet and
                                        // FormIt objects increment the shortcut counter, which
                                        // matches the split below where every non-Step object goes
                                        // to WebShortcuts.
                                        upUserProcess.Steps = new UserStep[lpLoginProcess.iNumberOfMemberStepsInProcess];
                                        upUserProcess.WebShortcuts = new UserWebShortcut[lpLoginProcess.iNumberOfMemberWebShortcutsAndFormsInProcess];

                                        for (j = 0; j <= lpLoginProcess.alWebflowObjects.Count - 1; j++)
                                        {
                                            lwoLoginWebflowObject = (LoginWebflowObject)lpLoginProcess.alWebflowObjects[j];
                                            if (lwoLoginWebflowObject.strObjectType == "Step")
                                            {
                                                usUserStep = BuildStepObject((StepSettings)lwoLoginWebflowObject.objObject, lwoLoginWebflowObject.lRole, arrObjTriggerEventHooks, arrObjShowSouthPanel);
                                                // The new step goes into the first empty slot.
                                                // Because the array holds exactly as many slots as
                                                // the process has step objects, every step gets a
                                                // slot and objects keep their process order.
                                                for (k = 0; k <= upUserProcess.Steps.Length - 1; k++)
                                                {
                                                    if (upUserProcess.Steps[k] == null)
                                                    {
                                                        upUserProcess.Steps[k] = usUserStep;
                                                        break;
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Internet and FormIt objects are both built through
                                                // the web shortcut builder, which receives the whole
                                                // wrapper object rather than just its settings.
                                                uwsUserWebShortcut = BuildWebShortcutObject(lwoLoginWebflowObject, lwoLoginWebflowObject.lRole, arrObjTriggerEventHooks, arrObjShowSouthPanel);
                                                for (k = 0; k <= upUserProcess.WebShortcuts.Length - 1; k++)
                                                {
                                                    if (upUserProcess.WebShortcuts[k] == null)
                                                    {
                                                        upUserProcess.WebShortcuts[k] = uwsUserWebShortcut;
                                                        break;
                                                    }
                                                }

                                            }
                                        }

                                        response.AllUserProcesses[i] = upUserProcess;
                                    }

                                    #endregion

                                    #region Add User to Active Users

                                    // The user is added to the active users only when the UserInfo
                                    // returned by authentication carries an empty authentication
                                    // token.
                                    if (response.UserInfo.AuthenticationToken.Length == 0)
                                    {
                                        AddActiveUser(authUserResponse.UserInfo, "Webflow User Station");
                                    }

                                    #endregion

                                    #region Get Database List

                                    DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest databaseRequest = new DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest();
                                    databaseRequest.UserInfo = authUserResponse.UserInfo;
                                    // The database list and the inbox list are both requested with
                                    // the authenticated user info.
                                    DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond databaseResponse = DatabaseGetListJSONProxy(databaseRequest);

                                    // Get the ID of the Inbox.
                                    DORLERIA.FortisBlue.DataContracts.InboxesGetListRequest inboxRequest = new DORLERIA.FortisBlue.DataContracts.InboxesGetListRequest();
                                    inboxRequest.UserInfo = authUserResponse.UserInfo;
                                    DORLERIA.FortisBlue.DataContracts.InboxesGetListResponse inboxResponse = InboxGetListJSONProxy(inboxRequest);

                                    // Build the final list with our "virtual" database object.
                                    response.Databases = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo[1];
                                    response.Databases[0] = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo();
                                    response.Databases[0].Name = "Inboxes";
                                    response.Databases[0].ID = inboxResponse.DatabaseId;
                                    response.Databases = response.Databases.Concat(databaseResponse.Databases).ToArray();

                                    #endregion
                                }
                                else
                                {
                                    response.WorkflowUser = false;
                                    response.ResultInfo.ResultCode = "1";
                                    // Text for both fields is looked up by key, so the caller gets
                                    // localized wording with code "1".
                                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcConfigUserDetail");
                                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcConfigUserMsg");
                                }
                            }
                            else
                            {
                                response.ResultInfo.ResultCode = "1";
                                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcEnterValidUserDetail");
                                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcEnterValidUserMsg");
                            }
                        #endregion
                        }
                        else
                        {
                            // An embedded caller is not logged out here. In that case ResultInfo
                            // keeps the successful authentication result and Registered is not set
                            // in this branch.
                            if (request.Embedded == false)
                            {
                                #region Force Logout

                                // A non-embedded session without a workflow licence is logged out
                                // using the authenticated user info, and the login is then
                                // reported as not registered.
                                DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest logoutRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                                logoutRequest.UserInfo = authUserResponse.UserInfo;
                                LogoutUserJSONProxy(logoutRequest);
                                response.Registered = false;
                                response.ResultInfo.ResultCode = "1";
                                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcNotRegisteredDetail");
                                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcNotRegisteredMsg");

                                #endregion
                            }
                        }
                    }
                    else
                    {
                        // Same forced logout as above, but triggered by a failed licence lookup
                        // rather than by missing workflow flags.
                        if (request.Embedded == false)
                        {
                            #region Force Logout

                            DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest logoutLicenseReq = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                            logoutLicenseReq.UserInfo = authUserResponse.UserInfo;
                            LogoutUserJSONProxy(logoutLicenseReq);
                            response.Registered = false;
                            response.ResultInfo.ResultCode = "1";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcLicenseErrorDetail");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcLicenseErrorMsg");

                            #endregion
                        }
                    }

                    #endregion
                }
                else
                {
                    // When authentication fails, its own result and user info are returned after
                    // conversion, and no licence or settings work is done.
                    response.Registered = false;
                    response.ResultInfo = FBConvertResultInfo(authUserResponse.ResultInfo);
                    response.UserInfo = authUserResponse.UserInfo;
                }
            }
            catch (Exception e)
            {
                DebugOut objDebug = new DebugOut();

                objDebug.LogError("WebflowWebLoginJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                objDebug.LogError(" " + e.Source, "Webflow");
                objDebug.LogError(" " + e.StackTrace, "Webflow");
                objDebug.LogError("---------------------------------------------------------------------", "Webflow");

                // The exception's stack trace goes into ResultDetail and its message into
                // ResultMessage, so the client sees the raw error text with code -5.
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = e.StackTrace;
                response.ResultInfo.ResultMessage = e.Message;
            }

            return response;
        }

        /// <summary>
        /// Builds the LoginRole list for one user by checking every role in settings in three
        /// passes, and stops at the first pass that matches. Each entry in a role's strUsers has
        /// the form "memberID*|*holderID", with entries separated by "*&amp;*". A role matches when
        /// the user is a member, when the user holds the role for an OOTO member, or when a
        /// delegate found by BuildUserDelegateList is linked to the role. On an exception the roles
        /// collected so far are returned.
        /// </summary>
        private ArrayList BuildUsersRoleList(string strUserID, DORLERIA.FortisBlue.DataContracts.UserInfo ui)
        {
            int i, j, k;

            ArrayList tmpALRoles = new ArrayList();

            try
            {
                Settings objSettings = new Settings();

                string strHoldersUserID = "";

                // The user and group list sorted by user ID is fetched once and reused for every
                // display-name lookup below.
                ArrayList bluUsersAndGroups = GetSortedBlueUsersAndGroups(FBConvertUserInfo(ui), SortType.UserID);

                ArrayList alDelegates = new ArrayList();
                // Delegates are the users whose OOTO coverage leads, directly or through a chain,
                // to this user.
                BuildUserDelegateList(strUserID, ref alDelegates);

                ArrayList alRoles = objSettings.GetAllRoles();

                bool blnFoundMatch = false;

                for (i = 0; i <= alRoles.Count - 1; i++)
                {
                    // The match flag is reset for each role, so each role is judged on its own and
                    // is added at most once.
                    blnFoundMatch = false;

                    RoleSettings roleSettings = (RoleSettings)alRoles[i];

                    // A role with an empty user list is skipped entirely.
                    if (roleSettings.strUsers.Length > 0)
                    {
                        string[] strUsers = roleSettings.strUsers.Split(new string[] { "*&*" }, StringSplitOptions.None);

                        for (j = 0; j <= strUsers.Length - 1; j++)
                        {
                            string[] strIndvUser = strUsers[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
                            // First pass: the user appears as a member (field 0). The holder in
                            // field 1 becomes the out-of-office user, and both inheritedFrom and
                            // user name the user themselves.
                            if (strIndvUser[0] == strUserID)
                            {
                                strHoldersUserID = strIndvUser[1];
                                blnFoundMatch = true;
                                break;
                            }
                        }

                        if (blnFoundMatch == true)
                        {
                            LoginRole role = new LoginRole();
                            role.bInherited = false;
                            role.strRoleName = roleSettings.strName;
                            role.strRoleDescription = roleSettings.strDescription;
                            role.strInheritedFrom = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, strUserID, SortType.UserID);
                            role.strUser = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, strUserID, SortType.UserID);
                            role.strUserID = strUserID;
                            role.strUserEmail = objSettings.GetUser(strUserID).strEmailAddress;
                            role.strOutOfTheOfficeUser = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, strHoldersUserID, SortType.UserID);
                            role.strOutOfTheOfficeUserID = strHoldersUserID;
                            role.strOutOfTheOfficeUserEmail = objSettings.GetUser(strHoldersUserID).strEmailAddress;
                            role.bOpenStep = roleSettings.bOpenStep;
                            role.strOpenStepName = roleSettings.strOpenStepName;
                            tmpALRoles.Add(role);
                        }

                        if (blnFoundMatch == false)
                        {
                            // Check for OOTO from base user
                            string userOutingID = "";
                            for (j = 0; j <= strUsers.Length - 1; j++)
                            {
                                string[] strIndvUser = strUsers[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                // Second pass: the user appears as the holder (field 1) for a
                                // member whose OOTO and configured flags are both "yes". The role
                                // is then marked inherited from that member, and the out-of-office
                                // user is this user.
                                if (strIndvUser[1] == strUserID) // YES: Found self as the Out of the Office User, not the Current User's ID
                                {
                                    UserSettings userSettings = objSettings.GetUser(strIndvUser[0]);
                                    if (userSettings.strOOTO.ToLower() == "yes" && userSettings.strConfigured.ToLower() == "yes")
                                    {
                                        userOutingID = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, strIndvUser[0], SortType.UserID); ;
                                        strHoldersUserID = strIndvUser[1];
                                        blnFoundMatch = true;
                                        break;
                                    }
                                }
                            }

                            if (blnFoundMatch == true)
                            {
                                LoginRole role = new LoginRole();
                                role.bInherited = true;
                                role.strRoleName = roleSettings.strName;
                                role.strRoleDescription = roleSettings.strDescription;
                                role.strInheritedFrom = userOutingID;
                                role.strUser = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, strUserID, SortType.UserID);
                                role.strUserID = strUserID;
                                role.strUserEmail = objSettings.GetUser(strUserID).strEmailAddress;
                                role.strOutOfTheOfficeUser = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, strHoldersUserID, SortType.UserID);
                                role.strOutOfTheOfficeUserID = strHoldersUserID;
                                role.strOutOfTheOfficeUserEmail = objSettings.GetUser(strHoldersUserID).strEmailAddress;
                                role.bOpenStep = roleSettings.bOpenStep;
                                role.strOpenStepName = roleSettings.strOpenStepName;
                                tmpALRoles.Add(role);
                            }

                        }

                        // Third pass: for each delegate, look for an entry where the delegate is
                        // the member and this user is the holder, or where the delegate is the
                        // holder. In the first case the holder is this user; in the second it is
                        // the delegate.
                        if (blnFoundMatch == false)
                        {
                            for (j = 0; j <= alDelegates.Count - 1; j++)
                            {
                                UserSettings objUser = new UserSettings();
                                for (k = 0; k <= strUsers.Length - 1; k++)
                                {
                                    string[] strIndvUser = strUsers[k].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                    if (alDelegates[j].ToString() == strIndvUser[0])
                                    {
                                        if (strUserID == strIndvUser[1])
                                        {
                                            strHoldersUserID = strIndvUser[1];
                                            blnFoundMatch = true;
                                            break;
                                        }
                                    }
                                    else if (alDelegates[j].ToString() == strIndvUser[1])
                                    {
                                        strHoldersUserID = strIndvUser[1];
                                        blnFoundMatch = true;
                                        break;
                                    }
                                }
                                // Leaving the delegate loop here keeps j at the matching
                                // delegate's index, which the inheritedFrom lookup below relies
                                // on.
                                if (blnFoundMatch == true) { break; }
                            }

                            if (blnFoundMatch == true)
                            {
                                LoginRole role = new LoginRole();
                                role.bInherited = true;
                                role.strRoleName = roleSettings.strName;
                                role.strRoleDescription = roleSettings.strDescription;
                                // Reads alDelegates[j] after the loop, which is only valid because
                                // the break above left j at the matching delegate.
                                role.strInheritedFrom = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, alDelegates[j].ToString(), SortType.UserID);
                                role.strUser = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, strUserID, SortType.UserID);
                                role.strUserID = strUserID;
                                role.strUserEmail = objSettings.GetUser(strUserID).strEmailAddress;
                                role.strOutOfTheOfficeUser = FindBlueUsersOrGroupByNameOrID(bluUsersAndGroups, strHoldersUserID, SortType.UserID);
                                role.strOutOfTheOfficeUserID = strHoldersUserID;
                                role.strOutOfTheOfficeUserEmail = objSettings.GetUser(strHoldersUserID).strEmailAddress;
                                role.bOpenStep = roleSettings.bOpenStep;
                                role.strOpenStepName = roleSettings.strOpenStepName;
                                tmpALRoles.Add(role);
                            }

                        }
                    }
                }

            }
            catch (Exception e)
            {
                DebugOut objDebug = new DebugOut();
                objDebug.LogError("BuildUsersRoleList - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                objDebug.LogError(" " + e.Source, "Webflow");
                objDebug.LogError(" " + e.StackTrace, "Webflow");
                objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return tmpALRoles;

        }

        /// <summary>
        /// Collects, by recursion, every user whose strOOTOUserID points to strCurUserID and whose
        /// OOTO and configured flags are both "yes", and then repeats for those users. For example,
        /// if A is covered by B and B is covered by C, a call for C adds B, then the recursive call
        /// for B adds A, leaving [A, B]. The list is re-sorted after each add because BinarySearch
        /// needs sorted order. That duplicate check also stops the recursion when coverage loops
        /// back on itself.
        /// </summary>
        private void BuildUserDelegateList(string strCurUserID, ref ArrayList alDel)
        {
            int i;

            try
            {
                // A new Settings instance is created on each recursive call, so the full user list
                // is re-read at every level.
                Settings objSettings = new Settings();

                ArrayList tmpALUsers = objSettings.GetAllUsers(false);

                for (i = 0; i <= tmpALUsers.Count - 1; i++)
                {
                    UserSettings curUser = (UserSettings)tmpALUsers[i];

                    if (curUser.strOOTOUserID == strCurUserID)
                    {
                        if (curUser.strOOTO.ToLower() == "yes" && curUser.strConfigured.ToLower() == "yes")
                        {
                            int f = alDel.BinarySearch(curUser.strUserID);
                            if (f < 0)
                            {
                                alDel.Add(curUser.strUserID);
                                alDel.Sort();
                                BuildUserDelegateList(curUser.strUserID, ref alDel);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                DebugOut objDebug = new DebugOut();
                objDebug.LogError("BuildUserDelegateList - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                objDebug.LogError(" " + e.Source, "Webflow");
                objDebug.LogError(" " + e.StackTrace, "Webflow");
                objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            }
        }

        /// <summary>
        /// Wraps each step, web shortcut and FormIt object that lists one of the user's roles in a
        /// LoginWebflowObject tagged "Step", "Internet" or "FormIt". BuildUsersProcessList and the
        /// UI builder rely on these exact tags. Each object is attached to the first role, in
        /// alRoles order, whose name appears in the object's "*&amp;*"-separated strRoles. On an
        /// exception the objects collected so far are returned.
        /// </summary>
        private ArrayList BuildUsersStepList(ArrayList alRoles, DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo)
        {
            int i, j, k = 0, l;

            ArrayList alRetVal = new ArrayList();

            try
            {
                bool blnFoundMatch = false;

                #region Get Objects

                Settings objSettings = new Settings();
                ArrayList alAllSteps = new ArrayList();
                ArrayList alAllWebShortcuts = new ArrayList();
                ArrayList alAllFormIt = new ArrayList();

                alAllSteps = objSettings.GetAllSteps();
                alAllWebShortcuts = objSettings.GetAllWebShortcuts();

                // FormIt objects are loaded only when "FormIt" is among the registered options.
                // Otherwise alAllFormIt stays empty and the FormIt loop below never runs.
                string[] supportedOptions = WebflowGetAllRegisteredOptionsJSON(new WebflowGetAllRegisteredOptionsJSONRequest(FBConvertUserInfo(uiUserInfo))).RegisteredOptions;

                for (i = 0; i < supportedOptions.Length; i++)
                {
                    if (supportedOptions[i] == "FormIt")
                    {
                        alAllFormIt = objSettings.GetAllFormIts();
                    }
                }

                #endregion

                #region Find Steps the User has access to

                for (i = 0; i <= alAllSteps.Count - 1; i++)
                {
                    blnFoundMatch = false;
                    StepSettings stepSettings = (StepSettings)alAllSteps[i];

                    string[] strRoles = stepSettings.strRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    for (j = 0; j <= strRoles.Length - 1; j++)
                    {
                        for (k = 0; k <= alRoles.Count - 1; k++)
                        {
                            LoginRole lRole = (LoginRole)alRoles[k];

                            // A match exists when any role name of the step equals the current
                            // LoginRole's name. Breaking out of every loop keeps k at that role's
                            // index.
                            for (l = 0; l <= strRoles.Length - 1; l++)
                            {
                                if (strRoles[l] == lRole.strRoleName)
                                {
                                    blnFoundMatch = true;
                                    break;
                                }
                            }

                            if (blnFoundMatch == true) { break; }
                        }
                        if (blnFoundMatch == true) { break; }
                    }

                    if (blnFoundMatch == true)
                    {
                        LoginWebflowObject lwoLoginWebflowObject = new LoginWebflowObject();
                        lwoLoginWebflowObject.objObject = alAllSteps[i];
                        lwoLoginWebflowObject.strObjectType = "Step";
                        // Uses k after the loops have ended, which points at the matched role only
                        // because every loop exits by break when a match is found.
                        lwoLoginWebflowObject.lRole = (LoginRole)alRoles[k];
                        alRetVal.Add(lwoLoginWebflowObject);
                    }
                }

                #endregion

                #region Find WebShortcuts the User has access to

                for (i = 0; i <= alAllWebShortcuts.Count - 1; i++)
                {
                    blnFoundMatch = false;
                    WebShortcutSettings webShortcutSettings = (WebShortcutSettings)alAllWebShortcuts[i];

                    string[] strRoles = webShortcutSettings.strRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    for (j = 0; j <= strRoles.Length - 1; j++)
                    {
                        for (k = 0; k <= alRoles.Count - 1; k++)
                        {
                            LoginRole lRole = (LoginRole)alRoles[k];

                            for (l = 0; l <= strRoles.Length - 1; l++)
                            {
                                if (strRoles[l] == lRole.strRoleName)
                                {
                                    blnFoundMatch = true;
                                    break;
                                }
                            }

                            if (blnFoundMatch == true) { break; }
                        }
                        if (blnFoundMatch == true) { break; }
                    }

                    if (blnFoundMatch == true)
                    {
                        LoginWebflowObject lwoLoginWebflowObject = new LoginWebflowObject();
                        lwoLoginWebflowObject.objObject = alAllWebShortcuts[i];
                        // Web shortcuts are tagged "Internet"; BuildUsersProcessList matches this
                        // tag together with the type field of each process entry.
                        lwoLoginWebflowObject.strObjectType = "Internet";
                        lwoLoginWebflowObject.lRole = (LoginRole)alRoles[k];
                        alRetVal.Add(lwoLoginWebflowObject);
                    }
                }

                #endregion

                #region Find FormIt the User has access to

                for (i = 0; i <= alAllFormIt.Count - 1; i++)
                {
                    blnFoundMatch = false;
                    FormItSettings FormItSettings = (FormItSettings)alAllFormIt[i];

                    string[] strRoles = FormItSettings.strRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    for (j = 0; j <= strRoles.Length - 1; j++)
                    {
                        for (k = 0; k <= alRoles.Count - 1; k++)
                        {
                            LoginRole lRole = (LoginRole)alRoles[k];

                            for (l = 0; l <= strRoles.Length - 1; l++)
                            {
                                if (strRoles[l] == lRole.strRoleName)
                                {
                                    blnFoundMatch = true;
                                    break;
                                }
                            }

                            if (blnFoundMatch == true) { break; }
                        }
                        if (blnFoundMatch == true) { break; }
                    }

                    if (blnFoundMatch == true)
                    {
                        LoginWebflowObject lwoLoginWebflowObject = new LoginWebflowObject();
                        lwoLoginWebflowObject.objObject = alAllFormIt[i];
                        lwoLoginWebflowObject.strObjectType = "FormIt";
                        lwoLoginWebflowObject.lRole = (LoginRole)alRoles[k];
                        alRetVal.Add(lwoLoginWebflowObject);
                    }
                }

                #endregion

            }
            catch (Exception e)
            {
                DebugOut objDebug = new DebugOut();
                objDebug.LogError("BuildUsersStepList - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                objDebug.LogError(" " + e.Source, "Webflow");
                objDebug.LogError(" " + e.StackTrace, "Webflow");
                objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return alRetVal;

        }

        /// <summary>
        /// Turns the user's accessible objects into LoginProcess entries by walking each process's
        /// configured member lists and adding only the objects the user can reach. Member order
        /// follows the process settings, and each process counts its steps and its shortcuts and
        /// forms separately. A process with no accessible member is left out. On an exception the
        /// processes collected so far are returned.
        /// </summary>
        private ArrayList BuildUsersProcessList(ArrayList alWebflowObjects)
        {
            int i, j, k;

            ArrayList alRetVal = new ArrayList();

            try
            {
                Settings objSettings = new Settings();

                ArrayList alAllProcesses = new ArrayList();
                alAllProcesses = objSettings.GetAllProcesses();

                for (i = 0; i <= alAllProcesses.Count - 1; i++)
                {
                    LoginProcess lLoginProcess = new LoginProcess();
                    lLoginProcess.psProcess = (ProcessSettings)alAllProcesses[i];
                    ProcessSettings psProcessSettings = (ProcessSettings)alAllProcesses[i];

                    // strSteps holds step names separated by "*&*". Each name adds at most one
                    // object, the first Step object with that name.
                    string[] strObjects = psProcessSettings.strSteps.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    for (j = 0; j <= strObjects.Length - 1; j++)
                    {
                        for (k = 0; k <= alWebflowObjects.Count - 1; k++)
                        {
                            LoginWebflowObject lwoLoginWebflowObject = (LoginWebflowObject)alWebflowObjects[k];
                            if (lwoLoginWebflowObject.strObjectType == "Step")
                            {
                                StepSettings stepSettings = (StepSettings)lwoLoginWebflowObject.objObject;
                                if (strObjects[j] == stepSettings.strName)
                                {
                                    lLoginProcess.alWebflowObjects.Add(alWebflowObjects[k]);
                                    lLoginProcess.iNumberOfMemberStepsInProcess++;
                                    break;
                                }
                            }
                        }

                    }

                    // strWebShortcuts entries have the form "name*|*type", and both the name and
                    // the type must match. For example, "Orders*|*FormIt" matches only a FormIt
                    // object named Orders, not a web shortcut with that name.
                    strObjects = psProcessSettings.strWebShortcuts.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    for (j = 0; j <= strObjects.Length - 1; j++)
                    {
                        string[] strWorkflowObject = strObjects[j].Split(new string[] { "*|*" }, StringSplitOptions.None);

                        for (k = 0; k <= alWebflowObjects.Count - 1; k++)
                        {
                            LoginWebflowObject lwoLoginWebflowObject = (LoginWebflowObject)alWebflowObjects[k];
                            if (lwoLoginWebflowObject.strObjectType == "Internet")
                            {
                                WebShortcutSettings webShortcutSettings = (WebShortcutSettings)lwoLoginWebflowObject.objObject;
                                if (strWorkflowObject[0] == webShortcutSettings.strName && strWorkflowObject[1] == "Internet")
                                {
                                    lLoginProcess.alWebflowObjects.Add(alWebflowObjects[k]);
                                    lLoginProcess.iNumberOfMemberWebShortcutsAndFormsInProcess++;
                                    break;
                                }
                            }
                            else if (lwoLoginWebflowObject.strObjectType == "FormIt")
                            {
                                FormItSettings FormItSettings = (FormItSettings)lwoLoginWebflowObject.objObject;
                                if (strWorkflowObject[0] == FormItSettings.strName && strWorkflowObject[1] == "FormIt")
                                {
                                    lLoginProcess.alWebflowObjects.Add(alWebflowObjects[k]);
                                    lLoginProcess.iNumberOfMemberWebShortcutsAndFormsInProcess++;
                                    break;
                                }
                            }
                        }

                    }

                    // Processes the user cannot reach any part of are dropped, so the login
                    // response lists only usable processes.
                    if (lLoginProcess.alWebflowObjects.Count > 0)
                    {
                        alRetVal.Add(lLoginProcess);
                    }
                }

            }
            catch (Exception e)
            {
                DebugOut objDebug = new DebugOut();
                objDebug.LogError("BuildUsersProcessList - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                objDebug.LogError(" " + e.Source, "Webflow");
                objDebug.LogError(" " + e.StackTrace, "Webflow");
                objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return alRetVal;

        }

        /// <summary>
        /// Produces "process-step" names for every role with bOpenStep set whose strOpenStepName
        /// matches a Step object in one of the user's processes. For example, process "Invoices"
        /// with open step "Approve" gives "Invoices-Approve". Duplicates from several roles or
        /// repeated steps are kept once, in order of first appearance. On an exception the empty
        /// array set at the start is returned.
        /// </summary>
        private String[] BuildOpenStepsList(ArrayList alProcessObjects, ArrayList alUsersRoles)
        {
            int i, j, k;
            List<String> sListOSNames = new List<String>();
            String[] s_ListOSNames = new string[0];

            try
            {
                LoginProcess lLoginProcess;
                LoginWebflowObject lwoLW0;
                String sValue = "";
                ArrayList alTmpDelPass = new ArrayList();

                for (k = 0; k < alUsersRoles.Count; k++)
                {
                    LoginRole lRoleInfo = (LoginRole)alUsersRoles[k];
                    if (lRoleInfo.bOpenStep == true)
                    {
                        for (i = 0; i <= alProcessObjects.Count - 1; i++)
                        {
                            lLoginProcess = (LoginProcess)alProcessObjects[i];

                            for (j = 0; j < lLoginProcess.alWebflowObjects.Count; j++)
                            {
                                lwoLW0 = (LoginWebflowObject)lLoginProcess.alWebflowObjects[j];

                                if (lwoLW0.strObjectType == "Step")
                                {
                                    if (((StepSettings)lwoLW0.objObject).strName == lRoleInfo.strOpenStepName)
                                    {
                                        sValue = lLoginProcess.psProcess.strName + "-" + lRoleInfo.strOpenStepName;
                                        // List.Contains is a linear scan, which keeps only the
                                        // first occurrence of each name.
                                        if (!sListOSNames.Contains(sValue))
                                        {
                                            sListOSNames.Add(sValue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                s_ListOSNames = sListOSNames.ToArray();
            }
            catch (Exception e)
            {
                DebugOut objDebug = new DebugOut();
                objDebug.LogError("BuildOpenStepsList - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                objDebug.LogError(" " + e.Source, "Webflow");
                objDebug.LogError(" " + e.StackTrace, "Webflow");
                objDebug.LogError("---------------------------------------------------------------------", "Webflow");
            }

            return s_ListOSNames;

        }

        /// <summary>
        /// Copies a scheduled step's query and action settings into a plain StepSettings so the
        /// four-argument BuildStepObject overload can build the UserStep. No role, trigger hook
        /// rows or south panel rows are passed, and the button, role and field lists are blanked.
        /// </summary>
        public UserStep BuildStepObject(ScheduledStepSettings scheduledStepSettings)
        {
            UserStep buildStepObject;
            StepSettings stepSettings = new StepSettings();

            // Use Scheduled Step Settings to Create a Step Setting object because the Create Document function expects a StepSetting object, 
            // not a Scheduled Step Setting object
            stepSettings.strName = scheduledStepSettings.strName;
            stepSettings.strDescription = scheduledStepSettings.strDescription;
            stepSettings.strDocType = scheduledStepSettings.strDocType;
            stepSettings.strDocTypeID = scheduledStepSettings.strDocTypeID;
            stepSettings.strQueryType = scheduledStepSettings.strQueryType;
            stepSettings.strQueryPageSize = "0"; // Scheduled Step Settings are used to create batches, which should have no page size
            stepSettings.strQueryFieldRules = scheduledStepSettings.strQueryFieldRules;
            stepSettings.strStartFolder = scheduledStepSettings.strStartFolder;
            stepSettings.strSubFolders = scheduledStepSettings.strSubFolders;
            stepSettings.strQuerySet = scheduledStepSettings.strQuerySet;
            stepSettings.strQuery = scheduledStepSettings.strQuery;
            stepSettings.strQueryDatabaseID = scheduledStepSettings.strQueryDatabaseID;
            stepSettings.strQueryPromptValues = scheduledStepSettings.strQueryPromptValues;
            stepSettings.strQueryValidated = scheduledStepSettings.strQueryValidated;
            stepSettings.strActionRules = scheduledStepSettings.strActionRules;
            stepSettings.strActionConditions = scheduledStepSettings.strActionConditions;
            stepSettings.strShowButtonsInQueryResults = "";
            stepSettings.strRoles = "";
            stepSettings.strVisibleFields = "";
            stepSettings.strHiddenFields = "";

            // Build a new user step with the constructed Step Setting object
            buildStepObject = BuildStepObject(stepSettings, null, null, null);

            return buildStepObject;

        }

        #endregion

}
}

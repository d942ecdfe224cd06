/*
 * Serves admin-side JSON calls for the workflow service. It logs client-reported errors, lists
 * logged-in users and drops those that no longer authenticate, handles administrator login, and
 * reads and saves general settings. Admin login checks the licence, creates default settings and
 * an administrator role on first use, and then decides whether the user holds any admin role. Each
 * public method starts with an empty ResultInfo, fills it on success or copies an authentication
 * failure, and in its catch logs the exception and returns "-5" with the message. List-valued
 * settings are stored as single strings, with "*&*" between items and "*|*" between the fields of
 * an item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Util;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    #region NEW JSON FUNCTIONS

    /// <summary>
    /// Writes a client-supplied error as four lines (message, name, detail, separator) to the
    /// "Webflow-Client" log and reports success once all four calls return.
    /// </summary>
    public WebflowLogClientErrorJSONResponse WebflowLogClientErrorJSON(WebflowLogClientErrorJSONRequest request)
    {
        WebflowLogClientErrorJSONResponse resp = new WebflowLogClientErrorJSONResponse();
        resp.ResultInfo = new ResultInfo();

        // Created before the try so the catch block can use the same logger.
        DebugOut oConsole = new DebugOut();
        try
        {
            Settings config = new Settings();
            string errorPath = "";
            // Uses the configured log path when general settings exist; otherwise it builds one
            // from the base directory, so a base of D:\Svc gives D:\Svc\Logs\.
            if (config.GeneralExists())
            {
                errorPath = config.GetGeneral().strLogPath;
            }
            else
            {
                errorPath = config.GetBaseDirectory() + "\\" + "Logs" + "\\";
            }
            // These calls pass the resolved path and a flag to LogError; the catch below uses the
            // shorter overload with the "Webflow" log name instead.
            oConsole.LogError("WebflowLogClientErrorJSON - WebflowService.cs - Error Caught:" + request.StrMessage, "Webflow-Client", errorPath, true);
            oConsole.LogError(" " + request.StrName, "Webflow-Client", errorPath, true);
            oConsole.LogError(" " + request.StrDetail, "Webflow-Client", errorPath, true);
            oConsole.LogError("---------------------------------------------------------------------", "Webflow-Client", errorPath, true);

            // "0" is the success code; the login method tests authentication results against the
            // same value.
            resp.ResultInfo.ResultCode = "0";
            resp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
            resp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
        }

        catch (Exception e)
        {
            // A failure while logging the client error goes to the service's own "Webflow" log,
            // not the client log.
            oConsole.LogError("WebflowLogClientErrorJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            oConsole.LogError(" " + e.Source, "Webflow");
            oConsole.LogError(" " + e.StackTrace, "Webflow");
            oConsole.LogError("---------------------------------------------------------------------", "Webflow");

            // Every catch in this class returns "-5" with the exception message copied into both
            // detail and message.
            resp.ResultInfo.ResultCode = "-5";
            resp.ResultInfo.ResultDetail = e.Message;
            resp.ResultInfo.ResultMessage = e.Message;
        }

        return resp;
    }

    /// <summary>
    /// Requires the caller to pass the admin authentication check. Each tracked logged-in user's
    /// credentials are then checked again, the users that still authenticate are returned, and the
    /// rest are removed from tracking.
    /// </summary>
    public WebflowGetLoggedInUsersJSONResponse WebflowGetLoggedInUsersJSON(WebflowGetLoggedInUsersJSONRequest request)
    {
        WebflowGetLoggedInUsersJSONResponse resp = new WebflowGetLoggedInUsersJSONResponse();
        resp.ResultInfo = new ResultInfo();

        // tRes receives the admin check's failure result; nRes is the different ResultInfo type
        // that the per-user check takes, and its content is never read here.
        ResultInfo tRes = new ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo nRes = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        int i = 0;
        try
        {
            ArrayList valid = new ArrayList();
            ArrayList invalid = new ArrayList();

            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref tRes, true))
            {
                // Walks the shared alLoggedInUsers list by index and sorts each entry into valid
                // or invalid by re-authenticating its stored UserInfo.
                for (i = 0; i <= alLoggedInUsers.Count - 1; i++)
                {
                    LoggedInUser usr = new LoggedInUser();
                    usr = (LoggedInUser)alLoggedInUsers[i];
                    if (IsFortisBlueUserAuthenticated(usr.UserInfo, ref nRes, false))
                    {
                        valid.Add(usr);
                    }
                    else
                    {
                        invalid.Add(usr);
                    }
                }

                // The response array is sized to the valid count, so when no user is still valid
                // the caller gets an empty array, not null.
                resp.Users = new LoggedInUser[valid.Count];
                for (i = 0; i <= valid.Count - 1; i++)
                {
                    resp.Users[i] = (LoggedInUser)valid[i];
                }

                // Invalid users are removed only after the scan and after the response is built,
                // each keyed by the authentication token of its stored UserInfo.
                for (i = 0; i <= invalid.Count - 1; i++)
                {
                    RemoveActiveUser(((LoggedInUser)invalid[i]).UserInfo.AuthenticationToken);
                }

                resp.ResultInfo.ResultCode = "0";
                resp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                resp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // When the caller is not an authenticated admin, the check's own result is
                // returned unchanged and the user list stays unset.
                resp.ResultInfo = tRes;
            }
        }
        catch (Exception e)
        {
            DebugOut oConsole = new DebugOut();
            oConsole.LogError("WebflowGetLoggedInUsersJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            oConsole.LogError(" " + e.Source, "Webflow");
            oConsole.LogError(" " + e.StackTrace, "Webflow");
            oConsole.LogError("---------------------------------------------------------------------", "Webflow");

            resp.ResultInfo.ResultCode = "-5";
            resp.ResultInfo.ResultDetail = e.Message;
            resp.ResultInfo.ResultMessage = e.Message;
        }

        return resp;
    }

    /// <summary>
    /// Logs in an administrator in stages: authenticate through the proxy, fetch the licence,
    /// create or upgrade settings, seed the admin role and the out-of-office email templates, then
    /// check role membership. Non-admin and unlicensed outcomes log the session out unless the
    /// request is embedded.
    /// </summary>
    public WebflowAdminLoginJSONResponse WebflowAdminLoginJSON(WebflowAdminLoginJSONRequest request)
    {
        WebflowAdminLoginJSONResponse resp = new WebflowAdminLoginJSONResponse();
        resp.ResultInfo = new ResultInfo();

        try
        {
            Settings webflowSettings = new Settings();
            GeneralSettings gs = new GeneralSettings();
            string currentSettingsVersion = "";

            AuthenticateAdminRequest auth = new AuthenticateAdminRequest();
            AuthenticateAdminResponse authResp = new AuthenticateAdminResponse();
            auth.UserInfo = new UserInfo();
            auth.UserInfo.UserName = request.UserInfo.UserName;
            auth.UserInfo.Password = request.UserInfo.Password;
            // Only a null ProductID gets the "Workflow Admin" default; an empty string is passed
            // through as given.
            if (request.UserInfo.ProductID == null)
            {
                auth.UserInfo.ProductID = "Workflow Admin";
            }
            else
            {
                auth.UserInfo.ProductID = request.UserInfo.ProductID;
            }
            auth.UserInfo.IPAddress = request.UserInfo.IPAddress;
            auth.UserInfo.AuthenticationToken = request.UserInfo.AuthenticationToken;
            auth.UserInfo.SessionID = request.UserInfo.SessionID;

            // The authentication result and user info are copied into the response first, so paths
            // below that don't overwrite them still return them. The licence request uses the
            // UserInfo returned by authentication, not the one from the request.
            authResp = AuthenticateAdminJSONProxy(auth);
            resp.ResultInfo = authResp.ResultInfo;
            resp.UserInfo = authResp.UserInfo;

            if (authResp.ResultInfo.ResultCode == "0")
            {
                LicenseInfoGetRequest lic = new LicenseInfoGetRequest();
                lic.UserInfo = resp.UserInfo;
                LicenseInfoGetResponse licresp = LicenceInfoGetJSONProxy(lic);

                if (licresp.ResultInfo.ResultCode == "0")
                {
                    // At least one workflow feature must be licensed. Full workflow turns on both
                    // user and scheduled workflow; otherwise each flag mirrors its licence bit,
                    // e.g. user true and scheduled false gives UserWorkflowRegistered true and
                    // ScheduledWorkflowRegistered false.
                    if ((licresp.Info.HasWorkflow) || (licresp.Info.HasUserWorkflow) || (licresp.Info.HasScheduledWorkflow))
                    {
                        if (licresp.Info.HasWorkflow)
                        {
                            resp.UserWorkflowRegistered = true;
                            resp.ScheduledWorkflowRegistered = true;
                        }
                        else
                        {
                            resp.UserWorkflowRegistered = licresp.Info.HasUserWorkflow;
                            resp.ScheduledWorkflowRegistered = licresp.Info.HasScheduledWorkflow;
                        }

                        resp.DatabaseLookupRegistered = licresp.Info.HasDatabaseLookup;

                        // Existing settings at version "1.0" trigger an upgrade call whose
                        // response is ignored. gs holds the settings as they were read before that
                        // call.
                        if (webflowSettings.GeneralExists())
                        {
                            gs = webflowSettings.GetGeneral();
                            currentSettingsVersion = gs.strSettingsVersion;

                            if (currentSettingsVersion == "1.0")
                            {
                                WebflowUpgradeSettingsJSONRequest upgrade = new WebflowUpgradeSettingsJSONRequest();
                                upgrade.UserInfo = request.UserInfo;
                                WebflowUpgradeSettingsJSON(upgrade);
                            }
                        }
                        else
                        {
                            // First run: writes default log paths, the default admin role name and
                            // version "1.1", then re-reads gs so strAdminRoles is filled for the
                            // membership check below.
                            currentSettingsVersion = "1.1";
                            webflowSettings.SetGeneralValue("LogPath", webflowSettings.GetBaseDirectory() + "\\" + "Logs" + "\\");
                            webflowSettings.SetServiceValue("LogPath", webflowSettings.GetBaseDirectory() + "\\" + "Logs" + "\\");
                            webflowSettings.SetGeneralValue("AdminRoles", "Workflow Administrators");
                            webflowSettings.SetGeneralValue("SettingsVersion", currentSettingsVersion);
                            gs = webflowSettings.GetGeneral();
                        }

                        // The administrator role is seeded only when it doesn't exist yet; an
                        // existing role keeps its user list as stored.
                        if (!webflowSettings.RoleExists("Workflow Administrators"))
                        {
                            webflowSettings.SetRoleValue("Workflow Administrators", "Description", "Administrator Role for Workflow");

                            // Fetches the service configuration and the full list of groups and
                            // users; both calls must return "0" before either one is used.
                            ConfigAdminGetResponse cfgResp = ConfigAdminGetJSONProxy(new ConfigAdminGetRequest { ConfigId = new Guid("11111111-1111-1111-1111-111111111111"), ConfigType = "Service", UserInfo = resp.UserInfo });
                            GroupsAndUsersGetRequest gauReq = new GroupsAndUsersGetRequest();
                            gauReq.UserInfo = resp.UserInfo;
                            GroupsAndUsersGetResponse gauResp = GroupsAndUsersGetJSONProxy(gauReq);

                            if (cfgResp.ResultInfo.ResultCode == "0" && gauResp.ResultInfo.ResultCode == "0")
                            {
                                string users = "";
                                bool overrideUserGroups = false;
                                string adminGroupName = "";

                                // Config keys are compared in lower case, and a repeated key lets
                                // its last value win. A usergroupassembly value of
                                // "objectaccesslayer" selects the account-level branch, and
                                // fortisadmingroupname supplies the admin group name in lower
                                // case.
                                for (int i = 0; i < cfgResp.Config.AppConfig.Length; i++)
                                {
                                    if (cfgResp.Config.AppConfig[i].Key.ToLower() == "usergroupassembly")
                                    {
                                        overrideUserGroups = (cfgResp.Config.AppConfig[i].Value.ToLower() == "objectaccesslayer");
                                    }
                                    else if (cfgResp.Config.AppConfig[i].Key.ToLower() == "fortisadmingroupname")
                                    {
                                        adminGroupName = cfgResp.Config.AppConfig[i].Value.ToLower();
                                    }
                                }

                                // Group branch: every group ID is collected so GetGroupMembers can
                                // tell groups from users. The group whose lower-cased name equals
                                // the configured name becomes the admin group; with no match,
                                // adminGroupID stays Guid.Empty.
                                if (!overrideUserGroups)
                                {
                                    List<Guid> groupList = new List<Guid>();
                                    Guid adminGroupID = Guid.Empty;

                                    for (int i = 0; i < gauResp.GroupsAndUsers.Length; i++)
                                    {
                                        User u = gauResp.GroupsAndUsers[i];

                                        if (u.Type == "Group")
                                        {
                                            if (u.DomainUserName.ToLower() == adminGroupName)
                                            {
                                                adminGroupID = u.ID;
                                            }
                                            groupList.Add(u.ID);
                                        }
                                    }

                                    // A fresh dictionary is passed for each login, acting as the
                                    // per-group cache and cycle guard. Sorting the result fixes
                                    // the order of entries in the stored role string.
                                    List<Guid> adminUsers = GetGroupMembers(adminGroupID, groupList, new Dictionary<Guid, List<Guid>>(), resp.UserInfo);
                                    adminUsers.Sort();
                                    UserSettings uSettings;

                                    foreach (Guid member in adminUsers)
                                    {
                                        uSettings = webflowSettings.GetUser(member.ToString());

                                        // Builds "member*|*delegate" entries joined by "*&*",
                                        // where the delegate is the member's strOOTOUser or, if
                                        // that is empty, the member itself. Members A and B, with
                                        // C set on B, give "A*|*A*&*B*|*C".
                                        if (users.Length > 0)
                                        {
                                            users = users + "*&*";
                                        }

                                        if (uSettings.strOOTOUser.Length > 0)
                                        {
                                            users = users + member + "*|*" + uSettings.strOOTOUser;
                                        }
                                        else
                                        {
                                            users = users + member + "*|*" + member;
                                        }
                                    }

                                }
                                else
                                {
                                    // Account-level branch: every entry of type "User" at
                                    // application or system administrator level is added. When
                                    // strOOTOUser is non-empty, the second field here comes from
                                    // strOOTOUserID.
                                    for (int i = 0; i <= gauResp.GroupsAndUsers.Length - 1; i++)
                                    {
                                        if (gauResp.GroupsAndUsers[i].Type == "User")
                                        {
                                            if (gauResp.GroupsAndUsers[i].UserLevel == AccountLevel.ApplicationAdministrator || gauResp.GroupsAndUsers[i].UserLevel == AccountLevel.SystemAdministrator)
                                            {
                                                string user = gauResp.GroupsAndUsers[i].ID.ToString();
                                                UserSettings uSettings = webflowSettings.GetUser(user);

                                                if (users.Length > 0)
                                                {
                                                    users = users + "*&*";
                                                }

                                                if (uSettings.strOOTOUser.Length > 0)
                                                {
                                                    users = users + user + "*|*" + uSettings.strOOTOUserID;
                                                }
                                                else
                                                {
                                                    users = users + user + "*|*" + user;
                                                }
                                            }
                                        }
                                    }
                                }

                                // An empty result deletes the role that was just created rather
                                // than saving it with no users.
                                if (users.Length > 0)
                                {
                                    webflowSettings.SetRoleValue("Workflow Administrators", "Users", users);
                                }
                                else
                                {
                                    webflowSettings.DeleteRole("Workflow Administrators");
                                }
                            }
                            else
                            {
                                // If either lookup failed, the logging-in user becomes the only
                                // member, stored as "id*|*id".
                                webflowSettings.SetRoleValue("Workflow Administrators", "Users", resp.UserInfo.UserID.ToString() + "*|*" + resp.UserInfo.UserID.ToString());
                            }
                            // AdminRoles is overwritten to name only this role, and gs is re-read
                            // so the membership check sees the new value.
                            webflowSettings.SetGeneralValue("AdminRoles", "Workflow Administrators");
                            gs = webflowSettings.GetGeneral();
                        }

                        // The two out-of-office email templates are written only when no template
                        // exists; the **U:...** and **O:...** markers are stored as literal text.
                        ArrayList alOOTOs = webflowSettings.GetAllEmailOOTOs();
                        if (alOOTOs.Count <= 0)
                        {
                            webflowSettings.SetEmailOOTOValue("Out of the office", "Description", "Sends the out of the office Email Alert");
                            webflowSettings.SetEmailOOTOValue("Out of the office", "EmailTo", "**U:OOTO User Email**");
                            webflowSettings.SetEmailOOTOValue("Out of the office", "EmailFrom", "**U:User Email**");
                            webflowSettings.SetEmailOOTOValue("Out of the office", "EmailSubject", "**U:User Name** is out of the office");
                            webflowSettings.SetEmailOOTOValue("Out of the office", "EmailBody", "<FONT color=#3366ff>Dear **U:OOTO User Name**,</FONT><BR>&nbsp;&nbsp;&nbsp;&nbsp;**U:User Name** has set their status to \"Out of the Office\" and will be returning on <FONT color=#3366ff>**O:Date Prompt**</FONT>.&nbsp; You are assigned to process their work until they return.<BR><BR><FONT color=#3366ff>Thank you,<BR>&nbsp;&nbsp;&nbsp;&nbsp;FortisBlue Workflow</FONT>");

                            webflowSettings.SetEmailOOTOValue("In the office", "Description", "Sends the in the office Email Alert");
                            webflowSettings.SetEmailOOTOValue("In the office", "EmailTo", "**U:OOTO User Email**");
                            webflowSettings.SetEmailOOTOValue("In the office", "EmailFrom", "**U:User Email**");
                            webflowSettings.SetEmailOOTOValue("In the office", "EmailSubject", "**U:User Name** is back in the office");
                            webflowSettings.SetEmailOOTOValue("In the office", "EmailBody", "<FONT color=#3366ff>Dear **U:OOTO User Name**,</FONT><BR>&nbsp;&nbsp;&nbsp;&nbsp;**U:User Name** has set their status to \"In the Office\".&nbsp; You will no longer have to manage their processes.<BR><BR><FONT color=#3366ff>Thank you,<BR>&nbsp;&nbsp;&nbsp;&nbsp;FortisBlue Workflow</FONT>");
                        }

                        // Splits the admin roles on "*&*" and each role's users on "*&*", then
                        // compares the first "*|*" field to the user's ID string. With strUsers
                        // "A*|*A*&*B*|*C" and UserID B, the second entry yields "B" and matches;
                        // both loops stop at the first match.
                        string[] roles = gs.strAdminRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);
                        Boolean blnAdmin = false;
                        for (var i = 0; i <= roles.Length - 1; i++)
                        {
                            RoleSettings rs = webflowSettings.GetRole(roles[i].ToString());
                            if (rs.strUsers.Length > 0)
                            {
                                string[] users = rs.strUsers.Split(new string[] { "*&*" }, StringSplitOptions.None);

                                for (var j = 0; j <= users.Length - 1; j++)
                                {
                                    string[] user = users[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                    if (user[0] == resp.UserInfo.UserID.ToString())
                                    {
                                        blnAdmin = true;
                                        break;
                                    }
                                }
                            }
                            if (blnAdmin)
                            {
                                break;
                            }
                        }

                        // Only confirmed administrators are added to active-user tracking, under
                        // the "Webflow Administration" label.
                        if (blnAdmin)
                        {
                            resp.AdminUser = true;
                            AddActiveUser(FBConvertUserInfo(authResp.UserInfo), "Webflow Administration");
                        }
                        else
                        {
                            resp.AdminUser = false;

                            // For an embedded request the session stays open, the result stays the
                            // authentication result, and the feature flags keep their licence
                            // values. Otherwise the session is logged out, all flags are cleared
                            // and code "1" is returned.
                            if (!request.Embedded)
                            {
                                DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest logout = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                                logout.UserInfo = FBConvertUserInfo(authResp.UserInfo);
                                LogoutUserJSONProxy(logout);

                                resp.UserWorkflowRegistered = false;
                                resp.ScheduledWorkflowRegistered = false;
                                resp.DatabaseLookupRegistered = false;
                                resp.ResultInfo.ResultCode = "1";
                                resp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcNotAdminDetail");
                                resp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcNotAdminMsg");
                            }
                        }
                    }
                    else
                    {
                        // None of the workflow features is licensed: the admin and feature flags
                        // are cleared on every path, and the logout plus code "1" happen only when
                        // the request is not embedded.
                        resp.AdminUser = false;
                        resp.UserWorkflowRegistered = false;
                        resp.ScheduledWorkflowRegistered = false;
                        resp.DatabaseLookupRegistered = false;
                        if (!request.Embedded)
                        {
                            DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest logout = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                            logout.UserInfo = FBConvertUserInfo(authResp.UserInfo);
                            LogoutUserJSONProxy(logout);

                            resp.UserWorkflowRegistered = false;
                            resp.ScheduledWorkflowRegistered = false;
                            resp.DatabaseLookupRegistered = false;
                            resp.ResultInfo.ResultCode = "1";
                            resp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcNotRegisteredDetail");
                            resp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcNotRegisteredMsg");
                        }
                    }
                }
                else
                {
                    // The licence lookup itself failed. The handling matches the unlicensed case,
                    // but with licence-error texts; an embedded caller keeps the authentication
                    // result with AdminUser false.
                    resp.AdminUser = false;
                    resp.UserWorkflowRegistered = false;
                    resp.ScheduledWorkflowRegistered = false;
                    resp.DatabaseLookupRegistered = false;
                    if (!request.Embedded)
                    {
                        DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest logout = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                        logout.UserInfo = FBConvertUserInfo(authResp.UserInfo);
                        LogoutUserJSONProxy(logout);

                        resp.UserWorkflowRegistered = false;
                        resp.ScheduledWorkflowRegistered = false;
                        resp.DatabaseLookupRegistered = false;
                        resp.ResultInfo.ResultCode = "1";
                        resp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcLicenseErrorDetail");
                        resp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcLicenseErrorMsg");
                    }
                }
            }
            else
            {
                // Authentication failed: no licence check and no logout, just cleared flags and
                // the authentication result.
                resp.UserWorkflowRegistered = false;
                resp.ScheduledWorkflowRegistered = false;
                resp.DatabaseLookupRegistered = false;
                resp.ResultInfo = authResp.ResultInfo;
                resp.UserInfo = authResp.UserInfo;
            }

        }
        catch (Exception e)
        {
            // Logged to the "Webflow" log; the response keeps whatever user info was already
            // copied into it.
            DebugOut oConsole = new DebugOut();
            oConsole.LogError("WebflowAdminLoginJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            oConsole.LogError(" " + e.Source, "Webflow");
            oConsole.LogError(" " + e.StackTrace, "Webflow");
            oConsole.LogError("---------------------------------------------------------------------", "Webflow");

            resp.ResultInfo.ResultCode = "-5";
            resp.ResultInfo.ResultDetail = e.Message;
            resp.ResultInfo.ResultMessage = e.Message;
        }

        return resp;
    }

    #endregion

    #region UTILITY FUNCTIONS

    /// <summary>
    /// Recursively flattens a group into user IDs, using groupList to decide which member IDs are
    /// groups. Each group is cached before its members are read, so a cycle returns the partial
    /// list. Example: G1 holds U1 then G2, and G2 holds U2 then G1; the inner G1 lookup returns
    /// [U1], G2 becomes [U2,U1], and G1 ends as [U1,U2].
    /// </summary>
    private List<Guid> GetGroupMembers(Guid groupID, List<Guid> groupList, Dictionary<Guid, List<Guid>> groupMembers, UserInfo uInfo)
    {
        List<Guid> memberList = new List<Guid>();

        // The cached list object itself is returned, so callers get the same list the cache holds.
        if (groupMembers.ContainsKey(groupID))
        {
            return groupMembers[groupID];
        }

        GroupGetResponse resp = GroupGetJSONProxy(new GroupGetRequest { GroupID = groupID, UserInfo = uInfo });

        // On failure the group is not cached and an empty list is returned after logging, so a
        // later lookup of the same group calls the proxy again.
        if (resp.ResultInfo.ResultCode == "0")
        {
            groupMembers.Add(groupID, memberList);
            foreach (Guid memID in resp.Group.UsersAndGroups)
            {
                if (groupList.Contains(memID))
                {
                    List<Guid> childGroup = GetGroupMembers(memID, groupList, groupMembers, uInfo);
                    foreach (Guid sgID in childGroup)
                    {
                        // Contains checks keep each user ID once, even when it is reachable
                        // through several nested groups.
                        if (!memberList.Contains(sgID))
                        {
                            memberList.Add(sgID);
                        }
                    }
                }
                else if (!memberList.Contains(memID))
                {
                    memberList.Add(memID);
                }
            }
        }
        else
        {
            DebugOut oConsole = new DebugOut();
            oConsole.LogError("GetGroupMembers - WebflowService.cs - Error:" + resp.ResultInfo.ResultMessage, "Webflow");
            oConsole.LogError(" " + resp.ResultInfo.ResultDetail, "Webflow");
            oConsole.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return memberList;
    }

    #endregion

    #region NEW JSON FUNCTIONS

    /// <summary>
    /// Admin-only. Returns the general settings, creating defaults first if none exist. It also
    /// unpacks the stored "*&amp;*" and "*|*" strings into arrays and lists which known log files
    /// exist.
    /// </summary>
    public WebflowGetGeneralJSONResponse WebflowGetGeneralJSON(WebflowGetGeneralJSONRequest request)
    {
        WebflowGetGeneralJSONResponse resp = new WebflowGetGeneralJSONResponse();
        resp.ResultInfo = new ResultInfo();

        ResultInfo tRes = new ResultInfo();
        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref tRes, true))
            {
                Settings webflowSettings = new Settings();

                if (webflowSettings.GeneralExists())
                {
                    resp.GSSettings = webflowSettings.GetGeneral();
                }
                else
                {
                    // These defaults set the log paths and admin role but, unlike the login
                    // bootstrap, write no SettingsVersion.
                    webflowSettings.SetServiceValue("LogPath", webflowSettings.GetBaseDirectory() + "\\" + "Logs" + "\\");
                    webflowSettings.SetGeneralValue("LogPath", webflowSettings.GetBaseDirectory() + "\\" + "Logs" + "\\");
                    webflowSettings.SetGeneralValue("AdminRoles", "Workflow Administrators");

                    resp.GSSettings = webflowSettings.GetGeneral();
                }

                // String.Split on an empty AdminRoles value yields a one-element array holding "",
                // not an empty array.
                resp.AdminRoles = resp.GSSettings.strAdminRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);
                // Registered options come from another JSON method of this class, called with the
                // same caller's UserInfo.
                resp.RegisteredOptions = WebflowGetAllRegisteredOptionsJSON(new WebflowGetAllRegisteredOptionsJSONRequest(request.UserInfo)).RegisteredOptions;
                resp.ServerName = System.Environment.MachineName;

                // Each "*&*" item is split on "*|*" and its first two fields are copied, so
                // "Obj1*|*Ev1*&*Obj2*|*Ev2" becomes [["Obj1","Ev1"],["Obj2","Ev2"]]. An item with
                // fewer than two fields makes the indexing throw, and the catch returns "-5".
                if (resp.GSSettings.strTriggerEventHookObjects.Length > 0)
                {
                    string[] items = resp.GSSettings.strTriggerEventHookObjects.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    resp.EventHooks = new object[items.Length][];
                    for (var i = 0; i <= items.Length - 1; i++)
                    {
                        string[] parts = items[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                        resp.EventHooks[i] = new object[parts.Length];
                        resp.EventHooks[i][0] = parts[0];
                        resp.EventHooks[i][1] = parts[1];
                    }
                }
                else
                {
                    resp.EventHooks = new object[0][];
                }

                // Same unpacking as event hooks, but each south panel item needs three fields.
                if (resp.GSSettings.strShowSouthPanelObjects.Length > 0)
                {
                    string[] items = resp.GSSettings.strShowSouthPanelObjects.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    resp.SouthPanel = new object[items.Length][];
                    for (var i = 0; i <= items.Length - 1; i++)
                    {
                        string[] parts = items[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                        resp.SouthPanel[i] = new object[parts.Length];
                        resp.SouthPanel[i][0] = parts[0];
                        resp.SouthPanel[i][1] = parts[1];
                        resp.SouthPanel[i][2] = parts[2];
                    }
                }
                else
                {
                    resp.SouthPanel = new object[0][];
                }

                // Log files are looked for in the base directory's Logs folder, not in the
                // configured strLogPath that the client-error logger writes to.
                string errorPath = webflowSettings.GetBaseDirectory() + "\\" + "Logs" + "\\";
                List<string> alLogs = new List<string>();

                // Only files that exist are listed, in this fixed order.
                if (File.Exists(errorPath + "Webflow.log"))
                {
                    alLogs.Add("Webflow.log");
                }
                if (File.Exists(errorPath + "Webflow-Client.log"))
                {
                    alLogs.Add("Webflow-Client.log");
                }
                if (File.Exists(errorPath + "WebflowLib.log"))
                {
                    alLogs.Add("WebflowLib.log");
                }
                if (File.Exists(errorPath + "WebflowWindowsService.log"))
                {
                    alLogs.Add("WebflowWindowsService.log");
                }
                if (File.Exists(errorPath + "WebflowRunProcess.log"))
                {
                    alLogs.Add("WebflowRunProcess.log");
                }

                // Each listed file gets the shared folder path and a display name chosen by its
                // file name.
                resp.Logs = new LogObject[alLogs.Count];
                for (int i = 0; i < alLogs.Count; i++)
                {
                    resp.Logs[i] = new LogObject();
                    resp.Logs[i].Path = errorPath;
                    resp.Logs[i].FileName = alLogs[i];
                    if (alLogs[i] == "Webflow.log")
                    {
                        resp.Logs[i].FriendlyName = "WebServices";
                    }
                    else if (alLogs[i] == "Webflow-Client.log")
                    {
                        resp.Logs[i].FriendlyName = "Client";
                    }
                    else if (alLogs[i] == "WebflowLib.log")
                    {
                        resp.Logs[i].FriendlyName = "Settings";
                    }
                    else if (alLogs[i] == "WebflowWindowsService.log")
                    {
                        resp.Logs[i].FriendlyName = "Scheduled Workflow Service";
                    }
                    else if (alLogs[i] == "WebflowRunProcess.log")
                    {
                        resp.Logs[i].FriendlyName = "Scheduled Workflow Processor";
                    }
                }

                resp.ResultInfo.ResultCode = "0";
                resp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                resp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                resp.ResultInfo = tRes;
            }
        }

        catch (Exception e)
        {
            DebugOut oConsole = new DebugOut();
            oConsole.LogError("WebflowGetGeneralJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            oConsole.LogError(" " + e.Source, "Webflow");
            oConsole.LogError(" " + e.StackTrace, "Webflow");
            oConsole.LogError("---------------------------------------------------------------------", "Webflow");

            resp.ResultInfo.ResultCode = "-5";
            resp.ResultInfo.ResultDetail = e.Message;
            resp.ResultInfo.ResultMessage = e.Message;
        }

        return resp;
    }

    /// <summary>
    /// Admin-only. First tests impersonation with the submitted account; only when that returns "0"
    /// are the account, SMTP, role, event-hook and south-panel settings written.
    /// </summary>
    public WebflowSaveGeneralJSONResponse WebflowSaveGeneralJSON(WebflowSaveGeneralJSONRequest request)
    {
        WebflowSaveGeneralJSONResponse resp = new WebflowSaveGeneralJSONResponse();
        resp.ResultInfo = new ResultInfo();

        ResultInfo tRes = new ResultInfo();
        int i = 0;
        string roles = "";
        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref tRes, true))
            {
                WebflowTestImpersonateJSONRequest impReq = new WebflowTestImpersonateJSONRequest();
                WebflowTestImpersonateJSONResponse impResp = new WebflowTestImpersonateJSONResponse();

                impReq.AccountType = request.AccountType;
                impReq.AccountUser = request.AccountUser;
                impReq.AccountPass = request.AccountPass;
                impReq.AccountDomain = request.AccountDomain;
                // The impersonation test runs with the caller's UserInfo and the submitted account
                // type, user, password and domain.
                impReq.MinimumAuthenticationGroupLevel = AuthenticationLevel.ANY;
                impReq.UserInfo = request.UserInfo;
                impResp = this.WebflowTestImpersonateJSON(impReq);

                if (impResp.ResultInfo.ResultCode == "0")
                {
                    Settings webflowSettings = new Settings();
                    // Settings are written one call at a time, so an exception partway leaves the
                    // earlier values saved while the catch returns "-5".
                    webflowSettings.SetGeneralValue("AccountType", request.AccountType);
                    webflowSettings.SetGeneralValue("AccountUser", request.AccountUser);
                    webflowSettings.SetGeneralValue("AccountPass", request.AccountPass);
                    webflowSettings.SetGeneralValue("AccountDomain", request.AccountDomain);
                    webflowSettings.SetGeneralValue("SMTPServer", request.SMTPServer);
                    webflowSettings.SetGeneralValue("SMTPUser", request.SMTPUser);
                    webflowSettings.SetGeneralValue("SMTPPassword", request.SMTPPassword);
                    webflowSettings.SetGeneralValue("SMTPUseSSL", request.SMTPUseSSL);

                    // Joins the roles with "*&*", the same separator WebflowGetGeneralJSON and the
                    // login check split on; a null AdminRoles array throws into the catch.
                    for (i = 0; i <= request.AdminRoles.Length - 1; i++)
                    {
                        if (roles.Length > 0)
                        {
                            roles = roles + "*&*";
                        }
                        roles = roles + request.AdminRoles[i];
                    }
                    webflowSettings.SetGeneralValue("AdminRoles", roles);

                    string eventHookItems = "";
                    for (i = 0; i <= request.EventHooks.Length - 1; i++)
                    {
                        if (eventHookItems.Length > 0)
                        {
                            eventHookItems = eventHookItems + "*&*";
                        }
                        // Each element is cast to object[] and its first two fields are joined as
                        // "field0*|*field1", the inverse of the parsing in WebflowGetGeneralJSON;
                        // [["Obj1","Ev1"]] becomes "Obj1*|*Ev1".
                        eventHookItems = eventHookItems + ((object[])request.EventHooks[i])[0] + "*|*" + ((object[])request.EventHooks[i])[1];
                    }
                    webflowSettings.SetGeneralValue("TriggerEventHookObjects", eventHookItems);

                    string southPanelItems = "";
                    for (i = 0; i <= request.SouthPanel.Length - 1; i++)
                    {
                        if (southPanelItems.Length > 0)
                        {
                            southPanelItems = southPanelItems + "*&*";
                        }
                        // South panel items keep three fields each, e.g. ["A","B","C"] becomes
                        // "A*|*B*|*C".
                        southPanelItems = southPanelItems + ((object[])request.SouthPanel[i])[0] + "*|*" + ((object[])request.SouthPanel[i])[1] + "*|*" + ((object[])request.SouthPanel[i])[2];
                    }
                    webflowSettings.SetGeneralValue("ShowSouthPanelObjects", southPanelItems);

                    resp.ResultInfo.ResultCode = "0";
                    resp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    resp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    // A failed impersonation test returns its own result at once, and nothing has
                    // been saved at that point.
                    resp.ResultInfo = impResp.ResultInfo;
                    return resp;
                }
            }
            else
            {
                resp.ResultInfo = tRes;
            }
        }
        catch (Exception e)
        {
            DebugOut oConsole = new DebugOut();
            oConsole.LogError("WebflowSaveGeneralJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            oConsole.LogError(" " + e.Source, "Webflow");
            oConsole.LogError(" " + e.StackTrace, "Webflow");
            oConsole.LogError("---------------------------------------------------------------------", "Webflow");

            resp.ResultInfo.ResultCode = "-5";
            resp.ResultInfo.ResultDetail = e.Message;
            resp.ResultInfo.ResultMessage = e.Message;
        }

        return resp;
    }

    #endregion
}
}

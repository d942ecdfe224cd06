/*
 * Serves the JSON administration calls for workflow processes, settings upgrades, account
 * impersonation tests and e-mailing log files. Each public method builds a response with a fresh
 * ResultInfo and first calls IsFortisBlueAdminAuthenticated. On failure it returns the ResultInfo
 * filled by that check; on success it reads or writes through a new Settings object. Stored lists
 * are flat strings: items are joined with "*&*" and fields within an item with "*|*", so
 * WebflowSaveProcessJSON writes the format that WebflowGetAllProcessesJSON parses.
 * WebflowUpgradeSettingsJSON calls WebflowTestImpersonateJSON to check the configured accounts and
 * migrates the settings schema from 1.0 to 1.1 to 1.2 in one pass. Any exception is logged through
 * DebugOut and returned with ResultCode "-5".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Data.OleDb;
using System.ServiceProcess;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Microsoft.Win32;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Diagnostics;
using System.Linq;
using System.Security.Authentication;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;


using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using WebflowServiceProxy;
using System.Collections.Concurrent;
using System.Security.Principal;
using System.Web;

namespace WebflowServiceProxy
{
    public partial class WebflowService : IWebflowService
    {
        #region New Methods for JSON Web Service

        /// <summary>
        /// Returns every process's settings in PSSettings, plus two jagged arrays, Steps and
        /// WebShortcuts, whose first index matches PSSettings. Each inner row is a three-element
        /// object array: a type tag ("Step", "Internet" or "FormIt"), the item's name and its
        /// description. The rows come from resolving each name in the process's flat strings with a
        /// separate Settings lookup.
        /// </summary>
        public WebflowGetAllProcessesJSONResponse WebflowGetAllProcessesJSON(WebflowGetAllProcessesJSONRequest request)
        {
            WebflowGetAllProcessesJSONResponse vResult = new WebflowGetAllProcessesJSONResponse();
            // vResult.ResultInfo is filled on success or in the catch. vResultInfo is filled only
            // by the authentication check and replaces the response's ResultInfo when that check
            // fails.
            vResult.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo vResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            int iProcess = 0;
            // Declared outside the loops; iItem is reused by both the step loop and the shortcut
            // loop of each process.
            int iItem = 0;

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref vResultInfo, true) == true)
                {
                    Settings vSettings = new Settings();

                    ArrayList vProcesses = vSettings.GetAllProcesses();
                    // All three arrays are sized to the process count, so index iProcess in
                    // PSSettings, Steps and WebShortcuts always refers to the same process.
                    vResult.PSSettings = new ProcessSettings[vProcesses.Count];
                    vResult.Steps = new object[vProcesses.Count][][];
                    vResult.WebShortcuts = new object[vProcesses.Count][][];

                    for (iProcess = 0; iProcess <= vProcesses.Count - 1; iProcess++)
                    {
                        // The ArrayList is untyped, so each element is cast. An element of another
                        // type throws InvalidCastException, and the whole call ends in the catch
                        // with code "-5".
                        vResult.PSSettings[iProcess] = (ProcessSettings)vProcesses[iProcess];

                        // Splitting an empty string would give one empty name to look up, so an
                        // empty strSteps produces an empty row array instead.
                        if (vResult.PSSettings[iProcess].strSteps.Length > 0)
                        {
                            // "Approve*&*Review" splits to ["Approve", "Review"];
                            // StringSplitOptions.None keeps empty entries, so a doubled separator
                            // yields an empty step name.
                            string[] vSteps = vResult.PSSettings[iProcess].strSteps.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            vResult.Steps[iProcess] = new object[vSteps.Length][];

                            for (iItem = 0; iItem <= vSteps.Length - 1; iItem++)
                            {
                                // Steps are stored by name only, so the description has to be
                                // fetched from the step's own settings for each entry.
                                StepSettings vStepSettings = vSettings.GetStep(vSteps[iItem]);
                                vResult.Steps[iProcess][iItem] = new object[3];
                                vResult.Steps[iProcess][iItem][0] = "Step";
                                vResult.Steps[iProcess][iItem][1] = vStepSettings.strName;
                                vResult.Steps[iProcess][iItem][2] = vStepSettings.strDescription;
                            }
                        }
                        else
                        {
                            // A zero-length array rather than null, so the client can iterate
                            // every process's row list without a null check.
                            vResult.Steps[iProcess] = new object[0][];
                        }

                        if (vResult.PSSettings[iProcess].strWebShortcuts.Length > 0)
                        {
                            string[] vWebShortcuts = vResult.PSSettings[iProcess].strWebShortcuts.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            vResult.WebShortcuts[iProcess] = new object[vWebShortcuts.Length][];

                            for (iItem = 0; iItem <= vWebShortcuts.Length - 1; iItem++)
                            {
                                // Each shortcut entry is "name*|*type", for example
                                // "Portal*|*Internet" becomes ["Portal", "Internet"]. Index 1 is
                                // read next, so every entry is expected to contain the "*|*"
                                // separator.
                                string[] vShortcutParts = vWebShortcuts[iItem].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                vResult.WebShortcuts[iProcess][iItem] = new object[3];

                                // The type field chooses which settings store resolves the name. A
                                // type other than "Internet" or "FormIt" leaves that row as three
                                // nulls.
                                if (vShortcutParts[1] == "Internet")
                                {
                                    WebShortcutSettings vWebShortcutSettings = vSettings.GetWebShortcut(vShortcutParts[0]);
                                    vResult.WebShortcuts[iProcess][iItem][0] = "Internet";
                                    vResult.WebShortcuts[iProcess][iItem][1] = vWebShortcutSettings.strName;
                                    vResult.WebShortcuts[iProcess][iItem][2] = vWebShortcutSettings.strDescription;
                                }
                                else if (vShortcutParts[1] == "FormIt")
                                {
                                    FormItSettings vFormItSettings = vSettings.GetFormIt(vShortcutParts[0]);
                                    vResult.WebShortcuts[iProcess][iItem][0] = "FormIt";
                                    vResult.WebShortcuts[iProcess][iItem][1] = vFormItSettings.strName;
                                    vResult.WebShortcuts[iProcess][iItem][2] = vFormItSettings.strDescription;
                                }
                            }
                        }
                        else
                        {
                            vResult.WebShortcuts[iProcess] = new object[0][];
                        }
                    }

                    // Set only after every process has been built. If an exception occurs partway
                    // through, the partly filled arrays stay in the response, but the catch sets
                    // the code to "-5".
                    vResult.ResultInfo.ResultCode = "0";
                    vResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    vResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    // The authentication failure result replaces the whole ResultInfo, so its code
                    // and texts come from IsFortisBlueAdminAuthenticated.
                    vResult.ResultInfo = vResultInfo;
                }
            }
            catch (Exception ex)
            {
                // The log gets four entries under the "Webflow" category: message, source, stack
                // trace and a separator line. The same exception's stack trace and message are
                // then returned to the caller.
                DebugOut obj = new DebugOut();
                obj.LogError("WebflowGetAllProcessesJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                obj.LogError(" " + ex.Source, "Webflow");
                obj.LogError(" " + ex.StackTrace, "Webflow");
                obj.LogError("---------------------------------------------------------------------", "Webflow");

                vResult.ResultInfo.ResultCode = "-5";
                vResult.ResultInfo.ResultDetail = ex.StackTrace;
                vResult.ResultInfo.ResultMessage = ex.Message;
            }

            return vResult;
        }

        /// <summary>
        /// Creates or overwrites a process. The request's Steps and WebShortcuts are flattened into
        /// the "*&amp;*" and "*|*" strings that WebflowGetAllProcessesJSON parses. With Action
        /// "Modify", values are written whether or not the name exists. Otherwise they are written
        /// only when the name is new. A name that is already taken sets ProcessExists to true and
        /// writes nothing.
        /// </summary>
        public WebflowSaveProcessJSONResponse WebflowSaveProcessJSON(WebflowSaveProcessJSONRequest request)
        {
            WebflowSaveProcessJSONResponse vResult = new WebflowSaveProcessJSONResponse();
            vResult.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo vResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            int iProcess = 0;

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref vResultInfo, true) == true)
                {
                    Settings vSettings = new Settings();
                    string vSteps = "";
                    string vWebShortcuts = "";

                    for (iProcess = 0; iProcess <= request.Steps.Length - 1; iProcess++)
                    {
                        // A separator goes before every item except the first, so ["A", "B", "C"]
                        // becomes "A*&*B*&*C". The test is on the built string's length, so an
                        // empty first item gets no separator after it: ["", "B"] gives "B".
                        if (vSteps.Length > 0)
                        {
                            vSteps += "*&*";
                        }

                        vSteps += request.Steps[iProcess];
                    }

                    for (iProcess = 0; iProcess <= request.WebShortcuts.Length - 1; iProcess++)
                    {
                        if (vWebShortcuts.Length > 0)
                        {
                            vWebShortcuts += "*&*";
                        }

                        // Each WebShortcuts element must be an object array holding the name at
                        // [0] and the type at [1]. ["Portal", "Internet"] becomes
                        // "Portal*|*Internet". A null field concatenates as empty text, and a
                        // non-array element throws on the cast.
                        vWebShortcuts += ((object[])request.WebShortcuts[iProcess])[0] + "*|*" + ((object[])request.WebShortcuts[iProcess])[1];
                    }

                    // "Modify" skips the existence check, so it also creates a process under a new
                    // name, but it is audited as a modify.
                    if (request.Action == "Modify")
                    {
                        vResult.ProcessExists = false;

                        // The process is saved as seven named values, one call each and in this
                        // order. The Steps and WebShortcuts written here are the joined strings
                        // built above, not the request arrays.
                        vSettings.SetProcessValue(request.Name, "Description", request.Description);
                        vSettings.SetProcessValue(request.Name, "NumberOfSteps", request.NumberOfSteps);
                        vSettings.SetProcessValue(request.Name, "NumberOfWebShortcuts", request.NumberOfWebShortcuts);
                        vSettings.SetProcessValue(request.Name, "DocType", request.DocType);
                        vSettings.SetProcessValue(request.Name, "DocTypeID", request.DocTypeID);
                        vSettings.SetProcessValue(request.Name, "Steps", vSteps);
                        vSettings.SetProcessValue(request.Name, "WebShortcuts", vWebShortcuts);

                        // The audit receives extra detail as parallel name and value arrays of
                        // equal length; here that is the single pair DocType and the request's
                        // DocType.
                        AuditWorkflowEvent(WorkflowAuditEvent.UserProcessModify, request.Name, request.UserInfo, new string[1] { "DocType" }, new string[1] { request.DocType });
                    }
                    else if (vSettings.ProcessExists(request.Name) == false)
                    {
                        vResult.ProcessExists = false;

                        vSettings.SetProcessValue(request.Name, "Description", request.Description);
                        vSettings.SetProcessValue(request.Name, "NumberOfSteps", request.NumberOfSteps);
                        vSettings.SetProcessValue(request.Name, "NumberOfWebShortcuts", request.NumberOfWebShortcuts);
                        vSettings.SetProcessValue(request.Name, "DocType", request.DocType);
                        vSettings.SetProcessValue(request.Name, "DocTypeID", request.DocTypeID);
                        vSettings.SetProcessValue(request.Name, "Steps", vSteps);
                        vSettings.SetProcessValue(request.Name, "WebShortcuts", vWebShortcuts);

                        AuditWorkflowEvent(WorkflowAuditEvent.UserProcessCreate, request.Name, request.UserInfo, new string[1] { "DocType" }, new string[1] { request.DocType });
                    }
                    else
                    {
                        // No write and no audit happen here, yet the ResultCode below is still
                        // "0", so a caller must read ProcessExists to learn that the save was
                        // refused.
                        vResult.ProcessExists = true;
                    }

                    vResult.ResultInfo.ResultCode = "0";
                    vResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    vResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    vResult.ResultInfo = vResultInfo;
                }
            }
            catch (Exception ex)
            {
                DebugOut obj = new DebugOut();
                obj.LogError("WebflowSaveProcessJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                obj.LogError(" " + ex.Source, "Webflow");
                obj.LogError(" " + ex.StackTrace, "Webflow");
                obj.LogError("---------------------------------------------------------------------", "Webflow");

                vResult.ResultInfo.ResultCode = "-5";
                vResult.ResultInfo.ResultDetail = ex.StackTrace;
                vResult.ResultInfo.ResultMessage = ex.Message;
            }

            return vResult;
        }

        /// <summary>
        /// Deletes a process by name. When DeleteProcess returns true, the delete is audited and
        /// code "0" is returned. When it returns false, nothing is audited and code "50" is
        /// returned with resource texts.
        /// </summary>
        public WebflowDeleteProcessJSONResponse WebflowDeleteProcessJSON(WebflowDeleteProcessJSONRequest request)
        {
            WebflowDeleteProcessJSONResponse vResult = new WebflowDeleteProcessJSONResponse();
            vResult.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo vResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref vResultInfo, true) == true)
                {
                    Settings vSettings = new Settings();

                    if (vSettings.DeleteProcess(request.Name) == true)
                    {
                        AuditWorkflowEvent(WorkflowAuditEvent.UserProcessDelete, request.Name, request.UserInfo);

                        vResult.ResultInfo.ResultCode = "0";
                        vResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        vResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    }
                    else
                    {
                        // A failed delete that did not throw is reported with its own code, "50",
                        // instead of the "-5" used for exceptions.
                        vResult.ResultInfo.ResultCode = "50";
                        vResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingProcessDetail");
                        vResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                    }
                }
                else
                {
                    vResult.ResultInfo = vResultInfo;
                }
            }
            catch (Exception ex)
            {
                DebugOut obj = new DebugOut();
                obj.LogError("WebflowDeleteProcessJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                obj.LogError(" " + ex.Source, "Webflow");
                obj.LogError(" " + ex.StackTrace, "Webflow");
                obj.LogError("---------------------------------------------------------------------", "Webflow");

                vResult.ResultInfo.ResultCode = "-5";
                vResult.ResultInfo.ResultDetail = ex.StackTrace;
                vResult.ResultInfo.ResultMessage = ex.Message;
            }

            return vResult;
        }

        /// <summary>
        /// Reports whether the general (web console) settings and the service settings are
        /// configured, and migrates the settings schema when the general settings exist. Both flags
        /// are decided by test impersonations of the stored accounts. The service flag also
        /// requires the stored Fortis credentials to validate. ResultCode "0" means the checks ran,
        /// not that the settings are configured.
        /// </summary>
        public WebflowUpgradeSettingsJSONResponse WebflowUpgradeSettingsJSON(WebflowUpgradeSettingsJSONRequest request)
        {
            WebflowUpgradeSettingsJSONResponse vResult = new WebflowUpgradeSettingsJSONResponse();
            vResult.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo vResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {

                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref vResultInfo, true) == true)
                {
                    Settings vSettings = new Settings();
                    if (vSettings.GeneralExists() == true)
                    {
                        GeneralSettings vGeneralSettings = vSettings.GetGeneral();
                        // An empty account user marks the general settings as unconfigured without
                        // trying to impersonate.
                        if (string.IsNullOrEmpty(vGeneralSettings.strAccountUser) == true)
                        {
                            vResult.GeneralSettingsConfigured = false;
                        }
                        else
                        {
                            //  18. Check to see if the web console's "Network Access Account" can impersonate users.
                            WebflowTestImpersonateJSONRequest vValidateRequest = new WebflowTestImpersonateJSONRequest();
                            WebflowTestImpersonateJSONResponse vValidateResponse = new WebflowTestImpersonateJSONResponse();

                            vValidateRequest.AccountType = vGeneralSettings.strAccountType;
                            vValidateRequest.AccountUser = vGeneralSettings.strAccountUser;
                            vValidateRequest.AccountPass = vGeneralSettings.strAccountPass;
                            vValidateRequest.AccountDomain = vGeneralSettings.strAccountDomain;
                            // The web console account only has to meet AuthenticationLevel.ANY;
                            // the service account below must meet ADMIN.
                            vValidateRequest.MinimumAuthenticationGroupLevel = AuthenticationLevel.ANY;
                            vValidateRequest.UserInfo = request.UserInfo;
                            // This calls the public endpoint method directly, so the caller's
                            // UserInfo goes through the admin authentication check a second time
                            // inside it.
                            vValidateResponse = WebflowTestImpersonateJSON(vValidateRequest);

                            if (vValidateResponse.ResultInfo.ResultCode == "0")
                            {
                                vResult.GeneralSettingsConfigured = true;
                            }
                            else
                            {
                                vResult.GeneralSettingsConfigured = false;
                            }
                        }

                        // The version string drives the migrations. They are chained: a "1.0"
                        // store runs the 1.1 block, which sets this local to "1.1", so the 1.2
                        // block also runs in the same call. Any other value skips the block it
                        // does not match.
                        string vSettingsVersion = vGeneralSettings.strSettingsVersion;

                        //Only run these upgrades to schema version 1.0
                        //In upgrade to schema version 1.1 copy off all the user settings to a backup folder in case the encryption gets messed up on migrating the users (which has happened)
                        //Next Store domain user names instead of display names, get the user ids from groups and users call and update them in settings, update role members to store userids instead of user names
                        //Upgrade to schema version 1.1
                        #region UpgradeTov1.1
                        if (vSettingsVersion == "1.0")
                        {
                            //Backup User settings for reimport if the encryption messes up.
                            string vBasePath = vSettings.GetBaseDirectory();
                            // CreateDirectory does nothing if the folder already exists, and
                            // File.Copy is told to overwrite, so a repeated upgrade replaces the
                            // earlier backup. GetFiles lists only the top level of the Settings
                            // folder.
                            System.IO.Directory.CreateDirectory(vBasePath + "\\Settings_Backup_v1.0");
                            string[] filePaths = System.IO.Directory.GetFiles(vBasePath + "\\Settings");
                            foreach (string file in filePaths)
                            {
                                string fileName = System.IO.Path.GetFileName(file);
                                System.IO.File.Copy(file, vBasePath + "\\Settings_Backup_v1.0\\" + fileName, true);
                            }

                            GroupsAndUsersGetRequest GroupsAndUsersGetJSONRequest = new GroupsAndUsersGetRequest();
                            GroupsAndUsersGetJSONRequest.UserInfo = request.UserInfo;
                            // User IDs come from the groups and users call. If it fails, the throw
                            // below ends the upgrade through the catch before SettingsVersion is
                            // raised, so the migration runs again on the next call.
                            GroupsAndUsersGetResponse GroupsAndUsersGet = GroupsAndUsersGetJSONProxy(GroupsAndUsersGetJSONRequest);

                            if (GroupsAndUsersGet.ResultInfo.ResultCode == "0")
                            {
                                //get userid for user
                                //store userid instead of display name
                                ArrayList vUsers = vSettings.GetAllUsers(true);
                                WebflowGetAllRolesJSONResponse vAllRoles = getAllRoles(GetSortedBlueUsersAndGroups(request.UserInfo, SortType.UserName), true);
                                UserSettingsComparer comparer = new UserSettingsComparer();
                                UserSettingsStringComparer stringcomparer = new UserSettingsStringComparer();
                                // Sorting is required because BinarySearch below only works on a
                                // list ordered the same way as the comparer used to search it.
                                // UserSettingsComparer and UserSettingsStringComparer must
                                // therefore order by the same key.
                                vUsers.Sort(comparer);

                                //Store OOTO user Id's too
                                //match the domainuserame with the OutOfTheOfficeUserID in GroupsAndUsersGet.GroupAndUser

                                ArrayList vGroupAndUsers = new ArrayList(GroupsAndUsersGet.GroupsAndUsers);
                                BlueUsersSortByNameComparer groupscomparer = new BlueUsersSortByNameComparer();
                                BlueUsersByNameComparer groupstringcomparer = new BlueUsersByNameComparer();
                                vGroupAndUsers.Sort(groupscomparer);

                                List<UserSettings> vGroupsAndUsersToSet = new List<UserSettings>();
                                // Reused for each role, and cleared at the start of each, to drop
                                // repeated first members when the role string is rebuilt.
                                HashSet<System.Guid> vSetUserIDs = new HashSet<System.Guid>();
                                for (int vGroupAndUser = 0; vGroupAndUser <= GroupsAndUsersGet.GroupsAndUsers.Length - 1; vGroupAndUser++)
                                {
                                    // Only user entries are migrated; groups are skipped,
                                    // including for role membership.
                                    if (GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].Type == "User")
                                    {
                                        // The user settings are searched by the directory entry's
                                        // DomainUserName. A negative result means there is no
                                        // stored settings entry; that user's settings are left
                                        // alone, but the role loop below still runs for the user.
                                        int vUser = vUsers.BinarySearch(GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].DomainUserName, stringcomparer);

                                        if (vUser >= 0)
                                        {
                                            UserSettings vUserSetting = (UserSettings)vUsers[vUser];
                                            vUserSetting.strUserID = GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].ID.ToString();

                                            // Out-of-office user names are replaced by IDs. If the
                                            // delegate is the user (compared case-insensitively),
                                            // the user's own ID is stored. Otherwise the delegate
                                            // is looked up by name. If it is not found, for
                                            // example "DOM\x" is absent from the directory, the
                                            // user's own ID is stored as the fallback. Either way
                                            // strOOTOUser is cleared.
                                            if (vUserSetting.strOOTOUser.ToLower() == GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].DomainUserName.ToLower())
                                            {
                                                vUserSetting.strOOTOUser = "";
                                                vUserSetting.strOOTOUserID = GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].ID.ToString();
                                            }
                                            else
                                            {
                                                int vOOTOUser = vGroupAndUsers.BinarySearch(vUserSetting.strOOTOUser, groupstringcomparer);

                                                if (vOOTOUser >= 0)
                                                {
                                                    // A match is cast to the User data contract, so
                                                    // entries in the sorted copy are expected to be User
                                                    // objects.
                                                    DORLERIA.FortisBlue.DataContracts.User vOOTOUserGet = (DORLERIA.FortisBlue.DataContracts.User)vGroupAndUsers[vOOTOUser];
                                                    vUserSetting.strOOTOUserID = vOOTOUserGet.ID.ToString();
                                                }
                                                else
                                                {
                                                    vUserSetting.strOOTOUserID = GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].ID.ToString();
                                                }

                                                vUserSetting.strOOTOUser = "";
                                            }
                                            // Updated settings are collected and written together
                                            // after the loop by the single SetUserValue call.
                                            vGroupsAndUsersToSet.Add(vUserSetting);
                                        }


                                        // Each role holds member rows with two entries, [0] and
                                        // [1], each with a Name and a UserID. Each user's ID is
                                        // copied into every entry whose name matches
                                        // case-insensitively. This scans all role members once per
                                        // user.
                                        for (int vRole = 0; vRole <= vAllRoles.Users.Length - 1; vRole++)
                                        {
                                            for (int vMember = 0; vMember <= vAllRoles.Users[vRole].Length - 1; vMember++)
                                            {
                                                if (vAllRoles.Users[vRole][vMember][0].Name.ToString().ToLower() == GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].DomainUserName.ToLower())
                                                {
                                                    vAllRoles.Users[vRole][vMember][0].UserID = GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].ID.ToString();
                                                }

                                                if (vAllRoles.Users[vRole][vMember][1].Name.ToString().ToLower() == GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].DomainUserName.ToLower())
                                                {
                                                    vAllRoles.Users[vRole][vMember][1].UserID = GroupsAndUsersGet.GroupsAndUsers[vGroupAndUser].ID.ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                                vSettings.SetUserValue(vGroupsAndUsersToSet);

                                //Role names are unchanged don't need to delete or insert, just update the values
                                for (int vRole = 0; vRole <= vAllRoles.Users.Length - 1; vRole++)
                                {
                                    // Rebuilds each role's Users value as "id0*|*id1" items joined
                                    // by "*&*". Rows whose first entry never got a UserID are
                                    // dropped, and only the first row for a given first ID is
                                    // kept. Rows (idA, idB), (idA, idC) and (idD, no ID) give
                                    // "idA*|*idB*&*idD*|*".
                                    string vNewRoleUsers = "";
                                    vSetUserIDs.Clear();
                                    for (int vLevel = 0; vLevel <= vAllRoles.Users[vRole].Length - 1; vLevel++)
                                    {
                                        if (string.IsNullOrEmpty(vAllRoles.Users[vRole][vLevel][0].UserID) == false)
                                        {
                                            // Parsing into a Guid makes the duplicate check
                                            // independent of letter case. A UserID that is not in
                                            // a Guid format throws here and ends the upgrade with
                                            // "-5".
                                            System.Guid vMember1 = new System.Guid(vAllRoles.Users[vRole][vLevel][0].UserID);
                                            if (vSetUserIDs.Contains(vMember1) == false)
                                            {
                                                vSetUserIDs.Add(vMember1);
                                                if (vNewRoleUsers.Length > 0)
                                                {
                                                    vNewRoleUsers += "*&*";
                                                }

                                                vNewRoleUsers += vAllRoles.Users[vRole][vLevel][0].UserID + "*|*" + vAllRoles.Users[vRole][vLevel][1].UserID;
                                            }
                                        }
                                    }
                                    // RSSettings and Users share their first index, so the role at
                                    // this index is updated in place by name; no role is deleted
                                    // or inserted.
                                    vSettings.SetRoleValue(((CBaseSetting)vAllRoles.RSSettings[vRole]).strName, "Users", vNewRoleUsers);
                                }
                            }
                            else
                            {
                                throw new Exception(GroupsAndUsersGet.ResultInfo.ResultMessage);
                            }
                            // Raised only after the users and all roles have been written, so an
                            // exception earlier in this block leaves the version at "1.0".
                            vSettings.SetGeneralValue("SettingsVersion", "1.1");
                            vSettingsVersion = "1.1";
                        }
                        #endregion

                        #region UpgradeTov1.2
                        //Upgrade to schema version 1.2
                        //In upgrade to schema version 1.2 copy off all the user settings to a backup folder in case the encryption gets messed up on migrating the users (which has happened)
                        //Update scheduled process settings such as log retention to new defaults
                        //Upgrade to schema version 1.2
                        if (vSettingsVersion == "1.1")
                        {

                            //Backup User settings for reimport if the encryption messes up.
                            string vBasePath = vSettings.GetBaseDirectory();
                            System.IO.Directory.CreateDirectory(vBasePath + "\\Settings_Backup_v1.1");
                            string[] filePaths = System.IO.Directory.GetFiles(vBasePath + "\\Settings");
                            foreach (string file in filePaths)
                            {
                                string fileName = System.IO.Path.GetFileName(file);
                                System.IO.File.Copy(file, vBasePath + "\\Settings_Backup_v1.1\\" + fileName, true);
                            }

                            //Set the new log retention default on every scheduled process.
                            ArrayList vProcess15 = vSettings.GetAllScheduledProcesses();
                            for (int vProcess = 0; vProcess <= vProcess15.Count - 1; vProcess++)
                            {
                                ScheduledProcessSettings vScheduledProcessSettings = (ScheduledProcessSettings)vProcess15[vProcess];
                                vSettings.SetScheduledProcessValue(vScheduledProcessSettings.strName,
                                    "LogRetentionDays", "365");                                
                            }
                            

                            // Marks the store as 1.2, so a later call runs neither migration
                            // block.
                            vSettings.SetGeneralValue("SettingsVersion", "1.2");
                            vSettingsVersion = "1.2";
                        }
                        #endregion
                    }
                    else
                    {
                        // Without general settings there is nothing to migrate, and the flag is
                        // false.
                        vResult.GeneralSettingsConfigured = false;
                    }

                    if (vSettings.ServiceExists() == true)
                    {
                        ServiceSettings vServiceSettings = vSettings.GetService();
                        // The service counts as configured only if the account user, the Fortis
                        // user and the Fortis password are all non-empty; otherwise no
                        // impersonation is attempted.
                        if (string.IsNullOrEmpty(vServiceSettings.strAccountUser) == true || string.IsNullOrEmpty(vServiceSettings.strFortisUser) == true || string.IsNullOrEmpty(vServiceSettings.strFortisPassword) == true)
                        {
                            vResult.ServiceSettingsConfigured = false;
                        }
                        else
                        {
                            //19. Check to see if the service's "Network Access Account" can impersonate users.
                            WebflowTestImpersonateJSONRequest vValidateRequest = new WebflowTestImpersonateJSONRequest();
                            WebflowTestImpersonateJSONResponse vValidateResponse = new WebflowTestImpersonateJSONResponse();

                            vValidateRequest.AccountType = vServiceSettings.strAccountType;
                            vValidateRequest.AccountUser = vServiceSettings.strAccountUser;
                            vValidateRequest.AccountPass = vServiceSettings.strAccountPass;
                            vValidateRequest.AccountDomain = vServiceSettings.strAccountDomain;
                            vValidateRequest.MinimumAuthenticationGroupLevel = AuthenticationLevel.ADMIN;
                            vValidateRequest.UserInfo = request.UserInfo;

                            vValidateResponse = WebflowTestImpersonateJSON(vValidateRequest);

                            if (vValidateResponse.ResultInfo.ResultCode == "0")
                            {
                                vResult.ServiceSettingsConfigured = true;

                                // Passing impersonation is not enough on its own. The stored
                                // Fortis credentials are also validated as a "Service Client" from
                                // the caller's IP address, and this check decides the final flag.
                                if (IsFortisBlueUserValid(vServiceSettings.strFortisUser, vServiceSettings.strFortisPassword, "Service Client", request.UserInfo.IPAddress) == true)
                                {
                                    vResult.ServiceSettingsConfigured = true;
                                }
                                else
                                {
                                    vResult.ServiceSettingsConfigured = false;
                                }
                            }
                            else
                            {
                                vResult.ServiceSettingsConfigured = false;
                            }
                        }
                    }
                    else
                    {
                        vResult.ServiceSettingsConfigured = false;
                    }

                    // Success is reported even when either flag is false; the flags carry the
                    // configuration state.
                    vResult.ResultInfo.ResultCode = "0";
                    vResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    vResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    vResult.ResultInfo = vResultInfo;
                }

            }
            catch (Exception ex)
            {
                DebugOut obj = new DebugOut();
                obj.LogError("WebflowUpgradeSettingsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                obj.LogError(" " + ex.Source, "Webflow");
                obj.LogError(" " + ex.StackTrace, "Webflow");
                obj.LogError("---------------------------------------------------------------------", "Webflow");

                vResult.ResultInfo.ResultCode = "-5";
                vResult.ResultInfo.ResultDetail = ex.StackTrace;
                vResult.ResultInfo.ResultMessage = ex.Message;
            }

            return vResult;
        }

        /// <summary>
        /// Checks that the given account can be impersonated and meets the requested minimum
        /// permission level. The result is only a code and texts; the impersonation is undone
        /// before returning. Undo calls appear in the success path, the catch and the finally, and
        /// each one is guarded by bImpersonating.
        /// </summary>
        public WebflowTestImpersonateJSONResponse WebflowTestImpersonateJSON(WebflowTestImpersonateJSONRequest request)
        {
            WebflowTestImpersonateJSONResponse vResult = new WebflowTestImpersonateJSONResponse();
            vResult.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo vResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            bool bIsNetworkService = false;
            bool bIsAdministrator = false;
            // Created before the try so the catch and finally can reach it and undo any
            // impersonation left active by an exception.
            ImpersonateUser oImpersonator = new ImpersonateUser();

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref vResultInfo, true) == true)
                {
                    string vAccountDomain = "";

                    // For local account use the local machine name otherwise use the provided domain name
                    if (request.AccountType == "Local")
                    {
                        // "Local" ignores AccountDomain and uses this machine's name. Any other
                        // AccountType uses the supplied domain as given.
                        vAccountDomain = Environment.MachineName;
                    }
                    else
                    {
                        vAccountDomain = request.AccountDomain;
                    }

                    // Test Account Impersonation credentials
                    string sUserName = "";

                    // The call fills sUserName, bIsNetworkService and bIsAdministrator by
                    // reference. The two flags feed the permission check, and on failure a
                    // non-empty sUserName is returned as the error detail.
                    if (oImpersonator.impersonateValidUser(request.AccountUser, vAccountDomain, request.AccountPass, ref sUserName, ref bIsNetworkService, ref bIsAdministrator) == true)
                    {
                        string sMessage = "";
                        string sDetail = "";

                        // On failure, sMessage and sDetail are filled by the check and returned as
                        // they are.
                        if (MinimumPermissionsCheck(request.MinimumAuthenticationGroupLevel, bIsNetworkService, bIsAdministrator, ref sMessage, ref sDetail) == true)
                        {
                            vResult.ResultInfo.ResultCode = "0";
                            vResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                            vResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        }
                        else
                        {
                            vResult.ResultInfo.ResultCode = "-5";
                            vResult.ResultInfo.ResultMessage = sMessage;
                            vResult.ResultInfo.ResultDetail = sDetail;
                        }

                        // Abandon the impersonation
                        if (oImpersonator.bImpersonating == true)
                        {
                            oImpersonator.undoImpersonation();
                        }
                    }
                    else
                    {
                        vResult.ResultInfo.ResultCode = "-5";

                        // Uses any text set by the failed impersonation attempt; otherwise it
                        // falls back to the generic invalid credentials detail.
                        if (sUserName.Length > 0)
                        {
                            vResult.ResultInfo.ResultDetail = sUserName;
                        }
                        else
                        {
                            vResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcInvalidUserCredDetail");
                        }

                        vResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcInvalidUserCredMsg");
                    }
                }
                else
                {
                    vResult.ResultInfo = vResultInfo;
                }
            }
            catch (Exception ex)
            {
                DebugOut obj = new DebugOut();

                if (oImpersonator.bImpersonating == true)
                {
                    oImpersonator.undoImpersonation();
                }

                obj.LogError("WebflowTestImpersonateJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                obj.LogError(" " + ex.Source, "Webflow");
                obj.LogError(" " + ex.StackTrace, "Webflow");
                obj.LogError("---------------------------------------------------------------------", "Webflow");

                vResult.ResultInfo.ResultCode = "-5";
                vResult.ResultInfo.ResultDetail = ex.StackTrace;
                vResult.ResultInfo.ResultMessage = ex.Message;
            }
            finally
            {
                // Undo the impersonation
                if (oImpersonator.bImpersonating == true)
                {
                    oImpersonator.undoImpersonation();
                }
            }

            return vResult;
        }

        /// <summary>
        /// E-mails the requested log files through the SMTP server in the general settings.
        /// ResultCode starts at "0" and is changed to "-5" by any failure branch: no SMTP server,
        /// no To address, no From address, or a send error. Only files that exist and resolve
        /// inside the Logs folder are attached; the rest are listed in the body as not found.
        /// </summary>
        public WebflowEmailLogsJSONResponse WebflowEmailLogsJSON(WebflowEmailLogsJSONRequest request)
        {
            WebflowEmailLogsJSONResponse vResult = new WebflowEmailLogsJSONResponse();
            vResult.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo vResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            vResult.ResultInfo.ResultCode = "0";

            try
            {
                // Unlike the other methods here, this one passes false as the last argument to the
                // admin check.
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref vResultInfo, false) == true)
                {
                    Settings SettingsObj = new Settings();
                    GeneralSettings vGeneralSettings = SettingsObj.GetGeneral();

                    // split address with a ';'
                    char[] splitter = { ';' };

                    SmtpClient oMailClient = new SmtpClient();
                    MailMessage msg = new MailMessage();

                    // the server is configured, so lets send our mail
                    if (!string.IsNullOrEmpty(vGeneralSettings.strSMTPServer))
                    {
                        oMailClient = new SmtpClient();

                        // A "host:port" value such as "smtp:587" sets the host to "smtp" and the
                        // port to 587. A value without a colon keeps SmtpClient's default port. A
                        // port that is not a number throws and reaches the outer catch.
                        if (vGeneralSettings.strSMTPServer.Contains(":"))
                        {
                            string[] vSMTPServer = vGeneralSettings.strSMTPServer.Split(new char[] { ':' });
                            oMailClient.Host = vSMTPServer[0];
                            oMailClient.Port = Convert.ToInt32(vSMTPServer[1]);
                        }
                        else
                        {
                            oMailClient.Host = vGeneralSettings.strSMTPServer;
                        }

                        // Convert.ToBoolean accepts "True" or "False" in any letter case and
                        // returns false for null; any other text throws FormatException.
                        oMailClient.EnableSsl = Convert.ToBoolean(vGeneralSettings.strSMTPUseSSL);
                        oMailClient.Credentials = new NetworkCredential(vGeneralSettings.strSMTPUser, vGeneralSettings.strSMTPPassword);

                        // there is someone to send it to, so let's send the email
                        if (request.To.Length > 0)
                        {
                            // split the addresses to multiple emails
                            string[] emails = request.To.Split(splitter);

                            // build the message
                            for (int i = 0; i <= emails.Length - 1; i++)
                            {
                                msg.To.Add(new MailAddress(emails[i].Replace(" ", "")));
                            }

                            // now see if there is a "from" address
                            if (request.From.Length > 0)
                            {
                                // there is a "from" address so lets add it
                                msg.From = new MailAddress(request.From);

                                //Check to see if this file exists.
                                string vAttachedFileNames = "";
                                // GetFullPath normalises the Logs folder and keeps its trailing
                                // separator, so the prefix test below matches only files under
                                // that folder, not a sibling folder whose name starts with "Logs".
                                string vLogPath = System.IO.Path.GetFullPath(SettingsObj.GetBaseDirectory() + "\\" + "Logs" + "\\");
                                for (int i = 0; i <= request.Logs.Length - 1; i++)
                                {
                                    // Path and FileName are joined without adding a separator, so
                                    // Path must already end with one. Both conditions must hold;
                                    // otherwise the file is listed as not found and is not
                                    // attached.
                                    if (System.IO.File.Exists(request.Logs[i].Path + request.Logs[i].FileName) == true && System.IO.Path.GetFullPath(request.Logs[i].Path + request.Logs[i].FileName).StartsWith(vLogPath, StringComparison.OrdinalIgnoreCase))
                                    {
                                        msg.Attachments.Add(new System.Net.Mail.Attachment(request.Logs[i].Path + request.Logs[i].FileName));
                                        // Each requested log adds one HTML line to the body,
                                        // whether it was attached or not, so the recipient sees
                                        // the full list that was requested.
                                        vAttachedFileNames += "<BR><FONT color=red size=3>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + request.Logs[i].FriendlyName + ": " + request.Logs[i].FileName + "</FONT>";
                                    }
                                    else
                                    {                                       
                                        vAttachedFileNames = vAttachedFileNames + "<BR><FONT color=red size=3>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + request.Logs[i].FriendlyName + " – *Log file not found.  The file may have been deleted or moved.*</FONT>";
                                    }
                                }

                                // add the subject/title
                                DateTime dtNow = DateTime.Now;
                                // The subject uses the server's local date and time in its current
                                // culture's short formats.
                                msg.Subject = "Workflow Logs - " + dtNow.ToShortDateString() + " " + dtNow.ToShortTimeString();

                                // set the message to be html
                                msg.IsBodyHtml = true;

                                // write the msg
                                msg.Body = "<FONT color=#C00000 size=5><BR>Workflow Log Files</FONT>" +
                                            "<BR><BR><FONT color=blue size=3>&nbsp;&nbsp;&nbsp;&nbsp;Attached Files:&nbsp;</FONT>" +
                                            vAttachedFileNames;

                                // try to send to email, catch any problems
                                try
                                {
                                    // A send failure is caught here and returned with code "-5",
                                    // but unlike the outer catch it is not written to the log.
                                    oMailClient.Send(msg);
                                }
                                catch (Exception ex)
                                {
                                    vResult.ResultInfo.ResultCode = "-5";
                                    vResult.ResultInfo.ResultDetail = ex.StackTrace;
                                    vResult.ResultInfo.ResultMessage = ex.Message;
                                }
                            }
                            else
                            {
                                vResult.ResultInfo.ResultCode = "-5";
                                vResult.ResultInfo.ResultDetail = "You must enter a From address to send an email.";
                                vResult.ResultInfo.ResultMessage = "Missing From Address";
                            }
                        }
                        else
                        {
                            vResult.ResultInfo.ResultCode = "-5";
                            vResult.ResultInfo.ResultDetail = "You must enter a To address to send an email.";
                            vResult.ResultInfo.ResultMessage = "Missing To Address";
                        }
                    }
                    else
                    {
                        vResult.ResultInfo.ResultCode = "-5";
                        vResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSMTPServMustConfig");
                        vResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSMTPServNotConfig");
                    }
                }
                else
                {
                    vResult.ResultInfo = vResultInfo;
                }
            }
            catch (Exception ex)
            {
                DebugOut obj = new DebugOut();
                // These entries are labelled WebflowEmailScheduledRunHistoryJSON rather than this
                // method's name, so a search of the log for this method's failures must use that
                // label.
                obj.LogError("WebflowEmailScheduledRunHistoryJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                obj.LogError(" " + ex.Source, "Webflow");
                obj.LogError(" " + ex.StackTrace, "Webflow");
                obj.LogError("---------------------------------------------------------------------", "Webflow");

                vResult.ResultInfo.ResultCode = "-5";
                vResult.ResultInfo.ResultDetail = ex.StackTrace;
                vResult.ResultInfo.ResultMessage = ex.Message;
            }

            return vResult;
        }


        #endregion
    }
}

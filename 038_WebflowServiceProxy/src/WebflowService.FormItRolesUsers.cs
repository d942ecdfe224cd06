/*
 * Lets an administrator list, save and delete form entries and roles, and list, enable or disable
 * users, with all data read and written through a Settings object. Each public operation builds a
 * response with a fresh ResultInfo, runs an admin or user check that fills a separate ResultInfo
 * on failure, then does its work and sets code "0" with success text from rsMgr. On an exception
 * it logs through DebugOut and returns "-5" with the message and stack trace. Multi-valued
 * settings are flat strings whose entries are joined with "*&*", with "*|*" separating the parts
 * inside one entry, so every reader splits and every writer rejoins with the same separators.
 * Deleting a form or role also sweeps the other stored settings that name it, and getAllRoles is
 * the shared step that turns stored role membership into resolved user arrays.
 */
using System.Collections;
using DORLERIA.Fortis.Server.ResourceMgr;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Description;
using FBAdministrationService = WebflowServiceProxy.FBAdministrationService;
using FBDocumentService = WebflowServiceProxy.FBDocumentService;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    /// <summary>
    /// Returns every stored form entry together with a parallel jagged array of its roles, so
    /// Roles[i] belongs to FISettings[i]; only an authenticated admin gets data.
    /// </summary>
    public WebflowGetAllFormItFormsJSONResponse WebflowGetAllFormItFormsJSON(WebflowGetAllFormItFormsJSONRequest request)
    {
        WebflowGetAllFormItFormsJSONResponse retVal = new WebflowGetAllFormItFormsJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // Kept apart from retVal.ResultInfo so the admin check can fill it through ref, and the
        // else branch can swap the whole object into the response.
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultNewError = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            //Check to see if user is an admin
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultNewError))
            {
                Settings Settings = new Settings();
                // GetAllFormIts returns an untyped ArrayList, and the loop casts each element to
                // FormItSettings; an element of another type throws InvalidCastException, which
                // the catch turns into code "-5".
                ArrayList alForms = Settings.GetAllFormIts();

                // Both arrays are sized to the form count so their indexes stay aligned; with zero
                // forms both are empty and the call still reports success.
                retVal.FISettings = new FormItSettings[alForms.Count];
                retVal.Roles = new string[alForms.Count][];

                for (int inx = 0; inx <= alForms.Count - 1; inx++)
                {
                    retVal.FISettings[inx] = (FormItSettings)alForms[inx];

                    // An empty roles string is special-cased because Split on "" returns a
                    // one-element array holding "", not an empty array. With
                    // StringSplitOptions.None, "Sales*&*HR" gives ["Sales","HR"], and "A*&**&*B"
                    // keeps the empty middle piece as ["A","","B"].
                    if (retVal.FISettings[inx].strRoles.Length > 0)
                    {
                        retVal.Roles[inx] = retVal.FISettings[inx].strRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    }
                    else
                    {
                        retVal.Roles[inx] = new string[0];
                    }
                }

                // Success is reported as code "0", with the detail and message text looked up by
                // key through rsMgr.
                retVal.ResultInfo.ResultCode = "0";
                retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // send back new error
                retVal.ResultInfo = resultNewError;
            }
        }
        catch (Exception e)
        {
            DebugOut debugError = new DebugOut();
            debugError.LogError("WebflowGetAllFormItFormsJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            debugError.LogError(" " + e.Source, "Webflow");
            debugError.LogError(" " + e.StackTrace, "Webflow");
            debugError.LogError("---------------------------------------------------------------------", "Webflow");
            // Anything already placed in retVal before the throw, such as a partly filled
            // FISettings array, stays in the response; only ResultInfo is overwritten with "-5",
            // the stack trace and the message.
            retVal.ResultInfo.ResultCode = "-5";
            retVal.ResultInfo.ResultDetail = e.StackTrace;
            retVal.ResultInfo.ResultMessage = e.Message;
        }

        return retVal;
    }

    /// <summary>
    /// Creates or updates one form entry from a name, description, URL and role list. An Action of
    /// exactly "Modify" writes the values without an existence check, and any other Action value
    /// takes the create path.
    /// </summary>
    public WebflowSaveFormItFormJSONResponse WebflowSaveFormItFormJSON(WebflowSaveFormItFormJSONRequest request)
    {
        WebflowSaveFormItFormJSONResponse retVal = new WebflowSaveFormItFormJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultNewError = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            //Check to see if user is an admin
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultNewError))
            {
                string strName = request.Name;
                Settings Settings = new Settings();
                string strRoles = "";

                // Joins the roles with "*&*" only between items, so ["Sales","HR"] becomes
                // "Sales*&*HR" and an empty array becomes "". The format matches what the list and
                // delete methods split. A null Roles array throws NullReferenceException and ends
                // in the catch.
                for (int inx = 0; inx <= request.Roles.Length - 1; inx++)
                {
                    if (strRoles.Length > 0)
                    {
                        strRoles += "*&*";
                    }
                    strRoles += request.Roles[inx];
                }

                string url = "";

                if (request.URL.ToLower().StartsWith("http://") || request.URL.ToLower().StartsWith("https://"))
                {
                    url = request.URL;
                }
                else
                {
                    url = "http://" + request.URL;
                }

                if (request.Action == "Modify")
                {
                    retVal.FormItFormExists = false;

                    Settings.SetFormItValue(strName, "Description", request.Description);
                    Settings.SetFormItValue(strName, "URL", url);
                    Settings.SetFormItValue(strName, "Roles", strRoles);

                    // The audit entry carries one changed-field pair, the name "URL" with the
                    // normalised URL as its value.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.FormItFormUpdate, strName, request.UserInfo, new string[] { "URL" }, new string[] { url });
                }
                else
                {
                    // On the create path an existing name sets FormItFormExists to true and writes
                    // nothing, yet the result code is still "0", so callers must read the flag
                    // rather than the code to detect a name clash.
                    if (!Settings.FormItExists(strName))
                    {
                        retVal.FormItFormExists = false;

                        Settings.SetFormItValue(strName, "Description", request.Description);
                        Settings.SetFormItValue(strName, "URL", url);
                        Settings.SetFormItValue(strName, "Roles", strRoles);

                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.FormItFormCreate, strName, request.UserInfo, new string[] { "URL" }, new string[] { url });
                    }
                    else
                    {
                        retVal.FormItFormExists = true;
                    }
                }

                retVal.ResultInfo.ResultCode = "0";
                retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // send back new error
                retVal.ResultInfo = resultNewError;
            }
        }
        catch (Exception e)
        {
            DebugOut debugError = new DebugOut();
            debugError.LogError("WebflowSaveFormItFormJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            debugError.LogError(" " + e.Source, "Webflow");
            debugError.LogError(" " + e.StackTrace, "Webflow");
            debugError.LogError("---------------------------------------------------------------------", "Webflow");
            retVal.ResultInfo.ResultCode = "-5";
            retVal.ResultInfo.ResultDetail = e.StackTrace;
            retVal.ResultInfo.ResultMessage = e.Message;
        }

        return retVal;
    }

    /// <summary>
    /// Deletes one form entry and then removes web shortcuts that point at it from every process.
    /// The shortcut sweep, the audit and the success code happen only when DeleteFormIt returns
    /// true.
    /// </summary>
    public WebflowDeleteFormItFormJSONResponse WebflowDeleteFormItFormJSON(WebflowDeleteFormItFormJSONRequest request)
    {
        WebflowDeleteFormItFormJSONResponse retVal = new WebflowDeleteFormItFormJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultNewError = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // Loop counters are declared once at method scope and reused by both nested loops.
        int inx = 0;
        int inx2 = 0;

        try
        {
            //Check to see if user is an admin
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultNewError))
            {
                Settings Settings = new Settings();
                if (Settings.DeleteFormIt(request.Name))
                {
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.FormItFormDelete, request.Name, request.UserInfo);

                    // The success fields are set before the process sweep. If the sweep throws,
                    // the catch overwrites them with "-5", even though the form itself has already
                    // been deleted.
                    retVal.ResultInfo.ResultCode = "0";
                    retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                    ArrayList Processes = Settings.GetAllProcesses();

                    for (inx = 0; inx <= Processes.Count - 1; inx++)
                    {
                        string newWebShortcuts = "";
                        int newNumberOfWebShortcut = 0;
                        ProcessSettings Process = (ProcessSettings)Processes[inx];
                        // RemoveEmptyEntries means an empty WebShortcuts string gives no
                        // shortcuts, so that process is rewritten with "" and a count of 0.
                        string[] shortcuts = Process.strWebShortcuts.Split(new string[] { "*&*" }, StringSplitOptions.RemoveEmptyEntries);

                        for (inx2 = 0; inx2 <= shortcuts.Length - 1; inx2++)
                        {
                            // Each shortcut's parts are separated by "*|*". Part 0 is compared to
                            // the deleted name and part 1 to "FormIt", and an entry is dropped
                            // only when both match. With Name "Orders", "Orders*|*FormIt" is
                            // removed, while "Orders*|*Link" and "Other*|*FormIt" are kept.
                            string[] shortcutInfo = shortcuts[inx2].Split(new string[] { "*|*" }, StringSplitOptions.None);

                            if (shortcutInfo[0] != request.Name || shortcutInfo[1] != "FormIt")
                            {
                                if (newWebShortcuts.Length > 0)
                                {
                                    newWebShortcuts += "*&*";
                                }

                                // Kept shortcuts are copied in their original text and order,
                                // rejoined with "*&*" between entries.
                                newWebShortcuts += shortcuts[inx2];
                                newNumberOfWebShortcut++;
                            }
                        }

                        // Every process is rewritten, including those with no match. The stored
                        // count is the number of kept entries as a string, so it stays consistent
                        // with the rewritten list.
                        Settings.SetProcessValue(Process.strName, "WebShortcuts", newWebShortcuts);
                        Settings.SetProcessValue(Process.strName, "NumberOfWebShortcuts", newNumberOfWebShortcut.ToString());
                    }
                }
                else
                {
                    // When DeleteFormIt reports failure the response gets code "50" and localised
                    // error texts, and no audit or sweep takes place.
                    retVal.ResultInfo.ResultCode = "50";
                    retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingFormItDetail");
                    retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            }
            else
            {
                // send back new error
                retVal.ResultInfo = resultNewError;
            }
        }
        catch (Exception e)
        {
            DebugOut debugError = new DebugOut();
            debugError.LogError("WebflowDeleteFormItFormJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            debugError.LogError(" " + e.Source, "Webflow");
            debugError.LogError(" " + e.StackTrace, "Webflow");
            debugError.LogError("---------------------------------------------------------------------", "Webflow");
            retVal.ResultInfo.ResultCode = "-5";
            retVal.ResultInfo.ResultDetail = e.StackTrace;
            retVal.ResultInfo.ResultMessage = e.Message;
        }

        return retVal;
    }

    /// <summary>
    /// Lists all roles with their resolved members for any authenticated user, not only admins,
    /// because it uses the user-level check instead of the admin one.
    /// </summary>
    public WebflowGetAllRolesJSONResponse WebflowGetAllRolesJSON(WebflowGetAllRolesJSONRequest request)
    {
        WebflowGetAllRolesJSONResponse retVal = new WebflowGetAllRolesJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            //Check to see if there is a valid user from fortis blue
            DORLERIA.FortisBlue.DataContracts.ResultInfo trueUser = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            // The request's user info is converted into the type the user check expects, and on
            // failure the check's result is converted back with FBConvertResultInfo before it is
            // returned.
            if (IsFortisBlueUserAuthenticated(FBConvertUserInfo(request.UserInfo), ref trueUser))
            {
                // retVal is replaced by the object getAllRoles builds, which carries its own
                // ResultInfo. The directory list passed in is sorted by user ID, the same SortType
                // the member lookup uses.
                retVal = getAllRoles(GetSortedBlueUsersAndGroups(request.UserInfo, SortType.UserID));
            }
            else
            {
                // set error info from out of true user request
                // convert result info
                retVal.ResultInfo = FBConvertResultInfo(trueUser);
            }

        }
        catch (Exception e)
        {
            DebugOut debugError = new DebugOut();
            debugError.LogError("WebflowGetAllRolesJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            debugError.LogError(" " + e.Source, "Webflow");
            debugError.LogError(" " + e.StackTrace, "Webflow");
            debugError.LogError("---------------------------------------------------------------------", "Webflow");
            retVal.ResultInfo.ResultCode = "-5";
            retVal.ResultInfo.ResultDetail = e.StackTrace;
            retVal.ResultInfo.ResultMessage = e.Message;
        }

        return retVal;
    }

    /// <summary>
    /// Builds parallel arrays, with RSSettings[i] holding role i and Users[i] its members. Users
    /// has three levels: role, member entry, and the IDs within one entry. Each "*&amp;*" entry is
    /// split on "*|*" and each ID is resolved to a name through FindBlueUsersOrGroupByNameOrID. If
    /// any ID in an entry fails to resolve, the whole entry is dropped. For "12*|*40*&amp;*7" with
    /// 40 unknown, Users[i] holds only the one-element entry for 7. With bIgnoreFind set, the raw
    /// strings become names with an empty UserID and alBlueUsers is not consulted.
    /// </summary>
    private WebflowGetAllRolesJSONResponse getAllRoles(ArrayList alBlueUsers, bool bIgnoreFind = false)
    {
        WebflowGetAllRolesJSONResponse retVal = new WebflowGetAllRolesJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        int inx = 0;
        int inx2 = 0;
        int inx3 = 0;

        Settings Settings = new Settings();
        ArrayList alRoles = Settings.GetAllRoles();

        retVal.RSSettings = new RoleSettings[alRoles.Count];
        // Only the outer level can be sized up front; each role's member array is sized after
        // filtering, once the surviving entry count is known.
        retVal.Users = new BlueUser[alRoles.Count][][];

        for (inx = 0; inx <= alRoles.Count - 1; inx++)
        {
            RoleSettings RS = (RoleSettings)alRoles[inx];
            retVal.RSSettings[inx] = RS;
            // An empty member string maps to an empty array, avoiding the single "" entry that
            // Split would return.
            if (RS.strUsers.Length > 0)
            {
                string[] strUser = RS.strUsers.Split(new string[] { "*&*" }, StringSplitOptions.None);
                ArrayList alRoleUsers = new ArrayList();

                for (inx2 = 0; inx2 <= strUser.Length - 1; inx2++)
                {
                    string[] strBlueUserRaw = strUser[inx2].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    bool bRemoveUser = false;

                    // Sized to the number of IDs in the entry; when the lookup loop breaks early,
                    // this partly filled array is discarded rather than added.
                    BlueUser[] bluUsers = new BlueUser[strBlueUserRaw.Length];

                    for (inx3 = 0; inx3 <= strBlueUserRaw.Length - 1; inx3++)
                    {
                        BlueUser bUser = new BlueUser();
                        if (bIgnoreFind)
                        {
                            bUser.Name = strBlueUserRaw[inx3];
                            bUser.UserID = "";
                            bluUsers[inx3] = bUser;
                        }
                        else
                        {
                            // The lookup is given SortType.UserID, matching the sort that
                            // WebflowGetAllRolesJSON applied to the list; a null or empty return
                            // marks the ID as unknown.
                            string strUserName = FindBlueUsersOrGroupByNameOrID(alBlueUsers, strBlueUserRaw[inx3], SortType.UserID);
                            if (!String.IsNullOrEmpty(strUserName))
                            {
                                bUser.Name = strUserName;
                                bUser.UserID = strBlueUserRaw[inx3];
                                bluUsers[inx3] = bUser;
                            }
                            else
                            {
                                bRemoveUser = true;
                                break;
                            }
                        }
                    }

                    if (!bRemoveUser)
                    {
                        alRoleUsers.Add(bluUsers);
                    }
                }

                // Copies the surviving entries from the ArrayList into the typed jagged array the
                // response exposes.
                retVal.Users[inx] = new BlueUser[alRoleUsers.Count][];

                for (inx2 = 0; inx2 <= alRoleUsers.Count - 1; inx2++)
                {
                    retVal.Users[inx][inx2] = (BlueUser[])alRoleUsers[inx2];
                }
            }
            else
            {
                retVal.Users[inx] = new BlueUser[0][];
            }
        }

        // There is no try block here, so any exception, including a failed cast of a role element,
        // propagates to the calling method's catch.
        retVal.ResultInfo.ResultCode = "0";
        retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
        retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

        return retVal;
    }

    /// <summary>
    /// Creates or updates a role's description, member list and open-step settings. An Action of
    /// exactly "Modify" writes without an existence check, and any other value takes the create
    /// path.
    /// </summary>
    public WebflowSaveRoleJSONResponse WebflowSaveRoleJSON(WebflowSaveRoleJSONRequest request)
    {
        WebflowSaveRoleJSONResponse retVal = new WebflowSaveRoleJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultNewError = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        int inx = 0;

        try
        {
            //Check to see if user is an admin
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultNewError))
            {
                Settings Settings = new Settings();

                string strName = request.Name;
                string strUsers = "";

                // Each row of Users is a pair joined with "*|*", and rows are joined with "*&*",
                // so [["12","40"],["7","9"]] becomes "12*|*40*&*7*|*9", the format getAllRoles
                // splits. Only elements 0 and 1 of each row are read, and a row shorter than two
                // throws IndexOutOfRangeException, which the catch reports as "-5".
                for (inx = 0; inx <= request.Users.Length - 1; inx++)
                {
                    if (strUsers.Length > 0)
                    {
                        strUsers += "*&*";
                    }
                    strUsers += request.Users[inx][0] + "*|*" + request.Users[inx][1];
                }

                if (request.Action == "Modify")
                {
                    retVal.RoleExists = false;

                    Settings.SetRoleValue(strName, "Description", request.Description);
                    Settings.SetRoleValue(strName, "Users", strUsers);
                    // A true OpenStep stores "true" plus the given step name. A false one stores
                    // "false" and writes an empty name, so a step name from an earlier save is not
                    // left behind.
                    if (request.OpenStep)
                    {
                        Settings.SetRoleValue(strName, "OpenStep", "true");
                        Settings.SetRoleValue(strName, "OpenStepName", request.OpenStepName);
                    }
                    else
                    {
                        Settings.SetRoleValue(strName, "OpenStep", "false");
                        Settings.SetRoleValue(strName, "OpenStepName", "");
                    }

                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.UserRoleUpdate, strName, request.UserInfo);
                }
                else
                {
                    // On the create path an existing role sets RoleExists to true and writes
                    // nothing, with the result code still "0", so the flag is the only sign of a
                    // name clash.
                    if (!Settings.RoleExists(strName))
                    {
                        retVal.RoleExists = false;

                        Settings.SetRoleValue(strName, "Description", request.Description);
                        Settings.SetRoleValue(strName, "Users", strUsers);
                        if (request.OpenStep)
                        {
                            Settings.SetRoleValue(strName, "OpenStep", "true");
                            Settings.SetRoleValue(strName, "OpenStepName", request.OpenStepName);
                        }
                        else
                        {
                            Settings.SetRoleValue(strName, "OpenStep", "false");
                            Settings.SetRoleValue(strName, "OpenStepName", "");
                        }
                    }
                    else
                    {
                        retVal.RoleExists = true;
                    }

                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.UserRoleCreate, strName, request.UserInfo);
                }

                retVal.ResultInfo.ResultCode = "0";
                retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // send back new error
                retVal.ResultInfo = resultNewError;
            }
        }
        catch (Exception e)
        {
            DebugOut debugError = new DebugOut();
            debugError.LogError("WebflowSaveRoleJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            debugError.LogError(" " + e.Source, "Webflow");
            debugError.LogError(" " + e.StackTrace, "Webflow");
            debugError.LogError("---------------------------------------------------------------------", "Webflow");
            retVal.ResultInfo.ResultCode = "-5";
            retVal.ResultInfo.ResultDetail = e.StackTrace;
            retVal.ResultInfo.ResultMessage = e.Message;
        }

        return retVal;
    }

    /// <summary>
    /// Deletes one role and then removes its name from the general admin roles, every step's roles,
    /// every form's roles and every web shortcut's roles, in that order. All of this cleanup runs
    /// only when DeleteRole returns true.
    /// </summary>
    public WebflowDeleteRoleJSONResponse WebflowDeleteRoleJSON(WebflowDeleteRoleJSONRequest request)
    {
        WebflowDeleteRoleJSONResponse retVal = new WebflowDeleteRoleJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultNewError = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        int inx = 0;
        int inx2 = 0;

        try
        {
            //Check to see if user is an admin
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultNewError))
            {
                Settings Settings = new Settings();
                if (Settings.DeleteRole(request.Name))
                {
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.UserRoleDelete, request.Name, request.UserInfo);

                    // The success fields are set before the cleanup. An exception in any later
                    // sweep replaces them with "-5", while the role deletion and any sweeps
                    // already done remain.
                    retVal.ResultInfo.ResultCode = "0";
                    retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                    string strRoles = "";
                    GeneralSettings GS = Settings.GetGeneral();
                    // Matching uses string inequality, so it is exact and case-sensitive. Deleting
                    // "Sales" turns "Admins*&*Sales*&*HR" into "Admins*&*HR", while "sales" would
                    // stay.
                    string[] strAdminRoles = GS.strAdminRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);

                    for (inx2 = 0; inx2 <= strAdminRoles.Length - 1; inx2++)
                    {
                        if (strAdminRoles[inx2] != request.Name)
                        {
                            if (strRoles.Length > 0)
                            {
                                strRoles += "*&*";
                            }

                            strRoles += strAdminRoles[inx2];
                        }
                    }

                    // The rebuilt list is written back even when the role was not in it, in which
                    // case the content is unchanged.
                    Settings.SetGeneralValue("AdminRoles", strRoles);

                    ArrayList alSteps = Settings.GetAllSteps();

                    for (inx = 0; inx <= alSteps.Count - 1; inx++)
                    {
                        // strRoles is shared by all the sweeps, so it is cleared for each step.
                        // Without the reset, roles collected for one step would be prepended to
                        // the next step's list.
                        strRoles = "";
                        StepSettings StepSetting = (StepSettings)alSteps[inx];
                        string[] rolesStepRoles = StepSetting.strRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);

                        for (inx2 = 0; inx2 <= rolesStepRoles.Length - 1; inx2++)
                        {
                            if (rolesStepRoles[inx2] != request.Name)
                            {
                                if (strRoles.Length > 0)
                                {
                                    strRoles += "*&*";
                                }

                                strRoles += rolesStepRoles[inx2];
                            }
                        }

                        // Every step is rewritten, whether or not it referenced the deleted role.
                        Settings.SetStepValue(StepSetting.strName, "Roles", strRoles);
                    }

                    ArrayList alForms = Settings.GetAllFormIts();

                    for (inx = 0; inx <= alForms.Count - 1; inx++)
                    {
                        // The same reset, filter and rejoin are applied per form entry, writing
                        // the filtered list to that form's "Roles" value.
                        strRoles = "";
                        FormItSettings FormSetting = (FormItSettings)alForms[inx];
                        string[] rolesRoles = FormSetting.strRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);

                        for (inx2 = 0; inx2 <= rolesRoles.Length - 1; inx2++)
                        {
                            if (rolesRoles[inx2] != request.Name)
                            {
                                if (strRoles.Length > 0)
                                {
                                    strRoles += "*&*";
                                }

                                strRoles += rolesRoles[inx2];
                            }
                        }

                        Settings.SetFormItValue(FormSetting.strName, "Roles", strRoles);
                    }

                    ArrayList alWebShortcuts = Settings.GetAllWebShortcuts();

                    for (inx = 0; inx <= alWebShortcuts.Count - 1; inx++)
                    {
                        // The same reset, filter and rejoin are applied per web shortcut, writing
                        // through SetWebShortcutValue.
                        strRoles = "";
                        WebShortcutSettings WebShortcutSetting = (WebShortcutSettings)alWebShortcuts[inx];
                        string[] rolesRoles = WebShortcutSetting.strRoles.Split(new string[] { "*&*" }, StringSplitOptions.None);

                        for (inx2 = 0; inx2 <= rolesRoles.Length - 1; inx2++)
                        {
                            if (rolesRoles[inx2] != request.Name)
                            {
                                if (strRoles.Length > 0)
                                {
                                    strRoles += "*&*";
                                }

                                strRoles += rolesRoles[inx2];
                            }
                        }

                        Settings.SetWebShortcutValue(WebShortcutSetting.strName, "Roles", strRoles);
                    }
                }
                else
                {
                    // When DeleteRole reports failure, the response gets code "50" with
                    // role-specific detail text, and none of the reference sweeps run.
                    retVal.ResultInfo.ResultCode = "50";
                    retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingRoleDetail");
                    retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            }
            else
            {
                // send back new error
                retVal.ResultInfo = resultNewError;
            }
        }
        catch (Exception e)
        {
            DebugOut debugError = new DebugOut();
            debugError.LogError("WebflowDeleteRoleJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            debugError.LogError(" " + e.Source, "Webflow");
            debugError.LogError(" " + e.StackTrace, "Webflow");
            debugError.LogError("---------------------------------------------------------------------", "Webflow");
            retVal.ResultInfo.ResultCode = "-5";
            retVal.ResultInfo.ResultDetail = e.StackTrace;
            retVal.ResultInfo.ResultMessage = e.Message;
        }

        return retVal;
    }

    /// <summary>
    /// Merges the directory's users with stored user settings. Each directory entry of type "User"
    /// either has its stored record refreshed with the directory name and the delegate's name, or
    /// gets a default unconfigured record. OnlyGetEnabled leaves out records whose configured flag
    /// is "No" and all default records. Nothing in this method writes back through Settings, so the
    /// refreshed names exist only in the response.
    /// </summary>
    public WebflowGetAllUsersJSONResponse WebflowGetAllUsersJSON(WebflowGetAllUsersJSONRequest request)
    {
        WebflowGetAllUsersJSONResponse retVal = new WebflowGetAllUsersJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultNewError = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        int inx = 0;

        try
        {
            //Check to see if user is an admin
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultNewError))
            {
                // Get all users and groups
                DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest grpAndUsers = new DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest();
                grpAndUsers.UserInfo = request.UserInfo;
                DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetResponse result = GroupsAndUsersGetJSONProxy(grpAndUsers);

                // A non-"0" directory result is returned as is, and the early return skips the
                // success fields below.
                if (result.ResultInfo.ResultCode == "0")
                {
                    Settings Settings = new Settings();
                    ArrayList alUsers = Settings.GetAllUsers();

                    UserSettingsByIDComparer settingsComp = new UserSettingsByIDComparer();
                    UserSettingsStringByIDComparer settingsComp2 = new UserSettingsStringByIDComparer();
                    // ArrayList.BinarySearch needs the list sorted in the order its comparer
                    // assumes. settingsComp sorts the records and settingsComp2 compares a string
                    // ID against a record, so the two must agree on ID order or lookups will miss.
                    alUsers.Sort(settingsComp);

                    ArrayList alGrpUsersRaw = new ArrayList(result.GroupsAndUsers);
                    BlueUsersSortByIDComparer blueComp = new BlueUsersSortByIDComparer();
                    BlueUsersByIDComparer blueComp2 = new BlueUsersByIDComparer();
                    // The directory entries are copied and sorted by ID for the delegate lookup
                    // with blueComp2. The loop below still walks the unsorted original, so output
                    // follows directory order.
                    alGrpUsersRaw.Sort(blueComp);

                    List<UserSettings> usUsers = new List<UserSettings>();
                    for (inx = 0; inx <= result.GroupsAndUsers.Length - 1; inx++)
                    {
                        if (result.GroupsAndUsers[inx].Type == "User")
                        {
                            // The numeric directory ID is converted to a string because stored
                            // records are keyed by a string user ID.
                            int index = alUsers.BinarySearch(result.GroupsAndUsers[inx].ID.ToString(), settingsComp2);

                            if (index >= 0)
                            {
                                UserSettings user = (UserSettings)alUsers[index];
                                user.strName = result.GroupsAndUsers[inx].DomainUserName;

                                // A user who is their own delegate gets their own directory name.
                                // Otherwise the delegate ID is looked up among the sorted
                                // directory entries, and if it is not found the user's own name is
                                // used. A user "7" delegating to "12" gets 12's name when 12 is
                                // listed, and 7's name when it is not.
                                if (user.strOOTOUserID == result.GroupsAndUsers[inx].ID.ToString())
                                {
                                    user.strOOTOUser = result.GroupsAndUsers[inx].DomainUserName;
                                }
                                else
                                {
                                    int indexOOTOUser = alGrpUsersRaw.BinarySearch(user.strOOTOUserID, blueComp2);
                                    if (indexOOTOUser >= 0)
                                    {
                                        DORLERIA.FortisBlue.DataContracts.User ootoUser = (DORLERIA.FortisBlue.DataContracts.User)alGrpUsersRaw[indexOOTOUser];
                                        user.strOOTOUser = ootoUser.DomainUserName;
                                    }
                                    else
                                    {
                                        user.strOOTOUser = result.GroupsAndUsers[inx].DomainUserName;
                                    }
                                }

                                // Records flagged "No" are included only when OnlyGetEnabled is
                                // false; any other flag value, such as "Yes", is included in every
                                // case.
                                if (user.strConfigured == "No")
                                {
                                    if (!request.OnlyGetEnabled)
                                    {
                                        usUsers.Add(user);
                                    }
                                }
                                else
                                {
                                    usUsers.Add(user);
                                }
                            }
                            else if (!request.OnlyGetEnabled)
                            {
                                // A directory user with no stored record gets defaults: not out of
                                // office, self as delegate, flag "No" and fixed in/out email
                                // texts. This record is added only when OnlyGetEnabled is false.
                                UserSettings user = new UserSettings();
                                user.strName = result.GroupsAndUsers[inx].DomainUserName;
                                user.strUserID = result.GroupsAndUsers[inx].ID.ToString();
                                user.strEmailAddress = result.GroupsAndUsers[inx].EmailAddress;
                                user.strOOTO = "No";
                                user.strOOTOUser = result.GroupsAndUsers[inx].DomainUserName;
                                user.strOOTOUserID = result.GroupsAndUsers[inx].ID.ToString();
                                user.strConfigured = "No";
                                user.strOutEmail = "Out of the office";
                                user.strInEmail = "In the office";
                                usUsers.Add(user);
                            }
                        }
                    }

                    // Directory entries whose Type is not "User" add nothing to the result.
                    retVal.USSettings = usUsers.ToArray();
                }
                else
                {
                    retVal.ResultInfo = result.ResultInfo;
                    return retVal;
                }

                retVal.ResultInfo.ResultCode = "0";
                retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // send back new error
                retVal.ResultInfo = resultNewError;
            }
        }
        catch (Exception e)
        {
            DebugOut debugError = new DebugOut();
            debugError.LogError("WebflowGetAllUsersJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            debugError.LogError(" " + e.Source, "Webflow");
            debugError.LogError(" " + e.StackTrace, "Webflow");
            debugError.LogError("---------------------------------------------------------------------", "Webflow");
            retVal.ResultInfo.ResultCode = "-5";
            retVal.ResultInfo.ResultDetail = e.StackTrace;
            retVal.ResultInfo.ResultMessage = e.Message;
        }

        return retVal;
    }

    /// <summary>
    /// Sets the configured flag to "Yes" when Enable is true and to "No" otherwise for each
    /// requested user. Existing records keep all other fields, and unknown IDs get a new default
    /// record with an empty name and the user as their own delegate. All records are saved in one
    /// SetUserValue call matched by user ID.
    /// </summary>
    public WebflowToggleWebflowUsersJSONResponse WebflowToggleWebflowUsersJSON(WebflowToggleWebflowUsersJSONRequest request)
    {
        int inx = 0;
        WebflowToggleWebflowUsersJSONResponse retVal = new WebflowToggleWebflowUsersJSONResponse();
        retVal.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultNewError = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            //Check to see if user is an admin
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultNewError))
            {
                Settings Settings = new Settings();
                ArrayList alUsers = Settings.GetAllUsers();

                UserSettingsByIDComparer settingsComp = new UserSettingsByIDComparer();
                UserSettingsStringByIDComparer settingsComp2 = new UserSettingsStringByIDComparer();
                // This uses the same sort and search comparer pairing as WebflowGetAllUsersJSON,
                // which binary search relies on.
                alUsers.Sort(settingsComp);

                List<UserSettings> updateUsers = new List<UserSettings>();
                string isConfigured = "No";

                if (request.Enable)
                {
                    isConfigured = "Yes";
                }

                for (inx = 0; inx <= request.Users.Length - 1; inx++)
                {
                    // A user ID repeated in request.Users is added to updateUsers once per
                    // occurrence. For a stored user each occurrence is the same record object,
                    // while for an unknown ID each gets a separate new record.
                    int index = alUsers.BinarySearch(request.Users[inx].UserID, settingsComp2);
                    if (index >= 0)
                    {
                        UserSettings user = (UserSettings)alUsers[index];
                        user.strConfigured = isConfigured;

                        updateUsers.Add(user);
                    }
                    else
                    {
                        UserSettings user = new UserSettings();
                        user.strName = "";
                        user.strUserID = request.Users[inx].UserID;
                        user.strEmailAddress = request.Users[inx].Email;
                        user.strOOTO = "No";
                        user.strOOTOUser = "";
                        user.strOOTOUserID = request.Users[inx].UserID;
                        user.strConfigured = isConfigured;
                        user.strOutEmail = "Out of the office";
                        user.strInEmail = "In the office";
                        updateUsers.Add(user);
                    }
                }

                // The write happens once after the loop, so an exception while building the list
                // leaves every stored user unchanged.
                Settings.SetUserValue(updateUsers, Settings.SearchType.UserID);

                retVal.ResultInfo.ResultCode = "0";
                retVal.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                retVal.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // send back new error
                retVal.ResultInfo = resultNewError;
            }
        }
        catch (Exception e)
        {
            DebugOut debugError = new DebugOut();
            debugError.LogError("WebflowToggleWebflowUsersJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            debugError.LogError(" " + e.Source, "Webflow");
            debugError.LogError(" " + e.StackTrace, "Webflow");
            debugError.LogError("---------------------------------------------------------------------", "Webflow");
            retVal.ResultInfo.ResultCode = "-5";
            retVal.ResultInfo.ResultDetail = e.StackTrace;
            retVal.ResultInfo.ResultMessage = e.Message;
        }

        return retVal;
    }
}
}

/*
 * Implements the user, step and action-listing operations of the Webflow service, plus the
 * email-action save and delete operations. Every public method follows the same shape. It creates
 * the response with a fresh ResultInfo and a scratch tempResultInfo for the authentication check.
 * It authenticates the caller, builds a new Settings object and reads or writes through it, then
 * reports code "0" with localized success text from rsMgr. On failed authentication the scratch
 * ResultInfo is returned instead, and any exception is logged through DebugOut and reported as
 * code "-5" carrying the exception message and stack trace. Each call builds its own Settings, so
 * nothing in these methods carries state from one request to the next apart from rsMgr and the
 * helpers they call.
 */
using System;
using System.Collections;
using WebflowServiceProxy.FBDocumentService;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    /// <summary>
    /// Saves one user's out-of-office settings. Admin callers are recognised by ProductID "Workflow
    /// Admin"; everyone else goes through the user check. For a known user whose OOTO value
    /// changes, it first sends a notification email built from tag values, then writes the settings
    /// and audits the change. An unknown user ID gets all six values written. The response carries
    /// only a ResultInfo.
    /// </summary>
    public WebflowSaveUserJSONResponse WebflowSaveUserJSON( WebflowSaveUserJSONRequest request )
    {
        // The ResultInfo is created before the try block so the catch handler can always fill in
        // its fields.
        WebflowSaveUserJSONResponse newRequest = new WebflowSaveUserJSONResponse();
        newRequest.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // Scratch result filled by the authentication helpers through ref; it only reaches the
        // caller when authentication fails.
        DORLERIA.FortisBlue.DataContracts.ResultInfo tempResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        try
        {
            // Starts false so that, if neither branch sets it, the request is treated as
            // unauthenticated.
            bool bAuthenticated = false;
            // Exact, case-sensitive match: only this literal ProductID takes the admin path, and
            // any other value, including a different casing, uses the user check.
            if ( request.UserInfo.ProductID == "Workflow Admin")
            {
                bAuthenticated = IsFortisBlueAdminAuthenticated(request.UserInfo, ref tempResultInfo, true);
            }
            else
            {
                // The user check takes a converted ResultInfo, so the scratch result is converted
                // here and its three fields are copied back below.
                DORLERIA.FortisBlue.DataContracts.ResultInfo fd_resultInfo = FBConvertResultInfo(tempResultInfo);

                // The UserInfo is converted as well before the user check, whose third argument is
                // passed as true just like the admin check's.
                bAuthenticated = IsFortisBlueUserAuthenticated(FBConvertUserInfo(request.UserInfo),ref fd_resultInfo, true);
                // Copying code, detail and message back lets the failure branch at the end return
                // tempResultInfo whichever check ran.
                tempResultInfo.ResultCode = fd_resultInfo.ResultCode;
                tempResultInfo.ResultDetail = fd_resultInfo.ResultDetail;
                tempResultInfo.ResultMessage = fd_resultInfo.ResultMessage;
            }
        
            // Past this point the request is authorised; every write and the audit entry below
            // happen only inside this block.
            if (bAuthenticated)
            {
                // get the settings and the users
                Settings settings = new Settings();

                // determine if the user specified already exists
                if (settings.UserExists(request.UserID, Settings.SearchType.UserID))
                {
                    // The stored record is loaded before anything is written, so the comparison
                    // below sees the old OOTO value and not the new one.
                    UserSettings user = settings.GetUser(request.UserID);
                    
                    // A notification is sent only when the out-of-office value actually changes.
                    // The comparison is ordinal, so "yes" against a stored "Yes" still counts as a
                    // change, while resending the same value sends nothing.
                    if (request.OOTO != user.strOOTO)
                    {
                        // Stays empty when no prompt was supplied, so the DatePrompt tag is then
                        // an empty string.
                        string DatePrompt = "";
                        if (request.DatePrompt.Length > 0)
                        {
                            // Keeps the text before the first 'T', which drops the time part of a
                            // value shaped like yyyy-MM-ddTHH:mm:ss and leaves yyyy-MM-dd. A value
                            // with no 'T' is kept whole.
                            string[] splitter = request.DatePrompt.Split('T');
                            DatePrompt = splitter[0];
                        }
                        
                        // Collects the values the email template can substitute: user tags, role
                        // tags and other tags.
                        TagReplacementValues tagValues = new TagReplacementValues();
                        // The list is sorted by user ID and then searched by ID for both the user
                        // and the out-of-office delegate, so both lookups use SortType.UserID.
                        ArrayList strSortedUserAndGroups = GetSortedBlueUsersAndGroups(request.UserInfo, SortType.UserID);
                        tagValues.UserTags.User = FindBlueUsersOrGroupByNameOrID(strSortedUserAndGroups, user.strUserID, SortType.UserID);
                        tagValues.UserTags.UserEmail = user.strEmailAddress;
                        // The delegate is looked up from the stored strOOTOUserID, not from the
                        // request, so the email names the delegate saved before this call.
                        tagValues.UserTags.OOTOUser = FindBlueUsersOrGroupByNameOrID(strSortedUserAndGroups, user.strOOTOUserID, SortType.UserID);
                        // The delegate's email address is also read from the stored settings
                        // record of that delegate ID.
                        tagValues.UserTags.OOTOUserEmail = settings.GetUser(user.strOOTOUserID).strEmailAddress;
                        // Role tags receive every role from the same sorted list used for the user
                        // lookups above.
                        tagValues.RoleTags.Roles = getAllRoles(strSortedUserAndGroups, false);
                        ArrayList users = settings.GetAllUsers(false);
                        // The settings come back as an ArrayList and are copied one by one into a
                        // typed array of exactly users.Count slots.
                        tagValues.RoleTags.USSettings = new UserSettings[users.Count];
                        for (int i = 0; i <= users.Count - 1; i++)
                        {
                            tagValues.RoleTags.USSettings[i] = (UserSettings)users[i];
                        }
                        // Local server time, not UTC, taken once when the email is built.
                        tagValues.OtherTags.DateAndTime = DateTime.Now;
                        // Machine name and the process user's domain give the template
                        // server-identifying tags.
                        tagValues.OtherTags.ServerName = System.Environment.MachineName;
                        tagValues.OtherTags.ServerDomain = System.Environment.UserDomainName;
                        tagValues.OtherTags.DatePrompt = DatePrompt;
                        // A fresh GUID is made for every notification, so two emails never share
                        // this tag value.
                        tagValues.OtherTags.GUID = Guid.NewGuid().ToString();
                        // Chooses the template. Switching OOTO to "Yes" uses the out template when
                        // one is configured; every other case falls to the in template. Example:
                        // OOTO "Yes" with an empty strOutEmail and strInEmail set sends the in
                        // template. If the chosen path finds no template name, no email is sent
                        // and the save still goes ahead.
                        if (request.OOTO == "Yes" && user.strOutEmail.Length > 0)
                        {
                            // user's out email needs to be used
                            SendOOTOEmail(settings.GetEmailOOTO(user.strOutEmail), tagValues);
                        }
                        else if (user.strInEmail.Length > 0)
                        {
                            // user's in email needs to be used
                            SendOOTOEmail(settings.GetEmailOOTO(user.strInEmail), tagValues);
                        }
                    }
                    
                    // When the request carries neither OOTOUser nor Configured, only the OOTO flag
                    // is written and the stored email, delegate, configured flag and templates are
                    // kept. Otherwise all six fields are overwritten from the request.
                    if (request.OOTOUser.Length == 0 && request.Configured.Length == 0)
                    {
                        // The test above reads request.OOTOUser, while the full write below stores
                        // request.OOTOUserID.
                        settings.SetUserValue(request.UserID, "OOTO", request.OOTO);
                    }
                    else
                    {
                        // set the values in the settings class
                        settings.SetUserValue(request.UserID, "EmailAddress", request.EmailAddress);
                        // Overwrites every field, so an empty value in the request replaces
                        // whatever was stored before.
                        settings.SetUserValue(request.UserID, "OOTO", request.OOTO);
                        settings.SetUserValue(request.UserID, "OOTOUserID", request.OOTOUserID);
                        settings.SetUserValue(request.UserID, "Configured", request.Configured);
                        settings.SetUserValue(request.UserID, "OutEmail", request.OutEmail);
                        settings.SetUserValue(request.UserID, "InEmail", request.InEmail);
                    }
                }
                else
                {
                    // set the values in the dataset class
                    settings.SetUserValue(request.UserID, "EmailAddress", request.EmailAddress);
                    settings.SetUserValue(request.UserID, "OOTO", request.OOTO);
                    settings.SetUserValue(request.UserID, "OOTOUserID", request.OOTOUserID);
                    settings.SetUserValue(request.UserID, "Configured", request.Configured);
                    settings.SetUserValue(request.UserID, "OutEmail", request.OutEmail);
                    settings.SetUserValue(request.UserID, "InEmail", request.InEmail);
                }
                // Audits both the new-user and existing-user paths, keyed by request.Name while
                // the writes above are keyed by request.UserID. It records the Configured and OOTO
                // values from the request.
                AuditWorkflowEvent(WorkflowAuditEvent.OutOfTheOfficeUserModified, request.Name, request.UserInfo, new string[2] { "Workflow User", "Out of the Office" }, new string[2] { request.Configured, request.OOTO }, null, null);
                
                // Success uses the same localized text for detail and message.
                newRequest.ResultInfo.ResultCode = "0";
                newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // Authentication failed: the whole ResultInfo is replaced by the one the check
                // filled in, so its code and text reach the caller unchanged.
                newRequest.ResultInfo = tempResultInfo;
            }
        }
        catch ( Exception ex )
        {
            // Any exception, including one thrown after some settings were already written, ends
            // up here; earlier writes are not rolled back.
            DebugOut debugOut = new DebugOut();

            // Four log lines go to the "Webflow" log: message, source, stack trace and a
            // separator.
            debugOut.LogError("WebflowSaveUserJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            debugOut.LogError(" " + ex.Source, "Webflow");
            debugOut.LogError(" " + ex.StackTrace, "Webflow");
            debugOut.LogError("---------------------------------------------------------------------", "Webflow");

            // "-5" marks an unexpected exception; the detail field carries the raw stack trace
            // back to the caller.
            newRequest.ResultInfo.ResultCode = "-5";
            newRequest.ResultInfo.ResultDetail = ex.StackTrace;
            newRequest.ResultInfo.ResultMessage = ex.Message;
        }

        return newRequest;
    }
    /// <summary>
    /// Deletes a user's settings entry by request.Name. Only admins may do this. A false return
    /// from DeleteUser is reported as code "50" with localized error text, and unlike the save path
    /// no audit entry is written.
    /// </summary>
    public WebflowDeleteUserJSONResponse WebflowDeleteUserJSON( WebflowDeleteUserJSONRequest request )
    {
        WebflowDeleteUserJSONResponse newRequest = new WebflowDeleteUserJSONResponse();
        newRequest.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo tempResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            // Admin-only: there is no ProductID branch here, so non-admin users fail this check.
            if (IsFortisBlueAdminAuthenticated(request.UserInfo,ref tempResultInfo, true))
            {
                // get the settings and the users
                Settings settings = new Settings();

                // The outcome of DeleteUser alone picks between success and code "50"; no prior
                // existence check is made.
                if (settings.DeleteUser(request.Name))
                {
                    newRequest.ResultInfo.ResultCode = "0";
                    newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    // "50" marks a delete that the settings layer refused, as distinct from "-5"
                    // for an exception.
                    newRequest.ResultInfo.ResultCode = "50";
                    newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingUserDetail");
                    newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            }
            else
            {
                // Returns the authentication failure exactly as the admin check reported it.
                newRequest.ResultInfo = tempResultInfo;
            }
        }
        catch ( Exception ex )
        {
            // Same logging and "-5" reporting as the other operations; only the method name in the
            // first line differs.
            DebugOut debugOut = new DebugOut();

            debugOut.LogError("WebflowDeleteUserJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            debugOut.LogError(" " + ex.Source, "Webflow");
            debugOut.LogError(" " + ex.StackTrace, "Webflow");
            debugOut.LogError("---------------------------------------------------------------------", "Webflow");

            newRequest.ResultInfo.ResultCode = "-5";
            newRequest.ResultInfo.ResultDetail = ex.StackTrace;
            newRequest.ResultInfo.ResultMessage = ex.Message;
        }

        return newRequest;
    }
    /// <summary>
    /// Lists the steps a user can act on through role membership. Pass one collects the names of
    /// roles whose member list contains request.UserName. Pass two keeps each step whose role list
    /// names one of those roles, paired with the first such role. Each result row is returned as an
    /// object array holding step name and role name.
    /// </summary>
    public WebflowGetUsersStepsJSONResponse WebflowGetUsersStepsJSON( WebflowGetUsersStepsJSONRequest request )
    {
        WebflowGetUsersStepsJSONResponse newRequest = new WebflowGetUsersStepsJSONResponse();
        newRequest.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo tempResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        // Counters are shared by all three nested loops, and every for statement resets the one it
        // uses.
        int i = 0;
        int j = 0;
        int k = 0;

        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo,ref tempResultInfo, true))
            {
                // get the settings
                Settings settings = new Settings();

                // Roles and steps are both read from this one Settings instance, so both passes
                // see the same snapshot.
                ArrayList roles = settings.GetAllRoles();
                ArrayList steps = settings.GetAllSteps();
                
                // Despite its name this list holds role names: each role that has the user as a
                // member is added once.
                ArrayList userSteps = new ArrayList();
                string userName = request.UserName;

                for (i = 0; i <= roles.Count - 1; i++)
                {
                    RoleSettings role = (RoleSettings)roles[i];
                    // Roles with an empty member list are skipped without splitting.
                    if (role.strUsers.Length > 0)
                    {
                        // Members are separated by "*&*" and each member is split on "*|*", with
                        // only the first part compared to the user name. Example: strUsers
                        // "u1*|*a*&*u2*|*b" with UserName "u2" yields entries "u1*|*a" and
                        // "u2*|*b". The second entry's first part matches, the role is added and
                        // the break stops further checks for that role.
                        string[] roleUsers = role.strUsers.Split(new string[1] { "*&*" }, StringSplitOptions.None);
                        for (j = 0; j <= roleUsers.Length - 1; j++)
                        {
                            string[] userParts = roleUsers[j].Split(new string[1] { "*|*" }, StringSplitOptions.None);
                            // Exact, case-sensitive comparison against the user name taken from
                            // the request.
                            if (userParts[0] == userName)
                            {
                                userSteps.Add(role.strName);
                                break;
                            }
                        }
                    }
                }

                // Pass two: a step qualifies when any name in its "*&*"-separated role list equals
                // one of the user's roles.
                ArrayList userRoleSteps = new ArrayList();
                // Signals a match out of the innermost loop so the role loop can stop as well.
                bool found = false;
                for (i = 0; i <= steps.Count - 1; i++)
                {
                    StepSettings step = (StepSettings)steps[i];
                    if (step.strRoles.Length > 0)
                    {
                        string[] roleNames = step.strRoles.Split(new string[1] { "*&*" }, StringSplitOptions.None);
                        for (j = 0; j <= roleNames.Length - 1; j++)
                        {
                            string roleName = roleNames[j];
                            // Example: step roles "R1*&*R2" with user roles R2 and R1 gives the
                            // entry "step*&*R1". Roles are tried in the step's own order, so the
                            // first matching role in the step's list is recorded.
                            for (k = 0; k <= userSteps.Count - 1; k++)
                            {
                                if (roleName == userSteps[k].ToString())
                                {
                                    userRoleSteps.Add(step.strName + "*&*" + roleName);
                                    found = true;
                                    break;
                                }
                            }
                            // Reset before breaking so the next step starts with found false;
                            // without it every later step would stop after its first role name.
                            if (found)
                            {
                                found = false;
                                break;
                            }
                        }
                    }
                }
                
                // One row per qualifying step, so a user with no matching roles gets an empty
                // array and still code "0".
                newRequest.UsersSteps = new object[userRoleSteps.Count][];
                
                for (i = 0; i <= userRoleSteps.Count - 1; i++)
                {
                    // Splits the stored "step*&*role" string back into step name and role name for
                    // the response row.
                    string[] items = userRoleSteps[i].ToString().Split(new string[1] { "*&*" }, StringSplitOptions.None);
                    newRequest.UsersSteps[i] = new object[items.Length];
                    for (j = 0; j <= items.Length - 1; j++)
                    {
                        newRequest.UsersSteps[i][j] = items[j];
                    }
                }
                // Success is reported even when no steps were found.
                newRequest.ResultInfo.ResultCode = "0";
                newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // Authentication failure returns the filled-in scratch result.
                newRequest.ResultInfo = tempResultInfo;
            }
        }
        catch ( Exception ex )
        {
            // Exceptions, such as an invalid cast when reading the settings lists, are logged and
            // reported as "-5".
            DebugOut debugOut = new DebugOut();

            debugOut.LogError("WebflowGetUsersStepsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            debugOut.LogError(" " + ex.Source, "Webflow");
            debugOut.LogError(" " + ex.StackTrace, "Webflow");
            debugOut.LogError("---------------------------------------------------------------------", "Webflow");

            newRequest.ResultInfo.ResultCode = "-5";
            newRequest.ResultInfo.ResultDetail = ex.StackTrace;
            newRequest.ResultInfo.ResultMessage = ex.Message;
        }

        return newRequest;
    }
    /// <summary>
    /// Builds one list of the actions of twelve kinds whose document type equals request.DocType.
    /// Each entry is an object array: kind label, name, description, then the string "true" or
    /// "false". That last item is "true" only for a scheduled request when IsValidScheduleAction
    /// rejects the action. Entries come grouped by kind in case order, each group in the order its
    /// settings list returns.
    /// </summary>
    public WebflowGetAllGlobalActionsJSONResponse WebflowGetAllGlobalActionsJSON( WebflowGetAllGlobalActionsJSONRequest request )
    {
        WebflowGetAllGlobalActionsJSONResponse newRequest = new WebflowGetAllGlobalActionsJSONResponse();
        newRequest.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo tempResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        int i = 0;
        int j = 0;
        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo,ref tempResultInfo, true))
            {
                Settings settings = new Settings();

                // Reassigned by every case with the list for that action kind.
                ArrayList actions = new ArrayList();
                ArrayList globalActions = new ArrayList();

                // The loop with a switch runs the twelve cases once each in order 0 to 11; adding
                // a kind means raising the bound and adding a case, otherwise default is never
                // reached.
                for (i = 0; i <= 11; i++)
                {
                    switch (i)
                    {
                        // The same label string fills element 0 and names the kind passed to
                        // IsValidScheduleAction.
                        case 0: // Email Send Actions
                            actions = settings.GetAllEmailActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                EmailActionSettings emailAction = (EmailActionSettings) actions[j];
                                // Exact document-type match: actions of other types are left out,
                                // and an empty DocType only matches actions stored with an empty
                                // type.
                                if ( request.DocType == emailAction.strDocType )
                                {
                                    // Four items per row: kind label, action name, description,
                                    // then the flag string.
                                    object[] newAction = new object[4];
                                    newAction[0] = "Email";
                                    newAction[1] = emailAction.strName;
                                    newAction[2] = emailAction.strDescription;
                                    // Example: Type "Scheduled" with IsValidScheduleAction
                                    // returning false gives "true". Any other Type gives "false"
                                    // without calling IsValidScheduleAction, because && stops at
                                    // the first false test.
                                    if (request.Type == "Scheduled" && IsValidScheduleAction("Email", emailAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // Field change actions, filtered and flagged the same way as email
                        // actions.
                        case 1: // Field Change Actions
                            actions = settings.GetAllFieldActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                FieldActionSettings fieldAction = (FieldActionSettings) actions[j];
                                if ( request.DocType == fieldAction.strDocType )
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Field";
                                    newAction[1] = fieldAction.strName;
                                    newAction[2] = fieldAction.strDescription;
                                    if (request.Type == "Scheduled"  && IsValidScheduleAction("Field", fieldAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // The label for folder actions is "Document Move", and that is the kind
                        // string passed to IsValidScheduleAction.
                        case 2: // Folder Move Actions
                            actions = settings.GetAllFolderActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                FolderActionSettings folderAction = (FolderActionSettings) actions[j];
                                if ( request.DocType == folderAction.strDocType )
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Document Move";
                                    newAction[1] = folderAction.strName;
                                    newAction[2] = folderAction.strDescription;
                                    if ( request.Type == "Scheduled" && IsValidScheduleAction("Document Move", folderAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // Program execute actions use the same filter and flag rule.
                        case 3: // Program Execute Actions
                            actions = settings.GetAllProgramActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                ProgramActionSettings programAction = (ProgramActionSettings) actions[j];
                                if (request.DocType == programAction.strDocType )
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Program Execute";
                                    newAction[1] = programAction.strName;
                                    newAction[2] = programAction.strDescription;
                                    if ( request.Type == "Scheduled" && IsValidScheduleAction("Program Execute", programAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // Script execute actions use the same filter and flag rule.
                        case 4: // Script Execute Actions
                            actions = settings.GetAllScriptActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                ScriptActionSettings scriptAction = (ScriptActionSettings) actions[j];
                                if (request.DocType == scriptAction.strDocType)
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Script Execute";
                                    newAction[1] = scriptAction.strName;
                                    newAction[2] = scriptAction.strDescription;
                                    if (request.Type == "Scheduled" && IsValidScheduleAction("Script Execute", scriptAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // Unlike every other kind, step execute actions are listed only for a
                        // request whose Type is "Scheduled"; for any other Type this case adds
                        // nothing.
                        case 5: // Step Execute Actions
                            if (request.Type == "Scheduled")
                            {
                                actions = settings.GetAllStepExecuteActions();
                                for (j = 0; j <= actions.Count - 1; j++)
                                {
                                    StepExecuteActionSettings stepExecuteAction = (StepExecuteActionSettings) actions[j];
                                    if (request.DocType == stepExecuteAction.strDocType)
                                    {
                                        object[] newAction = new object[4];
                                        newAction[0] = "Step Execute";
                                        newAction[1] = stepExecuteAction.strName;
                                        newAction[2] = stepExecuteAction.strDescription;
                                        // Inside this branch Type is already "Scheduled", so the
                                        // flag depends only on IsValidScheduleAction.
                                        if (request.Type == "Scheduled" && IsValidScheduleAction("Step Execute", stepExecuteAction) == false)
                                        {
                                            newAction[3] = "true";
                                        }
                                        else
                                        {
                                            newAction[3] = "false";
                                        }
                                        globalActions.Add(newAction);
                                    }
                                }
                            }
                            break;
                        // SQL command actions use the same filter and flag rule.
                        case 6: // SQL Command Action
                        actions = settings.GetAllSQLCommandActions();
                        for (j = 0; j <= actions.Count - 1; j++)
                        {
                            SQLCommandActionSettings sqlCommandAction = (SQLCommandActionSettings) actions[j];
                            if (request.DocType == sqlCommandAction.strDocType)
                            {
                                object[] newAction = new object[4];
                                newAction[0] = "SQL Command";
                                newAction[1] = sqlCommandAction.strName;
                                newAction[2] = sqlCommandAction.strDescription;
                                if (request.Type == "Scheduled" && IsValidScheduleAction("SQL Command", sqlCommandAction) == false)
                                {
                                    newAction[3] = "true";
                                }
                                else
                                {
                                    newAction[3] = "false";
                                }
                                globalActions.Add(newAction);
                            }
                        }
                            break;
                        // Document delete actions use the same filter and flag rule.
                        case 7: // Document Delete Actions
                            actions = settings.GetAllDocumentDeleteActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                DocumentDeleteActionSettings documentDeleteAction = (DocumentDeleteActionSettings) actions[j];
                                if (request.DocType == documentDeleteAction.strDocType)
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Document Delete";
                                    newAction[1] = documentDeleteAction.strName;
                                    newAction[2] = documentDeleteAction.strDescription;
                                    if (request.Type == "Scheduled" && IsValidScheduleAction("Document Delete", documentDeleteAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // Data export actions use the same filter and flag rule.
                        case 8: // Data Export Actions
                            actions = settings.GetAllDataExportActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                DataExportActionSettings dataExportAction = (DataExportActionSettings) actions[j];
                                if (request.DocType == dataExportAction.strDocType)
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Data Export";
                                    newAction[1] = dataExportAction.strName;
                                    newAction[2] = dataExportAction.strDescription;
                                    if (request.Type == "Scheduled" && IsValidScheduleAction("Data Export", dataExportAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // Security policy change actions use the same filter and flag rule.
                        case 9: // Security Policy Change Actions
                            actions = settings.GetAllSecurityPolicyChangeActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                SecurityPolicyChangeActionSettings securityAction = (SecurityPolicyChangeActionSettings) actions[j];
                                if (request.DocType == securityAction.strDocType)
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Security Policy Change";
                                    newAction[1] = securityAction.strName;
                                    newAction[2] = securityAction.strDescription;
                                    if (request.Type == "Scheduled" && IsValidScheduleAction("Security Policy Change", securityAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // Database lookup actions use the same filter and flag rule.
                        case 10: // Database Lookup Actions
                            actions = settings.GetAllDatabaseLookupActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                DatabaseLookupActionSettings dbAction = (DatabaseLookupActionSettings) actions[j];
                                if (request.DocType == dbAction.strDocType)
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Database Lookup";
                                    newAction[1] = dbAction.strName;
                                    newAction[2] = dbAction.strDescription;
                                    if (request.Type == "Scheduled" && IsValidScheduleAction("Database Lookup", dbAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        // Capture template actions reuse the variable name dbAction but are cast
                        // to CaptureTemplateActionSettings.
                        case 11: // Document Capture Template Actions
                            actions = settings.GetAllCaptureTemplateActions();
                            for (j = 0; j <= actions.Count - 1; j++)
                            {
                                CaptureTemplateActionSettings dbAction = (CaptureTemplateActionSettings)actions[j];
                                if (request.DocType == dbAction.strDocType)
                                {
                                    object[] newAction = new object[4];
                                    newAction[0] = "Capture Template";
                                    newAction[1] = dbAction.strName;
                                    newAction[2] = dbAction.strDescription;
                                    if (request.Type == "Scheduled" && IsValidScheduleAction("Capture Template", dbAction) == false)
                                    {
                                        newAction[3] = "true";
                                    }
                                    else
                                    {
                                        newAction[3] = "false";
                                    }
                                    globalActions.Add(newAction);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                
                // The jagged response array gets one slot per collected row, and each slot is
                // assigned the row array built above.
                newRequest.GlobalActions = new object[globalActions.Count][];
                for (i = 0; i <= globalActions.Count - 1; i++)
                {
                    newRequest.GlobalActions[i] = (object[])globalActions[i];
                }
                
                // Success is reported even when no action of any kind matched the document type.
                newRequest.ResultInfo.ResultCode = "0";
                newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // Authentication failure returns the filled-in scratch result.
                newRequest.ResultInfo = tempResultInfo;
            }
        }
        catch ( Exception ex )
        {
            // An exception from any of the twelve settings reads ends the whole listing; no
            // partial list is returned.
            DebugOut debugOut = new DebugOut();

            debugOut.LogError("WebflowGetAllGlobalActionsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            debugOut.LogError(" " + ex.Source, "Webflow");
            debugOut.LogError(" " + ex.StackTrace, "Webflow");
            debugOut.LogError("---------------------------------------------------------------------", "Webflow");

            newRequest.ResultInfo.ResultCode = "-5";
            newRequest.ResultInfo.ResultDetail = ex.StackTrace;
            newRequest.ResultInfo.ResultMessage = ex.Message;
        }

        return newRequest;
    }
    /// <summary>
    /// Returns email action settings. With a non-empty request.DocType only actions whose stored
    /// type matches exactly are returned; with an empty DocType every email action is returned. The
    /// settings objects are copied into a typed array in the order the settings list gives them.
    /// </summary>
    public WebflowGetAllEmailActionsJSONResponse WebflowGetAllEmailActionsJSON( WebflowGetAllEmailActionsJSONRequest request )
    {
        WebflowGetAllEmailActionsJSONResponse newRequest = new WebflowGetAllEmailActionsJSONResponse();
        newRequest.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo tempResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        int i = 0;

        try
        {
            // check to make sure the user is authenticated and allowed
            if (IsFortisBlueAdminAuthenticated(request.UserInfo,ref tempResultInfo, true))
            {
                // A fresh Settings is built for each call, so the list reflects the stored
                // settings at the time of the request.
                Settings settings = new Settings(); // initialize the class and load the settings into it

                ArrayList emailActions = new ArrayList();

                emailActions = settings.GetAllEmailActions();

                // An empty DocType means no filter at all, not a match on actions with an empty
                // type.
                if (request.DocType.Length > 0)
                {
                    // Matches are collected first so the typed array can be sized exactly
                    // afterwards.
                    ArrayList docTypeActions = new ArrayList();
                    for (i = 0; i <= emailActions.Count - 1; i++)
                    {
                        EmailActionSettings email = (EmailActionSettings) emailActions[i];
                        if (email.strDocType == request.DocType)
                        {
                            docTypeActions.Add(emailActions[i]);
                        }
                    }
                    // Sized to the filtered count, so a type with no actions gives an empty array
                    // and still code "0".
                    newRequest.EASettings = new EmailActionSettings[docTypeActions.Count];
                    for ( i = 0; i <= docTypeActions.Count - 1; i++ )
                    {
                        newRequest.EASettings[i] = (EmailActionSettings)docTypeActions[i];
                    }
                }
                else
                {
                    // Unfiltered path: every email action is copied in stored order.
                    newRequest.EASettings = new EmailActionSettings[emailActions.Count];
                    for ( i = 0; i <= emailActions.Count - 1; i++ )
                    {
                        newRequest.EASettings[i] = (EmailActionSettings)emailActions[i];
                    }
                }
                
                // return the values to the user
                newRequest.ResultInfo.ResultCode = "0";
                // Success uses the same localized text for detail and message.
                newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // Authentication failure returns the filled-in scratch result.
                newRequest.ResultInfo = tempResultInfo;
            }
        }
        catch ( Exception ex )
        {
            // Exceptions are logged and reported as "-5" like the other operations.
            DebugOut debugOut = new DebugOut();

            debugOut.LogError("WebflowGetAllEmailActionsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            debugOut.LogError(" " + ex.Source, "Webflow");
            debugOut.LogError(" " + ex.StackTrace, "Webflow");
            debugOut.LogError("---------------------------------------------------------------------", "Webflow");

            newRequest.ResultInfo.ResultCode = "-5";
            newRequest.ResultInfo.ResultDetail = ex.StackTrace;
            newRequest.ResultInfo.ResultMessage = ex.Message;
        }

        return newRequest;
    }
    /// <summary>
    /// Creates or updates an email action named request.Name. Action "Modify" overwrites all eleven
    /// fields unconditionally. Any other Action value creates the action only when
    /// EmailActionExists reports it absent, and otherwise writes nothing and sets EmailActionExists
    /// to true. Both outcomes return code "0", so callers must read that flag to detect a name
    /// clash.
    /// </summary>
    public WebflowSaveEmailActionJSONResponse WebflowSaveEmailActionJSON( WebflowSaveEmailActionJSONRequest request )
    {
        WebflowSaveEmailActionJSONResponse newRequest = new WebflowSaveEmailActionJSONResponse();
        newRequest.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo tempResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        try
        {
            // check to make sure the user is authenticated and allowed
            if (IsFortisBlueAdminAuthenticated(request.UserInfo,ref tempResultInfo, true))
            {
                // The request name is the key for every write, audit entry and step removal below.
                string item = request.Name;
                // get the settings and the users
                Settings settings = new Settings();

                // Only the exact string "Modify" updates; every other value, including a different
                // casing, takes the create path.
                if (request.Action == "Modify")
                {
                    // Modify never reports a clash and writes without checking that the action
                    // exists.
                    newRequest.EmailActionExists = false; // assume it wasn't found
                    // set the values in the settings class
                    settings.SetEmailActionValue(item, "Description", request.Description);
                    settings.SetEmailActionValue(item, "DocType", request.DocType);
                    settings.SetEmailActionValue(item, "DocTypeID", request.DocTypeID);
                    settings.SetEmailActionValue(item, "EmailTo", request.EmailTo);
                    settings.SetEmailActionValue(item, "EmailFrom", request.EmailFrom);
                    settings.SetEmailActionValue(item, "EmailCC", request.EmailCC);
                    settings.SetEmailActionValue(item, "EmailBCC", request.EmailBCC);
                    settings.SetEmailActionValue(item, "EmailSubject", request.EmailSubject);
                    settings.SetEmailActionValue(item, "EmailBody", request.EmailBody);
                    settings.SetEmailActionValue(item, "EmailAttachments", request.EmailAttachments);
                    settings.SetEmailActionValue(item, "EmailAttachmentsFortis", request.EmailAttachmentsFortis);
                    // The audit entry records the action kind as "Email Send" together with the
                    // document type from the request.
                    AuditWorkflowEvent( WorkflowAuditEvent.EmailActionModified, item, request.UserInfo,
                                        new string[2] {"Action Type", "DocType" }, 
                                        new string[2] { "Email Send", request.DocType }, 
                                        null, null );
                    // When the document type changed, the action is detached from steps through
                    // RemoveActionFromSteps. This runs after the writes and the audit, so an
                    // exception here is reported as "-5" while the new values stay saved.
                    if (Convert.ToBoolean(request.DocTypeDirty) == true)
                    {
                        // need to remove the action from any step(s)
                        RemoveActionFromSteps( "Email", request.Name );
                    }
                }
                else
                {
                    // check to see if the Email Action already exists
                    if (settings.EmailActionExists(item) == false)
                    {// it doesn't
                        // The flag is set before the writes, so even if a write throws, the
                        // response still says the action did not exist.
                        newRequest.EmailActionExists = false;
                        settings.SetEmailActionValue(item, "Description", request.Description);
                        settings.SetEmailActionValue(item, "DocType", request.DocType);
                        settings.SetEmailActionValue(item, "DocTypeID", request.DocTypeID);
                        settings.SetEmailActionValue(item, "EmailTo", request.EmailTo);
                        settings.SetEmailActionValue(item, "EmailFrom", request.EmailFrom);
                        settings.SetEmailActionValue(item, "EmailCC", request.EmailCC);
                        settings.SetEmailActionValue(item, "EmailBCC", request.EmailBCC);
                        settings.SetEmailActionValue(item, "EmailSubject", request.EmailSubject);
                        settings.SetEmailActionValue(item, "EmailBody", request.EmailBody);
                        settings.SetEmailActionValue(item, "EmailAttachments", request.EmailAttachments);
                        settings.SetEmailActionValue(item, "EmailAttachmentsFortis", request.EmailAttachmentsFortis);
                        // Creation is audited separately from modification, with the same two
                        // detail fields.
                        AuditWorkflowEvent( WorkflowAuditEvent.EmailActionCreated, item, request.UserInfo,
                            new string[2] {"Action Type", "DocType" }, new string[2] { "Email Send", request.DocType }, null, null );
                    }
                    else
                    {// it does
                        // Name clash: nothing is written and no audit entry is made, yet the
                        // result below is still success.
                        newRequest.EmailActionExists = true;
                    }
                }
                
                // return the values to the user
                newRequest.ResultInfo.ResultCode = "0";
                // The result is success for a modify, a create and a name clash alike.
                newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                // Authentication failure returns the filled-in scratch result.
                newRequest.ResultInfo = tempResultInfo;
            }
        }
        catch ( Exception ex )
        {
            // Exceptions are logged and reported as "-5"; fields written before the failure are
            // not undone.
            DebugOut debugOut = new DebugOut();

            debugOut.LogError("WebflowSaveEmailActionJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            debugOut.LogError(" " + ex.Source, "Webflow");
            debugOut.LogError(" " + ex.StackTrace, "Webflow");
            debugOut.LogError("---------------------------------------------------------------------", "Webflow");

            newRequest.ResultInfo.ResultCode = "-5";
            newRequest.ResultInfo.ResultDetail = ex.StackTrace;
            newRequest.ResultInfo.ResultMessage = ex.Message;
        }

        return newRequest;
    }
    /// <summary>
    /// Deletes an email action by request.Name. When DeleteEmailAction succeeds, it audits the
    /// deletion, reports success and then detaches the action from steps through
    /// RemoveActionFromSteps. A false return is reported as code "50", with no audit and no step
    /// changes.
    /// </summary>
    public WebflowDeleteEmailActionJSONResponse WebflowDeleteEmailActionJSON( WebflowDeleteEmailActionJSONRequest request )
    {
        WebflowDeleteEmailActionJSONResponse newRequest = new WebflowDeleteEmailActionJSONResponse();
        newRequest.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo tempResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo,ref tempResultInfo, true))
            {
                // get the settings and the users
                Settings settings = new Settings();
                

                // Step references are removed only after a successful delete, so a refused delete
                // leaves steps unchanged.
                if (settings.DeleteEmailAction(request.Name))
                {
                    // The audit entry comes before the success result is set and before the step
                    // cleanup runs.
                    AuditWorkflowEvent(WorkflowAuditEvent.EmailActionDeleted, request.Name, request.UserInfo,
                                        new string[1] { "Action Type" },
                                        new string[1] { "Email Send" }, null, null);
                    // return the values to the user
                    newRequest.ResultInfo.ResultCode = "0";
                    newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    // Runs after the success result is set. If it throws, the catch handler
                    // overwrites the result with "-5" even though the action is already deleted.
                    RemoveActionFromSteps( "Email", request.Name );
                }
                else
                {
                    // "50" with email-specific detail text marks a delete the settings layer
                    // refused.
                    newRequest.ResultInfo.ResultCode = "50";
                    newRequest.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingEmailDetail");
                    newRequest.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            }
            else
            {
                // Authentication failure returns the filled-in scratch result.
                newRequest.ResultInfo = tempResultInfo;
            }
        }
        catch ( Exception ex )
        {
            // Exceptions, including any from the step cleanup, are logged and reported as "-5".
            DebugOut debugOut = new DebugOut();

            debugOut.LogError("WebflowDeleteEmailActionJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            debugOut.LogError(" " + ex.Source, "Webflow");
            debugOut.LogError(" " + ex.StackTrace, "Webflow");
            debugOut.LogError("---------------------------------------------------------------------", "Webflow");

            newRequest.ResultInfo.ResultCode = "-5";
            newRequest.ResultInfo.ResultDetail = ex.StackTrace;
            newRequest.ResultInfo.ResultMessage = ex.Message;
        }

        return newRequest;
    }
}
}

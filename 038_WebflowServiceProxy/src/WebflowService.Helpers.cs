/*
 * Helper routines for the service's partial class. They prune a step from every scheduled process
 * in stored settings, build and send tag-expanded emails over SMTP, and keep the shared
 * alLoggedInUsers list under a lock on its SyncRoot, which the authentication checks refresh on
 * success and trim on failure. They also copy rendered document files into an export folder,
 * reject schedule actions that carry user- or role-bound tags, rewrite date fields into fixed
 * display formats, and copy user and result contracts field by field. Most methods catch every
 * exception, log it through DebugOut and return whatever result they had reached.
 */
using System;
using System.Linq;
using FBAdministrationService = WebflowServiceProxy.FBAdministrationService;
using FBDocumentService = WebflowServiceProxy.FBDocumentService;
using FBSchedulerService = WebflowServiceProxy.FBSchedulerService;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService {
    /// <summary>
    /// Stored step lists are "*&amp;*"-separated entries, and the text before an entry's first
    /// "*|*" is the step name. Each process's list is rebuilt from the entries whose name differs,
    /// and its count is recomputed. Example: "A*|*x*&amp;*B*|*y" with "A" removed becomes "B*|*y"
    /// with NumberOfSteps 1. Step-execute actions tied to the step are then emptied and detached.
    /// </summary>
    private void RemoveScheduledStepFromScheduledProcesses(string strScheduledStepName) {
        Settings setting = new Settings();

        try {
            System.Collections.ArrayList alScheduledProcesses = setting.GetAllScheduledProcesses();

            // Every scheduled process is visited and written back, including processes whose list
            // does not change.
            for (int i = 0; i <= (alScheduledProcesses.Count - 1); i++) {
                string strSteps = "";
                int intNumberOfSteps = 0;
                // Each ArrayList element is treated as ScheduledProcessSettings; any other element
                // type throws here and ends the whole method through the outer catch.
                ScheduledProcessSettings scheduledProcesssDefinition = (ScheduledProcessSettings)alScheduledProcesses[i];
                // StringSplitOptions.None keeps empty segments, so adjacent or trailing delimiters
                // produce empty entries that are carried through unchanged.
                string[] strScheduledProcessSteps = scheduledProcesssDefinition.strSteps.Split(new string[] { "*&*" }, System.StringSplitOptions.None);

                for (int y = 0; y <= (strScheduledProcessSteps.Length - 1); y++) {
                    string[] strStepName = strScheduledProcessSteps[y].Split(new string[] { "*|*" }, System.StringSplitOptions.None);
                    // The name comparison is ordinal and case-sensitive, and every matching entry
                    // is dropped, not just the first.
                    if (strStepName[0] != strScheduledStepName) {
                        // The separator goes only between kept entries, so the rebuilt list never
                        // starts or ends with "*&*".
                        if (strSteps.Length > 0) {
                            strSteps = strSteps + "*&*";
                        }
                        // The kept entry is appended whole, with its "*|*" fields intact, so only
                        // the removed step's data is lost.
                        strSteps = strSteps + strScheduledProcessSteps[y];
                        intNumberOfSteps = intNumberOfSteps + 1;
                    }
                }

                // Steps is written before NumberOfSteps. The count is stored as text and always
                // equals the number of entries kept in this pass.
                setting.SetScheduledProcessValue(scheduledProcesssDefinition.strName, "Steps", strSteps);
                setting.SetScheduledProcessValue(scheduledProcesssDefinition.strName, "NumberOfSteps", intNumberOfSteps.ToString());
            }

            // This phase runs only after every process has been rewritten, so a failure here
            // leaves the step lists already pruned.
            System.Collections.ArrayList alStepExecuteActions = setting.GetAllStepExecuteActions(strScheduledStepName);

            foreach (StepExecuteActionSettings stepExecuteActionDefinition in alStepExecuteActions) {
                // The query type, field rules, prompt values and step name are all blanked, so the
                // action no longer refers to the removed step.
                setting.SetStepExecuteActionValue(stepExecuteActionDefinition.strName, "QueryType", "");
                setting.SetStepExecuteActionValue(stepExecuteActionDefinition.strName, "QueryFieldRules", "");
                setting.SetStepExecuteActionValue(stepExecuteActionDefinition.strName, "QueryPromptValues", "");
                setting.SetStepExecuteActionValue(stepExecuteActionDefinition.strName, "StepName", "");

                // The action is then detached from the steps that use it, identified by the type
                // label "Step Execute" and the action's own name.
                this.RemoveActionFromSteps("Step Execute", stepExecuteActionDefinition.strName);
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            // The pattern used throughout: the message, source, stack trace and a dashed separator
            // are logged under "Webflow", and nothing is rethrown. A failure partway through
            // therefore keeps any settings already written.
            dbg.LogError("RemoveScheduledStepFromScheduledProcesses - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }
    }

    /// <summary>
    /// Builds one message from an out-of-office email definition, expanding tags in each part with
    /// ReplaceAllTags, then sends it with SMTP settings read from the general settings. An empty
    /// SMTP server only logs a message. A missing To or From throws into the outer catch, so
    /// nothing is sent. A failed send is logged by its own catch.
    /// </summary>
    private void SendOOTOEmail(OOTOEmailSettings ootoEmailDefinition, TagReplacementValues tagReplace) {
        try {
            Settings settings = new Settings();
            GeneralSettings generalSettings = new GeneralSettings();
            int x = 0;
            // A semicolon is the only recipient separator; commas inside a field are not split.
            char[] strSeperators = { ';' };

            // The settings are read on every call, so changes to the SMTP settings take effect on
            // the next email without a restart.
            generalSettings = settings.GetGeneral();

            if (!string.IsNullOrEmpty(generalSettings.strSMTPServer)) {
                var smtpClient = new System.Net.Mail.SmtpClient();

                // In fortis desktop, the smtp server value can be entered as server:port (ex. smtp.gmail.com:587)
                if (generalSettings.strSMTPServer.Contains(":")) {
                    // Only the first two colon-separated parts are used. Example: "host:587" gives
                    // Host "host" and Port 587. A non-numeric port makes Convert.ToInt32 throw
                    // FormatException, which the outer catch logs.
                    string[] strSMTPSettings = generalSettings.strSMTPServer.Split(':');

                    smtpClient.Host = strSMTPSettings[0];
                    smtpClient.Port = System.Convert.ToInt32(strSMTPSettings[1]);
                }
                else {
                    // Without a colon the port stays at SmtpClient's default.
                    smtpClient.Host = generalSettings.strSMTPServer;
                }

                // Convert.ToBoolean accepts "True" or "False" in any letter case, turns a null
                // string into false, and throws FormatException for any other text.
                smtpClient.EnableSsl = System.Convert.ToBoolean(generalSettings.strSMTPUseSSL);
                // Credentials are set unconditionally, even when the user name and password are
                // empty.
                smtpClient.Credentials = new System.Net.NetworkCredential(generalSettings.strSMTPUser, generalSettings.strSMTPPassword);

                System.Net.Mail.MailMessage emailMessage = new System.Net.Mail.MailMessage();

                // A To address is required. Without one the thrown exception skips the rest of the
                // build and is logged by the outer catch.
                if (ootoEmailDefinition.strEmailTo.Length > 0) {
                    // Tags are expanded before splitting, so a tag that expands to several
                    // semicolon-separated addresses adds several recipients.
                    var ootoEmailTo = ReplaceAllTags(ootoEmailDefinition.strEmailTo, tagReplace, true, true, false);
                    var emailTo = ootoEmailTo.Split(strSeperators);

                    for (x = 0; x <= (emailTo.Length - 1); x++) {
                        // All spaces are removed from each piece. An empty piece, such as the one
                        // after a trailing semicolon, makes MailAddress throw, which aborts the
                        // whole email.
                        emailMessage.To.Add(new System.Net.Mail.MailAddress(emailTo[x].Replace(" ", "")));
                    }
                }
                else {
                    throw new System.Exception(rsMgr.GetText("WebflowSvcMissingToAddr"));
                }

                // From is also required and is not split, so it must expand to exactly one
                // address.
                if (ootoEmailDefinition.strEmailFrom.Length > 0) {
                    var ootoEmailFrom = ReplaceAllTags(ootoEmailDefinition.strEmailFrom, tagReplace, true, true, false);
                    emailMessage.From = new System.Net.Mail.MailAddress(ootoEmailFrom.ToString());
                }
                else {
                    throw new System.Exception(rsMgr.GetText("WebflowSvcMissingFromAddr"));
                }

                // CC is optional and is split and cleaned the same way as To.
                if (ootoEmailDefinition.strEmailCC.Length > 0) {
                    var ootoEmailCC = ReplaceAllTags(ootoEmailDefinition.strEmailCC, tagReplace, true, true, false);
                    var emailCC = ootoEmailCC.Split(strSeperators);

                    for (x = 0; x <= (emailCC.Length - 1); x++) {
                        emailMessage.CC.Add(new System.Net.Mail.MailAddress(emailCC[x].Replace(" ", "")));
                    }
                }

                // BCC is optional and handled like To and CC.
                if (ootoEmailDefinition.strEmailBCC.Length > 0) {
                    var ootoEmailBCC = ReplaceAllTags(ootoEmailDefinition.strEmailBCC, tagReplace, true, true, false);
                    var emailBCC = ootoEmailBCC.Split(strSeperators);

                    for (x = 0; x <= (emailBCC.Length - 1); x++) {
                        emailMessage.Bcc.Add(new System.Net.Mail.MailAddress(emailBCC[x].Replace(" ", "")));
                    }
                }

                // An empty subject template leaves the message subject unset.
                if (ootoEmailDefinition.strEmailSubject.Length > 0) {
                    var ootoEmailSubject = ReplaceAllTags(ootoEmailDefinition.strEmailSubject, tagReplace, true, true, false);
                    emailMessage.Subject = ootoEmailSubject;
                }

                // The body is always sent as HTML when present, so the template must already be
                // HTML-safe text.
                if (ootoEmailDefinition.strEmailBody.Length > 0) {
                    var ootoEmailBody = ReplaceAllTags(ootoEmailDefinition.strEmailBody, tagReplace, true, true, false);
                    emailMessage.IsBodyHtml = true;
                    emailMessage.Body = ootoEmailBody;
                }

                // Send has its own try block, so a delivery failure is logged with the same method
                // label and Dispose below still runs.
                try {
                    smtpClient.Send(emailMessage);
                }
                catch (System.Exception ex) {
                    DebugOut dbg = new DebugOut();
                    dbg.LogError("SendOOTOEmail - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
                    dbg.LogError(" " + ex.Source, "Webflow");
                    dbg.LogError(" " + ex.StackTrace, "Webflow");
                    dbg.LogError("---------------------------------------------------------------------", "Webflow");
                }

                emailMessage.Dispose();
            }
            else {
                // Without an SMTP server nothing is built or sent; only the localized "not
                // configured" text is logged.
                DebugOut dbg = new DebugOut();
                dbg.LogError("SendOOTOEmail - WebflowService.cs - Error Caught: " + rsMgr.GetText("WebflowSvcSMTPServNotConfig"), "Webflow");
                dbg.LogError("---------------------------------------------------------------------", "Webflow");
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("SendOOTOEmail - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }
    }

    /// <summary>
    /// Returns true when any of the six email fields contains the literal tag "**O:Date Prompt**".
    /// The match is ordinal and case-sensitive. All six fields are checked rather than stopping at
    /// the first hit. A null field throws, and the method then returns whatever flag the earlier
    /// fields had already set.
    /// </summary>
    private bool OOTOEmailHasDate(OOTOEmailSettings ootoEmailDefinition) {
        bool bHasDateTag = false;

        try {
            if (ootoEmailDefinition.strEmailTo.Contains("**O:Date Prompt**")) {
                bHasDateTag = true;
            }

            if (ootoEmailDefinition.strEmailFrom.Contains("**O:Date Prompt**")) {
                bHasDateTag = true;
            }

            if (ootoEmailDefinition.strEmailCC.Contains("**O:Date Prompt**")) {
                bHasDateTag = true;
            }

            if (ootoEmailDefinition.strEmailBCC.Contains("**O:Date Prompt**")) {
                bHasDateTag = true;
            }

            if (ootoEmailDefinition.strEmailSubject.Contains("**O:Date Prompt**")) {
                bHasDateTag = true;
            }

            if (ootoEmailDefinition.strEmailBody.Contains("**O:Date Prompt**")) {
                bHasDateTag = true;
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("OOTOEmailHasDate - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return bHasDateTag;
    }

    /// <summary>
    /// Adds a LoggedInUser entry for the token unless one already exists. Together with
    /// RemoveActiveUser and UpdateActiveUserTime, it locks on the list's SyncRoot, so the check and
    /// the add cannot interleave with another thread's change. LastActive is stored as DateTime.Now
    /// text in the current culture's format.
    /// </summary>
    private void AddActiveUser(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo, string strWebflowStationType) {
        try {
            lock (alLoggedInUsers.SyncRoot) {
                // The query is deferred; it runs when Count() is called below, still inside the
                // lock. Cast throws if the list holds anything other than LoggedInUser.
                var loggedInUser = from LoggedInUser in alLoggedInUsers.Cast<LoggedInUser>()
                                   where LoggedInUser.UserInfo.AuthenticationToken == uiUserInfo.AuthenticationToken
                                   select LoggedInUser;

                // Because of this check, entries added here are unique by token, and a repeat
                // login keeps the original entry and its LastActive.
                if (loggedInUser.Count() == 0) {
                    LoggedInUser liU = new LoggedInUser();
                    liU.UserInfo = uiUserInfo;
                    liU.WebflowStationType = strWebflowStationType;
                    liU.LastActive = System.DateTime.Now.ToString();
                    alLoggedInUsers.Add(liU);
                }
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("AddActiveUser - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }
    }

    /// <summary>
    /// Removes the first entry whose token matches, under the same lock. The break ends the loop
    /// right after RemoveAt, so shifted indexes are never read. An unknown token changes nothing.
    /// </summary>
    private void RemoveActiveUser(string strAuthenticationToken) {
        int x = 0;

        try {
            lock (alLoggedInUsers.SyncRoot) {
                for (x = 0; x <= (alLoggedInUsers.Count - 1); x++) {
                    if (strAuthenticationToken == ((LoggedInUser)alLoggedInUsers[x]).UserInfo.AuthenticationToken) {
                        alLoggedInUsers.RemoveAt(x);
                        break;
                    }
                }
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("AddActiveUser - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }
    }

    /// <summary>
    /// Refreshes LastActive of the first entry with the token, under the shared lock. A token with
    /// no entry is not added, so only users first added by AddActiveUser are tracked.
    /// </summary>
    private void UpdateActiveUserTime(string strAuthenticationToken) {
        int x = 0;

        try {
            lock (alLoggedInUsers.SyncRoot) {
                for (x = 0; x <= (alLoggedInUsers.Count - 1); x++) {
                    if (strAuthenticationToken == ((LoggedInUser)alLoggedInUsers[x]).UserInfo.AuthenticationToken) {
                        ((LoggedInUser)alLoggedInUsers[x]).LastActive = System.DateTime.Now.ToString();
                        break;
                    }
                }
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("UpdateActiveUserTime - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }
    }

    /// <summary>
    /// Delegates with bUpdateTime set to true, so every successful admin check also refreshes the
    /// user's last-active time.
    /// </summary>
    private bool IsFortisBlueAdminAuthenticated(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo, ref DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo) {
        return IsFortisBlueAdminAuthenticated(uiUserInfo, ref riResultInfo, true);
    }

    /// <summary>
    /// Authenticates through the admin JSON proxy and treats ResultCode "0" as success. On success
    /// it optionally refreshes the active-user time and fills riResultInfo with the localized
    /// success text. On any other code it drops the token from the active list and copies the
    /// proxy's result. If the call throws, it returns false and riResultInfo keeps whatever it held
    /// before.
    /// </summary>
    private bool IsFortisBlueAdminAuthenticated(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo, ref DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo, bool bUpdateTime) {
        bool bAuthenticated = false;

        try {
            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest adminRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest();
            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse adminResponse = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse();

            adminRequest.UserInfo = uiUserInfo;

            // The response created above is replaced here; only this returned instance is read.
            adminResponse = this.AuthenticateAdminJSONProxy(adminRequest);

            if (adminResponse.ResultInfo.ResultCode == "0") {
                if (bUpdateTime) {
                    UpdateActiveUserTime(uiUserInfo.AuthenticationToken);
                }

                bAuthenticated = true;
                riResultInfo.ResultCode = "0";
                riResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                riResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else {
                // A failed check evicts the token, so a later UpdateActiveUserTime for it finds
                // nothing until AddActiveUser runs again.
                RemoveActiveUser(uiUserInfo.AuthenticationToken);

                bAuthenticated = false;
                riResultInfo.ResultCode = adminResponse.ResultInfo.ResultCode;
                riResultInfo.ResultDetail = adminResponse.ResultInfo.ResultDetail;
                riResultInfo.ResultMessage = adminResponse.ResultInfo.ResultMessage;
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("IsFortisBlueAdminAuthenticated - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return bAuthenticated;
    }

    /// <summary>
    /// Same defaulting as the admin overload: success refreshes the last-active time.
    /// </summary>
    private bool IsFortisBlueUserAuthenticated(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo, ref DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo) {
        return IsFortisBlueUserAuthenticated(uiUserInfo, ref riResultInfo, true);
    }

    /// <summary>
    /// Same flow as the admin variant, but through the user authentication proxy. The caller must
    /// pass a non-null riResultInfo, or the assignment throws and the result is false.
    /// </summary>
    private bool IsFortisBlueUserAuthenticated(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo, ref DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo, bool bUpdateTime) {
        bool bAuthenticated = false;

        try {
            DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest docRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
            DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse docResponse = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse();

            docRequest.UserInfo = uiUserInfo;

            docResponse = this.AuthenticateUserJSONProxy(docRequest);

            if (docResponse.ResultInfo.ResultCode == "0") {
                if (bUpdateTime) {
                    // Passing bUpdateTime as false allows a check that leaves LastActive
                    // untouched.
                    UpdateActiveUserTime(uiUserInfo.AuthenticationToken);
                }

                bAuthenticated = true;
                riResultInfo.ResultCode = "0";
                riResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                riResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else {
                // A rejected token is removed from the active list before its result is copied
                // back.
                RemoveActiveUser(uiUserInfo.AuthenticationToken);

                bAuthenticated = false;
                riResultInfo.ResultCode = docResponse.ResultInfo.ResultCode;
                riResultInfo.ResultDetail = docResponse.ResultInfo.ResultDetail;
                riResultInfo.ResultMessage = docResponse.ResultInfo.ResultMessage;
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("IsFortisBlueUserAuthenticated - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return bAuthenticated;
    }

    /// <summary>
    /// Checks a user name and password by running an admin authentication with a freshly built
    /// UserInfo. On success it logs out the returned session right away, so the check does not
    /// leave an open session. A failure in that logout is caught after bIsValid is already true, so
    /// the method still returns true.
    /// </summary>
    private bool IsFortisBlueUserValid(string strFortisUser, string strFortisPassword, string strFortisProductID, string strFortisIPAddress) {
        bool bIsValid = false;

        try {
            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest adminRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest();
            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse adminResponse = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse();

            adminRequest.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();

            adminRequest.UserInfo.UserName = strFortisUser;
            adminRequest.UserInfo.Password = strFortisPassword;
            adminRequest.UserInfo.ProductID = strFortisProductID;
            adminRequest.UserInfo.IPAddress = strFortisIPAddress;

            adminResponse = this.AuthenticateAdminJSONProxy(adminRequest);

            if (adminResponse.ResultInfo.ResultCode == "0") {
                bIsValid = true;

                var docRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                // The logout request carries a copy of the user info returned by the
                // authentication, not the credentials supplied by the caller.
                docRequest.UserInfo = FBConvertUserInfo(adminResponse.UserInfo);
                this.LogoutUserJSONProxy(docRequest);
            }
            else {
                bIsValid = false;
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("IsFortisBlueUserValid - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return bIsValid;
    }

    /// <summary>
    /// Requests a document rendition and copies each returned file from the rendition cache into
    /// strExportPath. It returns the destination paths joined with "|". The result is empty when
    /// the result code is not "0", no files are returned, or a failure occurs before the first
    /// copy. Invalid GUID text throws FormatException and ends up logged.
    /// </summary>
    public string DocumentAndDataExportDocuments(string strExportType, string strExportPath, string strExportName, string strDatabaseID, string strDocumentID, DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo) {
        string strReturnValue = "";
        int x = 0;

        try {
            DORLERIA.FortisBlue.DataContracts.OutputDocumentRequest f = new DORLERIA.FortisBlue.DataContracts.OutputDocumentRequest();
            DORLERIA.FortisBlue.DataContracts.OutputDocumentResponse g = new DORLERIA.FortisBlue.DataContracts.OutputDocumentResponse();

            f.DatabaseID = new System.Guid(strDatabaseID);
            f.VersionID = new System.Guid(strDocumentID);
            f.RequestedOutput = new DORLERIA.FortisBlue.DataContracts.OutputRequest();
            f.UserInfo = uiUserInfo;

            // Only "PDF", "TIFF" and "Original" set a format. Any other value leaves Format as the
            // new OutputRequest initialised it.
            switch (strExportType)
            {
                case "PDF":
                    f.RequestedOutput.Format = DORLERIA.FortisBlue.DataContracts.OutputFormat.Pdf;
                    break;
                case "TIFF":
                    f.RequestedOutput.Format = DORLERIA.FortisBlue.DataContracts.OutputFormat.Tiff;
                    break;
                case "Original":
                    f.RequestedOutput.Format = DORLERIA.FortisBlue.DataContracts.OutputFormat.Native;
                    break;
            }

            g = this.OutputDocumentJSONProxy(f);

            // Both a "0" result and a non-null file list are required before anything touches the
            // file system.
            if (g.ResultInfo.ResultCode == "0" && g.OutputRendition.Files != null) {
                string strFileExt;
                string strExportFileLoc;

                // The export folder is created on demand, including any missing parent folders.
                if (!System.IO.Directory.Exists(strExportPath)) {
                    System.IO.Directory.CreateDirectory(strExportPath);
                }

                // The base name is kept so each numbered suffix is applied to it, not to the name
                // produced on the previous pass.
                string strOrigFileName = strExportName;

                for (x = 0; x <= (g.OutputRendition.Files.Length - 1); x++) {
                    // The first file keeps the base name and later files get "_1", "_2" and so on.
                    // Example: "Inv" with three files gives Inv, Inv_1 and Inv_2.
                    if (x > 0) {
                        strExportName = strOrigFileName + "_" + x;
                    }

                    // Despite its name, strFileExt holds the full source path: the
                    // RenditionCachePath app setting, a backslash, DocumentPath with forward
                    // slashes turned into backslashes, then the file name.
                    strFileExt = System.Configuration.ConfigurationManager.AppSettings["RenditionCachePath"] + "\\" + g.OutputRendition.DocumentPath.Replace("/", "\\") + g.OutputRendition.Files[x];
                    // Paths are joined by plain concatenation, so strExportPath must end with a
                    // separator. Example: "C:\Out\" + "Inv" + ".pdf". The extension is everything
                    // from the last '.' in the source path.
                    strExportFileLoc = strExportPath + strExportName + strFileExt.Substring(strFileExt.LastIndexOf('.'));

                    // An existing target gets a 14-digit timestamp appended to its name. If that
                    // name also exists, File.Copy throws, since it never overwrites.
                    if (System.IO.File.Exists(strExportFileLoc)) {
                        strExportFileLoc = strExportPath + strExportName + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + strFileExt.Substring(strFileExt.LastIndexOf('.'));
                    }

                    System.IO.File.Copy(strFileExt, strExportFileLoc);

                    if (strReturnValue.Length > 0) {
                        strReturnValue = strReturnValue + "|";
                    }

                    // Because the list is built as each copy finishes, a later failure still
                    // returns the paths already copied.
                    strReturnValue = strReturnValue + strExportFileLoc;
                }
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("DocumentAndDataExportDocuments - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return strReturnValue;
    }

    /// <summary>
    /// Reads the whole file, closes the reader, then recreates the file with every ordinal,
    /// case-sensitive occurrence of strSearch replaced. The reader must close first because
    /// CreateText truncates the same path. A missing file throws on open and is logged without
    /// creating anything.
    /// </summary>
    private void ReplaceInFile(string strFilePath, string strSearch, string strReplace) {
        try {
            System.IO.StreamReader readFile = System.IO.File.OpenText(strFilePath);
            string strContents = readFile.ReadToEnd();
            readFile.Close();

            // The contents are held in memory, so the file is rewritten in one pass and CreateText
            // writes the text as UTF-8.
            System.IO.StreamWriter writeFile = System.IO.File.CreateText(strFilePath);
            writeFile.Write(strContents.Replace(strSearch, strReplace));
            writeFile.Close();
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("ReplaceInFile - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }
    }

    /// <summary>
    /// Starts from true and, for each known action type, combines that type's text fields. The
    /// action is rejected if they contain "**U:", "**RC:", "**O:Role Name**" or "**O:Role
    /// Description**". Step Execute is rejected only when it has no step name. Database Lookup,
    /// Capture Template and any unlisted type pass unchanged.
    /// </summary>
    private bool IsValidScheduleAction(string strType, object objActionObject) {
        bool bValidAction = true;

        try {
            switch (strType) {
                case "Email":
                    EmailActionSettings emailAction;
                    emailAction = (EmailActionSettings)objActionObject;

                    // Concatenation lets one set of Contains calls cover every field, and + treats
                    // a null field as an empty string.
                    string strEmailSettings = emailAction.strEmailTo + emailAction.strEmailFrom + emailAction.strEmailCC + emailAction.strEmailBCC + emailAction.strEmailSubject + emailAction.strEmailBody;

                    if (strEmailSettings.Contains("**U:") || strEmailSettings.Contains("**RC:") || strEmailSettings.Contains("**O:Role Name**") || strEmailSettings.Contains("**O:Role Description**")) {
                        bValidAction = false;
                    }

                    break;
                case "Field":
                    FieldActionSettings fieldAction;
                    fieldAction = (FieldActionSettings)objActionObject;

                    // Only the value is checked for field actions; the target field itself cannot
                    // carry these tags.
                    string strFieldSettings = fieldAction.strValue;

                    if (strFieldSettings.Contains("**U:") || strFieldSettings.Contains("**RC:") || strFieldSettings.Contains("**O:Role Name**") || strFieldSettings.Contains("**O:Role Description**")) {
                        bValidAction = false;
                    }

                    break;
                case "Document Move":
                    FolderActionSettings folderAction;
                    folderAction = (FolderActionSettings)objActionObject;

                    // For a document move, only the additional folder path is scanned.
                    string strFolderSettings = folderAction.strAdditionalFolderPath;

                    if (strFolderSettings.Contains("**U:") || strFolderSettings.Contains("**RC:") || strFolderSettings.Contains("**O:Role Name**") || strFolderSettings.Contains("**O:Role Description**")) {
                        bValidAction = false;
                    }

                    break;
                case "Program Execute":
                    ProgramActionSettings programAction;
                    programAction = (ProgramActionSettings)objActionObject;

                    // Both the program path and its arguments are scanned, since either could hold
                    // a tag.
                    string strProgramSettings = programAction.strProgramPath + programAction.strProgramArguments;

                    if (strProgramSettings.Contains("**U:") || strProgramSettings.Contains("**RC:") || strProgramSettings.Contains("**O:Role Name**") || strProgramSettings.Contains("**O:Role Description**")) {
                        bValidAction = false;
                    }

                    break;
                case "Script Execute":
                    ScriptActionSettings scriptAction;
                    scriptAction = (ScriptActionSettings)objActionObject;

                    string strScriptSettings = scriptAction.strScriptFileName + scriptAction.strScriptParameters;

                    if (strScriptSettings.Contains("**U:") || strScriptSettings.Contains("**RC:") || strScriptSettings.Contains("**O:Role Name**") || strScriptSettings.Contains("**O:Role Description**")) {
                        bValidAction = false;
                    }

                    break;
                // The braces scope the local, and both paths leave the switch with break; only the
                // flag differs.
                case "Step Execute": {
                        StepExecuteActionSettings stepExecuteAction;
                        stepExecuteAction = (StepExecuteActionSettings)objActionObject;

                        if (String.IsNullOrEmpty(stepExecuteAction.strStepName)) {
                            bValidAction = false;
                            break;
                        }

                        break;
                    }
                case "SQL Command":
                    SQLCommandActionSettings sqlCMDaction;
                    sqlCMDaction = (SQLCommandActionSettings)objActionObject;

                    // All five connection and statement fields are scanned, including the
                    // password.
                    string strSQLSettings = sqlCMDaction.strSQLServer + sqlCMDaction.strSQLDatabase + sqlCMDaction.strSQLUser + sqlCMDaction.strSQLPassword + sqlCMDaction.strSQLStatement;

                    if (strSQLSettings.Contains("**U:") || strSQLSettings.Contains("**RC:") || strSQLSettings.Contains("**O:Role Name**") || strSQLSettings.Contains("**O:Role Description**")) {
                        bValidAction = false;
                    }

                    break;
                case "Data Export":
                    DataExportActionSettings exportAction;
                    exportAction = (DataExportActionSettings)objActionObject;

                    // Both the data file and the document file paths and names are scanned,
                    // together with the format definition.
                    string strExportSettings = exportAction.strDataFilePath + exportAction.strDataFileName + exportAction.strFormatDefinition + exportAction.strDocumentFilePath + exportAction.strDocumentFileName;

                    if (strExportSettings.Contains("**U:") || strExportSettings.Contains("**RC:") || strExportSettings.Contains("**O:Role Name**") || strExportSettings.Contains("**O:Role Description**")) {
                        bValidAction = false;
                    }

                    break;
                case "Database Lookup":
                    break; //Do not care for database lookups
                case "Capture Template":
                    break; //Do not care for capture template
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("IsValidScheduleAction - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return bValidAction;
    }

    /// <summary>
    /// Rewrites, in place, every non-empty value in a "Date/Time" or "Date" column as "M/d/yyyy
    /// h:m:s tt"; both column types receive the time part here. Column i of Fields pairs with index
    /// i of each document's FieldData. Parsing and formatting use the current culture, and h, m and
    /// s are unpadded, so 3:05:07 PM prints as "3:5:7 PM".
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.DocumentResults ApplyFormatsQueryResults(DORLERIA.FortisBlue.DataContracts.DocumentResults DocResults) {
        try {
            string strValue = "";
            string strNewValue = "";

            if (DocResults.Fields != null) {
                for (int i = 0; i < DocResults.Fields.Length; i++) {
                    if (DocResults.Fields[i].DataType == "Date/Time" || DocResults.Fields[i].DataType == "Date") {
                        if (DocResults.Documents != null) {
                            for (int z = 0; z < DocResults.Documents.Length; z++) {
                                // A null entry passes the empty check below and makes Parse throw.
                                // Processing then stops, values already rewritten stay rewritten,
                                // and the same object is returned.
                                strValue = DocResults.Documents[z].FieldData[i];

                                if (strValue != "") {
                                    strNewValue = System.DateTime.Parse(strValue).ToString("M/d/yyyy h:m:s tt");
                                    DocResults.Documents[z].FieldData[i] = strNewValue;
                                }
                            }
                        }
                    }
                }
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("ApplyFormatsQueryResults - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return DocResults;
    }

    /// <summary>
    /// Reformats one document in place against its type's field list: "Date" values keep only the
    /// short date and "Date/Time" values get the full date-time format. DocTypeFields[i] must
    /// describe Document.FieldData[i]. A null document is skipped, and an unparseable value stops
    /// the loop with earlier changes kept.
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.Document ApplyFormatsDocument(DORLERIA.FortisBlue.DataContracts.Field[] DocTypeFields, DORLERIA.FortisBlue.DataContracts.Document Document) {
        try {
            string strValue = "";
            string strNewValue = "";

            //Going to update the date fields for now, but we can add in more formatting based on the field datatype
            if (DocTypeFields != null) {
                for (int i = 0; i < DocTypeFields.Length; i++) {
                    if (DocTypeFields[i].DataType == "Date" && Document != null) {

                        strValue = Document.FieldData[i];

                        if (strValue != "") {
                            strNewValue = System.DateTime.Parse(strValue).ToString("M/d/yyyy"); // Gets rid of time in case it still has the time. Force to displayed as short date.
                            Document.FieldData[i] = strNewValue;
                        }
                    }

                    // This is a separate if, not an else, so a field is checked against both
                    // types; since DataType holds one value, at most one branch changes it.
                    if (DocTypeFields[i].DataType == "Date/Time" && Document != null) {
                        strValue = Document.FieldData[i];

                        if (strValue != "") {
                            strNewValue = System.DateTime.Parse(strValue).ToString("M/d/yyyy h:m:s tt");
                            Document.FieldData[i] = strNewValue;
                        }
                    }
                }
            }
        } catch (System.Exception ex) {
            DebugOut dbg = new DebugOut();
            dbg.LogError("ApplyFormatsDocument - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            dbg.LogError(" " + ex.Source, "Webflow");
            dbg.LogError(" " + ex.StackTrace, "Webflow");
            dbg.LogError("---------------------------------------------------------------------", "Webflow");
        }

        return Document;
    }


    /// <summary>
    /// Returns a new UserInfo carrying only the token, IP address, password, product ID, session ID
    /// and user name. Later changes to the copy do not alter the caller's object.
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.UserInfo FBConvertUserInfo(DORLERIA.FortisBlue.DataContracts.UserInfo ui) {
        var ui2 = new DORLERIA.FortisBlue.DataContracts.UserInfo();

        ui2.AuthenticationToken = ui.AuthenticationToken;
        ui2.IPAddress = ui.IPAddress;
        ui2.Password = ui.Password;
        ui2.ProductID = ui.ProductID;
        ui2.SessionID = ui.SessionID;
        ui2.UserName = ui.UserName;



        return (ui2);
    }

    /// <summary>
    /// Copies only the code, detail and message into a new ResultInfo, so the caller's instance is
    /// never shared with the result.
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.ResultInfo FBConvertResultInfo(DORLERIA.FortisBlue.DataContracts.ResultInfo ri) {
        var ri2 = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        ri2.ResultCode = ri.ResultCode;
        ri2.ResultDetail = ri.ResultDetail;
        ri2.ResultMessage = ri.ResultMessage;

        return (ri2);
    }

    /// <summary>
    /// Builds a separate UserInfo from the same six properties as FBConvertUserInfo, leaving the
    /// source instance unchanged.
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.UserInfo CreateSchedulerUserInfo(DORLERIA.FortisBlue.DataContracts.UserInfo ui) {
        var ui2 = new DORLERIA.FortisBlue.DataContracts.UserInfo();

        ui2.AuthenticationToken = ui.AuthenticationToken;
        ui2.IPAddress = ui.IPAddress;
        ui2.Password = ui.Password;
        ui2.ProductID = ui.ProductID;
        ui2.SessionID = ui.SessionID;
        ui2.UserName = ui.UserName;



        return (ui2);
    }

    /// <summary>
    /// Replaces each null FieldData with an empty jagged array, mutating the caller's elements, and
    /// returns the same array. A null input returns a new empty array, so the result is never null.
    /// A null element inside the array throws, since nothing here catches.
    /// </summary>
    public DORLERIA.FortisBlue.DataContracts.FieldGroupData[] FBFixFieldGroupData(DORLERIA.FortisBlue.DataContracts.FieldGroupData[] fieldGroupData) {
        var fixedFieldGroupData = new DORLERIA.FortisBlue.DataContracts.FieldGroupData[0];

        if (fieldGroupData != null) {
            for (int i = 0; i < fieldGroupData.Length; i++) {
                if (fieldGroupData[i].FieldData == null) {
                    fieldGroupData[i].FieldData = new string[0][];
                }
            }

            fixedFieldGroupData = fieldGroupData;
        }

        return fixedFieldGroupData;
    }
}
}

/*
 * Lists, creates, modifies and deletes three kinds of workflow action (script execution, SQL
 * command and security policy change), each read or written through a new Settings object per
 * call. Every method builds a response with a fresh ResultInfo, gates on
 * IsFortisBlueAdminAuthenticated, does its Settings work, then stamps code "0" and success text. A
 * failed gate returns the check's own ResultInfo, and any exception is logged through DebugOut and
 * reported as code "-5". Saves and deletes call AuditWorkflowEvent, and deletes or type-changing
 * modifies call RemoveActionFromSteps. Script saves first test the supplied account and script
 * file before writing anything.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.ServiceProcess;
using System.IO;
using System.ServiceModel;
using System.Web;


using DORLERIA.Fortis.Server.ResourceMgr;

using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using FBAdministrationService = WebflowServiceProxy.FBAdministrationService;



namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{

// *****************
// JSON Script Action
// *****************

    public WebflowGetAllScriptActionsJSONResponse WebflowGetAllScriptActionsJSON(WebflowGetAllScriptActionsJSONRequest request)
    {
        // The response is created before the try so that both the catch block and the final return
        // always have an object to fill and send back.
        WebflowGetAllScriptActionsJSONResponse _Response = new WebflowGetAllScriptActionsJSONResponse();

        // ResultInfo is assigned up front because the success path and the catch block write into
        // its fields directly; without it those writes would throw a NullReferenceException, and
        // the one in the catch would escape the method.
        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        // A separate ResultInfo is handed to the authentication check by ref; the check may fill
        // it, and on failure it replaces the response's own ResultInfo wholesale.
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // One index serves both copy loops below, and each loop resets it to zero in its
        // initializer, so the two loops never share progress.
        int intLoop=0;


        
        // Everything after setup runs inside this try, so a failure in authentication, Settings
        // access or the casts below ends in the catch and comes back as code "-5" instead of a
        // fault to the caller.
        try
        {
			// Passing true for bCheckGroup asks the check to verify group membership as well as
			// the credentials; only when it returns true is any configuration read.
			if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true)) {
				// A new Settings instance is created per request, so nothing read here is cached
				// on this class between calls.
				Settings oSettings = new Settings();

                // The list holds untyped entries; each is cast to ScriptActionSettings below, and
                // an entry of another type would throw InvalidCastException and land in the catch.
                ArrayList arrSettings = oSettings.GetAllScriptActions();

                // An empty DocType means "return every script action"; any non-empty value
                // filters. A null DocType throws on .Length, which the catch turns into code "-5".
                if (request.DocType.Length>0)
                {
                    // filter by doc type
                    ArrayList arrFilteredSettings = new ArrayList();

                    // The bound Count-1 with <= visits every index from 0 to Count-1; for an empty
                    // list the condition 0 <= -1 is false at once and the loop body never runs.
                    for (intLoop=0;intLoop<=arrSettings.Count-1;intLoop++)
                    {
                        ScriptActionSettings oTemp = (ScriptActionSettings)arrSettings[intLoop];

                        // String == compares ordinally and case-sensitively. For example, with
                        // five stored actions whose types are "Invoice", "invoice", "Order",
                        // "Invoice" and "", a request for "Invoice" keeps only the first and
                        // fourth entries.
                        if (oTemp.strDocType==request.DocType)
                            arrFilteredSettings.Add(arrSettings[intLoop]);
                    }
                    // The array is sized to the number of matches, so when nothing matches the
                    // caller receives an empty array rather than null.
                    _Response.SASettings = new ScriptActionSettings[arrFilteredSettings.Count];

                    // Copying index by index keeps the matches in the order GetAllScriptActions
                    // returned them; in the example above the result is [first, fourth].
                    for (intLoop=0;intLoop<=arrFilteredSettings.Count-1;intLoop++)
                    {
                        _Response.SASettings[intLoop] = (ScriptActionSettings)arrFilteredSettings[intLoop];
                    }

                }
                else
                {
                    // get all
                    _Response.SASettings = new ScriptActionSettings[arrSettings.Count];
                    // With no filter the whole list is copied into a typed array of the same
                    // length, keeping the stored order.
                    for (intLoop=0;intLoop<=arrSettings.Count-1;intLoop++)
                    {
                        _Response.SASettings[intLoop] = (ScriptActionSettings)arrSettings[intLoop];
                    }
                }


                // The general settings supply the default run-as account that is returned
                // alongside the action list, so a client can prefill a new script action.
                GeneralSettings oGeneralSettings = oSettings.GetGeneral();

                // Only this script listing returns a default account; the SQL and security policy
                // listings below return the settings array alone.
                _Response.DefaultAccount = new DefaultUserAccount();
                _Response.DefaultAccount.AccountType = oGeneralSettings.strAccountType;
                _Response.DefaultAccount.AccountUser = oGeneralSettings.strAccountUser;
                _Response.DefaultAccount.AccountPass = oGeneralSettings.strAccountPass;
                // The server field starts as this machine's name and is overwritten only in the
                // "Local" branch below.
                _Response.DefaultAccount.AccountServer = Environment.MachineName;
                // The comparison is exact and case-sensitive, so a stored type of "local" takes
                // the non-Local branches.
                if (oGeneralSettings.strAccountType =="Local")
                {
                    _Response.DefaultAccount.AccountServer = oGeneralSettings.strAccountDomain;
                }
                else if (oGeneralSettings.strAccountDomain.Length==0)
                {
                    // When no domain is configured for a non-Local account, this machine's name is
                    // used as the domain. For example, an empty strAccountDomain on a host named
                    // APP01 yields AccountDomain "APP01".
                    _Response.DefaultAccount.AccountDomain = Environment.MachineName;
                }
                else
                {
                    _Response.DefaultAccount.AccountDomain = oGeneralSettings.strAccountDomain;
                }
                
                // Code "0" is the success value every method in this class uses; clients
                // distinguish outcomes by this string, not by ResultMessage.
                _Response.ResultInfo.ResultCode = "0";
				// Detail and message carry the same text here, looked up by key through rsMgr.
				_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
				_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
			else {
                // On failed authentication the response carries only the check's ResultInfo;
                // SASettings and DefaultAccount stay unset.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            // Four log lines are written: message, source, stack trace and a separator, all tagged
            // "Webflow" so the entries for one failure stay together.
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowGetAllScriptActionsJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // Code "-5" marks an unexpected exception. Anything assigned before the throw, such as
            // SASettings, is left on the response, so clients should check the code before using
            // the payload.
            _Response.ResultInfo.ResultCode = "-5";
            // The stack trace goes into ResultDetail and the exception text into ResultMessage, so
            // the caller sees the same diagnostics that were logged.
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }

    /// <summary>
    /// Saves a script action only after three gates pass in order: admin authentication, a run-as
    /// test of the supplied account, and a check that the script file exists and matches the
    /// declared script type. Any gate that fails stops the method before a setting is written.
    /// </summary>
    public WebflowSaveScriptActionJSONResponse WebflowSaveScriptActionJSON(WebflowSaveScriptActionJSONRequest request)
    {
        WebflowSaveScriptActionJSONResponse _Response = new WebflowSaveScriptActionJSONResponse();

        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        try
        {
            // Group membership is required here as for the listing, before the account test below
            // is attempted.
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true))
            {
                // test impersonate
                 WebflowTestImpersonateJSONRequest impRequest = new WebflowTestImpersonateJSONRequest();
                 // The response object created here is discarded; the call below replaces it with
                 // the one WebflowTestImpersonateJSON returns.
                 WebflowTestImpersonateJSONResponse impResponse = new WebflowTestImpersonateJSONResponse();
                impRequest.AccountType = request.AccountType;
	            impRequest.AccountUser = request.AccountUser;
	            impRequest.AccountPass = request.AccountPass;
	            impRequest.AccountDomain = request.AccountDomain;
                // AuthenticationLevel.ANY is the minimum group level requested for the nested
                // call, so it does not apply the stricter group rule the outer check already
                // applied.
                impRequest.MinimumAuthenticationGroupLevel = AuthenticationLevel.ANY;
                impRequest.UserInfo = request.UserInfo;

                // The account to be stored with the action is tested before anything is saved, so
                // an action is never written with credentials that fail this test.
                impResponse = WebflowTestImpersonateJSON(impRequest);

                // Only "0" from the test counts as success; any other code stops the save and is
                // returned unchanged from the branch below.
                if (impResponse.ResultInfo.ResultCode=="0")
                {
                    // File.Exists is evaluated on the machine running this service, so the path
                    // must be reachable from there; it returns false for an empty or null path and
                    // for a path the process cannot access.
                    if (File.Exists(request.ScriptFileName)==true)
                    {
                        // The declared type and the extension must agree, with case-sensitive
                        // comparisons. "VB" with "run.vbs" or "JS" with "run.js" passes; "VB" with
                        // "run.VBS", "vb" with "run.vbs" and "JS" with "run.vbs" all fail with the
                        // mismatch message.
                        if ((request.ScriptType=="VB" && request.ScriptFileName.EndsWith(".vbs"))||(request.ScriptType=="JS" && request.ScriptFileName.EndsWith(".js")))
                        {
                            string strActionName = request.Name;

                            Settings oSettings = new Settings();
                            // Only the exact string "Modify" updates an existing entry; any other
                            // value, including null, is treated as a new save.
                            if (request.Action=="Modify")
                            {
                                //Modify    
                                _Response.ScriptActionExists = false;
                                // Each field is written with its own call; if one throws partway,
                                // the fields before it stay written, no audit event is recorded,
                                // and the catch returns "-5".
                                oSettings.SetScriptActionValue(strActionName, "Description", request.Description);
                                oSettings.SetScriptActionValue(strActionName, "DocType", request.DocType);
                                oSettings.SetScriptActionValue(strActionName, "DocTypeID", request.DocTypeID);
                                oSettings.SetScriptActionValue(strActionName, "AccountType", request.AccountType);
                                oSettings.SetScriptActionValue(strActionName, "AccountUser", request.AccountUser);
                                oSettings.SetScriptActionValue(strActionName, "AccountPass", request.AccountPass);
                                oSettings.SetScriptActionValue(strActionName, "AccountDomain", request.AccountDomain);
                                oSettings.SetScriptActionValue(strActionName, "ScriptType", request.ScriptType);
                                oSettings.SetScriptActionValue(strActionName, "ScriptFileName", request.ScriptFileName);
                                oSettings.SetScriptActionValue(strActionName, "ScriptParameters", request.ScriptParameters);
                                oSettings.SetScriptActionValue(strActionName, "WaitForExit", request.WaitForExit);
                                oSettings.SetScriptActionValue(strActionName, "WaitForExitTimeout", request.WaitForExitTimeout);
                                oSettings.SetScriptActionValue(strActionName, "KillAfterWait", request.KillAfterWait);

                                // The audit runs only after all thirteen values are written, and
                                // it records the action type label, the document type and the
                                // script path.
                                AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionModified, strActionName, request.UserInfo, new string[] { "Action Type","DocType","Script Path"}, new string[] { "Script Execute", request.DocType, request.ScriptFileName });

                                // When the client reports that the document type changed, the
                                // action is taken out of workflow steps through
                                // RemoveActionFromSteps under the "Script Execute" label, the same
                                // label the audit uses.
                                if (Convert.ToBoolean(request.DocTypeDirty)==true)
                                {
                                    RemoveActionFromSteps("Script Execute",request.Name);
                                }
                            }
                            else
                            {
                                // Save New
                                _Response.ScriptActionExists = false;

                                // A new save is refused if an action with this name already
                                // exists, so an existing entry is never overwritten here.
                                if (oSettings.ScriptActionExists(strActionName)==false)
                                {
                                    _Response.ScriptActionExists = false;
                                    
                                    // The thirteen fields written here match the modify branch
                                    // above field for field, so a field added to one branch
                                    // belongs in the other as well.
                                    oSettings.SetScriptActionValue(strActionName, "Description", request.Description);
                                    oSettings.SetScriptActionValue(strActionName, "DocType", request.DocType);
                                    oSettings.SetScriptActionValue(strActionName, "DocTypeID", request.DocTypeID);
                                    oSettings.SetScriptActionValue(strActionName, "AccountType", request.AccountType);
                                    oSettings.SetScriptActionValue(strActionName, "AccountUser", request.AccountUser);
                                    oSettings.SetScriptActionValue(strActionName, "AccountPass", request.AccountPass);
                                    oSettings.SetScriptActionValue(strActionName, "AccountDomain", request.AccountDomain);
                                    oSettings.SetScriptActionValue(strActionName, "ScriptType", request.ScriptType);
                                    oSettings.SetScriptActionValue(strActionName, "ScriptFileName", request.ScriptFileName);
                                    oSettings.SetScriptActionValue(strActionName, "ScriptParameters", request.ScriptParameters);
                                    oSettings.SetScriptActionValue(strActionName, "WaitForExit", request.WaitForExit);
                                    oSettings.SetScriptActionValue(strActionName, "WaitForExitTimeout", request.WaitForExitTimeout);
                                    oSettings.SetScriptActionValue(strActionName, "KillAfterWait", request.KillAfterWait);

                                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionCreated, strActionName, request.UserInfo, new string[] { "Action Type","DocType","Script Path"}, new string[] { "Script Execute", request.DocType, request.ScriptFileName });
                                }
                                else
                                {
                                    // A duplicate name still returns result code "0"; nothing is
                                    // written and no audit is recorded, so clients must read
                                    // ScriptActionExists to detect the refusal.
                                    _Response.ScriptActionExists = true;
                                }
                            }

                            // Success is reported for both modify and new saves, including the
                            // duplicate case just above.
                            _Response.ResultInfo.ResultCode = "0";
							_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
							_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                        }
                        else
                        {
                            // A script type and extension mismatch uses the same "-5" code as an
                            // exception; the two cases differ only in the message text.
                            _Response.ResultInfo.ResultCode = "-5";
							_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcScriptMismatchDetail");
							_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcScriptMismatchMsg");
                        }
                    }
                    else
                    {
                        // A missing script file also uses "-5", with its own detail and message
                        // keys.
                        _Response.ResultInfo.ResultCode = "-5";
						_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcScriptNotFoundDetail");
						_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcFileNotFoundMsg");
                    }
                }
                else
                {
                    // The impersonation test's ResultInfo is passed back whole, so the caller sees
                    // that call's code and text rather than a code of this method's own.
                    _Response.ResultInfo = impResponse.ResultInfo;
                    return _Response;
                }
                

            }
			else {
                // Without admin authentication the check's ResultInfo is returned and
                // ScriptActionExists keeps its default value.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowSaveScriptActionJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // The response may already hold ScriptActionExists from before the throw; the "-5"
            // code is what marks the request as failed.
            _Response.ResultInfo.ResultCode = "-5";
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }

    /// <summary>
    /// Deletes a script action by name; the audit and the removal from workflow steps happen only
    /// when Settings reports that the delete succeeded.
    /// </summary>
    public WebflowDeleteScriptActionJSONResponse WebflowDeleteScriptActionJSON(WebflowDeleteScriptActionJSONRequest request)
    {
        WebflowDeleteScriptActionJSONResponse _Response = new WebflowDeleteScriptActionJSONResponse();

        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true))
            {
                Settings oSettings = new Settings();

                // DeleteScriptAction returning false becomes code "50", a delete failure distinct
                // from the exception code "-5".
                if (oSettings.DeleteScriptAction(request.Name)==true)
                {
                    // The delete audit records only the action type label, since the deleted
                    // entry's other fields are not read here.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionDeleted,  request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Script Execute" });

                    // Success is set before the steps are cleaned up; if RemoveActionFromSteps
                    // then throws, the catch overwrites it with "-5" even though the setting is
                    // already gone.
                    _Response.ResultInfo.ResultCode = "0";
					_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
					_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                    // remove from steps
                    RemoveActionFromSteps("Script Execute",request.Name);
                }
                else
                {
                    // Code "50" goes with the script-specific detail key and the shared delete
                    // message key that the other delete methods also use.
                    _Response.ResultInfo.ResultCode = "50";
					_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingScriptDetail");
					_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }

            }
			else {
                // A failed authentication returns before any delete is tried.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowDeleteScriptActionJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // An exception here may come after the setting was deleted, so "-5" does not prove the
            // action still exists.
            _Response.ResultInfo.ResultCode = "-5";
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }

    


// **************************
// JSON SQL Command Action
// **************************
    public WebflowGetAllSQLCommandActionsJSONResponse WebflowGetAllSQLCommandActionsJSON(WebflowGetAllSQLCommandActionsJSONRequest request)
    {
        // Lists SQL command actions through the same authentication, optional document type filter
        // and array copy as the script listing, without a default account.
        WebflowGetAllSQLCommandActionsJSONResponse _Response = new WebflowGetAllSQLCommandActionsJSONResponse();

        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        int intLoop=0;


        
        try
        {
			// Admin authentication with group checking gates the read, as in every method of this
			// class.
			if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true)) {
				Settings oSettings = new Settings();

                // Entries are cast to SQLCommandActionSettings below; an entry of another type
                // throws and ends in the catch.
                ArrayList arrSettings = oSettings.GetAllSQLCommandActions();

                // An empty DocType returns every SQL action, and a null one throws and is reported
                // as "-5".
                if (request.DocType.Length>0)
                {
                    // filter by doc type
                    ArrayList arrFilteredSettings = new ArrayList();

                    for (intLoop=0;intLoop<=arrSettings.Count-1;intLoop++)
                    {
                        SQLCommandActionSettings oTemp = (SQLCommandActionSettings)arrSettings[intLoop];

                        // The filter is the same ordinal, case-sensitive match on strDocType used
                        // by the script listing.
                        if (oTemp.strDocType==request.DocType)
                            arrFilteredSettings.Add(arrSettings[intLoop]);
                    }
                    // The array is sized to the number of matches, so the result is empty, never
                    // null, when none match.
                    _Response.SQLSettings = new SQLCommandActionSettings[arrFilteredSettings.Count];

                    for (intLoop=0;intLoop<=arrFilteredSettings.Count-1;intLoop++)
                    {
                        _Response.SQLSettings[intLoop] = (SQLCommandActionSettings)arrFilteredSettings[intLoop];
                    }

                }
                else
                {
                    // get all
                    _Response.SQLSettings = new SQLCommandActionSettings[arrSettings.Count];
                    // Unfiltered, the full list is copied in stored order.
                    for (intLoop=0;intLoop<=arrSettings.Count-1;intLoop++)
                    {
                        _Response.SQLSettings[intLoop] = (SQLCommandActionSettings)arrSettings[intLoop];
                    }
                }
                
                // Success text is the same key used by every other method here.
                _Response.ResultInfo.ResultCode = "0";
				_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
				_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
			else {
                // On failed authentication SQLSettings stays unset and only the check's ResultInfo
                // is returned.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowGetAllSQLCommandActionsJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // Any SQLSettings assigned before the throw is left on the response alongside the "-5"
            // code.
            _Response.ResultInfo.ResultCode = "-5";
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }

    /// <summary>
    /// Saves a SQL command action without testing the connection or the statement; the values are
    /// stored as given, gated only by admin authentication and, for new saves, by the name not
    /// already existing.
    /// </summary>
    public WebflowSaveSQLCommandActionJSONResponse WebflowSaveSQLCommandActionJSON(WebflowSaveSQLCommandActionJSONRequest request)
    {
        WebflowSaveSQLCommandActionJSONResponse _Response = new WebflowSaveSQLCommandActionJSONResponse();

        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true))
            {
                string strActionName = request.Name;

                Settings oSettings = new Settings();
                // Only an Action of exactly "Modify" updates; every other value, including null,
                // takes the new-save branch.
                if (request.Action=="Modify")
                {
                    //Modify    
                    _Response.SQLCommandActionExists = false;
                    // The ten values are written one call at a time with no existence check, so a
                    // modify on an unknown name writes all ten under that name.
                    oSettings.SetSQLCommandActionValue(strActionName, "Description", request.Description);
                    oSettings.SetSQLCommandActionValue(strActionName, "DocType", request.DocType);
                    oSettings.SetSQLCommandActionValue(strActionName, "DocTypeID", request.DocTypeID);
                    oSettings.SetSQLCommandActionValue(strActionName, "SQLAuthType", request.SQLAuthType);
                    oSettings.SetSQLCommandActionValue(strActionName, "SQLServer", request.SQLServer);
                    oSettings.SetSQLCommandActionValue(strActionName, "SQLDatabase", request.SQLDatabase);
                    oSettings.SetSQLCommandActionValue(strActionName, "SQLUser", request.SQLUser);
                    // The password is stored through the same setter as the other fields; this
                    // method applies no transformation of its own.
                    oSettings.SetSQLCommandActionValue(strActionName, "SQLPassword", request.SQLPassword);
                    oSettings.SetSQLCommandActionValue(strActionName, "SQLCustomConnectionString", request.SQLCustomConnectionString);
                    oSettings.SetSQLCommandActionValue(strActionName, "SQLStatement", request.SQLStatement);

                    // The audit records the full SQL statement text as its third value.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionModified,  strActionName, request.UserInfo, new string[] { "Action Type","DocType","SQL Statement"}, new string[] { "SQL Command", request.DocType, request.SQLStatement });

                    // A changed document type removes the action from steps under the "SQL
                    // Command" label, the label also passed to the audit.
                    if (Convert.ToBoolean(request.DocTypeDirty)==true)
                    {
                        RemoveActionFromSteps("SQL Command",request.Name);
                    }
                }
                else
                {
                    // Save New
                    _Response.SQLCommandActionExists = false;

                    // A name that already exists is never overwritten by a new save.
                    if (oSettings.SQLCommandActionExists(strActionName)==false)
                    {
                        _Response.SQLCommandActionExists = false;
                        
                        // These ten writes mirror the modify branch, so both must change together
                        // when a field is added.
                        oSettings.SetSQLCommandActionValue(strActionName, "Description", request.Description);
                        oSettings.SetSQLCommandActionValue(strActionName, "DocType", request.DocType);
                        oSettings.SetSQLCommandActionValue(strActionName, "DocTypeID", request.DocTypeID);
                        oSettings.SetSQLCommandActionValue(strActionName, "SQLAuthType", request.SQLAuthType);
                        oSettings.SetSQLCommandActionValue(strActionName, "SQLServer", request.SQLServer);
                        oSettings.SetSQLCommandActionValue(strActionName, "SQLDatabase", request.SQLDatabase);
                        oSettings.SetSQLCommandActionValue(strActionName, "SQLUser", request.SQLUser);
                        oSettings.SetSQLCommandActionValue(strActionName, "SQLPassword", request.SQLPassword);
                        oSettings.SetSQLCommandActionValue(strActionName, "SQLCustomConnectionString", request.SQLCustomConnectionString);
                        oSettings.SetSQLCommandActionValue(strActionName, "SQLStatement", request.SQLStatement);

                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionCreated, strActionName, request.UserInfo, new string[] { "Action Type","DocType","SQL Statement"}, new string[] { "SQL Command", request.DocType, request.SQLStatement });
                    }
                    else
                    {
                        // The duplicate case still reports code "0"; SQLCommandActionExists is the
                        // only sign that nothing was saved.
                        _Response.SQLCommandActionExists = true;
                    }
                }

                // Success covers modify, new save and duplicate alike.
                _Response.ResultInfo.ResultCode = "0";
				_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
				_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
			else {
                // Failed authentication returns before any setting is touched.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowSaveSQLCommandActionJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // A throw during the writes can leave some fields saved with no audit record, and the
            // caller receives "-5".
            _Response.ResultInfo.ResultCode = "-5";
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }

    /// <summary>
    /// Deletes a SQL command action; the audit, the success code and the removal from steps follow
    /// only a successful delete.
    /// </summary>
    public WebflowDeleteSQLCommandActionJSONResponse WebflowDeleteSQLCommandActionJSON(WebflowDeleteSQLCommandActionJSONRequest request)
    {
        WebflowDeleteSQLCommandActionJSONResponse _Response = new WebflowDeleteSQLCommandActionJSONResponse();

        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true))
            {
                Settings oSettings = new Settings();

                // A false result from DeleteSQLCommandAction becomes code "50" with the
                // SQL-specific detail key.
                if (oSettings.DeleteSQLCommandAction(request.Name)==true)
                {
                    // The audit runs before success is stamped; if it throws, the setting is
                    // already deleted but the steps are not cleaned and "-5" is returned.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionDeleted, request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "SQL Command" });
                    // If the step cleanup after this line throws, the catch replaces this success
                    // with "-5" although the delete has happened.
                    _Response.ResultInfo.ResultCode = "0";
					_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
					_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                    //remove from steps
                    RemoveActionFromSteps("SQL Command",request.Name);
                }
                else
                {
                    // Code "50" marks a refused delete, distinct from the exception code "-5".
                    _Response.ResultInfo.ResultCode = "50";
					_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingSQLDetail");
					_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }

            }
			else {
                // Failed authentication returns the check's ResultInfo without attempting a
                // delete.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowDeleteSQLCommandActionJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // A "-5" here may follow a delete that already took effect.
            _Response.ResultInfo.ResultCode = "-5";
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }





// **************************
// JSON Security Policy Change
// **************************
    public WebflowGetAllSecurityPolicyChangeActionsJSONResponse WebflowGetAllSecurityPolicyChangeActionsJSON(WebflowGetAllSecurityPolicyChangeActionsJSONRequest request)
    {
        // Lists security policy change actions with the same gate, filter and copy as the other
        // two listings; only the settings type and the response field differ.
        WebflowGetAllSecurityPolicyChangeActionsJSONResponse _Response = new WebflowGetAllSecurityPolicyChangeActionsJSONResponse();

        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        int intLoop=0;


        
        try
        {
			// Admin authentication with group checking must pass before the settings are read.
			if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true)) {
				Settings oSettings = new Settings();

                // Each entry is cast to SecurityPolicyChangeActionSettings; a mismatched entry
                // throws into the catch.
                ArrayList arrSettings = oSettings.GetAllSecurityPolicyChangeActions();

                // An empty DocType returns every entry; a null one throws and the request gets
                // "-5".
                if (request.DocType.Length>0)
                {
                    // filter by doc type
                    ArrayList arrFilteredSettings = new ArrayList();

                    for (intLoop=0;intLoop<=arrSettings.Count-1;intLoop++)
                    {
                        SecurityPolicyChangeActionSettings oTemp = (SecurityPolicyChangeActionSettings)arrSettings[intLoop];

                        // Exact, case-sensitive matching on strDocType decides which entries are
                        // kept.
                        if (oTemp.strDocType==request.DocType)
                            arrFilteredSettings.Add(arrSettings[intLoop]);
                    }
                    // The array is sized to the number of matches, so none matching yields an
                    // empty array.
                    _Response.SPSettings = new SecurityPolicyChangeActionSettings[arrFilteredSettings.Count];

                    for (intLoop=0;intLoop<=arrFilteredSettings.Count-1;intLoop++)
                    {
                        _Response.SPSettings[intLoop] = (SecurityPolicyChangeActionSettings)arrFilteredSettings[intLoop];
                    }

                }
                else
                {
                    // get all
                    _Response.SPSettings = new SecurityPolicyChangeActionSettings[arrSettings.Count];
                    // Without a filter every entry is copied in stored order.
                    for (intLoop=0;intLoop<=arrSettings.Count-1;intLoop++)
                    {
                        _Response.SPSettings[intLoop] = (SecurityPolicyChangeActionSettings)arrSettings[intLoop];
                    }
                }

                
                // Code "0" with the shared success text.
                _Response.ResultInfo.ResultCode = "0";
				_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
				_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
			else {
                // On failed authentication SPSettings stays unset.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowGetAllSecurityPolicyChangeActionsJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // A partially built SPSettings may remain on the response next to the "-5" code.
            _Response.ResultInfo.ResultCode = "-5";
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }

    /// <summary>
    /// Saves a security policy change action: four values, one audit event and, for a modify that
    /// changes the document type, removal from workflow steps.
    /// </summary>
    public WebflowSaveSecurityPolicyChangeActionJSONResponse WebflowSaveSecurityPolicyChangeActionJSON(WebflowSaveSecurityPolicyChangeActionJSONRequest request)
    {
        WebflowSaveSecurityPolicyChangeActionJSONResponse _Response = new WebflowSaveSecurityPolicyChangeActionJSONResponse();

        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true))
            {
                string strActionName = request.Name;

                Settings oSettings = new Settings();
                // Exactly "Modify" updates; any other Action value is treated as a new save.
                if (request.Action=="Modify")
                {
                    //Modify    
                    _Response.SecurityPolicyChangeActionExists = false;
                    // The four values are written without checking that the name exists; a throw
                    // midway leaves the earlier ones written and skips the audit.
                    oSettings.SetSecurityPolicyChangeActionValue(strActionName, "Description", request.Description);
                    oSettings.SetSecurityPolicyChangeActionValue(strActionName, "DocType", request.DocType);
                    oSettings.SetSecurityPolicyChangeActionValue(strActionName, "DocTypeID", request.DocTypeID);
                    oSettings.SetSecurityPolicyChangeActionValue(strActionName, "SecurityPolicyID", request.SecurityPolicyID);

                    // The audit records only the action type label and document type; the policy
                    // ID is not recorded.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionModified,  strActionName, request.UserInfo, new string[] { "Action Type","DocType"}, new string[] { "Security Policy Change", request.DocType });

                    // A changed document type removes the action from steps under the "Security
                    // Policy Change" label, the label also passed to the audit.
                    if (Convert.ToBoolean(request.DocTypeDirty)==true)
                    {
                        RemoveActionFromSteps("Security Policy Change",request.Name);
                    }
                }
                else
                {
                    // Save New
                    _Response.SecurityPolicyChangeActionExists = false;

                    // An existing name blocks a new save, so no entry is overwritten through this
                    // branch.
                    if (oSettings.SecurityPolicyChangeActionExists(strActionName)==false)
                    {
                        _Response.SecurityPolicyChangeActionExists = false;
                        
                        // These four writes mirror the modify branch field for field.
                        oSettings.SetSecurityPolicyChangeActionValue(strActionName, "Description", request.Description);
                        oSettings.SetSecurityPolicyChangeActionValue(strActionName, "DocType", request.DocType);
                        oSettings.SetSecurityPolicyChangeActionValue(strActionName, "DocTypeID", request.DocTypeID);
                        oSettings.SetSecurityPolicyChangeActionValue(strActionName, "SecurityPolicyID", request.SecurityPolicyID);

                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionCreated, strActionName, request.UserInfo, new string[] { "Action Type","DocType"}, new string[] { "Security Policy Change", request.DocType });
                    }
                    else
                    {
                        // A duplicate name returns "0" with the flag set and nothing written.
                        _Response.SecurityPolicyChangeActionExists = true;
                    }
                }

                // The same success result is given for modify, new save and duplicate.
                _Response.ResultInfo.ResultCode = "0";
				_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
				_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
			else {
                // Failed authentication returns before anything is written.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowSaveSecurityPolicyChangeActionJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // Values written before the throw stay saved, and the caller sees "-5".
            _Response.ResultInfo.ResultCode = "-5";
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }

    /// <summary>
    /// Deletes a security policy change action; the audit, the success code and the removal from
    /// steps follow only a successful delete.
    /// </summary>
    public WebflowDeleteSecurityPolicyChangeActionJSONResponse WebflowDeleteSecurityPolicyChangeActionJSON(WebflowDeleteSecurityPolicyChangeActionJSONRequest request)
    {
        WebflowDeleteSecurityPolicyChangeActionJSONResponse _Response = new WebflowDeleteSecurityPolicyChangeActionJSONResponse();

        _Response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        
        try
        {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, /*bCheckGroup*/ true))
            {
                Settings oSettings = new Settings();

                // DeleteSecurityPolicyChangeAction returning false yields code "50" with the
                // security-specific detail key.
                if (oSettings.DeleteSecurityPolicyChangeAction(request.Name)==true)
                {
                    // The delete audit records only the action type label.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.WorkflowActionDeleted,  request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Security Policy Change" });
                    // Success is stamped before the steps are cleaned; a throw from
                    // RemoveActionFromSteps turns it into "-5" even though the delete has
                    // happened.
                    _Response.ResultInfo.ResultCode = "0";
					_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
					_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                    //remove from steps
                    RemoveActionFromSteps("Security Policy Change",request.Name);
                }
                else
                {
                    // Code "50" is paired with the shared delete message key that the other two
                    // delete methods also use.
                    _Response.ResultInfo.ResultCode = "50";
					_Response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingSecurityDetail");
					_Response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }

            }
			else {
                // Without admin authentication the delete is never attempted.
                _Response.ResultInfo = resultInfo;
                return _Response;
            }
        }
        catch (Exception Exc) 
        { 
            DebugOut oDebugOut = new DebugOut();
            oDebugOut.LogError("WebflowDeleteSecurityPolicyChangeActionJSON - WebflowService.cs - Error Caught:" + Exc.Message, "Webflow");
            oDebugOut.LogError(" " + Exc.Source, "Webflow");
            oDebugOut.LogError(" " + Exc.StackTrace, "Webflow");
            oDebugOut.LogError("---------------------------------------------------------------------", "Webflow");
            // As in the other deletes, "-5" here does not show whether the setting was removed.
            _Response.ResultInfo.ResultCode = "-5";
            _Response.ResultInfo.ResultDetail = Exc.StackTrace;
            _Response.ResultInfo.ResultMessage = Exc.Message;
        }

        return _Response;
    }


}
}

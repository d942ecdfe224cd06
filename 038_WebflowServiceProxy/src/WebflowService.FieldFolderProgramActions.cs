/*
 * Admin-only service operations that list, save and delete three kinds of workflow action: field
 * set, document move (folder) and program execute. Every operation first runs the admin
 * authentication check, which can fill a spare ResultInfo passed by ref; on failure that object
 * replaces the response's own. On success the operation creates a fresh Settings object and reads
 * or writes action values through it. List calls can narrow their result to one DocType. Save
 * calls either overwrite ("Modify") or create only when the name is new, and delete calls also
 * strip the action from workflow steps through RemoveActionFromSteps, using the same type key the
 * save paths use. Any exception is logged through DebugOut and returned as result code "-5" with
 * the exception message and stack trace, while "0" marks success and "50" a refused delete.
 */
using System;
using System.Collections;
using System.Data;
using System.Management;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceProcess;
using System.Web;
using System.Web.SessionState;
using System.Xml.Serialization;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Util;
using FBAdministrationService = WebflowServiceProxy.FBAdministrationService;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService {

    /// <summary>
    /// Returns field set actions, optionally only those of one DocType. Each action's group fields
    /// and group values are split out of their stored delimited strings into jagged arrays, so the
    /// caller does not parse the separators itself.
    /// </summary>
    public WebflowGetAllFieldActionsJSONResponse WebflowGetAllFieldActionsJSON(WebflowGetAllFieldActionsJSONRequest request) {

        WebflowGetAllFieldActionsJSONResponse response = new WebflowGetAllFieldActionsJSONResponse();
        // The response gets its own ResultInfo up front so the success path and the catch block
        // can write into it; the separate resultInfo below only receives what the authentication
        // check reports.
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // Shared loop index, reset to 0 before each of the while loops that follow.
        int cnt = 0;
        try {
            // resultInfo is passed by ref so a failed check can leave its reason there; it is
            // copied into the response only in the else branch.
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                // A new Settings object is created per request, and this method keeps no copy of
                // its data between calls.
                Settings setObj = new Settings();
                // Every element is cast to FieldActionSettings below, so any other element type
                // throws InvalidCastException and ends in the catch block with code "-5". A null
                // request DocType also throws, at the Length test that follows, and is handled the
                // same way.
                ArrayList arrFAs = setObj.GetAllFieldActions();
                //check if doctype passed in the request
                if (request.DocType.Length > 0)
                {
                    //alter array for just the needed doctype
                    ArrayList filteredFAs = new ArrayList();
                    cnt = 0;
                    // The condition cnt <= Count - 1 means cnt < Count; for an empty list the
                    // bound is -1, the body never runs and an empty array results.
                    while (cnt <= arrFAs.Count - 1) {
                        FieldActionSettings fa = (FieldActionSettings)arrFAs[cnt];

                        // String equality is ordinal and case-sensitive, so a stored "Invoice" is
                        // not returned for a request of "invoice".
                        if (fa.strDocType == request.DocType) {
                            filteredFAs.Add(arrFAs[cnt]);
                        }
                        cnt++;
                    }
                    // The array is sized from the match count, so it has exactly as many slots as
                    // the copy loop fills.
                    response.FASettings = new FieldActionSettings[filteredFAs.Count];
                    cnt = 0;
                    // Matches are copied into the typed array in the order GetAllFieldActions
                    // returned them.
                    while (cnt <= filteredFAs.Count - 1) {
                        response.FASettings[cnt] = (FieldActionSettings)filteredFAs[cnt];
                        cnt++;
                    }//end while
                }//end if
                else
                {
                    // No DocType given (empty string): every stored field action is copied over
                    // unchanged, in list order.
                    response.FASettings = new FieldActionSettings[arrFAs.Count];
                    cnt = 0;
                    while (cnt <= arrFAs.Count - 1)
                    {
                        FieldActionSettings params_ = (FieldActionSettings)arrFAs[cnt];
                        response.FASettings[cnt] = params_;
                        cnt++;
                     }//end while
                }//end else

                // Both arrays run parallel to FASettings: index f of FieldGroupFields and of
                // FieldGroupValues describes FASettings[f].
                response.FieldGroupFields = new string[response.FASettings.Length][];
                response.FieldGroupValues = new string[response.FASettings.Length][][];
                // One pass per returned action, so a filtered list decodes the groups of the
                // matching actions only.
                for (int f = 0; f < response.FASettings.Length; f++) {
                    // Group fields are stored as one string joined with "*|*"; for example
                    // "Name*|*Amount" becomes ["Name", "Amount"]. StringSplitOptions.None keeps
                    // empty pieces, so an empty stored string yields a one-element array holding
                    // "" rather than an empty array, and a null stored string throws and fails the
                    // whole call with "-5".
                    response.FieldGroupFields[f] = response.FASettings[f].strFieldGroupFields.Split(new string[] { "*|*" }, StringSplitOptions.None);

                    // Group values use two levels: "*&*" separates rows and "*|*" separates the
                    // values inside a row. For example "a*|*b*&*c*|*d" first splits into the rows
                    // "a*|*b" and "c*|*d".
                    string[] fields = response.FASettings[f].strFieldGroupValues.Split(new string[] { "*&*" }, StringSplitOptions.None);
                    // The row count comes from the "*&*" split; an empty stored string still makes
                    // one row.
                    response.FieldGroupValues[f] = new string[fields.Length][];
                    for (int fie = 0; fie < fields.Length; fie++) {
                        // Each row is split again, so the example above ends as
                        // [["a","b"],["c","d"]]. This method does not compare a row's length with
                        // the number of group fields.
                        response.FieldGroupValues[f][fie] = fields[fie].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    }
                }



                // Code "0" with the success text is set only after all splitting has succeeded,
                // since an exception above jumps straight to the catch block.
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            } else {
                // Authentication failed: the response's own ResultInfo is replaced by the one the
                // check filled, and FASettings and the group arrays stay unset.
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            // Four lines go to the "Webflow" log: message, source, stack trace and a separator
            // line.
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowGetAllFieldActionsJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            // Code "-5" marks an exception, and the caller gets the raw message and stack trace.
            // WebflowSaveProgramActionJSON uses the same code for a missing program file, so "-5"
            // alone does not tell the two apart.
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        // Returned on every path; only the list fields depend on authentication having passed.
        return response;
    }

    /// <summary>
    /// Creates or updates one field set action. Group fields and values arrive as arrays and are
    /// joined back into the delimited strings that WebflowGetAllFieldActionsJSON splits, so the two
    /// methods round-trip; each property is then written under its own key through
    /// SetFieldActionValue.
    /// </summary>
    public WebflowSaveFieldActionJSONResponse WebflowSaveFieldActionJSON(WebflowSaveFieldActionJSONRequest request) {

        WebflowSaveFieldActionJSONResponse response = new WebflowSaveFieldActionJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                // actionName is the key for every existence check, write and audit entry below.
                string actionName = request.Name;
                Settings setObj = new Settings();

                //construct the grouped fields and values into the original *|* format and *&* seperators.
                string updatedFieldGroupFields = "";
                // Both strings start empty and are written as empty when FieldGroup is false, so
                // the stored group keys then hold empty strings.
                string updatedFieldGroupValues = "";
                if (request.FieldGroup) {
                    // The separator goes before every element but the first: ["Name","Amount"]
                    // joins to "Name*|*Amount". If FieldGroup is true but either array is null,
                    // the Length read throws and the call returns "-5".
                    for (int f = 0; f < request.FieldGroupFields.Length; f++) {
                        if (f > 0) {
                            updatedFieldGroupFields += "*|*";//if there is more than one, put the seperator between them.
                        }
                        updatedFieldGroupFields += request.FieldGroupFields[f];
                    }
                    // Rows are joined with "*&*" and the values inside a row with "*|*":
                    // [["a","b"],["c","d"]] becomes "a*|*b*&*c*|*d", the form the list method
                    // splits apart. An element that itself contains either separator splits into
                    // more pieces on the way back.
                    for (int f = 0; f < request.FieldGroupValues.Length; f++) {
                        if (f > 0) {
                            updatedFieldGroupValues += "*&*";//if there is more than one, put the seperator between them.
                        }
                        for (int field = 0; field < request.FieldGroupValues[f].Length; field++) {
                            if (field > 0) {
                                updatedFieldGroupValues += "*|*";//if there is more than one, put the seperator between them.
                            }
                            updatedFieldGroupValues += request.FieldGroupValues[f][field];
                        }
                    }
                }

                // Only the exact, case-sensitive string "Modify" takes the overwrite path, which
                // writes without checking whether the name exists; any other Action value is
                // treated as a create.
                if (request.Action == "Modify") {
                    // An update reports FieldActionExists as false, so true from this method only
                    // ever means a create was refused.
                    response.FieldActionExists = false;
                    setObj.SetFieldActionValue(actionName, "Description", request.Description);
                    setObj.SetFieldActionValue(actionName, "DocType", request.DocType);
                    setObj.SetFieldActionValue(actionName, "DocTypeID", request.DocTypeID);
                    setObj.SetFieldActionValue(actionName, "ValueType", request.ValueType);
                    setObj.SetFieldActionValue(actionName, "Field", request.Field);
                    setObj.SetFieldActionValue(actionName, "FieldID", request.FieldID);
                    // Every "T00:00:00" in the value is removed, so a date string carrying a
                    // midnight time is stored as its date part; other time parts are kept as sent.
                    setObj.SetFieldActionValue(actionName, "Value", request.Value.Replace("T00:00:00", ""));
                    // bool.ToString() stores "True" or "False".
                    setObj.SetFieldActionValue(actionName, "FieldGroup", request.FieldGroup.ToString());
                    setObj.SetFieldActionValue(actionName, "FieldGroupAction", request.FieldGroupAction);
                    setObj.SetFieldActionValue(actionName, "FieldGroupFields", updatedFieldGroupFields);
                    setObj.SetFieldActionValue(actionName, "FieldGroupValues", updatedFieldGroupValues);

                    // The audit records the type as "Field Set", while step cleanup below uses the
                    // key "Field".
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionModified, actionName, request.UserInfo, new string[] { "Action Type", "DocType", "Field" }, new string[] { "Field Set", request.DocType, request.Field });
                    // Dependent steps are cleared only after the new values are written, and only
                    // when DocTypeDirty converts to true.
                    if (Convert.ToBoolean(request.DocTypeDirty)) {//DocType was changed.  remove action from any steps that use it.
                        RemoveActionFromSteps("Field", request.Name);
                    }
                } else {

                    // Create path: an existing name is left untouched, with nothing written and no
                    // audit entry.
                    if (!setObj.FieldActionExists(actionName)) {
                        response.FieldActionExists = false;
                        // The same eleven keys as the Modify path are written, with the same value
                        // processing.
                        setObj.SetFieldActionValue(actionName, "Description", request.Description);
                        setObj.SetFieldActionValue(actionName, "DocType", request.DocType);
                        setObj.SetFieldActionValue(actionName, "DocTypeID", request.DocTypeID);
                        setObj.SetFieldActionValue(actionName, "ValueType", request.ValueType);
                        setObj.SetFieldActionValue(actionName, "Field", request.Field);
                        setObj.SetFieldActionValue(actionName, "FieldID", request.FieldID);
                        setObj.SetFieldActionValue(actionName, "Value", request.Value.Replace("T00:00:00", ""));
                        setObj.SetFieldActionValue(actionName, "FieldGroup", request.FieldGroup.ToString());
                        setObj.SetFieldActionValue(actionName, "FieldGroupAction", request.FieldGroupAction); 
                        setObj.SetFieldActionValue(actionName, "FieldGroupFields", updatedFieldGroupFields);
                        setObj.SetFieldActionValue(actionName, "FieldGroupValues", updatedFieldGroupValues);
                        
                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionCreated, actionName, request.UserInfo, new string[] { "Action Type", "DocType", "Field" }, new string[] { "Field Set", request.DocType, request.Field });
                    } else {
                        // A duplicate name still ends with ResultCode "0"; callers must read
                        // FieldActionExists to see that nothing was saved.
                        response.FieldActionExists = true;
                    }
                }

                // Reached for updates, creates and refused duplicates alike.
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            } else {
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowSaveFieldActionJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            // Same "-5" handling as the list method: message and stack trace go back to the
            // caller.
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    } //end WebflowSaveFieldActionJSON

    /// <summary>
    /// Deletes one field set action by name. The audit entry and the removal from workflow steps
    /// happen only when DeleteFieldAction returns true.
    /// </summary>
    public WebflowDeleteFieldActionJSONResponse WebflowDeleteFieldActionJSON(WebflowDeleteFieldActionJSONRequest request) {

        WebflowDeleteFieldActionJSONResponse response = new WebflowDeleteFieldActionJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                Settings setObj = new Settings();

                
                // A false return is reported as code "50" with the delete-error texts instead of
                // an exception, and no step cleanup runs for it.
                if (setObj.DeleteFieldAction(request.Name) == true) {
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionDeleted, request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Field Set" });
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    // Step cleanup runs after the result is set; if it throws, the catch replaces
                    // the "0" result with "-5" although the action itself is already deleted.
                    RemoveActionFromSteps("Field", request.Name);
                } else {
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingFieldDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            } else {
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowDeleteFieldActionJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    } //end WebflowDeleteFieldActionJSON

    /// <summary>
    /// Same list-and-filter flow as WebflowGetAllFieldActionsJSON, but over folder (document move)
    /// actions and with no group splitting, so FASettings is returned as stored.
    /// </summary>
    public WebflowGetAllFolderActionsJSONResponse WebflowGetAllFolderActionsJSON(WebflowGetAllFolderActionsJSONRequest request) {

        WebflowGetAllFolderActionsJSONResponse response = new WebflowGetAllFolderActionsJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        int cnt = 0;
        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                Settings setObj = new Settings();
                ArrayList arrFAs = setObj.GetAllFolderActions();
                //check if doctype passed in the request
                if (request.DocType.Length > 0)
                {
                    //alter array for just the needed doctype
                    ArrayList filteredFAs = new ArrayList();
                    cnt = 0;
                    while (cnt <= arrFAs.Count - 1)
                    {
                        FolderActionSettings fa = (FolderActionSettings)arrFAs[cnt];
                        // Ordinal, case-sensitive DocType match; an empty request DocType skips
                        // filtering altogether.
                        if (fa.strDocType == request.DocType)
                        {
                            filteredFAs.Add(arrFAs[cnt]);
                        }
                        cnt++;
                    }
                    // Sized to the match count, which may be zero; an empty array is then returned
                    // with code "0".
                    response.FASettings = new FolderActionSettings[filteredFAs.Count];
                    cnt = 0;
                    while (cnt <= filteredFAs.Count - 1)
                    {
                        response.FASettings[cnt] = (FolderActionSettings)filteredFAs[cnt];
                        cnt++;
                    }//end while
                }//end if
                else
                {
                    // The unfiltered copy keeps the order GetAllFolderActions returned.
                    response.FASettings = new FolderActionSettings[arrFAs.Count];
                    cnt = 0;
                    while (cnt <= arrFAs.Count - 1)
                    {
                        FolderActionSettings params_ = (FolderActionSettings)arrFAs[cnt];
                        response.FASettings[cnt] = params_;
                        cnt++;
                    }//end while
                }//end else
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            } else {
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowGetAllFolderActionsJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    } //end WebflowGetAllFolderActionsJSON

    /// <summary>
    /// Creates or updates one document move action through SetFolderActionValue. It follows the
    /// same Modify-or-create-if-new rules as the field action save, but writes six folder keys and
    /// applies no value processing.
    /// </summary>
    public WebflowSaveFolderActionJSONResponse WebflowSaveFolderActionJSON(WebflowSaveFolderActionJSONRequest request) {

        WebflowSaveFolderActionJSONResponse response = new WebflowSaveFolderActionJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                string actionName = request.Name;
                Settings setObj = new Settings();

                // Exact "Modify" overwrites unconditionally; any other Action value creates only
                // when FolderActionExists returns false.
                if (request.Action == "Modify") {
                    response.FolderActionExists = false;

                    setObj.SetFolderActionValue(actionName, "Description", request.Description);
                    setObj.SetFolderActionValue(actionName, "DocType", request.DocType);
                    setObj.SetFolderActionValue(actionName, "DocTypeID", request.DocTypeID);
                    setObj.SetFolderActionValue(actionName, "NewDatabaseID", request.NewDatabaseID);
                    setObj.SetFolderActionValue(actionName, "StartFolderID", request.StartFolderID);
                    setObj.SetFolderActionValue(actionName, "AdditionalFolderPath", request.AdditionalFolderPath);
                   

                    // The audit type label "Document Move" is the same string used for step
                    // cleanup below.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionModified, actionName, request.UserInfo, new string[] { "Action Type", "DocType" }, new string[] { "Document Move", request.DocType });

                    
                    // Step cleanup runs after the write, and only when DocTypeDirty converts to
                    // true.
                    if (Convert.ToBoolean(request.DocTypeDirty)) {//DocType was changed.  remove action from any steps that use it.
                        RemoveActionFromSteps("Document Move", request.Name);
                    }
                } else {
                    // An existing name is reported through FolderActionExists = true, with result
                    // "0" and no writes.
                    if (!setObj.FolderActionExists(actionName)) {
                        response.FolderActionExists = false;

                        setObj.SetFolderActionValue(actionName, "Description", request.Description);
                        setObj.SetFolderActionValue(actionName, "DocType", request.DocType);
                        setObj.SetFolderActionValue(actionName, "DocTypeID", request.DocTypeID);
                        setObj.SetFolderActionValue(actionName, "NewDatabaseID", request.NewDatabaseID);
                        setObj.SetFolderActionValue(actionName, "StartFolderID", request.StartFolderID);
                        setObj.SetFolderActionValue(actionName, "AdditionalFolderPath", request.AdditionalFolderPath);

                        AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionCreated, actionName, request.UserInfo, new string[] { "Action Type", "DocType" }, new string[] { "Document Move", request.DocType });
                    } else {
                        response.FolderActionExists = true;
                    }
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            } else {
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowSaveFolderActionJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    } //end WebflowSaveFolderActionJSON

    /// <summary>
    /// Deletes one document move action. On success it audits the delete and removes the action
    /// from steps under "Document Move"; otherwise it returns code "50" with the folder
    /// delete-error texts.
    /// </summary>
    public WebflowDeleteFolderActionJSONResponse WebflowDeleteFolderActionJSON(WebflowDeleteFolderActionJSONRequest request) {

        WebflowDeleteFolderActionJSONResponse response = new WebflowDeleteFolderActionJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                Settings setObj = new Settings();

                if (setObj.DeleteFolderAction(request.Name) == true) {
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionDeleted, request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Document Move" });
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    RemoveActionFromSteps("Document Move", request.Name);
                } else {
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingFolderDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            } else {
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowDeleteFolderActionJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    } //end WebflowDeleteFolderActionJSON

    /// <summary>
    /// Lists program execute actions, filtered by DocType as the other list methods do. It adds the
    /// default run-as account from the general settings, with the password left blank.
    /// </summary>
    public WebflowGetAllProgramActionsJSONResponse WebflowGetAllProgramActionsJSON(WebflowGetAllProgramActionsJSONRequest request) {

        WebflowGetAllProgramActionsJSONResponse response = new WebflowGetAllProgramActionsJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        int cnt = 0;
        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                Settings setObj = new Settings();
                ArrayList arrPAs = setObj.GetAllProgramActions();
                //check if doctype passed in the request
                if (request.DocType.Length > 0)
                {
                    //alter array for just the needed doctype
                    ArrayList filteredPAs = new ArrayList();
                    cnt = 0;
                    while (cnt <= arrPAs.Count - 1)
                    {
                        // Ordinal, case-sensitive comparison on strDocType.
                        ProgramActionSettings pa = (ProgramActionSettings)arrPAs[cnt];
                        if (pa.strDocType == request.DocType)
                        {
                            filteredPAs.Add(arrPAs[cnt]);
                        }
                        cnt++;
                    }

                    response.PASettings = new ProgramActionSettings[filteredPAs.Count];
                    cnt = 0;
                    while (cnt <= filteredPAs.Count - 1)
                    {
                        response.PASettings[cnt] = (ProgramActionSettings)filteredPAs[cnt];
                        cnt++;
                    }//end while
                }//end if
                else
                {
                    response.PASettings = new ProgramActionSettings[arrPAs.Count];
                    cnt = 0;
                    while (cnt <= arrPAs.Count - 1)
                    {
                        response.PASettings[cnt] = (ProgramActionSettings)arrPAs[cnt];
                        cnt++;
                    }//end while
                }//end else

                // The default account comes from GetGeneral on the same Settings instance, read
                // after the action list is built.
                GeneralSettings defaultSettings = setObj.GetGeneral();
                response.DefaultAccount = new DefaultUserAccount();
                response.DefaultAccount.AccountType = defaultSettings.strAccountType;
                response.DefaultAccount.AccountUser = defaultSettings.strAccountUser;
                // The password is always sent as an empty string; the stored one is not returned
                // here.
                response.DefaultAccount.AccountPass = "";
                // The machine name is the default server, replaced only for "Local" accounts.
                response.DefaultAccount.AccountServer = System.Environment.MachineName;
                // For "Local" accounts the stored domain value becomes the server and
                // AccountDomain is left unset. Otherwise the domain comes from settings, falling
                // back to the machine name when empty: a non-Local type with an empty domain on a
                // machine named SRV1 gives server SRV1 and domain SRV1.
                if (defaultSettings.strAccountType == "Local") {
                    response.DefaultAccount.AccountServer = defaultSettings.strAccountDomain;
                } else if (defaultSettings.strAccountDomain.Length == 0) {
                    response.DefaultAccount.AccountDomain = System.Environment.MachineName;
                } else {
                    response.DefaultAccount.AccountDomain = defaultSettings.strAccountDomain;
                }
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            } else {
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowGetAllProgramActionsJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    } //end WebflowGetAllProgramActionsJSON

    /// <summary>
    /// Creates or updates one program execute action, but only after the supplied run-as
    /// credentials pass WebflowTestImpersonateJSON and the program file is found. Both checks run
    /// before any setting is written.
    /// </summary>
    public WebflowSaveProgramActionJSONResponse WebflowSaveProgramActionJSON(WebflowSaveProgramActionJSONRequest request) {

        WebflowSaveProgramActionJSONResponse response = new WebflowSaveProgramActionJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                // The credential check goes through this service's own WebflowTestImpersonateJSON,
                // with the caller's UserInfo and AuthenticationLevel.ANY as the minimum group
                // level.
                WebflowTestImpersonateJSONRequest testImpersonateRequest = new WebflowTestImpersonateJSONRequest();
                WebflowTestImpersonateJSONResponse testImpersonateResponse = new WebflowTestImpersonateJSONResponse();
                testImpersonateRequest.AccountType = request.AccountType;
                testImpersonateRequest.AccountUser = request.AccountUser;
                testImpersonateRequest.AccountPass = request.AccountPass;
                testImpersonateRequest.AccountDomain = request.AccountDomain;
                testImpersonateRequest.MinimumAuthenticationGroupLevel = AuthenticationLevel.ANY;
                testImpersonateRequest.UserInfo = request.UserInfo;


                testImpersonateResponse = WebflowTestImpersonateJSON(testImpersonateRequest);

                // Any result other than "0" returns at once with the impersonation result, so its
                // code and texts reach the caller unchanged.
                if (testImpersonateResponse.ResultInfo.ResultCode == "0") {
                    // File.Exists looks on the machine running this service. It returns false for
                    // an empty or invalid path as well as for a missing file, so all of these
                    // report "-5" with the not-found texts.
                    if (System.IO.File.Exists(request.ProgramPath)) {
                        string actionName = request.Name;
                        Settings setObj = new Settings();

                        // Exact "Modify" overwrites all twelve keys without an existence check;
                        // other Action values create only when the name is new.
                        if (request.Action == "Modify") {
                            response.ProgramActionExists = false;
                            setObj.SetProgramActionValue(actionName, "Description", request.Description);
                            setObj.SetProgramActionValue(actionName, "DocType", request.DocType);
                            setObj.SetProgramActionValue(actionName, "DocTypeID", request.DocTypeID);

                            setObj.SetProgramActionValue(actionName, "AccountType", request.AccountType);
                            setObj.SetProgramActionValue(actionName, "AccountUser", request.AccountUser);
                            // AccountPass is written as received, so the stored value is the one
                            // that passed the impersonation test.
                            setObj.SetProgramActionValue(actionName, "AccountPass", request.AccountPass);
                            setObj.SetProgramActionValue(actionName, "AccountDomain", request.AccountDomain);

                            setObj.SetProgramActionValue(actionName, "ProgramPath", request.ProgramPath);
                            setObj.SetProgramActionValue(actionName, "ProgramArguments", request.ProgramArguments);
                            // WaitForExit, WaitForExitTimeout and KillAfterWait are passed through
                            // as the request holds them; this method does not check their format.
                            setObj.SetProgramActionValue(actionName, "WaitForExit", request.WaitForExit);
                            setObj.SetProgramActionValue(actionName, "WaitForExitTimeout", request.WaitForExitTimeout);
                            setObj.SetProgramActionValue(actionName, "KillAfterWait", request.KillAfterWait);

                            // The audit records the program path alongside the type label and
                            // DocType.
                            AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionModified, actionName, request.UserInfo, new string[] { "Action Type", "DocType", "Program Path" }, new string[] { "Program Execute", request.DocType, request.ProgramPath });

                            // Steps using this action are cleared only after the write, and only
                            // when DocTypeDirty converts to true.
                            if (Convert.ToBoolean(request.DocTypeDirty)) {//DocType was changed.  remove action from any steps that use it.
                                RemoveActionFromSteps("Program Execute", request.Name);
                            }
                        } else {
                            if (!setObj.ProgramActionExists(actionName)) {
                                response.ProgramActionExists = false;
                                setObj.SetProgramActionValue(actionName, "Description", request.Description);
                                setObj.SetProgramActionValue(actionName, "DocType", request.DocType);
                                setObj.SetProgramActionValue(actionName, "DocTypeID", request.DocTypeID);

                                setObj.SetProgramActionValue(actionName, "AccountType", request.AccountType);
                                setObj.SetProgramActionValue(actionName, "AccountUser", request.AccountUser);
                                setObj.SetProgramActionValue(actionName, "AccountPass", request.AccountPass);
                                setObj.SetProgramActionValue(actionName, "AccountDomain", request.AccountDomain);

                                setObj.SetProgramActionValue(actionName, "ProgramPath", request.ProgramPath);
                                setObj.SetProgramActionValue(actionName, "ProgramArguments", request.ProgramArguments);
                                setObj.SetProgramActionValue(actionName, "WaitForExit", request.WaitForExit);
                                setObj.SetProgramActionValue(actionName, "WaitForExitTimeout", request.WaitForExitTimeout);
                                setObj.SetProgramActionValue(actionName, "KillAfterWait", request.KillAfterWait);

                                AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionCreated, actionName, request.UserInfo, new string[] { "Action Type", "DocType", "Program Path" }, new string[] { "Program Execute", request.DocType, request.ProgramPath });
                            } else {
                                // Duplicate name: nothing is written and no audit entry is made,
                                // but the result is still "0", with ProgramActionExists = true.
                                response.ProgramActionExists = true;
                            }
                        }

                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    } else {
                        // A missing program file gets the same "-5" code as an exception, but with
                        // resource texts instead of a stack trace.
                        response.ResultInfo.ResultCode = "-5";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcProgNotFoundDetail");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcFileNotFoundMsg");
                    }
                } else {
                    // This early return skips the success texts; the response carries only the
                    // impersonation result.
                    response.ResultInfo = testImpersonateResponse.ResultInfo;
                    return response;
                }
            } else {
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowSaveProgramActionJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    } //end WebflowSaveProgramActionJSON

    /// <summary>
    /// Deletes one program execute action, then audits it and removes it from steps under "Program
    /// Execute". A false return from DeleteProgramAction yields code "50" with the program
    /// delete-error texts.
    /// </summary>
    public WebflowDeleteProgramActionJSONResponse WebflowDeleteProgramActionJSON(WebflowDeleteProgramActionJSONRequest request) {

        WebflowDeleteProgramActionJSONResponse response = new WebflowDeleteProgramActionJSONResponse();
        response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true)) {
                Settings setObj = new Settings();

                if (setObj.DeleteProgramAction(request.Name) == true) {
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ActionDeleted, request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Program Execute" });
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    // Cleanup follows the result assignment, so an exception here turns the
                    // reported "0" into "-5" after the delete has already happened.
                    RemoveActionFromSteps("Program Execute", request.Name);
                } else {
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingProgDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            } else {
                response.ResultInfo = resultInfo;
            }
        } catch (Exception e) {
            DebugOut DbgLogger = new DebugOut();
            DbgLogger.LogError("WebflowDeleteProgramActionJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
            DbgLogger.LogError(" " + e.Source, "Webflow");
            DbgLogger.LogError(" " + e.StackTrace, "Webflow");
            DbgLogger.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = e.StackTrace;
            response.ResultInfo.ResultMessage = e.Message;
        }
        return response;
    } //end WebflowDeleteProgramActionJSON
}
}

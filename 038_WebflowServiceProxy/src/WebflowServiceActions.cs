/*
 * Admin service operations that list, save (create or modify) and delete three kinds of action
 * template settings: Document Delete, Data Export and Step Execute. Every method follows the same
 * path: it builds a response with a fresh ResultInfo, runs the admin authentication check, reads
 * or writes through a new Settings instance, records changes with AuditWorkflowEvent, and sets
 * ResultCode "0" with success text. Any exception is logged through DebugOut and returned as
 * ResultCode "-5" with the exception's message and stack trace. Step Execute query rules and
 * prompt values are stored as one flat string, with rows joined by "*&*" and columns by "*|*", and
 * the list method splits that string back into jagged arrays. Saving a Data Export template first
 * passes the submitted account to WebflowTestImpersonateJSON and stops unless that call returns
 * "0".
 */
using System;
using System.Collections;
using  WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServiceProxy
{
/// <summary>
/// Actions command set.
/// </summary>
public partial class WebflowService : IWebflowService
{
    /// <summary>
    ///  Released in version 1.0.
    ///<para>
    /// Release Notes:<br />
    /// Returns a list of all Document Delete Action settings.
    /// </para>
    /// </summary>
    /// <example>Sample set data for -
    /// <code>
    /// WebflowGetAllDocumentDeleteActionsJSON
    /// </code>
    /// </example>
    /// <param name="request">Request options.</param>
    /// <returns>Response options.</returns>
    public WebflowGetAllDocumentDeleteActionsJSONResponse WebflowGetAllDocumentDeleteActionsJSON(WebflowGetAllDocumentDeleteActionsJSONRequest request)
    {
        // The response gets its own ResultInfo at once so the success and catch paths can set its
        // fields; when the admin check fails, aresult replaces it.
        WebflowGetAllDocumentDeleteActionsJSONResponse response = new WebflowGetAllDocumentDeleteActionsJSONResponse();
        response.ResultInfo = new ResultInfo();
        // aresult goes to the admin check by ref so the check can fill in why a caller was
        // refused; it reaches the response only on that refusal path.
        ResultInfo aresult = new ResultInfo();
        int intIndex = 0;


        try
        {
            // Every settings read in this method sits behind this check, so a caller who fails it
            // gets back only aresult and no settings data.
            if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref aresult, true))
            {
                Settings oSettings = new Settings();

                // The settings come back as an untyped ArrayList, so each element is cast below;
                // an element of another type would throw InvalidCastException and be reported
                // through the catch block.
                ArrayList aarrSettings = oSettings.GetAllDocumentDeleteActions();
                // A non-empty DocType keeps only settings whose strDocType equals it exactly, with
                // case-sensitive string equality; an empty DocType returns every setting.
                if (request.DocType.Length > 0)
                {
                    // Matches are collected first because the output array can only be sized once
                    // the filter has run. For example, stored types A, B, A with DocType "A" give
                    // two items in alsTemp and a two-element DDSettings.
                    ArrayList alsTemp = new ArrayList();
                    for (intIndex = 0; (intIndex <= aarrSettings.Count - 1); intIndex++)
                    {
                        DocumentDeleteActionSettings item = (DocumentDeleteActionSettings)aarrSettings[intIndex];
                        if ((item.strDocType == request.DocType))
                        {
                            alsTemp.Add(aarrSettings[intIndex]);
                        }
                    }

                    response.DDSettings = new DocumentDeleteActionSettings[alsTemp.Count];
                    for (intIndex = 0; (intIndex <= alsTemp.Count - 1); intIndex++)
                    {
                        response.DDSettings[intIndex] = ((DocumentDeleteActionSettings)(alsTemp[intIndex]));
                    }
                }
                else
                {
                    // The unfiltered path copies the elements in the same count and order as the
                    // Settings list; an empty list yields an empty array rather than null.
                    response.DDSettings = new DocumentDeleteActionSettings[aarrSettings.Count];
                    for (intIndex = 0; (intIndex <= aarrSettings.Count - 1); intIndex++)
                    {
                        response.DDSettings[intIndex] = ((DocumentDeleteActionSettings)(aarrSettings[intIndex]));
                    }
                }

                // Code "0" with the same success text for detail and message is the success shape
                // every method in this class returns.
                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                response.ResultInfo = aresult;
            }
        }
        catch (Exception exc)
        {
            // The error is written as four separate entries under the "Webflow" category: the
            // message, the source, the stack trace, then a separator line.
            DebugOut oDebug = new DebugOut();
            oDebug.LogError("WebflowGetAllDocumentDeleteActionsJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
            oDebug.LogError(" " + exc.Source, "Webflow");
            oDebug.LogError(" " + exc.StackTrace, "Webflow");
            oDebug.LogError("---------------------------------------------------------------------", "Webflow");

            // "-5" marks the exception path; the exception message goes into ResultMessage and the
            // stack trace into ResultDetail.
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = exc.StackTrace;
            response.ResultInfo.ResultMessage = exc.Message;
        }

        return response;
    }

    /// <summary>
    /// Released in version 1.0.
    /// <para>
    /// Release Notes:<br />
    /// Creates a new Document Delete Action setting.
    /// </para>
    /// </summary>
    /// <example>Sample set data for -
    /// <code>
    /// WebflowSaveDocumentDeleteActionJSON
    /// </code>
    /// </example>
    /// <param name="request">Request options.</param>
    /// <returns>Response options.</returns>
    public WebflowSaveDocumentDeleteActionJSONResponse WebflowSaveDocumentDeleteActionJSON(WebflowSaveDocumentDeleteActionJSONRequest request)
    {
        WebflowSaveDocumentDeleteActionJSONResponse response = new WebflowSaveDocumentDeleteActionJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo aresult = new ResultInfo();

        try
        {
            if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref aresult, true))
            {
                // The name is the key for every setting written below, and the same name
                // identifies the template in the audit and step-removal calls.
                string strName = request.Name;
                Settings oSettings = new Settings();

                // Action "Modify" overwrites the values under the name without checking that it
                // exists; any other Action value is treated as a create, which writes only if the
                // name is not yet stored.
                if ((request.Action == "Modify"))
                {
                    // False here tells the caller the values were written; true, set only on the
                    // duplicate-create path, means nothing was stored.
                    response.DocumentDeleteActionExists = false;
                    // Each field is written by its own call, so an exception partway through
                    // leaves the earlier fields written and the later ones unchanged.
                    oSettings.SetDocumentDeleteActionValue(strName, "Description", request.Description);
                    oSettings.SetDocumentDeleteActionValue(strName, "DocType", request.DocType);
                    oSettings.SetDocumentDeleteActionValue(strName, "DocTypeID", request.DocTypeID);
                    // The audit entry takes parallel label and value arrays; "Action Type" is
                    // fixed to "Document Delete" so the entry names which template family changed.
                    this.AuditWorkflowEvent(WorkflowAuditEvent.ModifiedActionTemplateSettings, strName, request.UserInfo, new string[] { "Action Type", "DocType" }, new string[] { "Document Delete", request.DocType }, null, null);

                    // The flag is read only after the new values and the audit entry are written,
                    // so a value Convert.ToBoolean cannot convert throws into the catch with the
                    // settings already changed.
                    if (Convert.ToBoolean(request.DocTypeDirty))
                    {
                        this.RemoveActionFromSteps("Document Delete", request.Name);    //If this setting has changed source document type, then remove all the action steps for it.
                    }
                }
                else if (!oSettings.DocumentDeleteActionExists(strName))
                {
                    // The create path writes the same three fields as Modify, but it is audited as
                    // a creation and never removes action steps.
                    response.DocumentDeleteActionExists = false;
					oSettings.SetDocumentDeleteActionValue(strName, "Description", request.Description);
                    oSettings.SetDocumentDeleteActionValue(strName, "DocType", request.DocType);
                    oSettings.SetDocumentDeleteActionValue(strName, "DocTypeID", request.DocTypeID);
                    this.AuditWorkflowEvent(WorkflowAuditEvent.CreatedActionTemplateSettings, strName, request.UserInfo, new string[] { "Action Type", "DocType" }, new string[] { "Document Delete", request.DocType }, null, null);
                }
                else
                {
                    // An existing name on create writes and audits nothing, yet ResultCode below
                    // is still "0"; callers must read DocumentDeleteActionExists to tell a
                    // duplicate from a success.
                    response.DocumentDeleteActionExists = true;
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                response.ResultInfo = aresult;
            }
        }
        catch (Exception exc)
        {
            DebugOut oDebug = new DebugOut();
            oDebug.LogError("WebflowSaveDocumentDeleteActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
            oDebug.LogError(" " + exc.Source, "Webflow");
            oDebug.LogError(" " + exc.StackTrace, "Webflow");
            oDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = exc.StackTrace;
            response.ResultInfo.ResultMessage = exc.Message;
        }

        return response;
    }

    /// <summary>
    /// Released in version 1.0.
    /// <para>
    /// Release Notes:<br />
    /// Deletes an existing Document Delete Action setting.
    /// </para>
    /// </summary>
    /// <example>Sample set data for -
    /// <code>
    /// WebflowDeleteDocumentDeleteActionJSON
    /// </code>
    /// </example>
    /// <param name="request">Request options.</param>
    /// <returns>Response options.</returns>
    public WebflowDeleteDocumentDeleteActionJSONResponse WebflowDeleteDocumentDeleteActionJSON(WebflowDeleteDocumentDeleteActionJSONRequest request)
    {
        WebflowDeleteDocumentDeleteActionJSONResponse response = new WebflowDeleteDocumentDeleteActionJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo aresult = new ResultInfo();

        try
        {
            if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref aresult, true))
            {
                Settings oSettings = new Settings();

                // The delete call reports success as a boolean; only true leads to the audit
                // entry, the success result and step removal.
                if (oSettings.DeleteDocumentDeleteAction(request.Name))
                {
                    // The audit and the success fields come before step cleanup, so an exception
                    // in RemoveActionFromSteps overwrites the "0" with "-5" even though the
                    // setting is already deleted.
                    this.AuditWorkflowEvent(WorkflowAuditEvent.DeletedActionTemplateSettings, request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Document Delete" }, null, null);
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    // The "Document Delete" category string is the same one the save method passes
                    // when DocTypeDirty is set, so both paths remove the same set of steps.
                    this.RemoveActionFromSteps("Document Delete", request.Name);    //If this action gets deleted then remove all the action steps.
                }
                else
                {
                    // When Settings reports false, the method returns code "50" with the
                    // delete-failure texts, and no audit entry or step removal happens.
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingDeleteDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            }
            else
            {
                response.ResultInfo = aresult;
            }
        }
        catch (Exception exc)
        {
            DebugOut oDebug = new DebugOut();
            oDebug.LogError("WebflowDeleteDocumentDeleteActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
            oDebug.LogError(" " + exc.Source, "Webflow");
            oDebug.LogError(" " + exc.StackTrace, "Webflow");
            oDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = exc.StackTrace;
            response.ResultInfo.ResultMessage = exc.Message;
        }

        return response;
    }

    /// <summary>
    /// Released in version 1.0.
    /// <para>
    /// Release Notes:<br />
    /// Returns a list of all Data Export Action settings.
    /// </para>
    /// </summary>
    /// <example>Sample set data for -
    /// <code>
    /// WebflowGetAllDataExportActionsJSON
    /// </code>
    /// </example>
    /// <param name="request">Request options.</param>
    /// <returns>Response options.</returns>
    public WebflowGetAllDataExportActionsJSONResponse WebflowGetAllDataExportActionsJSON(WebflowGetAllDataExportActionsJSONRequest request)
    {
        WebflowGetAllDataExportActionsJSONResponse response = new WebflowGetAllDataExportActionsJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo aresult = new ResultInfo();
        int intIndex = 0;

        try
        {
            if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref aresult, true))
            {
                Settings oSettings = new Settings();

                // The Data Export list is cast element by element to DataExportActionSettings; a
                // wrong element type throws into the catch.
                ArrayList aarrSettings = oSettings.GetAllDataExportActions();
                // This uses the same filter rule as the Document Delete list: an exact strDocType
                // match when DocType is non-empty, and every setting when it is empty.
                if (request.DocType.Length > 0)
                {
                    ArrayList alsTemp = new ArrayList();
                    for (intIndex = 0; (intIndex <= aarrSettings.Count - 1); intIndex++)
                    {
                        DataExportActionSettings item = (DataExportActionSettings)aarrSettings[intIndex];
                        if ((item.strDocType == request.DocType))
                        {
                            alsTemp.Add(aarrSettings[intIndex]);
                        }
                    }

                    response.DESettings = new DataExportActionSettings[alsTemp.Count];
                    for (intIndex = 0; (intIndex <= alsTemp.Count - 1); intIndex++)
                    {
                        response.DESettings[intIndex] = ((DataExportActionSettings)(alsTemp[intIndex]));
                    }
                }
                else
                {
                    // The unfiltered path keeps the stored order and count, and gives an empty
                    // array for an empty list.
                    response.DESettings = new DataExportActionSettings[aarrSettings.Count];
                    for (intIndex = 0; (intIndex <= aarrSettings.Count - 1); intIndex++)
                    {
                        response.DESettings[intIndex] = ((DataExportActionSettings)(aarrSettings[intIndex]));
                    }
                }

                // Besides the templates, the response carries the general default account taken
                // from the general settings; the password is always sent as an empty string.
                GeneralSettings GSettings = oSettings.GetGeneral();
                response.DefaultAccount = new DefaultUserAccount();
                response.DefaultAccount.AccountType = GSettings.strAccountType;
                response.DefaultAccount.AccountUser = GSettings.strAccountUser;
                response.DefaultAccount.AccountPass = "";
                // AccountServer starts as this machine's name and is replaced only for a "Local"
                // account type.
                response.DefaultAccount.AccountServer = System.Environment.MachineName;
                // For "Local", the stored domain goes into AccountServer and AccountDomain is left
                // unset. For any other type, AccountDomain gets the stored domain, or the machine
                // name when the stored domain is empty. For example, type "Local" with domain "X"
                // gives AccountServer "X".
                if (GSettings.strAccountType == "Local")
                {
                    response.DefaultAccount.AccountServer = GSettings.strAccountDomain;
                }
                else if (GSettings.strAccountDomain.Length == 0)
                {
                    // A non-Local account with no stored domain falls back to the machine name, so
                    // AccountDomain is never empty on this branch.
                    response.DefaultAccount.AccountDomain = System.Environment.MachineName;
                }
                else
                {
                    response.DefaultAccount.AccountDomain = GSettings.strAccountDomain;
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                response.ResultInfo = aresult;
            }
        }
        catch (Exception exc)
        {
            DebugOut oDebug = new DebugOut();
            oDebug.LogError("WebflowGetAllDataExportActionsJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
            oDebug.LogError(" " + exc.Source, "Webflow");
            oDebug.LogError(" " + exc.StackTrace, "Webflow");
            oDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = exc.StackTrace;
            response.ResultInfo.ResultMessage = exc.Message;
        }

        return response;
    }

    /// <summary>
    /// Released in version 1.0.
    /// <para>
    /// Release Notes:<br />
    /// Creates a new Data Export Action setting.
    /// </para>
    /// </summary>
    /// <example>Sample set data for -
    /// <code>
    /// WebflowSaveDataExportActionJSON
    /// </code>
    /// </example>
    /// <param name="request">Request options.</param>
    /// <returns>Response options.</returns>
    public WebflowSaveDataExportActionJSONResponse WebflowSaveDataExportActionJSON(WebflowSaveDataExportActionJSONRequest request)
    {
        WebflowSaveDataExportActionJSONResponse response = new WebflowSaveDataExportActionJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo aresult = new ResultInfo();

        try
        {
            if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref aresult, true))
            {
                // Before anything is stored, the submitted account type, user, password and domain
                // are tested through WebflowTestImpersonateJSON with the caller's own user info
                // and MinimumAuthenticationGroupLevel ANY.
                WebflowTestImpersonateJSONRequest oImpRequest = new WebflowTestImpersonateJSONRequest();
                WebflowTestImpersonateJSONResponse oImpResponse = new WebflowTestImpersonateJSONResponse();
                oImpRequest.AccountType = request.AccountType;
                oImpRequest.AccountUser = request.AccountUser;
                oImpRequest.AccountPass = request.AccountPass;
                oImpRequest.AccountDomain = request.AccountDomain;
                oImpRequest.MinimumAuthenticationGroupLevel = AuthenticationLevel.ANY;
                oImpRequest.UserInfo = request.UserInfo;
                // This calls another public service method of this class; it runs its own checks
                // and returns its own ResultInfo, which decides whether the save goes ahead.
                oImpResponse = this.WebflowTestImpersonateJSON(oImpRequest);

                // Only a "0" result from the impersonation test lets either the Modify or the
                // create path write settings.
                if (oImpResponse.ResultInfo.ResultCode == "0")
                {
                    string strName = request.Name;
                    Settings oSettings = new Settings();

                    // Modify writes fifteen values under the name without checking that the name
                    // exists; each call is separate, so a failure partway through leaves a partly
                    // updated template.
                    if ((request.Action == "Modify"))
                    {
                        response.DataExportActionExists = false;
                        oSettings.SetDataExportActionValue(strName, "Description", request.Description);
                        oSettings.SetDataExportActionValue(strName, "DocType", request.DocType);
                        oSettings.SetDataExportActionValue(strName, "DocTypeID", request.DocTypeID);
                        // The account values stored are exactly the ones the impersonation test
                        // just accepted.
                        oSettings.SetDataExportActionValue(strName, "AccountType", request.AccountType);
                        oSettings.SetDataExportActionValue(strName, "AccountUser", request.AccountUser);
                        oSettings.SetDataExportActionValue(strName, "AccountPass", request.AccountPass);
                        oSettings.SetDataExportActionValue(strName, "AccountDomain", request.AccountDomain);
                        oSettings.SetDataExportActionValue(strName, "DataFilePath", request.DataFilePath);
                        oSettings.SetDataExportActionValue(strName, "DataFileName", request.DataFileName);
                        oSettings.SetDataExportActionValue(strName, "DataFileMode", request.DataFileMode);
                        oSettings.SetDataExportActionValue(strName, "FormatDefinition", request.FormatDefinition);
                        oSettings.SetDataExportActionValue(strName, "ExportDocuments", request.ExportDocuments);
                        oSettings.SetDataExportActionValue(strName, "DocumentFilePath", request.DocumentFilePath);
                        oSettings.SetDataExportActionValue(strName, "DocumentFileName", request.DocumentFileName);
                        oSettings.SetDataExportActionValue(strName, "DocumentExportType", request.DocumentExportType);
                        // The audit labels the family "Document & Data Export", while
                        // RemoveActionFromSteps below is given the category "Data Export"; each
                        // string is used only in its own call.
                        this.AuditWorkflowEvent(WorkflowAuditEvent.ModifiedActionTemplateSettings, strName, request.UserInfo, new string[] { "Action Type", "DocType" }, new string[] { "Document & Data Export", request.DocType }, null, null);

                        // DocTypeDirty is converted only after all fifteen values and the audit
                        // entry are written, so a value that cannot convert leaves the changes
                        // stored and reports "-5".
                        if (Convert.ToBoolean(request.DocTypeDirty))
                        {
                            this.RemoveActionFromSteps("Data Export", request.Name);    //If this setting has changed source document type, then remove all the action steps for it.
                        }
                    }
                    else if (!oSettings.DataExportActionExists(strName))
                    {
                        // The create path writes the same fifteen fields as Modify and is audited
                        // as a creation; it never removes action steps.
                        response.DataExportActionExists = false;
						oSettings.SetDataExportActionValue(strName, "Description", request.Description);
                        oSettings.SetDataExportActionValue(strName, "DocType", request.DocType);
                        oSettings.SetDataExportActionValue(strName, "DocTypeID", request.DocTypeID);
                        oSettings.SetDataExportActionValue(strName, "AccountType", request.AccountType);
                        oSettings.SetDataExportActionValue(strName, "AccountUser", request.AccountUser);
                        oSettings.SetDataExportActionValue(strName, "AccountPass", request.AccountPass);
                        oSettings.SetDataExportActionValue(strName, "AccountDomain", request.AccountDomain);
                        oSettings.SetDataExportActionValue(strName, "DataFilePath", request.DataFilePath);
                        oSettings.SetDataExportActionValue(strName, "DataFileName", request.DataFileName);
                        oSettings.SetDataExportActionValue(strName, "DataFileMode", request.DataFileMode);
                        oSettings.SetDataExportActionValue(strName, "FormatDefinition", request.FormatDefinition);
                        oSettings.SetDataExportActionValue(strName, "ExportDocuments", request.ExportDocuments);
                        oSettings.SetDataExportActionValue(strName, "DocumentFilePath", request.DocumentFilePath);
                        oSettings.SetDataExportActionValue(strName, "DocumentFileName", request.DocumentFileName);
                        oSettings.SetDataExportActionValue(strName, "DocumentExportType", request.DocumentExportType);
                        this.AuditWorkflowEvent(WorkflowAuditEvent.CreatedActionTemplateSettings, strName, request.UserInfo, new string[] { "Action Type", "DocType" }, new string[] { "Document & Data Export", request.DocType }, null, null);
                    }
                    else
                    {
                        // A duplicate name on create stores nothing, yet the result code is still
                        // "0"; the flag is the only signal.
                        response.DataExportActionExists = true;
                    }

                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    // A failed impersonation test returns that test's ResultInfo at once, skipping
                    // the success fields, and nothing has been written to Settings.
                    response.ResultInfo = oImpResponse.ResultInfo;
                    return response;
                }
            }
            else
            {
                response.ResultInfo = aresult;
            }
        }
        catch (Exception exc)
        {
            DebugOut oDebug = new DebugOut();
            oDebug.LogError("WebflowSaveDataExportActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
            oDebug.LogError(" " + exc.Source, "Webflow");
            oDebug.LogError(" " + exc.StackTrace, "Webflow");
            oDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = exc.StackTrace;
            response.ResultInfo.ResultMessage = exc.Message;
        }

        return response;
    }

    /// <summary>
    /// Released in version 1.0.
    /// <para>
    /// Release Notes:<br />
    /// Deletes an existing Data Export Action setting.
    /// </para>
    /// </summary>
    /// <example>Sample set data for -
    /// <code>
    /// WebflowDeleteDataExportActionJSON
    /// </code>
    /// </example>
    /// <param name="request">Request options.</param>
    /// <returns>Response options.</returns>
    public WebflowDeleteDataExportActionJSONResponse WebflowDeleteDataExportActionJSON(WebflowDeleteDataExportActionJSONRequest request)
    {
        WebflowDeleteDataExportActionJSONResponse response = new WebflowDeleteDataExportActionJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo aresult = new ResultInfo();

        try
        {
            if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref aresult, true))
            {
                Settings oSettings = new Settings();

                // The delete call reports success as a boolean; false skips the audit entry and
                // step removal.
                if (oSettings.DeleteDataExportAction(request.Name))
                {
                    this.AuditWorkflowEvent(WorkflowAuditEvent.DeletedActionTemplateSettings, request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Document & Data Export" }, null, null);
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    // Step cleanup uses the "Data Export" category, the same string the save
                    // method passes when DocTypeDirty is set.
                    this.RemoveActionFromSteps("Data Export", request.Name);    //If this action gets deleted then remove all the action steps.
                }
                else
                {
                    // Code "50" uses the export-specific detail text and the message text shared
                    // with the Document Delete delete method.
                    response.ResultInfo.ResultCode = "50";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingExportDetail");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                }
            }
            else
            {
                response.ResultInfo = aresult;
            }
        }
        catch (Exception exc)
        {
            DebugOut oDebug = new DebugOut();
            oDebug.LogError("WebflowDeleteDataExportActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
            oDebug.LogError(" " + exc.Source, "Webflow");
            oDebug.LogError(" " + exc.StackTrace, "Webflow");
            oDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = exc.StackTrace;
            response.ResultInfo.ResultMessage = exc.Message;
        }

        return response;
    }

    /// <summary>
    /// Released in version 1.0.
    /// <para>
    /// Release Notes:<br />
    /// Returns a list of all Step Execute Action settings.
    /// </para>
    /// </summary>
    /// <example>Sample set data for -
    /// <code>
    /// WebflowGetAllStepExecuteActionsJSON
    /// </code>
    /// </example>
    /// <param name="request">Request options.</param>
    /// <returns>Response options.</returns>
    public WebflowGetAllStepExecuteActionsJSONResponse WebflowGetAllStepExecuteActionsJSON(WebflowGetAllStepExecuteActionsJSONRequest request)
    {
        WebflowGetAllStepExecuteActionsJSONResponse response = new WebflowGetAllStepExecuteActionsJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo aresult = new ResultInfo();

        int intIndex = 0;
        int intIndex2 = 0;
        int intIndex3 = 0;
        
        try
        {
            if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref aresult, true))
            {
                Settings oSettings = new Settings();

                // Each element is cast to StepExecuteActionSettings; both branches below depend on
                // that cast.
                ArrayList aarrSettings = oSettings.GetAllStepExecuteActions();
                // The filtered path fills only SESettings, leaving QueryFieldRules and
                // QueryPromptValues unassigned, so the decoded rule and prompt arrays come back
                // only from a request with an empty DocType.
                if (request.DocType.Length > 0)
                {
                    // A typed list is used here, so ToArray gives an array of exactly the matched
                    // count with no per-element copy loop.
                    System.Collections.Generic.List<StepExecuteActionSettings> alsTemp = new System.Collections.Generic.List<StepExecuteActionSettings>();
                    for (intIndex = 0; (intIndex <= aarrSettings.Count - 1); intIndex++)
                    {
                        StepExecuteActionSettings item = (StepExecuteActionSettings)aarrSettings[intIndex];
                        if ((item.strDocType == request.DocType))
                        {
                            alsTemp.Add(item);
                        }
                    }

                    response.SESettings = alsTemp.ToArray();
                }
                else
                {
                    response.SESettings = new StepExecuteActionSettings[aarrSettings.Count];
                    // These jagged arrays run parallel to SESettings: index i in each belongs to
                    // SESettings[i], and they are laid out as [setting][row][column].
                    response.QueryFieldRules = new object[aarrSettings.Count][][];
                    response.QueryPromptValues = new object[aarrSettings.Count][][];
                    for (intIndex = 0; (intIndex <= aarrSettings.Count - 1); intIndex++)
                    {
                        StepExecuteActionSettings item = (StepExecuteActionSettings)aarrSettings[intIndex];
                        response.SESettings[intIndex] = item;

                        // The stored text is split into rows on "*&*" and each row into columns on
                        // "*|*", with StringSplitOptions.None so empty columns keep their
                        // positions. For example, "a*|*b*&*c*|*d" becomes [["a","b"],["c","d"]].
                        if ((item.strQueryFieldRules.Length > 0))
                        {
                            string[] arrQueryFieldRules = item.strQueryFieldRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            response.QueryFieldRules[intIndex] = new object[arrQueryFieldRules.Length][];
                            for (intIndex2 = 0; (intIndex2 <= arrQueryFieldRules.Length - 1); intIndex2++)
                            {
                                // The column count of each row is whatever the stored text holds;
                                // this code does not enforce a width, although the save method
                                // writes five columns per rule row.
                                string[] arrSubField = arrQueryFieldRules[intIndex2].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                response.QueryFieldRules[intIndex][intIndex2] = new object[arrSubField.Length];
                                for (intIndex3 = 0; (intIndex3 <= arrSubField.Length - 1); intIndex3++)
                                {
                                    response.QueryFieldRules[intIndex][intIndex2][intIndex3] = arrSubField[intIndex3];
                                }
                            }
                        }
                        else
                        {
                            // Empty stored text gives an empty row array rather than null, so
                            // every setting index has an entry.
                            response.QueryFieldRules[intIndex] = new object[0][];
                        }

                        // Prompt values decode the same way as the rules; the save method writes
                        // three columns per prompt row.
                        if ((item.strQueryPromptValues.Length > 0))
                        {
                            string[] arrQueryPromptValues = item.strQueryPromptValues.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            response.QueryPromptValues[intIndex] = new object[arrQueryPromptValues.Length][];
                            for (intIndex2 = 0; (intIndex2 <= arrQueryPromptValues.Length - 1); intIndex2++)
                            {
                                string[] arrSubField = arrQueryPromptValues[intIndex2].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                response.QueryPromptValues[intIndex][intIndex2] = new object[arrSubField.Length];
                                for (intIndex3 = 0; (intIndex3 <= arrSubField.Length - 1); intIndex3++)
                                {
                                    response.QueryPromptValues[intIndex][intIndex2][intIndex3] = arrSubField[intIndex3];
                                }
                            }
                        }
                        else
                        {
                            // An empty prompt string also yields an empty array, so
                            // QueryPromptValues[i] is never null on this path.
                            response.QueryPromptValues[intIndex] = new object[0][];
                        }
                    }
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                response.ResultInfo = aresult;
            }
        }
        catch (Exception exc)
        {
            DebugOut oDebug = new DebugOut();
            oDebug.LogError("WebflowGetAllStepExecuteActionsJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
            oDebug.LogError(" " + exc.Source, "Webflow");
            oDebug.LogError(" " + exc.StackTrace, "Webflow");
            oDebug.LogError("---------------------------------------------------------------------", "Webflow");

            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = exc.StackTrace;
            response.ResultInfo.ResultMessage = exc.Message;
        }

        return response;
    }

    /// <summary>
    /// Released in version 1.0.
    /// <para>
    /// Release Notes:<br />
    /// Creates a new Step Execute Action setting.
    /// </para>
    /// </summary>
    /// <example>Sample set data for -
    /// <code>
    /// WebflowSaveStepExecuteActionJSON
    /// </code>
    /// </example>
    /// <param name="request">Request options.</param>
    /// <returns>Response options.</returns>
    public WebflowSaveStepExecuteActionJSONResponse WebflowSaveStepExecuteActionJSON(WebflowSaveStepExecuteActionJSONRequest request)
    {
        WebflowSaveStepExecuteActionJSONResponse response = new WebflowSaveStepExecuteActionJSONResponse();
        response.ResultInfo = new ResultInfo();
        ResultInfo aresult = new ResultInfo();
        int intIndex = 0;

        try
        {
            if (this.IsFortisBlueAdminAuthenticated(request.UserInfo, ref aresult, true))
            {
                string strName = request.Name;
                Settings oSettings = new Settings();

                // Both strings stay empty when the request arrays are null, and the list method
                // decodes an empty string back into an empty array.
                string strQueryFieldRules = "";
                string strQueryPromptValues = "";
                // The encoding is the reverse of the list method's split: rows are joined with
                // "*&*" and the columns within a row with "*|*".
                if ((request.QueryFieldRules != null))
                {
                    for (intIndex = 0; (intIndex <= request.QueryFieldRules.Length - 1); intIndex++)
                    {
                        // The separator is added only before the second and later rows, so the
                        // text has no leading or trailing "*&*".
                        if ((strQueryFieldRules.Length > 0))
                        {
                            strQueryFieldRules = (strQueryFieldRules + "*&*");
                        }

                        // Each rule row must be an object[] with at least five elements. A shorter
                        // row throws IndexOutOfRangeException and a non-array row throws
                        // InvalidCastException, and both are reported as "-5". Elements after
                        // index 4 are dropped, and string concatenation turns null into empty
                        // text. For example, ["a","b","c","d","e"] becomes "a*|*b*|*c*|*d*|*e". To
                        // read back the same way, a value must not contain either separator.
                        strQueryFieldRules = (strQueryFieldRules +
                                    (((object[])(((object[])(request.QueryFieldRules))[intIndex]))[0] +
                                    ("*|*" +
                                    (((object[])(((object[])(request.QueryFieldRules))[intIndex]))[1] +
                                    ("*|*" +
                                    (((object[])(((object[])(request.QueryFieldRules))[intIndex]))[2] +
                                    ("*|*" +
                                    (((object[])(((object[])(request.QueryFieldRules))[intIndex]))[3] +
                                    ("*|*" +
                                    ((object[])(((object[])(request.QueryFieldRules))[intIndex]))[4])))))))));
                    }
                }
                if ((request.QueryPromptValues != null))
                {
                    // Prompt rows are joined the same way as the rules, with "*&*" between rows.
                    for (intIndex = 0; (intIndex <= request.QueryPromptValues.Length - 1); intIndex++)
                    {
                        if ((strQueryPromptValues.Length > 0))
                        {
                            strQueryPromptValues = (strQueryPromptValues + "*&*");
                        }

                        // Each prompt row must be an object[] with at least three elements; only
                        // indexes 0 to 2 are kept. For example, ["p","q","r"] becomes "p*|*q*|*r".
                        strQueryPromptValues = (strQueryPromptValues +
                                    (((object[])(((object[])(request.QueryPromptValues))[intIndex]))[0] +
                                    ("*|*" +
                                    (((object[])(((object[])(request.QueryPromptValues))[intIndex]))[1] +
                                    ("*|*" +
                                    ((object[])(((object[])(request.QueryPromptValues))[intIndex]))[2])))));
                    }
                }

                // The encoded strings are built before this branch, so Modify and create store the
                // same encoding; on a duplicate create they are built and then dropped.
                if ((request.Action == "Modify"))
                {
                    response.StepExecuteActionExists = false;
                    // Modify writes nine values under the name without checking that it exists;
                    // each call is separate, so a failure partway through leaves a partly updated
                    // template.
                    oSettings.SetStepExecuteActionValue(strName, "Description", request.Description);
                    oSettings.SetStepExecuteActionValue(strName, "DocType", request.DocType);
                    oSettings.SetStepExecuteActionValue(strName, "DocTypeID", request.DocTypeID);
                    oSettings.SetStepExecuteActionValue(strName, "QueryFieldRules", strQueryFieldRules);
                    oSettings.SetStepExecuteActionValue(strName, "QueryPromptValues", strQueryPromptValues);
                    oSettings.SetStepExecuteActionValue(strName, "QueryType", request.QueryType);
                    oSettings.SetStepExecuteActionValue(strName, "StepName", request.StepName);
                    // ProcessType and NoDocHandler are cast to int and stored as the decimal text
                    // of that number, not as a name.
                    oSettings.SetStepExecuteActionValue(strName, "ProcessType", ((int)request.ProcessType).ToString());
                    oSettings.SetStepExecuteActionValue(strName, "NoDocHandler", ((int)request.NoDocHandler).ToString());
                    // This audit adds "Step Name" as a third label and value pair next to the
                    // family and DocType.
                    this.AuditWorkflowEvent(WorkflowAuditEvent.ModifiedActionTemplateSettings, strName, request.UserInfo, new string[] { "Action Type", "DocType", "Step Name" }, new string[] { "Step Execute", request.DocType, request.StepName }, null, null);

                    // The dirty flag is converted after all nine values and the audit entry are
                    // written; a value that cannot convert reports "-5" with the changes already
                    // stored.
                    if (Convert.ToBoolean(request.DocTypeDirty))
                    {
                        this.RemoveActionFromSteps("Step Execute", request.Name);    //If this setting has changed source document type, then remove all the action steps for it.
                    }
                }
                else if (!oSettings.StepExecuteActionExists(strName))
                {
                    // The create path writes the same nine values and encodings as Modify, is
                    // audited as a creation and never removes action steps.
                    response.StepExecuteActionExists = false;
					oSettings.SetStepExecuteActionValue(strName, "Description", request.Description);
                    oSettings.SetStepExecuteActionValue(strName, "DocType", request.DocType);
                    oSettings.SetStepExecuteActionValue(strName, "DocTypeID", request.DocTypeID);
                    oSettings.SetStepExecuteActionValue(strName, "QueryFieldRules", strQueryFieldRules);
                    oSettings.SetStepExecuteActionValue(strName, "QueryPromptValues", strQueryPromptValues);
                    oSettings.SetStepExecuteActionValue(strName, "QueryType", request.QueryType);
                    oSettings.SetStepExecuteActionValue(strName, "StepName", request.StepName);
                    oSettings.SetStepExecuteActionValue(strName, "ProcessType", ((int)request.ProcessType).ToString());
                    oSettings.SetStepExecuteActionValue(strName, "NoDocHandler", ((int)request.NoDocHandler).ToString());
                    this.AuditWorkflowEvent(WorkflowAuditEvent.CreatedActionTemplateSettings, strName, request.UserInfo, new string[] { "Action Type", "DocType", "Step Name" }, new string[] { "Step Execute", request.DocType, request.StepName }, null, null);
                }
                else
                {
                    // A duplicate name on create stores nothing and still returns "0";
                    // StepExecuteActionExists is the only signal.
                    response.StepExecuteActionExists = true;
                }

                response.ResultInfo.ResultCode = "0";
                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            }
            else
            {
                response.ResultInfo = aresult;
            }
        }
        catch (Exception exc)
        {
            DebugOut oDebug = new DebugOut();
            oDebug.LogError("WebflowSaveStepExecuteActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
            oDebug.LogError(" " + exc.Source, "Webflow");
            oDebug.LogError(" " + exc.StackTrace, "Webflow");
            oDebug.LogError("---------------------------------------------------------------------", "Webflow");

            // The exception path matches the other methods, so a malformed rule or prompt row
            // shows up here as "-5" with its message and stack trace.
            response.ResultInfo.ResultCode = "-5";
            response.ResultInfo.ResultDetail = exc.StackTrace;
            response.ResultInfo.ResultMessage = exc.Message;
        }

        return response;
    }
}
}

/*
 * Runs one named workflow action against a single document. It authenticates the caller and, if
 * the caller has pending edits, saves them first. It then finds the action rule on the current
 * step, checks the rule's conditions and runs the rule's definitions in ascending order. Document
 * state is carried in two places: the request object (field data, version ID, database ID) and one
 * shared set of tag replacement values. Actions that save, move or reload the document refresh
 * both, so later actions and tags see the new version. Actions generally add a name and result
 * pair that is audited when processing ends, and a failing action stops the chain and returns that
 * action's result code.
 */
#region "Usings"
using System;
using System.ServiceModel;
using System.Collections;
using System.Web;





using System.ServiceProcess;
using System.Security.Principal;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.IO.Pipes;
using System.Net.NetworkInformation;
using System.ServiceModel.Web;
using WebflowLib;
using System.Collections.Generic;
using System.Linq;


using DORLERIA.FortisBlue.Util;

#endregion
namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    #region "Data Methods"
    /// <summary>
    /// Returns ResultInfo.ResultCode "0" in two cases: every action ran, or the action's conditions
    /// were not met. Callers must read ConditionPassed to tell these apart. When a service call
    /// fails, its code, detail and message are copied into the response. An unexpected exception
    /// gives "-5" with the exception message and stack trace. DocIDUpdated carries the version ID
    /// after the initial save of pending edits, because that save returns a new version ID.
    /// </summary>
    public WebflowWebProcessDocumentActionJSONResponse WebflowWebProcessDocumentActionJSON(WebflowWebProcessDocumentActionJSONRequest request)
    {
        // Data Contracts
        //- 0 - Success
        //-5 - Unexpected Error

        #region "Process Variables"
        WebflowWebProcessDocumentActionJSONResponse WebflowWebProcessDocumentActionJSONResult = new WebflowWebProcessDocumentActionJSONResponse();
        // ResultInfo is created up front so each early return, each failed action and the catch
        // block can fill its fields directly.
        WebflowWebProcessDocumentActionJSONResult.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // Filled by IsFortisBlueUserAuthenticated through ref. It is read only when authentication
        // fails, where it is converted into the response's ResultInfo.
        DORLERIA.FortisBlue.DataContracts.ResultInfo FBUserAuth = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        // Only the Data Export action impersonates through this object. The catch and finally
        // blocks below test bImpersonating so that an impersonation left active by an exception is
        // undone before the method returns.
        ImpersonateUser ImpersonateMgr = new ImpersonateUser();
        int i = 0;

        // DocFieldData tracks the document's current field values, which feed the field tags and
        // the Database Lookup action. It starts as the caller's submitted values and is replaced
        // by the stored values after each successful save or reload.
        string[] DocFieldData = request.FieldData;
        // Group data is passed through FBFixFieldGroupData before any update sends it or any tag
        // exposes it. The same call is applied to each FieldGroupData that comes back from the
        // document service below.
        request.FieldGroupData = FBFixFieldGroupData(request.FieldGroupData);
        DORLERIA.FortisBlue.DataContracts.FieldGroupData[] DocFieldGroupData = request.FieldGroupData;
        // These two strings receive the condition messages from ActionConditionsPassed through
        // ref. They are copied into the response whether or not the conditions pass.
        string strErrorMessage = "";
        string strActionErrorMessage = "";
      
        // Settings supplies the user list for role tags and the per-action account, SQL and export
        // settings, each looked up by the rule's name.
        Settings objSettings = new Settings();       
        // lstActionName and lstActionResult are parallel lists: entry k of one labels entry k of
        // the other, and both go to AuditWorkflowEvent as arrays. Each Add to one must therefore
        // be matched by an Add to the other.
        List<string> lstActionName = new List<string>();
        List<string> lstActionResult = new List<string>();
		
		// The first two audit pairs identify the process and the step, for example ("Process
		// Name", request.ProcessName) and ("Step Name", the step's name), ahead of any action
		// entries.
		lstActionName.AddRange(new string[] { "Process Name" , "Step Name" });
        lstActionResult.AddRange(new string[] { request.ProcessName, request.StepToProcess.StepName });
        try
        {
            // When authentication fails, no document work is done and the converted FBUserAuth
            // result is returned.
            if (IsFortisBlueUserAuthenticated(request.UserInfo, ref FBUserAuth, true))
            {
                // Defaults to the incoming version ID. It is overwritten only if the caller's
                // pending edits are saved below.
                WebflowWebProcessDocumentActionJSONResult.DocIDUpdated = request.ID;

                #region "Document Update"
                DORLERIA.FortisBlue.DataContracts.Document objDocument = null; 

                // DocumentDirty means the caller has unsaved field edits. These are saved before
                // the action runs, so conditions, tags and actions work on the stored version.
                // When nothing is pending, the stored document is only read, to fill the document
                // tags.
                if (request.DocumentDirty)
                {
                    // Builds a single-document update from the caller's field and group data. The
                    // document type's field and group definitions are sent with it so the service
                    // can match the FieldData entries to fields.
                    DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest DocumentUpdateRequest = new DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest();
                    DocumentUpdateRequest.DatabaseID = new System.Guid(request.DatabaseID);
                    DocumentUpdateRequest.Document = new DORLERIA.FortisBlue.DataContracts.DocumentResults();
                    DocumentUpdateRequest.Document.Documents = new DORLERIA.FortisBlue.DataContracts.Document[1];
                    DocumentUpdateRequest.Document.Documents[0] = new DORLERIA.FortisBlue.DataContracts.Document();
                    DocumentUpdateRequest.Document.Documents[0].DocumentID = new System.Guid(request.DocumentID);
                    DocumentUpdateRequest.Document.Documents[0].FieldData = request.FieldData;
                    DocumentUpdateRequest.Document.Documents[0].FieldGroupData = request.FieldGroupData;
                    DocumentUpdateRequest.Document.Documents[0].ID = new System.Guid(request.ID);
                    DocumentUpdateRequest.Document.FieldGroups = request.DocTypeFieldGroups;
                    DocumentUpdateRequest.Document.Fields = request.DocTypeFields;
                    DocumentUpdateRequest.Document.TypeID = new System.Guid(request.DocTypeID);
                    DocumentUpdateRequest.UserInfo = request.UserInfo;
                    // The returned document carries the stored values and a version ID that can
                    // differ from request.ID, which is why the success branch copies the ID back.
                    DORLERIA.FortisBlue.DataContracts.DocumentUpdateResponse DocumentUpdateResponse = DocumentUpdateJSONProxy(DocumentUpdateRequest);

                    // On success, the request, the local field copies and the response all switch
                    // to the saved version. DocumentDirty is cleared because nothing is pending
                    // any more.
                    if (DocumentUpdateResponse.ResultInfo.ResultCode == "0")
                    {
                        request.OriginalFieldData = DocumentUpdateResponse.Document.Documents[0].FieldData;
                        request.FieldGroupData = FBFixFieldGroupData(DocumentUpdateResponse.Document.Documents[0].FieldGroupData);
                        DocFieldData = DocumentUpdateResponse.Document.Documents[0].FieldData;
                        DocFieldGroupData = FBFixFieldGroupData(DocumentUpdateResponse.Document.Documents[0].FieldGroupData);
                        // From here on request.ID names the saved version, so the condition check
                        // and every action address that version.
                        request.ID = DocumentUpdateResponse.Document.Documents[0].ID.ToString();
                        WebflowWebProcessDocumentActionJSONResult.DocIDUpdated = DocumentUpdateResponse.Document.Documents[0].ID.ToString();
                        request.DocumentDirty = false;
                        objDocument = DocumentUpdateResponse.Document.Documents[0];
                    }
                    else
                    {
                        // A failed save ends the call at once with the document service's own
                        // code, detail and message. No condition or action runs.
                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentUpdateResponse.ResultInfo.ResultCode;
                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentUpdateResponse.ResultInfo.ResultDetail;
                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentUpdateResponse.ResultInfo.ResultMessage;

                        return WebflowWebProcessDocumentActionJSONResult;
                    }

                }
                else
                {
                    // Go retreive the document for the tags
                    DORLERIA.FortisBlue.DataContracts.DocumentGetRequest DocumentGetRequest = new DORLERIA.FortisBlue.DataContracts.DocumentGetRequest();
                    // The document is fetched by version ID (request.ID), not by DocumentID, so
                    // the tags describe the exact version the caller submitted.
                    DocumentGetRequest.DatabaseID = new System.Guid(request.DatabaseID);
                    DocumentGetRequest.VersionID = new System.Guid(request.ID);
                    DocumentGetRequest.UserInfo = request.UserInfo;
                    DORLERIA.FortisBlue.DataContracts.DocumentGetResponse DocumentGetResponse = DocumentGetJSONProxy(DocumentGetRequest);

                    if (DocumentGetResponse.ResultInfo.ResultCode == "0")
                    {
                        // Only the first returned document is used. Its name, dates, description,
                        // page count and version feed the document tags below.
                        objDocument = DocumentGetResponse.Document.Documents[0];
                    }
                    else
                    {
                        // A failed read also ends the call with the service's result before any
                        // action runs.
                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentGetResponse.ResultInfo.ResultCode;
                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentGetResponse.ResultInfo.ResultDetail;
                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentGetResponse.ResultInfo.ResultMessage;

                        return WebflowWebProcessDocumentActionJSONResult;
                    }

                }
                #endregion

                #region "Action Condtions"
                // Stays null when no rule on the step has the requested name. That case is
                // reported as "-5" further down.
                ActionRule objActionRule = null;

                // Get the correct action rule
                for (i = 0; i <= request.StepToProcess.StepActionRules.Length - 1; i++)
                {
                    // Names are compared with C# string equality, which is ordinal and
                    // case-sensitive. If several rules share a name, the first one in the array
                    // wins.
                    if (request.StepToProcess.StepActionRules[i].RuleName == request.ActionNameToProcess)
                    {
                        objActionRule = request.StepToProcess.StepActionRules[i];
                        break;
                    }
                }

                #endregion

                if (objActionRule != null)
                {
                    // ConditionPassed starts false with empty messages. It is set true only after
                    // ActionConditionsPassed succeeds, and the outer catch uses it to decide
                    // whether to write an audit entry for an exception.
                    WebflowWebProcessDocumentActionJSONResult.ConditionPassed = false;
                    WebflowWebProcessDocumentActionJSONResult.ConditionResponseMessage = strErrorMessage;
                    WebflowWebProcessDocumentActionJSONResult.ConditionResponseMessageDetail = strActionErrorMessage;

                    // objTagValues is the single set of replacement values used by the condition
                    // check and by every ReplaceAllTags call in the actions. Actions that save,
                    // move or reload the document update its field and document sections, so later
                    // actions in the same call see current values.
                    TagReplacementValues objTagValues = new TagReplacementValues();

                    // Field tags pair the type's field and group definitions with the current
                    // values, so FieldData must stay index-aligned with DocTypeFields.
                    objTagValues.FieldTags.DocTypeFields = request.DocTypeFields;
                    objTagValues.FieldTags.FieldData = DocFieldData;
                    objTagValues.FieldTags.DocTypeFieldGroups = request.DocTypeFieldGroups;
                    objTagValues.FieldTags.FieldGroupData = DocFieldGroupData;

                    // The database name and ID come from the request. The name, dates,
                    // description, page count and version come from the stored document loaded or
                    // saved above.
                    objTagValues.DocumentTags.Database = request.DatabaseName;
                    objTagValues.DocumentTags.DatabaseID = request.DatabaseID;
                    objTagValues.DocumentTags.DateCreated = objDocument.DateCreated;
                    objTagValues.DocumentTags.DateModified = objDocument.DateModified;
                    objTagValues.DocumentTags.Description = objDocument.Description;
                    objTagValues.DocumentTags.DocumentType = request.DocTypeName;
                    objTagValues.DocumentTags.DocumentTypeID = request.DocTypeID;
                    objTagValues.DocumentTags.DocumentID = request.DocumentID;
                    objTagValues.DocumentTags.DocumentVersionID = request.ID;
                    objTagValues.DocumentTags.DocumentName = objDocument.Name;
                    objTagValues.DocumentTags.PageCount = objDocument.PageCount.ToString();
                    objTagValues.DocumentTags.Version = objDocument.Version;

                    // Runs after the document tags are filled and again after each action that
                    // changes them, so it always works from the current tag state.
                    PopulateURLTags(objTagValues);

                    // User tags come from the role assigned to the step being processed, including
                    // the out-of-office user and that user's email.
                    objTagValues.UserTags.User = request.StepToProcess.Role.User;
                    objTagValues.UserTags.UserEmail = request.StepToProcess.Role.UserEmail;
                    objTagValues.UserTags.OOTOUser = request.StepToProcess.Role.OutOfTheOfficeUser;
                    objTagValues.UserTags.OOTOUserEmail = request.StepToProcess.Role.OutOfTheOfficeUserEmail;
					
					// Roles are resolved from the caller's users and groups sorted by user ID.
					// FBConvertUserInfo adapts the request's UserInfo to the type that lookup
					// takes.
					objTagValues.RoleTags.Roles = getAllRoles(GetSortedBlueUsersAndGroups(FBConvertUserInfo(request.UserInfo), WebflowService.SortType.UserID), false);
                    // Every user setting returned is copied into a typed array. Each ArrayList
                    // element is cast to UserSettings, so an element of another type throws
                    // InvalidCastException, which the outer catch reports as "-5".
                    System.Collections.ArrayList alUserSettings = objSettings.GetAllUsers(false);
                    objTagValues.RoleTags.USSettings = new UserSettings[alUserSettings.Count];
                    objTagValues.RoleTags.CurrentRoleName = request.StepToProcess.Role.RoleName;
                    for (i = 0; i <= alUserSettings.Count - 1; i++)
                    {
                        objTagValues.RoleTags.USSettings[i] = (UserSettings)alUserSettings[i];
                    }

                    // Time, GUID and server values are captured once. Every action in this call
                    // therefore sees the same timestamp and the same generated GUID.
                    objTagValues.OtherTags.DateAndTime = System.DateTime.Now;
                    // One document is processed per call, so the count tag is fixed at "1".
                    objTagValues.OtherTags.DocumentCount = "1";
                    objTagValues.OtherTags.ServerName = System.Environment.MachineName;
                    objTagValues.OtherTags.ServerDomain = System.Environment.UserDomainName;
                    objTagValues.OtherTags.ProcessName = request.ProcessName;
                    objTagValues.OtherTags.ProcessDescription = request.ProcessDescription;
                    objTagValues.OtherTags.StepName = request.StepToProcess.StepName;
                    objTagValues.OtherTags.StepDescription = request.StepToProcess.StepDescription;
                    objTagValues.OtherTags.RoleName = request.StepToProcess.Role.RoleName;
                    objTagValues.OtherTags.RoleDescription = request.StepToProcess.Role.RoleDescription;
                    objTagValues.OtherTags.GUID = System.Guid.NewGuid().ToString();

                    // Conditions are evaluated against request.FieldData, the values as submitted
                    // by the caller, together with the tag values built above. The messages come
                    // back through the two ref strings.
                    if (ActionConditionsPassed(objActionRule, request.UserInfo, request.DocTypeFields, request.FieldData, ref strErrorMessage, ref strActionErrorMessage, objTagValues))
                    {
                        // From here on ConditionPassed is true. If an exception is thrown, the
                        // outer catch then adds an exception entry and writes the audit.
                        WebflowWebProcessDocumentActionJSONResult.ConditionPassed = true;
                        WebflowWebProcessDocumentActionJSONResult.ConditionResponseMessage = strErrorMessage;
                        WebflowWebProcessDocumentActionJSONResult.ConditionResponseMessageDetail = strActionErrorMessage;
						
                        #region "Action Processing"
                        // intCurrentOrder is the order number being searched for. fwError records
                        // that an action failed, so the audit can still be written before the
                        // failure is returned.
                        int intCurrentOrder = 0;
                        bool fwError = false;
                        // Each pass scans RuleDefinition for the entry whose Order equals
                        // intCurrentOrder, runs it, increments the order and restarts the scan at
                        // index 0. The loop ends when a full scan finds no entry for the current
                        // order. Example: orders ["1","0","2"] run index 1, then index 0, then
                        // index 2, then a scan for 3 finds nothing and the loop stops. With orders
                        // 0, 1, 3 only the first two run. When two entries share an order number,
                        // only the one at the lower index runs.
                        for (i = 0; i <= objActionRule.RuleDefinition.Length - 1; i++)
                        {
                            // Order is converted with Convert.ToInt32. A null Order counts as 0,
                            // and a non-numeric string throws FormatException, which the outer
                            // catch reports as "-5".
                            if (System.Convert.ToInt32(objActionRule.RuleDefinition[i].Order) == intCurrentOrder)
                            {
                                // Email Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Email")
                                {
                                    #region "Email"
                                    // SendEmail receives the email definition, the database and
                                    // version IDs, the tag values and the caller's UserInfo. Its
                                    // ResultInfo decides success, and a non-"0" code is copied
                                    // into the response and stops the chain.
                                    DORLERIA.FortisBlue.DataContracts.ResultInfo objResults = SendEmail(objActionRule.RuleDefinition[i].EmailDefinition, request.DatabaseID, request.ID, objTagValues, request.UserInfo);

                                    if (objResults.ResultCode != "0")
                                    {
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = objResults.ResultCode;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = objResults.ResultDetail;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = objResults.ResultMessage;
										lstActionName.Add("Email Send Action Name");
										// A failure entry keeps the action's label and records the
										// rule name followed by " - Failed: " and the message, for
										// example "Notify - Failed: <message>". The other actions
										// use the same pattern.
										lstActionResult.Add(objActionRule.RuleDefinition[i].EmailDefinition.EmailRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
										// The break leaves the RuleDefinition loop, so no
										// later-ordered action runs. fwError then makes the method
										// return after the audit is written.
										fwError = true;
                                        break;
                                    }
									else
									{                                       
									    lstActionName.Add("Email Send Action Name");
                                		lstActionResult.Add(objActionRule.RuleDefinition[i].EmailDefinition.EmailRuleName);										
									}	
                                    #endregion
                                }

                                // Field Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Field")
                                {
                                    #region "Field Processing"
                                    // Update any tags in Field Group Values
                                    if (objActionRule.RuleDefinition[i].FieldDefinition.FieldGroupValues != null)
                                    {
                                        // Tag replacement is written back into the rule's own
                                        // FieldGroupValues arrays, which belong to
                                        // request.StepToProcess. The replaced text therefore stays
                                        // in place for the rest of this call.
                                        for (int t = 0; t < objActionRule.RuleDefinition[i].FieldDefinition.FieldGroupValues.Length; t++)
                                        {
                                            for (int n = 0; n < objActionRule.RuleDefinition[i].FieldDefinition.FieldGroupValues[t].Length; n++)
                                                objActionRule.RuleDefinition[i].FieldDefinition.FieldGroupValues[t][n] = ReplaceAllTags(objActionRule.RuleDefinition[i].FieldDefinition.FieldGroupValues[t][n], objTagValues, false, true, false);
                                        }
                                    }

                                    // strFields starts from request.FieldData: either the caller's
                                    // values or the values left by an earlier Field action in this
                                    // call. BuildOutputArray writes the tag-replaced Value into it
                                    // by ref, guided by the field definition, the type's fields
                                    // and groups, and the group data.
                                    string[] strFields = request.FieldData;
                                    BuildOutputArray(objActionRule.RuleDefinition[i].FieldDefinition, request.DocTypeFields, ref strFields, ReplaceAllTags(objActionRule.RuleDefinition[i].FieldDefinition.Value, objTagValues, false, true, false), request.DocTypeFieldGroups, request.FieldGroupData);
                                    // request.FieldData is replaced so that the update below sends
                                    // it and a later Field action builds on this action's output.
                                    request.FieldData = strFields;

                                    // The update is built like the initial save, with the same
                                    // document and version IDs and type definitions, but with the
                                    // modified field data.
                                    DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest DocumentUpdateRequest = new DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest();
                                    DORLERIA.FortisBlue.DataContracts.DocumentUpdateResponse DocumentUpdateResponse = new DORLERIA.FortisBlue.DataContracts.DocumentUpdateResponse();
                                    DocumentUpdateRequest.DatabaseID = new System.Guid(request.DatabaseID);
                                    DocumentUpdateRequest.Document = new DORLERIA.FortisBlue.DataContracts.DocumentResults();
                                    DocumentUpdateRequest.Document.Documents = new DORLERIA.FortisBlue.DataContracts.Document[1];
                                    DocumentUpdateRequest.Document.Documents[0] = new DORLERIA.FortisBlue.DataContracts.Document();
                                    DocumentUpdateRequest.Document.Documents[0].DocumentID = new System.Guid(request.DocumentID);
                                    DocumentUpdateRequest.Document.Documents[0].FieldData = request.FieldData;
                                    DocumentUpdateRequest.Document.Documents[0].FieldGroupData = request.FieldGroupData;
                                    DocumentUpdateRequest.Document.Documents[0].ID = new System.Guid(request.ID);
                                    DocumentUpdateRequest.Document.FieldGroups = request.DocTypeFieldGroups;
                                    DocumentUpdateRequest.Document.Fields = request.DocTypeFields;
                                    DocumentUpdateRequest.Document.TypeID = new System.Guid(request.DocTypeID);
                                    DocumentUpdateRequest.UserInfo = request.UserInfo;
                                    DocumentUpdateResponse = DocumentUpdateJSONProxy(DocumentUpdateRequest);

                                    // On success the saved version becomes current. request.ID and
                                    // the version tag take the returned ID, the field tags take
                                    // the stored values and the modified date is refreshed, so
                                    // later actions act on and describe the new version.
                                    if (DocumentUpdateResponse.ResultInfo.ResultCode == "0")
                                    {
                                        request.OriginalFieldData = DocumentUpdateResponse.Document.Documents[0].FieldData;
                                        request.FieldGroupData = FBFixFieldGroupData(DocumentUpdateResponse.Document.Documents[0].FieldGroupData);
                                        DocFieldData = DocumentUpdateResponse.Document.Documents[0].FieldData;
                                        request.ID = DocumentUpdateResponse.Document.Documents[0].ID.ToString();
                                        objTagValues.FieldTags.FieldData = DocFieldData;
                                        objTagValues.DocumentTags.DocumentVersionID = DocumentUpdateResponse.Document.Documents[0].ID.ToString();
                                        objTagValues.DocumentTags.DateModified = DocumentUpdateResponse.Document.Documents[0].DateModified;

                                        // Runs again because the version ID, modified date and
                                        // field tags have just changed.
                                        PopulateURLTags(objTagValues);
                                        
										lstActionName.Add("Field Set Action Name");
                                		lstActionResult.Add(objActionRule.RuleDefinition[i].FieldDefinition.FieldRuleName);
                                    }
                                    else
                                    {
                                        // A failed save copies the service result and stops the
                                        // chain after the audit is written.
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentUpdateResponse.ResultInfo.ResultCode;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentUpdateResponse.ResultInfo.ResultDetail;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentUpdateResponse.ResultInfo.ResultMessage;
										lstActionName.Add("Field Set Action Name");
										lstActionResult.Add(objActionRule.RuleDefinition[i].FieldDefinition.FieldRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
										fwError = true;
                                        break;
                                    }
                                    #endregion
                                }

                                // Document Move Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Document Move")
                                {
                                    #region "Document Move"
                                    // Build folder tree if it doesn't exist
                                    System.Guid NewFolderId = new System.Guid(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleStartFolderID);
                                    // With no additional path configured, the folder walk is
                                    // skipped and NewFolderId stays at the rule's start folder, so
                                    // the document moves straight into that folder.
                                    if (objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleAdditionalFolderPath.Length > 0)
                                    {
                                        // The tag-replaced path has leading and trailing
                                        // backslashes trimmed before it is split. For example,
                                        // "\Invoices\North\" becomes the segments "Invoices" and
                                        // "North".
                                        String realtivePath = ReplaceAllTags(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleAdditionalFolderPath, objTagValues, true, true, false).TrimEnd(new char[] { '\\' }).TrimStart(new char[] { '\\' });
                                        String[] arrFolders = realtivePath.Split(new char[] { '\\' });

                                        DORLERIA.FortisBlue.DataContracts.FolderGetListRequest FolderGetListRequest = new DORLERIA.FortisBlue.DataContracts.FolderGetListRequest();
                                        // Folders are listed in the rule's target database
                                        // starting from the start folder. This lets the walk run
                                        // in the database the document is moving to.
                                        FolderGetListRequest.DatabaseId = new System.Guid(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleNewDatabaseID);
                                        FolderGetListRequest.FolderId = NewFolderId;
                                        FolderGetListRequest.UserInfo = request.UserInfo;
                                        DORLERIA.FortisBlue.DataContracts.FolderGetListRespond FolderGetListResponse = FolderGetListJSONProxy(FolderGetListRequest);
                                        if (FolderGetListResponse.ResultInfo.ResultCode == "0")
                                        {
                                            // Folders[0] is the starting node of the walk. Its ID
                                            // is the parent for any new folder, and its Folders
                                            // list is searched for the first segment.
                                            DORLERIA.FortisBlue.DataContracts.Folder objFolder = FolderGetListResponse.Folders[0];
                                            // Each segment descends one level. A child with a
                                            // matching name is reused; otherwise a folder is
                                            // created under the current one. For example, segments
                                            // "Invoices" and "North" end at North under Invoices
                                            // under the start folder.
                                            for (int intFolder = 0; intFolder < arrFolders.Length; intFolder++)
                                            {
                                                bool folderFound = false;
                                                if (objFolder.Folders != null)
                                                {
                                                    foreach (DORLERIA.FortisBlue.DataContracts.Folder folder in objFolder.Folders)
                                                    {
                                                        // The ToLower comparison makes "invoices" reuse an
                                                        // existing "Invoices" folder instead of creating a
                                                        // sibling.
                                                        if (folder.Name.ToLower() == arrFolders[intFolder].ToLower())
                                                        {
                                                            folderFound = true;
                                                            objFolder = folder;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (folderFound == false)
                                                {
                                                    // A new folder is created under the current folder
                                                    // with an empty description. It takes the parent's
                                                    // security policy and has its storage location
                                                    // marked as inherited.
                                                    DORLERIA.FortisBlue.DataContracts.FolderCreateRequest FolderCreateRequest = new DORLERIA.FortisBlue.DataContracts.FolderCreateRequest();
                                                    FolderCreateRequest.DatabaseID = new System.Guid(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleNewDatabaseID);
                                                    FolderCreateRequest.ParentFolderID = objFolder.ID;
                                                    FolderCreateRequest.FolderInfo = new DORLERIA.FortisBlue.DataContracts.Folder();
                                                    FolderCreateRequest.FolderInfo.Name = arrFolders[intFolder];
                                                    FolderCreateRequest.FolderInfo.Description = "";
                                                    FolderCreateRequest.FolderInfo.SecurityPolicyID = objFolder.SecurityPolicyID;
                                                    FolderCreateRequest.FolderInfo.StorageLocationIsInherited = true;
                                                    FolderCreateRequest.UserInfo = request.UserInfo;
                                                    DORLERIA.FortisBlue.DataContracts.FolderCreateResponse FolderCreateResponse = FolderCreateJSONProxy(FolderCreateRequest);
                                                    if (FolderCreateResponse.ResultInfo.ResultCode != "0")
                                                    {
                                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = FolderCreateResponse.ResultInfo.ResultCode;
                                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = FolderCreateResponse.ResultInfo.ResultDetail;
                                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = FolderCreateResponse.ResultInfo.ResultMessage;
                                                        lstActionName.Add("Document Move Action Name");
										                lstActionResult.Add(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                                        fwError = true;
                                                        // This break leaves only the segment loop. The
                                                        // fwError check after the loop turns it into a break
                                                        // out of the action loop.
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // The created folder becomes the current node for
                                                        // the next segment. Because of the null check on
                                                        // Folders above, any deeper segments are created
                                                        // beneath it.
                                                        objFolder = FolderCreateResponse.FolderInfo;
                                                    }
                                                }
                                                // NewFolderId follows the walk, so the move below
                                                // targets the last segment's folder.
                                                NewFolderId = objFolder.ID;
                                            }
                                            // Carries a folder creation failure out of the
                                            // RuleDefinition loop. Without it, the move would
                                            // still run into a partly built path.
                                            if (fwError) break;
                                        }
                                        else
                                        {
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = FolderGetListResponse.ResultInfo.ResultCode;
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = FolderGetListResponse.ResultInfo.ResultDetail;
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = FolderGetListResponse.ResultInfo.ResultMessage;
                                            lstActionName.Add("Document Move Action Name");
										    lstActionResult.Add(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);

                                            fwError = true;
                                            break;
                                        }
                                    }

                                    // Now move the document
                                    DORLERIA.FortisBlue.DataContracts.DocumentMoveRequest DocumentMoveRequest = new DORLERIA.FortisBlue.DataContracts.DocumentMoveRequest();
                                    // The move sends the current version from its current database
                                    // to the resolved folder in the rule's target database, which
                                    // may be the same database.
                                    DocumentMoveRequest.DatabaseID = new System.Guid(request.DatabaseID);
                                    DocumentMoveRequest.VersionIDs = new System.Guid[] { new System.Guid(request.ID) };
                                    DocumentMoveRequest.NewDatabaseID = new System.Guid(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleNewDatabaseID);
                                    DocumentMoveRequest.NewParentFolderID = NewFolderId;
                                    DocumentMoveRequest.UserInfo = request.UserInfo;
                                    DORLERIA.FortisBlue.DataContracts.DocumentMoveResponse DocumentMoveResponse = DocumentMoveJSONProxy(DocumentMoveRequest);
                                    if (DocumentMoveResponse.ResultInfo.ResultCode == "0")
                                    {
                                        // request.DatabaseID switches to the target database only
                                        // when it differs. Later actions and the reload below then
                                        // address the document where it now is, and the database
                                        // name is looked up for the Database tag.
                                        if (request.DatabaseID != DocumentMoveRequest.NewDatabaseID.ToString())
                                        {
                                            // Grab the database name if we changed databases
                                            request.DatabaseID = DocumentMoveRequest.NewDatabaseID.ToString();
                                            DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest DatabaseGetListRequest = new DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest();
                                            DatabaseGetListRequest.UserInfo = request.UserInfo;

                                            DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond DatabaseGetListRespond = DatabaseGetListJSONProxy(DatabaseGetListRequest);
                                            if (DatabaseGetListRespond.ResultInfo.ResultCode == "0")
                                            {
                                                // If no listed database matches, the Database tag
                                                // keeps the old name while the DatabaseID tag takes
                                                // the new ID.
                                                for (int j = 0; j < DatabaseGetListRespond.Databases.Length; j++)
                                                {
                                                    if (DocumentMoveRequest.NewDatabaseID == DatabaseGetListRespond.Databases[j].ID)
                                                    {
                                                        objTagValues.DocumentTags.Database = DatabaseGetListRespond.Databases[j].Name;
                                                        break;
                                                    }
                                                }
                                                // The DatabaseID tag is updated whenever the list
                                                // call succeeds, whether or not a name matched.
                                                objTagValues.DocumentTags.DatabaseID = DocumentMoveRequest.NewDatabaseID.ToString();
                                            }
                                            else
                                            {
                                                // The move has already succeeded at this point, but
                                                // a failure to list databases is still reported as a
                                                // failed move and stops the chain.
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DatabaseGetListRespond.ResultInfo.ResultCode;
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DatabaseGetListRespond.ResultInfo.ResultDetail;
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DatabaseGetListRespond.ResultInfo.ResultMessage;
                                                lstActionName.Add("Document Move Action Name");
										        lstActionResult.Add(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                                fwError = true;
                                                break;
                                            }
                                        }

                                        // Update Document Tags
                                        DORLERIA.FortisBlue.DataContracts.DocumentGetRequest DocumentGetRequest = new DORLERIA.FortisBlue.DataContracts.DocumentGetRequest();
                                        // The moved document is read again from the target
                                        // database by the same version ID. This refreshes the
                                        // field data, group data and modified date before later
                                        // actions use the tags.
                                        DocumentGetRequest.DatabaseID = DocumentMoveRequest.NewDatabaseID;
                                        DocumentGetRequest.VersionID = new System.Guid(request.ID);
                                        DocumentGetRequest.UserInfo = request.UserInfo;
                                        DORLERIA.FortisBlue.DataContracts.DocumentGetResponse DocumentGetResponse = DocumentGetJSONProxy(DocumentGetRequest);
                                        if (DocumentGetResponse.ResultInfo.ResultCode == "0")
                                        {
                                            request.OriginalFieldData = DocumentGetResponse.Document.Documents[0].FieldData;
                                            request.FieldGroupData = FBFixFieldGroupData(DocumentGetResponse.Document.Documents[0].FieldGroupData);
                                            DocFieldData = DocumentGetResponse.Document.Documents[0].FieldData;                                            
                                            objTagValues.FieldTags.FieldData = DocFieldData;
                                            // Runs again because the field data and modified date
                                            // tags now come from the moved document.
                                            objTagValues.DocumentTags.DateModified = DocumentGetResponse.Document.Documents[0].DateModified;
                                            PopulateURLTags(objTagValues);

											lstActionName.Add("Document Move Action Name");
                                			lstActionResult.Add(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleName);
                                        }
                                        else
                                        {
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentGetResponse.ResultInfo.ResultCode;
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentGetResponse.ResultInfo.ResultDetail;
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentGetResponse.ResultInfo.ResultMessage;
                                            lstActionName.Add("Document Move Action Name");
										    lstActionResult.Add(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                            fwError = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // A failed move copies the service result and stops the
                                        // chain.
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentMoveResponse.ResultInfo.ResultCode;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentMoveResponse.ResultInfo.ResultDetail;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentMoveResponse.ResultInfo.ResultMessage;
                                        lstActionName.Add("Document Move Action Name");
										lstActionResult.Add(objActionRule.RuleDefinition[i].FolderDefinition.FolderRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                        fwError = true;
                                        break;
                                    }
                                    #endregion
                                }

                                // Program Execute Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Program Execute")
                                {
                                    #region "Program Execute"
                                    // ExternalProcess is set up field by field from the program
                                    // rule and the named program settings, then started.
                                    ExternalProcess p = new ExternalProcess();

                                    // The tag-replaced program path must name an existing file.
                                    // Otherwise the action fails with "-5", and the resolved path
                                    // is appended to the detail text.
                                    String FileName = ReplaceAllTags(objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRulePath, objTagValues, true, true, false);
                                    if (System.IO.File.Exists(FileName))
                                    {
                                        // A path containing a space is wrapped in double quotes.
                                        // For example, C:\Tools\my tool.exe becomes "C:\Tools\my
                                        // tool.exe".
                                        if (FileName.Contains(' ')) FileName = "\"" + FileName + "\"";
                                        p.strFileName = FileName;
                                        p.strArguments = ReplaceAllTags(objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRuleArguments, objTagValues, true, true, false);
                                        // The process runs with bUseCredentials set, no shell
                                        // execute and a hidden window, using the account from the
                                        // program settings.
                                        p.bUseCredentials = true;

                                        p.bUseShellExecute = false;
                                        p.bHideWindow = true;
                                    
                                        // Account settings are looked up by the rule's program
                                        // name. A "Local" account type clears the domain; any
                                        // other type uses the configured domain.
                                        ProgramActionSettings ProgramAction = objSettings.GetProgramAction(objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRuleName);

                                        if (ProgramAction.strAccountType == "Local")
                                        {
                                            p.strDomain = "";
                                        }
                                        else
                                        {
                                            p.strDomain = ProgramAction.strAccountDomain;
                                        }
                                      
                                        p.strUserName = ProgramAction.strAccountUser;
                                        p.strPassword = ProgramAction.strAccountPass;

                                        // Wait settings apply only when ProgramRuleWaitForExit is
                                        // exactly "true", compared case-sensitively. A non-empty
                                        // timeout is parsed with Convert.ToInt32 and the kill flag
                                        // with Convert.ToBoolean; malformed text throws into the
                                        // outer catch. An empty timeout sets -1 with no kill. When
                                        // the flag is not "true", iWaitTime and bKillAfterWait are
                                        // not set here.
                                        if (objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRuleWaitForExit == "true")
                                        {
                                            if (objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRuleWaitForExitTimeout.Length > 0)
                                            {
                                                p.iWaitTime = System.Convert.ToInt32(objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRuleWaitForExitTimeout);
                                                p.bKillAfterWait = System.Convert.ToBoolean(objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRuleKillAfterWait);
                                            }
                                            else
                                            {
                                                p.iWaitTime = -1;
                                                p.bKillAfterWait = false;
                                            }
                                        }

                                        // Success is recorded once Start returns. No exit code is
                                        // examined here.
                                        p.Start();
										lstActionName.Add("Program Execute Action Name");
                                		lstActionResult.Add(objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRuleName);
                                    }
                                    else
                                    {
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
                                        // The resolved path is appended to the resource detail
                                        // text so the missing file can be identified.
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcNotFindProgDetail") + FileName;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcNotFindProgMsg");
                                        lstActionName.Add("Program Execute Action Name");
										lstActionResult.Add(objActionRule.RuleDefinition[i].ProgramDefinition.ProgramRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                        fwError = true;
                                        break;
                                    }
                                    #endregion
                                }

                                // Script Execute Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Script Execute")
                                {
                                    #region "Script Execute"
                                    // Scripts run through wscript.exe, so the script path goes
                                    // into the argument string rather than the file name.
                                    ExternalProcess p = new ExternalProcess();
                                    p.strFileName = "wscript.exe";

                                    String FileName = ReplaceAllTags(objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleScriptFileName, objTagValues, true, true, false);
                                    if (System.IO.File.Exists(FileName))
                                    {
                                        if (FileName.Contains(' ')) FileName = "\"" + FileName + "\"";
                                        // The argument string is the script path (quoted if it
                                        // contains a space), then //B, then the tag-replaced
                                        // parameters if any. For example: "C:\Scripts\my job.vbs"
                                        // //B 42.
                                        FileName = FileName + " //B"; // Batch mode, no errors.
                                        String strArgs = ReplaceAllTags(objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleScriptParameters, objTagValues, true, true, false);
                                        if (strArgs.Length > 0) FileName = FileName + " " + strArgs;
                                        p.strArguments = FileName;
                                        p.bUseCredentials = true;

                                        p.bUseShellExecute = false;
                                        p.bHideWindow = true;                                       

                                        // Account and domain handling follows the program action,
                                        // but the values come from the script settings named by
                                        // the rule.
                                        ScriptActionSettings ScriptAction = objSettings.GetScriptAction(objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleName);

                                        if (ScriptAction.strAccountType == "Local")
                                        {
                                            p.strDomain = "";
                                        }
                                        else
                                        {
                                            p.strDomain = ScriptAction.strAccountDomain;
                                        }
                                      
                                        p.strUserName = ScriptAction.strAccountUser;
                                        p.strPassword = ScriptAction.strAccountPass;

                                        // Uses the same exact "true" test, timeout parsing and -1
                                        // default as the program action.
                                        if (objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleWaitForExit == "true")
                                        {
                                            if (objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleWaitForExitTimeout.Length > 0)
                                            {
                                                p.iWaitTime = System.Convert.ToInt32(objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleWaitForExitTimeout);
                                                p.bKillAfterWait = System.Convert.ToBoolean(objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleKillAfterWait);
                                            }
                                            else
                                            {
                                                p.iWaitTime = -1;
                                                p.bKillAfterWait = false;
                                            }
                                        }

                                        p.Start();
										lstActionName.Add("Script Execute Action Name");
                                		lstActionResult.Add(objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleName);
                                    }
                                    else
                                    {
                                        // A missing script file fails with "-5", using the
                                        // script-specific resource texts and the resolved path.
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcNotFindScriptDetail") + FileName;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcNotFindScriptMsg");
                                    	lstActionName.Add("Script Execute Action Name");
										lstActionResult.Add(objActionRule.RuleDefinition[i].ScriptDefinition.ScriptRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                        fwError = true;
                                        break;
                                    }
                                    #endregion
                                }

                                // Step Execute processing. Nothing, just a place holder

                                // SQL Command Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "SQL Command")
                                {
                                    #region "SQL Command"
                                    // The SQL request is built from the named SQL command
                                    // settings. Tags are replaced in the server, database, user,
                                    // password, custom connection string and statement, so each
                                    // can depend on document values.
                                    WebflowSQLServerCommandJSONRequest WebflowSQLServerCommandJSONRequest = new WebflowSQLServerCommandJSONRequest();
                                    SQLCommandActionSettings SQLCommandAction = objSettings.GetSQLCommandAction(objActionRule.RuleDefinition[i].SQLDefinition.SQLRuleName);

                                    WebflowSQLServerCommandJSONRequest.AuthType = SQLCommandAction.strSQLAuthType;
                                    WebflowSQLServerCommandJSONRequest.Server = ReplaceAllTags(SQLCommandAction.strSQLServer, objTagValues, true, true, false);                                    
                                    WebflowSQLServerCommandJSONRequest.Database = ReplaceAllTags(SQLCommandAction.strSQLDatabase, objTagValues, true, true, false);                                    
                                    WebflowSQLServerCommandJSONRequest.User = ReplaceAllTags(SQLCommandAction.strSQLUser, objTagValues, true, true, false);                                    
                                    WebflowSQLServerCommandJSONRequest.Password = ReplaceAllTags(SQLCommandAction.strSQLPassword, objTagValues, true, true, false);                                                                        
                                    WebflowSQLServerCommandJSONRequest.CustomConnectionString = ReplaceAllTags(SQLCommandAction.strSQLCustomConnectionString, objTagValues, true, true, false);                                    
                                    WebflowSQLServerCommandJSONRequest.CommandStatement = ReplaceAllTags(SQLCommandAction.strSQLStatement, objTagValues, true, true, false);                                    
                                    WebflowSQLServerCommandJSONRequest.UserInfo = request.UserInfo;
                                    // SettingsName is left empty; the connection values are filled
                                    // in directly above.
                                    WebflowSQLServerCommandJSONRequest.SettingsName = "";

                                    // WebflowSQLServerCommandJSON runs the statement, and its
                                    // result code decides success or failure of this action.
                                    WebflowSQLServerCommandJSONResponse WebflowSQLServerCommandJSONResponse = WebflowSQLServerCommandJSON(WebflowSQLServerCommandJSONRequest);
                                    if (WebflowSQLServerCommandJSONResponse.ResultInfo.ResultCode != "0")
                                    {
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = WebflowSQLServerCommandJSONResponse.ResultInfo.ResultCode;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = WebflowSQLServerCommandJSONResponse.ResultInfo.ResultDetail;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = WebflowSQLServerCommandJSONResponse.ResultInfo.ResultMessage;
                                        lstActionName.Add("SQL Command Action Name");
										lstActionResult.Add(objActionRule.RuleDefinition[i].SQLDefinition.SQLRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                        fwError = true;
                                        break;
                                    }
									else
									{                                        
									    lstActionName.Add("SQL Command Action Name");
                                		lstActionResult.Add(objActionRule.RuleDefinition[i].SQLDefinition.SQLRuleName);
									}
									#endregion
                                }

                                // Document Delete Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Document Delete")
                                {
                                    #region "Document Delete"
                                    // The delete targets request.DocumentID in the current
                                    // request.DatabaseID, which an earlier move may have changed.
                                    // Later-ordered actions still run after a successful delete.
                                    DORLERIA.FortisBlue.DataContracts.DocumentDeleteRequest DocumentDeleteRequest = new DORLERIA.FortisBlue.DataContracts.DocumentDeleteRequest();
                                    DocumentDeleteRequest.DocumentDeleteList = new DORLERIA.FortisBlue.DataContracts.DocumentDeleteList[1];
                                    DocumentDeleteRequest.DocumentDeleteList[0] = new DORLERIA.FortisBlue.DataContracts.DocumentDeleteList();
                                    DocumentDeleteRequest.DocumentDeleteList[0].DatabaseID = new System.Guid(request.DatabaseID);
                                    DocumentDeleteRequest.DocumentDeleteList[0].DocumentID = new System.Guid(request.DocumentID);
                                    DocumentDeleteRequest.UserInfo = request.UserInfo;
                                    DORLERIA.FortisBlue.DataContracts.DocumentDeleteResponse DocumentDeleteResponse = DocumentDeleteJSONProxy(DocumentDeleteRequest);
                                    if (DocumentDeleteResponse.ResultInfo.ResultCode != "0")
                                    {
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentDeleteResponse.ResultInfo.ResultCode;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentDeleteResponse.ResultInfo.ResultDetail;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentDeleteResponse.ResultInfo.ResultMessage;
                                        lstActionName.Add( "Document Delete Action Name");
										lstActionResult.Add( objActionRule.RuleDefinition[i].DeleteDefinition.DocumentDeleteRuleName +" - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                        fwError = true;
                                        break;
                                    }
									else
									{                                        
									    lstActionName.Add( "Document Delete Action Name");
                                		lstActionResult.Add( objActionRule.RuleDefinition[i].DeleteDefinition.DocumentDeleteRuleName);
									}
                                    #endregion
                                }
                                // Document Export Processing
                               if (objActionRule.RuleDefinition[i].RuleType == "Data Export")
                                {
                                    #region "Data Export"

									// mutexMarshalDDExport is held for the whole export and
									// released in the finally block, including when the catch
									// breaks out of the action loop. Exports that share this mutex
									// therefore write files one at a time.
									mutexMarshalDDExport.WaitOne();
									DebugOut m_debugOut = new DebugOut();
									try
									{
										string strImpersonateDomain = "";
										string strDDExportDomain = "";
										ArrayList DataExportArrayList = new ArrayList();
										
										StreamReader dataRead;
										FileStream dataFileStream = null;
										StreamWriter sw = null;
										string strDataDocFileName = "";
									   
										string strDocExportFilesCreated = "";
										// Cache the Machine Name or other Account Domain
										DataExportActionSettings DataExportAction = objSettings.GetDataExportAction(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleName);

										if (DataExportAction.strAccountType == "Local")
										{
											strDDExportDomain = System.Environment.MachineName;
										}
										else
										{
											strDDExportDomain = DataExportAction.strAccountDomain;
										}
											
										// Impersonation for the Data Export
										bool bMinimumAuthComplete = false;
										bool bIsAdmin = false;
										string strErrorMessage2 = "";
										string strImpersonateErrorMessageDetail = "";

										// Neither a failed impersonation nor a failed permission
										// check stops the export; both are only logged. On failure
										// the ref strImpersonateDomain holds the text that is
										// logged as the Windows error.
										if (ImpersonateMgr.impersonateValidUser(DataExportAction.strAccountUser, strDDExportDomain, DataExportAction.strAccountPass, ref strImpersonateDomain, ref bMinimumAuthComplete, ref bIsAdmin))
										{
											// MinimumPermissionsCheck with AuthenticationLevel.ANY
											// judges the account using the bMinimumAuthComplete
											// and bIsAdmin flags returned by impersonateValidUser.
											if (!MinimumPermissionsCheck(AuthenticationLevel.ANY, bMinimumAuthComplete, bIsAdmin, ref strErrorMessage2, ref strImpersonateErrorMessageDetail))
											{
												m_debugOut.LogError(" Impersonation Permission Level.  User:" + DataExportAction.strAccountUser, "Webflow");
												m_debugOut.LogError(" Error Message: " + strErrorMessage2, "Webflow");
												m_debugOut.LogError(" Error Detail: " + strImpersonateErrorMessageDetail, "Webflow");
											}
										}
										else
										{
											m_debugOut.LogError(" Impersonation Failed.  User:" + DataExportAction.strAccountUser, "Webflow");
											m_debugOut.LogError(" Windows Error: " + strImpersonateDomain, "Webflow");
										}
												
										// Both stay empty and false when no data file path is
										// configured. In that case only document export, if
										// enabled, runs.
										string strDataFileName = "";
										bool bWriteExportDataDocFileHeaders = false;
											
										// Create the Data or Document Export Name
										if (!String.IsNullOrEmpty(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleDataFilePath))
										{
											string strDataFilePath = ReplaceAllTags(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleDataFilePath, objTagValues, true, true, false);
				
											// The folder path is made to end with a backslash so
											// the file name can be appended directly.
											if (!strDataFilePath.EndsWith("\\"))
												strDataFilePath = strDataFilePath + "\\";

											// Directory.CreateDirectory also creates any missing
											// intermediate folders.
											if (Directory.Exists(strDataFilePath) == false)
											{
												Directory.CreateDirectory(strDataFilePath);
											}
					
											strDataFileName = ReplaceAllTags(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleDataFileName, objTagValues, true, true, false);
											strDataFileName = ReplaceInvalidFileCharacters(strDataFileName);
											// The name is tag-replaced and cleaned by
											// ReplaceInvalidFileCharacters. If it is then empty or
											// starts with a dot, it is prefixed with a
											// yyyyMMddHHmmss local timestamp, so ".csv" becomes a
											// 14-digit timestamp followed by ".csv".
											if (strDataFileName.Length == 0 || strDataFileName.StartsWith(".") == true)
											{
												DateTime dtNow3 = DateTime.Now;
												strDataFileName = dtNow3.ToString("yyyyMMddHHmmss") + strDataFileName;
											}

											// Check if File exists to Read in First
											bWriteExportDataDocFileHeaders = false;
											// Headers are needed only for a new file; an existing
											// XML file already has its declaration and <Data>
											// wrapper.
											if (!File.Exists(strDataFilePath + strDataFileName))
											{
												bWriteExportDataDocFileHeaders = true;
											}
												
											// If Doc Mgmt XML file we need to read the file first and remove the Closing Tags</Data> 
											if (bWriteExportDataDocFileHeaders == false && strDataFileName.ToLower().EndsWith("xml"))
											{
												// For an existing XML file, every line is loaded
												// into DataExportArrayList. The new entries are
												// later inserted before its last line, the closing
												// </Data>, and the whole file is written back.
												dataRead = new StreamReader(new FileStream(strDataFilePath + strDataFileName, FileMode.Open, FileAccess.Read, FileShare.Read));
														
												string strTagExpLine = "";
												while ((strTagExpLine = dataRead.ReadLine()) != null)
												{
													DataExportArrayList.Add(strTagExpLine);
												}
												dataRead.Close();
											}

											// Get our File Mod and Create the File Handle
											switch (objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleDataFileMode)
											{
												// Create mode always starts the file over: an
												// existing file is truncated, a missing one is made
												// with CreateNew, and headers are forced on. The
												// lines loaded from an existing XML file are then
												// not reused.
												case "Create":
													if (bWriteExportDataDocFileHeaders == false)
													{
														// Truncate the existing file
														dataFileStream = new FileStream(strDataFilePath + strDataFileName, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);
													}
													else
													{
														// CreateNew throws IOException if the file appears
														// between the existence check and this call. The
														// catch below reports that as a failed export.
														dataFileStream = new FileStream(strDataFilePath + strDataFileName, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite);
													}
													bWriteExportDataDocFileHeaders = true;
													break;
												// Append uses FileMode.Append for a new file or any
												// non-XML file. An existing XML file is truncated
												// instead, because its lines were loaded above and
												// are written back with the new entries inserted.
												case "Append":
													if (bWriteExportDataDocFileHeaders == true || strDataFileName.ToLower().EndsWith("xml") == false)
													{
														dataFileStream = new FileStream(strDataFilePath + strDataFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
													}
													else
													{
														dataFileStream = new FileStream(strDataFilePath + strDataFileName, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);
													}
													break;
												// Any other mode leaves dataFileStream null. The
												// StreamWriter constructor below then throws
												// ArgumentNullException, and the export fails
												// through the catch.
												default:
													break;
											}

											// Use a File Stream for the File Write.  Streamwriter won't write to a locked file
											sw = new StreamWriter(dataFileStream);
										}
											
										// Document export runs only when the flag is non-empty and
										// Convert.ToBoolean reads it as true. Text other than
										// "true" or "false" in any case throws FormatException
										// into the catch.
										if (!String.IsNullOrEmpty(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleExportDocuments) && System.Convert.ToBoolean(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleExportDocuments) == true)
										{
											string strDocExportPath = ReplaceAllTags(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleDocumentFilePath, objTagValues, true, true, false);
				
											if (!strDocExportPath.EndsWith("\\"))
												strDocExportPath = strDocExportPath + "\\";
					
											strDataDocFileName = ReplaceAllTags(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleDocumentFileName, objTagValues, true, true, false);
											strDataDocFileName = ReplaceInvalidFileCharacters(strDataDocFileName);
											// An empty resolved document file name falls back to
											// the bare timestamp. Unlike the data file name, a
											// leading dot does not trigger the prefix.
											if (strDataDocFileName.Length == 0)
											{
												DateTime dtNow3 = DateTime.Now;
												strDataDocFileName = dtNow3.ToString("yyyyMMddHHmmss");
											}
					
											// DocumentAndDataExportDocuments gets the export type,
											// target folder, base name, current database and
											// version ID. Its returned string replaces
											// **O:Export_File_Path** whole and is split on "|" for
											// **O:Repeat_Export_File_Path** lines. The string
											// stays empty when document export is off.
											strDocExportFilesCreated = DocumentAndDataExportDocuments(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleDocumentExportType, strDocExportPath, strDataDocFileName, request.DatabaseID, request.ID, request.UserInfo);
										}
											
										if (!String.IsNullOrEmpty(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleDataFilePath))
										{
											// The XML declaration and the opening <Data> are
											// written only for a new or recreated XML file. In the
											// insert path these lines are already among the loaded
											// ones.
											if (bWriteExportDataDocFileHeaders && strDataFileName.ToLower().EndsWith("xml"))
											{
												sw.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
												sw.WriteLine("<Data>");
											}										

											// Loop Tag Export and Create Data Export Logic										
											string strTagExpDef = objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleFormatDefinition;
											// Each "\n"-separated line of the format definition
											// becomes output. The placeholders are substituted
											// first, then ReplaceAllTags resolves the remaining
											// tags.
											String[] arrExpDef = strTagExpDef.Split(new[] { "\n" }, StringSplitOptions.None);

											// For an existing XML file in Append mode, new lines
											// are inserted at Count - 1, just before the final
											// loaded line, and the whole list is written to the
											// truncated file. For example, loaded [<?xml…>,
											// <Data>, <Row/>, </Data>] plus one format line puts
											// the new line at index 3 and moves </Data> to index
											// 4.
											if (bWriteExportDataDocFileHeaders == false && strDataFileName.ToLower().EndsWith("xml"))
											{
												for (int TagExportLoop = 0; TagExportLoop <= arrExpDef.Length - 1; TagExportLoop++)
												{                                                                                                       
													// A line with the repeat placeholder expands to one
													// line per "|"-separated entry, so "a.pdf|b.pdf"
													// yields two lines. An empty export string still
													// yields one line with an empty path, because Split
													// returns a single empty element.
													if (arrExpDef[TagExportLoop].Contains("**O:Repeat_Export_File_Path**") == true)
													{
														string[] strExpSplit = strDocExportFilesCreated.Split(new[] { "|" }, StringSplitOptions.None);
														foreach (string strPath in strExpSplit)
														{
															string strDataDocFileRepeat = arrExpDef[TagExportLoop].Replace("**O:Repeat_Export_File_Path**", strPath);
																												   
															DataExportArrayList.Insert(DataExportArrayList.Count - 1, ReplaceAllTags(strDataDocFileRepeat, objTagValues, true, true, false));
														}
													}
													else
													{
														// Other lines get the whole export string in place
														// of **O:Export_File_Path**, and the substituted
														// text is stored back into arrExpDef.
														arrExpDef[TagExportLoop] = arrExpDef[TagExportLoop].Replace("**O:Export_File_Path**", strDocExportFilesCreated);
														DataExportArrayList.Insert(DataExportArrayList.Count - 1, ReplaceAllTags(arrExpDef[TagExportLoop], objTagValues, true, true, false));
													}
												}

												// Writes the full list, old lines plus inserted
												// ones, to the file that was truncated when it was
												// opened.
												for (int TagExportLoop = 0; TagExportLoop <= DataExportArrayList.Count - 1; TagExportLoop++)
												{
													// Create the Data Export File
													sw.WriteLine(DataExportArrayList[TagExportLoop].ToString());
												}
											}
											else
											{
												// New files, non-XML files and Create mode write the
												// expanded lines directly after any header, in
												// definition order.
												for (int TagExportLoop = 0; TagExportLoop <= arrExpDef.Length - 1; TagExportLoop++)
												{														
													if (arrExpDef[TagExportLoop].Contains("**O:Repeat_Export_File_Path**") == true)
													{
														string[] strExpSplit = strDocExportFilesCreated.Split(new[] {"|"}, StringSplitOptions.None);
														foreach (string strPath in strExpSplit)
														{
															string strDataDocFileRepeat = arrExpDef[TagExportLoop].Replace("**O:Repeat_Export_File_Path**", strPath);
															sw.WriteLine(ReplaceAllTags(strDataDocFileRepeat, objTagValues, true, true, false));
														}
													}
													else
													{
														arrExpDef[TagExportLoop] = arrExpDef[TagExportLoop].Replace("**O:Export_File_Path**", strDocExportFilesCreated);
														sw.WriteLine(ReplaceAllTags(arrExpDef[TagExportLoop], objTagValues, true, true, false));
													}
												}
											}
											// The closing tag pairs with the header written above.
											// In the insert path, the loaded file's own last line
											// closes the document.
											if (bWriteExportDataDocFileHeaders && strDataFileName.ToLower().EndsWith("xml"))
											{
												sw.WriteLine("</Data>");
											}

											// Closing the writer flushes its buffered lines before
											// the underlying stream is closed.
											sw.Close();
											dataFileStream.Close();
										}
				
										// Impersonation is undone here on the normal path and in
										// the catch on failure, in both cases before finally
										// releases the mutex.
										if (ImpersonateMgr.bImpersonating)
										{
											ImpersonateMgr.undoImpersonation();
										}
									}
									catch (System.Exception ex)
									{
										if (ImpersonateMgr.bImpersonating)
										{
											ImpersonateMgr.undoImpersonation();
										}
										m_debugOut.LogError("WebflowWebProcessDocumentActionJSON: Data Export Action - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
										m_debugOut.LogError(" " + ex.Source, "Webflow");
										m_debugOut.LogError(" " + ex.StackTrace, "Webflow");
										m_debugOut.LogError("---------------------------------------------------------------------", "Webflow");
										// Any exception in the export, whether from file access,
										// flag parsing or the document export call, is logged and
										// reported as "-5" with the message and stack trace. The
										// break then leaves the action loop, and finally still
										// releases the mutex.
										WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
										WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = ex.StackTrace;
										WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = ex.Message;
										lstActionName.Add("Document & Data Export Action Name");
										lstActionResult.Add(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleName + " - Failed: " + WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
										fwError = true;
										break;
									}
									finally
									{
										mutexMarshalDDExport.ReleaseMutex();
									}
									
									// Reached only when the try block completed, so success is
									// recorded after the mutex has been released.
									lstActionName.Add("Document & Data Export Action Name");
                                	lstActionResult.Add(objActionRule.RuleDefinition[i].DataExportDefinition.DataExportRuleName);
                                    #endregion
                                }

                                // Security Policy Change Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Security Policy Change")
                                {
                                    #region "Security Policy Change"
                                    // The properties update names the current database, document
                                    // type and version ID together with the security policy ID
                                    // from the rule. No other document property is set.
                                    DORLERIA.FortisBlue.DataContracts.DocumentPropertiesUpdateRequest DocumentPropertiesUpdateRequest = new DORLERIA.FortisBlue.DataContracts.DocumentPropertiesUpdateRequest();
                                    DocumentPropertiesUpdateRequest.DatabaseID = new System.Guid(request.DatabaseID);
                                    DocumentPropertiesUpdateRequest.DocumentPropertiesResults = new DORLERIA.FortisBlue.DataContracts.DocumentResults();
                                    DocumentPropertiesUpdateRequest.DocumentPropertiesResults.DatabaseID = new System.Guid(request.DatabaseID);
                                    DocumentPropertiesUpdateRequest.DocumentPropertiesResults.TypeID = new System.Guid(request.DocTypeID);
                                    DocumentPropertiesUpdateRequest.DocumentPropertiesResults.Documents = new DORLERIA.FortisBlue.DataContracts.Document[1];
                                    DocumentPropertiesUpdateRequest.DocumentPropertiesResults.Documents[0] = new DORLERIA.FortisBlue.DataContracts.Document();
                                    DocumentPropertiesUpdateRequest.DocumentPropertiesResults.Documents[0].DatabaseID = new System.Guid(request.DatabaseID);
                                    DocumentPropertiesUpdateRequest.DocumentPropertiesResults.Documents[0].ID = new System.Guid(request.ID);
                                    DocumentPropertiesUpdateRequest.DocumentPropertiesResults.Documents[0].SecurityPolicyID = new System.Guid(objActionRule.RuleDefinition[i].SecurityPolicyDefinition.SecurityPolicyChangeRuleSecurityPolicyID);
                                    DocumentPropertiesUpdateRequest.UserInfo = request.UserInfo;
                                    DORLERIA.FortisBlue.DataContracts.DocumentPropertiesUpdateResponse DocumentPropertiesUpdateResponse = DocumentPropertiesUpdateJSONProxy(DocumentPropertiesUpdateRequest);
                                    // A non-"0" code from the properties update copies the service
                                    // result and stops the chain.
                                    if (DocumentPropertiesUpdateResponse.ResultInfo.ResultCode != "0")
                                    {
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentPropertiesUpdateResponse.ResultInfo.ResultCode;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentPropertiesUpdateResponse.ResultInfo.ResultDetail;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentPropertiesUpdateResponse.ResultInfo.ResultMessage;
										lstActionName.Add("Security Policy Change Action Name");
                                		lstActionResult.Add(objActionRule.RuleDefinition[i].SecurityPolicyDefinition.SecurityPolicyChangeRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                        fwError = true;
                                        break;
                                    }
									else
									{                                       
									    lstActionName.Add("Security Policy Change Action Name");
                                		lstActionResult.Add(objActionRule.RuleDefinition[i].SecurityPolicyDefinition.SecurityPolicyChangeRuleName);
									}									
                                    #endregion
                                }

                                // Database Lookup Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Database Lookup")
                                {
                                    #region "Database Lookup"
                                    // The document type is read for its database lookup
                                    // configuration and field definitions. Unlike the other
                                    // service calls here, UserInfo is passed through
                                    // FBConvertUserInfo.
                                    DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest DocumentTypeGetRequest = new DORLERIA.FortisBlue.DataContracts.DocumentTypeGetRequest();
                                    DocumentTypeGetRequest.DatabaseID = new System.Guid(request.DatabaseID);
                                    DocumentTypeGetRequest.TypeID = new System.Guid(request.DocTypeID);
                                    DocumentTypeGetRequest.UserInfo = FBConvertUserInfo(request.UserInfo);
                                    DORLERIA.FortisBlue.DataContracts.DocumentTypeGetResponse DocumentTypeGetResponse = DocumentTypeGetJSONProxy(DocumentTypeGetRequest);
                                    if (DocumentTypeGetResponse.ResultInfo.ResultCode == "0")
                                    {
                                        // The type must have a lookup configuration with at least
                                        // one mapping. Otherwise the action fails with a
                                        // configuration error that names the document type.
                                        if (DocumentTypeGetResponse.Type.DatabaseLookup != null && DocumentTypeGetResponse.Type.DatabaseLookup.Mappings != null && DocumentTypeGetResponse.Type.DatabaseLookup.Mappings.Length > 0)
                                        {
                                            // Now that we have our lookup fields and mapped fields both names and ids, we need to perform the db lookup via the FB service - DatabaseLookUpValuesGetRequest
                                            var lookupFields = new List<DORLERIA.FortisBlue.DataContracts.FieldDefinition>();
                                            // With UseSpecifiedMappedField, the search uses only
                                            // the field chosen in the action. An action without
                                            // LookupFieldID therefore fails with a message asking
                                            // for that field to be set.
                                            var isSpecifiedField = DocumentTypeGetResponse.Type.DatabaseLookup.SearchOptions == DORLERIA.FortisBlue.DataContracts.DatabaseLookupOptions.UseSpecifiedMappedField;
                                            if (isSpecifiedField && String.IsNullOrEmpty(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.LookupFieldID))
                                            {
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = String.Format("The Database Lookup Action {0} is missing the Lookup Field configuration.  This is most likely due to the FortisBlue Document Type Database Lookup being changed from All Fields to Selected Field.  Open the Workflow Database Lookup Action in the Administration Station and enter the correct Lookup Field.", objActionRule.RuleDefinition[i].DatabaseLookupDefinition.DatabaseLookupRuleName);
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = "Database Lookup configuration error.";
												lstActionName.Add("Database Lookup Action Name");
                                				lstActionResult.Add(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.DatabaseLookupRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                                fwError = true;
                                                break;
                                            }

                                            // lookupFields collects the type's fields whose DDID
                                            // matches a mapping; in specified mode only the field
                                            // whose ID string equals LookupFieldID is kept. For
                                            // example, mappings on two fields with LookupFieldID
                                            // set to the second field give just that field.
                                            foreach (var mapping in DocumentTypeGetResponse.Type.DatabaseLookup.Mappings)
                                            {
                                                foreach (var field in DocumentTypeGetResponse.Type.Fields)
                                                {
                                                    if (field.DDID == mapping.DDID)
                                                    {
                                                        if (isSpecifiedField)
                                                        {
                                                            // Only search based on the lookup field specified if this option is set. 
                                                            // Otherwise, add all fields to query
                                                            if (objActionRule.RuleDefinition[i].DatabaseLookupDefinition.LookupFieldID != field.ID.ToString())
                                                                continue;
                                                        }

                                                        lookupFields.Add(field);
                                                    }
                                                }
                                            }

                                            // No matching field means the configured lookup field
                                            // is not mapped. This is reported with the action's
                                            // LookupField in the detail.
                                            if (lookupFields.Count >= 1)
                                            {
                                                string lookupFieldValue = "";
                                                var lookupFieldValueList = new List<DORLERIA.FortisBlue.DataContracts.DatabaseLookupField>();
                                                // Values are taken by position: DocFieldData[k]
                                                // belongs to request.DocTypeFields[k]. Empty values
                                                // are left out, so only lookup fields that hold a
                                                // value are sent in the search.
                                                for (int fieldCount = 0; fieldCount < request.DocTypeFields.Length; fieldCount++)
                                                {
                                                    foreach (var lookupField in lookupFields)
                                                    {
                                                        if (request.DocTypeFields[fieldCount].ID == lookupField.ID)
                                                        {
                                                            lookupFieldValue = DocFieldData[fieldCount];
                                                            if (lookupFieldValue != "")
                                                            {
                                                                lookupFieldValueList.Add(new DORLERIA.FortisBlue.DataContracts.DatabaseLookupField()
                                                                {
                                                                    ID = request.DocTypeFields[fieldCount].ID,
                                                                    Name = request.DocTypeFields[fieldCount].Name,
                                                                    Value = lookupFieldValue
                                                                });
                                                            }
                                                        }
                                                    }
                                                }

                                                // Once we have our lookup response, which has all the fields of the mapped result, we use the documenttypeget response to map these values to the appropriate fields of the docuemnt.
                                                var DatabaseLookupValuesGetRequest = new DORLERIA.FortisBlue.DataContracts.DatabaseLookupValuesGetRequest()
                                                {
                                                    TypeID = new System.Guid(request.DocTypeID),
                                                    DatabaseID = new System.Guid(request.DatabaseID),
                                                    LookupFields = lookupFieldValueList.ToArray(),
                                                    UserInfo = request.UserInfo,
                                                };
                                                // The lookup request names the document type and
                                                // database and sends the collected field values with
                                                // the caller's UserInfo.
                                                var DatabaseLookupValuesGetResponse = DatabaseLookupValuesGetJSONProxy(DatabaseLookupValuesGetRequest);
                                                if (DatabaseLookupValuesGetResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    // Maps a field ID to its value from the chosen
                                                    // record.
                                                    var lookupValues = new Dictionary<System.Guid, string>();
                                                    DebugOut m_debugOut = new DebugOut();
                                                    // If no record comes back, or several come back
                                                    // while MultipleRecords is 1, the document is left
                                                    // unchanged and the case is only logged. No audit
                                                    // pair is added and the chain continues.
                                                    // MultipleRecords is parsed with int.Parse only when
                                                    // more than one record is returned.
                                                    if (DatabaseLookupValuesGetResponse.Records.Length == 0)
                                                    {
                                                        m_debugOut.LogError("Document not updated because no records were returned from the database lookup.", "Webflow");
                                                    }
                                                    else if (DatabaseLookupValuesGetResponse.Records.Length > 1 && int.Parse(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.MultipleRecords) == 1)
                                                    {
                                                        m_debugOut.LogError("Document not updated because multiple records were returned from the database lookup.", "Webflow");
                                                    }
                                                    else
                                                    {
                                                        // Now we must map these values to the correct docuemnt field. We will pass these values to the documentupdaterequest, but we need to convert these mapped values to the correct index of the doc type fields.
                                                        foreach (DORLERIA.FortisBlue.DataContracts.DatabaseLookupField dbLookupField in DatabaseLookupValuesGetResponse.Records[0].Fields)
                                                        {
                                                            // When several records come back and MultipleRecords
                                                            // is not 1, the first record is used. Dictionary.Add
                                                            // throws on a repeated field ID, which the outer
                                                            // catch reports as "-5".
                                                            lookupValues.Add(dbLookupField.ID, dbLookupField.Value);
                                                        }
                                                        // The new array keeps every current value and
                                                        // replaces only fields whose ID appears in the
                                                        // record. For example, current ["INV-1", "", "Net
                                                        // 30"] and a record holding the second field's ID
                                                        // with "North" give ["INV-1", "North", "Net 30"].
                                                        string[] updatedDocTypeFieldData = new string[DocFieldData.Length];
                                                        for (int i2 = 0; i2 < updatedDocTypeFieldData.Length; i2++)
                                                        {
                                                            if (lookupValues.ContainsKey(request.DocTypeFields[i2].ID))
                                                            {
                                                                updatedDocTypeFieldData[i2] = lookupValues[request.DocTypeFields[i2].ID];
                                                            }
                                                            else
                                                            {
                                                                updatedDocTypeFieldData[i2] = DocFieldData[i2]; // We leave them as is. We don't replace these values since they aren't in the mapped fields.
                                                            }
                                                        }

                                                        #region Copied
                                                        // Built like the Field action's update, but with the
                                                        // merged lookup values. request.FieldData itself is
                                                        // left unchanged.
                                                        DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest DocumentUpdateRequest = new DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest();
                                                        DORLERIA.FortisBlue.DataContracts.DocumentUpdateResponse DocumentUpdateResponse = new DORLERIA.FortisBlue.DataContracts.DocumentUpdateResponse();
                                                        DocumentUpdateRequest.DatabaseID = new System.Guid(request.DatabaseID);
                                                        DocumentUpdateRequest.Document = new DORLERIA.FortisBlue.DataContracts.DocumentResults();
                                                        DocumentUpdateRequest.Document.Documents = new DORLERIA.FortisBlue.DataContracts.Document[1];
                                                        DocumentUpdateRequest.Document.Documents[0] = new DORLERIA.FortisBlue.DataContracts.Document();
                                                        DocumentUpdateRequest.Document.Documents[0].DocumentID = new System.Guid(request.DocumentID);
                                                        DocumentUpdateRequest.Document.Documents[0].FieldData = updatedDocTypeFieldData;
                                                        DocumentUpdateRequest.Document.Documents[0].FieldGroupData = request.FieldGroupData;
                                                        DocumentUpdateRequest.Document.Documents[0].ID = new System.Guid(request.ID);
                                                        DocumentUpdateRequest.Document.FieldGroups = request.DocTypeFieldGroups;
                                                        DocumentUpdateRequest.Document.Fields = request.DocTypeFields;
                                                        DocumentUpdateRequest.Document.TypeID = new System.Guid(request.DocTypeID);
                                                        DocumentUpdateRequest.UserInfo = request.UserInfo;
                                                        DocumentUpdateResponse = DocumentUpdateJSONProxy(DocumentUpdateRequest);

                                                        // On success the saved version becomes current for
                                                        // later actions and tags, as in the Field action.
                                                        if (DocumentUpdateResponse.ResultInfo.ResultCode == "0")
                                                        {
                                                            request.OriginalFieldData = DocumentUpdateResponse.Document.Documents[0].FieldData;
                                                            request.FieldGroupData = FBFixFieldGroupData(DocumentUpdateResponse.Document.Documents[0].FieldGroupData);
                                                            DocFieldData = DocumentUpdateResponse.Document.Documents[0].FieldData;
                                                            request.ID = DocumentUpdateResponse.Document.Documents[0].ID.ToString();
                                                            objTagValues.FieldTags.FieldData = DocFieldData;
                                                            objTagValues.DocumentTags.DocumentVersionID = DocumentUpdateResponse.Document.Documents[0].ID.ToString();
                                                            objTagValues.DocumentTags.DateModified = DocumentUpdateResponse.Document.Documents[0].DateModified;

                                                            PopulateURLTags(objTagValues); lstActionName.Add("Database Lookup Action Name");
                                	    lstActionResult.Add(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.DatabaseLookupRuleName);
                                                        }
                                                        else
                                                        {
                                                            // A failed save of the looked-up values copies the
                                                            // service result and stops the chain.
                                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentUpdateResponse.ResultInfo.ResultCode;
                                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentUpdateResponse.ResultInfo.ResultDetail;
                                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentUpdateResponse.ResultInfo.ResultMessage;
                                                            lstActionName.Add("Database Lookup Action Name");
										                    lstActionResult.Add(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.DatabaseLookupRuleName +" - Failed: " + WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                                            fwError = true;
                                                            break;
                                                        }
                                                        #endregion
                                                    }
                                                }
                                                else {
                                                    // A failed lookup query copies the service result
                                                    // and stops the chain.
                                                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DatabaseLookupValuesGetResponse.ResultInfo.ResultCode;
                                                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DatabaseLookupValuesGetResponse.ResultInfo.ResultDetail;
                                                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DatabaseLookupValuesGetResponse.ResultInfo.ResultMessage;
                                                    lstActionName.Add("Database Lookup Action Name");
										            lstActionResult.Add(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.DatabaseLookupRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                                    fwError = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = String.Format("The field {0} is not mapped in the database lookup configuration.", objActionRule.RuleDefinition[i].DatabaseLookupDefinition.LookupField);
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = "Database Lookup configuration error.";
												lstActionName.Add("Database Lookup Action Name");
										        lstActionResult.Add(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.DatabaseLookupRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                                fwError = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = String.Format("{0} has not been configured to use database lookup.", request.DocTypeName);
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = "Database Lookup configuration error.";
											lstActionName.Add("Database Lookup Action Name");
										    lstActionResult.Add(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.DatabaseLookupRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                            fwError = true;
                                            break;
                                        }
                                    }
                                    else {
                                        // A failure to read the document type copies the service
                                        // result and stops the chain.
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentTypeGetResponse.ResultInfo.ResultCode;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentTypeGetResponse.ResultInfo.ResultDetail;
                                        WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentTypeGetResponse.ResultInfo.ResultMessage;
                                        lstActionName.Add("Database Lookup Action Name");
										lstActionResult.Add(objActionRule.RuleDefinition[i].DatabaseLookupDefinition.DatabaseLookupRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                        fwError = true;
                                        break;
                                    }
                                    #endregion;
                                }

                                //Capture Template Processing
                                if (objActionRule.RuleDefinition[i].RuleType == "Capture Template")
                                {
                                    #region "Capture Template"
                                    DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetRequest CaptureTemplateGetRequest = new DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetRequest();
                                    // The action needs a template ID. An empty one fails with "-5"
                                    // without calling the template service.
                                    if (!String.IsNullOrEmpty(objActionRule.RuleDefinition[i].CaptureTemplateDefinition.CaptureTemplateRuleID))
                                    {
                                        CaptureTemplateGetRequest.TemplateID = new System.Guid(objActionRule.RuleDefinition[i].CaptureTemplateDefinition.CaptureTemplateRuleID);
                                        CaptureTemplateGetRequest.UserInfo = request.UserInfo;
                                        DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetResponse CaptureTemplateGetResponse = CaptureTemplateGetJSONProxy(CaptureTemplateGetRequest);
                                    
                                        if (CaptureTemplateGetResponse.ResultInfo.ResultCode == "0")
                                        {
                                            DORLERIA.FortisBlue.DataContracts.CaptureTemplateRunRequest CaptureTemplateRunRequest = new DORLERIA.FortisBlue.DataContracts.CaptureTemplateRunRequest();
                                            // The template's definitions are run against the
                                            // current version in the current database.
                                            CaptureTemplateRunRequest.TemplateDefinition = CaptureTemplateGetResponse.TemplateDefinitions;
                                            CaptureTemplateRunRequest.DatabaseId = new System.Guid(request.DatabaseID);
                                            CaptureTemplateRunRequest.VersionId = new System.Guid(request.ID);
                                            CaptureTemplateRunRequest.UserInfo = request.UserInfo;
                                            DORLERIA.FortisBlue.DataContracts.CaptureTemplateRunResponse CaptureTemplateRunResponse = CaptureTemplateRunJSONProxy(CaptureTemplateRunRequest);
                                            if (CaptureTemplateRunResponse.ResultInfo.ResultCode == "0")
                                            {
                                                // Update the document fields with the Capture Template outputs
                                                DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest DocumentUpdateRequest = new DORLERIA.FortisBlue.DataContracts.DocumentUpdateRequest();
                                                DocumentUpdateRequest.DatabaseID = new System.Guid(request.DatabaseID);
                                                DocumentUpdateRequest.Document = new DORLERIA.FortisBlue.DataContracts.DocumentResults();
                                                DocumentUpdateRequest.Document.Documents = new DORLERIA.FortisBlue.DataContracts.Document[1];
                                                DocumentUpdateRequest.Document.Documents[0] = new DORLERIA.FortisBlue.DataContracts.Document();
                                                DocumentUpdateRequest.Document.Documents[0].DocumentID = new System.Guid(request.DocumentID);
                                                // The update takes the field data, group data and
                                                // even the field and group definitions from the
                                                // template run's output document, not from the
                                                // request.
                                                DocumentUpdateRequest.Document.Documents[0].FieldData = CaptureTemplateRunResponse.Document.Documents[0].FieldData;
                                                DocumentUpdateRequest.Document.Documents[0].FieldGroupData = CaptureTemplateRunResponse.Document.Documents[0].FieldGroupData;
                                                DocumentUpdateRequest.Document.Documents[0].ID = new System.Guid(request.ID);
                                                DocumentUpdateRequest.Document.FieldGroups = CaptureTemplateRunResponse.Document.FieldGroups;
                                                DocumentUpdateRequest.Document.Fields = CaptureTemplateRunResponse.Document.Fields; 
                                            
                                                DocumentUpdateRequest.Document.TypeID = new System.Guid(request.DocTypeID);
                                                DocumentUpdateRequest.UserInfo = request.UserInfo;
                                                DORLERIA.FortisBlue.DataContracts.DocumentUpdateResponse DocumentUpdateResponse = DocumentUpdateJSONProxy(DocumentUpdateRequest);

                                                // On success the new version becomes current for
                                                // later actions and tags, and the field tags take
                                                // the stored values.
                                                if (DocumentUpdateResponse.ResultInfo.ResultCode == "0")
                                                {
                                                    request.OriginalFieldData = DocumentUpdateResponse.Document.Documents[0].FieldData;
                                                    request.FieldGroupData = FBFixFieldGroupData(DocumentUpdateResponse.Document.Documents[0].FieldGroupData);
                                                    DocFieldData = DocumentUpdateResponse.Document.Documents[0].FieldData;
                                                    request.ID = DocumentUpdateResponse.Document.Documents[0].ID.ToString();
                                                    objTagValues.FieldTags.FieldData = DocFieldData;
                                                    objTagValues.DocumentTags.DocumentVersionID = DocumentUpdateResponse.Document.Documents[0].ID.ToString();
                                                    objTagValues.DocumentTags.DateModified = DocumentUpdateResponse.Document.Documents[0].DateModified;

                                                    PopulateURLTags(objTagValues);

                                                    lstActionName.Add("Capture Template Action Name");
                                            	    lstActionResult.Add(objActionRule.RuleDefinition[i].CaptureTemplateDefinition.CaptureTemplateRuleName);
                                                }
                                                else
                                                {
                                                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = DocumentUpdateResponse.ResultInfo.ResultCode;
                                                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = DocumentUpdateResponse.ResultInfo.ResultDetail;
                                                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = DocumentUpdateResponse.ResultInfo.ResultMessage;
                                                    lstActionName.Add("Capture Template Action Name");
										            lstActionResult.Add(objActionRule.RuleDefinition[i].CaptureTemplateDefinition.CaptureTemplateRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                                    fwError = true;
                                                    break;
                                                }
									        }
                                            else
                                            {
                                                // A failed template run copies the service result
                                                // and stops the chain.
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = CaptureTemplateRunResponse.ResultInfo.ResultCode;
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = CaptureTemplateRunResponse.ResultInfo.ResultDetail;
                                                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = CaptureTemplateRunResponse.ResultInfo.ResultMessage;
                                                lstActionName.Add("Capture Template Action Name");
										        lstActionResult.Add(objActionRule.RuleDefinition[i].CaptureTemplateDefinition.CaptureTemplateRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                                fwError = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // A failed template read copies the service result and
                                            // stops the chain.
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = CaptureTemplateGetResponse.ResultInfo.ResultCode;
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = CaptureTemplateGetResponse.ResultInfo.ResultDetail;
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = CaptureTemplateGetResponse.ResultInfo.ResultMessage;
                                            lstActionName.Add("Capture Template Action Name");
										    lstActionResult.Add(objActionRule.RuleDefinition[i].CaptureTemplateDefinition.CaptureTemplateRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                            fwError = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                            // An empty template ID is reported as "-5" with the
                                            // not-found-action resource message.
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = String.Format("Capture Template GUID is empty.", request.ActionNameToProcess);
                                            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcNotFindActionMsg");
                                            lstActionName.Add("Capture Template Action Name");
										    lstActionResult.Add(objActionRule.RuleDefinition[i].CaptureTemplateDefinition.CaptureTemplateRuleName + " - Failed: "+ WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage);
                                            fwError = true;
                                            break;
                                    }
                                    #endregion
                                }

                                // Advancing the order and setting i to -1 makes the for loop's
                                // increment restart the scan at index 0. A definition whose
                                // RuleType matches none of the blocks above still advances the
                                // order but adds no audit pair.
                                intCurrentOrder = intCurrentOrder + 1;
                                i = -1;
                            }
                        }
                        #endregion						
						// The audit is written after the chain ends, whether it finished or
						// stopped on a failure, with all pairs collected so far. For example,
						// [Process Name, Step Name, Email Send Action Name] is matched with
						// [process, step, rule name]. No audit is written when the conditions
						// fail.
						AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.UserActionButtonClick, request.ActionNameToProcess, FBConvertUserInfo(request.UserInfo),lstActionName.ToArray(),lstActionResult.ToArray(),null, request.DocumentID);
						
                        // On failure the method returns with the failed action's result already in
                        // ResultInfo; ConditionPassed stays true.
                        if (fwError == true)
                        {
                            return WebflowWebProcessDocumentActionJSONResult;
                        }
                    }
                    else
                    {
                        // Failed conditions are not treated as an error. The response gets the
                        // condition messages, no action runs, and control falls through to the "0"
                        // success result below with ConditionPassed false.
                        WebflowWebProcessDocumentActionJSONResult.ConditionPassed = false;
                        WebflowWebProcessDocumentActionJSONResult.ConditionResponseMessage = strErrorMessage;
                        WebflowWebProcessDocumentActionJSONResult.ConditionResponseMessageDetail = strActionErrorMessage;
						
                    }
                }
                else
                {
                    // An unknown action name gives "-5", with the requested name formatted into
                    // the resource detail text.
                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = String.Format(rsMgr.GetText("WebflowSvcNotFindActionDetail"), request.ActionNameToProcess);
                    WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcNotFindActionMsg");
			
                    return WebflowWebProcessDocumentActionJSONResult;
                }
				
                // Reached when every action ran without a reported failure or when the conditions
                // failed; both cases report "0" with the success text.
                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "0";
                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

            }
            else
            {
                // On authentication failure, the authentication result is converted to this
                // service's ResultInfo type and returned.
                WebflowWebProcessDocumentActionJSONResult.ResultInfo = FBConvertResultInfo(FBUserAuth);
            }
        }
        catch (System.Exception ex)
        {
            // Any exception that escapes the code above is logged and reported as "-5", with the
            // stack trace as the detail.
            DebugOut m_debugOut = new DebugOut();
            if (ImpersonateMgr.bImpersonating)
            {
                ImpersonateMgr.undoImpersonation();
            }
            m_debugOut.LogError("WebflowWebProcessDocumentActionJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            m_debugOut.LogError(" " + ex.Source, "Webflow");
            m_debugOut.LogError(" " + ex.StackTrace, "Webflow");
            m_debugOut.LogError("---------------------------------------------------------------------", "Webflow");
            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultCode = "-5";
            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultDetail = ex.StackTrace;
            WebflowWebProcessDocumentActionJSONResult.ResultInfo.ResultMessage = ex.Message;

			// ConditionPassed is true only when the exception came after the conditions passed. In
			// that case an entry with the exception type and message is added and the collected
			// pairs are audited; exceptions before that point are not audited.
			if(WebflowWebProcessDocumentActionJSONResult.ConditionPassed) {
				lstActionName.Add( "Unexpected Exception - Check Logs");
                lstActionResult.Add(ex.GetType().ToString() +": "+ ex.Message);
				AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.UserActionButtonClick, request.ActionNameToProcess, FBConvertUserInfo(request.UserInfo),lstActionName.ToArray(),lstActionResult.ToArray(),null, request.DocumentID);
			}
        }
        finally
        {
            // The finally block undoes any impersonation still active on every exit path,
            // including the early returns.
            if (ImpersonateMgr.bImpersonating)
            {
                ImpersonateMgr.undoImpersonation();
            }
        }
		
        // Single exit for success, failed conditions, failed authentication and caught exceptions.
        // Failed saves and reads, unknown actions and failed actions return earlier.
        return WebflowWebProcessDocumentActionJSONResult;
        #endregion
    }
    #endregion
}
}

/*
 * Implements admin service operations that list, save and delete step execute, database lookup and
 * capture template actions, and that list action conditions. Every operation follows the same
 * pattern. It builds a response with a fresh ResultInfo and checks the caller with
 * IsFortisBlueAdminAuthenticated. It then works through a new Settings instance and writes a
 * result code plus localized text from rsMgr. A failed check returns the ResultInfo that the check
 * filled in, and any exception is logged through DebugOut and returned as code "-5". Saves and
 * deletes write an audit record through AuditWorkflowEvent, and deletes, plus saves flagged as
 * changing the document type, call RemoveActionFromSteps. The DEBUG and TRACE symbols defined at
 * the top apply to this file only.
 */
#define DEBUG
#define TRACE

namespace WebflowServiceProxy
{
    using FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
	public partial class WebflowService : IWebflowService {

		/// <summary>
		/// Deletes a step execute action by name. The audit record and success result are written
		/// only after DeleteStepExecuteAction returns true, so a false return leaves the audit
		/// trail and steps untouched. Step cleanup runs last, after the result is already "0". If
		/// RemoveActionFromSteps throws, the catch overwrites that result with "-5" even though the
		/// action itself is already gone.
		/// </summary>
		public WebflowDeleteStepExecuteActionJSONResponse WebflowDeleteStepExecuteActionJSON (WebflowDeleteStepExecuteActionJSONRequest request)
		{
			WebflowDeleteStepExecuteActionJSONResponse response = new WebflowDeleteStepExecuteActionJSONResponse ();
			// ResultInfo is created before the try so the catch block can always write into it,
			// even when the exception happens before any result is set.
			response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo ();
			// svcResponse is filled by the authentication check through ref and is used only when
			// that check fails.
			DORLERIA.FortisBlue.DataContracts.ResultInfo svcResponse = new DORLERIA.FortisBlue.DataContracts.ResultInfo ();
			try {
				// On failure the check leaves its rejection details in svcResponse, which the else
				// branch returns unchanged.
				if (IsFortisBlueAdminAuthenticated (request.UserInfo, ref svcResponse, true)) {
					// A new Settings object is created per call, so nothing read or written
					// through it is held between operations in this file.
					Settings cwsSetting = new Settings ();
					if (cwsSetting.DeleteStepExecuteAction (request.Name)) {
						//deletion of step action successful, commit audit record
						AuditWorkflowEvent (WorkflowAuditEvent.DeleteActionFromHistory, request.Name, request.UserInfo, new string[]{ "Action Type" }, new string[] { "Step Execute" });
						//successful Result Node
						response.ResultInfo.ResultCode = "0";
						response.ResultInfo.ResultDetail = rsMgr.GetText ("WebflowSvcSuccess");
						response.ResultInfo.ResultMessage = rsMgr.GetText ("WebflowSvcSuccess");
						//if step action is actually deleted, delete related histories in the Step
						RemoveActionFromSteps ("Step Execute", request.Name);
					} else { //could not deleted the step action
						// Code "50" marks a delete that Settings reported as unsuccessful. The
						// detail text is specific to step execute actions, while the message key
						// is shared with the other delete operations.
						response.ResultInfo.ResultCode = "50";
						response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingExecuteDetail");
						response.ResultInfo.ResultMessage = rsMgr.GetText ("WebflowSvcErrorDeletingMsg");
					}
				} else {
					// Replaces the whole ResultInfo object rather than copying fields, so the
					// caller sees exactly what the authentication check produced.
					response.ResultInfo = svcResponse;
				}
			} catch (Exception exc) {
				// Logs four entries to the "Webflow" category: the message prefixed with the
				// operation name, the source, the stack trace, and a separator line.
				DebugOut debugOut = new DebugOut ();
				debugOut.LogError ("WebflowDeleteStepExecuteActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
				debugOut.LogError(" " + exc.Source, "Webflow");
				debugOut.LogError(" " + exc.StackTrace, "Webflow");
				debugOut.LogError ("---------------------------------------------------------------------", "Webflow");				
				// "-5" is the catch-all failure code used by every operation in this file, and the
				// stack trace is returned to the caller in ResultDetail.
				response.ResultInfo.ResultCode = "-5";
				response.ResultInfo.ResultDetail = exc.StackTrace;
				response.ResultInfo.ResultMessage = exc.Message;			
			}
			// Every path reaches this return, so no exception escapes to the service host; callers
			// must inspect ResultCode.
			return response;
		}

        /// <summary>
        /// Returns database lookup action settings, optionally limited to one document type.
        /// request.DocType is read through Length without a null check, so a null value throws and
        /// the call ends with "-5". An empty string returns every stored setting.
        /// </summary>
        public WebflowGetAllDatabaseLookupActionsJSONResponse WebflowGetAllDatabaseLookupActionsJSON(WebflowGetAllDatabaseLookupActionsJSONRequest request)
        {
            WebflowGetAllDatabaseLookupActionsJSONResponse response = new WebflowGetAllDatabaseLookupActionsJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo svcResponse = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            int i = 0;
            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref svcResponse, true))
                {
                    Settings cwsSetting = new Settings();
                    // The list is untyped and each element is cast below. An element that is not a
                    // DatabaseLookupActionSettings throws InvalidCastException, and the whole call
                    // returns "-5".
                    System.Collections.ArrayList ctSettings = cwsSetting.GetAllDatabaseLookupActions();

                    // did the looser specify a document type
                    if (request.DocType.Length > 0)
                    {
                        //yup, so filter our our DB Lookup array to items containing that document type
                        List<DatabaseLookupActionSettings> filtered = new List<DatabaseLookupActionSettings>();
                        // The <= Count - 1 bound visits indexes 0 through Count - 1. An empty list
                        // skips the loop and produces an empty array, not null.
                        for (i = 0; i <= ctSettings.Count - 1; i++)
                        {
                            DatabaseLookupActionSettings ctSetting = (DatabaseLookupActionSettings)ctSettings[i];
                            // The comparison is string ==, so it is ordinal and case-sensitive.
                            // Example: stored doc types A, B, A filtered by "A" give two settings
                            // in their original order, and "a" gives none.
                            if (ctSetting.strDocType == request.DocType)
                            {
                                filtered.Add(ctSetting);
                            }
                        }
                        // ToArray keeps insertion order, which is the order returned by
                        // GetAllDatabaseLookupActions.
                        response.DLSettings = filtered.ToArray();
                    }
                    else
                    {
                        // return all DL's
                        response.DLSettings = new DatabaseLookupActionSettings[ctSettings.Count];
                        // The target array is sized exactly to Count, so each index lines up one
                        // to one with the source list.
                        for (i = 0; i <= ctSettings.Count - 1; i++)
                        {
                            DatabaseLookupActionSettings ctSetting = (DatabaseLookupActionSettings)ctSettings[i];
                            response.DLSettings[(int)i] = ctSetting;
                        }
                    }

                    //successful Result Node
                    response.ResultInfo.ResultCode = "0";
                    // Success text is set only after the array is fully built. A cast failure in
                    // either loop therefore never reaches a "0" result.
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = svcResponse;
                }
            }
            catch (Exception exc)
            {
                DebugOut debugOut = new DebugOut();
                debugOut.LogError("WebflowGetAllDatabaseLookupActionsJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
                debugOut.LogError(" " + exc.Source, "Webflow");
                debugOut.LogError(" " + exc.StackTrace, "Webflow");
                debugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = exc.StackTrace;
                response.ResultInfo.ResultMessage = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Creates or updates a database lookup action from the request fields. Action "Modify"
        /// writes all six values over whatever is stored. Any other Action value, including null,
        /// takes the add path, which writes only when no action of that name exists. A duplicate
        /// name on add writes nothing, sets DatabaseLookupActionExists to true and still returns
        /// code "0", so callers must check that flag as well as the result code.
        /// </summary>
        public WebflowSaveDatabaseLookupActionJSONResponse WebflowSaveDatabaseLookupActionJSON(WebflowSaveDatabaseLookupActionJSONRequest request)
        {
            WebflowSaveDatabaseLookupActionJSONResponse response = new WebflowSaveDatabaseLookupActionJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo svcResponse = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref svcResponse, true))
                {
                    // The name is the key for every value write and for the audit entry.
                    string strDatabaseLookupActionName = request.Name;

                    Settings cwsSetting = new Settings();
                    // Modify action (just update settings)
                    if (request.Action == "Modify")
                    {
                        // The Modify path never reports a clash, even for a name that was never
                        // added; what a write to an unknown name does is up to
                        // SetDatabaseLookupActionValue.
                        response.DatabaseLookupActionExists = false;

                        // Each value is a separate write keyed by action name and setting name. If
                        // one write throws, earlier values stay stored, later ones are skipped, no
                        // audit is written, and the catch returns "-5".
                        cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "Description", request.Description);
                        cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "DocType", request.DocType);
                        cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "DocTypeID", request.DocTypeID);
                        cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "LookupField", request.LookupField);
                        cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "LookupFieldID", request.LookupFieldID);
                        cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "MultipleRecords", request.MultipleRecords);

                        // The audit key and value arrays are paired by index: "Action Type" with
                        // "Database Lookup", "DocType" with request.DocType, and "Lookup Field"
                        // with request.LookupField. Their lengths must stay equal.
                        AuditWorkflowEvent(WorkflowAuditEvent.UpdateActionInHistory, strDatabaseLookupActionName, request.UserInfo, new string[] { "Action Type", "DocType", "Lookup Field"}, new string[] { "Database Lookup", request.DocType, request.LookupField});
                        // Step references are removed only when the caller marks the document type
                        // as changed. If Convert.ToBoolean cannot read DocTypeDirty, it throws
                        // after the values and the audit are already written, and the call returns
                        // "-5".
                        if (Convert.ToBoolean(request.DocTypeDirty))
                        {
                            //if this Database Lookup action is actually saved, remove all steps associated with the object
                            RemoveActionFromSteps("Database Lookup", request.Name);
                        }
                    }
                    else
                    {
                        // The existence check and the following writes are separate Settings
                        // calls, and nothing here holds them together as one step.
                        if (!cwsSetting.DatabaseLookupActionExists(strDatabaseLookupActionName))
                        {
                            response.DatabaseLookupActionExists = false;

                            cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "Description", request.Description);
                            cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "DocType", request.DocType);
                            cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "DocTypeID", request.DocTypeID);
                            cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "LookupField", request.LookupField);
                            cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "LookupFieldID", request.LookupFieldID);
                            cwsSetting.SetDatabaseLookupActionValue(strDatabaseLookupActionName, "MultipleRecords", request.MultipleRecords);

                            // The add path records AddActionToHistory, unlike the
                            // UpdateActionInHistory used by Modify, and it never calls
                            // RemoveActionFromSteps.
                            AuditWorkflowEvent(WorkflowAuditEvent.AddActionToHistory, strDatabaseLookupActionName, request.UserInfo, new string[] { "Action Type", "DocType", "Lookup Field" }, new string[] { "Database Lookup", request.DocType, request.LookupField });
                        }
                        else
                        {
                            // The stored action is left untouched, and no audit record is written
                            // for this outcome.
                            response.DatabaseLookupActionExists = true;
                        }
                    }

                    //successful Result Node
                    response.ResultInfo.ResultCode = "0";
                    // All three save outcomes (modify, add, duplicate) end here with the same
                    // success text.
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = svcResponse;
                }
            }
            catch (Exception exc)
            {
                DebugOut debugOut = new DebugOut();
                debugOut.LogError("WebflowSaveDatabaseLookupActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
                debugOut.LogError(" " + exc.Source, "Webflow");
                debugOut.LogError(" " + exc.StackTrace, "Webflow");
                debugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = exc.StackTrace;
                response.ResultInfo.ResultMessage = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes a database lookup action by name, following the same order as the step execute
        /// delete: first the delete, then the audit, then the success result, and finally step
        /// cleanup. The type text "Database Lookup" given to RemoveActionFromSteps is the same
        /// literal the save path passes when the document type changes.
        /// </summary>
        public WebflowDeleteDatabaseLookupActionJSONResponse WebflowDeleteDatabaseLookupActionJSON(WebflowDeleteDatabaseLookupActionJSONRequest request)
        {
            WebflowDeleteDatabaseLookupActionJSONResponse response = new WebflowDeleteDatabaseLookupActionJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo svcResponse = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref svcResponse, true))
                {
                    Settings cwsSetting = new Settings();
                    // Only a true return leads to the audit and the step cleanup. A false return
                    // produces code "50" and leaves everything else unchanged.
                    if (cwsSetting.DeleteDatabaseLookupAction(request.Name))
                    {
                        //deletion of Database Lookup action successful, commit audit record
                        AuditWorkflowEvent(WorkflowAuditEvent.DeleteActionFromHistory, request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Database Lookup" });
                        //successful Result Node
                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                        //if Database Lookup action is actually deleted, delete related histories in the Step
                        RemoveActionFromSteps("Database Lookup", request.Name);
                    }
                    else //could not deleted the Database Lookup action
                    {
                        response.ResultInfo.ResultCode = "50";
                        // The detail key is specific to database lookup actions, while the shared
                        // message key matches the other deletes.
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingLookupDetail");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                    }
                }
                else
                {
                    // Returns the rejection filled in by the authentication check unchanged.
                    response.ResultInfo = svcResponse;
                }
            }
            catch (Exception exc)
            {
                // Logs the same four-entry block as the other operations, tagged with this
                // method's name.
                DebugOut debugOut = new DebugOut();
                debugOut.LogError("WebflowDeleteDatabaseLookupActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
                debugOut.LogError(" " + exc.Source, "Webflow");
                debugOut.LogError(" " + exc.StackTrace, "Webflow");
                debugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = exc.StackTrace;
                response.ResultInfo.ResultMessage = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Returns capture template action settings, optionally limited to one document type. It
        /// filters in two passes: matching objects are first collected into an untyped list, then
        /// copied into a typed array of exact size. A null DocType throws on Length and ends with
        /// "-5", and an empty one returns every setting.
        /// </summary>
        public WebflowGetAllCaptureTemplateActionsJSONResponse WebflowGetAllCaptureTemplateActionsJSON(WebflowGetAllCaptureTemplateActionsJSONRequest request)
        {
            WebflowGetAllCaptureTemplateActionsJSONResponse response = new WebflowGetAllCaptureTemplateActionsJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo svcResponse = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            int i = 0;
            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref svcResponse, true))
                {
                    Settings cwsSetting = new Settings();
                    // Each element is cast to CaptureTemplateActionSettings. A different type
                    // throws and turns the whole call into "-5".
                    System.Collections.ArrayList ctSettings = cwsSetting.GetAllCaptureTemplateActions();
                    
                    // did the looser specify a document type
                    if (request.DocType.Length > 0)
                    {
                        //yup, so filter our our CT array to items containing that document type
                        System.Collections.ArrayList filtered = new System.Collections.ArrayList();
                        for (i = 0; i <= ctSettings.Count - 1; i++)
                        {
                            CaptureTemplateActionSettings ctSetting = (CaptureTemplateActionSettings)ctSettings[i];
                            // Ordinal, case-sensitive match on the setting's document type, as in
                            // the database lookup listing.
                            if (ctSetting.strDocType == request.DocType)
                            {
                                // Adds the original object from ctSettings, so the second pass
                                // only casts and copies references.
                                filtered.Add(ctSettings[i]);
                            }
                        }
                        // The array is sized to the number of matches. No match gives an empty
                        // array rather than null.
                        response.CTSettings = new CaptureTemplateActionSettings[filtered.Count];
                        for (i = 0; i <= filtered.Count - 1; i++)
                        {
                            response.CTSettings[(int)i] = (CaptureTemplateActionSettings)filtered[(int)i];
                        }
                    }
                    else
                    {
                        // return all CT's
                        response.CTSettings = new CaptureTemplateActionSettings[ctSettings.Count];
                        for (i = 0; i <= ctSettings.Count - 1; i++)
                        {
                            // With no filter, each stored setting is copied across at the same
                            // index.
                            response.CTSettings[i] = (CaptureTemplateActionSettings)ctSettings[i];
                        }
                    }

                    //successful Result Node
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = svcResponse;
                }
            }
            catch (Exception exc)
            {
                DebugOut debugOut = new DebugOut();
                debugOut.LogError("WebflowGetAllCaptureTemplateActionsJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
                debugOut.LogError(" " + exc.Source, "Webflow");
                debugOut.LogError(" " + exc.StackTrace, "Webflow");
                debugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = exc.StackTrace;
                response.ResultInfo.ResultMessage = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Creates or updates a capture template action. "Modify" overwrites the four stored
        /// values. Any other Action value adds the action only if the name is not already taken,
        /// and otherwise sets CaptureTemplateActionExists to true while still returning "0".
        /// </summary>
        public WebflowSaveCaptureTemplateActionJSONResponse WebflowSaveCaptureTemplateActionJSON(WebflowSaveCaptureTemplateActionJSONRequest request)
        {
            WebflowSaveCaptureTemplateActionJSONResponse response = new WebflowSaveCaptureTemplateActionJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo svcResponse = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref svcResponse, true))
                {
                    string strCaptureTemplateActionName = request.Name;

                    Settings cwsSetting = new Settings();
                    // Modify action (just update settings)
                    if (request.Action == "Modify")
                    {
                        // Modify never reports an existing action, whether or not the name was
                        // stored before.
                        response.CaptureTemplateActionExists = false;

                        // Four separate writes keyed by name; a throw partway through leaves the
                        // earlier values stored and ends the call with "-5".
                        cwsSetting.SetCaptureTemplateActionValue(strCaptureTemplateActionName, "Description", request.Description);
                        cwsSetting.SetCaptureTemplateActionValue(strCaptureTemplateActionName, "DocType", request.DocType);
                        cwsSetting.SetCaptureTemplateActionValue(strCaptureTemplateActionName, "DocTypeID", request.DocTypeID);
                        cwsSetting.SetCaptureTemplateActionValue(strCaptureTemplateActionName, "CaptureTemplateID", request.CaptureTemplateID);

                        // The audit pairs "Action Type" with "Capture Template" and "DocType" with
                        // request.DocType by index. Unlike the database lookup save, it records no
                        // lookup field.
                        AuditWorkflowEvent(WorkflowAuditEvent.UpdateActionInHistory, strCaptureTemplateActionName, request.UserInfo, new string[] { "Action Type", "DocType" }, new string[] { "Capture Template", request.DocType });
                        // Step references are cleared only when DocTypeDirty converts to true. A
                        // value Convert.ToBoolean cannot read throws after the writes and the
                        // audit.
                        if (Convert.ToBoolean(request.DocTypeDirty))
                        {
                            //if this Capture Template action is actually saved, remove all steps associated with the object
                            RemoveActionFromSteps("Capture Template", request.Name);
                        }
                    }
                    else
                    {
                        // Add path: values are written only when no capture template action of
                        // this name exists.
                        if (!cwsSetting.CaptureTemplateActionExists(strCaptureTemplateActionName))
                        {
                            response.CaptureTemplateActionExists = false;

                            cwsSetting.SetCaptureTemplateActionValue(strCaptureTemplateActionName, "Description", request.Description);
                            cwsSetting.SetCaptureTemplateActionValue(strCaptureTemplateActionName, "DocType", request.DocType);
                            cwsSetting.SetCaptureTemplateActionValue(strCaptureTemplateActionName, "DocTypeID", request.DocTypeID);
                            cwsSetting.SetCaptureTemplateActionValue(strCaptureTemplateActionName, "CaptureTemplateID", request.CaptureTemplateID);

                            // Records an AddActionToHistory event, and no step cleanup follows on
                            // the add path.
                            AuditWorkflowEvent(WorkflowAuditEvent.AddActionToHistory, strCaptureTemplateActionName, request.UserInfo, new string[] { "Action Type", "DocType" }, new string[] { "Capture Template", request.DocType });
                        }
                        else
                        {
                            // An existing action keeps its stored values, and no audit is written.
                            response.CaptureTemplateActionExists = true;
                        }
                    }

                    //successful Result Node
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = svcResponse;
                }
            }
            catch (Exception exc)
            {
                DebugOut debugOut = new DebugOut();
                debugOut.LogError("WebflowSaveCaptureTemplateActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
                debugOut.LogError(" " + exc.Source, "Webflow");
                debugOut.LogError(" " + exc.StackTrace, "Webflow");
                debugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = exc.StackTrace;
                response.ResultInfo.ResultMessage = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes a capture template action by name, in the same order as the other deletes. The
        /// audit and the "0" result come only after DeleteCaptureTemplateAction returns true, and
        /// "Capture Template" steps are cleaned up last.
        /// </summary>
        public WebflowDeleteCaptureTemplateActionJSONResponse WebflowDeleteCaptureTemplateActionJSON(WebflowDeleteCaptureTemplateActionJSONRequest request)
        {
            WebflowDeleteCaptureTemplateActionJSONResponse response = new WebflowDeleteCaptureTemplateActionJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo svcResponse = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref svcResponse, true))
                {
                    Settings cwsSetting = new Settings();
                    // A false return skips the audit and the step cleanup and yields code "50".
                    if (cwsSetting.DeleteCaptureTemplateAction(request.Name))
                    {
                        //deletion of Capture Template action successful, commit audit record
                        AuditWorkflowEvent(WorkflowAuditEvent.DeleteActionFromHistory, request.Name, request.UserInfo, new string[] { "Action Type" }, new string[] { "Capture Template" });
                        //successful Result Node
                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                        //if Capture Template action is actually deleted, delete related histories in the Step
                        RemoveActionFromSteps("Capture Template", request.Name);
                    }
                    else //could not deleted the Capture Template action
                    {
                        response.ResultInfo.ResultCode = "50";
                        // Detail text specific to capture templates, paired with the message key
                        // shared by all deletes.
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingCaptureTemplateDetail");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
                    }
                }
                else
                {
                    // Returns the authentication check's rejection unchanged.
                    response.ResultInfo = svcResponse;
                }
            }
            catch (Exception exc)
            {
                DebugOut debugOut = new DebugOut();
                debugOut.LogError("WebflowDeleteCaptureTemplateActionJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
                debugOut.LogError(" " + exc.Source, "Webflow");
                debugOut.LogError(" " + exc.StackTrace, "Webflow");
                debugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = exc.StackTrace;
                response.ResultInfo.ResultMessage = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Returns action condition settings. With a DocType filter, only ACSettings is filled,
        /// matched on strSourceDocType, and BrowseLocations, QueryFieldRules, QueryPromptValues and
        /// ConditionRules are not assigned. Without a filter, all five arrays are built in
        /// parallel, with entry i of each belonging to ACSettings[i]. A null DocType throws on
        /// Length and ends with "-5".
        /// </summary>
        public WebflowGetAllActionConditionsJSONResponse WebflowGetAllActionConditionsJSON(WebflowGetAllActionConditionsJSONRequest request)
        {
            WebflowGetAllActionConditionsJSONResponse response = new WebflowGetAllActionConditionsJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo svcResponse = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            // i indexes the condition, j a "*&*"-separated segment, and k a "*|*"-separated field
            // within that segment.
            int i = 0, j = 0, k = 0;
            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref svcResponse, true))
                {
                    Settings cwsSetting = new Settings();
                    System.Collections.ArrayList acSettings = cwsSetting.GetAllActionConditions();

                    // did the looser specify a document type
                    if (request.DocType.Length > 0)
                    {
                        //yup, so filter our our CT array to items containing that document type
                        System.Collections.ArrayList filtered = new System.Collections.ArrayList();
                        for (i = 0; i <= acSettings.Count - 1; i++)
                        {
                            ActionConditionSettings acSetting = (ActionConditionSettings)acSettings[i];
                            // The filter uses the source document type field, with the same
                            // ordinal, case-sensitive equality as the other listings.
                            if (acSetting.strSourceDocType == request.DocType)
                            {
                                filtered.Add(acSettings[i]);
                            }
                        }
                        // Sized to the number of matches, so no match gives an empty array.
                        response.ACSettings = new ActionConditionSettings[filtered.Count];
                        for (i = 0; i <= filtered.Count - 1; i++)
                        {
                            response.ACSettings[(int)i] = (ActionConditionSettings)filtered[(int)i];
                        }
                    }
                    else
                    {
                        // return all AC's
                        response.ACSettings = new ActionConditionSettings[acSettings.Count];
                        // These four jagged arrays are sized to the condition count so they stay
                        // index-aligned with ACSettings.
                        response.BrowseLocations = new FolderInfo[acSettings.Count][];
                        response.QueryFieldRules = new object[acSettings.Count][][];
                        response.QueryPromptValues = new object[acSettings.Count][][];
                        response.ConditionRules = new object[acSettings.Count][][];
                        for (i = 0; i <= acSettings.Count - 1; i++)
                        {
                            ActionConditionSettings acSetting = (ActionConditionSettings)acSettings[i];
                            response.ACSettings[i] = acSetting;

                            //start folders  comes in as "myFolder|myFolderID*&*MyFolder2|myFolder2ID"
                            //we need to split this into FolderInfo.sFolderName and FolderInfo.sFolderID
                            if (acSetting.strStartFolder.Length > 0)
                            {
                                // StringSplitOptions.None keeps empty segments, so a trailing
                                // "*&*" produces one extra empty segment at the end.
                                string[] aStartFolders = acSetting.strStartFolder.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                response.BrowseLocations[i] = new FolderInfo[aStartFolders.Length];
                                for (j = 0; j <= aStartFolders.Length - 1; j++)
                                {
                                    string[] aFolder = aStartFolders[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                    // Example: "A*|*1*&*B*|*2" gives FolderInfo("A","1") and
                                    // FolderInfo("B","2"). A segment with no "*|*", including an
                                    // empty one, has only aFolder[0], so aFolder[1] throws and the
                                    // whole call returns "-5". Parts after the second are ignored.
                                    response.BrowseLocations[i][j] = new FolderInfo(aFolder[0], aFolder[1]);
                                }
                            }
                            else
                            {
                                // An empty start folder string yields an empty array rather than
                                // null, so every BrowseLocations entry is non-null in this branch.
                                // strStartFolder itself must not be null, since its Length is
                                // read.
                                response.BrowseLocations[i] = new FolderInfo[0];
                            }

                            //rules come in as Bob*|*Smith*&*Jon*|*Doe
                            //need it to look like Bob,Smith then Jon,Doe
                            if (acSetting.strQueryFieldRules.Length > 0)
                            {
                                // Example: "x*|*y*&*z" gives rows ["x","y"] and ["z"]. Unlike
                                // start folders, rows may have any number of fields, so no pair is
                                // assumed.
                                string[] allRules = acSetting.strQueryFieldRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                response.QueryFieldRules[i] = new object[allRules.Length][];
                                for (j = 0; j <= allRules.Length - 1; j++)
                                {
                                    string[] allFields = allRules[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                    response.QueryFieldRules[i][j] = new object[allFields.Length];
                                    for (k = 0; k <= allFields.Length - 1; k++)
                                    {
                                        // Each field is stored as a string inside the object
                                        // array, with no conversion or trimming.
                                        response.QueryFieldRules[i][j][k] = allFields[k];
                                    }
                                }
                            }
                            else
                            {
                                response.QueryFieldRules[i] = new object[0][];
                            }

                            // Prompt values use the same two-level split as the query field rules,
                            // so an empty string gives an empty outer array.
                            if (acSetting.strQueryPromptValues.Length > 0)
                            {
                                string[] allRules = acSetting.strQueryPromptValues.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                response.QueryPromptValues[i] = new object[allRules.Length][];
                                for (j = 0; j <= allRules.Length - 1; j++)
                                {
                                    string[] allFields = allRules[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                    response.QueryPromptValues[i][j] = new object[allFields.Length];
                                    for (k = 0; k <= allFields.Length - 1; k++)
                                    {
                                        response.QueryPromptValues[i][j][k] = allFields[k];
                                    }
                                }
                            }
                            else
                            {
                                response.QueryPromptValues[i] = new object[0][];
                            }

                            // Condition rules are split the same way, with "*&*" separating rows
                            // and "*|*" separating fields within a row.
                            if (acSetting.strConditionRules.Length > 0)
                            {
                                string[] allRules = acSetting.strConditionRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                response.ConditionRules[i] = new object[allRules.Length][];
                                for (j = 0; j <= allRules.Length - 1; j++)
                                {
                                    string[] allFields = allRules[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                    response.ConditionRules[i][j] = new object[allFields.Length];
                                    for (k = 0; k <= allFields.Length - 1; k++)
                                    {
                                        response.ConditionRules[i][j][k] = allFields[k];
                                    }
                                }
                            }
                            else
                            {
                                // An empty ConditionRules string yields an empty outer array,
                                // matching the other empty cases so the caller never gets a null
                                // entry.
                                response.ConditionRules[i] = new object[0][];
                            }
                        }
                    }
                    //successful Result Node
                    response.ResultInfo.ResultCode = "0";
                    // Reached only after every condition in the chosen branch has been parsed. A
                    // malformed folder segment anywhere fails the entire listing instead of
                    // skipping that condition.
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = svcResponse;
                }
            }
            catch (Exception exc)
            {
                DebugOut debugOut = new DebugOut();
                debugOut.LogError("WebflowGetAllActionConditionsJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
                debugOut.LogError(" " + exc.Source, "Webflow");
                debugOut.LogError(" " + exc.StackTrace, "Webflow");
                debugOut.LogError("---------------------------------------------------------------------", "Webflow");
                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = exc.StackTrace;
                response.ResultInfo.ResultMessage = exc.Message;
            }
            // Returned on every path. A failed parse returns "-5", and any arrays already built
            // before the exception stay on the response.
            return response;
        }
	}
}

/*
 * Serves the admin Webflow JSON operations: listing, saving and deleting workflow steps and web
 * shortcuts, plus a date mask test. Every operation except the date test first runs the admin
 * authentication check. If that check fails, the operation returns the ResultInfo the check filled
 * in; otherwise it works through a new Settings object. Stored list settings use "*&*" between
 * records and "*|*" between the fields of a record. The save methods flatten request arrays into
 * that form, and the list method splits it back into jagged arrays. Each operation catches every
 * exception, logs it under "Webflow" and returns result code "-5".
 */
using System;
using System.Collections;
using System.Security;
using System.Net.Sockets;
using System.IO.Ports;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Web;

using DORLERIA.Fortis.Server.ResourceMgr;


using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServiceProxy
{
	public partial class WebflowService : IWebflowService
	{
        #region Webflow

		#region WebflowGetAllStepsJSON

		/// <summary>
		/// WebflowGetAllStepsJSON - JSON for getting all webflow steps needed for the new client application
		/// </summary>
		public WebflowGetAllStepsJSONResponse WebflowGetAllStepsJSON (WebflowGetAllStepsJSONRequest request)
		{
			// ResultInfo is created before the try so the catch block can always write its error
			// code into it. retVal is kept separate so it can receive a failed authentication
			// result.
			WebflowGetAllStepsJSONResponse response = new WebflowGetAllStepsJSONResponse();
			response.ResultInfo = new ResultInfo();
			ResultInfo retVal = new ResultInfo();

			// The counters are shared across all parsing sections: loopCounter walks the steps,
			// loop walks the records of one setting, and count walks the fields of one record.
			// Each for statement resets its own counter, so no value carries over between
			// sections.
			int loopCounter = 0;
			int count = 0;
			int loop = 0;

			try
			{
				// When the check fails, retVal holds the failure result and is returned as the
				// response result. Nothing else in the response is filled in.
				if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref retVal, true))
				{
					Settings settings = new Settings();
					ArrayList allSteps = settings.GetAllSteps();
					
					// When a DocType is given, only steps whose strDocType equals it exactly
					// (ordinal, case-sensitive) are returned, and only SSSettings is filled; the
					// parsed arrays stay null. When DocType is empty, every step is returned
					// together with its parsed settings. A null DocType throws here and the method
					// returns "-5".
					if (request.DocType.Length > 0)
					{
						ArrayList allStepsFiltered = new ArrayList();
						
						for (loopCounter = 0; loopCounter <= allSteps.Count - 1; loopCounter++)
						{
							StepSettings step = (StepSettings) allSteps[loopCounter];
							if (step.strDocType == request.DocType)
							{
								allStepsFiltered.Add(allSteps[loopCounter]);
							}
						}
						
						// The filtered steps are copied into a typed array in the same order
						// GetAllSteps returned them.
						response.SSSettings = new StepSettings[allStepsFiltered.Count];
			
						for (loopCounter = 0; loopCounter <= allStepsFiltered.Count - 1; loopCounter++)
						{
							response.SSSettings[loopCounter] = (StepSettings) allStepsFiltered[loopCounter];
						}
					}
					else
					{
						// Every parallel array is sized to the step count and indexed by step
						// position, so entry i of each array belongs to SSSettings[i].
						response.SSSettings = new StepSettings[allSteps.Count];
						response.StepBrowseLocations = new FolderInfo[allSteps.Count][];
						response.QueryFieldRules = new object[allSteps.Count][][];
						response.QueryPromptValues = new object[allSteps.Count][][];
						response.Roles = new string[allSteps.Count][];
						response.StepActions = new object[allSteps.Count][][];
						response.StepActionConditions = new object[allSteps.Count][][];
						response.VisibleFields = new object[allSteps.Count][][];
						response.HiddenFields = new object[allSteps.Count][][];
			
						for (loopCounter = 0; loopCounter <= allSteps.Count - 1; loopCounter++)
						{
							StepSettings step = (StepSettings) allSteps[loopCounter];
							
							response.SSSettings[loopCounter] = (StepSettings)allSteps[loopCounter];
							
							// Global actions for the step's DocType are fetched with Type "User",
							// once per step and before parsing. The action rules below need them
							// to fill in each action's description.
							WebflowGetAllGlobalActionsJSONRequest actionRequest = new WebflowGetAllGlobalActionsJSONRequest();
							actionRequest.DocType = step.strDocType;
							actionRequest.Type = "User";
							actionRequest.UserInfo = request.UserInfo;
							
							WebflowGetAllGlobalActionsJSONResponse actionResponse = this.WebflowGetAllGlobalActionsJSON(actionRequest);
							
							// Example: "F1*|*D1*&*F2*|*D2" becomes the FolderInfo pair (F1, D1),
							// (F2, D2). This matches WebflowSaveStepJSON, which writes FolderID
							// and then DatabaseID. A record without "*|*" has no index 1, so it
							// throws and the method returns "-5". An empty setting gives an empty
							// array, so the client always receives an array.
							if (step.strStartFolder.Length > 0)
							{
								string[] tmpArray = step.strStartFolder.Split(new string[]{"*&*"}, StringSplitOptions.None);
								
								response.StepBrowseLocations[loopCounter] = new FolderInfo[tmpArray.Length];
								
								for (loop = 0; loop <= tmpArray.Length - 1; loop++)
								{
									string[] locationInfo = tmpArray[loop].Split(new string[]{"*|*"}, System.StringSplitOptions.None);
									response.StepBrowseLocations[loopCounter][loop] = new FolderInfo(locationInfo[0],locationInfo[1]);
								}
							}
							else
							{
								response.StepBrowseLocations[loopCounter] = new FolderInfo[0];
							}
							
							// Each record becomes an object array of strings, one element per
							// field. The field count is not checked, so "a*|*b*&*c" yields
							// [["a","b"],["c"]]. WebflowSaveStepJSON writes five fields per query
							// rule.
							if (step.strQueryFieldRules.Length > 0)
							{
								string[] tmpArray = step.strQueryFieldRules.Split(new string[]{"*&*"}, System.StringSplitOptions.None);
								
								response.QueryFieldRules[loopCounter] = new object[tmpArray.Length][];
								
								for (loop = 0; loop <= tmpArray.Length - 1; loop++)
								{
									string[] tmpInfoArray = tmpArray[loop].Split(new string[]{"*|*"}, System.StringSplitOptions.None);
									response.QueryFieldRules[loopCounter][loop] = new object[tmpInfoArray.Length];
									
									for (count = 0; count <= tmpInfoArray.Length - 1; count++)
									{
										response.QueryFieldRules[loopCounter][loop][count]  = tmpInfoArray[count];
									}
								}
							}
							else
							{
								response.QueryFieldRules[loopCounter] = new object[0][];
							}
							
							// Parsed the same way as query rules. WebflowSaveStepJSON writes three
							// fields per prompt value.
							if (step.strQueryPromptValues.Length > 0)
							{
								string[] tmpArray = step.strQueryPromptValues.Split(new string[]{"*&*"}, System.StringSplitOptions.None);
								
								response.QueryPromptValues[loopCounter] = new object[tmpArray.Length][];
								
								for (loop = 0; loop <= tmpArray.Length - 1; loop++)
								{
									string[] tmpInfoArray = tmpArray[loop].Split(new string[]{"*|*"}, System.StringSplitOptions.None);
									
									response.QueryPromptValues[loopCounter][loop] = new object[tmpInfoArray.Length];
									
									for (count = 0; count <= tmpInfoArray.Length - 1; count++)
									{
										response.QueryPromptValues[loopCounter][loop][count] = tmpInfoArray[count];
									}
								}
							}
							else
							{
								response.QueryPromptValues[loopCounter] = new object[0][];
							}
							
							// Roles are a flat list split only on "*&*". The empty case is handled
							// separately because splitting "" with StringSplitOptions.None would
							// give one empty role instead of none.
							if (step.strRoles.Length > 0)
							{
								response.Roles[loopCounter] = step.strRoles.Split(new string[]{"*&*"}, System.StringSplitOptions.None);
							}
							else
							{
								response.Roles[loopCounter] = new string[0];
							}
							
							if (step.strActionRules.Length > 0)
							{
								// WebflowSaveStepJSON writes seven fields per action record. Field
								// 3 is not returned as stored: it is replaced by a description
								// looked up in the global actions.
								string[] tmpArray = step.strActionRules.Split(new string[]{"*&*"}, System.StringSplitOptions.None);
								
								response.StepActions[loopCounter] = new object[tmpArray.Length][];
								
								for (loop = 0; loop <= tmpArray.Length - 1; loop++)
								{
									string[] tmpInfoArray = tmpArray[loop].Split(new string[]{"*|*"}, System.StringSplitOptions.None);
									
									response.StepActions[loopCounter][loop] = new object[tmpInfoArray.Length];
									
									// The description is looked up from fields 1 and 2, so a
									// record with fewer than three fields throws here and the
									// method returns "-5". A record with fewer than four fields
									// never reaches count 3, so its looked-up description is
									// dropped.
									string tmpActionDescription = this.GetActionDescription(actionResponse.GlobalActions, tmpInfoArray[1], tmpInfoArray[2]);
									
									for (count = 0; count <= tmpInfoArray.Length - 1; count++)
									{
										if (count == 3)
										{
											response.StepActions[loopCounter][loop][count] = tmpActionDescription;
										}
										else
										{
											response.StepActions[loopCounter][loop][count] = tmpInfoArray[count];
										}
									}
								}
							}
							else
							{
								response.StepActions[loopCounter] = new object[0][];
							}
							
							if (step.strActionConditions.Length > 0)
							{
								// Parsed like the query rules. WebflowSaveStepJSON writes four
								// fields per action condition.
								string[] tmpArray = step.strActionConditions.Split(new string[]{"*&*"}, System.StringSplitOptions.None);
								
								response.StepActionConditions[loopCounter] = new object[tmpArray.Length][];
								
								for (loop = 0; loop <= tmpArray.Length - 1; loop++)
								{
									string[] tmpInfoArray = tmpArray[loop].Split(new string[]{"*|*"}, System.StringSplitOptions.None);
									
									response.StepActionConditions[loopCounter][loop] = new object[tmpInfoArray.Length];
									
									for (count = 0; count <= tmpInfoArray.Length - 1; count++)
									{
										response.StepActionConditions[loopCounter][loop][count] = tmpInfoArray[count];
									}
								}
							}
							else
							{
								response.StepActionConditions[loopCounter] = new object[0][];
							}
							
							if (step.strVisibleFields.Length > 0)
							{
								// Parsed like the query rules. WebflowSaveStepJSON writes three
								// fields per visible field entry.
								string[] tmpArray = step.strVisibleFields.Split(new string[]{"*&*"}, System.StringSplitOptions.None);
								
								response.VisibleFields[loopCounter] = new object[tmpArray.Length][];
								
								for (loop = 0; loop <= tmpArray.Length - 1; loop++)
								{
									string[] tmpInfoArray = tmpArray[loop].Split(new string[]{"*|*"}, System.StringSplitOptions.None);
									
									response.VisibleFields[loopCounter][loop] = new object[tmpInfoArray.Length];
									
									for (count = 0; count <= tmpInfoArray.Length - 1; count++)
									{
										response.VisibleFields[loopCounter][loop][count] = tmpInfoArray[count];
									}
								}
							}
							else
							{
								response.VisibleFields[loopCounter] = new object[0][];
							}
							
							if (step.strHiddenFields.Length > 0)
							{
								// Parsed like the query rules. WebflowSaveStepJSON writes two
								// fields per hidden field entry.
								string[] tmpArray = step.strHiddenFields.Split(new string[]{"*&*"}, System.StringSplitOptions.None);
								
								response.HiddenFields[loopCounter] = new object[tmpArray.Length][];
								
								for (loop = 0; loop <= tmpArray.Length - 1; loop++)
								{
									string[] tmpInfoArray = tmpArray[loop].Split(new string[]{"*|*"}, System.StringSplitOptions.None);
									
									response.HiddenFields[loopCounter][loop] = new object[tmpInfoArray.Length];
									
									for (count = 0; count <= tmpInfoArray.Length - 1; count++)
									{
										response.HiddenFields[loopCounter][loop][count] = tmpInfoArray[count];
									}
								}
							}
							else
							{
								response.HiddenFields[loopCounter] = new object[0][];
							}
						}
					}
					
					// Success is set only after every step has been parsed. If an exception is
					// thrown partway, the arrays already filled stay in the response, but the
					// result code becomes "-5".
					response.ResultInfo.ResultCode = "0";
					response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
					response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
				}
				else
				{
					response.ResultInfo = retVal;
				}
			}
			catch (Exception ex)
			{
				DebugOut debugOut = new DebugOut();
				debugOut.LogError("WebflowGetAllStepsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
			    debugOut.LogError(" " + ex.Source, "Webflow");
			    debugOut.LogError(" " + ex.StackTrace, "Webflow");
			    debugOut.LogError("---------------------------------------------------------------------", "Webflow");

				// An exception anywhere replaces the result with "-5" and a generic message; the
				// exception message and stack trace are written only to the log.
				response.ResultInfo.ResultCode ="-5"; //Generic Server Error
				response.ResultInfo.ResultDetail = "Generic Server Error";
				response.ResultInfo.ResultMessage = "Generic Server Error";
			}
			return response;
		}

		#endregion WebflowGetAllStepsJSON

		#region WebflowSaveStepJSON

		/// <summary>
		/// WebflowSaveStepJSON - JSON for save a webflow step needed for the new client application
		/// </summary>
		public WebflowSaveStepJSONResponse WebflowSaveStepJSON(WebflowSaveStepJSONRequest request)
		{
			// The response holds the StepExists flag and the ResultInfo. retVal is only used when
			// authentication fails.
			WebflowSaveStepJSONResponse response = new WebflowSaveStepJSONResponse();
			response.ResultInfo = new ResultInfo();
			ResultInfo retVal = new ResultInfo();
			
			int loopCounter = 0;
			
			try
			{				
				if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref retVal, true))
				{              
					Settings settings = new Settings();
					string stepName = request.Name;
					// Each setting string starts empty, and "*&*" is added only when the string
					// already has text. For example, roles ["x","y"] become "x*&*y", and an empty
					// array leaves "".
					string queryRules = "";
					string promptValues = "";
					string stepRoles = "";
					string actionRules = "";
					string actionConditions = "";
					string visibleFields = "";
					string hiddenFields = "";
					string startFolders = "";
					
					//QueryRules
					for (loopCounter = 0; loopCounter <= request.QueryFieldRules.Length - 1; loopCounter++)
					{
						if (queryRules.Length > 0)
						{
							queryRules += "*&*";
						}
						// Each element is cast to object[] and indices 0 to 4 are read. Fewer than
						// five fields throws, extra fields are ignored, and null fields
						// concatenate as empty text. Example: ["f","op","v","a","b"] becomes
						// "f*|*op*|*v*|*a*|*b".
						queryRules += ((object[])request.QueryFieldRules[loopCounter])[0] + "*|*" + ((object[])request.QueryFieldRules[loopCounter])[1] + "*|*" + ((object[])request.QueryFieldRules[loopCounter])[2] + "*|*" + ((object[])request.QueryFieldRules[loopCounter])[3] + "*|*" + ((object[])request.QueryFieldRules[loopCounter])[4];
					}
					
					//QueryPromptValues
					for (loopCounter = 0; loopCounter <= request.QueryPromptValues.Length - 1; loopCounter++)
					{
						if (promptValues.Length > 0)
						{
							promptValues += "*&*";
						}
						// Exactly three fields are read from each prompt value record.
						promptValues += ((object[])request.QueryPromptValues[loopCounter])[0] + "*|*" + ((object[])request.QueryPromptValues[loopCounter])[1] + "*|*" + ((object[])request.QueryPromptValues[loopCounter])[2];
					}
					
					//Roles
					for (loopCounter = 0; loopCounter <= request.Roles.Length - 1; loopCounter++)
					{
						if (stepRoles.Length > 0)
						{
							stepRoles += "*&*";
						}
						// Roles are plain strings joined with "*&*". An empty first role leaves
						// the string empty, so no separator is added before the next role and that
						// empty role is lost.
						stepRoles += request.Roles[loopCounter];
					}

					//ActionRules
					for (loopCounter = 0; loopCounter <= request.StepActions.Length - 1; loopCounter++)
					{
						if (actionRules.Length > 0)
						{
							actionRules += "*&*";
						}
						// Exactly seven fields are read from each action. WebflowGetAllStepsJSON
						// later replaces field 3 with a looked-up description when listing.
						actionRules += ((object[])request.StepActions[loopCounter])[0] + "*|*" + ((object[])request.StepActions[loopCounter])[1] + "*|*" + ((object[])request.StepActions[loopCounter])[2] + "*|*" + ((object[])request.StepActions[loopCounter])[3] + "*|*" + ((object[])request.StepActions[loopCounter])[4] + "*|*" + ((object[])request.StepActions[loopCounter])[5] + "*|*" + ((object[])request.StepActions[loopCounter])[6];
					}
					
					//ActionConditions
					for (loopCounter = 0; loopCounter <= request.StepActionConditions.Length - 1; loopCounter++)
					{
						if (actionConditions.Length > 0)
						{
							actionConditions += "*&*";
						}
						// Exactly four fields are read from each action condition.
						actionConditions += ((object[])request.StepActionConditions[loopCounter])[0] + "*|*" + ((object[])request.StepActionConditions[loopCounter])[1] + "*|*" + ((object[])request.StepActionConditions[loopCounter])[2] + "*|*" + ((object[])request.StepActionConditions[loopCounter])[3];
					}
					
					//VisibleFields
					for (loopCounter = 0; loopCounter <= request.VisibleFields.Length - 1; loopCounter++)
					{
						if (visibleFields.Length > 0)
						{
							visibleFields += "*&*";
						}
						// Exactly three fields are read from each visible field entry.
						visibleFields += ((object[])request.VisibleFields[loopCounter])[0] + "*|*" + ((object[])request.VisibleFields[loopCounter])[1] + "*|*" + ((object[])request.VisibleFields[loopCounter])[2];
					}
							  
					//HiddenFields
					for (loopCounter = 0; loopCounter <= request.HiddenFields.Length - 1; loopCounter++)
					{
						if (hiddenFields.Length > 0)
						{
							hiddenFields += "*&*";
						}
						// Exactly two fields are read from each hidden field entry.
						hiddenFields += ((object[])request.HiddenFields[loopCounter])[0] + "*|*" + ((object[])request.HiddenFields[loopCounter])[1];
					}
					
					if (request.StartFolders.Length > 0)
					{
						//StartFolders
						for (loopCounter = 0; loopCounter <= request.StartFolders.Length - 1; loopCounter++)
						{
							if (startFolders.Length > 0)
							{
								startFolders += "*&*";
							}
							// FolderID comes first and DatabaseID second. WebflowGetAllStepsJSON
							// reads them back in that order into FolderInfo.
							startFolders += request.StartFolders[loopCounter].FolderID + "*|*" + request.StartFolders[loopCounter].DatabaseID;
						}
					}
					
					// Only the exact, case-sensitive value "Modify" overwrites a step, and it does
					// so whether or not the step already exists. Any other Action value is treated
					// as a create.
					if (request.Action == "Modify")
					{
						response.StepExists = false;
						
						// Both branches write the same nineteen keys. Keep the two lists identical
						// so that a modified step and a created step store the same settings.
						settings.SetStepValue(stepName, "Description", request.Description);
						settings.SetStepValue(stepName, "DocType", request.DocType);
						settings.SetStepValue(stepName, "DocTypeID", request.DocTypeID);
						settings.SetStepValue(stepName, "QueryType", request.QueryType);
						settings.SetStepValue(stepName, "QueryPageSize", request.QueryPageSize);
						settings.SetStepValue(stepName, "QueryFieldRules", queryRules);
						settings.SetStepValue(stepName, "StartFolder", startFolders);
						settings.SetStepValue(stepName, "SubFolders", request.SubFolders);
						settings.SetStepValue(stepName, "QuerySet", request.QuerySet);
						settings.SetStepValue(stepName, "Query", request.Query);
						settings.SetStepValue(stepName, "QueryDatabaseID", request.QueryDatabaseID);
						settings.SetStepValue(stepName, "QueryPromptValues", promptValues);
						settings.SetStepValue(stepName, "QueryValidated", request.QueryValidated);
						settings.SetStepValue(stepName, "Roles", stepRoles);
						settings.SetStepValue(stepName, "ActionRules", actionRules);
						settings.SetStepValue(stepName, "ActionConditions", actionConditions);
						settings.SetStepValue(stepName, "ShowButtonsInQueryResults", request.ShowButtonsInQueryResults);
						settings.SetStepValue(stepName, "VisibleFields", visibleFields);
						settings.SetStepValue(stepName, "HiddenFields", hiddenFields);
						
						// The modify audit records the DocType that was just written.
						AuditWorkflowEvent(WorkflowAuditEvent.UserStepDocTypeModify, stepName, request.UserInfo, new string[]{"DocType"}, new string[]{request.DocType});
						
						// The step is passed to RemoveStepFromProcesses only after its new
						// settings are written, and only when the request flags the DocType as
						// changed.
						if (Convert.ToBoolean(request.DocTypeDirty))
						{
							RemoveStepFromProcesses(stepName);
						}
					}
					else
					{
						// A create never overwrites an existing step. It sets StepExists to true
						// and still returns result "0", so callers must check StepExists to detect
						// a duplicate name.
						if (settings.StepExists(stepName) == false)
						{
							response.StepExists = false;
							
							settings.SetStepValue(stepName, "Description", request.Description);
							settings.SetStepValue(stepName, "DocType", request.DocType);
							settings.SetStepValue(stepName, "DocTypeID", request.DocTypeID);
							settings.SetStepValue(stepName, "QueryType", request.QueryType);
							settings.SetStepValue(stepName, "QueryPageSize", request.QueryPageSize);
							settings.SetStepValue(stepName, "QueryFieldRules", queryRules);
							settings.SetStepValue(stepName, "StartFolder", startFolders);
							settings.SetStepValue(stepName, "SubFolders", request.SubFolders);
							settings.SetStepValue(stepName, "QuerySet", request.QuerySet);
							settings.SetStepValue(stepName, "Query", request.Query);
							settings.SetStepValue(stepName, "QueryDatabaseID", request.QueryDatabaseID);
							settings.SetStepValue(stepName, "QueryPromptValues", promptValues);
							settings.SetStepValue(stepName, "QueryValidated", request.QueryValidated);
							settings.SetStepValue(stepName, "Roles", stepRoles);
							settings.SetStepValue(stepName, "ActionRules", actionRules);
							settings.SetStepValue(stepName, "ActionConditions", actionConditions);
							settings.SetStepValue(stepName, "ShowButtonsInQueryResults", request.ShowButtonsInQueryResults);
							settings.SetStepValue(stepName, "VisibleFields", visibleFields);
							settings.SetStepValue(stepName, "HiddenFields", hiddenFields);
							
							// The audit entry is written only when a new step was actually stored.
							AuditWorkflowEvent(WorkflowAuditEvent.UserStepCreate, stepName, request.UserInfo, new string[]{"DocType"}, new string[]{request.DocType});
						}
						else
						{
							response.StepExists = true;
						}
					}
					
					response.ResultInfo.ResultCode = "0";
					response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
					response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
				}
				else
				{
					response.ResultInfo = retVal;
				}
			}
			catch (Exception ex)
			{
				DebugOut debugOut = new DebugOut();
				debugOut.LogError("WebflowSaveStepJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
			    debugOut.LogError(" " + ex.Source, "Webflow");
			    debugOut.LogError(" " + ex.StackTrace, "Webflow");
			    debugOut.LogError("---------------------------------------------------------------------", "Webflow");

				response.ResultInfo.ResultCode ="-5"; //Generic Server Error
				response.ResultInfo.ResultDetail = "Generic Server Error";
				response.ResultInfo.ResultMessage = "Generic Server Error";
			}
			return response;
		}

		#endregion WebflowSaveStepJSON		
		
		#region WebflowDeleteStepJSON
		
		/// <summary>
		/// WebflowDeleteStepJSON - JSON for deleting a webflow step needed for the new client application
		/// </summary>
		public WebflowDeleteStepJSONResponse WebflowDeleteStepJSON(WebflowDeleteStepJSONRequest request)
		{
			WebflowDeleteStepJSONResponse response = new WebflowDeleteStepJSONResponse();
			response.ResultInfo = new ResultInfo();
			ResultInfo retVal = new ResultInfo();
			
			try
			{
				if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref retVal, true))
				{
					Settings settings = new Settings();
					
					// If DeleteStep reports failure, the result is "50", no audit is written, and
					// processes are left alone. On success the step is audited and removed from
					// processes. If that removal throws, the result becomes "-5" even though the
					// step is already deleted.
					if (settings.DeleteStep(request.Name) == true)
					{
						AuditWorkflowEvent(WorkflowAuditEvent.UserStepDelete, request.Name, request.UserInfo);

						response.ResultInfo.ResultCode = "0";
						response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
						response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
						
						RemoveStepFromProcesses(request.Name);
					}
					else
					{
						response.ResultInfo.ResultCode = "50";
						response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeletingStepDetail");
						response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeletingMsg");
					}
				}
				else
				{
					response.ResultInfo = retVal;
				}
			}
			catch (Exception ex)
			{
				DebugOut debugOut = new DebugOut();
				debugOut.LogError("WebflowDeleteStepJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
			    debugOut.LogError(" " + ex.Source, "Webflow");
			    debugOut.LogError(" " + ex.StackTrace, "Webflow");
			    debugOut.LogError("---------------------------------------------------------------------", "Webflow");

				response.ResultInfo.ResultCode ="-5"; //Generic Server Error
				response.ResultInfo.ResultDetail = "Generic Server Error";
				response.ResultInfo.ResultMessage = "Generic Server Error";
			}
			return response;
		}		
		
		#endregion WebflowDeleteStepJSON
		
		#region WebflowTestDateJSON
		
		/// <summary>
		/// WebflowTestDateJSON - JSON for testing a webflow dateMask, needed for the new client application
		/// </summary>
		public WebflowTestDateJSONResponse WebflowTestDateJSON(WebflowTestDateJSONRequest request)
		{
			// This operation runs no authentication check, so it has no retVal.
			WebflowTestDateJSONResponse response = new WebflowTestDateJSONResponse();
			response.ResultInfo = new ResultInfo();
			
			try
			{
				// A mask without any of the three tokens returns "0" with an empty DateComputed
				// and an explanation in DateDetails, so an invalid mask is not an error result.
				// When a mask holds more than one token, the checks below give date-and-time
				// priority over date, and date over time.
				if (request.DateMask.Contains("**O:System Date And Time**") || request.DateMask.Contains("**O:System Date**") || request.DateMask.Contains("**O:System Time**"))
				{
					string dateDetails = "";
					
					// Perform an operation logic test to see if the date mask works
					string finalResult = CalculateDateTime(request.DateMask, ref dateDetails, DateTime.Now).ToString();
						
					if (request.DateMask.Contains("**O:System Date And Time**"))
					{
						response.DateComputed = finalResult;
					}
					else if (request.DateMask.Contains("**O:System Date**"))
					{
						// The date part is the text before the first space of the computed value.
						// If there is no space, the whole value is returned.
						response.DateComputed = finalResult.Split(' ')[0];
					}
					else if (request.DateMask.Contains("**O:System Time**"))
					{
						// The time part is taken as everything after the first space of the
						// computed value, the clock time and any day-period marker, so this
						// relies on the current culture's default DateTime format putting the
						// date first.
						response.DateComputed = finalResult.Substring(finalResult.IndexOf(' ') + 1);
					}
					
					// dateDetails is filled through the ref argument of CalculateDateTime and
					// returned as is.
					response.DateDetails = dateDetails;
				}
				else
				{
					response.DateComputed = "";
					response.DateDetails = rsMgr.GetText("WebflowSvcInvalidDateMask");
				}
						
				response.ResultInfo.ResultCode = "0";
				response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
				response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
			}
			catch (Exception ex)
			{
				DebugOut debugOut = new DebugOut();
				debugOut.LogError("WebflowTestDateJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
			    debugOut.LogError(" " + ex.Source, "Webflow");
			    debugOut.LogError(" " + ex.StackTrace, "Webflow");
			    debugOut.LogError("---------------------------------------------------------------------", "Webflow");

				response.ResultInfo.ResultCode ="-5"; //Generic Server Error
				response.ResultInfo.ResultDetail = "Generic Server Error";
				response.ResultInfo.ResultMessage = "Generic Server Error";
			}
			return response;
		}	
		
		#endregion WebflowTestDateJSON	
		
		#region WebflowGetAllWebShortcutsJSON
		
		/// <summary>
		/// WebflowGetAllWebShortcutsJSON - JSON for getting all web shortcuts needed for the new client application
		/// </summary>
		public WebflowGetAllWebShortcutsJSONResponse WebflowGetAllWebShortcutsJSON (WebflowGetAllWebShortcutsJSONRequest request)
		{
			WebflowGetAllWebShortcutsJSONResponse response = new WebflowGetAllWebShortcutsJSONResponse();
			response.ResultInfo = new ResultInfo();
			ResultInfo retVal = new ResultInfo();

			int loop = 0;

			try
			{
				if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref retVal, true))
				{
					Settings settings = new Settings();
					
					// Every stored web shortcut is returned, with no filter.
					ArrayList allWebShortcuts = settings.GetAllWebShortcuts();
					
					response.WSSettings = new WebShortcutSettings[allWebShortcuts.Count];
					// Roles[i] holds the split roles of WSSettings[i], so both arrays share the
					// shortcut's position.
					response.Roles = new string[allWebShortcuts.Count][];
					
					for (loop = 0; loop <= allWebShortcuts.Count - 1; loop++)
					{
						response.WSSettings[loop] = (WebShortcutSettings)allWebShortcuts[loop];
						
						
						// The empty case gives an empty array because splitting "" would produce
						// one empty role.
						if (response.WSSettings[loop].strRoles.Length > 0)
						{
							response.Roles[loop] = response.WSSettings[loop].strRoles.Split(new string[]{"*&*"}, System.StringSplitOptions.None);
						}
						else
						{
							response.Roles[loop] = new string[0];
						}
					}
					
					response.ResultInfo.ResultCode = "0";
					response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
					response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
				}
				else
				{
					response.ResultInfo = retVal;
				}
			}
			catch (Exception ex)
			{
				DebugOut debugOut = new DebugOut();
				debugOut.LogError("WebflowGetAllWebShortcutsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
			    debugOut.LogError(" " + ex.Source, "Webflow");
			    debugOut.LogError(" " + ex.StackTrace, "Webflow");
			    debugOut.LogError("---------------------------------------------------------------------", "Webflow");

				response.ResultInfo.ResultCode ="-5"; //Generic Server Error
				response.ResultInfo.ResultDetail = "Generic Server Error";
				response.ResultInfo.ResultMessage = "Generic Server Error";
			}
			return response;
		}

		#endregion WebflowGetAllWebShortcutsJSON		

		#region WebflowSaveWebShortcutJSON

		/// <summary>
		/// WebflowSaveWebShortcutJSON - JSON for save a webflow web shortcut needed for the new client application
		/// </summary>
		public WebflowSaveWebShortcutJSONResponse WebflowSaveWebShortcutJSON(WebflowSaveWebShortcutJSONRequest request)
		{
			WebflowSaveWebShortcutJSONResponse response = new WebflowSaveWebShortcutJSONResponse();
			response.ResultInfo = new ResultInfo();
			ResultInfo retVal = new ResultInfo();

			int loopCounter = 0;

			try
			{
				if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref retVal, true))
				{
					string webShortcutName = request.Name;
					Settings settings = new Settings();
					
					string webShortcutRoles = "";
					
					// Roles are joined with "*&*" as in WebflowSaveStepJSON, so an empty first
					// role is lost in the same way.
					for (loopCounter = 0; loopCounter <= request.Roles.Length - 1; loopCounter++)
					{
						if (webShortcutRoles.Length > 0)
						{
							webShortcutRoles += "*&*";
						}
						webShortcutRoles += request.Roles[loopCounter];
					}
					
					//Do a final check of the URL to see if its valid
					string cleanURL = "";
		
					if (request.URL.ToLower().StartsWith("http://") || request.URL.ToLower().StartsWith("https://"))
					{
					    cleanURL = request.URL;
					}
					else
					{
					    cleanURL = "http://" + request.URL;
					}  
					
					// Same pattern as steps: the exact value "Modify" overwrites without an
					// existence check, and any other value creates.
					if (request.Action == "Modify")
					{
						response.WebShortcutExists = false;
						
						settings.SetWebShortcutValue(webShortcutName, "Description", request.Description);
						settings.SetWebShortcutValue(webShortcutName, "URL", cleanURL);
						settings.SetWebShortcutValue(webShortcutName, "Roles", webShortcutRoles);
						
						AuditWorkflowEvent(WorkflowAuditEvent.InternetShortcutURLModify, webShortcutName, request.UserInfo, new string[]{"URL"}, new string[]{cleanURL});
					}
					else
					{
						// An existing shortcut is not overwritten. WebShortcutExists becomes true
						// while the result stays "0".
						if (settings.WebShortcutExists(webShortcutName) == false)
						{
							response.WebShortcutExists = false;
							
							settings.SetWebShortcutValue(webShortcutName, "Description", request.Description);
							settings.SetWebShortcutValue(webShortcutName, "URL", cleanURL);
							settings.SetWebShortcutValue(webShortcutName, "Roles", webShortcutRoles);
							
							AuditWorkflowEvent(WorkflowAuditEvent.InternetShortcutCreate, webShortcutName, request.UserInfo, new string[]{"URL"}, new string[]{cleanURL});
						}
						else
						{
							response.WebShortcutExists = true;
						}
					}
					
					response.ResultInfo.ResultCode = "0";
					response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
					response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");	
				}
				else
				{
					response.ResultInfo = retVal;
				}
			}
			catch (Exception ex)
			{
				DebugOut debugOut = new DebugOut();
				debugOut.LogError("WebflowSaveWebShortcutJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
			    debugOut.LogError(" " + ex.Source, "Webflow");
			    debugOut.LogError(" " + ex.StackTrace, "Webflow");
			    debugOut.LogError("---------------------------------------------------------------------", "Webflow");

				response.ResultInfo.ResultCode ="-5"; //Generic Server Error
				response.ResultInfo.ResultDetail = "Generic Server Error";
				response.ResultInfo.ResultMessage = "Generic Server Error";
			}
			return response;
		}

		#endregion WebflowSaveWebShortcutJSON		
		
		#region WebflowDeleteWebShortcutJSON
		
		/// <summary>
		/// WebflowDeleteWebShortcutJSON - JSON for deleting a webflow web shortcut needed for the new client application
		/// </summary>
		public WebflowDeleteWebShortcutJSONResponse WebflowDeleteWebShortcutJSON(WebflowDeleteWebShortcutJSONRequest request)
		{
			WebflowDeleteWebShortcutJSONResponse response = new WebflowDeleteWebShortcutJSONResponse();
			response.ResultInfo = new ResultInfo();
			ResultInfo retVal = new ResultInfo();

			// loopCounter walks the processes and loop walks the shortcut entries of one process.
			int loopCounter = 0;
			int loop = 0;
			
			try
			{
				if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref retVal, true))
				{
					Settings settings = new Settings();
					
					// Processes are rewritten only after the shortcut itself was deleted. A failed
					// delete returns "50" and leaves processes unchanged.
					if (settings.DeleteWebShortcut(request.Name) == true)
					{
						AuditWorkflowEvent(WorkflowAuditEvent.InternetShortcutDelete, request.Name, request.UserInfo);
						
						response.ResultInfo.ResultCode = "0";
						response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
						response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
						
						// Each process gets its WebShortcuts list rebuilt without this shortcut
						// and its NumberOfWebShortcuts reset. Every process is rewritten, even one
						// that did not reference the shortcut.
						ArrayList AllProcesses = settings.GetAllProcesses();
			
						for (loopCounter = 0; loopCounter <= AllProcesses.Count - 1; loopCounter++)
						{
							string webShortcutForProcess = "";
							int webShortcutForProcessCount = 0;
							
							ProcessSettings process = (ProcessSettings) AllProcesses[loopCounter];
							
							// Unlike the other splits in this class, this one uses
							// RemoveEmptyEntries. An empty list therefore gives no entries, and a
							// count of 0 is stored.
							string[] tmpArray = process.strWebShortcuts.Split(new string[]{"*&*"}, System.StringSplitOptions.RemoveEmptyEntries);
							
							for (loop = 0; loop <= tmpArray.Length - 1; loop++)
							{
								string[] workflowData = tmpArray[loop].Split(new string[]{"*|*"}, System.StringSplitOptions.None);
								
								// An entry is dropped only when field 0 equals the name and field
								// 1 is "Internet". With name "Docs", "Docs*|*Internet" is dropped,
								// while "Docs*|*Step" and "Other*|*Internet" are kept. Because ||
								// short-circuits, field 1 is read only when field 0 matches, so a
								// one-field entry throws only when it carries this name.
								if ((workflowData[0] != request.Name || workflowData[1] != "Internet") == true)
								{
									if (webShortcutForProcess.Length > 0)
									{
										webShortcutForProcess += "*&*";
									}
									// Kept entries are copied verbatim, joined with "*&*" as when
									// saving.
									webShortcutForProcess += tmpArray[loop];
									webShortcutForProcessCount++;
								}
							}
							
							settings.SetProcessValue(process.strName, "WebShortcuts", webShortcutForProcess);
							// The count holds only the kept entries, stored as a decimal string.
							settings.SetProcessValue(process.strName, "NumberOfWebShortcuts", webShortcutForProcessCount.ToString());
						}
					}
					else
					{
						// Code "50" is returned when DeleteWebShortcut reports failure.
						response.ResultInfo.ResultCode = "50";
						response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorDeleteingWebDetail");
						response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcErrorDeleteingMsg");
					}	
				}
				else
				{
					response.ResultInfo = retVal;
				}
			}
			catch (Exception ex)
			{
				DebugOut debugOut = new DebugOut();
				debugOut.LogError("WebflowDeleteWebShortcutJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
			    debugOut.LogError(" " + ex.Source, "Webflow");
			    debugOut.LogError(" " + ex.StackTrace, "Webflow");
			    debugOut.LogError("---------------------------------------------------------------------", "Webflow");

				response.ResultInfo.ResultCode ="-5"; //Generic Server Error
				response.ResultInfo.ResultDetail = "Generic Server Error";
				response.ResultInfo.ResultMessage = "Generic Server Error";
			}
			return response;
		}		
		
		#endregion WebflowDeleteWebShortcutJSON

        #endregion Webflow
	}
}

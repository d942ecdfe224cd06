/*
 * Serves a workflow client's web shortcut, query and document screens by turning stored step
 * settings into document-service requests and shaping the replies. The query entry points
 * authenticate the caller and fill a TagReplacementValues object from the request's step, role,
 * process and server details. They then expand tags in prompt values or criteria with
 * ReplaceAllTags, call the JSON proxy methods, and format results with ApplyFormatsQueryResults or
 * ApplyFormatsDocument. Document reads copy raw field values before formatting, and the full read
 * also gathers picklists the client has not cached. Most public methods catch exceptions, log them
 * through DebugOut and report result code "-5" with the message and stack trace instead of
 * throwing.
 */
using System;
using FBTypes = WebflowServiceProxy.FBDocumentService;
using FBAdministration = WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue;
using System.IO;
using System.Data.SqlClient;
using System.Collections;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace WebflowServiceProxy
{
	public partial class WebflowService :IWebflowService
	{
		/// <summary>
		/// Builds a UserWebShortcut from a login object and a role. It sets the event-hook and
		/// south-panel flags when a lookup row matches both the shortcut name and its type. Each
		/// objEventHooks row is read as [name, type] and each objSouthPanel row as [name, type,
		/// height], and the first matching row wins. Any failure, such as casting to the wrong
		/// settings type, is logged and the partly filled object is still returned.
		/// </summary>
		private UserWebShortcut BuildWebShortcutObject(LoginWebflowObject lwObject,LoginRole lRole, object[][] objEventHooks,object[][] objSouthPanel)
		{
			UserWebShortcut uwObject = new UserWebShortcut();
			int iCount = 0;
		
			try
			{
				// Defaults are set first so that a shortcut with no matching rows, or one that
				// fails part way, still reports "false" flags and an empty height.
				uwObject.TriggerEventHooks = "false";
				uwObject.ShowSouthPanel = "false";
				uwObject.SouthPanelHeight = "";
		
				// Only the exact, case-sensitive string "Internet" takes this branch. Every other
				// type, including null, is cast to FormItSettings below, and that cast throws into
				// the catch if the object is some other type.
				if (lwObject.strObjectType =="Internet")
				{
					WebShortcutSettings object1 =(WebShortcutSettings)lwObject.objObject;
					
					uwObject.WebShortcutName = object1.strName;
					uwObject.WebShortcutDescription = object1.strDescription;
					uwObject.WebShortcutType = "Internet";
					uwObject.WebShortcutURL = object1.strURL;
					// The (string) casts throw InvalidCastException if a row cell is not a string,
					// which ends the build through the catch.
					for (iCount = 0; iCount <= objEventHooks.Length-1; iCount++)
					{
						if (((string)objEventHooks[iCount][0] == object1.strName)&& ((string)objEventHooks[iCount][1] == "Internet"))
						{
							uwObject.TriggerEventHooks = "true";
							break;
						}	
					}

					// The height is taken from the third cell of the first matching row, so a
					// matching row with fewer than three cells throws IndexOutOfRangeException.
					for (iCount = 0; iCount <= objSouthPanel.Length-1; iCount++)
					{
						if (((string)objSouthPanel[iCount][0] == object1.strName)&& ((string)objSouthPanel[iCount][1] == "Internet"))
						{
							uwObject.ShowSouthPanel = "true";
							uwObject.SouthPanelHeight = (string)objSouthPanel[iCount][2];
							break;
						}	
					}
				}
				else
				{
					FormItSettings object1 =(FormItSettings)lwObject.objObject;
					
					uwObject.WebShortcutName = object1.strName;
					uwObject.WebShortcutDescription = object1.strDescription;
					uwObject.WebShortcutType = "FormIt";
					uwObject.WebShortcutURL = object1.strURL;
				
					for (iCount = 0; iCount <= objEventHooks.Length-1; iCount++)
					{
						if (((string)objEventHooks[iCount][0] == object1.strName)&& ((string)objEventHooks[iCount][1] == "FormIt"))

						{
							uwObject.TriggerEventHooks = "true";
							break;
						}	
					}

					for (iCount = 0; iCount <= objSouthPanel.Length-1; iCount++)
					{
						if (((string)objSouthPanel[iCount][0] == object1.strName)&& ((string)objSouthPanel[iCount][1] == "FormIt"))
						{
							uwObject.ShowSouthPanel = "true";
							uwObject.SouthPanelHeight = (string)objSouthPanel[iCount][2];
							break;
						}	
					}
				}

				string[] strURLSections = uwObject.WebShortcutURL.Split('/');

				for (iCount = 0; iCount <= strURLSections.Length-1; iCount++)
				{
					if (iCount < 3)
					{
						// If WebShortcutFavicon starts out null, C# string concatenation treats it
						// as empty, so the first piece is not prefixed by anything.
						uwObject.WebShortcutFavicon = uwObject.WebShortcutFavicon + strURLSections[iCount] + @"/";
					}
				}

				uwObject.WebShortcutFavicon = uwObject.WebShortcutFavicon + "favicon.ico";
				// The role is copied field by field from LoginRole into a new UserRole object.
				uwObject.Role = new UserRole();

				uwObject.Role.RoleName = lRole.strRoleName;
				uwObject.Role.RoleDescription = lRole.strRoleDescription;
				uwObject.Role.Inherited = lRole.bInherited;
				uwObject.Role.InheritedFrom = lRole.strInheritedFrom;
				uwObject.Role.User = lRole.strUser;
				uwObject.Role.UserEmail = lRole.strUserEmail;
				uwObject.Role.OutOfTheOfficeUser = lRole.strOutOfTheOfficeUser;
				uwObject.Role.OutOfTheOfficeUserEmail = lRole.strOutOfTheOfficeUserEmail;
			}
			catch(Exception exc)
			{
				// Errors are logged rather than rethrown, so callers get an object whose later
				// fields may be unset.
				DebugOut dbg = new DebugOut();
				dbg.LogError("BuildWebShortcutObject - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
				dbg.LogError(" " + exc.Source, "Webflow");
				dbg.LogError(" " + exc.StackTrace, "Webflow");
				dbg.LogError("---------------------------------------------------------------------", "Webflow");
			}

			return uwObject;
		}

		/// <summary>
		/// Runs the query configured on a workflow step and returns one page of document results.
		/// After authentication it fills the tag values. It then either fills a saved query's
		/// prompts and runs it by type, or builds an ad hoc federated query from the step's browse
		/// settings. Both paths wrap the single DocumentResults in a one-element array and apply
		/// display formats.
		/// </summary>
		public WebflowWebQueryJSONResponse WebflowWebQueryJSON(WebflowWebQueryJSONRequest request)
		{
		
			WebflowWebQueryJSONResponse lsRtn = new WebflowWebQueryJSONResponse();
			lsRtn.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
			
			// Authentication writes its outcome into this separate object, which is copied to the
			// response only when authentication fails.
			DORLERIA.FortisBlue.DataContracts.ResultInfo lsResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
			lsRtn.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();

			Settings lsSettings = new Settings();
			

			int iCount = 0;

			try
			{
				if (IsFortisBlueUserAuthenticated(request.UserInfo,ref lsResultInfo,true))
				{
					// The document tags hold the requested type in both the name and ID fields,
					// with database and document identifiers set to empty strings.
					TagReplacementValues tagReplacementVals = new TagReplacementValues();

					tagReplacementVals.DocumentTags.Database = "";
					tagReplacementVals.DocumentTags.DatabaseID = "";
					tagReplacementVals.DocumentTags.DocumentType = request.DocType;
					tagReplacementVals.DocumentTags.DocumentTypeID = request.DocType;
					tagReplacementVals.DocumentTags.DocumentID = "";
					tagReplacementVals.DocumentTags.DocumentVersionID = "";

					tagReplacementVals.UserTags.User = request.Step.Role.User;
					tagReplacementVals.UserTags.UserEmail = request.Step.Role.UserEmail;
					tagReplacementVals.UserTags.OOTOUser = request.Step.Role.OutOfTheOfficeUser;
					tagReplacementVals.UserTags.OOTOUserEmail = request.Step.Role.OutOfTheOfficeUserEmail;

					// Role tags receive the roles getAllRoles derives from the caller's users and
					// groups sorted by user ID. They also receive every user setting GetAllUsers
					// returns, copied from the ArrayList into a typed array.
					tagReplacementVals.RoleTags.Roles = getAllRoles(GetSortedBlueUsersAndGroups(FBConvertUserInfo(request.UserInfo),SortType.UserID),false);

					ArrayList arlUserSettings = lsSettings.GetAllUsers(false);
						
					tagReplacementVals.RoleTags.USSettings = new UserSettings[arlUserSettings.Count];
					tagReplacementVals.RoleTags.CurrentRoleName = request.Step.Role.RoleName;

					for (iCount = 0; iCount <= arlUserSettings.Count-1; iCount++)
					{
						tagReplacementVals.RoleTags.USSettings[iCount] = (UserSettings)arlUserSettings[iCount];
					}

					// DateAndTime is the server's local time and GUID is new on every call, so
					// each request expands those tags to fresh values.
					tagReplacementVals.OtherTags.DateAndTime = DateTime.Now;
					tagReplacementVals.OtherTags.ServerName = Environment.MachineName;
					tagReplacementVals.OtherTags.ServerDomain = Environment.UserDomainName;
					tagReplacementVals.OtherTags.ProcessName = request.ProcessName;
					tagReplacementVals.OtherTags.ProcessDescription = request.ProcessDescription;
					tagReplacementVals.OtherTags.StepName = request.Step.StepName;
					tagReplacementVals.OtherTags.StepDescription = request.Step.StepDescription;
					tagReplacementVals.OtherTags.RoleName = request.Step.Role.RoleName;
					tagReplacementVals.OtherTags.RoleDescription = request.Step.Role.RoleDescription;
					tagReplacementVals.OtherTags.GUID = Guid.NewGuid().ToString();

					UserStep lsStep = request.Step;

					// The step type must equal "Saved Query" or "Browse Query" exactly. Any other
					// value, including null, yields result code "500" with resource text.
					if(lsStep.StepQueryType  == "Saved Query")
					{
						DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest lsQPRequest = new DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest();
						DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond lsQPResponse = new DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond();
				
						DORLERIA.FortisBlue.DataContracts.QueryRunByTypeRequest lsRequest2 = new DORLERIA.FortisBlue.DataContracts.QueryRunByTypeRequest();
						DORLERIA.FortisBlue.DataContracts.QueryRunByTypeResponse lsResponse2 = new DORLERIA.FortisBlue.DataContracts.QueryRunByTypeResponse();

						// new Guid throws FormatException on a malformed database or query ID,
						// which lands in the catch as result code "-5".
						lsQPRequest.DatabaseId = new Guid(lsStep.StepFortisQuery.DatabaseID);
						lsQPRequest.QueryId = new Guid(lsStep.StepFortisQuery.Query);
						lsQPRequest.UserInfo = request.UserInfo;

						// The server's prompt definitions are fetched first and reused as the run
						// request's prompts, so only prompts the server already knows can receive
						// values.
						lsQPResponse = QueryPromptsGetJSONProxy(lsQPRequest);

						lsRequest2.DatabaseId = new Guid(lsStep.StepFortisQuery.DatabaseID);
						lsRequest2.QueryId = new Guid(lsStep.StepFortisQuery.Query);

						lsRequest2.QueryPrompts = lsQPResponse.QueryPrompts;

						// Each configured prompt is an object[] of [prompt string, value
						// template]. Every server prompt whose PromptString equals the configured
						// name gets the tag-expanded value, so when two configured entries share a
						// name the later one wins. Server prompts with no matching entry keep
						// whatever PromptResult the server returned.
						for(int i=0; i<lsStep.StepFortisQuery.QueryPrompts.Length; i++)
						{
							if(lsRequest2.QueryPrompts.PromptFields != null)
							{
								
								for(int j=0; j<lsRequest2.QueryPrompts.PromptFields.Length; j++)
								{
									if(lsRequest2.QueryPrompts.PromptFields[j].PromptString == ((object[])(lsStep.StepFortisQuery.QueryPrompts)[i])[0].ToString())
									{
										lsRequest2.QueryPrompts.PromptFields[j].PromptResult = ReplaceAllTags(((object[])lsStep.StepFortisQuery.QueryPrompts[i])[1].ToString(), tagReplacementVals, false, true,false);
									}
								}
							}
						}

						lsRequest2.UserInfo = request.UserInfo;
						lsRequest2.TypeNameOrID = request.DocType;
						lsRequest2.StartRow = request.StartRow;
						lsRequest2.EndRow = request.EndRow;
						lsRequest2.GetCount = request.GetCount;
						lsRequest2.SortOverrideField = request.SortOverrideField;

						// Paging, count and sort override pass straight through from the request.
						lsResponse2 = QueryRunByTypeJSONProxy(lsRequest2);
						lsRtn.Documents = new DORLERIA.FortisBlue.DataContracts.DocumentResults[1];
						lsRtn.Documents[0] = lsResponse2.DocumentResults;
						lsRtn.ResultInfo = FBConvertResultInfo(lsResponse2.ResultInfo);
						lsRtn.UserInfo = lsResponse2.UserInfo;
						lsRtn.Count = (int)lsResponse2.Count;

						// Formatting is skipped when the reply has no results object, leaving a
						// null entry in the one-element array.
						if(lsRtn.Documents[0] != null)
						{
							lsRtn.Documents[0] = ApplyFormatsQueryResults(lsRtn.Documents[0]);
						}
					}
					else if (lsStep.StepQueryType  == "Browse Query") 
					{
						DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest lsRequest2 = new DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest();
						// The first start folder supplies the database for both the request and
						// its query definition, and also the folder searched by the single query
						// type. The step therefore needs at least one start folder, or indexing
						// throws.
						lsRequest2.DatabaseId = new Guid(request.Step.StepBrowseQuery.StartFolders[0].DatabaseID);

						lsRequest2.QueryDef = (DORLERIA.FortisBlue.DataContracts.FederatedQuery)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DORLERIA.FortisBlue.DataContracts.FederatedQuery)); // 013's FederatedQuery has only the constructor from the server type

						lsRequest2.QueryDef.DatabaseId = new Guid(request.Step.StepBrowseQuery.StartFolders[0].DatabaseID);

						lsRequest2.TypeNameOrID = request.Step.StepBrowseQuery.DocTypeID;
						lsRequest2.StartRow = request.StartRow;
						lsRequest2.EndRow = request.EndRow;
						lsRequest2.GetCount = request.GetCount;
						lsRequest2.SortOverrideField = request.SortOverrideField;

						// Every start folder becomes a Location with its own container and
						// database IDs.
						lsRequest2.QueryDef.Locations = new DORLERIA.FortisBlue.DataContracts.Location[request.Step.StepBrowseQuery.StartFolders.Length];

						for (int i = 0; i < request.Step.StepBrowseQuery.StartFolders.Length; i++)
						{
							lsRequest2.QueryDef.Locations[i] = new DORLERIA.FortisBlue.DataContracts.Location();
							lsRequest2.QueryDef.Locations[i].ContainerID = new Guid(request.Step.StepBrowseQuery.StartFolders[i].FolderID);
							lsRequest2.QueryDef.Locations[i].DatabaseID = new Guid(request.Step.StepBrowseQuery.StartFolders[i].DatabaseID);
						}

						// Exactly one query type is sent, for the step's document type. DocTypeID
						// must parse as a Guid here even though it is also passed as TypeNameOrID.
						lsRequest2.QueryDef.QueryTypes = new DORLERIA.FortisBlue.DataContracts.QueryType[1];

						lsRequest2.QueryDef.QueryTypes[0] = new DORLERIA.FortisBlue.DataContracts.QueryType();
						
						lsRequest2.QueryDef.QueryTypes[0].TypeID = new Guid(request.Step.StepBrowseQuery.DocTypeID);
						lsRequest2.QueryDef.QueryTypes[0].DatabaseID = new Guid(request.Step.StepBrowseQuery.StartFolders[0].DatabaseID);
						
						// Only the text "true", in any letter case, turns on subfolder search. Any
						// other text gives false, and a null value throws.
						lsRequest2.QueryDef.QueryTypes[0].SearchSubFolders = (request.Step.StepBrowseQuery.SubFolders.ToLower() == "true");

						lsRequest2.QueryDef.QueryTypes[0].SearchFolderID = new Guid(request.Step.StepBrowseQuery.StartFolders[0].FolderID);
						lsRequest2.QueryDef.QueryTypes[0].SelectFields = null;
						lsRequest2.QueryDef.QueryTypes[0].CriteriaFields = new DORLERIA.FortisBlue.DataContracts.CriteriaField[request.Step.StepBrowseQuery.StepBrowseQueryFieldRules.Length];

						// Each field rule becomes one criterion. Operators are stored as numeric
						// strings and cast to the enum types, so "0" maps to the member with value
						// 0. A null string converts to 0, a non-numeric one makes Convert.ToInt32
						// throw, and a number with no named member is still cast without error.
						for(int i=0; i<request.Step.StepBrowseQuery.StepBrowseQueryFieldRules.Length; i++)
						{
							lsRequest2.QueryDef.QueryTypes[0].CriteriaFields[i] = new DORLERIA.FortisBlue.DataContracts.CriteriaField();

							string strQOperator = request.Step.StepBrowseQuery.StepBrowseQueryFieldRules[i].QOperator;
							string strQContinue = request.Step.StepBrowseQuery.StepBrowseQueryFieldRules[i].QContinue;
							Guid guidQFieldID = new Guid(request.Step.StepBrowseQuery.StepBrowseQueryFieldRules[i].QFieldID);

							lsRequest2.QueryDef.QueryTypes[0].CriteriaFields[i].SearchOperator = (DORLERIA.FortisBlue.DataContracts.SearchOperators)Convert.ToInt32(strQOperator);
							lsRequest2.QueryDef.QueryTypes[0].CriteriaFields[i].ContinuationOperator =  (DORLERIA.FortisBlue.DataContracts.ContinuationOperators)Convert.ToInt32(strQContinue);
							lsRequest2.QueryDef.QueryTypes[0].CriteriaFields[i].FieldID = guidQFieldID;
							// Criteria values may hold tags, which are expanded with the same tag
							// set and flags used for saved-query prompts.
							lsRequest2.QueryDef.QueryTypes[0].CriteriaFields[i].Criteria = ReplaceAllTags(request.Step.StepBrowseQuery.StepBrowseQueryFieldRules[i].QValue, tagReplacementVals, false, true, false);
						}

						lsRequest2.UserInfo = request.UserInfo;

						DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse lsResponse2 = new DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse();
						lsResponse2 = FederatedQueryRunAdHocByTypeJSONProxy(lsRequest2);

						lsRtn.Documents = new DORLERIA.FortisBlue.DataContracts.DocumentResults[1];
						lsRtn.Documents[0] = lsResponse2.DocumentResults;
						lsRtn.ResultInfo = FBConvertResultInfo(lsResponse2.ResultInfo);
						lsRtn.UserInfo = lsResponse2.UserInfo;
						lsRtn.Count = (int)lsResponse2.Count;

						if(lsRtn.Documents[0] != null)
						{
							lsRtn.Documents[0] = ApplyFormatsQueryResults(lsRtn.Documents[0]);
						}
					}
					else
					{
						lsRtn.ResultInfo.ResultCode = "500";
						lsRtn.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcStepNoQueryDetail");
						lsRtn.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcStepNoQueryMsg");
					}
				}
				else
				{
					
					// A failed authentication returns its converted result info with no documents.
					lsRtn.ResultInfo = FBConvertResultInfo(lsResultInfo);
				}

			}
			catch(Exception exc)
			{
				DebugOut dbg = new DebugOut();
				dbg.LogError("WebflowWebQueryJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
				dbg.LogError(" " + exc.Source, "Webflow");
				dbg.LogError(" " + exc.StackTrace, "Webflow");
				dbg.LogError("---------------------------------------------------------------------", "Webflow");
				// The catch writes into whichever ResultInfo the response holds at that point, so
				// a call that fails late keeps any documents already set beside the "-5" code.
				lsRtn.ResultInfo.ResultCode = "-5";
				lsRtn.ResultInfo.ResultDetail = exc.StackTrace;
				lsRtn.ResultInfo.ResultMessage = exc.Message;
			}
			
			return lsRtn;

		}

		/// <summary>
		/// Runs a caller-built federated query after expanding tags in every criterion and prompt
		/// result. Only DateAndTime is filled in the tag set, so other tags carry no
		/// request-specific values here. The request is changed in place before it is passed on,
		/// and there is no try/catch, so exceptions reach the caller.
		/// </summary>
		public DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse WebflowFederatedQueryRunAdHocByTypeJSON(DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest request)
		{
			TagReplacementValues tagReplacementVals = new TagReplacementValues();

			tagReplacementVals.OtherTags.DateAndTime = DateTime.Now;

			// Null query definitions, query type lists, criterion lists and prompt lists are each
			// skipped, so a request with none of them goes to the proxy unchanged.
			if(request.QueryDef != null && request.QueryDef.QueryTypes != null)
			{
				for(int i=0; i<request.QueryDef.QueryTypes.Length; i++)
				{
					if(request.QueryDef.QueryTypes[i].CriteriaFields != null)
					{
						for (int j = 0; j < request.QueryDef.QueryTypes[i].CriteriaFields.Length; j++)
						{
							// The first flag passed to ReplaceAllTags is true here, while the
							// step-driven methods above pass false.
							request.QueryDef.QueryTypes[i].CriteriaFields[j].Criteria = ReplaceAllTags(request.QueryDef.QueryTypes[i].CriteriaFields[j].Criteria, tagReplacementVals, true, true, false);
						}
					}
				}
			}

			if(request.QueryPrompts != null)
			{
				if(request.QueryPrompts.PromptFields != null)
				{
					for(int i=0; i<request.QueryPrompts.PromptFields.Length; i++)
					{
						request.QueryPrompts.PromptFields[i].PromptResult = ReplaceAllTags(request.QueryPrompts.PromptFields[i].PromptResult, tagReplacementVals, true, true, false);
					}
				}
			}

			DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse response = FederatedQueryRunAdHocByTypeJSONProxy(request);
		
			return response;
		}

		/// <summary>
		/// Returns the parameters a step's query would use, without running it. It builds the same
		/// tag set as WebflowWebQueryJSON. It then passes the step type along with both the
		/// saved-query and browse-query settings to GetQueryParameters.
		/// </summary>
		public WebflowGetQueryParametersResponse WebflowGetQueryParametersJSON(WebflowGetQueryParametersRequest request)
		{
			WebflowGetQueryParametersResponse lsRtn = new WebflowGetQueryParametersResponse();
			lsRtn.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			DORLERIA.FortisBlue.DataContracts.ResultInfo lsResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
			Settings lsSettings = new Settings();

			int iCount = 0;

			try
			{
				if (IsFortisBlueUserAuthenticated(request.UserInfo,ref lsResultInfo,true))
				{
					TagReplacementValues tagReplacementVals = new TagReplacementValues();

					tagReplacementVals.DocumentTags.Database = "";
					tagReplacementVals.DocumentTags.DatabaseID = "";
					tagReplacementVals.DocumentTags.DocumentType = request.DocType;
					tagReplacementVals.DocumentTags.DocumentTypeID = request.DocType;
					tagReplacementVals.DocumentTags.DocumentID = "";
					tagReplacementVals.DocumentTags.DocumentVersionID = "";

					tagReplacementVals.UserTags.User = request.Step.Role.User;
					tagReplacementVals.UserTags.UserEmail = request.Step.Role.UserEmail;
					tagReplacementVals.UserTags.OOTOUser = request.Step.Role.OutOfTheOfficeUser;
					tagReplacementVals.UserTags.OOTOUserEmail = request.Step.Role.OutOfTheOfficeUserEmail;

					tagReplacementVals.RoleTags.Roles = getAllRoles(GetSortedBlueUsersAndGroups(FBConvertUserInfo(request.UserInfo),SortType.UserID),false);

					ArrayList arlUserSettings = lsSettings.GetAllUsers(false);
						
					tagReplacementVals.RoleTags.USSettings = new UserSettings[arlUserSettings.Count];
					tagReplacementVals.RoleTags.CurrentRoleName = request.Step.Role.RoleName;

					for (iCount = 0; iCount <= arlUserSettings.Count-1; iCount++)
					{
						tagReplacementVals.RoleTags.USSettings[iCount] = (UserSettings)arlUserSettings[iCount];
					}

					tagReplacementVals.OtherTags.DateAndTime = DateTime.Now;
					tagReplacementVals.OtherTags.ServerName = Environment.MachineName;
					tagReplacementVals.OtherTags.ServerDomain = Environment.UserDomainName;
					tagReplacementVals.OtherTags.ProcessName = request.ProcessName;
					tagReplacementVals.OtherTags.ProcessDescription = request.ProcessDescription;
					tagReplacementVals.OtherTags.StepName = request.Step.StepName;
					tagReplacementVals.OtherTags.StepDescription = request.Step.StepDescription;
					tagReplacementVals.OtherTags.RoleName = request.Step.Role.RoleName;
					tagReplacementVals.OtherTags.RoleDescription = request.Step.Role.RoleDescription;
					tagReplacementVals.OtherTags.GUID = Guid.NewGuid().ToString();

					UserStep lsStep = request.Step;

					// Both accepted types go through the same call, so StepFortisQuery and
					// StepBrowseQuery are both read whatever the type, and either being null
					// throws into the catch.
					if(lsStep.StepQueryType  == "Saved Query" ||  lsStep.StepQueryType == "Browse Query")
					{
						bool subFolders = false;
						// bool.TryParse accepts "true" or "false" in any case and leaves
						// subFolders false for null or other text. The ToLower check in
						// WebflowWebQueryJSON instead throws on null.
						bool.TryParse(request.Step.StepBrowseQuery.SubFolders, out subFolders);

						// The response is replaced wholesale by the helper's result rather than
						// filled in.
						lsRtn = GetQueryParameters(request.UserInfo, lsStep.StepQueryType, lsStep.StepFortisQuery.DatabaseID, lsStep.StepFortisQuery.Query, request.DocType, request.DocTypeID, lsStep.StepFortisQuery.QueryPrompts, request.Step.StepBrowseQuery.StartFolders, request.Step.StepBrowseQuery.StepBrowseQueryFieldRules, subFolders, tagReplacementVals);
					}
					else
					{
						lsRtn.ResultInfo.ResultCode = "500";
						lsRtn.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcStepNoQueryDetail");
						lsRtn.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcStepNoQueryMsg");
					}
				}
				else
				{
					// On failed authentication the result info is returned as is, without the
					// FBConvertResultInfo step the other methods apply.
					lsRtn.ResultInfo = lsResultInfo;
				}
			}
			catch(Exception exc)
			{
				DebugOut dbg = new DebugOut();
				dbg.LogError("WebflowGetQueryParametersJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
				dbg.LogError(" " + exc.Source, "Webflow");
				dbg.LogError(" " + exc.StackTrace, "Webflow");
				dbg.LogError("---------------------------------------------------------------------", "Webflow");
				lsRtn.ResultInfo.ResultCode = "-5";
				lsRtn.ResultInfo.ResultDetail = exc.StackTrace;
				lsRtn.ResultInfo.ResultMessage = exc.Message;
			}
			
			return lsRtn;
		}

		/// <summary>
		/// Loads one document with its type's fields, field groups and field group data, formats it
		/// for display, and attaches the picklists its fields use. Raw field values are copied
		/// before formatting. Picklists the client reports as already cached are not fetched again.
		/// </summary>
		public WebflowWebGetDocumentJSONResponse WebflowWebGetDocumentJSON(WebflowWebGetDocumentJSONRequest request)
		{	
			WebflowWebGetDocumentJSONResponse lsRtn = new WebflowWebGetDocumentJSONResponse();
			lsRtn.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
			
			DORLERIA.FortisBlue.DataContracts.ResultInfo lsResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			lsRtn.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			
			Settings lsSettings = new Settings();

			int iCount = 0;
			int iCount2 = 0;

			try
			{
				if (IsFortisBlueUserAuthenticated(request.UserInfo,ref lsResultInfo,true))
				{
					DORLERIA.FortisBlue.DataContracts.RenderPagesAndDataGetRequest lsRequest = new DORLERIA.FortisBlue.DataContracts.RenderPagesAndDataGetRequest();
					DORLERIA.FortisBlue.DataContracts.RenderPagesAndDataGetRespond lsResponse = new DORLERIA.FortisBlue.DataContracts.RenderPagesAndDataGetRespond();

					lsRequest.UserInfo = request.UserInfo;
					// Database and DocID must be Guid strings; a malformed value throws
					// FormatException and returns "-5".
					lsRequest.DatabaseId = new Guid(request.Database);
					lsRequest.DocumentId = new Guid(request.DocID);
			
					lsResponse = DocumentRenderAndGetJSONProxy(lsRequest);
					
					lsRtn.ResultInfo = FBConvertResultInfo(lsResponse.ResultInfo);
					lsRtn.UserInfo = lsResponse.UserInfo;

					// Only result code "0" fills the document parts. Any other code returns the
					// converted result info with the document fields unset.
					if(lsResponse.ResultInfo.ResultCode == "0")
					{
						lsRtn.DocumentTypeID = lsResponse.DocumentResults.TypeID;
						lsRtn.DocTypeFields = lsResponse.DocumentResults.Fields;
						// Only the first document of the results is used; an empty Documents array
						// throws into the catch.
						lsRtn.Document = lsResponse.DocumentResults.Documents[0];
						lsRtn.DocTypeFieldGroups = lsResponse.DocumentResults.FieldGroups;
						lsRtn.FieldGroupData = lsResponse.DocumentResults.Documents[0].FieldGroupData;

						//So we have a collection of the field info in their original fortis context ie numbers rather then strings of the phone numbers.
						//Used for standard pickers to marry with the value where the DisplayedfieldData will have been change to strings, and in cases to facilitate
						//display of formats from the database (ie SSN)
						 
						if(lsRtn.Document.FieldData == null) 
						{
							lsRtn.OriginalFields = new string[0];
						}
						else 
						{
							// The values are copied into a new array, so OriginalFields keeps the
							// unformatted text even if ApplyFormatsDocument changes FieldData on
							// the same document object.
							lsRtn.OriginalFields = new String[lsRtn.Document.FieldData.Length];

							for(int i=0; i < lsRtn.OriginalFields.Length; i++)
							{
								lsRtn.OriginalFields[i] = lsRtn.Document.FieldData[i];
							}
						}

						// Formatting needs the field definitions; without them the document is
						// returned unformatted.
						if(lsRtn.DocTypeFields != null && lsRtn.Document != null)
						{
							lsRtn.Document = ApplyFormatsDocument(lsRtn.DocTypeFields, lsRtn.Document);
						}

						// The document address is the host value passed in by the caller, copied
						// unchanged.
						lsRtn.DocURL = request.WebflowWebServicesHost;

						ArrayList alPickListResults = new ArrayList();

						DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRequest lsRequest2 = new DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRequest();
						lsRequest2.UserInfo = request.UserInfo;

						// One request object is reused for every picklist fetch, with its ID array
						// replaced each time.
						bool picklistCached = false;
						if (lsRtn.DocTypeFields != null)
						{
							for(iCount = 0; iCount <= lsRtn.DocTypeFields.Length-1;iCount++)
							{
								picklistCached = false;
							
								if (lsRtn.DocTypeFields[iCount].PicklistID != Guid.Empty) 

								{
									// A null cache list is replaced on the request itself with an
									// empty array, so every picklist counts as uncached.
									if (request.PickListsCached == null)
									{
										request.PickListsCached = new string[0];
									}	
							
									// The match compares Guid.ToString(), which gives the
									// lowercase hyphenated form, using case-sensitive ==. Cached
									// IDs sent in upper case or with braces are therefore not
									// recognised and are fetched again.
									for(iCount2 = 0; iCount2 <= request.PickListsCached.Length-1;iCount2++)
									{
										if (lsRtn.DocTypeFields[iCount].PicklistID.ToString() == request.PickListsCached[iCount2])
										{
											//We have already cached the given picklist just bypass the call for it.
											picklistCached = true;
											break;
										}
									}

									// Picklists are fetched one per field. Two fields that share
									// an uncached picklist each fetch it and add it, so the result
									// can hold the same definition twice.
									if (!picklistCached)
									{
										lsRequest2.PickListIds = new Guid[1];
										lsRequest2.PickListIds[0] = lsRtn.DocTypeFields[iCount].PicklistID;

										DORLERIA.FortisBlue.DataContracts.PickListGetListWithDataRespond lsResponse2 = PickListGetJSONProxy(lsRequest2);

										// A failed fetch is dropped without an error; only the
										// first definition of a successful reply is kept.
										if (lsResponse2.ResultInfo.ResultCode == "0")
										{
											alPickListResults.Add(lsResponse2.PicklistDefinitions[0]);
										}
									}
								}
							}
						}

						// The ArrayList is copied into a typed array in fetch order, which follows
						// field order. With no fetched picklists the array is empty, not null.
						lsRtn.PickLists = new DORLERIA.FortisBlue.DataContracts.PicklistDefinition[alPickListResults.Count];
						for(iCount = 0; iCount <= alPickListResults.Count-1; iCount++)
						{
							lsRtn.PickLists[iCount] = (DORLERIA.FortisBlue.DataContracts.PicklistDefinition)alPickListResults[iCount];
						}

					}
				}
				else
				{
					lsRtn.ResultInfo = FBConvertResultInfo(lsResultInfo);
				}

			}
			catch(Exception exc)
			{
				DebugOut dbg = new DebugOut();
				dbg.LogError("WebflowWebGetDocumentJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
				dbg.LogError(" " + exc.Source, "Webflow");
				dbg.LogError(" " + exc.StackTrace, "Webflow");
				dbg.LogError("---------------------------------------------------------------------", "Webflow");
				lsRtn.ResultInfo.ResultCode = "-5";
				lsRtn.ResultInfo.ResultDetail = exc.StackTrace;
				lsRtn.ResultInfo.ResultMessage = exc.Message;
			}
			
			return lsRtn;
		}

		/// <summary>
		/// Deletes temporary files from the PDFTemp folder under the base directory, taking each
		/// file name from the last segment of a given URL. Paths that resolve outside that folder
		/// are skipped, and the call reports success once every URL has been handled.
		/// </summary>
		public WebflowWebCleanDocumentsJSONResponse WebflowWebCleanDocumentsJSON(WebflowWebCleanDocumentsJSONRequest request)
		{
			WebflowWebCleanDocumentsJSONResponse response = new WebflowWebCleanDocumentsJSONResponse();
			response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
			Settings set = new Settings();

			try
			{
				// Both paths are normalised with Path.GetFullPath so the prefix test compares
				// resolved locations. For a last segment of "..", the path resolves to the base
				// directory itself, which does not start with the PDFTemp path, so it is skipped.
				string strDirectory = set.GetBaseDirectory() + @"\PDFTemp\";
				string strFullDirectory = Path.GetFullPath(strDirectory);
				// A null DocumentURLs array throws on Length and is reported as "-5". An empty one
				// deletes nothing and still reports success.
				for(int i = 0; i <= request.DocumentURLs.Length-1;i++)
				{
					// Only the text after the last slash is used, so any folders named in the URL
					// are ignored; a URL with no slash is taken whole.
					string[] strDocument = request.DocumentURLs[i].Split('/');
					string strFullPath = Path.GetFullPath(strDirectory + strDocument[strDocument.Length-1]);
					if (!strFullPath.StartsWith(strFullDirectory, StringComparison.OrdinalIgnoreCase))
					{
						continue;
					}
					// File.Delete does not throw for a missing file, so files already removed are
					// not errors. Other failures, such as a locked file, stop the loop; earlier
					// deletions stay done and the call returns "-5".
					File.Delete(strFullPath);
				}

				response.ResultInfo.ResultCode = "0";
				response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
				response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

			}
			catch(Exception exc)
			{
				DebugOut dbg = new DebugOut();
				dbg.LogError("WebflowWebCleanDocumentJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
				dbg.LogError(" " + exc.Source, "Webflow");
				dbg.LogError(" " + exc.StackTrace, "Webflow");
				dbg.LogError("---------------------------------------------------------------------", "Webflow");
				response.ResultInfo.ResultCode = "-5";
				response.ResultInfo.ResultDetail = exc.StackTrace;
				response.ResultInfo.ResultMessage = exc.Message;
			}
			return response;
		}

		/// <summary>
		/// Fetches one document's data through DocumentGetJSONProxy and returns it with raw and
		/// formatted field values, without picklists. The incoming request goes to the proxy as is,
		/// and this method makes no authentication call of its own.
		/// </summary>
		public WebflowWebGetDocumentDataJSONResponse WebflowWebGetDocumentDataJSON(DORLERIA.FortisBlue.DataContracts.DocumentGetRequest request)
		{
			WebflowWebGetDocumentDataJSONResponse lsRtn = new WebflowWebGetDocumentDataJSONResponse();
			lsRtn.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

			lsRtn.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
			
			try
			{
				DORLERIA.FortisBlue.DataContracts.DocumentGetResponse lsResponse = DocumentGetJSONProxy(request);

				lsRtn.ResultInfo = FBConvertResultInfo(lsResponse.ResultInfo);
				lsRtn.UserInfo = lsResponse.UserInfo;

				// As in WebflowWebGetDocumentJSON, a non-zero result code leaves the document
				// parts unset, and only the first document in the reply is used.
				if(lsResponse.ResultInfo.ResultCode == "0")
				{
					lsRtn.DocTypeFields = lsResponse.Document.Fields;
					lsRtn.DocTypeFieldGroups = lsResponse.Document.FieldGroups;
					lsRtn.FieldGroupData = lsResponse.Document.Documents[0].FieldGroupData;
					lsRtn.Document = lsResponse.Document.Documents[0];

					// Copying before formatting keeps the unformatted values; a null FieldData
					// gives an empty array rather than null.
					if(lsRtn.Document.FieldData == null)
					{
						lsRtn.OriginalFields = new string[0];
					}
					else
					{
						lsRtn.OriginalFields = new String[lsRtn.Document.FieldData.Length];

						for(int i=0; i < lsRtn.OriginalFields.Length; i++)
						{
							lsRtn.OriginalFields[i] = lsRtn.Document.FieldData[i];
						}
					}


					if(lsRtn.DocTypeFields != null && lsRtn.Document != null)
					{
						lsRtn.Document = ApplyFormatsDocument(lsRtn.DocTypeFields, lsRtn.Document);
					}
				}
			}
			catch(Exception exc)
			{
				DebugOut dbg = new DebugOut();
				dbg.LogError("WebflowWebGetDocumentDataJSON - WebflowService.cs - Error Caught:" + exc.Message, "Webflow");
				dbg.LogError(" " + exc.Source, "Webflow");
				dbg.LogError(" " + exc.StackTrace, "Webflow");
				dbg.LogError("---------------------------------------------------------------------", "Webflow");
				lsRtn.ResultInfo.ResultCode = "-5";
				lsRtn.ResultInfo.ResultDetail = exc.StackTrace;
				lsRtn.ResultInfo.ResultMessage = exc.Message;
			}
			
			return lsRtn;
		}
	}
}

/*
 * Exposes a JSON web service that a scheduler calls to learn which processes to monitor, to reload
 * service settings, and to launch a run of a scheduled process. The task-list call checks a fixed
 * shared string in the request, while the settings call checks an administrator login against a
 * remote service through IsFortisBlueAdminAuthenticated. To launch a run, the service fetches a
 * cached or fresh admin token, records or looks up run history remotely, writes an audit event,
 * and then starts WebflowRunProcess.exe with an elevation request. The admin token is kept in the
 * static WebflowWindowsService.fbaAuthenticateAdminResponse and is shared by every call in the
 * process.
 */
using System;
using System.Web;
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization;
using System.Messaging;
using WebflowServiceProxy;
using DORLERIA.FortisBlue.SchedulerService;
using SchedulerWindowsServiceTask = DORLERIA.FortisBlue.SchedulerService.SchedulerWindowsService.Task;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServices
{
    [ServiceContract(Namespace = "http://WebflowServices")]
    public interface IWebflowScheduledWebServices
    {
    	[OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
    	GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON(GetInitialTaskListToMonitorJSONGenericRequest request);

        [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        UpdateServiceSettingsJSONResponse UpdateServiceSettingsJSON(UpdateServiceSettingsJSONRequest request);

        /// <summary>
        /// One-way, so the caller gets no reply and cannot learn whether the launch worked;
        /// failures only reach the logs and the error email.
        /// </summary>
        [OperationContract(IsOneWay= true)]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void RunScheduledProcessJSON(RunScheduledProcessJSONRequest request);

	    [OperationContract]
        [WebInvoke(RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse GetValidAuthenticationToken();
    }

    public class WebflowScheduledWebServices : IWebflowScheduledWebServices
    {
        /// <summary>
        /// Only enabled schedules become tasks. Any exception thrown while building them discards
        /// the whole list, and the response carries ResultCode "-5" with an empty Tasks array.
        /// </summary>
        public GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON(GetInitialTaskListToMonitorJSONGenericRequest request)
        {
            Settings THESETTINGS = new Settings();
    		GetInitialTaskListToMonitorJSONGenericResponse theResponse = new GetInitialTaskListToMonitorJSONGenericResponse();
    		theResponse.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
    		// Starts as an empty array so a failed or rejected call still returns a non-null Tasks
    		// value.
    		theResponse.Tasks = new SchedulerWindowsServiceTask[0];
    		int intCounter = 0;
    		int intSubCounter = 0;
    		
    		try
    		{
                // Callers are checked against one fixed string rather than a user login. On a
                // mismatch ResultCode is "1", and no settings are read.
                if (request.AuthGUID == "Scheduler:YOUR-SCHEDULER-AUTH-GUID")
    			{
    				ArrayList alSchedules = THESETTINGS.GetAllScheduledProcesses();
    				ArrayList alTasks = new ArrayList();
    				for(intCounter = 0; intCounter <= alSchedules.Count - 1; intCounter++)
    				{
    					ScheduledProcessSettings schedule = (ScheduledProcessSettings)alSchedules[intCounter];
    					// Convert.ToBoolean accepts "True" or "False" in any case and treats null
    					// as false. Any other text throws a FormatException, which fails the whole
    					// call with "-5".
    					if (Convert.ToBoolean(schedule.strEnabled))
    					{
    						SchedulerWindowsServiceTask tempTask = new SchedulerWindowsServiceTask();
    						tempTask.TaskType = enumTaskType.WebflowProcess;
    						// A new GUID is made on every call, so the same schedule gets a
    						// different task GUID each time the list is fetched.
    						tempTask.GUID = System.Guid.NewGuid().ToString();
    						tempTask.Name = schedule.strName;
    						tempTask.Description = schedule.strDescription;
    						// The single option is the schedule name, the same value placed in
    						// Name.
    						tempTask.Options = new object[1];
    						((object[])tempTask.Options)[0] = schedule.strName;
    						tempTask.Schedules = new object[0];
    						// A null strSchedules throws here and ends up in the catch. An empty
    						// string leaves the task with zero schedules.
    						if (schedule.strSchedules.Length > 0)
    						{
    							// Schedules are stored as one string joined by "*&*". For example
    							// "A*&*B" gives two entries. StringSplitOptions.None keeps empty
    							// pieces, so "A*&*" gives "A" and "".
    							string[] strSchedules = schedule.strSchedules.Split(new string[] {"*&*"}, StringSplitOptions.None);
    							tempTask.Schedules = new object[strSchedules.Length];
    							for(intSubCounter = 0; intSubCounter <= (strSchedules.Length - 1); intSubCounter++)
    							{
    								((object[])tempTask.Schedules)[intSubCounter] = strSchedules[intSubCounter];
    							}
    						}
    						alTasks.Add(tempTask);
    					}
    				}
    				// The untyped ArrayList is copied into a typed array of the same length, in
    				// the same order as the enabled schedules.
    				theResponse.Tasks = new SchedulerWindowsServiceTask[alTasks.Count] ;
    				for(intCounter = 0; intCounter <= alTasks.Count - 1; intCounter++)
    				{
    					theResponse.Tasks[intCounter] = (SchedulerWindowsServiceTask)alTasks[intCounter];
    				}
                    theResponse.ResultInfo.ResultCode = "0";
    			}
    			else
    			{
                    theResponse.ResultInfo.ResultCode = "1";
                    theResponse.ResultInfo.ResultDetail = "The username or password is wrong or session expired. Please log in again.";
                    theResponse.ResultInfo.ResultMessage = "The username or password is wrong or session expired. Please log in again. (Error code: 1).";
    			}
    		}
    		catch (Exception e) 
    		{
    			DebugOut dtLogger = new DebugOut();
    			dtLogger.LogError("GetFortisBlueInactivityTimeout - WebflowScheduledWebService.cs - Error Caught:" + e.Message, "WebflowWindowsService");
    			dtLogger.LogError(" " + e.Source, "WebflowWindowsService");
    			dtLogger.LogError(" " + e.StackTrace, "WebflowWindowsService");
    			dtLogger.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
    			dtLogger.SendErrorEmail(e.Message, e.StackTrace);
	
                theResponse.ResultInfo.ResultCode = "-5";
                theResponse.ResultInfo.ResultDetail = e.StackTrace;
                theResponse.ResultInfo.ResultMessage = e.Message;
                DORLERIA.Fortis.LogManager.LogError(e);
    		}
            return theResponse;
        }

        /// <summary>
        /// Reloads the Windows service settings only for an authenticated administrator. Otherwise
        /// it returns the ResultInfo filled in by the authentication check.
        /// </summary>
        public UpdateServiceSettingsJSONResponse UpdateServiceSettingsJSON(UpdateServiceSettingsJSONRequest request)
        {
            UpdateServiceSettingsJSONResponse theResponse = new UpdateServiceSettingsJSONResponse();
            theResponse.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            DORLERIA.FortisBlue.DataContracts.ResultInfo riAdmin = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                WebflowWindowsService thisWebflowWindowService = new WebflowWindowsService();
                // riAdmin is passed by ref so that its code, detail and message describe the
                // rejection. If the check itself threw, riAdmin stays as it was constructed.
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref riAdmin, true) == true)
                {
                    thisWebflowWindowService.UpdateServiceSettings();
                    theResponse.ResultInfo.ResultCode = "0";
                }
                else
                {
                    theResponse.ResultInfo = riAdmin;
                }
            }
            catch (Exception e)
            {
                DebugOut dtLogger = new DebugOut();
                dtLogger.LogError("UpdateServiceSettingsJSON - WebflowScheduledWebService.cs - Error Caught:" + e.Message, "WebflowWindowsService");
                dtLogger.LogError(" " + e.Source, "WebflowWindowsService");
                dtLogger.LogError(" " + e.StackTrace, "WebflowWindowsService");
                dtLogger.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                dtLogger.SendErrorEmail(e.Message, e.StackTrace);
                theResponse.ResultInfo.ResultCode = "-5";
                theResponse.ResultInfo.ResultDetail = e.StackTrace;
                theResponse.ResultInfo.ResultMessage = e.Message;
                DORLERIA.Fortis.LogManager.LogError(e);
            }
            return theResponse;
        }

        /// <summary>
        /// The order matters: token, then the run-history record or lookup, then the audit event,
        /// then the launch. An exception at any step skips every later step, so no process starts
        /// without its history entry and audit event.
        /// </summary>
        public void RunScheduledProcessJSON(RunScheduledProcessJSONRequest request)
        {
            System.Diagnostics.Process theProcess = new System.Diagnostics.Process();
            try
            {
                // A "runas" verb needs UseShellExecute set to true, and it asks Windows to start
                // the program elevated.
                theProcess.StartInfo.UseShellExecute = true;
                theProcess.StartInfo.Verb = "runas";
                theProcess.StartInfo.CreateNoWindow = true;
                // The executable is expected next to the service's own assembly, in the AppDomain
                // base directory.
                theProcess.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "WebflowRunProcess.exe";
                theProcess.StartInfo.Arguments = "";
                WebflowService FortisBlueService = new WebflowService();
                // This may be a new, empty response if the token could not be obtained. Reading
                // UserInfo from it then sends empty credentials to the remote calls.
                DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse theToken = this.GetValidAuthenticationToken();
                
                // For any start type other than New or Resume, Arguments stays empty, and the
                // process is still audited and started.
                if(request.ProcessStartType == enumProcessStartType.New)
                {
                    WebflowSaveScheduledRunHistoryJSONRequest theSaveScheduledRunHistoryJSONRequest = new WebflowSaveScheduledRunHistoryJSONRequest();
                    theSaveScheduledRunHistoryJSONRequest.UserInfo = theToken.UserInfo;
                    theSaveScheduledRunHistoryJSONRequest.Action = "New";
                    theSaveScheduledRunHistoryJSONRequest.ProcessName = request.Name;
                    theSaveScheduledRunHistoryJSONRequest.RunType = request.RunType;
                    theSaveScheduledRunHistoryJSONRequest.ManualRunUserName = request.ManualRunUserName;
                    theSaveScheduledRunHistoryJSONRequest.ScheduleName = request.RunScheduleName;
                    theSaveScheduledRunHistoryJSONRequest.ScheduleGUID = request.RunScheduleGUID;
                    // A new run-history record is created remotely, and the GUID it returns is
                    // what ties the launched process to that record.
                    WebflowSaveScheduledRunHistoryJSONResponse theSaveScheduledRunHistoryJSONResponse = FortisBlueService.WebflowSaveScheduledRunHistoryJSON(theSaveScheduledRunHistoryJSONRequest);
                    // The command line has the form New "name"  "guid", with the name escaped so
                    // it stays one argument even if it contains quotes or trailing backslashes.
                    theProcess.StartInfo.Arguments = "New \"" + EscapeArgument(request.Name) + "\"  \"" + theSaveScheduledRunHistoryJSONResponse.GUID + "\"";
                }
                else if(request.ProcessStartType == enumProcessStartType.Resume)
                {
                    Settings THESETTINGS = new Settings();
                    // On Resume the existing history entry is found by name. If it is missing,
                    // this throws, and the process is neither audited nor started.
                    WorkflowRunEntry wreRunHistoryEntry = this.GetScheduledRunHistoryByMSMQName(request.Name);
                    theProcess.StartInfo.Arguments = "Resume \"" + EscapeArgument(request.Name) + "\"  \"" + wreRunHistoryEntry.GUID.ToString() + "\"";
                }

                // The audit event records the run type and start type as attribute name/value
                // pairs in matching order. No previous values are given.
                WorkflowAuditEventCreateRequest waecRequest = new WorkflowAuditEventCreateRequest()
                {
                      EventType = DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ProcessModified
                    , ObjectName = request.Name
                    , UserInfo = theToken.UserInfo
                    , AttributeNames = new string[] {"Run Type", "Start Type"}
                    , AttributeValues = new string[] { request.RunType, request.ProcessStartType.ToString() } 
                    , AttributePreviousValues = null
                    , DocumentID = null 
                };
                
                FortisBlueService.WorkflowAuditEventCreateJSONProxy(waecRequest);

                // The launch is last, so an audit failure also prevents the run.
                theProcess.Start();
            }
            catch (Exception e) 
            {
                DebugOut dtLogger = new DebugOut();
                dtLogger.LogError("RunScheduledProcessJSON - WebflowScheduledWebService.cs - Error Caught:" + e.Message, "WebflowWindowsService");
                dtLogger.LogError(" " + e.Source, "WebflowWindowsService");
                dtLogger.LogError(" " + e.StackTrace, "WebflowWindowsService");
                dtLogger.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                dtLogger.SendErrorEmail(e.Message, e.StackTrace);
                DORLERIA.Fortis.LogManager.LogError(e);
            }
        }

        // escape a value so it stays a single quoted command line argument
        private static string EscapeArgument(string value)
        {
            // Null or empty values are returned unchanged, so an empty name becomes "" between the
            // quotes.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Matches a run of backslashes that is followed by a quote or by the end of the
            // string. It doubles the run and adds a backslash before a quote, following Windows
            // command-line quoting rules. For example a\"b becomes a\\\"b, and C:\dir\ becomes
            // C:\dir\\, so the closing quote added by the caller is not escaped. Backslashes
            // elsewhere are left alone.
            return System.Text.RegularExpressions.Regex.Replace(value, "(\\\\*)(\"|\\z)",
                m => m.Groups[1].Value + m.Groups[1].Value + (m.Groups[2].Value.Length > 0 ? "\\\"" : ""));
        }

        /// <summary>
        /// Looks up the first run-history entry whose MSMQ name matches. Each call fetches a valid
        /// admin token first.
        /// </summary>
        WorkflowRunEntry GetScheduledRunHistoryByMSMQName(string msmqName)
        {
            WebflowService FortisBlueService = new WebflowService();

            // Get History
	        WorkflowRunHistoryGetRequest hisRequest = new WorkflowRunHistoryGetRequest() 
		    { 
		          UserInfo = this.GetValidAuthenticationToken().UserInfo
		        , Filter = new WorkflowSearchFilter() { MSMQName = msmqName }
			    , StartRow = 0
			    , PageSize = 1
		    };

            // PageSize 1 with StartRow 0 asks for at most one entry, so only the first match is
            // seen.
            WorkflowRunHistoryGetResponse hisResponse = FortisBlueService.WorkflowRunHistoryGetJSONProxy(hisRequest);

            if (hisResponse.ResultInfo.ResultCode == "0")
            {
                // A successful call that finds nothing is an error too, and the message includes
                // the searched name and the remote result fields.
                if (hisResponse.History.Length == 0)
                {
                    throw new Exception("Unable to locate scheduled run history with the MSMQ name \"" + msmqName + "\".  Result Code: " + hisResponse.ResultInfo.ResultCode + ".  Result Message: " + hisResponse.ResultInfo.ResultMessage + ".  Result Detail: " + hisResponse.ResultInfo.ResultDetail + ".");
                }
                else
                {
                    return hisResponse.History[0];
                }
            }

            // Any non-"0" result code throws with the remote message, which the caller's catch
            // then logs.
            throw new Exception(hisResponse.ResultInfo.ResultMessage);

        }

        //get the current valid authentication token to use
        public DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse GetValidAuthenticationToken()
        {
            // If anything below throws, this method returns whatever aarResponse holds at that
            // point. That is this empty response unless a login result was already assigned.
            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse aarResponse = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse();

            try
            {
                DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
                // The cached static token is checked against the remote service on each call.
                // Reusing it avoids a new login while it is still accepted.
                if (IsFortisBlueAdminAuthenticated(WebflowWindowsService.fbaAuthenticateAdminResponse.UserInfo, ref riResultInfo, true) == true)
                {
                    aarResponse = WebflowWindowsService.fbaAuthenticateAdminResponse;
                }
                else
                {
                    WebflowWindowsService thisWebflowWindowService = new WebflowWindowsService();
                    // When the cached token is rejected, a new login is made. The result is
                    // returned either way but cached only when its ResultCode is "0", so a failed
                    // login does not overwrite the old token.
                    aarResponse = thisWebflowWindowService.BlueLogin();
                    if (aarResponse.ResultInfo.ResultCode == "0")
                    {
                        WebflowWindowsService.fbaAuthenticateAdminResponse = aarResponse;
                    }
                }
            }
            catch (Exception e)
            {
                DebugOut dtLogger = new DebugOut();
                dtLogger.LogError("GetValidAuthenticationToken - WebflowScheduledWebService.cs - Error Caught:" + e.Message, "WebflowWindowsService");
                dtLogger.LogError(" " + e.Source, "WebflowWindowsService");
                dtLogger.LogError(" " + e.StackTrace, "WebflowWindowsService");
                dtLogger.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                dtLogger.SendErrorEmail(e.Message, e.StackTrace);
                DORLERIA.Fortis.LogManager.LogError(e);
            }

            return aarResponse;
        }

        /// <summary>
        /// Asks the remote service to authenticate the given user. It returns true only when the
        /// service answers with ResultCode "0". On rejection the remote code, detail and message
        /// are copied into riResultInfo. On an exception it returns false and leaves riResultInfo
        /// unchanged.
        /// </summary>
        public bool IsFortisBlueAdminAuthenticated(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo, ref DORLERIA.FortisBlue.DataContracts.ResultInfo riResultInfo, bool bUpdateTime)
        {
            bool bAuthenticated = false;
            WebflowService FortisBlueService = new WebflowService();

            try
            {   
                DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest request = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest();
                DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse response = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse();
                request.UserInfo = uiUserInfo;

                response = FortisBlueService.AuthenticateAdminJSONProxy(request);

                if (response.ResultInfo.ResultCode == "0")
                {
                    bAuthenticated = true;
                    // On success only the code is set, so detail and message keep whatever the
                    // caller's ResultInfo already held.
                    riResultInfo.ResultCode = "0";
                }
                else
                {
                    bAuthenticated = false;
                    riResultInfo.ResultCode = response.ResultInfo.ResultCode;
                    riResultInfo.ResultDetail = response.ResultInfo.ResultDetail;
                    riResultInfo.ResultMessage = response.ResultInfo.ResultMessage;
                }
            }
            catch (Exception e)
            {
                DebugOut dtLogger = new DebugOut();
                dtLogger.LogError("IsFortisBlueAdminAuthenticated - WebflowScheduledWebService.cs - Error Caught:" + e.Message, "WebflowWindowsService");
                dtLogger.LogError(" " + e.Source, "WebflowWindowsService");
                dtLogger.LogError(" " + e.StackTrace, "WebflowWindowsService");
                dtLogger.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                dtLogger.SendErrorEmail(e.Message, e.StackTrace);
                DORLERIA.Fortis.LogManager.LogError(e);
            }

            return bAuthenticated;
        }
    }

    /// <summary>
    /// Tells RunScheduledProcessJSON whether to create a new run-history record (New) or to
    /// continue the run found by name (Resume).
    /// </summary>
    [DataContract]
    public enum enumProcessStartType
    {
        [EnumMember]
        New = 0,
        [EnumMember]
        Resume = 1,
    }
}

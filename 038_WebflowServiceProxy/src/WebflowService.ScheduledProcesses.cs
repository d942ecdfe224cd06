/*
 * Exposes admin operations for scheduled processes, schedules and scheduled steps. Most methods
 * follow one shape: build a response with a fresh ResultInfo, pass an authentication check or a
 * check that a named remote endpoint is running, call the local Settings store or a scheduler
 * proxy, audit on success, and turn any exception into result code "-5" with the stack trace. Step
 * data is kept in Settings as flat strings, with records joined by "*&*" and fields within a
 * record joined by "*|*". Saving a step builds these strings, loading steps splits them back into
 * jagged arrays, and deleting a schedule rewrites each process's schedule list. Saving a modified
 * step also pushes query changes to that step's execute actions, using IsChangedQueryFieldRules to
 * compare rule sets.
 */
using System;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Collections;
using System.IO.Compression;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using FBAdministrationService = WebflowServiceProxy.FBAdministrationService;
using FBSchedulerService = WebflowServiceProxy.FBSchedulerService;
using WebflowScheduledWebServices = WebflowServiceProxy.WebflowScheduledWebServices;

namespace WebflowServiceProxy
{
public partial class WebflowService : IWebflowService
{
    #region Scheduled Processes

    #region Delete Scheduled Process
    /// <summary>
    /// Method Name   : WebflowDeleteScheduledProcess
    /// Purpose       : This method will Delete the selected Scheduled Process
    /// Inputs        : Array of values required to delete a scheduled process
    ///                 name           string - name of the process to delete                    
    /// Outputs       : int value indicating successful deletion
    /// Dependencies  : Settings Class
    /// Called By     : WebflowAdmin
    /// Date Created  : 01/16/2007
    /// </summary>
    public WebflowDeleteScheduledProcessJSONResponse WebflowDeleteScheduledProcessJSON(WebflowDeleteScheduledProcessJSONRequest request)
    {
        // The ResultInfo is created up front so every branch, including the catch block, can write
        // into rsp.ResultInfo without a null check.
        WebflowDeleteScheduledProcessJSONResponse rsp = new WebflowDeleteScheduledProcessJSONResponse();
        rsp.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        // Filled by the authentication check through its ref parameter; when the check fails, this
        // object replaces the response's ResultInfo as a whole.
        DORLERIA.FortisBlue.DataContracts.ResultInfo cResInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
        try {

            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref cResInfo, true)) {
                Settings cSettings = new Settings();

                // The local settings entry is removed first; a false return skips both the audit
                // and the scheduler call and yields code "50".
                if (cSettings.DeleteScheduledProcess(request.Name)) {
                    // The audit is written right after the local delete and before the scheduler
                    // is contacted, so it is recorded even when the scheduler is not running or
                    // the removal call throws.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduledProcessDelete, request.Name, request.UserInfo);
                    if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices")) {
                        //  Remove any Future scheduled process runs.
                        DORLERIA.FortisBlue.SchedulerService.RemoveMonitoringTaskJSONRequest rtReq = new DORLERIA.FortisBlue.SchedulerService.RemoveMonitoringTaskJSONRequest();
                        // The caller's user info is converted to the scheduler's own user info
                        // type before it goes into the removal request.
                        rtReq.UserInfo = CreateSchedulerUserInfo(request.UserInfo);
                        rtReq.Task = new DORLERIA.FortisBlue.SchedulerService.SchedulerWindowsService.Task();

                        // The task is identified only by the WebflowProcess task type and the
                        // process name in Options[0]; GUID is left empty and Schedules is an empty
                        // array.
                        rtReq.Task.TaskType = DORLERIA.FortisBlue.SchedulerService.enumTaskType.WebflowProcess;
                        rtReq.Task.GUID = "";
                        rtReq.Task.Options = new object[1];
                        rtReq.Task.Options[0] = request.Name;
                        rtReq.Task.Schedules = new object[0];

                        // The proxy's response is not inspected, so success is reported whatever
                        // the scheduler answers, as long as the call does not throw.
                        RemoveMonitoringTaskJSONProxy(rtReq);

                        rsp.ResultInfo.ResultCode = "0";
                        rsp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        rsp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    } else {
                        // The local delete has already happened on this path; the result code is
                        // still "0", so callers tell this case apart from full success only by the
                        // message and detail text.
                        rsp.ResultInfo.ResultCode = "0";
                        rsp.ResultInfo.ResultMessage = rsMgr.GetText("GlobalSchedulerNotRunningMessage");
                        rsp.ResultInfo.ResultDetail = rsMgr.GetText("GlobalSchedulerNotRunningDetail");
                    }

                } else {
                    // Unlike the other outcomes, this message and detail are fixed English text
                    // rather than values looked up through rsMgr.
                    rsp.ResultInfo.ResultCode = "50";
                    rsp.ResultInfo.ResultDetail = "Error deleting selected Scheduled Process.  Please check error logs for details.";
                    rsp.ResultInfo.ResultMessage = "Error Deleting";
                }
            } else {
                rsp.ResultInfo = cResInfo;
            }

        } catch (Exception ex) {
            // Every catch block in these methods logs the same way: message, source and stack
            // trace, then a separator line, all under the same log category.
            DebugOut cDebug = new DebugOut();
            cDebug.LogError("WebflowDeleteScheduledProcessJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            cDebug.LogError(" " + ex.Source, "Webflow");
            cDebug.LogError(" " + ex.StackTrace, "Webflow");
            cDebug.LogError("---------------------------------------------------------------------", "Webflow");
            cDebug = null;

            // The response keeps the ResultInfo created at the top, so the caller sees "-5", the
            // exception message, and the raw stack trace as detail.
            rsp.ResultInfo.ResultCode = "-5";
            rsp.ResultInfo.ResultDetail = ex.StackTrace;
            rsp.ResultInfo.ResultMessage = ex.Message;
        }

        return rsp;
    }
    #endregion

    #region WebflowManuallyRunScheduledProcess
    /// <summary>
    /// Method Name   : WebflowManuallyRunScheduledProcess
    /// Purpose       : This method run the selected scheduled process manually
    /// Inputs        : int Process - the process number selected
    /// Outputs       : int - 0 if process started, otherwise an integer indicating an error
    /// Dependencies  : 
    /// Called By     : WebflowAdmin
    /// Date Created  : 01/17/2007
    /// </summary>
    public WebflowManuallyRunScheduledProcessJSONResponse WebflowManuallyRunScheduledProcessJSON(WebflowManuallyRunScheduledProcessJSONRequest request)
    {
        // Same shape as the process delete, except that the run is started through a client for a
        // different endpoint than the scheduler's.
        WebflowManuallyRunScheduledProcessJSONResponse rsp = new WebflowManuallyRunScheduledProcessJSONResponse();
        rsp.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        DORLERIA.FortisBlue.DataContracts.ResultInfo cResInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref cResInfo, true)) {
                // This checks the scheduled web services endpoint, not the scheduler endpoint the
                // other methods here check.
                if (IsServiceRunning("NetTcpBinding_IWebflowScheduledWebServices")) {
                    // A new client is built for each call and closed once the run request has been
                    // sent.
                    WebflowServiceProxy.WebflowScheduledWebServices.WebflowScheduledWebServicesClient tcpClient = new WebflowScheduledWebServices.WebflowScheduledWebServicesClient();
                    WebflowServiceProxy.WebflowScheduledWebServices.RunScheduledProcessJSONRequest grsReq = new WebflowScheduledWebServices.RunScheduledProcessJSONRequest();

                    // A manual run always starts a new process instance, records the requesting
                    // user's name, and carries no schedule name or GUID because no schedule
                    // triggered it.
                    grsReq.ProcessStartType = WebflowScheduledWebServices.enumProcessStartType.New;
                    grsReq.Name = request.Name;
                    grsReq.RunType = "Manual";
                    grsReq.ManualRunUserName = request.UserInfo.UserName;
                    grsReq.RunScheduleName = "";
                    grsReq.RunScheduleGUID = "";

                    // The response of the run call is not used; success below depends only on the
                    // call not throwing.
                    tcpClient.RunScheduledProcessJSON(grsReq);

                    tcpClient.Close();
                    // The audit carries two extra name/value pairs; the two arrays are matched by
                    // index, so "Run Type" pairs with "Manual" and "Start Type" pairs with the
                    // start type's name.
                    AuditWorkflowEvent((DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent)DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduledProcessManuallyStart, request.Name, request.UserInfo, new string[] { "Run Type", "Start Type" }, new string[] { "Manual", WebflowServiceProxy.WebflowScheduledWebServices.enumProcessStartType.New.ToString() });

                    rsp.ResultInfo.ResultCode = "0";
                    rsp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    rsp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                } else {
                    // As with the scheduler checks, a stopped service is reported with code "0"
                    // and only the message text differs from success.
                    rsp.ResultInfo.ResultCode = "0";
                    rsp.ResultInfo.ResultMessage = rsMgr.GetText("GlobalWebflowNotRunningMessage");
                    rsp.ResultInfo.ResultDetail = rsMgr.GetText("GlobalWebflowNotRunningDetail");
                }
            } else {
                rsp.ResultInfo = cResInfo;
            }

        } catch (Exception ex) {
            DebugOut cDebug = new DebugOut();
            cDebug.LogError("WebflowRunScheduledProcessJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            cDebug.LogError(" " + ex.Source, "Webflow");
            cDebug.LogError(" " + ex.StackTrace, "Webflow");
            cDebug.LogError("---------------------------------------------------------------------", "Webflow");
            cDebug = null;

            rsp.ResultInfo.ResultCode = "-5";
            rsp.ResultInfo.ResultDetail = ex.StackTrace;
            rsp.ResultInfo.ResultMessage = ex.Message;

        }

        return rsp;
    }
    #endregion
    #endregion


    #region Schedules
    #region GetAllSchedules
    /// <summary>
    /// Method Name   : WebflowGetAllSchedulesJSON
    /// Purpose       : This method Get All Schedules        
    /// Outputs       : sSchedule - an array of Schedules [] 
    /// Dependencies  : Settings Class
    /// Called By     : WebflowAdmin
    /// Date Created  : 1/30/2007
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONResponse WebflowGetAllSchedulesJSON(DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONRequest request)
    {
        // No authentication check is made here; the request is passed straight through to the
        // scheduler proxy.
        DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONResponse rsp = new DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONResponse();
        rsp.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try {
            if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices")) {
                // The proxy's response replaces rsp as a whole, so the returned ResultInfo is
                // whatever the scheduler set.
                rsp = GetAllSchedulesJSONProxy(request);
            } else {
                rsp.ResultInfo.ResultCode = "0";
                rsp.ResultInfo.ResultMessage = rsMgr.GetText("GlobalSchedulerNotRunningMessage");
                rsp.ResultInfo.ResultDetail = rsMgr.GetText("GlobalSchedulerNotRunningDetail");
            }
        } catch (Exception ex) {
            DebugOut cDebug = new DebugOut();
            cDebug.LogError("WebflowGetAllSchedulesJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            cDebug.LogError(" " + ex.Source, "Webflow");
            cDebug.LogError(" " + ex.StackTrace, "Webflow");
            cDebug.LogError("---------------------------------------------------------------------", "Webflow");
            cDebug = null;

            // If the proxy throws, rsp is still the locally built object, so its ResultInfo exists
            // for the error details.
            rsp.ResultInfo.ResultCode = "-5";
            rsp.ResultInfo.ResultDetail = ex.StackTrace;
            rsp.ResultInfo.ResultMessage = ex.Message;
        }
        //  return an array of schedules.
        return rsp;
    }
    #endregion

    #region Save Schedule
    /// <summary>
    /// Method Name   : WebflowSaveScheduleJSON
    /// Purpose       : This method will save a new schedule
    /// Inputs        : SchedulerJSONRequestObject - a Schedule Request Object
    /// Outputs       : int value indicating successful change:
    ///                 0 - Process Successful
    ///                 -1 - Schedule Name Already Exists
    ///                 -2 - There was a problem and the process may have been partially successeful.
    /// Dependencies  : Settings Class
    /// Called By     : WebflowAdmin
    /// Date Created  : 1/30/2007
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.SaveScheduleJSONResponse WebflowSaveScheduleJSON(DORLERIA.FortisBlue.SchedulerService.SaveScheduleJSONRequest request)
    {
        // As with getting all schedules, there is no local authentication check; the scheduler
        // proxy receives the request unchanged.
        DORLERIA.FortisBlue.SchedulerService.SaveScheduleJSONResponse rsp = new DORLERIA.FortisBlue.SchedulerService.SaveScheduleJSONResponse();
        rsp.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try {
            if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices")) {
                // The proxy's response replaces rsp, and the audit below runs only when the
                // scheduler reports "0".
                rsp = SaveScheduleJSONProxy(request);
                if (rsp.ResultInfo.ResultCode == "0") {
                    DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent nEventID;
                    // Any Action value other than exactly "Modify" is audited as a create.
                    nEventID = DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduleCreate;

                    if (request.Action == "Modify") {
                        nEventID = DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduleUpdate;
                    }

                    //  Webflow will not audit <all> events.  Send in just the ScheduleName as a TransInstanceID.
                    AuditWorkflowEvent(nEventID, request.Name, FBConvertUserInfo(request.UserInfo));
                }
            } else {
                rsp.ResultInfo.ResultCode = "0";
                rsp.ResultInfo.ResultMessage = rsMgr.GetText("GlobalSchedulerNotRunningMessage");
                rsp.ResultInfo.ResultDetail = rsMgr.GetText("GlobalSchedulerNotRunningDetail");
            }
        } catch (Exception ex) {
            DebugOut cDebug = new DebugOut();
            cDebug.LogError("WebflowSaveScheduleJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            cDebug.LogError(" " + ex.Source, "Webflow");
            cDebug.LogError(" " + ex.StackTrace, "Webflow");
            cDebug.LogError("---------------------------------------------------------------------", "Webflow");
            cDebug = null;

            // A throw from the audit call after a successful save also ends here, so the caller
            // can get "-5" even though the schedule was saved.
            rsp.ResultInfo.ResultCode = "-5";
            rsp.ResultInfo.ResultDetail = ex.StackTrace;
            rsp.ResultInfo.ResultMessage = ex.Message;

        }
        return rsp;
    }
    #endregion

    #region Delete Schedule
    /// <summary>
    /// Method Name   : WebflowDeleteScheduleJSON
    /// Purpose       : This method will Delete the selected Schedule        
    /// Inputs        : DeleteScheduleJSONRequestObject - a Delete Scheduled Request Object indicating name to delete
    /// Outputs       : Returns a DeleteScheduleJSONResponseObject Object with a Deleted Name and ResultInfo object.
    ///                 Delete Result Code
    ///                 0 - Process Successful
    ///                 -1 - Schedule did not exist within Global Scheduler.
    ///                 -2 - There was a problem and the process may have been partially successeful.
    /// Dependencies  : Settings Class
    /// Called By     : WebflowAdmin
    /// Date Created  : 1/30/2007
    /// </summary>
    public DORLERIA.FortisBlue.SchedulerService.DeleteScheduleJSONResponse WebflowDeleteScheduleJSON(DORLERIA.FortisBlue.SchedulerService.DeleteScheduleJSONRequest request)
    {
        // Deletes the schedule in the scheduler, then removes its GUID from every locally stored
        // scheduled process.
        DORLERIA.FortisBlue.SchedulerService.DeleteScheduleJSONResponse rsp = new DORLERIA.FortisBlue.SchedulerService.DeleteScheduleJSONResponse();
        rsp.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        try {
            if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices")) {
                // The scheduler decides whether the delete succeeded; the local cleanup below runs
                // only when it returns "0".
                rsp = DeleteScheduleJSONProxy(request);
                Settings cSettings = new Settings();
                //  Strip the schedule reference out each scheduled process.
                int nCounter = 0;
                int nCounter2 = 0;
                if (rsp.ResultInfo.ResultCode == "0") {
                    // The audit uses the name returned by the scheduler in DeletedName, not a name
                    // from the request.
                    AuditWorkflowEvent(DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduleDelete, rsp.DeletedName, FBConvertUserInfo(request.UserInfo));

                    // Each process stores its schedules as GUIDs joined by "*&*". Every entry
                    // equal to request.GUID is dropped and the rest are joined again in order; for
                    // example "A*&*B*&*C" with GUID "B" becomes "A*&*C".
                    ArrayList sScheduledProcesses = cSettings.GetAllScheduledProcesses();
                    for (nCounter = 0; nCounter <= sScheduledProcesses.Count - 1; nCounter++) {
                        string strSchedules = "";
                        ScheduledProcessSettings scheduledProcessSetting = (ScheduledProcessSettings)sScheduledProcesses[nCounter];

                        // An empty schedule list splits into one empty entry, which does not match
                        // a non-empty GUID and so is written back as "" again.
                        string[] strArrayCurrSchedules = scheduledProcessSetting.strSchedules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                        for (nCounter2 = 0; nCounter2 <= strArrayCurrSchedules.Length - 1; nCounter2++) {
                            if (strArrayCurrSchedules[nCounter2] != request.GUID) {
                                if (strSchedules.Length > 0) {
                                    strSchedules = strSchedules + "*&*";
                                }
                                strSchedules = strSchedules + strArrayCurrSchedules[nCounter2];
                            }
                        }
                        // Every process is rewritten, including those that never referred to the
                        // deleted schedule.
                        cSettings.SetScheduledProcessValue(scheduledProcessSetting.strName, "Schedules", strSchedules);
                    }

                }  //  Close of "If ResultCode equals 0"
            } else {
                // When the scheduler is not running nothing is deleted either remotely or locally.
                rsp.ResultInfo.ResultCode = "0";
                rsp.ResultInfo.ResultMessage = rsMgr.GetText("GlobalSchedulerNotRunningMessage");
                rsp.ResultInfo.ResultDetail = rsMgr.GetText("GlobalSchedulerNotRunningDetail");
            }
        } catch (Exception ex) {
            DebugOut cDebug = new DebugOut();
            cDebug.LogError("WebflowDeleteScheduleJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            cDebug.LogError(" " + ex.Source, "Webflow");
            cDebug.LogError(" " + ex.StackTrace, "Webflow");
            cDebug.LogError("---------------------------------------------------------------------", "Webflow");
            cDebug = null;

            rsp.ResultInfo.ResultCode = "-5";
            rsp.ResultInfo.ResultDetail = ex.StackTrace;
            rsp.ResultInfo.ResultMessage = ex.Message;
        }
        return rsp;
    }
    #endregion

    #region GetNextRunTimesJSON
    //  Added for bug fix #4654
    /// <summary>
    /// Method Name   : WebflowGetNextRunTimesJSON
    /// Purpose       : This method will return a specified number of run times       
    /// Inputs        : a StartTime Tick
    ///               : a GUID for the Schedule - Blank for ALL Schedules
    ///               : a NumberToGet int
    ///               : DORLERIA.FortisBlue.SchedulerService.HeaderUserInfo
    /// Outputs       : an array of schedules and their next runtimes        
    /// Dependencies  : 
    /// Called By     : WebflowAdmin
    /// Date Created  : 4/11/08
    /// </summary>
    public WebflowGetMultipleJSONResponse WebflowGetMultipleNextRunTimesJSON(WebflowGetMultipleJSONRequest request)
    {
        // Relays a next-run-times query to the scheduler, converting the start tick between string
        // and long form on the way in and out.
        WebflowGetMultipleJSONResponse rsp = new WebflowGetMultipleJSONResponse();
        rsp.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        //  return an array of schedules.
        try {
            if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices")) {
                // The request is rebuilt field by field because the scheduler uses its own request
                // type.
                DORLERIA.FortisBlue.SchedulerService.GetMultipleNextRunTimesJSONRequest mreq = new DORLERIA.FortisBlue.SchedulerService.GetMultipleNextRunTimesJSONRequest();
                mreq.GUID = request.GUID;
                mreq.NumberToGet = request.NumberToGet;
                // A null or empty tick string means a start tick of 0; any other value must parse
                // as a long, and a non-numeric value throws and is reported as "-5".
                if (string.IsNullOrEmpty(request.StringStartTimeTick)) {
                    mreq.StartTimeTick = 0;
                } else {
                    mreq.StartTimeTick = Convert.ToInt64(request.StringStartTimeTick);
                }
                mreq.UserInfo = request.UserInfo;
                DORLERIA.FortisBlue.SchedulerService.GetMultipleNextRunTimesJSONResponse res = GetMultipleNextRunTimesJSONProxy(mreq);
                // A positive last run tick is advanced by one before it is returned. For example,
                // a last tick of 1000 comes back as 1001 in both LastRunTimeTick and
                // StringLastRunTimeTick, so feeding it back as the start tick begins just after
                // that run. A zero or negative tick is passed on unchanged.
                if (res.LastRunTimeTick > 0) {
                    res.LastRunTimeTick = res.LastRunTimeTick + 1;
                }
                rsp.LastRunTimeTick = res.LastRunTimeTick;
                rsp.NextRunTimes = res.NextRunTimes;
                rsp.StringLastRunTimeTick = res.LastRunTimeTick.ToString();
                // The scheduler's ResultInfo is returned as is, so its result code decides
                // success.
                rsp.ResultInfo = res.ResultInfo;
                rsp.SSettings = res.SSettings;
            } else {
                rsp.ResultInfo.ResultCode = "0";
                rsp.ResultInfo.ResultMessage = rsMgr.GetText("GlobalSchedulerNotRunningMessage");
                rsp.ResultInfo.ResultDetail = rsMgr.GetText("GlobalSchedulerNotRunningDetail");
            }
        } catch (Exception ex) {
            DebugOut cDebug = new DebugOut();
            cDebug.LogError("WebflowGetMultipleNextRunTimesJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            cDebug.LogError(" " + ex.Source, "Webflow");
            cDebug.LogError(" " + ex.StackTrace, "Webflow");
            cDebug.LogError("---------------------------------------------------------------------", "Webflow");
            cDebug = null;

            rsp.ResultInfo.ResultCode = "-5";
            rsp.ResultInfo.ResultDetail = ex.StackTrace;
            rsp.ResultInfo.ResultMessage = ex.Message;

        }
        return rsp;
    }
    #endregion
    #endregion

    #region Scheduled Steps
    #region Get All Scheduled Steps
    /// <summary>
    /// Method Name   : WebflowGetAllScheduledStepsJSON
    /// Purpose       : This method will Get All Scheduled Steps with their QueryRules
    /// Inputs        : strDocType (Optional) - the DocType to filter results by.  Empty string = return all.
    /// Outputs       : sSettings - an array of ScheduledStep [] 
    /// Dependencies  : Settings Class
    /// Called By     : WebflowAdmin
    /// Date Created  : 7/20/06
    /// </summary>
    public WebflowGetAllScheduledStepsJSONResponse WebflowGetAllScheduledStepsJSON(WebflowGetAllScheduledStepsJSONRequest request)
    {
        // Returns scheduled steps; without a DocType filter it also returns each step's folders,
        // rules, prompts, actions and conditions in parallel arrays indexed like SSSettings.
        WebflowGetAllScheduledStepsJSONResponse rsp = new WebflowGetAllScheduledStepsJSONResponse();
        rsp.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        DORLERIA.FortisBlue.DataContracts.ResultInfo cResInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        // These counters are reused by each parsing loop below rather than declared per loop.
        int nCounter = 0;
        int cCounter = 0;
        int sCounter = 0;
        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref cResInfo, true)) {
                Settings cSettings = new Settings();

                ArrayList sSchedSteps = cSettings.GetAllScheduledSteps();

                // A non-empty DocType returns only the matching SSSettings and leaves the other
                // arrays unset; a null DocType throws here and is reported as "-5".
                if (request.DocType.Length > 0) {
                    //  Get a list of all steps for the specified DocType.
                    ArrayList aSteps = new ArrayList();
                    for (nCounter = 0; nCounter <= sSchedSteps.Count - 1; nCounter++) {
                        ScheduledStepSettings sValues = (ScheduledStepSettings)sSchedSteps[nCounter];
                        // The match is an exact, case-sensitive string comparison.
                        if (sValues.strDocType == request.DocType) {
                            aSteps.Add(sSchedSteps[nCounter]);
                        }
                    }
                    rsp.SSSettings = new ScheduledStepSettings[aSteps.Count];
                    for (nCounter = 0; nCounter <= aSteps.Count - 1; nCounter++) {
                        rsp.SSSettings[nCounter] = (ScheduledStepSettings)aSteps[nCounter];
                    }
                } else {
                    // Each parallel array gets one slot per step, and every slot is filled below
                    // with an array that may be empty but is never null.
                    rsp.SSSettings = new ScheduledStepSettings[sSchedSteps.Count];
                    rsp.StepBrowseLocations = new FolderInfo[sSchedSteps.Count][];
                    rsp.QueryFieldRules = new object[sSchedSteps.Count][][];
                    rsp.QueryPromptValues = new object[sSchedSteps.Count][][];
                    rsp.StepActions = new object[sSchedSteps.Count][][];
                    rsp.StepActionConditions = new object[sSchedSteps.Count][][];

                    for (nCounter = 0; nCounter <= sSchedSteps.Count - 1; nCounter++) {
                        ScheduledStepSettings cSetting = (ScheduledStepSettings)sSchedSteps[nCounter];

                        rsp.SSSettings[nCounter] = cSetting;

                        // Global actions are fetched once per step, for that step's DocType with
                        // type "Scheduled", so that action descriptions can be resolved below.
                        WebflowGetAllGlobalActionsJSONRequest gaReq = new WebflowGetAllGlobalActionsJSONRequest();
                        gaReq.DocType = cSetting.strDocType;
                        gaReq.Type = "Scheduled";
                        gaReq.UserInfo = request.UserInfo;

                        WebflowGetAllGlobalActionsJSONResponse globActs = WebflowGetAllGlobalActionsJSON(gaReq);

                        // get the Step Browse Location Folders (do this to allow multiple folders to be assigned to 1 locaiton)
                        if (cSetting.strStartFolder.Length > 0) {
                            // Start folders are stored as "FolderID*|*DatabaseID" records joined
                            // by "*&*", the format built by the save method. For example
                            // "F1*|*D1*&*F2*|*D2" gives two FolderInfo objects, and a record
                            // without "*|*" throws on meat[1].
                            string[] sandwich = cSetting.strStartFolder.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            rsp.StepBrowseLocations[nCounter] = new FolderInfo[sandwich.Length];

                            for (cCounter = 0; cCounter <= sandwich.Length - 1; cCounter++) {
                                string[] meat = sandwich[cCounter].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                rsp.StepBrowseLocations[nCounter][cCounter] = new FolderInfo(meat[0], meat[1]);
                            }

                        } else {
                            // A step with no start folders gets a zero-length array instead of
                            // null.
                            rsp.StepBrowseLocations[nCounter] = new FolderInfo[0];
                        }
                        // get the Step QueryFieldRules
                        if (cSetting.strQueryFieldRules.Length > 0) {
                            // Each field rule record is split into all of its fields, and each
                            // field is stored as a string in an object array; the save method
                            // writes five fields per record.
                            string[] sandwich = cSetting.strQueryFieldRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            rsp.QueryFieldRules[nCounter] = new object[sandwich.Length][];
                            for (cCounter = 0; cCounter <= sandwich.Length - 1; cCounter++) {
                                string[] meat = sandwich[cCounter].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                rsp.QueryFieldRules[nCounter][cCounter] = new object[meat.Length];
                                for (sCounter = 0; sCounter <= meat.Length - 1; sCounter++) {
                                    rsp.QueryFieldRules[nCounter][cCounter][sCounter] = meat[sCounter];
                                }
                            }
                        } else {
                            rsp.QueryFieldRules[nCounter] = new object[0][];
                        }

                        // get the Step QueryFieldRules Prompt Values
                        if (cSetting.strQueryPromptValues.Length > 0) {
                            // Prompt value records are parsed the same way; the save method writes
                            // three fields per record.
                            string[] sandwich = cSetting.strQueryPromptValues.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            rsp.QueryPromptValues[nCounter] = new object[sandwich.Length][];

                            for (cCounter = 0; cCounter <= sandwich.Length - 1; cCounter++) {
                                string[] meat = sandwich[cCounter].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                rsp.QueryPromptValues[nCounter][cCounter] = new object[meat.Length];

                                for (sCounter = 0; sCounter <= meat.Length - 1; sCounter++) {
                                    rsp.QueryPromptValues[nCounter][cCounter][sCounter] = meat[sCounter];
                                }
                            }
                        } else {
                            rsp.QueryPromptValues[nCounter] = new object[0][];
                        }

                        // get the Step ActionRules
                        if (cSetting.strActionRules.Length > 0) {
                            // Action rule records are split like the others, but field 2 is
                            // replaced by a description looked up from the step's global actions.
                            string[] sandwich = cSetting.strActionRules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            rsp.StepActions[nCounter] = new object[sandwich.Length][];

                            for (cCounter = 0; cCounter <= sandwich.Length - 1; cCounter++) {
                                string[] meat = sandwich[cCounter].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                rsp.StepActions[nCounter][cCounter] = new object[meat.Length];
                                // The lookup uses the first two fields of the record, so every
                                // stored action record needs at least two fields or meat[1]
                                // throws.
                                string actionD = GetActionDescription(globActs.GlobalActions, meat[0], meat[1]);
                                for (sCounter = 0; sCounter <= meat.Length - 1; sCounter++) {

                                    // Only position 2 is substituted; every other field is copied
                                    // from the stored string unchanged.
                                    if (sCounter == 2) {
                                        rsp.StepActions[nCounter][cCounter][sCounter] = actionD;
                                    } else {
                                        rsp.StepActions[nCounter][cCounter][sCounter] = meat[sCounter];
                                    }
                                }
                            }
                        } else {
                            rsp.StepActions[nCounter] = new object[0][];
                        }


                        // get the Step ActionConditions
                        if (cSetting.strActionConditions.Length > 0) {
                            // Action condition records are parsed into strings like the field
                            // rules; the save method writes three fields per record.
                            string[] sandwich = cSetting.strActionConditions.Split(new string[] { "*&*" }, StringSplitOptions.None);
                            rsp.StepActionConditions[nCounter] = new object[sandwich.Length][];

                            for (cCounter = 0; cCounter <= sandwich.Length - 1; cCounter++) {
                                string[] meat = sandwich[cCounter].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                rsp.StepActionConditions[nCounter][cCounter] = new object[meat.Length];
                                for (sCounter = 0; sCounter <= meat.Length - 1; sCounter++) {
                                    rsp.StepActionConditions[nCounter][cCounter][sCounter] = meat[sCounter];
                                }
                            }
                        } else {
                            rsp.StepActionConditions[nCounter] = new object[0][];
                        }
                    }
                }  //  Close of Else condition.

                // Success is set after either branch, so a filtered request with no matching steps
                // still returns "0" with an empty SSSettings array.
                rsp.ResultInfo.ResultCode = "0";
                rsp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                rsp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            } else {
                rsp.ResultInfo = cResInfo;
            }

        } catch (Exception ex) {
            DebugOut cDebug = new DebugOut();
            cDebug.LogError("WebflowGetAllScheduledStepsJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            cDebug.LogError(" " + ex.Source, "Webflow");
            cDebug.LogError(" " + ex.StackTrace, "Webflow");
            cDebug.LogError("---------------------------------------------------------------------", "Webflow");
            cDebug = null;

            rsp.ResultInfo.ResultCode = "-5";
            rsp.ResultInfo.ResultDetail = ex.StackTrace;
            rsp.ResultInfo.ResultMessage = ex.Message;
        }
        return rsp;
    }
    #endregion

    #region Save Scheduled Step
    /// <summary>
    /// Method Name   : WebflowSaveScheduledStep
    /// Purpose       : This method will save a modified Scheduled Step
    /// Inputs        : Array of values required to save Schedule Step:
    /// strName            string - Name of Scheduled Step
    /// strDescription     string - Description of Scheduled Step
    /// strDocType         string - DocType to filter Queries
    /// strQueryType       string - enum { All, Unfielded, Fielded }
    /// strQueryFieldRules string - String containing all query field rules.  See Data Structure Text Doc for how string is structured.
    /// strQuerySet        string - This field is being depricated.
    /// strQuery           string - 
    /// strQueryDatabaseID string - 
    /// strPromptValues    string - String containing Query's field prompt values.  This text string can be parsed with " *|* " deliminator and then further parsed with " *&* " deliminator.
    /// strActionRules     string - String containing all action rules that will be executed step in step actions tables.  See Data Structure Text Doc for how string will be structured.
    /// strActionCondition string - String containing all action conditions that will be executed step in step action conditions table.  See Data Structure Text Doc for how string will be structured. 
    /// Outputs       : int value indicating successful save:
    ///                 0 - Process Successful
    ///                 -1 - Scheduled Step Name Already Exists
    ///                 -2 - There was a problem and the process may have been partially successeful.
    /// Dependencies  : Settings Class
    /// Called By     : WebflowAdmin
    /// Date Created  : 01/17/2007
    /// </summary>
    public WebflowSaveScheduledStepJSONResponse WebflowSaveScheduledStepJSON(WebflowSaveScheduledStepJSONRequest request)
    {
        // Creates or modifies a scheduled step, flattening the request's arrays into the "*&*" and
        // "*|*" string format before any values are written.
        WebflowSaveScheduledStepJSONResponse rsp = new WebflowSaveScheduledStepJSONResponse();
        rsp.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

        DORLERIA.FortisBlue.DataContracts.ResultInfo cResInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();


        // Shared counter for the five encoding loops below.
        int nCounter = 0;
        try {
            if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref cResInfo, true)) {
                Settings cSettings = new Settings();

                string strName = request.Name;
                string strQueryFieldRules = "";
                string strQueryPromptValues = "";
                string strActionRules = "";
                string strActionConditions = "";
                string strStartFolders = "";
                // Each field rule must have at least five entries; exactly indices 0 to 4 are
                // written and any extras are dropped. For example, rules [a,b,c,d,e] and
                // [f,g,h,i,j] become "a*|*b*|*c*|*d*|*e*&*f*|*g*|*h*|*i*|*j". A null array or a
                // shorter rule throws and is reported as "-5".
                for (nCounter = 0; nCounter <= request.QueryFieldRules.Length - 1; nCounter++) {
                    if (strQueryFieldRules.Length > 0) { strQueryFieldRules = strQueryFieldRules + "*&*"; }
                    strQueryFieldRules = strQueryFieldRules + request.QueryFieldRules[nCounter][0] + "*|*" + request.QueryFieldRules[nCounter][1] + "*|*" + request.QueryFieldRules[nCounter][2] + "*|*" + request.QueryFieldRules[nCounter][3] + "*|*" + request.QueryFieldRules[nCounter][4];
                }
                // Prompt values are encoded from exactly indices 0 to 2 of each entry.
                for (nCounter = 0; nCounter <= request.QueryPromptValues.Length - 1; nCounter++) {
                    if (strQueryPromptValues.Length > 0) { strQueryPromptValues = strQueryPromptValues + "*&*"; }
                    strQueryPromptValues = strQueryPromptValues + request.QueryPromptValues[nCounter][0] + "*|*" + request.QueryPromptValues[nCounter][1] + "*|*" + request.QueryPromptValues[nCounter][2];
                }
                // Step actions are encoded from indices 0 to 4, matching the five fields that
                // WebflowGetAllScheduledStepsJSON splits back out.
                for (nCounter = 0; nCounter <= request.StepActions.Length - 1; nCounter++) {
                    if (strActionRules.Length > 0) { strActionRules = strActionRules + "*&*"; }
                    strActionRules = strActionRules + request.StepActions[nCounter][0] + "*|*" + request.StepActions[nCounter][1] + "*|*" + request.StepActions[nCounter][2] + "*|*" + request.StepActions[nCounter][3] + "*|*" + request.StepActions[nCounter][4];
                }
                // Action conditions are encoded from indices 0 to 2 of each entry.
                for (nCounter = 0; nCounter <= request.StepActionConditions.Length - 1; nCounter++) {
                    if (strActionConditions.Length > 0) { strActionConditions = strActionConditions + "*&*"; }
                    strActionConditions = strActionConditions + request.StepActionConditions[nCounter][0] + "*|*" + request.StepActionConditions[nCounter][1] + "*|*" + request.StepActionConditions[nCounter][2];
                }
                // Folders are written as FolderID then DatabaseID, the order
                // WebflowGetAllScheduledStepsJSON reads them back into FolderInfo.
                for (nCounter = 0; nCounter <= request.StartFolders.Length - 1; nCounter++) {
                    if (strStartFolders.Length > 0) { strStartFolders = strStartFolders + "*&*"; }
                    strStartFolders = strStartFolders + request.StartFolders[nCounter].FolderID + "*|*" + request.StartFolders[nCounter].DatabaseID;
                }
                // Only an Action of exactly "Modify" updates an existing step; any other value is
                // treated as a create.
                if (request.Action == "Modify") {
                    // The stored step is read before any value is overwritten, because its old
                    // query, field rules and prompt values are compared against the new ones
                    // below.
                    ScheduledStepSettings existingStep = cSettings.GetScheduledStep(strName);

                    // The modify path makes no existence check and writes every value under
                    // strName.
                    rsp.ScheduledStepExists = false;
                    // Each value is stored by its own SetScheduledStepValue call, so a throw
                    // partway through leaves some fields updated and others not.
                    cSettings.SetScheduledStepValue(strName, "Description", request.Description);
                    cSettings.SetScheduledStepValue(strName, "DocType", request.DocType);
                    cSettings.SetScheduledStepValue(strName, "DocTypeID", request.DocTypeID);
                    cSettings.SetScheduledStepValue(strName, "QueryType", request.QueryType);
                    cSettings.SetScheduledStepValue(strName, "QueryFieldRules", strQueryFieldRules);
                    cSettings.SetScheduledStepValue(strName, "StartFolder", strStartFolders);
                    cSettings.SetScheduledStepValue(strName, "SubFolders", request.SubFolders);
                    cSettings.SetScheduledStepValue(strName, "QuerySet", request.QuerySet);
                    cSettings.SetScheduledStepValue(strName, "Query", request.Query);
                    cSettings.SetScheduledStepValue(strName, "QueryDatabaseID", request.QueryDatabaseID);
                    cSettings.SetScheduledStepValue(strName, "QueryPromptValues", strQueryPromptValues);
                    cSettings.SetScheduledStepValue(strName, "QueryValidated", request.QueryValidated);
                    cSettings.SetScheduledStepValue(strName, "ActionRules", strActionRules);
                    cSettings.SetScheduledStepValue(strName, "ActionConditions", strActionConditions);

                    //  Webflow will not audit <all> events.  Send in just the ScheduleName as a TransInstanceID.
                    AuditWorkflowEvent((DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent)DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduledStepUpdate, strName, request.UserInfo, new string[] { "DocType" }, new string[] { request.DocType });

                    //#6214 - WebflowAdmin needs to inform user if changing the DocType of 
                    //        a Step that is being used in a process.  Removing the step from
                    //        all processes.
                    if (Convert.ToBoolean(request.DocTypeDirty)) {
                        //  #4921 - 8/31/2007
                        RemoveScheduledStepFromScheduledProcesses(strName);
                    }

                    // #5618 Changing the Query on one Scheduled Step breaks the Query on any Step Execute Action that uses that Query.  Need to update all step execute actions whose query will be Broken

                    ArrayList allStepsExecuteActions = cSettings.GetAllStepExecuteActions(strName);

                    // Each execute action that uses this step is brought in line with the new
                    // query through up to three independent checks, so one action can have the
                    // same value written more than once.
                    foreach (StepExecuteActionSettings stepActSettings in allStepsExecuteActions) {

                        // A differing query type on the action, or a changed query text on the
                        // step, copies the type, field rules and prompt values to the action
                        // together.
                        if (stepActSettings.strQueryType != request.QueryType || request.Query != existingStep.strQuery) {
                            cSettings.SetStepExecuteActionValue(stepActSettings.strName, "QueryType", request.QueryType);
                            cSettings.SetStepExecuteActionValue(stepActSettings.strName, "QueryFieldRules", strQueryFieldRules);
                            cSettings.SetStepExecuteActionValue(stepActSettings.strName, "QueryPromptValues", strQueryPromptValues);
                        }

                        // When the step's field rules changed, the action's own rules are
                        // overwritten only if IsChangedQueryFieldRules finds a different count or
                        // a difference in QContinue, QFieldID or QOperator at some position.
                        if (existingStep.strQueryFieldRules != strQueryFieldRules) {
                            if (IsChangedQueryFieldRules(stepActSettings.strQueryFieldRules, strQueryFieldRules)) {
                                cSettings.SetStepExecuteActionValue(stepActSettings.strName, "QueryFieldRules", strQueryFieldRules);
                            }
                        }

                        // When the step's prompt values changed, IsChangedQueryPromptValues
                        // decides whether the action's prompt values are overwritten.
                        if (existingStep.strQueryPromptValues != strQueryPromptValues) {
                            if (IsChangedQueryPromptValues(stepActSettings.strQueryPromptValues, strQueryPromptValues)) {
                                cSettings.SetStepExecuteActionValue(stepActSettings.strName, "QueryPromptValues", strQueryPromptValues);
                            }
                        }
                    }

                } else {

                    // A new step is written only when its name is not already stored; otherwise
                    // nothing is written.
                    if (!cSettings.ScheduledStepExists(strName)) {

                        rsp.ScheduledStepExists = false;
                        cSettings.SetScheduledStepValue(strName, "Description", request.Description);
                        cSettings.SetScheduledStepValue(strName, "DocType", request.DocType);
                        cSettings.SetScheduledStepValue(strName, "DocTypeID", request.DocTypeID);
                        cSettings.SetScheduledStepValue(strName, "QueryType", request.QueryType);
                        cSettings.SetScheduledStepValue(strName, "QueryFieldRules", strQueryFieldRules);
                        cSettings.SetScheduledStepValue(strName, "StartFolder", strStartFolders);
                        cSettings.SetScheduledStepValue(strName, "SubFolders", request.SubFolders);
                        cSettings.SetScheduledStepValue(strName, "QuerySet", request.QuerySet);
                        cSettings.SetScheduledStepValue(strName, "Query", request.Query);
                        cSettings.SetScheduledStepValue(strName, "QueryDatabaseID", request.QueryDatabaseID);
                        cSettings.SetScheduledStepValue(strName, "QueryPromptValues", strQueryPromptValues);
                        cSettings.SetScheduledStepValue(strName, "QueryValidated", request.QueryValidated);
                        cSettings.SetScheduledStepValue(strName, "ActionRules", strActionRules);
                        cSettings.SetScheduledStepValue(strName, "ActionConditions", strActionConditions);

                        //Webflow will not audit <all> events.  Send in just the ScheduleName as a TransInstanceID.
                        AuditWorkflowEvent((DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent)DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduledStepCreate, strName, request.UserInfo, new string[] { "DocType" }, new string[] { request.DocType });

                    } else {
                        // An existing name is reported only through this flag; the result code
                        // below is still "0".
                        rsp.ScheduledStepExists = true;
                    }

                }

                // Create, modify and the name-exists case all end with the success code.
                rsp.ResultInfo.ResultCode = "0";
                rsp.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                rsp.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
            } else {
                rsp.ResultInfo = cResInfo;
            }

        } catch (Exception ex) {
            DebugOut cDebug = new DebugOut();
            cDebug.LogError("WebflowSaveScheduledStepJSON - WebflowService.cs - Error Caught:" + ex.Message, "Webflow");
            cDebug.LogError(" " + ex.Source, "Webflow");
            cDebug.LogError(" " + ex.StackTrace, "Webflow");
            cDebug.LogError("---------------------------------------------------------------------", "Webflow");
            cDebug = null;

            rsp.ResultInfo.ResultCode = "-5";
            rsp.ResultInfo.ResultDetail = ex.StackTrace;
            rsp.ResultInfo.ResultMessage = ex.Message;
        }
        return rsp;
    }

    #endregion

    /// <summary>
    /// Method Name   : IsChangedQueryFieldRules
    /// Purpose       : This method returns true if the query field rules are different
    /// Inputs        : (string) previous rules, (string) current rules
    /// Outputs       : bool (true if changed, false if NOT changed)
    /// Dependencies  : 
    /// Called By     : 
    /// Date Created  : 
    /// </summary>
    private bool IsChangedQueryFieldRules(string strStepExecuteBrowseRules, string strStepBrowseRules)
    {
        // Both rule strings are parsed into rule arrays so they can be compared by position rather
        // than as text.
        BrowseQueryFieldRule[] existingSERules = getBrowseQueryFieldRuleArrayFromString(strStepExecuteBrowseRules);
        BrowseQueryFieldRule[] newSARules = getBrowseQueryFieldRuleArrayFromString(strStepBrowseRules);

        //  Determine if the number of rules have changed.
        if (newSARules.Length != existingSERules.Length)
            return true;

        //  Compare all fields.
        for (int i = 0; i < newSARules.Length; i++) {
            // Only QContinue, QFieldID and QOperator are compared, and by position, so the same
            // rules in a different order count as changed. For example, two existing rules against
            // three new ones return true before this loop runs.
            if (newSARules[i].QContinue != existingSERules[i].QContinue
                || newSARules[i].QFieldID != existingSERules[i].QFieldID
                || newSARules[i].QOperator != existingSERules[i].QOperator)
                return true;
        }

        // Reached only when both arrays have the same length and every position matches on all
        // three compared properties.
        return false;
    }
    #endregion
}
}

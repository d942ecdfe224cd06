/*
 * Provides administrative JSON operations on the proxy service: starting, stopping or restarting a
 * Windows service under impersonated credentials, reading and saving the service account settings,
 * running every step of a process as a web query, listing scheduled processes, and saving a
 * scheduled process together with its scheduler task. Each operation first calls
 * IsFortisBlueAdminAuthenticated, and when that fails it returns the ResultInfo that the check
 * filled. Data is kept through Settings. Steps and schedules are stored as strings with "*&*"
 * between entries and "*|*" between the fields of a step, so the string that
 * WebflowSaveScheduledProcessJSON writes is the one that WebflowGetAllScheduledProcessesJSON
 * splits. Outcomes are reported through ResultInfo codes: "0" for success, "-5" for refused
 * credentials or any caught exception, and "500" for a failed snapshot step; exceptions are also
 * logged through DebugOut.
 */
using System;
using System.Collections;
using System.Configuration;
using System.ServiceProcess;
using System.Diagnostics;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;

//WCF Files



namespace WebflowServiceProxy
{
    public partial class WebflowService : IWebflowService
    {


        /// <summary>
        /// Checks admin authentication, logs on as a Windows account, checks its permissions, then
        /// starts, restarts or stops the local service named in the request. Returns code "0" on
        /// success and "-5" for bad credentials, too few permissions or any exception.
        /// </summary>
        public WebflowServiceActionJSONResponse WebflowServiceActionJSON(WebflowServiceActionJSONRequest request)
        {
            WebflowServiceActionJSONResponse response = new WebflowServiceActionJSONResponse();
            // The result object is created before the try so that the catch block can write into
            // it wherever the failure happened.
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            // Filled by reference by the authentication check, and copied into the response only
            // when authentication fails.
            DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
            DebugOut Debug = new DebugOut();
            // Declared outside the try so that the catch and finally blocks can read
            // bImpersonating and end the impersonation.
            ImpersonateUser impUser = new ImpersonateUser();

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true))
                {
                    // Both Restart and Stop pass this 30-second limit to WaitForStatus. The Start
                    // case polls on its own and has no limit.
                    TimeSpan timeout = new TimeSpan(0, 0, 30);
                    string logonErrorDetails = "";
                    // impersonateValidUser fills noGroups and groupMember, and
                    // MinimumPermissionsCheck then consumes them, so the group result from logon
                    // decides the permission outcome.
                    bool noGroups = false;
                    bool groupMember = false;

                    string serviceAction = "";
                    string impUserName = "", impPassword = "", impDomain = "", impServer = "";

                    // A null AccountType means the caller sent no account, so the stored service
                    // settings supply the credentials. Any non-null value, even an empty string,
                    // makes the request's own account fields apply.
                    if (request.AccountType == null)
                    {
                        Settings Setting = new Settings();
                        ServiceSettings serviceSet = new ServiceSettings();
                        // When no service entry exists, serviceSet stays the freshly constructed
                        // ServiceSettings and its default field values are used as the
                        // credentials.
                        if (Setting.ServiceExists() == true)
                        {
                            serviceSet = Setting.GetService();
                        }

                        // For a "Local" account the machine name acts as the logon domain. Any
                        // other type uses the stored domain.
                        if (serviceSet.strAccountType == "Local")
                        {
                            impDomain = Environment.MachineName;
                        }
                        else
                        {
                            impDomain = serviceSet.strAccountDomain;
                        }

                        impUserName = serviceSet.strAccountUser;
                        impPassword = serviceSet.strAccountPass;
                    }
                    else
                    {
                        // Same rule as for stored settings: "Local" logs on against this machine,
                        // and anything else uses the domain the request supplies.
                        if (request.AccountType == "Local")
                        {
                            impDomain = Environment.MachineName;
                        }
                        else
                        {
                            impDomain = request.AccountDomain;
                        }

                        impUserName = request.AccountUser;
                        impPassword = request.AccountPass;
                    }


                    // Logs on as the chosen account. On failure logonErrorDetails holds the
                    // reason, which later becomes the result detail.
                    if (impUser.impersonateValidUser(impUserName, impDomain, impPassword, ref logonErrorDetails, ref noGroups, ref groupMember))
                    {
                        //Check group membership and "fortisblue_useradmin" user right
                        if (this.MinimumPermissionsCheck(AuthenticationLevel.ADMIN, noGroups, groupMember, ref serviceAction, ref logonErrorDetails) == true)
                        {
                            // Targets the service named in the request on the local machine only.
                            // An unknown name surfaces as an exception from the first control call
                            // and ends in the catch.
                            ServiceController sc = new ServiceController();
                            sc.MachineName = Environment.MachineName;
                            sc.ServiceName = request.ServiceName;
                            // An Action other than "Start", "Restart" or "Stop" matches no case.
                            // Nothing is done, and the method still reports success.
                            switch (request.Action)
                            {
                                //start and restart
                                case "Start":
                                    {
                                        //start the service, wait for it to finish starting
                                        sc.Start();
                                        // Start returns once the request is sent, so the status is
                                        // read again before polling.
                                        sc.Refresh();
                                        //wait for the StartPending status to clear
                                        ServiceControllerStatus servStatus;
                                        // Polls every 500 ms until the status is no longer
                                        // StartPending. For example, a service that needs about 3
                                        // seconds to start is read roughly six times. The loop has
                                        // no upper time bound.
                                        do
                                        {
                                            sc.Refresh();
                                            servStatus = sc.Status;
                                            System.Threading.Thread.Sleep(500);

                                        }
                                        while (servStatus == ServiceControllerStatus.StartPending);
                                        //if returns anything but StopPending or Stopped, assume startup success
                                        //non-fatal errors return "Running" status, but are not reflected in events
                                        if (!((servStatus == ServiceControllerStatus.StopPending) || (servStatus == ServiceControllerStatus.Stopped)))
                                        {
                                            // Any final status other than StopPending or Stopped,
                                            // such as Running or Paused, counts as a successful
                                            // start.
                                            break;
                                        }
                                        else
                                        {
                                            // A service that falls back to stopping right after
                                            // start counts as a failed start. The catch turns this
                                            // message into a "-5" result.
                                            throw new Exception(rsMgr.GetText("WebflowSvcErrorStartStop"));
                                        }
                                    }
                                // Restart first waits up to 30 seconds for Stopped and then up to
                                // 30 seconds for Running. If WaitForStatus runs out of time it
                                // throws System.ServiceProcess.TimeoutException, which the catch
                                // reports as "-5".
                                case "Restart":
                                    {
                                        sc.Stop();
                                        sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                                        sc.Start();
                                        sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                                        break;
                                    }
                                //stop the service
                                case "Stop":
                                    {
                                        // Waits up to the same 30 seconds for Stopped. Any
                                        // exception from Stop or the wait skips the success
                                        // result.
                                        sc.Stop();
                                        sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                                        break;
                                    }  
                            }

                            // Impersonation is ended before the success result is built. The
                            // finally block repeats the same guarded undo for every other exit
                            // path.
                            if (impUser.bImpersonating)
                            {
                                impUser.undoImpersonation();
                            }

                            // The message and detail carry the same resource text.
                            response.ResultInfo.ResultCode = "0";
                            response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        }
                        else
                        {
                            // The account logged on but failed MinimumPermissionsCheck. Its own
                            // outputs explain why.
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultMessage = serviceAction;
                            response.ResultInfo.ResultDetail = logonErrorDetails;
                        }
                    }
                    else
                    {
                        // Logon itself failed.
                        response.ResultInfo.ResultCode = "-5";
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcInvalidUserCredMsg"); ;

                        // The logon error text from impersonateValidUser is used when present. An
                        // empty string falls back to a generic resource text.
                        if (logonErrorDetails.Length > 0)
                        {
                            response.ResultInfo.ResultDetail = logonErrorDetails;
                        }
                        else
                        {
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcInvalidUserCredDetail");
                        }
                    }
                }
                else
                {
                    // Authentication failed, so the caller gets exactly what
                    // IsFortisBlueAdminAuthenticated wrote.
                    response.ResultInfo = resultInfo;
                }
            }
            catch (Exception e)
            {
                // Impersonation is undone first, before the error is logged and the result is
                // built.
                if(impUser.bImpersonating)
                {
                    impUser.undoImpersonation();
                }

                // Debugging code 
                Debug.LogError("WebflowServiceActionJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                Debug.LogError(" " + e.Source, "Webflow");
                Debug.LogError(" " + e.StackTrace, "Webflow");

                Debug.LogError("---------------------------------------------------------------------", "Webflow");

                // Appends the inner exception's text after ": " when there is one. With no inner
                // exception nothing is appended to the message.
                string innerEx = e.InnerException == null ? "" : ": " + e.InnerException.ToString();

                // Both branches fill the result the same way: code "-5", the stack trace as
                // detail, and the message plus the inner exception text.
                if (e.Message.Contains("Cannot open FortisBlue Workflow Service service on computer"))
                {
                    response.ResultInfo.ResultCode = "-5";
                    response.ResultInfo.ResultDetail = e.StackTrace;
                    response.ResultInfo.ResultMessage = e.Message + innerEx;
                }
                else
                {
                    response.ResultInfo.ResultCode = "-5";
                    response.ResultInfo.ResultDetail = e.StackTrace;
                    response.ResultInfo.ResultMessage = e.Message + innerEx;
                }
            }
            finally
            {
                // Runs on every exit, including after the catch. The bImpersonating guard keeps it
                // from acting when no impersonation is active.
                if (impUser.bImpersonating)
                {
                    impUser.undoImpersonation();
                }
            }

            return response;
        } //WebflowServiceAction



        /// <summary>
        /// After admin authentication, returns the stored service settings and the default account
        /// taken from the general settings.
        /// </summary>
        public WebflowGetServiceJSONResponse WebflowGetServiceJSON(WebflowGetServiceJSONRequest request)
        {
            WebflowGetServiceJSONResponse response = new WebflowGetServiceJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true))
                {
                    Settings Setting = new Settings();
                    // Both branches call GetService, so the result does not depend on
                    // ServiceExists.
                    if (Setting.ServiceExists() == true)
                    {
                        response.SSSettings = Setting.GetService();
                    }
                    else
                    {
                        response.SSSettings = Setting.GetService();
                    }

                    // The default account comes from the general settings, not from the service
                    // settings returned above.
                    GeneralSettings SettingGeneral = Setting.GetGeneral();
                    response.DefaultAccount = new DefaultUserAccount();
                    response.DefaultAccount.AccountType = SettingGeneral.strAccountType;
                    response.DefaultAccount.AccountUser = SettingGeneral.strAccountUser;
                    response.DefaultAccount.AccountPass = SettingGeneral.strAccountPass;
                    // AccountServer starts as the machine name. For "Local" it is replaced by the
                    // stored domain and AccountDomain is left unset. For other types AccountDomain
                    // is set instead, with the machine name used when the stored domain is empty.
                    response.DefaultAccount.AccountServer = Environment.MachineName;
                    if (SettingGeneral.strAccountType == "Local")
                    {
                        response.DefaultAccount.AccountServer = SettingGeneral.strAccountDomain;
                    }
                    else
                    {
                        // Calls Length on strAccountDomain, so a null domain throws here and is
                        // reported as "-5".
                        if (SettingGeneral.strAccountDomain.Length == 0)
                        {
                            response.DefaultAccount.AccountDomain = Environment.MachineName;
                        }
                        else
                        {
                            response.DefaultAccount.AccountDomain = SettingGeneral.strAccountDomain;
                        }
                    }
                    // Success code with the same resource text in detail and message.
                    response.ResultInfo.ResultCode = "0";
                    response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                    response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                }
                else
                {
                    response.ResultInfo = resultInfo;
                }
            }
            catch (Exception e)
            {
                // Same failure handling as the other operations: the error is logged through
                // DebugOut and returned as "-5" with the stack trace as detail.
                DebugOut Debug = new DebugOut();
                // Debugging code
                Debug.LogError("WebflowGetServiceJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                Debug.LogError(" " + e.Source, "Webflow");
                Debug.LogError(" " + e.StackTrace, "Webflow");

                Debug.LogError("---------------------------------------------------------------------", "Webflow");

                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = e.StackTrace;
                response.ResultInfo.ResultMessage = e.Message;
            }
            return response;
        }//WebflowGetService



        /// <summary>
        /// Checks a service account by impersonating it and checks a FortisBlue user by login. Only
        /// when both pass does it store the account, the user and the error e-mail options, and
        /// then tells the scheduled service to reload its settings if that service answers.
        /// </summary>
        public WebflowSaveServiceJSONResponse WebflowSaveServiceJSON(WebflowSaveServiceJSONRequest request)
        {
            WebflowSaveServiceJSONResponse response = new WebflowSaveServiceJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true))
                {
                    WebflowTestImpersonateJSONRequest impersonateRequest = new WebflowTestImpersonateJSONRequest();
                    WebflowTestImpersonateJSONResponse impersonateResponse = new WebflowTestImpersonateJSONResponse();
                    impersonateRequest.AccountType = request.AccountType;
                    impersonateRequest.AccountUser = request.AccountUser;
                    impersonateRequest.AccountPass = request.AccountPass;
                    impersonateRequest.AccountDomain = request.AccountDomain;
                    // The account must pass the same ADMIN-level permission check that
                    // WebflowServiceActionJSON applies before it controls a service.
                    impersonateRequest.MinimumAuthenticationGroupLevel = AuthenticationLevel.ADMIN;
                    impersonateRequest.UserInfo = request.UserInfo;

                    // Reuses the test endpoint so that the logon and permission rules match those
                    // checks. Any non-"0" result is passed back unchanged.
                    impersonateResponse = WebflowTestImpersonateJSON(impersonateRequest);
                    if (impersonateResponse.ResultInfo.ResultCode == "0")
                    {
                        // Second gate: the FortisBlue user name and password must be valid, with
                        // "Service Client" and the caller's IP passed along. Nothing is written
                        // unless this passes.
                        if(IsFortisBlueUserValid(request.FortisUser, request.FortisPassword, "Service Client", request.UserInfo.IPAddress) == true)
                        {
                            // Each key is written by its own SetServiceValue call, account fields
                            // first, then the FortisBlue user, then the e-mail options.
                            Settings Setting = new Settings();
                            Setting.SetServiceValue("AccountType", request.AccountType);
                            Setting.SetServiceValue("AccountUser", request.AccountUser);
                            Setting.SetServiceValue("AccountPass", request.AccountPass);
                            Setting.SetServiceValue("AccountDomain", request.AccountDomain);

                            Setting.SetServiceValue("FortisUser", request.FortisUser);
                            Setting.SetServiceValue("FortisPassword", request.FortisPassword);
                            Setting.SetServiceValue("EmailErrors", request.EmailErrors);
                            Setting.SetServiceValue("EmailErrorsSMTPTo", request.EmailErrorsSMTPTo);
                            Setting.SetServiceValue("EmailErrorsSMTPFrom", request.EmailErrorsSMTPFrom);
                            Setting.SetServiceValue("EmailErrorsSMTPCC", request.EmailErrorsSMTPCC);
                            Setting.SetServiceValue("EmailErrorsSMTPBCC", request.EmailErrorsSMTPBCC);
                            Setting.SetServiceValue("AttachServiceLog", request.AttachServiceLog);

                            // Success is set before the scheduled service is notified. If the
                            // notification throws, the catch replaces this with "-5" even though
                            // all the SetServiceValue calls have already returned.
                            response.ResultInfo.ResultCode = "0";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");

                            //Tell the Webflow Scheduled Service about the new settings
                            if(IsServiceRunning("NetTcpBinding_IWebflowScheduledWebServices") == true)
                            {
                                // Reached only when IsServiceRunning reports the endpoint. The
                                // caller's UserInfo is copied field by field into the scheduled
                                // service's own UserInfo type.
                                WebflowScheduledWebServices.WebflowScheduledWebServicesClient wfschedService = new WebflowServiceProxy.WebflowScheduledWebServices.WebflowScheduledWebServicesClient();
                                WebflowScheduledWebServices.UpdateServiceSettingsJSONRequest updWfSchedSrcSetRequest = new WebflowServiceProxy.WebflowScheduledWebServices.UpdateServiceSettingsJSONRequest();

                                updWfSchedSrcSetRequest.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
                                updWfSchedSrcSetRequest.UserInfo.AuthenticationToken = request.UserInfo.AuthenticationToken;
                                updWfSchedSrcSetRequest.UserInfo.IPAddress = request.UserInfo.IPAddress;
                                updWfSchedSrcSetRequest.UserInfo.Password = request.UserInfo.Password;
                                updWfSchedSrcSetRequest.UserInfo.ProductID = request.UserInfo.ProductID;
                                updWfSchedSrcSetRequest.UserInfo.SessionID = request.UserInfo.SessionID;
                                updWfSchedSrcSetRequest.UserInfo.UserName = request.UserInfo.UserName;

                                // The reply is not inspected. Close is reached only when the call
                                // returns without throwing.
                                wfschedService.UpdateServiceSettingsJSON(updWfSchedSrcSetRequest);
                                wfschedService.Close();
                            }
                            
                        }
                        else
                        {
                            // The account test passed but the FortisBlue login did not, so no
                            // settings were written.
                            response.ResultInfo.ResultCode = "-5";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcInvalidFortisBlueUserCredDetail");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcInvalidFortisBlueUserCredMsg");
                        }
                    }
                    else
                    {
                        // Returns the impersonation test's result as is, so the caller sees the
                        // logon or permission reason.
                        response.ResultInfo = impersonateResponse.ResultInfo;
                        return response;
                    }
                }
                else
                {
                    response.ResultInfo = resultInfo;
                }
            }
            catch (Exception e)
            {
                DebugOut Debug = new DebugOut();
                // Debugging code
                Debug.LogError("WebflowSaveServiceJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                Debug.LogError(" " + e.Source, "Webflow");
                Debug.LogError(" " + e.StackTrace, "Webflow");

                Debug.LogError("---------------------------------------------------------------------", "Webflow");

                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = e.StackTrace;
                response.ResultInfo.ResultMessage = e.Message;
            }
            return response;
        }//WebflowSaveService


        /// <summary>
        /// Runs the web query once for every step of the supplied process and collects each step's
        /// documents under its step name.
        /// </summary>
        public WebflowSnapshotExecuteProcessStepsJSONResponse WebflowSnapshotExecuteProcessStepsJSON(WebflowSnapshotExecuteProcessStepsJSONRequest request)
        {
            WebflowSnapshotExecuteProcessStepsJSONResponse response = new WebflowSnapshotExecuteProcessStepsJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            int i = 0;

            try
            {
                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true))
                {
                    WebflowWebQueryJSONRequest WebflowRequestWQ = new WebflowWebQueryJSONRequest();
                    WebflowWebQueryJSONResponse webflowWWresponseWQ = new WebflowWebQueryJSONResponse();

                    WebflowRequestWQ.DocType = request.UserProcess.DocType;
                    WebflowRequestWQ.ProcessName = request.UserProcess.ProcessName;
                    WebflowRequestWQ.ProcessDescription = request.UserProcess.ProcessDescription;
                    // FBConvertUserInfo converts the caller's UserInfo before it is passed to
                    // WebflowWebQueryJSON.
                    WebflowRequestWQ.UserInfo = this.FBConvertUserInfo(request.UserInfo);
                   
                    // One slot per step. A step whose query fails leaves its slot null.
                    response.AllDocuments = new WebflowSnapshotDocuments[request.UserProcess.Steps.Length];

                    // With zero steps the array is empty, and the ResultInfo filled during
                    // authentication is returned.
                    if (request.UserProcess.Steps.Length > 0)
                    {
                        for (i = 0; i <= request.UserProcess.Steps.Length - 1; i++)
                        {
                            // The same request object is reused for every step, and only Step
                            // changes between iterations.
                            WebflowRequestWQ.Step = request.UserProcess.Steps[i];
                            webflowWWresponseWQ = this.WebflowWebQueryJSON(WebflowRequestWQ);

                            if (webflowWWresponseWQ.ResultInfo.ResultCode == "0")
                            {
                                response.AllDocuments[i] = new WebflowSnapshotDocuments();
                                response.AllDocuments[i].StepName = request.UserProcess.Steps[i].StepName;
                                response.AllDocuments[i].Documents = webflowWWresponseWQ.Documents;
                                // ResultInfo is replaced on each success and modified on each
                                // failure, so the final code reflects the last step. For example,
                                // if step 1 fails and step 2 succeeds, the code is "0" while
                                // AllDocuments[0] is null. If step 2 fails instead, the code is
                                // "500".
                                response.ResultInfo = webflowWWresponseWQ.ResultInfo;
                            }
                            else
                            {
                                // "500" marks a step whose query did not return "0". The loop
                                // continues with the next step.
                                response.ResultInfo.ResultCode = "500";
                                response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcErrorProcStepDetail");
                                response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcQueryDidNotExecMsg");
                            }
                        }
                    }
                    else
                    {
                        response.ResultInfo = resultInfo;
                    }
                }
                else
                {
                    response.ResultInfo = resultInfo;
                }
            }
            catch (Exception e)
            {
                DebugOut Debug = new DebugOut();
                // Debugging code
                Debug.LogError("WebflowSnapshotExecuteProcessStepsJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                Debug.LogError(" " + e.Source, "Webflow");
                Debug.LogError(" " + e.StackTrace, "Webflow");

                Debug.LogError("---------------------------------------------------------------------", "Webflow");

                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = e.StackTrace;
                response.ResultInfo.ResultMessage = e.Message;
            }
            return response;
        }//WebflowSnapshotExecuteProcessSteps



        /// <summary>
        /// Lists every stored scheduled process along with its step details and the scheduler
        /// schedules it refers to. Step and schedule data are filled only when the scheduler
        /// endpoint answers.
        /// </summary>
        public WebflowGetAllScheduledProcessesJSONResponse WebflowGetAllScheduledProcessesJSON(WebflowGetAllScheduledProcessesJSONRequest request)
        {
            WebflowGetAllScheduledProcessesJSONResponse response = new WebflowGetAllScheduledProcessesJSONResponse();
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            
            try
            {
                int i = 0;
                int j = 0;
                int k = 0;

                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true))
                {
                    Settings Setting = new Settings();
                    ArrayList tempAL = Setting.GetAllScheduledProcesses();
                    // The arrays are sized to the process count before the scheduler check. When
                    // the scheduler is not running, every entry stays null and only the
                    // not-running message is returned.
                    response.SPSettings = new ScheduledProcessSettings[tempAL.Count];
                    response.Steps = new object[tempAL.Count][][];
                    response.Schedules = new object[tempAL.Count][][];
                    response.VerboseConversion = new object[tempAL.Count][][];
                    response.NextRunTimes = new object[tempAL.Count][][][];

                    if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices") == true)
                    {
                        for (i = 0; i <= tempAL.Count - 1; i++)
                        {
                            response.SPSettings[i] = (ScheduledProcessSettings)tempAL[i];
                            if (response.SPSettings[i].strSteps.Length > 0)
                            {
                                // strSteps holds entries separated by "*&*" and fields separated
                                // by "*|*". The first field is the step UID and the next four are
                                // copied as they are. For example,
                                // "u1*|*a*|*b*|*c*|*d*&*u2*|*e*|*f*|*g*|*h" yields two rows. An
                                // entry with fewer than five fields throws
                                // IndexOutOfRangeException and ends as "-5".
                                string[] stepUIDs = response.SPSettings[i].strSteps.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                response.Steps[i] = new object[stepUIDs.Length][];
                                for (j = 0; j <= stepUIDs.Length - 1; j++)
                                {
                                    string[] stepValues = stepUIDs[j].Split(new string[] { "*|*" }, StringSplitOptions.None);
                                    // The name and description are looked up from the stored step
                                    // by its UID.
                                    ScheduledStepSettings tempSS = Setting.GetScheduledStep(stepValues[0]);

                                    // Six columns: the stored name, the stored description, then
                                    // fields 1 to 4 from the stored entry.
                                    response.Steps[i][j] = new object[6];
                                    response.Steps[i][j][0] = tempSS.strName;
                                    response.Steps[i][j][1] = tempSS.strDescription;
                                    response.Steps[i][j][2] = stepValues[1];
                                    response.Steps[i][j][3] = stepValues[2];
                                    response.Steps[i][j][4] = stepValues[3];
                                    response.Steps[i][j][5] = stepValues[4];
                                }
                            }
                            else
                            {
                                // An empty array rather than null is set when a process has no
                                // steps.
                                response.Steps[i] = new object[0][];
                            }
                            if (response.SPSettings[i].strSchedules.Length > 0)
                            {
                                // Fetches every schedule in the Global and Workflow scopes with an
                                // empty GUID. This call is repeated for each process that lists
                                // schedules.
                                DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONRequest request1 = new DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONRequest();
                                request1.UserInfo = CreateSchedulerUserInfo(request.UserInfo);
                                request1.GUID = "";
                                request1.Scopes = new string[] { "Global", "Workflow" };

                                DORLERIA.FortisBlue.SchedulerService.GetAllSchedulesJSONResponse response1 = GetAllSchedulesJSONProxy(request1);

                                // strSchedules is a "*&*"-separated list of schedule GUIDs, as
                                // WebflowSaveScheduledProcessJSON writes it.
                                string[] scheduleUIDs = response.SPSettings[i].strSchedules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                ArrayList scheduleArrayList = new ArrayList();


                                // Each stored GUID is matched by linear search against the
                                // scheduler's list, taking the first match. The output keeps the
                                // stored order and drops GUIDs that have no match. For example,
                                // "g1*&*g9", where the scheduler knows only g1, yields one entry.
                                for (j = 0; j <= scheduleUIDs.Length - 1; j++)
                                {
                                    for (k = 0; k <= response1.SSettings.Length - 1; k++)
                                    {
                                        if (response1.SSettings[k].strGUID == scheduleUIDs[j])
                                        {
                                            object[] tempObjectArray = new object[3];

                                            tempObjectArray[0] = response1.SSettings[k];
                                            // VerboseConversion and NextRunTimes are read at the
                                            // same index k as SSettings, so the three lists are
                                            // treated as parallel.
                                            tempObjectArray[1] = response1.VerboseConversion[k];
                                            tempObjectArray[2] = response1.NextRunTimes[k];

                                            scheduleArrayList.Add(tempObjectArray);
                                            break;
                                        }
                                    }
                                }
                                // Sized to the matches found, which can be fewer than the stored
                                // GUIDs.
                                response.Schedules[i] = new object[scheduleArrayList.Count][];
                                response.VerboseConversion[i] = new object[scheduleArrayList.Count][];
                                response.NextRunTimes[i] = new object[scheduleArrayList.Count][][];

                                for (j = 0; j <= scheduleArrayList.Count - 1; j++)
                                {
                                    object[] tempObjectArray = (object[])scheduleArrayList[j];

                                    SchedulerLib.ScheduleSettings tempCScheduleSetting = (SchedulerLib.ScheduleSettings)tempObjectArray[0];
                                    string[] verboseConversion = (string[])tempObjectArray[1];
                                    object[][] nextTime = (object[][])tempObjectArray[2];

                                    response.Schedules[i][j] = new object[3];
                                    // Each schedule row holds the name, the description and the
                                    // GUID.
                                    response.Schedules[i][j][0] = tempCScheduleSetting.strName;
                                    response.Schedules[i][j][1] = tempCScheduleSetting.strDescription;
                                    response.Schedules[i][j][2] = tempCScheduleSetting.strGUID;
                                    // copied into an object[]: the serializer cannot write a string[] where the contract says object[]
                                    response.VerboseConversion[i][j] = new ArrayList(verboseConversion).ToArray();
                                    response.NextRunTimes[i][j] = nextTime;
                                }
                            }
                            else
                            {
                                // Schedules is empty for this process, while its VerboseConversion
                                // and NextRunTimes entries stay null.
                                response.Schedules[i] = new object[0][];
                            }
                        }
                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    }
                    else
                    {
                        // A stopped scheduler still returns code "0", and only the message and
                        // detail tell the caller that no data was filled.
                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultMessage = rsMgr.GetText("GlobalSchedulerNotRunningMessage");
                        response.ResultInfo.ResultDetail = rsMgr.GetText("GlobalSchedulerNotRunningDetail");
                    }
                }
                else
                {
                    response.ResultInfo = resultInfo;
                }
            }
            catch (Exception e)
            {
                DebugOut Debug = new DebugOut();
                // Debugging code
                Debug.LogError("WebflowGetAllScheduledProcessesJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                Debug.LogError(" " + e.Source, "Webflow");
                Debug.LogError(" " + e.StackTrace, "Webflow");

                Debug.LogError("---------------------------------------------------------------------", "Webflow");

                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = e.StackTrace;
                response.ResultInfo.ResultMessage = e.Message;
            }
            return response;
        }//WebflowGetAllScheduledProcesses



        /// <summary>
        /// Saves a scheduled process for the actions Add, Copy or Modify, audits the save, and then
        /// creates, updates or removes the matching scheduler task when both scheduler endpoints
        /// answer.
        /// </summary>
        public WebflowSaveScheduledProcessJSONResponse WebflowSaveScheduledProcessJSON(WebflowSaveScheduledProcessJSONRequest request)
        {
            WebflowSaveScheduledProcessJSONResponse response = new WebflowSaveScheduledProcessJSONResponse();
            
            response.ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();
            DORLERIA.FortisBlue.DataContracts.ResultInfo resultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo();

            int i = 0;
            bool bSettingSave = false;
            DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent auditEvent;

            try
            {
                // Defaults to the create audit event. Modify switches it to the update event.
                auditEvent = DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduledProcessCreate;

                if (IsFortisBlueAdminAuthenticated(request.UserInfo, ref resultInfo, true))
                {

                    Settings Setting = new Settings();
                    string Steps = "";

                    // Each request step is an object array whose first five elements are joined
                    // with "*|*", with "*&*" between steps. For example, {"u1","a","b","c","d"}
                    // and {"u2","e","f","g","h"} give "u1*|*a*|*b*|*c*|*d*&*u2*|*e*|*f*|*g*|*h".
                    // This is the layout that WebflowGetAllScheduledProcessesJSON splits.
                    for (i = 0; i <= request.Steps.Length - 1; i++)
                    {
                        if (Steps.Length > 0)
                        {
                            Steps += "*&*";
                        }
                        Steps = Steps + ((object[])request.Steps[i])[0] + "*|*" + ((object[])request.Steps[i])[1] + "*|*" + ((object[])request.Steps[i])[2] + "*|*" + ((object[])request.Steps[i])[3] + "*|*" + ((object[])request.Steps[i])[4];

                    }
                    // Schedule GUIDs are joined with "*&*" in request order.
                    string Schedules = "";
                    for (i = 0; i <= request.Schedules.Length - 1; i++)
                    {
                        if (Schedules.Length > 0)
                        {
                            Schedules += "*&*";
                        }
                        Schedules += request.Schedules[i];                        
                    }


                    // Modify always saves over the named process. Any other action saves only when
                    // no process with that name exists, and ScheduledProcessExists tells the
                    // client about a name clash.
                    if (request.Action == "Modify")
                    {
                        response.ScheduledProcessExists = false;
                        bSettingSave = true;
                        auditEvent = DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduledProcessUpdate;
                    }
                    else
                    {
                        if (Setting.ScheduledProcessExists(request.Name) == true)
                        {
                            response.ScheduledProcessExists = true;
                            bSettingSave = false;
                        }
                        else
                        {
                            response.ScheduledProcessExists = false;
                            bSettingSave = true;
                        }
                    }
                    // Each value is written by its own SetScheduledProcessValue call under the
                    // process name.
                    if (bSettingSave == true)
                    {
                        Setting.SetScheduledProcessValue(request.Name, "Description", request.Description);
                        Setting.SetScheduledProcessValue(request.Name, "DocType", request.DocType);
                        Setting.SetScheduledProcessValue(request.Name, "DocTypeID", request.DocTypeID);
                        Setting.SetScheduledProcessValue(request.Name, "Enabled", request.Enabled);
                        Setting.SetScheduledProcessValue(request.Name, "SaveProcessLogs", request.SaveProcessLogs);
                        Setting.SetScheduledProcessValue(request.Name, "LogRetentionDays", request.LogRetentionDays);
                        Setting.SetScheduledProcessValue(request.Name, "NumberOfSteps", request.NumberOfSteps);
                        Setting.SetScheduledProcessValue(request.Name, "Steps", Steps);
                        Setting.SetScheduledProcessValue(request.Name, "Schedules", Schedules);

                        // The audit records only DocType and Enabled as key/value pairs.
                        string[] Keys = { "DocType", "Enabled" };
                        string[] Values = { request.DocType, request.Enabled };
                        AuditWorkflowEvent(auditEvent, request.Name, request.UserInfo, Keys, Values);
                    }
                    // When the scheduled web service does not answer, the settings save alone is
                    // reported as success and no scheduler task is touched.
                    if (IsServiceRunning("NetTcpBinding_IWebflowScheduledWebServices") == true)
                    {
                        if (IsServiceRunning("NetTcpBinding_ISchedulerWebServices") == true)
                        {
                            // Convert.ToBoolean accepts "True" or "False" in any case and maps
                            // null to false. Any other text throws FormatException, which ends as
                            // "-5".
                            if (System.Convert.ToBoolean(request.Enabled) == true)
                            {
                                // Both a create request and an update request are built, and at
                                // most one of them is sent.
                                DORLERIA.FortisBlue.SchedulerService.CreateMonitoringTaskJSONRequest Req = new DORLERIA.FortisBlue.SchedulerService.CreateMonitoringTaskJSONRequest();
                                DORLERIA.FortisBlue.SchedulerService.UpdateMonitoringTaskJSONRequest UpReq = new DORLERIA.FortisBlue.SchedulerService.UpdateMonitoringTaskJSONRequest();
                                Req.UserInfo = CreateSchedulerUserInfo(request.UserInfo);
                                UpReq.UserInfo = CreateSchedulerUserInfo(request.UserInfo);
                                Req.Task = new DORLERIA.FortisBlue.SchedulerService.SchedulerWindowsService.Task();
                                UpReq.Task = new DORLERIA.FortisBlue.SchedulerService.SchedulerWindowsService.Task();

                                Req.Task.TaskType = DORLERIA.FortisBlue.SchedulerService.enumTaskType.WebflowProcess;
                                // Each request gets a new GUID. Options[0] carries the process
                                // name that links the task to the stored process.
                                Req.Task.GUID = System.Guid.NewGuid().ToString();
                                Req.Task.Name = request.Name;
                                Req.Task.Description = request.Description;
                                Req.Task.Options = new object[1];
                                Req.Task.Options[0] = request.Name;
                                Req.Task.Schedules = new object[0];

                                UpReq.Task.TaskType = DORLERIA.FortisBlue.SchedulerService.enumTaskType.WebflowProcess;
                                UpReq.Task.GUID = System.Guid.NewGuid().ToString();
                                UpReq.Task.Name = request.Name;
                                UpReq.Task.Description = request.Description;
                                UpReq.Task.Options = new object[1];
                                UpReq.Task.Options[0] = request.Name;
                                UpReq.Task.Schedules = new object[0];

                                // With no schedules, both tasks keep the empty Schedules array set
                                // above.
                                if (Schedules.Length > 0)
                                {
                                    string[] ScheduleUIDs = Schedules.Split(new string[] { "*&*" }, StringSplitOptions.None);
                                    Req.Task.Schedules = new object[ScheduleUIDs.Length];
                                    UpReq.Task.Schedules = new object[ScheduleUIDs.Length];
                                    for (i = 0; i <= ScheduleUIDs.Length - 1; i++)
                                    {
                                        Req.Task.Schedules[i] = ScheduleUIDs[i];
                                        UpReq.Task.Schedules[i] = ScheduleUIDs[i];
                                    }
                                }
                                // Create is sent only when this call saved and the action is Add
                                // or Copy. Modify always sends the update. An Add or Copy that hit
                                // an existing name, or any other action, sends nothing.
                                if (bSettingSave == true && (request.Action == "Add" || request.Action == "Copy"))
                                {
                                    CreateMonitoringTaskJSONProxy(Req);
                                }
                                else if (request.Action == "Modify")
                                {
                                    UpdateMonitoringTaskJSONProxy(UpReq);
                                }
                            }
                            else
                            {
                                // A disabled process has its task removed, identified only by the
                                // process name in Options[0], with every other field blank. The
                                // removal is sent even when this call did not save anything.
                                DORLERIA.FortisBlue.SchedulerService.RemoveMonitoringTaskJSONRequest Req = new DORLERIA.FortisBlue.SchedulerService.RemoveMonitoringTaskJSONRequest();
                                Req.UserInfo = CreateSchedulerUserInfo(request.UserInfo);
                                Req.Task = new DORLERIA.FortisBlue.SchedulerService.SchedulerWindowsService.Task();

                                Req.Task.TaskType = DORLERIA.FortisBlue.SchedulerService.enumTaskType.WebflowProcess;
                                Req.Task.GUID = "";
                                Req.Task.Name = "";
                                Req.Task.Description = "";
                                Req.Task.Options = new object[1];
                                Req.Task.Options[0] = request.Name;
                                Req.Task.Schedules = new object[0];
                                RemoveMonitoringTaskJSONProxy(Req);
                            }
                            // Reported once the scheduler requests have returned without throwing.
                            response.ResultInfo.ResultCode = "0";
                            response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                            response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                        }
                        else
                        {
                            // The settings may have been saved, but because the scheduler is not
                            // running its task is left unchanged. The code is still "0".
                            response.ResultInfo.ResultCode = "0";
                            response.ResultInfo.ResultMessage = rsMgr.GetText("GlobalSchedulerNotRunningMessage");
                            response.ResultInfo.ResultDetail = rsMgr.GetText("GlobalSchedulerNotRunningDetail");
                        }
                    }
                    else
                    {
                        response.ResultInfo.ResultCode = "0";
                        response.ResultInfo.ResultDetail = rsMgr.GetText("WebflowSvcSuccess");
                        response.ResultInfo.ResultMessage = rsMgr.GetText("WebflowSvcSuccess");
                    }
                }
                else
                {
                    response.ResultInfo = resultInfo;
                }
            }
            catch (Exception e)
            {
                DebugOut Debug = new DebugOut();
                // Debugging code
                Debug.LogError("WebflowSaveScheduledProcessJSON - WebflowService.cs - Error Caught:" + e.Message, "Webflow");
                Debug.LogError(" " + e.Source, "Webflow");
                Debug.LogError(" " + e.StackTrace, "Webflow");

                Debug.LogError("---------------------------------------------------------------------", "Webflow");

                response.ResultInfo.ResultCode = "-5";
                response.ResultInfo.ResultDetail = e.StackTrace;
                response.ResultInfo.ResultMessage = e.Message;
            }
            return response;
        }//WebflowSaveScheduledProcess
    }
}

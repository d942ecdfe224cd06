/*
 * Windows service that, on start, loads settings, logs in to the FortisBlue admin service, opens a
 * WCF host for WebflowScheduledWebServices and deletes or resumes leftover workflow message
 * queues. A timer then re-authenticates at 90% of the server's inactivity timeout. A semaphore
 * created with no free slot holds back timer ticks until start-up finishes and keeps them from
 * overlapping afterwards. The login state, the current authentication response, the settings and
 * the last user name sit in static fields shared by every method. On stop it closes the host,
 * waits until no WebflowRunProcess process remains, then logs out while bLoggedIn is set.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Timers;
using WebflowServiceProxy;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.Fortis;
using System.Messaging;
using System.Data.SqlClient;
using System.Diagnostics;
using Process = System.Diagnostics.Process;
using System.Runtime.InteropServices;
using System.Threading;
using WebflowServices;

namespace WebflowServices
{
    public class WebflowWindowsService : ServiceBase
    {
        /// <summary>
        /// Null until OnStart opens it; OnStop closes it and sets it back to null, so a later start
        /// does not close it again.
        /// </summary>
        public ServiceHost serviceHost = null;
        public System.Timers.Timer TimerKeepAuthenticated = new System.Timers.Timer();
        /// <summary>
        /// Latest authentication result; its UserInfo is reused for keep-alive, config lookups and
        /// logout, and both BlueLogin and the timer tick overwrite it.
        /// </summary>
        public static AuthenticateAdminResponse fbaAuthenticateAdminResponse = new AuthenticateAdminResponse();
        /// <summary>
        /// Set by BlueLogin once the login call returns without throwing, whatever its result code,
        /// and cleared by BlueLogout; OnStop logs out only while it is true.
        /// </summary>
        public static bool bLoggedIn = false;
        public static ServiceSettings ssSettings = new ServiceSettings();
        /// <summary>
        /// Empty until the first UpdateServiceSettings call; later calls compare it with the
        /// configured user to detect a change of account.
        /// </summary>
        public static string strLastBlueUser = "";
        /// <summary>
        /// Starts with zero free slots and a maximum of one, so timer ticks block in WaitOne until
        /// OnStart releases after setup; afterwards each tick takes and returns the single slot.
        /// </summary>
        public static Semaphore  semaOneAtATime = new Semaphore(0, 1);

        public WebflowWindowsService()
        {
            // Matches the name ProjectInstaller registers, which the service control manager uses
            // to tie this process to the installed service.
            ServiceName = "FortisBlue Workflow Service";
        }

        public static void Main()
        {
            ServiceBase.Run(new WebflowWindowsService());
        }

        protected override void OnStart(string[] args)
        {
            Settings stSettings = new Settings();
            WebflowService wsService = new WebflowService();
            int i = 0;

            try
            {

                //if starting the service then stop it first to ensure that it is not already running.
                if (serviceHost != null)
                {
                    serviceHost.Close();
                }

                // Settings must load before the check below, since ssSettings supplies the user
                // and password; a null user or password makes Length throw and ends up in the
                // catch as a start failure.
                UpdateServiceSettings();
                if (ssSettings.strFortisUser.Length > 0 && ssSettings.strFortisPassword.Length > 0)
                {
                    fbaAuthenticateAdminResponse = BlueLogin();
                    // Success needs a non-null ResultInfo with ResultCode exactly "0"; any other
                    // outcome, including a BlueLogin that threw and returned the earlier response,
                    // leads to the login exception.
                    if ((object)fbaAuthenticateAdminResponse.ResultInfo != null && fbaAuthenticateAdminResponse.ResultInfo.ResultCode != null && fbaAuthenticateAdminResponse.ResultInfo.ResultCode == "0")
                    {
                        serviceHost = new ServiceHost(typeof(WebflowScheduledWebServices));
                        serviceHost.Open();

                        //clear out the empty workflow queues and resume the ones that still hold messages.
                        MessageQueue[] privateQueues = MessageQueue.GetPrivateQueuesByMachine(".");
                        // Walks every private queue on the local machine; only names containing
                        // fortisblueworkflow are treated as workflow queues.
                        for (i = 0; i <= privateQueues.Length - 1; i++)
                        {
                            if (privateQueues[i].QueueName.Contains("fortisblueworkflow"))
                            {
                                // GetAllMessages returns a snapshot without removing messages, so
                                // a non-empty queue keeps its messages for the resume call below.
                                if (privateQueues[i].GetAllMessages().Count() == 0)
                                {
                                    MessageQueue.Delete(@".\" + privateQueues[i].QueueName);
                                }
                                else
                                {
                                    RunScheduledProcessJSONRequest RSP = new RunScheduledProcessJSONRequest();
                                    RSP.ProcessStartType = enumProcessStartType.Resume;
                                    // One resume call per non-empty queue, in the order the queues
                                    // were listed.
                                    RSP.Name = @".\" + privateQueues[i].QueueName;
                                    WebflowScheduledWebServices wsws = new WebflowScheduledWebServices();
                                    wsws.RunScheduledProcessJSON(RSP);

                                }
                            }
                        }

                        TimerKeepAuthenticated.Elapsed += TimerKeepAuthenticated_Tick;
                        TimerKeepAuthenticated.Enabled = true;
                        // Interval is in milliseconds: the 5-minute default of 300000 ms gives
                        // 270000 ms, and a configured 20 minutes gives 1200000 ms and so 1080000
                        // ms.
                        TimerKeepAuthenticated.Interval = GetFortisBlueInactivityTimeout() * 0.9;//use atmost 90% of the inactivity time so that we are always connected.
                        // Frees the single slot so the first timer tick can proceed; ticks
                        // arriving earlier stay blocked in WaitOne.
                        semaOneAtATime.Release(1);
                    }
                    else
                    {
                        throw new Exception("Failed FortisBlue Login.");
                    }
                }
                else
                {
                    // This exact text is matched in the catch to skip the error email, so both
                    // strings must change together.
                    throw new Exception("Service can't be started until the initial configuration is complete.");
                }
            }
            catch (Exception time)
            {
                DebugOut doDebugOut = new DebugOut();
                doDebugOut.LogError("OnStart - WebflowWindowsService.cs - Error Caught:" + time.Message, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.Source, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.StackTrace, "WebflowWindowsService");
                doDebugOut.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                if (time.Message != "Service can't be started until the initial configuration is complete.")
                {
                    doDebugOut.SendErrorEmail(time.Message, time.StackTrace);
                }
                LogManager.LogError(time);
                // Stopping from inside OnStart ends a failed start instead of leaving the service
                // running.
                Stop();
            }
        }

        protected override void OnStop()
        {
            WebflowService wsService = new WebflowService();
            try
            {
                //stop the webservice
                if (serviceHost != null)
                {
                    serviceHost.Close();
                    serviceHost = null;
                }

                //wait for all the scheduled processes that are currently running to finish
                bool bProcessRunning = false;

                // The loop ends once bProcessRunning is set, which happens when no process named
                // WebflowRunProcess exists; it polls every 500 ms with no limit on the total wait.
                while (!bProcessRunning)
                {
                    Process[] p = Process.GetProcessesByName("WebflowRunProcess");
                    if (p.Length == 0)
                    {
                        bProcessRunning = true;
                    }
                    System.Threading.Thread.Sleep(500);
                }
                
                
            }
            catch (Exception time)
            {
                DebugOut doDebugOut = new DebugOut();
                doDebugOut.LogError("OnStop - WebflowWindowsService.cs - Error Caught:" + time.Message, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.Source, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.StackTrace, "WebflowWindowsService");
                doDebugOut.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                doDebugOut.SendErrorEmail(time.Message, time.StackTrace);
                LogManager.LogError(time);
            }
            finally
            {
                // In finally, so logout is attempted even when closing the host or the process
                // check throws.
                if (bLoggedIn)
                {
                    BlueLogout(FBConvertAdminUserInfoToDocument(fbaAuthenticateAdminResponse.UserInfo));
                }
            }
        }

        /// <summary>
        /// Runs on a timer thread: re-authenticates with the current UserInfo and falls back to a
        /// full BlueLogin with the stored user and password when the result code is not "0".
        /// </summary>
        void TimerKeepAuthenticated_Tick(object pSender, ElapsedEventArgs pArgs)
        {
            WebflowService wsService = new WebflowService();
            AuthenticateAdminRequest arRequest = new AuthenticateAdminRequest();

            try
            { 
                semaOneAtATime.WaitOne();
                arRequest.UserInfo = fbaAuthenticateAdminResponse.UserInfo;
                fbaAuthenticateAdminResponse = wsService.AuthenticateAdminJSONProxy(arRequest);
                // A null ResultInfo throws here and goes to the catch without a fresh login.
                if (fbaAuthenticateAdminResponse.ResultInfo.ResultCode != "0")
                {
                    fbaAuthenticateAdminResponse = BlueLogin();
                }
            }
            catch (Exception time)
            {
                DebugOut doDebugOut = new DebugOut();
                doDebugOut.LogError("TimerKeepAuthenticated_Tick - WebflowWindowsService.cs - Error Caught:" + time.Message, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.Source, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.StackTrace, "WebflowWindowsService");
                doDebugOut.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                doDebugOut.SendErrorEmail(time.Message, time.StackTrace);
                LogManager.LogError(time);
            }
            finally
            {
                // Returns the slot after every tick, success or failure, so the next tick is not
                // blocked.
                semaOneAtATime.Release();
            }

        }

        /// <summary>
        /// Reloads ssSettings through Settings.GetService. The first call only records the user
        /// name; a later call with a different user, say "a" changed to "b", logs out the "a"
        /// session, logs in as "b" and records "b". An unchanged user does nothing more, and if
        /// GetService throws, ssSettings keeps its old value.
        /// </summary>
        public void UpdateServiceSettings()
        {
            Settings stSettings = new Settings();
            try
            {
                ssSettings = stSettings.GetService();

                if (strLastBlueUser.Length == 0)
                {
                    strLastBlueUser = ssSettings.strFortisUser;
                }
                else if (strLastBlueUser != ssSettings.strFortisUser)
                {
                    BlueLogout(FBConvertAdminUserInfoToDocument(fbaAuthenticateAdminResponse.UserInfo));
                    fbaAuthenticateAdminResponse = BlueLogin();
                    strLastBlueUser = ssSettings.strFortisUser;
                }
            }
            catch (Exception time)
            {
                DebugOut doDebugOut = new DebugOut();
                doDebugOut.LogError("UpdateServiceSettings - WebflowWindowsService.cs - Error Caught:" + time.Message, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.Source, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.StackTrace, "WebflowWindowsService");
                doDebugOut.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                doDebugOut.SendErrorEmail(time.Message, time.StackTrace);
                LogManager.LogError(time);
            }
        }

        /// <summary>
        /// Builds a new DataContracts UserInfo by copying the six session fields one by one from
        /// ui.
        /// </summary>
        private DORLERIA.FortisBlue.DataContracts.UserInfo FBConvertUserInfo(UserInfo ui)
        {
            DORLERIA.FortisBlue.DataContracts.UserInfo us = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            us.AuthenticationToken = ui.AuthenticationToken;
            us.IPAddress = ui.IPAddress;
            us.Password = ui.Password;
            us.ProductID = ui.ProductID;
            us.SessionID = ui.SessionID;
            us.UserName = ui.UserName;
            return us;
        }
        /// <summary>
        /// Same six-field copy as FBConvertUserInfo; OnStop and UpdateServiceSettings use it to
        /// build the UserInfo passed to BlueLogout.
        /// </summary>
        private DORLERIA.FortisBlue.DataContracts.UserInfo FBConvertAdminUserInfoToDocument(UserInfo ui)
        {
            DORLERIA.FortisBlue.DataContracts.UserInfo us = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            us.AuthenticationToken = ui.AuthenticationToken;
            us.IPAddress = ui.IPAddress;
            us.Password = ui.Password;
            us.ProductID = ui.ProductID;
            us.SessionID = ui.SessionID;
            us.UserName = ui.UserName;
            return us;
        }

        /// <summary>
        /// Logs in with the configured user and password, stores the response in the static field
        /// and also returns it. If the call throws, the error is logged and the earlier response is
        /// returned, with bLoggedIn unchanged.
        /// </summary>
        public AuthenticateAdminResponse BlueLogin()
        {
            WebflowService WebflowService = new WebflowService();
            AuthenticateAdminRequest arLogin = new AuthenticateAdminRequest();

            try
            {
                arLogin.UserInfo = new UserInfo();
                arLogin.UserInfo.UserName = ssSettings.strFortisUser;
                arLogin.UserInfo.Password = ssSettings.strFortisPassword;
                // Each login sends a freshly generated GUID string in the IPAddress field, so the
                // value differs per login.
                arLogin.UserInfo.ProductID = "Service Client";
                arLogin.UserInfo.IPAddress = System.Guid.NewGuid().ToString();
                fbaAuthenticateAdminResponse = WebflowService.AuthenticateAdminJSONProxy(arLogin);
                // Set whenever the call returns, even if its ResultCode reports failure; callers
                // check the code themselves.
                bLoggedIn = true;
            }
            catch (Exception time)
            {
                DebugOut doDebugOut = new DebugOut();
                doDebugOut.LogError("BlueLogin - WebflowWindowsService.cs - Error Caught:" + time.Message, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.Source, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.StackTrace, "WebflowWindowsService");
                doDebugOut.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                doDebugOut.SendErrorEmail(time.Message, time.StackTrace);
                LogManager.LogError(time);
            }
            return fbaAuthenticateAdminResponse;
        }
        /// <summary>
        /// Sends a logout for the given session and clears bLoggedIn only if the call returns; a
        /// thrown error is logged and leaves bLoggedIn unchanged.
        /// </summary>
        private void BlueLogout(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo)
        {
            WebflowService WebflowService = new WebflowService();

            try
            {
                DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest aurLogout = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                aurLogout.UserInfo = uiUserInfo;
                WebflowService.LogoutUserJSONProxy(aurLogout);
                bLoggedIn = false;
            }
            catch (Exception time)
            {
                DebugOut doDebugOut = new DebugOut();
                doDebugOut.LogError("BlueLogout - WebflowWindowsService.cs - Error Caught:" + time.Message, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.Source, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.StackTrace, "WebflowWindowsService");
                doDebugOut.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                doDebugOut.SendErrorEmail(time.Message, time.StackTrace);
                LogManager.LogError(time);
            }
        }

        /// <summary>
        /// Reads the service configuration from the admin service and returns its inactivity
        /// timeout in milliseconds. Returns 300000 ms when the lookup throws, returns a non-zero
        /// code or has no matching key.
        /// </summary>
        private double GetFortisBlueInactivityTimeout()
        {
            double dblInactivityTimeout = 5.0 * 60.0 * 1000.0;// default it to 5 minutes
            int i = 0;
            try
            {
                WebflowService ws = new WebflowService();
                ConfigAdminGetRequest carRequest = new ConfigAdminGetRequest();

                // Needs a logged-in UserInfo; OnStart calls this only after the login check has
                // passed.
                carRequest.UserInfo = fbaAuthenticateAdminResponse.UserInfo;
                carRequest.ConfigId = new Guid("11111111-1111-1111-1111-111111111111");
                carRequest.ConfigType = "Service";

               
                
                    ConfigAdminGetResponse carResponse = ws.ConfigAdminGetJSONProxy(carRequest);

                    if (carResponse.ResultInfo.ResultCode == "0")
                    {
                        for (i = 0; i <= carResponse.Config.AppConfig.Length - 1; i++)
                        {
                            // The key match ignores case through ToLower, and the break makes the
                            // first matching entry win.
                            if (carResponse.Config.AppConfig[i].Key.ToLower() == "inactivitytimeout")
                            {
                                // The value is read as minutes, so "15" becomes 900000 ms; if the
                                // conversion throws, the catch leaves the 5-minute default in
                                // place.
                                dblInactivityTimeout = Convert.ToDouble(carResponse.Config.AppConfig[i].Value) * 60000;// Convert from minutes to milliseconds
                                break;
                            }
                        }
                    }
                
            }
            catch (Exception time)
            {
                DebugOut doDebugOut = new DebugOut();
                doDebugOut.LogError("GetFortisBlueInactivityTimeout - WebflowWindowsService.cs - Error Caught:" + time.Message, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.Source, "WebflowWindowsService");
                doDebugOut.LogError(" " + time.StackTrace, "WebflowWindowsService");
                doDebugOut.LogError("---------------------------------------------------------------------", "WebflowWindowsService");
                doDebugOut.SendErrorEmail(time.Message, time.StackTrace);
                LogManager.LogError(time);
            }
            return dblInactivityTimeout;
        }

    }
} 

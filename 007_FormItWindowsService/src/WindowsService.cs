/*
 * Runs a Windows service that polls a data folder for submitted web forms and turns each
 * submission into an output document for every form setting that matches its web form. For each
 * such setting it can index the document into a remote repository and mail it, then files the
 * submission as done, requeued for another try, or failed. OnStart reads the settings, logs in and
 * checks the license, caches database definitions, and only then opens two semaphores and starts
 * two timers. TimerProcessEvent_Tick moves submissions from Web Form Data to Processing, splits
 * each submission XML into one copy per matching setting, and hands them to ProcessForm.
 * ProcessForm chains MoveAttachments, COutput.MakeForm, AddToBlue, SendEmail and CleanUp.
 * TimerKeepAuthenticated_Tick renews the session, and the shared riResultInfo tells the processing
 * tick whether the last login worked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.ServiceProcess;
using System.IO;
using System.Threading;
using System.Timers;

using FormItServiceProxy;

namespace FormItWindowsService
{
    /// <summary>
    /// Service host whose static fields are shared by both timer handlers; instance fields hold the
    /// login, the loaded settings and the cached database definitions that the handlers read and
    /// replace.
    /// </summary>
    public class WindowsService : ServiceBase
    {
        #region Constructor
        /// <summary>
        /// Only builds the designer container and sets ServiceName; settings, login and timers wait
        /// for OnStart.
        /// </summary>
        public WindowsService()
        {
            InitializeComponent();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer container created in InitializeComponent and released in Dispose; the methods
        /// in this class add nothing to it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose (disposing true), not from a
            // finalizer, and is skipped when InitializeComponent never ran.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the name the service reports to the service controller.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "Service1";
        }
        #endregion

        #region Attributes
        //Form It ---------------------------------------------------------
        public static DebugOut dcLog = new DebugOut();
        /// <summary>
        /// One static proxy for every remote request, result and user-info conversion, name lookup
        /// and tag replacement in this class; both timer threads use it.
        /// </summary>
        public static FormItService wsFormItWebService = new FormItService();
        /// <summary>
        /// Copied from uiUserInfo once login and license checks have passed in OnStart; the
        /// requests below take their token from uiUserInfo.
        /// </summary>
        public static string strAuthenticationToken = "";
        /// <summary>
        /// Settings reader used for every settings, template, monitoring and directory lookup;
        /// GetBaseDataDirectory roots all the Data folders used below.
        /// </summary>
        public static Settings cSettings = new Settings();
        /// <summary>
        /// Polling interval, restart-to-apply flag, reprocessing choice and error-mail options;
        /// loaded in OnStart and reloaded on each poll when bLoadFormsEachPoll is set.
        /// </summary>
        public static ServiceSettings cServiceSettings = new ServiceSettings();
        /// <summary>
        /// Remote credentials and SMTP server settings; reloaded together with the service
        /// settings.
        /// </summary>
        public static GeneralSettings cGeneralSettings = new GeneralSettings();

        /// <summary>
        /// Set while a processing tick holds semaOneAtATime; it only chooses which log line a newly
        /// fired tick writes and guards nothing by itself.
        /// </summary>
        public static bool bSemaphoreLocked = false;
        /// <summary>
        /// Created with count 0 and maximum 1, so every processing tick blocks in WaitOne until
        /// OnStart releases it after a good start. From then on it lets one tick at a time walk the
        /// folders.
        /// </summary>
        public static Semaphore semaOneAtATime = new Semaphore(0, 1);
        /// <summary>
        /// Same 0-of-1 start for the keep-alive timer, so no renewal runs before OnStart has logged
        /// in.
        /// </summary>
        public static Semaphore semaAuthentication = new Semaphore(0, 1);
        /// <summary>
        /// True when settings are re-read at the top of every processing tick; false when they are
        /// read once in OnStart and a change needs a service restart.
        /// </summary>
        private bool bLoadFormsEachPoll = false;

        //Local ----------------------------------------------------------- 
        private string strLogPath = "";
        /// <summary>
        /// Lowercased FortisInstallType app setting. 'blue' selects the remote login, license and
        /// indexing paths; the other value tested selects the standalone login; any other value
        /// matches neither branch.
        /// </summary>
        private string strInstallType = "";
        /// <summary>
        /// Current login: user name, password and authentication token. It is replaced by the
        /// converted user info after remote login, license and re-login calls, and feeds the user
        /// block of every remote request.
        /// </summary>
        private UserInfo uiUserInfo = new UserInfo();
        /// <summary>
        /// Result of the latest login or license call. A ResultCode of "0" lets
        /// TimerProcessEvent_Tick process files; any other value makes the tick try a fresh login
        /// instead.
        /// </summary>
        private ResultInfo riResultInfo = new ResultInfo();
        /// <summary>
        /// FormSubmissionSettings items; GetAllValidFormSettings filters them by web form name for
        /// each form folder.
        /// </summary>
        private ArrayList alFormSubmissionSettings = new ArrayList();
        private ArrayList alTemplateSettings = new ArrayList();
        /// <summary>
        /// Database definitions with their document types, cached once in OnStart for the 'blue'
        /// install type. AddToBlue finds the configured database and type here, and ProcessForm
        /// resolves their names for tags. The array stays empty for other install types.
        /// </summary>
        private DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] dbiDatabases = new DORLERIA.FortisBlue.DataContracts.DatabaseInfo[0];
        /// <summary>
        /// Polling timer. Its Elapsed handler runs on a thread-pool thread, so ticks can overlap;
        /// semaOneAtATime serializes them.
        /// </summary>
        public System.Timers.Timer TimerProcessEvent = new System.Timers.Timer();
        /// <summary>
        /// Keep-alive timer set to nine tenths of the remote inactivity timeout.
        /// </summary>
        public System.Timers.Timer TimerKeepAuthenticated = new System.Timers.Timer();
        #endregion

        #region Service Methods

        // --------------------------------------------------------------------------------------------------
        // OnStart(): Put startup code here
        //  - Start threads, get inital data, etc.
        // --------------------------------------------------------------------------------------------------
        protected override void OnStart(string[] args)
        {
            // Start-up sequence: settings, credentials check, login, license check, database
            // cache, then timers and semaphores. Every failure path logs the reason and calls
            // Stop(). alMonitoringLogs is declared outside the try so the catch can still log,
            // with an empty list if loading failed.
            ArrayList alMonitoringLogs = new ArrayList();
            // Stays false unless the license reply says the product is licensed ('blue') or the
            // install type is the standalone one.
            bool bFormItRegistered = false;

            try
            {
                alMonitoringLogs = cSettings.GetAllMonitoringTasks();
                // Log folder under the base data directory. Every later log call in this class,
                // including those on timer threads, writes there.
                strLogPath = cSettings.GetBaseDataDirectory() + "\\Data\\Logs\\"; 
                // AppSettings yields null for a missing key, and ToLower then throws; the catch
                // logs it and rethrows, so the service does not start.
                strInstallType = ConfigurationManager.AppSettings["FortisInstallType"].ToLower();

                dcLog.LogError("------------------------------------Starting Service------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);

                dcLog.LogError("    Initializing Service Settings", "FormItWindowsService", strLogPath, alMonitoringLogs);
                cServiceSettings = cSettings.GetService("");

                dcLog.LogError("    Initializing General Settings", "FormItWindowsService", strLogPath, alMonitoringLogs);
                cGeneralSettings = cSettings.GetGeneral("");

                // A setting of "true" means settings apply on restart, so the negation turns
                // per-poll reloading off. Convert.ToBoolean accepts "true" or "false" in any case.
                // Any other non-null text throws FormatException and start fails through the
                // catch.
                bLoadFormsEachPoll = !Convert.ToBoolean(cServiceSettings.strRestartServiceApplySettings);               

                if (bLoadFormsEachPoll == false)
                {
                    dcLog.LogError("    Settings configured to load on service start", "FormItWindowsService", strLogPath, alMonitoringLogs);

                    dcLog.LogError("        Loading Form Settings...", "FormItWindowsService", strLogPath, alMonitoringLogs);
                    // Loaded here only when settings are not reloaded on each poll. Otherwise the
                    // first tick fills these lists before it looks at any folder.
                    alFormSubmissionSettings = cSettings.GetAllFormSubmissions("");

                    dcLog.LogError("        Loading Template Settings...", "FormItWindowsService", strLogPath, alMonitoringLogs);
                    alTemplateSettings = cSettings.GetAllTemplates("");
                }

                dcLog.LogError("    Logging into Fortis.", "FormItWindowsService", strLogPath, alMonitoringLogs);
                // Both credentials must be non-empty. Otherwise no login is tried: the missing
                // setting is logged and the service stops itself.
                if (cGeneralSettings.strFortisUser.Length > 0 && cGeneralSettings.strFortisPassword.Length > 0)
                {

                    if (strInstallType == "blue")
                    {

                        // Login request for 'blue': a fixed product ID, and a freshly generated
                        // GUID in the IPAddress slot, so each login carries a distinct value.
                        uiUserInfo.UserName = cGeneralSettings.strFortisUser;
                        uiUserInfo.Password = cGeneralSettings.strFortisPassword;
                        uiUserInfo.ProductID = "FormIt";
                        uiUserInfo.IPAddress = Guid.NewGuid().ToString();

                        DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest uiLogin = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                        uiLogin.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
                        // Result and user info are both converted back to local types; the
                        // returned user info carries the session token that later requests reuse.
                        DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse authenticateUserResponse = wsFormItWebService.AuthenticateUserJSONProxy(uiLogin);

                        riResultInfo = wsFormItWebService.ConvertResultInfo(authenticateUserResponse.ResultInfo);
                        uiUserInfo = wsFormItWebService.ConvertUserInfo(authenticateUserResponse.UserInfo);
                    }
                    else if (strInstallType == "fortis")
                    {
                        // The standalone install type checks credentials against a local users
                        // file. When that file does not exist yet, a default admin entry is
                        // written first so the check has something to read.
                        string strStandaloneUserSettings = cSettings.GetBaseDirectory() + "\\Settings\\StandaloneUsersSettings.xml";
                        if (File.Exists(strStandaloneUserSettings) == false)
                        {
                            cSettings.SetStandaloneUserValue("admin", "Password", "admin");
                        }

                        ResultInfo riTemp = new ResultInfo();
                        uiUserInfo.UserName = cGeneralSettings.strFortisUser;
                        uiUserInfo.Password = cGeneralSettings.strFortisPassword;
                        // Here the token is the encrypted password rather than a server session;
                        // the keep-alive tick does nothing for this install type.
                        if (wsFormItWebService.IsFortisUserAuthenticated(uiUserInfo, ref riTemp, strInstallType))
                        {
                            uiUserInfo.AuthenticationToken = cSettings.EncryptString(uiUserInfo.Password);
                        }
                        // riTemp is filled by reference whether or not the check passes, so a
                        // failed check still leaves its code, message and detail for the logging
                        // below.
                        riResultInfo = riTemp;
                    }

                    // "0" is the success code throughout this class. Any other code ends start-up
                    // with the result message and detail in the log.
                    if (riResultInfo.ResultCode == "0")
                    {
                        dcLog.LogError("    Validating FormIt Registration", "FormItWindowsService", strLogPath, alMonitoringLogs);
                        if (strInstallType == "blue")
                        {
                            // The license request uses the admin form of the user info. The
                            // reply's user info replaces uiUserInfo, so a token returned by this
                            // call is the one the service keeps.
                            DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest fbDocLicenseInfoRequest = new DORLERIA.FortisBlue.DataContracts.LicenseInfoGetRequest();
                            fbDocLicenseInfoRequest.UserInfo = wsFormItWebService.CreateFBAdminUserInfo(uiUserInfo);
                            DORLERIA.FortisBlue.DataContracts.LicenseInfoGetResponse fbDocLicenseInfoResponse = wsFormItWebService.LicenceInfoGetJSONProxy(fbDocLicenseInfoRequest);

                            riResultInfo = wsFormItWebService.ConvertResultInfo(fbDocLicenseInfoResponse.ResultInfo);
                            uiUserInfo = wsFormItWebService.ConvertUserInfo(fbDocLicenseInfoResponse.UserInfo);

                            if (riResultInfo.ResultCode == "0")
                            {
                                // For 'blue', registration depends only on the HasFormIt flag of a
                                // successful license reply.
                                bFormItRegistered = fbDocLicenseInfoResponse.Info.HasFormIt;
                            }
                            else
                            {
                                bFormItRegistered = false;
                            }
                        }
                        else if (strInstallType == "fortis")
                        {
                            // The standalone install type has no license call and counts as
                            // registered.
                            bFormItRegistered = true;
                        }

                        // Checked again because the 'blue' license call overwrote riResultInfo;
                        // for the standalone type it still holds the local login result.
                        if (riResultInfo.ResultCode == "0")
                        {
                            if (bFormItRegistered)
                            {

                                if (strInstallType == "blue")
                                {
                                    dcLog.LogError("    Caching Fortis Blue database objects...", "FormItWindowsService", strLogPath, alMonitoringLogs);
                                    // Caches database and document-type definitions once, marked
                                    // as already authenticated with the current user info.
                                    // AddToBlue and the tag names depend on this cache, and
                                    // dbiDatabases is assigned nowhere else, so repository changes
                                    // show up only after a restart.
                                    FormItAdminCacheSettingsJSONRequest jsonRequest = new FormItAdminCacheSettingsJSONRequest();
                                    jsonRequest.FortisInstallType = strInstallType;
                                    jsonRequest.UserInfo = uiUserInfo;
                                    jsonRequest.AlreadyAuthenticated = true;
                                    FormItAdminCacheSettingsJSONResponse jsonResponse = wsFormItWebService.FormItAdminCacheSettingsJSON(jsonRequest);
                                    dbiDatabases = jsonResponse.Databases;
                                }

                                dcLog.LogError("    Starting Threads.", "FormItWindowsService", strLogPath, alMonitoringLogs);
                                strAuthenticationToken = uiUserInfo.AuthenticationToken;

                                // Setup yourown thread here.
                                TimerProcessEvent.Elapsed += new ElapsedEventHandler(TimerProcessEvent_Tick);
                                // The handler was attached just before. Setting Interval after
                                // Enabled restarts the countdown from the new value. The polling
                                // setting is in seconds: "30" gives 30 × 1000 = 30000 ms.
                                TimerProcessEvent.Enabled = true;
                                TimerProcessEvent.Interval = Convert.ToDouble(cServiceSettings.strPollingInterval) * 1000;

                                TimerKeepAuthenticated.Elapsed += new ElapsedEventHandler(TimerKeepAuthenticated_Tick);
                                TimerKeepAuthenticated.Enabled = true;
                                // The keep-alive fires at 90% of the inactivity timeout: a
                                // 20-minute timeout gives 1200000 × 0.9 = 1080000 ms, which is 18
                                // minutes. The 300000 ms default gives 270000 ms. This call is
                                // made for both install types.
                                TimerKeepAuthenticated.Interval = GetFortisBlueInactivityTimeout(alMonitoringLogs) * 0.9;

                                // Opening both semaphores is the last step of a good start. Until
                                // now any tick that fired waited in WaitOne, so no folder is
                                // touched before the login, license and cache are in place.
                                semaOneAtATime.Release(1);
                                semaAuthentication.Release(1);

                            }
                            else
                            {
                                // Not licensed: the 'blue' session is logged out before stopping.
                                // Stop() then runs the OnStop path, which logs, sends the stop
                                // notice and logs out again for 'blue'.
                                if (strInstallType == "blue")
                                {
                                    DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest logoutRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                                    logoutRequest.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
                                    wsFormItWebService.LogoutUserJSONProxy(logoutRequest);
                                }

                                dcLog.LogError("    FormIt is not registered.", "FormItWindowsService", strLogPath, alMonitoringLogs);
                                dcLog.LogError("    You must register FormIt using the web client before starting this service", "FormItWindowsService", strLogPath, alMonitoringLogs);
                                Stop();
                            }
                        }
                        else
                        {
                            // The license call itself failed: same logout and stop, with the
                            // server's message and detail in the log.
                            if (strInstallType == "blue")
                            {
                                DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest logoutRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                                logoutRequest.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
                                wsFormItWebService.LogoutUserJSONProxy(logoutRequest);
                            }

                            dcLog.LogError("        " + riResultInfo.ResultMessage, "FormItWindowsService", strLogPath, alMonitoringLogs);
                            dcLog.LogError("        " + riResultInfo.ResultDetail, "FormItWindowsService", strLogPath, alMonitoringLogs);
                            Stop();
                        }
                    }
                    else
                    {
                        // The login failed, so no session exists and no logout is sent before
                        // stopping.
                        dcLog.LogError("        " + riResultInfo.ResultMessage, "FormItWindowsService", strLogPath, alMonitoringLogs);
                        dcLog.LogError("        " + riResultInfo.ResultDetail, "FormItWindowsService", strLogPath, alMonitoringLogs);
                        Stop();
                    }
                }
                else
                {
                    dcLog.LogError("        Missing Fortis Username and\\or Password.", "FormItWindowsService", strLogPath, alMonitoringLogs);
                    dcLog.LogError("        You must configure these settings in Admin Client before starting this service", "FormItWindowsService", strLogPath, alMonitoringLogs);
                    Stop();
                }
            }
            catch (Exception e)
            {
                // Start-up errors are logged, mailed when error mail is enabled, and rethrown so
                // the service controller sees the start fail.
                dcLog.LogError("OnStart - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
                SendErrorEmail(e.Message, e.StackTrace, alMonitoringLogs);
                throw;
            }

            // Also written after a failed start that called Stop(), because those paths return
            // normally instead of throwing.
            dcLog.LogError("-----------------------------------------Service Started-----------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
        }

        // --------------------------------------------------------------------------------------------------
        // OnStop(): Put your stop code here
        //  - Stop threads, set final data, etc.
        // --------------------------------------------------------------------------------------------------
        protected override void OnStop()
        {
            // Logs the stop, sends the stop notice, disables the polling timer and, for 'blue',
            // logs out the session held in uiUserInfo. Monitoring targets are loaded afresh, as
            // each handler in this class does.
            ArrayList alMonitoringLogs = cSettings.GetAllMonitoringTasks();
            dcLog.LogError("------------------------------------Stopping Service------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            // The stop notice goes through the error-mail path, so it is sent only when error mail
            // is enabled and an SMTP server is configured.
            SendErrorEmail("Service Stopping", "The FortisBlue FormIt Service has been stopped", alMonitoringLogs);

            //Stop polling for submitted forms.
            TimerProcessEvent.Enabled = false;
            // Removing a new delegate instance detaches the handler, because delegate equality
            // compares target and method.
            TimerProcessEvent.Elapsed -= new ElapsedEventHandler(TimerProcessEvent_Tick);

            // Logout is sent only for the "blue" install type, the one that logs in to FortisBlue.
            if (strInstallType == "blue")
            {
                DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest logoutRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                logoutRequest.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
                wsFormItWebService.LogoutUserJSONProxy(logoutRequest);
            }

            dcLog.LogError("------------------------------------Service Stopped-------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
        }
        #endregion

        #region Watcher Methods
        // --------------------------------------------------------------------------------------------------
        // Tick(): Timer event for polling
        //  - Searching for submitted forms
        //  - Batch processing forms
        // --------------------------------------------------------------------------------------------------
        private void TimerProcessEvent_Tick(Object pSender, ElapsedEventArgs pArgs)
        {
            // One polling pass over Data\Web Form Data. It waits its turn on semaOneAtATime,
            // optionally reloads settings, and moves each form folder that has submissions to
            // Data\Processing. Each submission is split per matching setting and passed to
            // ProcessForm; the Processing copy of the form is deleted at the end. bInLoop turns
            // true at the first submission handled in this tick, and the closing log lines read
            // it.
            int x = 0;
            int i = 0;
            int j = 0;
            bool bInLoop = false;
            ArrayList alValidFormSettings = new ArrayList();
            ArrayList alMonitoringLogs = new ArrayList();

            try
            {

                // The log line is chosen before waiting, so a tick that finds another tick running
                // records that it is queued behind it.
                alMonitoringLogs = cSettings.GetAllMonitoringTasks();

                if (bSemaphoreLocked == false)
                {
                    dcLog.LogError("Form Processing: Searching", "FormItWindowsService", strLogPath, alMonitoringLogs);
                }
                else
                {
                    dcLog.LogError("Form Processing: Queue Search.  Processing in progress", "FormItWindowsService", strLogPath, alMonitoringLogs);
                }

                // Blocks until the running tick, or OnStart on first use, releases the semaphore.
                // Ticks that fire meanwhile each wait on their own pool thread.
                semaOneAtATime.WaitOne();
                bSemaphoreLocked = true;

                // A failed last login skips all folder work. The else branch tries to log in
                // again, so processing resumes on the next tick after a good login.
                if (riResultInfo.ResultCode == "0")
                {
                    // Reloading at the top keeps the whole tick on one snapshot of form, template,
                    // service and general settings.
                    if (bLoadFormsEachPoll == true)
                    {
                        dcLog.LogError("    Settings configured to reload on polling interval", "FormItWindowsService", strLogPath, alMonitoringLogs);

                        dcLog.LogError("        Updating Form Settings...", "FormItWindowsService", strLogPath, alMonitoringLogs);
                        alFormSubmissionSettings = cSettings.GetAllFormSubmissions("");

                        dcLog.LogError("        Updating Template Settings...", "FormItWindowsService", strLogPath, alMonitoringLogs);
                        alTemplateSettings = cSettings.GetAllTemplates("");

                        dcLog.LogError("        Updating Service Settings...", "FormItWindowsService", strLogPath, alMonitoringLogs);
                        cServiceSettings = cSettings.GetService("");

                        dcLog.LogError("        Updating General Settings...", "FormItWindowsService", strLogPath, alMonitoringLogs);
                        cGeneralSettings = cSettings.GetGeneral("");
                    }

                    // Each subfolder of Web Form Data is named after a web form and holds one
                    // subfolder per submission. GetDirectories throws when the folder itself is
                    // missing, which ends the tick in the catch.
                    DirectoryInfo diWebFormData = new DirectoryInfo(cSettings.GetBaseDataDirectory() + "\\Data\\Web Form Data");
                    DirectoryInfo[] diaForms = diWebFormData.GetDirectories();

                    for (x = 0; x <= diaForms.Length - 1; x = x + 1)
                    {
                        // Forms with no submission subfolders are left alone: no move, no
                        // processing and no delete.
                        if (diaForms[x].GetDirectories().Length > 0)
                        {
                            // The whole form folder is moved to Processing and an empty one is
                            // recreated, so submissions that arrive during this tick land in the
                            // new folder and wait for the next one. If a Processing folder for
                            // this form already exists, the move is skipped and only what it holds
                            // is processed.
                            if (System.IO.Directory.Exists(cSettings.GetBaseDataDirectory() + "\\Data\\Processing\\" + diaForms[x].Name) == false)
                            {
                                System.IO.Directory.Move(cSettings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\" + diaForms[x].Name, cSettings.GetBaseDataDirectory() + "\\Data\\Processing\\" + diaForms[x].Name);
                                System.IO.Directory.CreateDirectory(cSettings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\" + diaForms[x].Name);
                            }

                            DirectoryInfo diForms = new DirectoryInfo(cSettings.GetBaseDataDirectory() + "\\Data\\Processing\\" + diaForms[x].Name);
                            DirectoryInfo[] diaFormSubmissions = diForms.GetDirectories();

                            // Only settings whose web form name equals the folder name take part.
                            // With none, every submission is sent back to Web Form Data below.
                            if (diaFormSubmissions.Length > 0)
                            {
                                // Get All form settings that match.
                                alValidFormSettings = GetAllValidFormSettings(diaForms[x].Name);


                                for (i = 0; i <= diaFormSubmissions.Length - 1; i = i + 1)
                                {
                                    // The token check runs once per tick, before the first
                                    // submission, and only for 'blue'. EnsureValidToken may swap
                                    // in a new session for the uploads that follow.
                                    if (bInLoop == false)
                                    {
                                        if (strInstallType == "blue")
                                        {
                                            EnsureValidToken();
                                        }

                                    }

                                    bInLoop = true;

                                    bool bAlreadyParsed = false;
                                    bool bFormDataExists = false;

                                    // The file scan sets two flags. Any name containing ".xml"
                                    // marks form data as present. Any name containing "-&-" marks
                                    // a submission split on an earlier pass, such as one CleanUp
                                    // sent back for reprocessing. Both flags reflect the files as
                                    // they were before the split below.
                                    FileInfo[] fiSubmissionFiles = diaFormSubmissions[i].GetFiles();

                                    for (j = 0; j <= fiSubmissionFiles.Length - 1; j = j + 1)
                                    {
                                        if (fiSubmissionFiles[j].Name.Contains(".xml"))
                                        {
                                            bFormDataExists = true;
                                        }

                                        if (fiSubmissionFiles[j].Name.Contains("-&-"))
                                        {
                                            bAlreadyParsed = true;
                                        }
                                    }

                                    // Splitting copies the submission's own <guid>.xml once per
                                    // matching setting as <guid>-&-<settingGuid>.xml, so each
                                    // setting later processes and cleans up its own copy. Example:
                                    // submission abc with settings s1 and s2 gives abc-&-s1.xml
                                    // and abc-&-s2.xml. An existing copy is left as it is.
                                    if (bAlreadyParsed == false && alValidFormSettings.Count > 0)
                                    {
                                        if (File.Exists(diaFormSubmissions[i].FullName + "\\" + diaFormSubmissions[i].Name + ".xml"))
                                        {
                                            for (j = 0; j <= alValidFormSettings.Count - 1; j = j + 1)
                                            {
                                                if (File.Exists(diaFormSubmissions[i].FullName + "\\" + diaFormSubmissions[i].Name + "-&-" + ((FormSubmissionSettings)alValidFormSettings[j]).strGUID + ".xml") == false)
                                                {
                                                    File.Copy(diaFormSubmissions[i].FullName + "\\" + diaFormSubmissions[i].Name + ".xml", diaFormSubmissions[i].FullName + "\\" + diaFormSubmissions[i].Name + "-&-" + ((FormSubmissionSettings)alValidFormSettings[j]).strGUID + ".xml", true);
                                                }

                                                // The setting's template file, when it has one and
                                                // it is not already in the submission folder, is
                                                // copied in from Data\Templates. MoveAttachments
                                                // later recognizes it by name and keeps it out of
                                                // the attachments.
                                                TemplateSettings tstemp = cSettings.GetTemplate(((FormSubmissionSettings)alValidFormSettings[j]).strTemplateGUID, "");
                                                if (tstemp != null && tstemp.strFile.Length > 0 && System.IO.File.Exists(cSettings.GetBaseDataDirectory() + "\\Data\\Processing\\" + diaForms[x].Name + "\\" + diaFormSubmissions[i].Name + "\\" + tstemp.strFile) == false)
                                                {
                                                    File.Copy(cSettings.GetBaseDataDirectory() + "\\Data\\Templates\\" + tstemp.strFile,
                                                                     cSettings.GetBaseDataDirectory() + "\\Data\\Processing\\" + diaForms[x].Name + "\\" + diaFormSubmissions[i].Name + "\\" + tstemp.strFile);
                                                }
                                            }

                                            // The original XML is deleted only after every split
                                            // copy exists. A failure before this point leaves it
                                            // in place and the catch ends the tick.
                                            File.Delete(diaFormSubmissions[i].FullName + "\\" + diaFormSubmissions[i].Name + ".xml");
                                        }
                                    }

                                    // The file list is read again after splitting, so ProcessForm
                                    // sees the per-setting copies and the template files.
                                    DirectoryInfo diFormData = new DirectoryInfo(diaFormSubmissions[i].FullName);
                                    FileInfo[] fiaOutputFiles = diFormData.GetFiles();

                                    // Process Form parse data and make it into a PDF
                                    if (alValidFormSettings.Count > 0)
                                    {
                                        // ProcessForm runs only when the submission held XML when
                                        // the tick first scanned it.
                                        if (bFormDataExists == true)
                                        {
                                            ProcessForm(alValidFormSettings, diaFormSubmissions[i], fiaOutputFiles, alMonitoringLogs);
                                        }
                                    }
                                    else
                                    {
                                        // No form setting matches: the submission goes back to
                                        // Web Form Data, where it waits for one.
                                        System.IO.Directory.Move(diaFormSubmissions[i].FullName, cSettings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\" + diaForms[x].Name + "\\" + diaFormSubmissions[i].Name);
                                    }
                                }
                            }

                            // Deletes the whole Processing copy of this form, including the
                            // Attachments folders. Only what was moved back or what CleanUp has
                            // already copied to Web Form Data or Processing Errors outlives the tick.
                            System.IO.Directory.Delete(cSettings.GetBaseDataDirectory() + "\\Data\\Processing\\" + diaForms[x].Name, true);
                        }
                    }
                }
                else
                {
                    // Re-login for 'blue' after a failed result: password from general settings,
                    // empty token, fixed product ID and a new GUID in the IPAddress slot. The
                    // outcome in riResultInfo decides whether the next tick processes. Nothing is
                    // tried for the standalone type.
                    if (strInstallType == "blue")
                    {
                        // Get a new token...
                        DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest uiLogin = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
                        uiLogin.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
                        uiLogin.UserInfo.Password = cGeneralSettings.strFortisPassword;
                        uiLogin.UserInfo.AuthenticationToken = "";

                        uiLogin.UserInfo.ProductID = "FormIt";
                        uiLogin.UserInfo.IPAddress = Guid.NewGuid().ToString();
                        DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse authenticateUserResponse = wsFormItWebService.AuthenticateUserJSONProxy(uiLogin);

                        riResultInfo = wsFormItWebService.ConvertResultInfo(authenticateUserResponse.ResultInfo);
                        uiUserInfo = wsFormItWebService.ConvertUserInfo(authenticateUserResponse.UserInfo);
                    }
                }

                bSemaphoreLocked = false;
                // Released at the end of the normal path; the catch below releases it on the error
                // path.
                semaOneAtATime.Release();

            }
            catch (Exception e)
            {
                // Errors are logged and mailed. bSemaphoreLocked is cleared and the semaphore
                // released so later ticks are not left waiting.
                dcLog.LogError("TimerProcessEvent_Tick - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
                SendErrorEmail(e.Message, e.StackTrace, alMonitoringLogs);
                
                bSemaphoreLocked = false;

                semaOneAtATime.Release();
               

            }
            // Also logged when the tick skipped processing after a failed login, or failed before
            // its first submission.
            if (bInLoop == false)
            {
                dcLog.LogError("    No Form submissions to process", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }

            dcLog.LogError("Form Processing: Done", "FormItWindowsService", strLogPath, alMonitoringLogs);
        }
        #endregion

        #region Event Processing Methods
        // --------------------------------------------------------------------------------------------------
        // ProcessForm(): Parses submitted form and will call transform class to make PDF.
        //  - Will Create Email if desired
        //  - Will Add to FormIt if desired
        // --------------------------------------------------------------------------------------------------
        private void ProcessForm(ArrayList alValidFormSettings, DirectoryInfo diCurFormSubmission, FileInfo[] fiCurFormSubmissionFiles, ArrayList alMonitoringLogs)
        {
            // Runs every valid setting over one submission folder. Attachments are staged once for
            // all settings. Then each setting whose split copy exists parses it, builds tag
            // values, has COutput make the output, optionally indexes and mails it, and hands the
            // outcome to CleanUp. These three lists are filled by XMLParse.GetXML and are read
            // with one shared index by GetMappedValue and GetFieldGroupValues.
            ArrayList alFFWithMultiValue = new ArrayList();
            ArrayList alFormFields = new ArrayList();
            ArrayList alFormValues = new ArrayList();

            object[][] objFieldMapping;
            object[][] objBarcodes;

            XMLParse xpXMLParse = new XMLParse();
            COutput coOutput = new COutput();

            int i = 0;
            int j = 0;

            try
            {
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("    Begin Processing Submission: " + diCurFormSubmission.Name + "   FormData:" + diCurFormSubmission.FullName, "FormItWindowsService", strLogPath, alMonitoringLogs);

                // Move All attachments, this should be done before for each because the output is copied.
                if (MoveAttachments(diCurFormSubmission, fiCurFormSubmissionFiles, alMonitoringLogs, alValidFormSettings))
                {
                    // Settings are handled in turn on the same submission. A failure reported by
                    // MakeForm or AddToBlue is cleaned up for that setting alone, and the loop
                    // moves to the next setting.
                    for (i = 0; i <= alValidFormSettings.Count - 1; i = i + 1)
                    {

                        // The setting is fetched again by GUID, and this object is then changed in
                        // place by conversion parsing and tag replacement before COutput and
                        // CEmail read it.
                        FormSubmissionSettings fssCurrentFormSettings = cSettings.GetFormSubmission(((FormSubmissionSettings)alValidFormSettings[i]).strGUID, "");
                        string[] strSetting;

                        //Get Conversion settings...
                        if (fssCurrentFormSettings.strConversion.Length > 0)
                        {
                            // Conversion options are key*|*value pairs joined by *&*, with keys
                            // matched regardless of case. Example: "convert*|*true*&*dpi*|*300"
                            // sets strConversion to "true" and strConversionDPI to "300".
                            // strConversion is overwritten with the convert value, but the list
                            // was split first, so the loop is unaffected. A matching key without a
                            // *|* part throws, and the catch ends this submission.
                            string[] obConversionList = fssCurrentFormSettings.strConversion.Split(new string[] { "*&*" }, StringSplitOptions.None);

                            for (j = 0; j <= obConversionList.Length - 1; j = j + 1)
                            {
                                string strSettings = obConversionList[j];
                                strSetting = strSettings.Split(new string[] { "*|*" }, StringSplitOptions.None);
                                if (strSetting[0].ToLower() == "convert")
                                {
                                    fssCurrentFormSettings.strConversion = strSetting[1];
                                }
                                if (strSetting[0].ToLower() == "type")
                                {
                                    fssCurrentFormSettings.strConversionType = strSetting[1];
                                }
                                if (strSetting[0].ToLower() == "dpi")
                                {
                                    fssCurrentFormSettings.strConversionDPI = strSetting[1];
                                }
                                if (strSetting[0].ToLower() == "color")
                                {
                                    fssCurrentFormSettings.strConversionColor = strSetting[1];
                                }

                            }
                        }

                        // Each setting reads only its own split copy. When that copy is gone, for
                        // instance after an earlier successful pass on a requeued submission, the
                        // setting is skipped.
                        string strCurSubmissionFile = diCurFormSubmission.FullName + "\\" + diCurFormSubmission.Name + "-&-" + fssCurrentFormSettings.strGUID + ".xml";

                        if (File.Exists(strCurSubmissionFile) == true)
                        {
                            dcLog.LogError("      Begin Processing Form Configuration: " + fssCurrentFormSettings.strName, "FormItWindowsService", strLogPath, alMonitoringLogs);

                            // Parse XML File
                            xpXMLParse.GetXML(strCurSubmissionFile, ref alFormFields, ref alFormValues, ref alFFWithMultiValue);
                            // Field mapping and barcode strings share the row and cell format read
                            // by CreateObjectArrayFromString.
                            objFieldMapping = CreateObjectArrayFromString(fssCurrentFormSettings.strFieldMapping);
                            objBarcodes = CreateObjectArrayFromString(fssCurrentFormSettings.strBarcodes);

                            // Tag values come from the parsed form fields, the cached database and
                            // type names, the template name, the web form name, the submission
                            // GUID (its folder name), the current time, machine name, domain and a
                            // new GUID for each setting.
                            TagReplacementValues tagReplacementValues = new TagReplacementValues();
                            tagReplacementValues.WebFormTags.FormFieldNames = (string[])alFormFields.ToArray(typeof(string));
                            tagReplacementValues.WebFormTags.FormFieldData = (string[])alFormValues.ToArray(typeof(string));

                            tagReplacementValues.FortisTags.Database = wsFormItWebService.GetDatabaseName(fssCurrentFormSettings.strDatabaseGUID, dbiDatabases);
                            tagReplacementValues.FortisTags.DatabaseID = fssCurrentFormSettings.strDatabaseGUID;
                            tagReplacementValues.FortisTags.DocumentType = wsFormItWebService.GetDocTypeName(fssCurrentFormSettings.strDatabaseGUID, fssCurrentFormSettings.strDocTypeGUID, dbiDatabases);
                            tagReplacementValues.FortisTags.DocumentTypeID = fssCurrentFormSettings.strDocTypeGUID;

                            tagReplacementValues.OtherTags.TemplateName = cSettings.GetTemplate(fssCurrentFormSettings.strTemplateGUID, "").strName;
                            tagReplacementValues.OtherTags.WebFormName = fssCurrentFormSettings.strWebForm;
                            tagReplacementValues.OtherTags.WebFormSubmissionGUID = diCurFormSubmission.Name;
                            tagReplacementValues.OtherTags.DateAndTime = System.DateTime.Now;
                            tagReplacementValues.OtherTags.ServerName = System.Environment.MachineName;
                            tagReplacementValues.OtherTags.ServerDomain = System.Environment.UserDomainName;
                            tagReplacementValues.OtherTags.GUID = System.Guid.NewGuid().ToString();

                            // Tags are replaced in the output name, the extra folder path and
                            // every mail field before MakeForm and AddToBlue read them, so paths
                            // and addresses can depend on the submitted values.
                            fssCurrentFormSettings.strOutputFileName = wsFormItWebService.ReplaceAllTags(fssCurrentFormSettings.strOutputFileName, tagReplacementValues);
                            fssCurrentFormSettings.strAdditionalFolderPath = wsFormItWebService.ReplaceAllTags(fssCurrentFormSettings.strAdditionalFolderPath, tagReplacementValues);
                            fssCurrentFormSettings.strEmailTo = wsFormItWebService.ReplaceAllTags(fssCurrentFormSettings.strEmailTo, tagReplacementValues);
                            fssCurrentFormSettings.strEmailFrom = wsFormItWebService.ReplaceAllTags(fssCurrentFormSettings.strEmailFrom, tagReplacementValues);
                            fssCurrentFormSettings.strEmailCC = wsFormItWebService.ReplaceAllTags(fssCurrentFormSettings.strEmailCC, tagReplacementValues);
                            fssCurrentFormSettings.strEmailBCC = wsFormItWebService.ReplaceAllTags(fssCurrentFormSettings.strEmailBCC, tagReplacementValues);
                            fssCurrentFormSettings.strEmailSubject = wsFormItWebService.ReplaceAllTags(fssCurrentFormSettings.strEmailSubject, tagReplacementValues);
                            fssCurrentFormSettings.strEmailBody = wsFormItWebService.ReplaceAllTags(fssCurrentFormSettings.strEmailBody, tagReplacementValues);


                            // COutput gets the parsed values, both mappings, the current setting
                            // and the service log path, with test mode off and service logging on.
                            coOutput.alFFWithMultiValue = alFFWithMultiValue;
                            coOutput.alFormValues = alFormValues;
                            coOutput.gsGeneral = cGeneralSettings;
                            coOutput.fsSelectedForm = fssCurrentFormSettings;
                            coOutput.objFieldMapping = objFieldMapping;
                            coOutput.objBarcodes = objBarcodes;
                            coOutput.strInputGUID = diCurFormSubmission.Name;
                            coOutput.strFormName = fssCurrentFormSettings.strWebForm;
                            coOutput.bTestMode = false;
                            coOutput.bLogService = true;
                            coOutput.strServiceLogPath = strLogPath;

                            // MakeForm returns the path of the produced file. An empty string
                            // marks failure and sends this setting to the failure branch of
                            // CleanUp.
                            string strOutput = coOutput.MakeForm();
                            // Starts as success, so a setting with no indexing step counts as good
                            // once the form is made.
                            bool bCleanUpResult = true;

                            if (strOutput.Length > 0)
                            {
                                // See if we need to add to Blue
                                if (fssCurrentFormSettings.strFortisAction == "Index" && strInstallType == "blue")
                                {
                                    // Indexing runs only for settings whose action is "Index", and
                                    // only for the 'blue' install type. Its result becomes the
                                    // success flag for cleanup and gates the mail.
                                    bCleanUpResult = AddToBlue(fssCurrentFormSettings, diCurFormSubmission.Name, strOutput, alFormFields, alFFWithMultiValue, alFormValues, alMonitoringLogs);
                                    if (bCleanUpResult == false)
                                    {
                                        dcLog.LogError("        Failed Adding Document To Fortis Blue", "FormItWindowsService", strLogPath, alMonitoringLogs);
                                    }
                                }
                                // See if we need to email it
                                if (bCleanUpResult && !string.IsNullOrEmpty(cGeneralSettings.strSMTPServer) && fssCurrentFormSettings.strEmailTo.Length > 0 && fssCurrentFormSettings.strEmailFrom.Length > 0)
                                {
                                    bool bResult = SendEmail(fssCurrentFormSettings, diCurFormSubmission.Name, strOutput, alFFWithMultiValue, alFormValues, alMonitoringLogs);
                                    if (bResult == false)
                                    {
                                        dcLog.LogError("        Failed Sending Email", "FormItWindowsService", strLogPath, alMonitoringLogs);
                                    }
                                }

                            }
                            else
                            {
                                bCleanUpResult = false;

                                dcLog.LogError("        Failed to create form", "FormItWindowsService", strLogPath, alMonitoringLogs);
                            }

                            // Clean Up.
                            bool bCleanedUp = CleanUp(strCurSubmissionFile, diCurFormSubmission, bCleanUpResult, fssCurrentFormSettings, diCurFormSubmission.Name, alMonitoringLogs);
                            // A failed cleanup is only logged; the next setting is processed as
                            // usual.
                            if (bCleanedUp == false)
                            {
                                dcLog.LogError("        Failed CleanUp", "FormItWindowsService", strLogPath, alMonitoringLogs);
                            }

                            dcLog.LogError("      End Processing Form Configuration: " + fssCurrentFormSettings.strName, "FormItWindowsService", strLogPath, alMonitoringLogs);
                        }
                    }
                }
                else
                {
                    // When attachments could not be staged, no output is made for any setting of
                    // this submission.
                    dcLog.LogError("        Failed to Move Attachments", "FormItWindowsService", strLogPath, alMonitoringLogs);

                    // Each setting's copy of the submission is requeued or set aside as a failed one.
                    for (i = 0; i <= alValidFormSettings.Count - 1; i = i + 1)
                    {
                        // CleanUp with bGood false requeues each existing split copy or sets it
                        // aside as failed, following the reprocessing option.
                        FormSubmissionSettings fssFailedFormSettings = (FormSubmissionSettings)alValidFormSettings[i];
                        string strFailedSubmissionFile = diCurFormSubmission.FullName + "\\" + diCurFormSubmission.Name + "-&-" + fssFailedFormSettings.strGUID + ".xml";
                        if (File.Exists(strFailedSubmissionFile) == true)
                        {
                            CleanUp(strFailedSubmissionFile, diCurFormSubmission, false, fssFailedFormSettings, diCurFormSubmission.Name, alMonitoringLogs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here is logged but not mailed, and the tick goes on with the next
                // submission.
                dcLog.LogError("ProcessForm - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }

            dcLog.LogError("    End Processing: " + diCurFormSubmission.Name + "   FormData:" + diCurFormSubmission.FullName, "FormItWindowsService", strLogPath, alMonitoringLogs);
        }
        #endregion

        #region Helper Methods
        // --------------------------------------------------------------------------------------------------
        // GetAllValidFormSetings(string strFormTypeName): Return Only the form settings that have a match for
        //  form submit runtime setting.
        // --------------------------------------------------------------------------------------------------
        private ArrayList GetAllValidFormSettings(string strFormName)
        {
            // Linear filter by exact, case-sensitive web form name. Order follows the loaded
            // settings list, and an empty result is a valid answer that sends submissions back to
            // Web Form Data.
            int i = 0;

            ArrayList alValidFormSettings = new ArrayList();

            for (i = 0; i <= alFormSubmissionSettings.Count - 1; i = i + 1)
            {
                if (strFormName == ((FormSubmissionSettings)alFormSubmissionSettings[i]).strWebForm)
                {
                    alValidFormSettings.Add(alFormSubmissionSettings[i]);
                }
            }

            return alValidFormSettings;
        }

        /// <summary>
        /// Parses the field-group mapping. Groups are separated by *^*; within a group, the header
        /// and the field entries are separated by *&amp;*, and cells by *|*. Example:
        /// "Lines*|*g1*&amp;*Qty*|*f1*|*ItemQty" gives group Lines with ID g1 and one map field
        /// Qty, ID f1, mapped to form field ItemQty. An empty string returns null, and a header or
        /// entry with too few cells throws.
        /// </summary>
        private FieldGroup[] CreateFieldGroupObjectFromString(string strInput)
        {
            if (strInput.Length > 0)
            {
                string[] strFieldGroups = strInput.Split(new string[] { "*^*" }, StringSplitOptions.None);

                FieldGroup[] fieldGroupMappingObj = new FieldGroup[strFieldGroups.Length];

                for (int i = 0; i < strFieldGroups.Length; i++)
                {
                    string[] fields = strFieldGroups[i].Split(new string[] { "*&*" }, StringSplitOptions.None);
                    string[] fieldGroupSettings = fields[0].Split(new string[] { "*|*" }, StringSplitOptions.None);

                    fieldGroupMappingObj[i] = new FieldGroup();
                    fieldGroupMappingObj[i].FieldGroupName = fieldGroupSettings[0].ToString();
                    fieldGroupMappingObj[i].FieldGroupID = fieldGroupSettings[1].ToString();
                    // A group with only its header gets a zero-length MapFields array.
                    fieldGroupMappingObj[i].MapFields = new FieldGroup.MapField[fields.Length - 1];

                    for (int j = 1; j < fields.Length; j++)
                    {
                        string[] fieldSettings = fields[j].Split(new string[] { "*|*" }, StringSplitOptions.None);

                        fieldGroupMappingObj[i].MapFields[j - 1] = new FieldGroup.MapField();
                        fieldGroupMappingObj[i].MapFields[j - 1].FieldName = fieldSettings[0].ToString();
                        fieldGroupMappingObj[i].MapFields[j - 1].FieldID = fieldSettings[1].ToString();
                        fieldGroupMappingObj[i].MapFields[j - 1].MapFieldName = fieldSettings[2].ToString();
                    }
                }

                return fieldGroupMappingObj;
            }

            return null;
        }

        /// <summary>
        /// Splits rows on *&amp;* and cells on *|*, keeping every cell as a string in a jagged
        /// array. Example: "Name*|*1*|*FullName*&amp;*Date*|*2*|*" gives two rows of three cells,
        /// the last cell of the second row being an empty string. An empty input gives zero rows
        /// rather than null. GetMappedValue reads cell 0 as the target field and cell 2 as the form
        /// field.
        /// </summary>
        private object[][] CreateObjectArrayFromString(string strInput)
        {
            // Row defines the field parent
            int i = 0;
            int j = 0;
            object[][] objMapArray = new object[0][];

            if (strInput.Length > 0)
            {
                string[] strFieldMapping = strInput.Split(new string[] { "*&*" }, StringSplitOptions.None);
                objMapArray = new object[strFieldMapping.Length][];

                for (i = 0; i <= strFieldMapping.Length - 1; i = i + 1)
                {
                    string[] strFields = strFieldMapping[i].Split(new string[] { "*|*" }, StringSplitOptions.None);
                    objMapArray[i] = new object[strFields.Length];

                    for (j = 0; j <= strFields.Length - 1; j = j + 1)
                    {
                        objMapArray[i][j] = strFields[j];
                    }
                }
            }
            return objMapArray;
        }

        /// <summary>
        /// Stages a submission's files in an Attachments subfolder of its Processing folder,
        /// overwriting earlier copies. Returns false if any step throws, and ProcessForm then fails
        /// every setting. The same folder is what AddToBlue uploads from.
        /// </summary>
        private bool MoveAttachments(DirectoryInfo diFormData, FileInfo[] diOutputFiles, ArrayList alMonitoringLogs, ArrayList fsValidFormSettings)
        {
            bool result = true;
            int y = 0;

            try
            {
                // Get Template Names
                string[] strTemplates = new string[fsValidFormSettings.Count];
                // Template file names of all valid settings are lowercased so file names can be
                // compared regardless of case.
                for (int i = 0; i < fsValidFormSettings.Count; i++)
                {
                    strTemplates[i] = cSettings.GetTemplate(((FormSubmissionSettings)fsValidFormSettings[i]).strTemplateGUID, "").strFile.ToLower();
                }

                // Built from the submission's parent folder name and its own name, which places
                // Attachments inside the submission folder under Processing.
                string strPath = cSettings.GetBaseDataDirectory() + "\\Data\\Processing\\" + diFormData.Parent.Name + "\\" + diFormData.Name + "\\Attachments";


                dcLog.LogError("        Moving Attachments: Start - " + strPath, "FormItWindowsService", strLogPath, alMonitoringLogs);

                if (!System.IO.Directory.Exists(strPath))
                {
                    System.IO.Directory.CreateDirectory(strPath);
                }


                for (y = 0; y <= diOutputFiles.Length - 1; y = y + 1)
                {
                    // See if this is the xml file, if it is, rename it.
                    if (diOutputFiles[y].Name.StartsWith(diFormData.Name))
                    {
                        // Every split copy's name starts with the GUID, so each one is copied to
                        // the same <guid>.xml and the last one listed remains. AddToBlue leaves
                        // that file out of the upload.
                        System.IO.File.Copy(diOutputFiles[y].FullName, strPath + "\\" + diFormData.Name + ".xml", true);
                    }
                    else if (diOutputFiles[y].Name != "FormOutput.pdf" && !strTemplates.Contains(diOutputFiles[y].Name.ToLower()))
                    {
                        // FormOutput.pdf and any valid setting's template file are skipped;
                        // everything else is copied under its own name.
                        System.IO.File.Copy(diOutputFiles[y].FullName, strPath + "\\" + diOutputFiles[y].Name, true);
                    }

                    // Logged for every file, including those that were skipped.
                    dcLog.LogError("            Moving Attachments: File - " + diOutputFiles[y].Name, "FormItWindowsService", strLogPath, alMonitoringLogs);

                }
            }
            catch (Exception e)
            {
                result = false;
                dcLog.LogError("MoveAttachments - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }

            dcLog.LogError("        Moving Attachments: End", "FormItWindowsService", strLogPath, alMonitoringLogs);

            return result;
        }
        #endregion

        #region Send an email from the configured form submission
        // --------------------------------------------------------------------------------------------------
        // SendEmail(strFormName, strInputGUID, alFormFields, alFormValues): Routine will send an email.
        // --------------------------------------------------------------------------------------------------
        private bool SendEmail(FormSubmissionSettings fssCurrentFormSettings, string strInputGUID, string strOutput, ArrayList alFFWithMultiValue, ArrayList alFormValues, ArrayList alMonitoringLogs)
        {
            // Hands the made file, the parsed values and the current setting to CEmail, which
            // builds and sends the message. CreateEmail's result becomes the return value, and an
            // exception gives false.
            bool result = true;
            int y = 0;

            try
            {

                CEmail ceEmail = new CEmail();
                ceEmail.alFFWithMultiValue = alFFWithMultiValue;
                ceEmail.alFormValues = alFormValues;
                ceEmail.gsGeneral = cGeneralSettings;
                ceEmail.fsSelectedForm = fssCurrentFormSettings;
                ceEmail.strInputGUID = strInputGUID;
                ceEmail.strFormName = fssCurrentFormSettings.strWebForm;
                ceEmail.strFormFile = strOutput;
                ceEmail.bTestMode = false;
                ceEmail.bLogService = true;
                ceEmail.strServiceLogPath = strLogPath;

                // The Start line is written after CreateEmail returns, followed by the log lines
                // CEmail collected during the send.
                result = ceEmail.CreateEmail();

                dcLog.LogError("        Send Email: Start", "FormItWindowsService", strLogPath, alMonitoringLogs);

                // Write the log file.
                for (y = 0; y <= ceEmail.alEmailLog.Count - 1; y++)
                {
                    // Each entry CEmail recorded is written as its own indented log line.
                    dcLog.LogError("          Email: " + ceEmail.alEmailLog[y], "FormItWindowsService", strLogPath, alMonitoringLogs);
                }

            }
            catch (Exception e)
            {
                result = false;
                dcLog.LogError("SendEmail - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }

            dcLog.LogError("        Send Email: End", "FormItWindowsService", strLogPath, alMonitoringLogs);

            return result;
        }
        #endregion

        #region Add To FortisBlue
        // --------------------------------------------------------------------------------------------------
        // AddToBlue(): Will Add the form to FortisBlue
        //  - If dbparent is not 0, it will create the paths in Blue for the firm selected.
        // --------------------------------------------------------------------------------------------------
        private bool AddToBlue(FormSubmissionSettings fssCurrentFormSettings, string strInputGUID, string strOutput, ArrayList alFormFields, ArrayList alFFWithMultiValue, ArrayList alFormValues, ArrayList alMonitoringLogs)
        {
            // Indexes one setting's output. It finds the configured database and type in the
            // cached definitions and resolves or creates the destination folder. It then fills
            // field and field-group values from the submission, uploads the form and its
            // attachments, and imports the uploads as one document. Returns true only when the
            // import reports "0"; a missing type, a folder error or any exception gives false.
            bool result = true;
            int i = 0;
            int j = 0;
            ArrayList alFilesID = new ArrayList();
            ResultInfo riml = new ResultInfo();
            object[][] objFieldMapping;
            FieldGroup[] fieldGroupMappingObj;
            DORLERIA.FortisBlue.DataContracts.DatabaseInfo dtSelectedDatabase = null;
            DORLERIA.FortisBlue.DataContracts.TypeInfo dtSelectedDocumentType = null;

            try
            {
                dcLog.LogError("        Add to FortisBlue: Start", "FormItWindowsService", strLogPath, alMonitoringLogs);
                objFieldMapping = CreateObjectArrayFromString(fssCurrentFormSettings.strFieldMapping);
                fieldGroupMappingObj = CreateFieldGroupObjectFromString(fssCurrentFormSettings.strFieldGroupMapping);

                // The setting stores database and type IDs as strings, which are compared against
                // ID.ToString() of the cached definitions.
                string strSelectedDBGuid = fssCurrentFormSettings.strDatabaseGUID;
                string strSelectedDocTypeGuid = fssCurrentFormSettings.strDocTypeGUID;

                bool bDocTypeFound = false;
                // The first database with a matching ID is scanned for the type, and the outer
                // loop stops once the type is found. If a matching database lacks the type, the
                // search goes on and the method ends up reporting the type as not found.
                for (i = 0; i <= dbiDatabases.Length - 1; i = i + 1)
                {
                    if (dbiDatabases[i].ID.ToString() == strSelectedDBGuid)
                    {
                        dtSelectedDatabase = dbiDatabases[i];
                        for (j = 0; j <= dbiDatabases[i].TypeInfos.Length - 1; j = j + 1)
                        {
                            if (dbiDatabases[i].TypeInfos[j].ID.ToString() == strSelectedDocTypeGuid)
                            {
                                dtSelectedDocumentType = dbiDatabases[i].TypeInfos[j];
                                bDocTypeFound = true;
                                break;
                            }
                        }
                        if (bDocTypeFound == true)
                        {
                            break;
                        }
                    }
                }

                if (bDocTypeFound)
                {
                    //Start Import
                    DORLERIA.FortisBlue.DataContracts.ImportRequest importRequest = new DORLERIA.FortisBlue.DataContracts.ImportRequest();
                    importRequest.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
                    importRequest.Import = new DORLERIA.FortisBlue.DataContracts.ImportInfo();

                    if (dtSelectedDatabase.DbType == 1 && fssCurrentFormSettings.strAdditionalFolderPath.Length > 0)
                    {
                        // Reached only for databases of DbType 1 with a non-empty extra folder
                        // path after tag replacement. The path is resolved under the configured
                        // start folder, and a malformed start GUID throws into the catch.
                        Guid guidDestination = new Guid(fssCurrentFormSettings.strStartFolderGUID);
                        string strAdditionalFolderPath = fssCurrentFormSettings.strAdditionalFolderPath;
                        // Leading and trailing backslashes are trimmed before splitting:
                        // "\Clients\Smith\" gives the segments "Clients" and "Smith".
                        string[] strParentFolders = strAdditionalFolderPath.TrimEnd('\\').TrimStart('\\').Split('\\');

                        DORLERIA.FortisBlue.DataContracts.FolderGetListRequest folderListRequest = new DORLERIA.FortisBlue.DataContracts.FolderGetListRequest();
                        folderListRequest.DatabaseId = new Guid(strSelectedDBGuid);
                        folderListRequest.FolderId = guidDestination;
                        folderListRequest.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);

                        // The list call for the start folder is taken to return that folder as its
                        // first entry, whose Folders hold its children.
                        DORLERIA.FortisBlue.DataContracts.FolderGetListRespond folderListResponse = wsFormItWebService.FolderGetListJSONProxy(folderListRequest);
                        riml = wsFormItWebService.ConvertResultInfo(folderListResponse.ResultInfo);

                        if (riml.ResultCode == "0")
                        {
                            // The walk starts at the start folder; each segment moves one level
                            // down.
                            DORLERIA.FortisBlue.DataContracts.Folder fldCurrentFolder = folderListResponse.Folders[0];

                            for (i = 0; i < strParentFolders.Length; i++)
                            {
                                bool bFound = false;

                                // Find the right folder - may be one of the subfolders.
                                if (fldCurrentFolder.Folders != null)
                                {
                                    // Each segment is matched against the current folder's
                                    // children regardless of case, and the first match becomes the
                                    // current folder.
                                    foreach (DORLERIA.FortisBlue.DataContracts.Folder folderItem in fldCurrentFolder.Folders)
                                    {
                                        if (folderItem.Name.ToLower() == strParentFolders[i].ToLower())
                                        {
                                            bFound = true;
                                            fldCurrentFolder = folderItem;
                                            break;
                                        }
                                    }
                                }

                                if (!bFound)
                                {
                                    // Add Folder.
                                    DORLERIA.FortisBlue.DataContracts.FolderCreateRequest folderRequest = new DORLERIA.FortisBlue.DataContracts.FolderCreateRequest();
                                    // A missing segment is created under the current folder with
                                    // that folder's security policy and an inherited storage
                                    // location. The new folder becomes the current one for the
                                    // next segment.
                                    folderRequest.DatabaseID = new Guid(strSelectedDBGuid);
                                    folderRequest.ParentFolderID = fldCurrentFolder.ID;
                                    folderRequest.FolderInfo = new DORLERIA.FortisBlue.DataContracts.Folder();
                                    folderRequest.FolderInfo.Name = strParentFolders[i];
                                    folderRequest.FolderInfo.Description = "";
                                    folderRequest.FolderInfo.SecurityPolicyID = fldCurrentFolder.SecurityPolicyID;
                                    folderRequest.FolderInfo.StorageLocationIsInherited = true;
                                    folderRequest.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
                                    DORLERIA.FortisBlue.DataContracts.FolderCreateResponse folderResponse = wsFormItWebService.FolderCreateJSONProxy(folderRequest);
                                    riml = wsFormItWebService.ConvertResultInfo(folderResponse.ResultInfo);

                                    if (riml.ResultCode == "0")
                                    {
                                        // The created folder has no children yet, so every later
                                        // segment of the path is also created.
                                        fldCurrentFolder = folderResponse.FolderInfo;
                                    }
                                    else
                                    {
                                        result = false;
                                        dcLog.LogError("        Add to FortisBlue: Error making new folder path.", "FormItWindowsService", strLogPath, alMonitoringLogs);
                                        dcLog.LogError("            " + folderResponse.ResultInfo.ResultCode, "FormItWindowsService", strLogPath, alMonitoringLogs);
                                        dcLog.LogError("            " + folderResponse.ResultInfo.ResultMessage, "FormItWindowsService", strLogPath, alMonitoringLogs);
                                        dcLog.LogError("            " + folderResponse.ResultInfo.ResultDetail, "FormItWindowsService", strLogPath, alMonitoringLogs);
                                        break;
                                    }
                                }

                                // guidDestination follows the current folder, so after a full loop
                                // it names the deepest folder of the path.
                                guidDestination = fldCurrentFolder.ID;
                            }

                            importRequest.Import.DestinationFolderOrInboxID = guidDestination;
                        }
                        else
                        {
                            result = false;
                            dcLog.LogError("        Add to FortisBlue: Error getting folder path.", "FormItWindowsService", strLogPath, alMonitoringLogs);
                            dcLog.LogError("            " + folderListResponse.ResultInfo.ResultCode, "FormItWindowsService", strLogPath, alMonitoringLogs);
                            dcLog.LogError("            " + folderListResponse.ResultInfo.ResultMessage, "FormItWindowsService", strLogPath, alMonitoringLogs);
                            dcLog.LogError("            " + folderListResponse.ResultInfo.ResultDetail, "FormItWindowsService", strLogPath, alMonitoringLogs);
                        }
                    }
                    else
                    {
                        // Without an extra path, or for other database types, the import goes
                        // straight into the configured start folder.
                        importRequest.Import.DestinationFolderOrInboxID = new Guid(fssCurrentFormSettings.strStartFolderGUID);
                    }

                    // A folder path that was not found or made stops here, before anything is
                    // uploaded or imported; the catch below returns false.
                    if (result == false)
                    {
                        // riml holds the failed list or create result, so its message and detail
                        // become the text of the exception that the catch logs.
                        throw new Exception(riml.ResultMessage, new Exception(riml.ResultDetail));
                    }

                    importRequest.Import.DBID = new Guid(strSelectedDBGuid);
                    importRequest.Import.TypeID = new Guid(strSelectedDocTypeGuid);


                    // Add fields
                    if (dtSelectedDocumentType.Fields != null)
                    {
                        // One value per field of the document type, in definition order. Fields
                        // with no mapping, or with a mapped name missing from the form, get an
                        // empty string from GetMappedValue.
                        importRequest.Import.FieldData = new object[dtSelectedDocumentType.Fields.Length];
                        for (i = 0; i <= dtSelectedDocumentType.Fields.Length - 1; i = i + 1)
                        {
                            // Each field is looked up independently, so a field mapped twice takes
                            // the first row whose form-field cell is filled.
                            importRequest.Import.FieldData[i] = GetMappedValue(dtSelectedDocumentType.Fields[i], objFieldMapping, alFormFields, alFFWithMultiValue, alFormValues, alMonitoringLogs);
                        }
                    }

                    if (dtSelectedDocumentType.FieldGroups != null)
                    {
                        // Field groups are matched to mapping groups by name. A group with no
                        // matching mapping gets null data, as GetFieldGroupValues returns.
                        importRequest.Import.FieldGroupData = new DORLERIA.FortisBlue.DataContracts.FieldGroupData[dtSelectedDocumentType.FieldGroups.Length];

                        for (i = 0; i < dtSelectedDocumentType.FieldGroups.Length; i++)
                        {
                            importRequest.Import.FieldGroupData[i] = new DORLERIA.FortisBlue.DataContracts.FieldGroupData();
                            importRequest.Import.FieldGroupData[i].Name = dtSelectedDocumentType.FieldGroups[i].Name;
                            // Each group's rows come back as one string array per row, with one
                            // slot per field of the group definition.
                            importRequest.Import.FieldGroupData[i].FieldData = GetFieldGroupValues(dtSelectedDocumentType.FieldGroups[i], fieldGroupMappingObj, alFormFields, alFFWithMultiValue, alFormValues, alMonitoringLogs);
                        }
                    }

                    // Start Uploading Files
                    /*
                     * Here, we losely follow the order of steps...
                     * 1)	Authorize user (see Authentication operation)
                     * 2)	Upload one or more files or image [stream](Repeat until all are uploaded)
                     * 3)	Import the files as one or more documents
                     */



                    int sequenceNumber = 1;
                    // One upload request is reused for the form and every attachment; only the
                    // sequence number, file name and bytes change between uploads.
                    DORLERIA.FortisBlue.DataContracts.UploadRequest uploadRequest = new DORLERIA.FortisBlue.DataContracts.UploadRequest();
                    DORLERIA.FortisBlue.DataContracts.UploadResponse uploadResponse = new DORLERIA.FortisBlue.DataContracts.UploadResponse();

                    uploadRequest.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
                    uploadRequest.SequenceNumber = sequenceNumber;
                    // The original file name is the last backslash-separated part of the output
                    // path.
                    uploadRequest.OriginalFilename = strOutput.Split('\\')[strOutput.Split('\\').Length - 1]; ;
                    uploadRequest.Source = DORLERIA.FortisBlue.DataContracts.CaptureSource.FormIt;
                    uploadRequest.DatabaseID = importRequest.Import.DBID;
                    uploadRequest.DestinationFolderID = importRequest.Import.DestinationFolderOrInboxID;

                    // The whole file is read into memory and sent as a single byte array.
                    FileStream fsSourceFile = new System.IO.FileStream(strOutput, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                    Byte[] bytes = new Byte[(fsSourceFile.Length)];
                    fsSourceFile.Read(bytes, 0, (int)fsSourceFile.Length);
                    fsSourceFile.Close();

                    uploadRequest.Bytes = bytes;


                    // The form itself is uploaded first with sequence number 1, and the
                    // attachments follow only if this upload succeeds.
                    uploadResponse = wsFormItWebService.UploadJSONProxy(uploadRequest);
                    riml = wsFormItWebService.ConvertResultInfo(uploadResponse.ResultInfo);

                    if (riml.ResultCode == "0")
                    {
                        sequenceNumber += 1;
                        dcLog.LogError("            Uploaded to FortisBlue: Form - " + strOutput, "FormItWindowsService", strLogPath, alMonitoringLogs);
                        // Upload IDs are collected in upload order. The sequence number rises only
                        // after a successful upload, so a failed attachment leaves no gap in the
                        // numbering.
                        alFilesID.Add(uploadResponse.UploadID);

                        // Attachments

                        DirectoryInfo diFormData = new DirectoryInfo(cSettings.GetBaseDataDirectory() + "\\Data\\Processing\\" + fssCurrentFormSettings.strWebForm + "\\" + strInputGUID + "\\Attachments");
                        // The folder is found through the setting's web form name, which equals
                        // the form folder name for every valid setting, so this is the Attachments
                        // folder MoveAttachments filled.
                        FileInfo[] diOutputFiles = diFormData.GetFiles();

                        for (i = 0; i <= diOutputFiles.Length - 1; i = i + 1)
                        {
                            // The combined <guid>.xml and this setting's template file stay local;
                            // every other staged file is uploaded.
                            if (strInputGUID + ".xml" != diOutputFiles[i].Name && cSettings.GetTemplate(fssCurrentFormSettings.strTemplateGUID, "").strFile != diOutputFiles[i].Name)
                            {
                                string strTempOutput = diOutputFiles[i].FullName;
                                // A failed attachment upload is neither logged nor added, and the
                                // loop goes on with the next file.
                                uploadRequest.SequenceNumber = sequenceNumber;
                                uploadRequest.OriginalFilename = strTempOutput.Split('\\')[strTempOutput.Split('\\').Length - 1];

                                fsSourceFile = new System.IO.FileStream(strTempOutput, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                                bytes = new Byte[(fsSourceFile.Length)];
                                fsSourceFile.Read(bytes, 0, (int)fsSourceFile.Length);
                                fsSourceFile.Close();
                                uploadRequest.Bytes = bytes;

                                uploadResponse = wsFormItWebService.UploadJSONProxy(uploadRequest);
                                riml = wsFormItWebService.ConvertResultInfo(uploadResponse.ResultInfo);

                                if (riml.ResultCode == "0")
                                {
                                    sequenceNumber += 1;

                                    dcLog.LogError("            Uploaded to FortisBlue: Attachment - " + diOutputFiles[i].Name, "FormItWindowsService", strLogPath, alMonitoringLogs);
                                    alFilesID.Add(uploadResponse.UploadID);
                                }
                            }
                        }
                    }

                    /*
                     * Import the uploaded files as a document into the configured database and folder.
                     */
                    importRequest.FileInfo = new String[alFilesID.Count];

                    // The import links all collected upload IDs into one document.
                    for (i = 0; i <= alFilesID.Count - 1; i = i + 1)
                    {
                        importRequest.FileInfo[i] = alFilesID[i].ToString();
                    }

                    // The document takes the output file's name, the same name used for the first
                    // upload.
                    importRequest.Import.Name = strOutput.Split('\\')[strOutput.Split('\\').Length - 1];

                    DORLERIA.FortisBlue.DataContracts.ImportResponse importResponse = wsFormItWebService.ImportJSONProxy(importRequest);
                    riml = wsFormItWebService.ConvertResultInfo(importResponse.ResultInfo);

                    // A failed import is raised as an exception, so the catch logs it and the
                    // method returns false.
                    if (riml.ResultCode != "0")
                    {
                        throw new Exception(riml.ResultMessage, new Exception(riml.ResultDetail));
                    }
                    result = true;
                }
                else
                {
                    result = false;
                    // The cached definitions hold no such database-and-type pair, so nothing is
                    // uploaded.
                    dcLog.LogError("        Add to FortisBlue: Count not find configured Document Type.", "FormItWindowsService", strLogPath, alMonitoringLogs);
                }
            }
            catch (Exception e)
            {
                result = false;
                dcLog.LogError("AddToBlue - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }
            dcLog.LogError("        Add to FortisBlue: End", "FormItWindowsService", strLogPath, alMonitoringLogs);

            return result;
        }
        #endregion

        #region Clean Up
        // --------------------------------------------------------------------------------------------------
        // CleanUp(): Will Finalize the conversion.
        //  - Configured what to do with processed files.
        // --------------------------------------------------------------------------------------------------
        private bool CleanUp(string strCurSubmissionFile, DirectoryInfo diFormData, bool bGood, FormSubmissionSettings fssCurrentFormSettings, string strInputGUID, ArrayList alMonitoringLogs)
        {
            // Finishes one setting's work on one submission and returns false if any step throws.
            // Success deletes that setting's split XML and, when the setting asks for it, the
            // folder Output\<form>\<guid>-&-<setting name>. Failure removes that output folder if
            // present. It then either sends the split XML and the submission's other top-level
            // files back to Web Form Data for another try, or copies them to Processing Errors.
            bool result = true;
            int i = 0;


            try
            {
                dcLog.LogError("        Clean Up: Start", "FormItWindowsService", strLogPath, alMonitoringLogs);

                if (bGood)
                {
                    // The split XML is removed so this setting is not run again on the submission.
                    dcLog.LogError("            Clean Up: Deleting original form data - " + diFormData.FullName, "FormItWindowsService", strLogPath, alMonitoringLogs);
                    File.Delete(strCurSubmissionFile);

                    if (Convert.ToBoolean(fssCurrentFormSettings.strCleanOutput))
                    {
                        // The output folder is named from the web form, the submission GUID and
                        // the setting's name; Directory.Delete throws when it is missing, which
                        // makes the method return false.
                        Directory.Delete(cSettings.GetBaseDataDirectory() + "\\Data\\Output\\" + fssCurrentFormSettings.strWebForm + "\\" + strInputGUID + "-&-" + fssCurrentFormSettings.strName + "\\", true);
                    }
                }
                else
                {
                    // The output folder is there only when MakeForm made it.
                    string strOutputPath = cSettings.GetBaseDataDirectory() + "\\Data\\Output\\" + fssCurrentFormSettings.strWebForm + "\\" + strInputGUID + "-&-" + fssCurrentFormSettings.strName + "\\";
                    // The output folder exists only when MakeForm got as far as creating it, hence
                    // the check before deleting.
                    if (Directory.Exists(strOutputPath))
                    {
                        Directory.Delete(strOutputPath, true);
                    }

                    // Reprocessing on error is selected.
                    if (Convert.ToBoolean(cServiceSettings.strReprocessFormSubmission) == true)
                    {

                        // Reprocessing is on, so the submission is rebuilt under Web Form
                        // Data\<form>\<guid>, where a later tick picks it up again.
                        dcLog.LogError("            Clean Up: Failed Import files will be reprocessed - " + diFormData.FullName, "FormItWindowsService", strLogPath, alMonitoringLogs);
                        // The listing is taken before the split XML is deleted, and the "-&-"
                        // filter below keeps other settings' split copies out. Subfolders such as
                        // Attachments are not part of it.
                        FileInfo[] fileinfoForms = new DirectoryInfo(diFormData.FullName).GetFiles();

                        if (!System.IO.Directory.Exists(cSettings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\" + diFormData.Parent.Name + "\\" + diFormData.Name))
                        {
                            System.IO.Directory.CreateDirectory(cSettings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\" + diFormData.Parent.Name + "\\" + diFormData.Name);
                        }

                        string strFileName = strCurSubmissionFile.Split('\\')[strCurSubmissionFile.Split('\\').Length - 1];

                        // The split XML goes back under its "-&-" name, so the next tick treats
                        // the submission as already split and runs only the settings whose copies
                        // came back. File.Copy without overwrite throws if the file is already
                        // there.
                        System.IO.File.Copy(strCurSubmissionFile, cSettings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\" + diFormData.Parent.Name + "\\" + diFormData.Name + "\\" + strFileName);

                        File.Delete(strCurSubmissionFile);

                        for (i = 0; i <= fileinfoForms.Length - 1; i = i + 1)
                        {
                            // Copies the remaining plain files, the template files among them,
                            // next to the requeued split XML.
                            if (!fileinfoForms[i].Name.Contains("-&-"))
                            {
                                System.IO.File.Copy(fileinfoForms[i].FullName, cSettings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\" + diFormData.Parent.Name + "\\" + diFormData.Name + "\\" + fileinfoForms[i].Name);
                            }
                        }
                    }
                    else
                    {
                        // Reprocessing is off, so the failed submission is set aside under
                        // Processing Errors for manual handling.
                        dcLog.LogError("            Clean Up: Moving original form data to failed processing directory - " + diFormData.FullName, "FormItWindowsService", strLogPath, alMonitoringLogs);

                        FileInfo[] fileinfoForms = new DirectoryInfo(diFormData.FullName).GetFiles();

                        // Mirrors the form and submission folder names under Processing Errors.
                        string strNewErrorPath = cSettings.GetBaseDataDirectory() + "\\Data\\Processing Errors\\" + diFormData.Parent.Name + "\\" + diFormData.Name;

                        if (Directory.Exists(strNewErrorPath))
                        {

                            // A taken folder name gets the local time appended as yyyyMMddHHmmss,
                            // so the result is the GUID, an underscore and 14 digits.
                            strNewErrorPath = strNewErrorPath + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                        }

                        if (!System.IO.Directory.Exists(strNewErrorPath))
                        {
                            System.IO.Directory.CreateDirectory(strNewErrorPath);
                        }

                        string strFileName = strCurSubmissionFile.Split('\\')[strCurSubmissionFile.Split('\\').Length - 1];
                        // The split XML keeps its "-&-" name in the error folder, which records
                        // which setting failed.
                        System.IO.File.Copy(strCurSubmissionFile, strNewErrorPath + "\\" + strFileName);
                        File.Delete(strCurSubmissionFile);

                        for (i = 0; i <= fileinfoForms.Length - 1; i = i + 1)
                        {
                            // Only plain files are copied; split copies belonging to other
                            // settings stay behind.
                            if (!fileinfoForms[i].Name.Contains("-&-"))
                            {
                                System.IO.File.Copy(fileinfoForms[i].FullName, strNewErrorPath + "\\" + fileinfoForms[i].Name);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result = false;
                dcLog.LogError("CleanUp - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }

            dcLog.LogError("        Clean Up: End", "FormItWindowsService", strLogPath, alMonitoringLogs);

            return result;
        }
        #endregion

        #region Send Error Mail 
        /// <summary>
        /// Sends an HTML mail carrying the given message and stack text when error mail is enabled
        /// in the service settings and an SMTP server is configured; otherwise it only logs.
        /// OnStart, both tick handlers, GetFortisBlueInactivityTimeout and OnStop (for the stop
        /// notice) call it. Failures while building or sending are caught and logged here.
        /// </summary>
        private void SendErrorEmail(string strExMessage, string strExStack, ArrayList alMonitoringLogs)
        {
            string strError = "";
            string[] strToAddress;
            string[] strCCAddress;
            string[] strBCCAddress;
            char[] cDelim = { ';' };
            SmtpClient sc;
            MailMessage msgMail = new MailMessage();

            try
            {

                // The flag is tested for empty first; any other text that is not "true" or "false"
                // makes Convert.ToBoolean throw, and the outer catch logs it.
                if (string.IsNullOrEmpty(cServiceSettings.strEmailErrors) == false && Convert.ToBoolean(cServiceSettings.strEmailErrors) == true)
                {

                    dcLog.LogError("    Creating Error Email", "FormItWindowsService", strLogPath, alMonitoringLogs);

                    // Make sure we have a valid SMTP.
                    if (string.IsNullOrEmpty(cGeneralSettings.strSMTPServer) == false)
                    {
                        // Host, port, SSL and credentials all come from the general settings.
                        sc = new SmtpClient();

                        // A value with a colon is read as host:port, so "mailhost:587" gives Host
                        // mailhost and Port 587. Without a colon, the client's default port stays
                        // in force.
                        if (cGeneralSettings.strSMTPServer.Contains(":"))
                        {
                            string[] strTemp = cGeneralSettings.strSMTPServer.Split(':');
                            sc.Host = strTemp[0];
                            sc.Port = Convert.ToInt32(strTemp[1]);
                        }
                        else
                        {
                            sc.Host = cGeneralSettings.strSMTPServer;
                        }

                        // Convert.ToBoolean throws on empty or non-boolean text, which sends the
                        // method to the outer catch before anything is sent.
                        sc.EnableSsl = Convert.ToBoolean(cGeneralSettings.strSMTPUseSSL);
                        // Credentials are set even when the user and password are empty.
                        sc.Credentials = new NetworkCredential(cGeneralSettings.strSMTPUser, cGeneralSettings.strSMTPPassword);


                        // We are going to send to these people
                        if (cServiceSettings.strEmailErrorsSMTPTo.Length > 0)
                        {
                            // Addresses are split on ';' with all spaces removed. An empty entry,
                            // as after a trailing ';', is skipped.
                            strToAddress = cServiceSettings.strEmailErrorsSMTPTo.Split(cDelim);
                            for (int i = 0; i <= strToAddress.Length - 1; i++)
                            {
                                if (strToAddress[i].Replace(" ", "").Length > 0)
                                {
                                    msgMail.To.Add(new System.Net.Mail.MailAddress(strToAddress[i].Replace(" ", "")));
                                }
                            }
                        }
                        else
                        {
                            // A missing To address is recorded in strError, and building the
                            // message continues.
                            strError = "Missing: To Address";
                        }

                        // From address
                        if (cServiceSettings.strEmailErrorsSMTPFrom.Length > 0)
                        {
                            // MailAddress throws on a malformed address; the outer catch turns
                            // that into a log entry, and no mail is sent.
                            msgMail.From = new System.Net.Mail.MailAddress(cServiceSettings.strEmailErrorsSMTPFrom);
                        }
                        else
                        {
                            if (strError.Length > 0) { strError = strError + ", "; }
                            strError = strError + "Missing: From Address";
                        }

                        // CC address if we have people in it
                        if (cServiceSettings.strEmailErrorsSMTPCC.Length > 0)
                        {
                            strCCAddress = cServiceSettings.strEmailErrorsSMTPCC.Split(cDelim);
                            for (int i = 0; i <= strCCAddress.Length - 1; i++)
                            {
                                if (strCCAddress[i].Replace(" ", "").Length > 0)
                                {
                                    msgMail.CC.Add(new System.Net.Mail.MailAddress(strCCAddress[i].Replace(" ", "")));
                                }
                            }
                        }

                        // BCC address if we have people in it
                        if (cServiceSettings.strEmailErrorsSMTPBCC.Length > 0)
                        {
                            strBCCAddress = cServiceSettings.strEmailErrorsSMTPBCC.Split(cDelim);
                            for (int i = 0; i <= strBCCAddress.Length - 1; i++)
                            {
                                if (strBCCAddress[i].Replace(" ", "").Length > 0)
                                {
                                    msgMail.Bcc.Add(new System.Net.Mail.MailAddress(strBCCAddress[i].Replace(" ", "")));
                                }
                            }
                        }

                        // Subject
                        msgMail.Subject = "FortisBlue FormIt Service Error";

                        // Body
                        msgMail.IsBodyHtml = true;

                        // HTML template with two placeholders, replaced by the message and the
                        // stack text as they are, without HTML encoding.
                        string strBody = "<STRONG><FONT color=#ff0000 size=3><BR>&nbsp;&nbsp;&nbsp;&nbsp;Error Message: <FONT size=2><FONT color=#0000ff>ReplaceErrorHere</FONT><BR><BR></FONT><FONT size=3>&nbsp;&nbsp;&nbsp;&nbsp;Error Details: </FONT><FONT color=#0000ff size=2>ReplaceStackHere</FONT></FONT></STRONG>";

                        strBody = strBody.Replace("ReplaceErrorHere", strExMessage);
                        strBody = strBody.Replace("ReplaceStackHere", strExStack);

                        msgMail.Body = strBody;

                        //Attach Log Files if Set.
                        string strTempFile = "";
                        // The attach option is tested the same way as the error-mail flag: empty
                        // means off.
                        if (string.IsNullOrEmpty(cServiceSettings.strAttachServiceLog) == false && Convert.ToBoolean(cServiceSettings.strAttachServiceLog) == true)
                        {
                            dcLog.LogError("        Attaching Log To Email", "FormItWindowsService", strLogPath, alMonitoringLogs);
                            strTempFile = strLogPath + "\\FormItWindowsService_Email.log";
                            // The live log is copied to a side file and the copy is attached. The
                            // copy is deleted after the message is disposed, because disposing the
                            // message releases the attachment's file handle.
                            System.IO.File.Copy(strLogPath + "\\FormItWindowsService.log", strTempFile, true);
                            msgMail.Attachments.Add(new Attachment(strTempFile));
                        }

                        try
                        {
                            dcLog.LogError("    Sending Error Email", "FormItWindowsService", strLogPath, alMonitoringLogs);
                            // A failed send is logged here, so the disposal and the deletion of
                            // the side file below still run.
                            sc.Send(msgMail);
                        }
                        catch (System.Exception e)
                        {
                            dcLog.LogError("SendErrorEmail - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                            dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                            dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                            dcLog.LogError("---------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
                        }

                        // Disposing also disposes the attachments, which must happen before their
                        // file can be deleted.
                        msgMail.Dispose();

                        if (strTempFile.Length > 0)
                        {
                            System.IO.File.Delete(strTempFile);
                        }



                    }
                    else
                    {
                        dcLog.LogError("SendErrorEmail - FormItService.cs - Error Caught: SMTP Server not configured", "FormItWindowsService", strLogPath, alMonitoringLogs);
                        dcLog.LogError("---------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
                    }
                }
            }
            catch (System.Exception e)
            {
                dcLog.LogError("SendErrorEmail - FormItService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("---------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }
        }
        #endregion

        #region GetFieldGroupValues Function
        /// <summary>
        /// Reads the number after the last underscore: "Qty_3" gives 3. A name with no underscore,
        /// an underscore in the first position, or a suffix that is not a number gives 0.
        /// </summary>
        private int GetRowNumberFromFieldName(string fieldName)
        {
            try
            {
                // LastIndexOf lets names that themselves contain underscores still yield their
                // final number: "Line_Qty_2" gives 2.
                int nLoc = fieldName.LastIndexOf('_');
                if (nLoc > 0)
                {
                    // Convert.ToInt32 throws on a non-numeric suffix; the catch turns that into
                    // the 0 returned below.
                    int row = Convert.ToInt32(fieldName.ToString().Substring(nLoc + 1, fieldName.ToString().Length - 1 - nLoc));
                    return row;
                }

            }
            catch
            {
                //Do Nothing
            }

            // Not found or error!
            return 0;


        }


        /// <summary>
        /// Builds the rows of one field group. It finds the mapping group of the same name and
        /// counts rows from the numeric suffixes of the multi-value names. For each row and each
        /// field of the definition, it takes the mapped form value whose multi-value name is either
        /// the plain field name (same value in every row) or the name with _&lt;row&gt; appended.
        /// Values longer than Size are cut unless the type is Date, and blank values become null.
        /// Returns null when no mapping group matches or on error.
        /// </summary>
        private string[][] GetFieldGroupValues(DORLERIA.FortisBlue.Server.DataContracts.FieldGroup currentFieldGroupDefinition, FieldGroup[] fieldGroupMappingObj, ArrayList alFormFields, ArrayList alFFWithMultiValue, ArrayList alFormValues, ArrayList alMonitoringLogs)
        {
            string[][] groupData = null;
            try
            {

                //first count number of rows in group.  A group has 1 row minimum
                int maxRow = 1;
                // maxRow starts at 1 and grows by one each time a name's row number exceeds the
                // count so far. Names ending _1, _2, _3 in that order take it from 1 to 2 to 3.
                // Names without a positive row number leave it unchanged.
                for (int i = 0; i < alFFWithMultiValue.Count; i++)
                {
                    int nLoc = alFFWithMultiValue[i].ToString().LastIndexOf('_');
                    if (nLoc > 0)
                    {
                        int curRow = this.GetRowNumberFromFieldName(alFFWithMultiValue[i].ToString());
                        if (curRow > maxRow)
                        {
                            maxRow++;
                        }
                    }
                }

                // Mapping groups are matched to the definition by exact name; when several match,
                // the last one's rows are the ones kept.
                foreach (FieldGroup curFieldGroup in fieldGroupMappingObj)
                {
                    if (curFieldGroup.FieldGroupName == currentFieldGroupDefinition.Name)
                    {
                        // One array slot per counted row, each filled with a record sized to the
                        // group definition's field count.
                        groupData = new string[maxRow][];
                        for (int curRecordNumber = 0; curRecordNumber < maxRow; curRecordNumber++)
                        {

                            //Allocate and initialize arrays
                            string[] curRecord = new string[currentFieldGroupDefinition.Fields.Length];

                            //Loop through fields defined in group from fortis schema def end find the field value from form.
                            for (int curFieldNum = 0; curFieldNum < currentFieldGroupDefinition.Fields.Length; curFieldNum++)
                            {

                                // Resets for every field, so a field with no matching form value
                                // leaves its slot in the record null.
                                string formFieldValue = "";
                                foreach (FieldGroup.MapField curMap in curFieldGroup.MapFields)
                                {

                                    if (curMap.FieldName == currentFieldGroupDefinition.Fields[curFieldNum].Name)
                                    {

                                        for (int Col = 0; Col < alFormFields.Count; Col++)
                                        {
                                            if (alFormFields[Col].ToString() == curMap.MapFieldName)
                                            {
                                                // Rows are stored from 0 but named from 1, so record
                                                // 0 matches names ending _1.
                                                int i = curRecordNumber + 1;
                                                // The three lists are read with the same index Col.
                                                // A multi-value name equal to the plain form field
                                                // name counts as a single value and matches every
                                                // row.
                                                if (alFFWithMultiValue[Col].ToString() == alFormFields[Col].ToString() || alFFWithMultiValue[Col].ToString() == curMap.MapFieldName + "_" + i.ToString())
                                                {
                                                    // Make sure it is not over the max length.
                                                    if (currentFieldGroupDefinition.Fields[curFieldNum].Size > 0 & currentFieldGroupDefinition.Fields[curFieldNum].Size < alFormValues[Col].ToString().Length & !(currentFieldGroupDefinition.Fields[curFieldNum].DataType == "Date"))
                                                    {
                                                        // Example: Size 10 and the value "ABCDEFGHIJKL"
                                                        // store "ABCDEFGHIJ". Date fields are never cut.
                                                        formFieldValue = alFormValues[Col].ToString().Substring(0, currentFieldGroupDefinition.Fields[curFieldNum].Size);
                                                        dcLog.LogError("            Add to Fortis: Setting Field Group: "+ currentFieldGroupDefinition.Name + "  Field: " +  currentFieldGroupDefinition.Fields[curFieldNum].Name + "    Value - " + formFieldValue, "FormItWindowsService", strLogPath, alMonitoringLogs);
                                                    }
                                                    else
                                                    {
                                                        formFieldValue = alFormValues[Col].ToString();
                                                        dcLog.LogError("            Add to Fortis: Setting Field Group: " + currentFieldGroupDefinition.Name + "  Field: " + currentFieldGroupDefinition.Fields[curFieldNum].Name + "    Value - " + formFieldValue, "FormItWindowsService", strLogPath, alMonitoringLogs);
                                                    }

                                                    // A later matching column overwrites the slot, so
                                                    // the last match in list order wins. Blank or
                                                    // whitespace-only text is stored as null.
                                                    curRecord[curFieldNum] = formFieldValue.Trim() == string.Empty ? null : formFieldValue;
                                                }


                                            }
                                        }



                                    }

                                }
                                // The record is stored after every field, leaving it filled once
                                // the field loop ends.
                                groupData[curRecordNumber] = curRecord;
                            }
                        }
                    }
                }


            }
            catch (Exception e)
            {
                dcLog.LogError("GetFieldGroupValues - FormItService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("---------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }

            // Null when no mapping group matched the definition's name, or when an exception was
            // caught before one did.
            return groupData;
        }
        #endregion

        #region GetMappedValue Function
        /// <summary>
        /// Returns the form value mapped to one document-type field. The first mapping row whose
        /// cell 0 equals the field name and whose cell 2 is filled decides the result. That result
        /// is the matching form field's value, cut to the field's Size unless the type is Date, or
        /// "" when no form field has that name. Example: Size 5 and the value "Springfield" give
        /// "Sprin". Returns "" when nothing matches or on error.
        /// </summary>
        private string GetMappedValue(DORLERIA.FortisBlue.Server.DataContracts.Field dtField, object[][] objFieldMapping, ArrayList alFormFields, ArrayList alFFWithMultiValue, ArrayList alFormValues, ArrayList alMonitoringLogs)
        {
            string strFieldValue = "";
            int i = 0;
            int j = 0;
            bool fFoundFF = false;
            try
            {
                // Rows whose cell 0 matches but whose cell 2 is empty are passed over, and the
                // search continues with later rows.
                for (i = 0; i <= objFieldMapping.Length - 1; i = i + 1)
                {
                    // Check to see if the field name is the same.
                    if (objFieldMapping[i][0].ToString() == dtField.Name)
                    {
                        // See if it is mapped!
                        if (objFieldMapping[i][2].ToString().Length > 0)
                        {
                            // Find the form field item
                            for (j = 0; j <= alFormFields.Count - 1; j = j + 1)
                            {
                                // The first form field with the mapped name is used, and j keeps
                                // its index for reading the value.
                                if (alFormFields[j].ToString() == objFieldMapping[i][2].ToString())
                                {
                                    fFoundFF = true;
                                    break;
                                }
                            }

                            // The value is read at index j of alFormValues, which relies on the
                            // names and values lists sharing indexes.
                            if (fFoundFF == true)
                            {
                                // Make sure it is not over the max length.
                                if (dtField.Size > 0 & dtField.Size < alFormValues[j].ToString().Length & !(dtField.DataType == "Date"))
                                {
                                    // Cut to the field's Size; the logged value is the same cut
                                    // text.
                                    strFieldValue = alFormValues[j].ToString().Substring(0, dtField.Size);
                                    dcLog.LogError("            Add to Fortis: Setting Field: " + dtField.Name + "    Value - " + alFormValues[j].ToString().Substring(0, dtField.Size), "FormItWindowsService", strLogPath, alMonitoringLogs);
                                }
                                else
                                {
                                    strFieldValue = alFormValues[j].ToString();
                                    dcLog.LogError("            Add to Fortis: Setting Field: " + dtField.Name + "    Value - " + alFormValues[j].ToString(), "FormItWindowsService", strLogPath, alMonitoringLogs);
                                }

                            }
                            else
                            {
                                strFieldValue = "";
                            }

                            // The first usable mapping row ends the search, whether or not its
                            // form field was found.
                            break;
                        }
                        else
                        {
                            // Kept empty so that an unmapped field sends an empty string.
                            strFieldValue = "";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                dcLog.LogError("GetMappedValue - FormItService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("---------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
            }

            return strFieldValue;
        }
        #endregion

        #region Keep Authenticated
        /// <summary>
        /// Renews the session on the keep-alive timer, and only for 'blue'. semaAuthentication
        /// keeps renewals one at a time and holds them back until OnStart opens it; the finally
        /// releases it on every path, the error path included. Errors are logged and mailed.
        /// </summary>
        private void TimerKeepAuthenticated_Tick(Object pSender, ElapsedEventArgs pArgs)
        {
            ArrayList alMonitoringLogs = new ArrayList();
            try
            {
                // Waits inside the try, so the finally's release is paired with this wait.
                semaAuthentication.WaitOne();

                alMonitoringLogs = cSettings.GetAllMonitoringTasks();

                // As in the processing tick, only the "blue" install type has a FortisBlue
                // session to renew.
                if (strInstallType == "blue")
                {
                    // Reuses the same renewal as the processing tick; its outcome lands in
                    // riResultInfo for the next poll.
                    EnsureValidToken();
                }

            }
            catch (Exception ex)
            {
                dcLog.LogError("TimerKeepAuthenticated_Tick - WindowsService.cs - Error Caught:" + ex.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + ex.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + ex.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
                SendErrorEmail(ex.Message, ex.StackTrace, alMonitoringLogs);
            }
            finally
            {
                // Released even when the renewal throws, so the next keep-alive tick is not
                // blocked.
                semaAuthentication.Release();
            }
        }

        /// <summary>
        /// Tries an authenticate call with the current user info and token first. Only when that
        /// fails does it log in again with the stored password, an empty token, the fixed product
        /// ID and a new GUID in the IPAddress slot. riResultInfo is set by each call, so
        /// TimerProcessEvent_Tick sees the outcome; uiUserInfo is replaced only after the second
        /// call.
        /// </summary>
        private void EnsureValidToken()
        {
            // Get a new token...
            DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest uiLogin = new DORLERIA.FortisBlue.DataContracts.AuthenticateUserRequest();
            // The request is built from the current user info, so the session token held in
            // uiUserInfo is what gets checked.
            uiLogin.UserInfo = wsFormItWebService.CreateFBDocumentUserInfo(uiUserInfo);
            DORLERIA.FortisBlue.DataContracts.AuthenticateUserResponse authenticateUserResponse = wsFormItWebService.AuthenticateUserJSONProxy(uiLogin);
            riResultInfo = wsFormItWebService.ConvertResultInfo(authenticateUserResponse.ResultInfo);

            // A non-"0" result means the session was not accepted, and a full login follows with
            // the same request object.
            if (riResultInfo.ResultCode != "0")
            {
                // The password is taken from general settings, so a password changed there is used
                // on the next re-login.
                uiLogin.UserInfo.Password = cGeneralSettings.strFortisPassword;
                uiLogin.UserInfo.AuthenticationToken = "";

                uiLogin.UserInfo.ProductID = "FormIt";
                uiLogin.UserInfo.IPAddress = Guid.NewGuid().ToString();
                authenticateUserResponse = wsFormItWebService.AuthenticateUserJSONProxy(uiLogin);

                riResultInfo = wsFormItWebService.ConvertResultInfo(authenticateUserResponse.ResultInfo);
                uiUserInfo = wsFormItWebService.ConvertUserInfo(authenticateUserResponse.UserInfo);
            }
        }

        /// <summary>
        /// Returns the base period for the keep-alive timer in milliseconds. The value is 300000
        /// (five minutes) unless the remote service configuration holds an inactivitytimeout entry,
        /// which is read as minutes. Example: a value of 15 gives 15 × 60000 = 900000. A failed
        /// call, a non-numeric value or any other exception leaves the default, after logging and
        /// mailing the error.
        /// </summary>
        private double GetFortisBlueInactivityTimeout(ArrayList alMonitoringLogs)
        {
            // Default used whenever the lookup does not reach a readable entry.
            double result = 300000;
            int iCount = 0;

            try
            {
                DORLERIA.FortisBlue.DataContracts.ConfigAdminGetRequest configAdminRequest = new DORLERIA.FortisBlue.DataContracts.ConfigAdminGetRequest();
                configAdminRequest.UserInfo = wsFormItWebService.CreateFBAdminUserInfo(uiUserInfo);
                configAdminRequest.ConfigId = new Guid("11111111-1111-1111-1111-111111111111");
                configAdminRequest.ConfigType = "Service";

                DORLERIA.FortisBlue.DataContracts.ConfigAdminGetResponse configAdminResponse = wsFormItWebService.ConfigAdminGetJSONProxy(configAdminRequest);

                // On a result other than "0" the default stays without any log entry; the key is
                // matched regardless of case.
                if (configAdminResponse.ResultInfo.ResultCode == "0")
                {
                    for (iCount = 0; iCount <= configAdminResponse.Config.AppConfig.Length - 1; iCount = iCount + 1)
                    {
                        if (configAdminResponse.Config.AppConfig[iCount].Key.ToLower() == "inactivitytimeout")
                        {
                            // Expected to be in minutes.
                            result = Convert.ToDouble(configAdminResponse.Config.AppConfig[iCount].Value) * 60000;
                            // The first matching key wins and ends the scan.
                            break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                dcLog.LogError("GetFortisBlueInactivityTimeout - WindowsService.cs - Error Caught:" + e.Message, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.Source, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError(" " + e.StackTrace, "FormItWindowsService", strLogPath, alMonitoringLogs);
                dcLog.LogError("----------------------------------------------------------------------------------------", "FormItWindowsService", strLogPath, alMonitoringLogs);
                // The error mail is sent during OnStart, before the timers are started.
                SendErrorEmail(e.Message, e.StackTrace, alMonitoringLogs);
            }



            // OnStart multiplies this value by 0.9 for the keep-alive interval.
            return result;
        }
        #endregion


    }
}

/*
 * Runs one scheduled workflow process as a console job. The three command-line arguments choose
 * between a new run and the resume of an earlier one. RunWork then authenticates, saves run
 * history, and creates or reuses a private transactional MSMQ queue named for the run. For a new
 * run, the configured steps are read in step order into listStepsToProcess, and QueueBuildNextSet
 * runs the first step's document query and sends items for it, plus one Step item for each later
 * step. AttachMSMQ then hosts RunProcessWebServices on that queue, and RunWork polls two static
 * flags once a second until the run ends. All state lives in static fields, so the public getters
 * and setters act on one shared copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.MsmqIntegration;

using System.Messaging;

using WebflowRunProcess.DataContracts;
using System.Transactions;
using System.Configuration;

using WebflowServiceProxy;
using WebflowServiceProxy.FBDocumentService;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;
using WebflowServiceProxy.WebflowScheduledWebServices;

namespace WebflowRunProcess
{
    /// <summary>
    /// Holds every piece of run state in static fields, so RunWork, the MSMQ helpers and the public
    /// accessors all work on the same queue name, log settings, user identity and step list.
    /// </summary>
    class RunProcess
    {

        #region Private Variables

        /// <summary>
        /// Host created by AttachMSMQ and closed by DetachMSMQ; each attach replaces the reference,
        /// so only the most recent host can be closed. It is null until the first attach.
        /// </summary>
        private static ServiceHost serviceHost = null;

        /// <summary>
        /// User identity sent with every service request. UpdateAuthenticationToken fills it from
        /// the scheduled web services, RunWork replaces it with the user returned by
        /// AuthenticateAdminJSON, and GetUserInfo hands it to each request built after that.
        /// </summary>
        private static DORLERIA.FortisBlue.DataContracts.UserInfo uiGlobalUserInfo;

        /// <summary>
        /// Controls RunWork's poll loop, which keeps running while this is false. It starts true,
        /// so a run that never queues an item and never resumes skips the loop entirely.
        /// QueueBuildNextSet sets it false when it sends an item and true when the query step
        /// queues nothing.
        /// </summary>
        private static bool bAllMSMQMessagesProcessed = true;

        /// <summary>
        /// Set through SetRunNextStep. The poll loop in RunWork clears it before calling
        /// RunNextStep, so each request triggers exactly one pass.
        /// </summary>
        private static bool bRunNextStep = false;

        /// <summary>
        /// Steps waiting to be sent to the queue, in step order. QueueBuildNextSet runs a document
        /// query only for index 0 and queues every later index as a Step item; the list is cleared
        /// after each send so no step goes out twice.
        /// </summary>
        private static List<ProcessStepObject> listStepsToProcess = new List<ProcessStepObject>();

        /// <summary>
        /// Shared logger. Calls that pass a log name and path write to the per-run file under
        /// Processing Logs, and calls that pass only a name write to the general log.
        /// </summary>
        private static DebugOut dcLog = new DebugOut();

        /// <summary>
        /// Whether the per-run log is written, taken from the process's save-logs setting in
        /// RunWork. An empty setting means logging is on, and a value that Convert.ToBoolean can't
        /// parse throws into RunWork's outer catch. The value is also copied into every queued item
        /// as SaveProcessLogs.
        /// </summary>
        private static bool bLog = true;

        private static string strLogPath = "";   // Gets Set and re-appended in RunWork
        
        /// <summary>
        /// Per-run log file name without extension. A new run builds it from the process ID and
        /// start ticks, and a resumed run rebuilds it from the queue name.
        /// </summary>
        private static string strLogName = "";
        
        /// <summary>
        /// Queue path for this run. A new run builds it from the process ID and start ticks, and a
        /// resumed run takes it whole from the second argument. Every send, listen, count and
        /// delete in the class uses this path.
        /// </summary>
        private static string strMSMQName = "";

        /// <summary>
        /// Message count taken by AttachMSMQ each time the host is opened; SetQueueItemCount and
        /// GetQueueItemCount are its only readers and writers here.
        /// </summary>
        private static int iQueueItemCount = 0;

        /// <summary>
        /// Cache from database ID to name. GetDatabaseName fills it from the full database list, so
        /// most document lookups need no service call.
        /// </summary>
        private static Dictionary<Guid, string> databaseNameLookup = new Dictionary<Guid, string>();

        #endregion
        #region Main
        
        /// <summary>
        /// Creates an instance only to call RunWork; the instance carries no state of its own,
        /// since every field is static.
        /// </summary>
        static void Main(string[] args)
        {
                      
            RunProcess rpProcess = new RunProcess();

            rpProcess.RunWork(args);
            
        }

        #endregion

        #region Main Run Work Method

        /// <summary>
        /// Performs one whole run. It expects exactly three arguments: the create type ("new" or
        /// "resume", in any case), the scheduled process ID (or, on resume, the queue name), and
        /// the GUID of the run history record. Any other argument count writes one line to the
        /// general log and returns. Every exception is caught and logged, so the process ends
        /// normally either way.
        /// </summary>
        public void RunWork(string[] args)
        {
            // Variables
            Settings csSettings = new Settings();

            // Client for the run history, step building and audit calls; QueueBuildNextSet creates
            // a separate client of its own.
            WebflowService swService = new WebflowService();

            string strCreateType = "";

            string strSchProID = "";

            string strGUIDRecordRun = "";

            // Names and values for the single audit event written after all steps are read. Each
            // step adds the pair "Process Name" / "Step Name", so the two lists always stay the
            // same length.
            List<string> listAuditEventAttrs = new List<string>();

            List<string> listAuditEventValues = new List<string>();

            strLogPath = dcLog.GetLogPath();

            // A backslash is added only when the base path lacks one, so "C:\Logs" and "C:\Logs\"
            // both give "C:\Logs\Processing Logs\".
            if (strLogPath.EndsWith(@"\")) strLogPath += @"Processing Logs\";
            else strLogPath += @"\Processing Logs\";
                
            try
            {
                
                // Check for proper arguments
                if (args.Length == 3)
                {

                    // Must run before the user info copy below, because it is what fills
                    // uiGlobalUserInfo. If the token fetch fails, that field is still null when
                    // the copy reads it, and the copy throws into the outer catch.
                    UpdateAuthenticationToken();

                    // Get process options
                    strCreateType = args[0];
                    // On resume this holds the queue path rather than a process ID, and that value
                    // is what the settings lookup below receives.
                    strSchProID = args[1];
                    strGUIDRecordRun = args[2];

                    // Date Time Now
                    DateTime dtNow = DateTime.Now;

                    // Get Process
                    ScheduledProcessSettings schProcess = csSettings.GetScheduledProcess(strSchProID);

                    // Save Process Logs
                    if (schProcess.strSaveProcessLogs.Length > 0) bLog = Convert.ToBoolean(schProcess.strSaveProcessLogs);
                    else bLog = true;

                    // Create UserInfo in fborclient format
                    DORLERIA.FortisBlue.DataContracts.UserInfo fbAdminUserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
                    // Copies the token identity into a fresh UserInfo for the history request and
                    // the admin authentication. Only these four fields are carried over, whereas
                    // FBConvertUserInfo also copies the password and session ID.
                    fbAdminUserInfo.AuthenticationToken = uiGlobalUserInfo.AuthenticationToken;
                    fbAdminUserInfo.UserName = uiGlobalUserInfo.UserName;
                    fbAdminUserInfo.ProductID = uiGlobalUserInfo.ProductID;
                    fbAdminUserInfo.IPAddress = uiGlobalUserInfo.IPAddress;

                    // Save Scheduled Run History
                    WebflowSaveScheduledRunHistoryJSONRequest ScheduledRunHistoryRequest = new WebflowSaveScheduledRunHistoryJSONRequest();
                    ScheduledRunHistoryRequest.UserInfo = fbAdminUserInfo;
                    // Both history saves in this method send Action "Modify" for the record GUID
                    // from the third argument. The first save fills in the queue name, start ticks
                    // and log path; the last one adds the finish ticks.
                    ScheduledRunHistoryRequest.Action = "Modify";
                    ScheduledRunHistoryRequest.GUID = strGUIDRecordRun;
                    
                    // The create type is compared in lower case, so "New" and "NEW" both match. A
                    // value that is neither "new" nor "resume" leaves the queue and log names at
                    // their empty defaults.
                    if (strCreateType.ToLower() == "new")
                    {
                        // Create queue name and log file names

                        strMSMQName = @".\private$\FortisBlueWorkflow-" + strSchProID + @"-" + dtNow.Ticks;
                        // The queue and log names share the process ID and the same start ticks,
                        // so every run of a process gets its own queue and log. For example,
                        // process "Nightly" started at ticks 638000000000000000 logs to
                        // "Nightly-638000000000000000.log".
                        strLogName = @"" + strSchProID + @"-" + dtNow.Ticks;

                        // The start time is stored as the tick count in text form, the same form
                        // the finally block uses for the finish time.
                        ScheduledRunHistoryRequest.StartDateTime = Convert.ToString(dtNow.Ticks);

                        // Log application run start
                        if (bLog)
                        {
                            // The history record gets the full log file path only when logging is
                            // on; otherwise it gets an empty string.
                            ScheduledRunHistoryRequest.VerboseLogFile = strLogPath + strLogName + ".log";
                            dcLog.LogError(@"********************************** New Process **********************************", strLogName, strLogPath, false);
                            dcLog.LogError(@"*    Process Name: " + strSchProID, strLogName, strLogPath, false);
                            dcLog.LogError(@"*    Queue Name: " + strMSMQName, strLogName, strLogPath, false);
                            dcLog.LogError(@"*    Start Date: " + dtNow.ToShortDateString(), strLogName, strLogPath, false);
                            dcLog.LogError(@"*    Start Time: " + dtNow.ToShortTimeString(), strLogName, strLogPath, false);
                            dcLog.LogError(@"*********************************************************************************", strLogName, strLogPath, false);
                        }
                        else
                        {
                            ScheduledRunHistoryRequest.VerboseLogFile = "";
                        }

                    }
                    else if (strCreateType.ToLower() == "resume")
                    {
                        // On resume the second argument is the queue path itself, so the existing
                        // queue and any messages still waiting in it are reused.
                        strMSMQName = strSchProID;

                        // Splitting the queue path on '-' recovers the process ID and ticks that
                        // the new run put into it. For example,
                        // "<prefix>-Nightly-638000000000000000" gives part [1] "Nightly" and part
                        // [2] "638000000000000000", so the rebuilt log name matches the file the
                        // first run wrote. A process ID containing '-' splits into more parts and
                        // gives a different name, and a path with fewer than three parts throws
                        // here.
                        string[] arrlog = strMSMQName.Split('-');

                        strLogName = @"" + arrlog[1] + "-" + arrlog[2];

                        
                        // Log application run start
                        if (bLog)
                        {
                            ScheduledRunHistoryRequest.VerboseLogFile = strLogPath + strLogName + ".log";
                            dcLog.LogError(@"********************************** Resume Process **********************************", strLogName, strLogPath, false);
                            dcLog.LogError(@"*    Process Name: " + arrlog[1], strLogName, strLogPath, false);
                            dcLog.LogError(@"*    Queue Name: " + strMSMQName, strLogName, strLogPath, false);
                            dcLog.LogError(@"*    Resume Date: " + dtNow.ToShortDateString(), strLogName, strLogPath, false);
                            dcLog.LogError(@"*    Resume Time: " + dtNow.ToShortTimeString(), strLogName, strLogPath, false);
                            dcLog.LogError(@"************************************************************************************", strLogName, strLogPath, false);
                        }
                        else
                        {
                            ScheduledRunHistoryRequest.VerboseLogFile = "";
                        }

                    }

                    // The queue name is set for both create types before the first save, so the
                    // history record names the queue this run uses.
                    ScheduledRunHistoryRequest.MSMQName = strMSMQName;
                    // Save first part of history
                    swService.WebflowSaveScheduledRunHistoryJSON(ScheduledRunHistoryRequest);
                    
                    // Call service to authenticate, needs token and password to get proper document version
                    // Get FBAdmin client to authenication use
                    DORLERIA.FortisBlue.ServiceModel.IAdministrationService FBAdminWcfClient = new AdministrationServiceClient("BasicHttpBinding_IAdministrationService").CreateChannel();

                    // Inner try: a failure while building, sending or polling is logged by the
                    // catch below, and the finally block still decides whether to delete the
                    // queue.
                    try
                    {
                        // Check for process queue
                        if (!MessageQueue.Exists(strMSMQName))
                        {
                            if (bLog)
                            {
                                dcLog.Indent(1);
                                dcLog.LogError(@"Creating Queue: " + strMSMQName, strLogName, strLogPath, false);
                            }

                            // The second argument makes the queue transactional, which the
                            // ExactlyOnce binding in QueueBuildNextSet needs for its sends inside
                            // TransactionScope. On resume the queue already exists, so this branch
                            // is skipped and the queue is not recreated.
                            MessageQueue.Create(strMSMQName,true);

                        }

                        // Permissions are set on every run, resume included, granting Everyone
                        // full control of this queue.
                        MessageQueue objQueue = new MessageQueue(strMSMQName);

                        // Everyone needs access to this queue
                        objQueue.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);

                        // Authenthicate to retreive user settings
                        DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest adAuthRequest = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest();
                        // Set UserInfo based on proper adminstration type
                        adAuthRequest.UserInfo = fbAdminUserInfo;
                        // Authenticates with the copied token identity. The user info in the
                        // response replaces the global identity, but only when the result code is
                        // "0".
                        DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse adAuthResponse = FBAdminWcfClient.AuthenticateAdminJSON(adAuthRequest);

                        if (bLog) dcLog.LogError(@"Authenticating: " + adAuthRequest.UserInfo.UserName, strLogName, strLogPath, false);

                        // Only result code "0" goes on to build or resume. Any other code skips to
                        // the attach and poll below with bAllMSMQMessagesProcessed still at its
                        // start value of true. The loop then does not run, and the finally block
                        // deletes the queue if it is empty.
                        if (adAuthResponse.ResultInfo.ResultCode == "0")
                        {
                            // Set global user info with proper authenication ID
                            SetUserInfo(FBConvertUserInfo(adAuthResponse.UserInfo));

                            // Build New Queue Items
                            if (strCreateType.ToLower() == "new")
                            {

                                // Init Step Queue
                                listStepsToProcess.Clear();

                                if (bLog) dcLog.LogError(@"Getting process definition: " + strSchProID, strLogName, strLogPath, false);

                                // Get Process Definition
                                if (schProcess.strSteps.Length > 0)
                                {
                                    // Steps are stored as one string: entries are separated by
                                    // "*&*", and each entry's fields by "*|*", in the order listed
                                    // below. An empty setting skips to the "0 Steps" log line and
                                    // queues nothing.
                                    string[] arrSchSteps = schProcess.strSteps.Split(new string[] { "*&*" }, StringSplitOptions.None);

                                    if (bLog) dcLog.LogError(@"Process contains " + arrSchSteps.Length + " Steps", strLogName, strLogPath, false);

                                    // iShift is the step order currently wanted. The loop scans
                                    // for the entry whose field 4 equals it, adds that step, then
                                    // restarts the scan for the next order. Steps are therefore
                                    // added in step order whatever order they are stored in: with
                                    // orders "1","0","2" the scan adds index 1, then 0, then 2. If
                                    // no entry has the wanted order, the scan reaches the end and
                                    // stops, so only orders running 0, 1, 2… without a gap are
                                    // added.
                                    int iShift = 0;
                                    
                                    for (int i = 0; i <= arrSchSteps.Length - 1; i++)
                                    {
                                        // Each entry needs at least five fields, and fields 1 to 4
                                        // must parse as integers, or Convert.ToInt32 throws into
                                        // the nested catch and no further steps are read.
                                        string[] arrPipeConfig = arrSchSteps[i].Split(new string[] { "*|*" }, StringSplitOptions.None);

                                        if (Convert.ToInt32(arrPipeConfig[4]) == iShift)
                                        {
                                            string strStepName = arrPipeConfig[0] as string;
                                            
                                            // 0: Step name
                                            // 1: Error Retry
                                            // 2: Error Max
                                            // 3: Retry interval
                                            // 4: Step order

                                            // Convert other to integer
                                            int iErrorRetry = Convert.ToInt32(arrPipeConfig[1]);
                                            int iErrorMax = Convert.ToInt32(arrPipeConfig[2]);
                                            int iRetryInterval = Convert.ToInt32(arrPipeConfig[3]);

                                            if (bLog)
                                            {
                                                // The indent rises only up to level 2, so the
                                                // per-step lines share one level however many steps
                                                // there are.
                                                if (dcLog.GetIndentLevel() < 2)
                                                {
                                                    dcLog.Indent(1);
                                                }
                                                // The number shown is the stored index plus one, not
                                                // the step order. A step stored second but ordered
                                                // first is logged as Step #2.
                                                dcLog.LogError(@"Getting Step #" + (i + 1).ToString() + @": " + strStepName, strLogName, strLogPath, false);
                                            }
                                            
                                            // Get Step to Queue, step contains full definition
                                            ScheduledStepSettings csScheduledStep = csSettings.GetScheduledStep(strStepName);

                                            // Add Step Info
                                            listAuditEventAttrs.AddRange(new string[] { "Process Name", "Step Name" });
                                            // These pairs line up with the attribute names above.
                                            // For two steps the lists become [Process Name, Step
                                            // Name, Process Name, Step Name] and [process, step1,
                                            // process, step2].
                                            listAuditEventValues.AddRange(new string[] { strSchProID, csScheduledStep.strName });

                                            // Build action rule input parameters
                                            string strActionRule = "";
                                            // Action rules are rewritten from the settings layout
                                            // into the layout the step builder reads. An empty
                                            // setting leaves strActionRules as an empty string.
                                            if (csScheduledStep.strActionRules.Length > 0)
                                            {
                                                string[] arrActionRule = csScheduledStep.strActionRules.Split(new string[] { "*&*" }, StringSplitOptions.None);

                                                for (int iarchs = 0; iarchs <= (arrActionRule.Length - 1); iarchs++)
                                                {
                                                    string[] arrActionRuleConfig = arrActionRule[iarchs].Split(new string[] { "*|*" }, StringSplitOptions.None);

                                                    //0 : database
                                                    //1 : folder
                                                    //2 : document type
                                                    //3 : reset action setting
                                                    //4 : all documents or not

                                                    if (strActionRule.Length > 0) strActionRule += "*&*";

                                                    // The rebuilt order is database, folder, document
                                                    // type, two empty fields, the all-documents flag,
                                                    // then the reset setting, so stored fields 3 and 4
                                                    // swap places. Stored "D*|*F*|*T*|*R*|*A" becomes
                                                    // "D*|*F*|*T*|**|**|*A*|*R". Each entry needs at
                                                    // least five fields or the indexing throws.
                                                    strActionRule += arrActionRuleConfig[0] + "*|*"
                                                        + arrActionRuleConfig[1] + "*|*"
                                                        + arrActionRuleConfig[2] + "*|**|**|*"
                                                        + arrActionRuleConfig[4] + "*|*"
                                                        + arrActionRuleConfig[3];
                                                }
                                            }
                                            // Written back into the step settings before
                                            // BuildStepObject reads them, so the step object is
                                            // built from the rebuilt form.
                                            csScheduledStep.strActionRules = strActionRule;

                                            // Build action condition input parameters
                                            string strCondition = "";
                                            // Conditions keep their three fields (query, operator,
                                            // value) in the same order. Any fields past the third
                                            // are dropped, and an entry with fewer than three
                                            // fields throws.
                                            if (csScheduledStep.strActionConditions.Length > 0)
                                            {
                                                string[] arrConditions = csScheduledStep.strActionConditions.Split(new string[] { "*&*" }, StringSplitOptions.None);

                                                for (int arc = 0; arc <= (arrConditions.Length - 1); arc++)
                                                {
                                                    string[] arrConditionConfig = arrConditions[arc].Split(new string[] { "*|*" }, StringSplitOptions.None);

                                                    //0 : query
                                                    //1 : operator
                                                    //2 : value

                                                    if (strCondition.Length > 0) strCondition += "*&*";

                                                    strCondition += arrConditionConfig[0] + "*|*" + arrConditionConfig[1] + "*|*" + arrConditionConfig[2];
                                                }
                                            }
                                            csScheduledStep.strActionConditions = strCondition;

                                            // Build Step Object
                                            UserStep usStepToProcess = swService.BuildStepObject(csScheduledStep);

                                             // Build Process Object
                                            ProcessStepObject pstpObj = new ProcessStepObject(schProcess.strName, schProcess.strDescription, iErrorRetry, iErrorMax, iRetryInterval, csScheduledStep, usStepToProcess);
                                            // Add to queue
                                            listStepsToProcess.Add(pstpObj);
                                            // The for loop's i++ turns -1 into 0, so the next pass
                                            // starts again at the first entry, now looking for
                                            // order iShift + 1.
                                            i = -1;
                                            iShift = iShift + 1;
                                        }
                                    }

                                    // Prepare Event Log   
                                    DORLERIA.FortisBlue.DataContracts.WorkflowAuditEventCreateRequest auditEventRequest = new DORLERIA.FortisBlue.DataContracts.WorkflowAuditEventCreateRequest();
                                    // One audit event covers the whole process and lists every
                                    // step name collected above. It is written after all steps are
                                    // read and before any item is queued.
                                    auditEventRequest.EventType = DORLERIA.FortisBlue.DataContracts.WorkflowAuditEvent.ScheduledStepExecution;
                                    auditEventRequest.ObjectName = schProcess.strName;
                                    // Uses the user returned by AuthenticateAdminJSON, copied
                                    // again through FBConvertUserInfo.
                                    auditEventRequest.UserInfo = FBConvertUserInfo(uiGlobalUserInfo);
                                    auditEventRequest.AttributeNames = listAuditEventAttrs.ToArray();
                                    auditEventRequest.AttributeValues = listAuditEventValues.ToArray();
                                    auditEventRequest.AttributePreviousValues = (string[])null;
                                    auditEventRequest.DocumentID = (string)null;

                                    // Run Audit Event
                                    swService.WorkflowAuditEventCreateJSONProxy(auditEventRequest);

                                     // Pipe Steps into Queue
                                    QueueBuildNextSet();
                                }
                                else if (bLog)
                                {
                                    dcLog.LogError(@"Process contains 0 Steps", strLogName, strLogPath, false);
                                }


                            }
                            else if (strCreateType.ToLower() == "resume")
                            {
                                // Mark messages as not yet processed, so the app keeps processing the queue
                                SetAllMSMQMessagesProcessed(false);

                                // Resume builds and sends no steps; the poll loop below only works
                                // through what the earlier run left in the queue.
                                if (bLog) dcLog.LogError(@"Queue Resumed", strLogName, strLogPath, false);

                            }

                        }

                        if (bLog)
                        {
                            // Drops the two indent levels raised by queue creation and step
                            // reading, returning to the level of the header lines.
                            dcLog.UnIndent(2);
                            dcLog.LogError(@"Queue Items created:  Processing items.", strLogName, strLogPath, false);
                            dcLog.LogError(@"Binding to the MSMQ: " + strMSMQName, strLogName, strLogPath, false);
                        }

                        // Clear Queue
                        listStepsToProcess.Clear();
                        
                        // Attach to MSMQ and process queued steps
                        AttachMSMQ();

                        // Polls once a second until bAllMSMQMessagesProcessed turns true, then
                        // leaves through the finally block. A request made through SetRunNextStep
                        // makes one pass call RunNextStep, which queues any steps added to
                        // listStepsToProcess since it was cleared above.
                        while (bAllMSMQMessagesProcessed == false)
                        {
                          
                            // The flag is cleared before RunNextStep runs, so a new request made
                            // while the next set is being queued is kept for the following pass.
                            if (bRunNextStep)
                            {
                                SetRunNextStep(false);
                                RunNextStep();
                            }

                            // Because of the one-second sleep, both the end of the run and each
                            // next-step request are noticed up to a second late.
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    catch (Exception e)
                    {
                        // Reset the indent
                        dcLog.ResetIndent();

                        // Log any issue in this method
                        dcLog.LogError(@" Main Nested Queue - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                        // The error always goes to the general log, and to the per-run log only
                        // when logging is on. It is not rethrown, so the finally block still runs
                        // its cleanup.
                        dcLog.LogError(@" " + e.Source, "WebflowRunProcess");
                        dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                        dcLog.LogError(@"---------------------------------------------------------------------", "WebflowRunProcess");

                        if (bLog)
                        {
                            dcLog.UnIndent(1);
                            dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                            dcLog.LogError(@" Main Nested Queue - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                            dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                            dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                            dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                        }
                    }
                    finally
                    {

                        // Set End Time
                        DateTime dtClose = DateTime.Now;

                        // Cleanup has its own try. If counting or deleting fails, the catch
                        // deletes the queue anyway and still records the finish time.
                        try
                        {
                            // The queue is opened again by path because objQueue is scoped to the
                            // inner try block.
                            MessageQueue mqClose = new MessageQueue(strMSMQName);

                            // Cleanup Queue and Exit Process
                            if (mqClose.GetAllMessages().Count() == 0)
                            {
                                ((IClientChannel)FBAdminWcfClient).Close();
                                // Close
                                DetachMSMQ();
                                // The queue is deleted only when it holds no messages. When
                                // messages remain, the queue is kept and no finish time is saved,
                                // so a later "resume" run with this queue path can pick them up.
                                if (bLog) dcLog.LogError(@"Deleting Queue: " + strMSMQName, strLogName, strLogPath, false);
                              
                                MessageQueue.Delete(strMSMQName);

                                if (bLog)
                                {
                                    dcLog.UnIndent(1);
                                    dcLog.LogError(@"*********************************************************************************", strLogName, strLogPath, false);
                                    dcLog.LogError(@"*    Process Name: " + strSchProID, strLogName, strLogPath, false);
                                    dcLog.LogError(@"*    Queue Name: " + strMSMQName, strLogName, strLogPath, false);
                                    dcLog.LogError(@"*    Stop Date: " + dtClose.ToShortDateString(), strLogName, strLogPath, false);
                                    dcLog.LogError(@"*    Stop Time: " + dtClose.ToShortTimeString(), strLogName, strLogPath, false);
                                    dcLog.LogError(@"********************************** End Process **********************************", strLogName, strLogPath, false);
                                }

                                // Second history save, using the same request object as the first
                                // with the finish ticks added.
                                ScheduledRunHistoryRequest.FinishDateTime = Convert.ToString(dtClose.Ticks);
                                swService.WebflowSaveScheduledRunHistoryJSON(ScheduledRunHistoryRequest);
                            }
                        }
                        catch
                        {
                            // On a cleanup failure the queue is deleted whatever it still holds.
                            // If this delete or the save after it throws, the exception reaches
                            // RunWork's outer catch.
                            MessageQueue.Delete(strMSMQName);

                            ScheduledRunHistoryRequest.FinishDateTime = Convert.ToString(dtClose.Ticks);
                            swService.WebflowSaveScheduledRunHistoryJSON(ScheduledRunHistoryRequest);
                        }                       

                    }
                }
                else
                {
                    // A wrong argument count is logged only to the general log, because the
                    // per-run log name and path are not set up yet.
                    dcLog.LogError(@"Improper argument length: " + args.Length + @". There should be 3 arguments", @"WebflowRunProcess");
                }
            }
            catch (Exception e)
            {
                // Reached by failures before the inner try (token copy, settings, history save,
                // splitting the resume name) and by failures escaping the cleanup catch. With bLog
                // true the error is written under whatever log name is set so far, which is empty
                // if the failure came before the names were built.
                if (bLog)
                {
                    dcLog.UnIndent(1);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                    dcLog.LogError(@"Main - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                }

                // Log any issue in this method
                dcLog.ResetIndent();
                dcLog.LogError(@"Main - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                dcLog.LogError(@" " + e.Source, "WebflowRunProcess");
                dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                dcLog.LogError(@"---------------------------------------------------------------------", "WebflowRunProcess");
            }

        }

        #endregion

        #region Other Methods

        // Helper method to get database name based on guid
        public string GetDatabaseName(Guid guidDatabaseID, WebflowService swService)
        {

            // Check local dictionary file
            if(databaseNameLookup.ContainsKey(guidDatabaseID))
            {
                // A cached name is returned without any service call.
                return databaseNameLookup[guidDatabaseID];
            }

            // On a cache miss the whole database list is fetched, and every entry is added or
            // refreshed, so one fetch also covers documents in other databases. An ID the list
            // doesn't contain, or a failed fetch, returns "" and causes another full fetch the
            // next time that ID is looked up.
            try
            {
                // Get Adminstration Service Client for Webflow
                DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest dbGetListRequest = new DORLERIA.FortisBlue.DataContracts.DatabaseGetListRequest();

                // Reads the global user at call time, so the request carries whatever identity
                // RunWork has set by then.
                dbGetListRequest.UserInfo = GetUserInfo();
                DORLERIA.FortisBlue.DataContracts.DatabaseGetListRespond dbGetListRespond = swService.DatabaseGetListJSONProxy(dbGetListRequest);

                // A result code other than "0" leaves the cache unchanged, and the lookup below
                // then returns "" for an uncached ID.
                if (dbGetListRespond.ResultInfo.ResultCode == "0")
                {
                    foreach (DORLERIA.FortisBlue.DataContracts.DatabaseInfo dbi in dbGetListRespond.Databases)
                    {
                        // The ContainsKey branch updates a name that is already cached, because
                        // Dictionary.Add would throw on an existing key.
                        if (databaseNameLookup.ContainsKey(dbi.ID))
                        {
                            databaseNameLookup[dbi.ID] = dbi.Name;
                        }
                        else
                        {
                            databaseNameLookup.Add(dbi.ID, dbi.Name);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Log any issue in this method
                dcLog.LogError(@"GetDatabaseName - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                dcLog.LogError(@" " + e.Source, "WebflowRunProcess");
                dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                dcLog.LogError(@"---------------------------------------------------------------------", "WebflowRunProcess");

                if (bLog)
                {
                    dcLog.UnIndent(1);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                    dcLog.LogError(@"GetDatabaseName - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                }
            }

            if (databaseNameLookup.ContainsKey(guidDatabaseID))
            {
                return databaseNameLookup[guidDatabaseID];
            }
            else
            {
                return "";
            }

        
        }

        // Globals

        public DORLERIA.FortisBlue.DataContracts.UserInfo GetUserInfo()
        {
            return uiGlobalUserInfo;
        }

        public void SetUserInfo(DORLERIA.FortisBlue.DataContracts.UserInfo uiUserInfo)
        {
            // Replaces the shared identity for every later request. Both UpdateAuthenticationToken
            // and RunWork pass in a copy made by FBConvertUserInfo.
            uiGlobalUserInfo = uiUserInfo;
        }

        /// <summary>
        /// Fetches a valid authentication token from the scheduled web services and stores its user
        /// as the global identity. On failure the error is logged and the global identity keeps its
        /// earlier value, which at the start of a run is null.
        /// </summary>
        public void UpdateAuthenticationToken()
        {
            // Mono's netTcp client, when it opens, leaves a transaction of its own as the ambient one
            // (its NetTcpBinding always holds a TransactionFlowBindingElement): the caller's is put
            // back, so that the queue items sent after it go in transactions that commit.
            Transaction txAmbient = Transaction.Current;

            // Created outside the try so the finally block can close it if Open or the token call
            // throws.
            WebflowScheduledWebServicesClient fbAdminWebServicesWcfClient = new WebflowScheduledWebServicesClient();
        
            try
            {
                fbAdminWebServicesWcfClient.Open();

                SetUserInfo(FBConvertUserInfo(fbAdminWebServicesWcfClient.GetValidAuthenticationToken().UserInfo));

                fbAdminWebServicesWcfClient.Close();
                // Setting the reference to null after a normal Close keeps the finally block from
                // closing the client a second time.
                fbAdminWebServicesWcfClient = null;
            }
            catch (Exception e)
            {
                // Log any issue in this method
                dcLog.LogError(@"UpdateAuthenticationToken - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                dcLog.LogError(@" " + e.Source,"WebflowRunProcess");
                dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                dcLog.LogError(@"---------------------------------------------------------------------", "WebflowRunProcess");

                if (bLog)
                {
                    dcLog.UnIndent(1);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                    dcLog.LogError(@"UpdateAuthenticationToken - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                }
            }
            finally
            {
                // A live reference reaches this point only on the failure path. A close error here
                // is swallowed so it can't replace the error already logged.
                if (fbAdminWebServicesWcfClient != null)
                {
                    try
                    {
                        fbAdminWebServicesWcfClient.Close();
                    }
                    catch { }
                }
                Transaction.Current = txAmbient;
            }
        }

        public void SetAllMSMQMessagesProcessed(bool bValue)
        {
            // False keeps RunWork's poll loop running; true ends the loop at its next one-second
            // check.
            bAllMSMQMessagesProcessed = bValue;
        }

        public int GetProcessStepObjectCount()
        {
            // Number of steps added to listStepsToProcess but not yet sent by QueueBuildNextSet.
            int iReturn = listStepsToProcess.Count;
            return iReturn;
        }

        public void AddNewProcessStepObject(ProcessStepObject psoAdd)
        {
            // Appends a step to be sent by the next RunNextStep. The step's position in the list
            // decides how it is handled: QueueBuildNextSet runs the document query only for index
            // 0 and queues every later index as a Step item.
            listStepsToProcess.Add(psoAdd);

        }

        public  void SetRunNextStep(bool bValue)
        {
            // Only sets the flag; the work itself happens on RunWork's thread at its next poll.
            bRunNextStep = bValue;
        }

        /// <summary>
        /// Sends the next set of steps while no host is listening: it closes the host, queues
        /// everything in listStepsToProcess, empties the list, and then opens a new host on the
        /// same queue. If any of these calls throws, the calls after it are skipped and the error
        /// is logged.
        /// </summary>
        public void RunNextStep()
        {
            try
            { 
                DetachMSMQ();
                QueueBuildNextSet();
                // Cleared after sending so a later RunNextStep does not queue the same steps
                // again.
                listStepsToProcess.Clear();
                // Reattaching also recounts the queue into iQueueItemCount, now including the
                // items just sent.
                AttachMSMQ();
            }
            catch (Exception e)
            {
                // Log any issue in this method
                dcLog.LogError(@"RunNextStep - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                dcLog.LogError(@" " + e.Source, "WebflowRunProcess");
                dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                dcLog.LogError(@"---------------------------------------------------------------------", "WebflowRunProcess");

                if (bLog)
                {
                    dcLog.UnIndent(1);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                    dcLog.LogError(@"RunNextStep - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                }
            }
        }

        #endregion

        #region MSMQ Methods

        /// <summary>
        /// Opens a WCF host for RunProcessWebServices that receives from this run's queue through
        /// MsmqIntegrationBinding, using a direct format name built from the local queue path. The
        /// queue is counted first, so iQueueItemCount holds the number of messages present when
        /// listening starts. Failures are logged and not rethrown.
        /// </summary>
        public void AttachMSMQ()
        {
            try
            {
                // Get count
                SetQueueItemCount( GetMessageCount(strMSMQName));

                // Uri for request
                
                Uri listenUri = new Uri("msmq.formatname:DIRECT=OS:" + strMSMQName);


                // Receiving binding: maximum message size and time to live, no receive retries or
                // retry cycles, messages that fail on receipt are dropped, and transport
                // authentication and protection are turned off.
                MsmqIntegrationBinding responseBinding = new MsmqIntegrationBinding();
                responseBinding.MaxReceivedMessageSize = Int64.MaxValue;
                responseBinding.TimeToLive = TimeSpan.MaxValue;
                responseBinding.ReceiveRetryCount = 0;
                responseBinding.MaxRetryCycles = 0;
                responseBinding.ReceiveErrorHandling = ReceiveErrorHandling.Drop;
                responseBinding.Security.Transport.MsmqAuthenticationMode = MsmqAuthenticationMode.None;
                responseBinding.Security.Transport.MsmqProtectionLevel = System.Net.Security.ProtectionLevel.None;

               // Create Host
                serviceHost = new ServiceHost(typeof(RunProcessWebServices));

                // Create Endpoints
                serviceHost.AddServiceEndpoint(typeof(IRunProcessWebServices), responseBinding, listenUri);
                // The same MsmqMessageFormatting behavior is added to the sending endpoint in
                // QueueBuildNextSet, so both the host and the sender use it.
                serviceHost.Description.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
                
                // Open Host
                serviceHost.Open();


            }
            catch (Exception e)
            {
                // Log any issue in this method
                dcLog.LogError(@"AttachMSMQ - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                dcLog.LogError(@" " + e.Source, "WebflowRunProcess");
                dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                dcLog.LogError(@"---------------------------------------------------------------------", "WebflowRunProcess");

                if (bLog)
                {
                    dcLog.UnIndent(1);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                    dcLog.LogError(@"AttachMSMQ - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                }
            }
        }

        /// <summary>
        /// Closes the host opened by the last AttachMSMQ. A close failure, including the case where
        /// no host was ever created, is logged and not rethrown, so RunNextStep still goes on to
        /// queue and reattach.
        /// </summary>
        public void DetachMSMQ()
        {
            try
            {
                // close queue
                serviceHost.Close();
            }
            catch (Exception e)
            {
                // Log any issue in this method
                dcLog.LogError(@"DetachMSMQ - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                dcLog.LogError(@" " + e.Source, "WebflowRunProcess");
                dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                dcLog.LogError(@"---------------------------------------------------------------------", "WebflowRunProcess");

                if (bLog)
                {
                    dcLog.UnIndent(1);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                    dcLog.LogError(@"DetachMSMQ - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                }
            }
        }

        /// <summary>
        /// Stores the count AttachMSMQ takes when it opens the host.
        /// </summary>
        public void SetQueueItemCount(int iCount)
        {
            iQueueItemCount = iCount;
        }

        public int GetQueueItemCount()
        {
            return iQueueItemCount;
        }

        /// <summary>
        ///  Non-waiting and non-destructive Message peek.  Returns NULL if the queue is empty
        /// </summary>
        /// <param name="q">Message Queue</param>
        /// <param name="cursor">Cursor to iterate through the queue</param>
        /// <param name="action">Peek action, can be Peek().Current() or Peek().Next()</param>
        /// <returns>Will return the next Message in the Queue.  Returns NULL is the queue is empty</returns>
        protected Message PeekWithoutTimeout(MessageQueue q, Cursor cursor, PeekAction action)
        {
            Message ret = null;
            try
            {
              
                // The timeout is TimeSpan(1), a single 100-nanosecond tick, so an empty position
                // comes back almost at once as a timeout exception instead of blocking.
                ret = q.Peek(new TimeSpan(1), cursor, action);
            }
            catch (MessageQueueException mqe)
            {
                // A timeout is recognised by the word "timeout" in the lower-cased exception
                // message. That case returns null, and any other queue error is rethrown to the
                // caller.
                if (!mqe.Message.ToLower().Contains("timeout"))
                {
                    throw;
                }
            }
            return ret;
        }

        protected int GetMessageCount(string strQueueName)
        {
            int iCount = 0;
            MessageQueue mq = new MessageQueue(strQueueName);

            // Counts by walking a cursor with peeks, so every message stays in the queue. With
            // three messages, the Current peek finds the first (count 1) and two Next peeks find
            // the rest (count 3), after which a third Next times out and returns null.
            Cursor c = mq.CreateCursor();

            Message m = PeekWithoutTimeout(mq, c, PeekAction.Current);

            if (m != null)
            {
                iCount = 1; // msg exists so set to 1

                while ((m = PeekWithoutTimeout(mq, c, PeekAction.Next)) != null)
                {
                    iCount++;
                }
            }
            
            return iCount;
            
        
 
        }
        

        /// <summary>
        /// Sends every step in listStepsToProcess to this run's queue. Index 0 runs its document
        /// query and is queued either as one item per document (ProcessType 0) or as one item for
        /// the whole result (ProcessType 1); NoDocHandler decides what happens when the query finds
        /// nothing. Each later index is queued as a single Step item. Each send commits in its own
        /// transaction, and errors are logged rather than rethrown.
        /// </summary>
        public void QueueBuildNextSet()
        {

            // Set true after each successful send in this call. The "nothing queued" paths for
            // index 0 set bAllMSMQMessagesProcessed to true only while this is still false.
            bool bStepQueued = false;

            // Client for the webflow service
            WebflowService swService = new WebflowService();
             
            try
            {
                // Set this local queue items
                MsmqIntegrationBinding qb = new MsmqIntegrationBinding();
                // Sending binding: security is off and ExactlyOnce is on. ExactlyOnce needs the
                // transactional queue RunWork creates and a transaction around each send, which is
                // why each send below sits in a TransactionScope. Time to live is at its maximum
                // and no retries are made.
                qb.Security.Mode = MsmqIntegrationSecurityMode.None;
                qb.ExactlyOnce = true;
                qb.TimeToLive = TimeSpan.MaxValue;
                qb.ReceiveRetryCount = 0;
                qb.MaxRetryCycles = 0;

                // Set the queue proxy
                var ea = new EndpointAddress("msmq.formatname:DIRECT=OS:" + strMSMQName);
                
                // Channel factory for the run's queue, addressed by its direct format name; the
                // channel it creates sends each item through ProcessScheduledItem.
                var cf = new ChannelFactory<WebflowRunProcess.DataContracts.IRunProcessWebServices>(qb, ea);
                cf.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
               
                var wfc = cf.CreateChannel();

                // Loop step queue based on process option
                for (int iStep = 0; iStep <= listStepsToProcess.Count - 1; iStep++)
                {

                    // Get items
                    ProcessStepObject qso = (ProcessStepObject)listStepsToProcess[iStep];

                    // New Queue Item
                    if (iStep == 0)
                    {
                        // Get Documents
                        DORLERIA.FortisBlue.DataContracts.SimpleDocumentResults[] sdrResults = new DORLERIA.FortisBlue.DataContracts.SimpleDocumentResults[1];
                        // sdrResults[0] receives the query's results and iCount its reported
                        // count. If the query type is neither "Saved Query" nor "Browse Query",
                        // both keep these starting values: null and 0.
                        int iCount = 0;
                        
                        // Build search reults
                            TagReplacementValues tagReplacementValues = new TagReplacementValues();
                            // Tag values used in this step's query prompts and criteria. The
                            // document and user tags are empty because no document is selected
                            // yet, while the other tags carry the time, machine, domain, process
                            // and step names, and a fresh GUID for each call.
                            tagReplacementValues.DocumentTags.Database = "";
                            tagReplacementValues.DocumentTags.DatabaseID = "";
                            tagReplacementValues.DocumentTags.DocumentType = qso.StepScheduled.strDocType;
                            tagReplacementValues.DocumentTags.DocumentTypeID = qso.StepScheduled.strDocTypeID;
                            tagReplacementValues.DocumentTags.DocumentID =  "";
                            tagReplacementValues.DocumentTags.DocumentVersionID = "";

                            tagReplacementValues.UserTags.User = "";
                            tagReplacementValues.UserTags.UserEmail = "" ;
                            tagReplacementValues.UserTags.OOTOUser = "";
                            tagReplacementValues.UserTags.OOTOUserEmail = "";

                            tagReplacementValues.RoleTags.USSettings = new UserSettings[0]; // Empty Role Settings
                            tagReplacementValues.RoleTags.CurrentRoleName = "";

                            tagReplacementValues.OtherTags.DateAndTime = DateTime.Now;
                            tagReplacementValues.OtherTags.ServerName = Environment.MachineName;
                            tagReplacementValues.OtherTags.ServerDomain = Environment.UserDomainName;
                            tagReplacementValues.OtherTags.ProcessName = qso.ProcessName;
                            tagReplacementValues.OtherTags.ProcessDescription = qso.ProcessDescription;
                            tagReplacementValues.OtherTags.StepName = qso.StepScheduled.strName;
                            tagReplacementValues.OtherTags.StepDescription = qso.StepScheduled.strDescription;
                            tagReplacementValues.OtherTags.RoleName = "";
                            tagReplacementValues.OtherTags.RoleDescription = "";
                            tagReplacementValues.OtherTags.GUID = Guid.NewGuid().ToString();

                            if (bLog)
                            {
                                // The indent rises only up to level 3, one level deeper than the
                                // step-reading lines.
                                if (dcLog.GetIndentLevel() < 3) dcLog.Indent(1);
                            }

                            // Inner try: a failure while building or running this step's query
                            // logs "Skipping Step" and moves on to the next index. Later steps are
                            // still queued as Step items, but no document items go out for this
                            // one.
                            try
                            {
                                // The query type is compared exactly, including case.
                                if (qso.StepScheduled.strQueryType == "Saved Query")
                                {
                                    if (bLog)  dcLog.LogError("Running Saved Query", strLogName, strLogPath, false);

                                    DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest fbquerypromptsgetrequest = new DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRequest();
                                    DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond fbquerypromptsgetrespond = new DORLERIA.FortisBlue.DataContracts.QueryPromptsGetRespond();
                                    DORLERIA.FortisBlue.DataContracts.QueryRunByTypeRequest fbquerybytyperequest = new DORLERIA.FortisBlue.DataContracts.QueryRunByTypeRequest();
                                    DORLERIA.FortisBlue.DataContracts.QueryRunByTypeResponse fbquerybytyperespond = new DORLERIA.FortisBlue.DataContracts.QueryRunByTypeResponse();

                                    // Setup the query prompt get info
                                    fbquerypromptsgetrequest.DatabaseId = new Guid(qso.StepUser.StepFortisQuery.DatabaseID);
                                    fbquerypromptsgetrequest.QueryId = new Guid(qso.StepUser.StepFortisQuery.Query);
                                    fbquerypromptsgetrequest.UserInfo = GetUserInfo();

                                    // Pull the list of prompts
                                    fbquerypromptsgetrespond = swService.QueryPromptsGetJSONProxy(fbquerypromptsgetrequest);

                                    // Setup the query by type rquest
                                    fbquerybytyperequest.DatabaseId = new Guid(qso.StepUser.StepFortisQuery.DatabaseID);
                                    fbquerybytyperequest.QueryId = new Guid(qso.StepUser.StepFortisQuery.Query);
                                    // The server's current prompt list is sent back, with results
                                    // filled in from the step's stored prompts.
                                    fbquerybytyperequest.QueryPrompts = fbquerypromptsgetrespond.QueryPrompts;
                                    // Stored prompts are an array of two-element arrays, name
                                    // first and value second. Each stored pair is compared with
                                    // every server prompt by exact equality on PromptString, and
                                    // each match gets the tag-replaced value. For example, stored
                                    // [["Region","X"],["Year","Y"]] against server prompts "Year"
                                    // and "Owner" sets only Year, to ReplaceAllTags("Y", …), while
                                    // Owner keeps what the server sent. A reply with no prompt
                                    // fields skips all matching.
                                    for (int iCounter = 0; iCounter < ((object[])(object)qso.StepUser.StepFortisQuery.QueryPrompts).Length; iCounter++)
                                    {
                                        // Attempt additional on the promts, this may not be needed
                                        if (fbquerybytyperequest.QueryPrompts.PromptFields != null)
                                        {
                                            for (int iCounter2 = 0; iCounter2 < fbquerybytyperequest.QueryPrompts.PromptFields.Length; iCounter2++)
                                            {
                                                if (fbquerybytyperequest.QueryPrompts.PromptFields[iCounter2].PromptString == ((object[])((object[])(object)qso.StepUser.StepFortisQuery.QueryPrompts)[iCounter])[0].ToString())
                                                {
                                                    fbquerybytyperequest.QueryPrompts.PromptFields[iCounter2].PromptResult = swService.ReplaceAllTags(((object[])((object[])(object)qso.StepUser.StepFortisQuery.QueryPrompts)[iCounter])[1].ToString(), tagReplacementValues, true, true, false);
                                                }
                                            }
                                        }
                                    }

                                    fbquerybytyperequest.UserInfo = GetUserInfo();
                                    // Results are requested by the document type ID from the step
                                    // settings, with simple results and the total count.
                                    fbquerybytyperequest.TypeNameOrID = qso.StepScheduled.strDocTypeID;
                                    fbquerybytyperequest.GetSimpleResults = true;
                                    fbquerybytyperequest.StartRow = 0;
                                    fbquerybytyperequest.EndRow = -1;
                                    fbquerybytyperequest.GetCount = true;

                                    // Get the run by type result
                                    fbquerybytyperespond = swService.QueryRunByTypeJSONProxy(fbquerybytyperequest);

                                    // Set the query result to the step object
                                    sdrResults[0] = fbquerybytyperespond.SimpleResults;
                                    // Set the count
                                    iCount = (int)fbquerybytyperespond.Count;
                                }
                                else if (qso.StepScheduled.strQueryType == "Browse Query")
                                {
                                    if (bLog)  dcLog.LogError("Building Browse Query", strLogName, strLogPath, false);

                                    // Build Run Part Query EAB Request
                                    DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest fbquerybytyperequest = new DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeRequest();

                                    // The first start folder supplies the database for the
                                    // request, the query definition and the query type. A step
                                    // with no start folders throws here and is skipped.
                                    fbquerybytyperequest.DatabaseId = new Guid(qso.StepUser.StepBrowseQuery.StartFolders[0].DatabaseID);
                                    // No constructor runs for this object, so its fields start at
                                    // their defaults, and Locations and QueryTypes are filled in
                                    // explicitly below.
                                    fbquerybytyperequest.QueryDef = (DORLERIA.FortisBlue.DataContracts.FederatedQuery)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DORLERIA.FortisBlue.DataContracts.FederatedQuery)); // 013's FederatedQuery has only the constructor from the server type
                                    fbquerybytyperequest.QueryDef.DatabaseId = new Guid(qso.StepUser.StepBrowseQuery.StartFolders[0].DatabaseID);
                                    fbquerybytyperequest.TypeNameOrID = qso.StepUser.StepBrowseQuery.DocTypeID;
                                    fbquerybytyperequest.GetSimpleResults = true;
                                    fbquerybytyperequest.StartRow = 0;
                                    fbquerybytyperequest.EndRow = -1;
                                    fbquerybytyperequest.GetCount = true;

                                    // Setup Locations
                                    fbquerybytyperequest.QueryDef.Locations = new DORLERIA.FortisBlue.DataContracts.Location[qso.StepUser.StepBrowseQuery.StartFolders.Length];
                                    // One location is added per start folder, each with its own
                                    // folder and database ID. Every ID string must parse as a
                                    // GUID, or the step is skipped.
                                    for (int ispc = 0; ispc < qso.StepUser.StepBrowseQuery.StartFolders.Length; ispc++)
                                    {
                                        fbquerybytyperequest.QueryDef.Locations[ispc] = new DORLERIA.FortisBlue.DataContracts.Location();
                                        fbquerybytyperequest.QueryDef.Locations[ispc].ContainerID = new Guid(qso.StepUser.StepBrowseQuery.StartFolders[ispc].FolderID);
                                        fbquerybytyperequest.QueryDef.Locations[ispc].DatabaseID = new Guid(qso.StepUser.StepBrowseQuery.StartFolders[ispc].DatabaseID);
                                    }

                                    // Setup Query Types
                                    fbquerybytyperequest.QueryDef.QueryTypes = new DORLERIA.FortisBlue.DataContracts.QueryType[1];
                                    fbquerybytyperequest.QueryDef.QueryTypes[0] = new DORLERIA.FortisBlue.DataContracts.QueryType();
                                    fbquerybytyperequest.QueryDef.QueryTypes[0].TypeID = new Guid(qso.StepUser.StepBrowseQuery.DocTypeID);
                                    fbquerybytyperequest.QueryDef.QueryTypes[0].DatabaseID = new Guid(qso.StepUser.StepBrowseQuery.StartFolders[0].DatabaseID);
                                    // Sub-folder search is on only when the setting reads "true"
                                    // in any case; any other text turns it off.
                                    fbquerybytyperequest.QueryDef.QueryTypes[0].SearchSubFolders = qso.StepUser.StepBrowseQuery.SubFolders.ToLower() == "true";
                                    // The search folder is only the first start folder, while
                                    // Locations lists all of them.
                                    fbquerybytyperequest.QueryDef.QueryTypes[0].SearchFolderID = new Guid(qso.StepUser.StepBrowseQuery.StartFolders[0].FolderID);
                                    fbquerybytyperequest.QueryDef.QueryTypes[0].SelectFields = null as DORLERIA.FortisBlue.DataContracts.SelectField[];

                                    //Setup criteria
                                    fbquerybytyperequest.QueryDef.QueryTypes[0].CriteriaFields = new DORLERIA.FortisBlue.DataContracts.CriteriaField[qso.StepUser.StepBrowseQuery.StepBrowseQueryFieldRules.Length];
                                    // One criteria field per stored rule, in stored order. The
                                    // operator and continuation are stored as integer text and
                                    // cast straight to the enums, so "3" becomes the member with
                                    // value 3; non-numeric text throws and the step is skipped.
                                    // The criteria value goes through tag replacement first.
                                    for (int iarc = 0; iarc < qso.StepUser.StepBrowseQuery.StepBrowseQueryFieldRules.Length; iarc++)
                                    {
                                        fbquerybytyperequest.QueryDef.QueryTypes[0].CriteriaFields[iarc] = new DORLERIA.FortisBlue.DataContracts.CriteriaField();

                                        string strOperator = qso.StepUser.StepBrowseQuery.StepBrowseQueryFieldRules[iarc].QOperator;
                                        string strContinue = qso.StepUser.StepBrowseQuery.StepBrowseQueryFieldRules[iarc].QContinue;
                                        Guid guidField = new Guid(qso.StepUser.StepBrowseQuery.StepBrowseQueryFieldRules[iarc].QFieldID);

                                        fbquerybytyperequest.QueryDef.QueryTypes[0].CriteriaFields[iarc].SearchOperator = (DORLERIA.FortisBlue.DataContracts.SearchOperators)Convert.ToInt32(strOperator);
                                        fbquerybytyperequest.QueryDef.QueryTypes[0].CriteriaFields[iarc].ContinuationOperator = (DORLERIA.FortisBlue.DataContracts.ContinuationOperators)Convert.ToInt32(strContinue);
                                        fbquerybytyperequest.QueryDef.QueryTypes[0].CriteriaFields[iarc].FieldID = guidField;
                                        fbquerybytyperequest.QueryDef.QueryTypes[0].CriteriaFields[iarc].Criteria = swService.ReplaceAllTags(qso.StepUser.StepBrowseQuery.StepBrowseQueryFieldRules[iarc].QValue, tagReplacementValues, true, true, false);
                                    }

                                    fbquerybytyperequest.UserInfo = GetUserInfo();

                                    // Get the run by type result
                                    DORLERIA.FortisBlue.DataContracts.FederatedQueryRunByTypeResponse fbquerybytyperespond = swService.FederatedQueryRunAdHocByTypeJSONProxy(fbquerybytyperequest);

                                    // Set the query result and the count
                                    sdrResults[0] = fbquerybytyperespond.SimpleResults;
                                    // Results and count come from the ad hoc federated query call,
                                    // in the same shape as the saved-query branch, so the queuing
                                    // code below treats both branches alike.
                                    iCount = (int)fbquerybytyperespond.Count;
                                }
                                
                            }
                            catch (Exception e)
                            {
                                dcLog.LogError(@"********************************************************************", @"WebflowRunProcess");
                                dcLog.LogError(@" Main Nested Query - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                                dcLog.LogError(@" " + e.Source, "WebflowRunProcess");
                                dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                                // The general log records which step was skipped, numbered from 1
                                // by its position in the list.
                                dcLog.LogError(@"     Skipping Step #" + (iStep + 1) + @": " + qso.StepScheduled.strName, @"WebflowRunProcess");
                                dcLog.LogError(@"*    Process Name: " + qso.ProcessName, @"WebflowRunProcess");
                                dcLog.LogError(@"*    Queue Name: " + strMSMQName, @"WebflowRunProcess");
                                dcLog.LogError(@"********************************************************************", @"WebflowRunProcess");
                                if (bLog)
                                {
                                    dcLog.UnIndent(1);
                                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                                    dcLog.LogError(@" Main Nested Query - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                                    dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                                    dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                                    dcLog.LogError(@"     Skipping Step #" + (iStep + 1) + @": " + qso.StepScheduled.strName, strLogName, strLogPath, false);
                                    dcLog.LogError(@"*    Process Name: " + qso.ProcessName, strLogName, strLogPath, false);
                                    dcLog.LogError(@"*    Queue Name: " + strMSMQName, strLogName, strLogPath, false);
                                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                                }
                                // Moves on to the next list index. Nothing is queued for this
                                // step, and bAllMSMQMessagesProcessed is left as it was.
                                continue;
                            }


                            // The logged number is the query's reported count, which the queuing
                            // below uses as the total.
                            if (bLog) dcLog.LogError("Query returned: " + (iCount).ToString() + " documents", strLogName, strLogPath, false);

                            // Determine the retry amount
                            switch (qso.RetryCount)
                            {
                                // The stored retry setting becomes the retry count carried by each
                                // item: 0→0, 1→1, 2→5, 3→10. Any other value passes through
                                // unchanged. Because the step object itself is changed, mapping it
                                // again leaves 5 and 10 as they are, since neither matches a case.
                                case 0:
                                    qso.RetryCount = 0;
                                    break;
                                case 1:
                                    qso.RetryCount = 1;
                                    break;
                                case 2:
                                    qso.RetryCount = 5;
                                    break;
                                case 3:
                                    qso.RetryCount = 10;
                                    break;
                            }

                            // Queue based on type
                            switch (qso.ProcessType)
                            {
                                // Add each docuement from the query as a queue item
                                case 0:

                                    if (bLog) dcLog.LogError(@"Adding each document to the queue", strLogName, strLogPath, false);

                                    // Add each document as a new queue item
                                    if (iCount > 0)
                                    {
                                        // Loops over the returned documents, while TotalItemCount
                                        // is the query's count. With three documents and a count
                                        // of 3, the items are numbered 1, 2 and 3 of 3, and a
                                        // skipped document leaves a gap in that numbering.
                                        for (int iSimDoc = 0; iSimDoc <= sdrResults[0].Documents.Length - 1; iSimDoc++)
                                        {
                                            DORLERIA.FortisBlue.DataContracts.SimpleDocument sdDocument = sdrResults[0].Documents[iSimDoc];

                                            // Only documents with an empty CheckedOutBy are
                                            // queued; a checked-out document is logged as skipped
                                            // and gets no item.
                                            if (sdDocument.CheckedOutBy.Length == 0)
                                            {

                                                // Set the bit so there is at least 1 message
                                                SetAllMSMQMessagesProcessed(false);

                                                // Per-document item: one document's database, type
                                                // and IDs, with its name and page count as
                                                // one-element arrays and DocumentCount 1. The
                                                // database name comes from the cached lookup and is
                                                // "" when the database is unknown.
                                                WebflowRunProcess.DataContracts.WebflowRunProcessItem LocalQueueObject = new WebflowRunProcess.DataContracts.WebflowRunProcessItem()
                                                {
                                                    MSMQName = strMSMQName,

                                                    TotalItemCount = iCount,
                                                    ItemNumber = iSimDoc + 1,
                                                    RetryCount = qso.RetryCount,

                                                    SaveProcessLogs = bLog,
                                                    LogName = strLogName,
                                                    LogPath = strLogPath,

                                                    ItemType = DataContracts.enumItemType.Document,

                                                    DatabaseName = GetDatabaseName(sdDocument.DatabaseID, swService),

                                                    DocTypeName = sdrResults[0].TypeName,

                                                    DatabaseID = sdDocument.DatabaseID.ToString(),
                                                    DocTypeID = sdrResults[0].TypeID.ToString(),
                                                    ID = sdDocument.ID.ToString(),
                                                    DocumentID = sdDocument.DocumentID.ToString(),

                                                    DocumentName = new string[1] { sdDocument.Name },
                                                    PageCount = new int[1] { sdDocument.PageCount },

                                                    DocumentCount = 1,

                                                    StepToProcess = qso.StepUser,

                                                    ProcessName = qso.ProcessName,
                                                    ProcessDescription = qso.ProcessDescription
                                                };

                                                var msgToSend = new MsmqMessage<DataContracts.WebflowRunProcessItem>(LocalQueueObject);

                                                // The send joins an ambient transaction if one
                                                // exists or starts its own. Complete marks it to
                                                // commit when the using block ends, and bStepQueued
                                                // is set only if the send did not throw.
                                                using (var scope = new TransactionScope(TransactionScopeOption.Required))
                                                {
                                                    wfc.ProcessScheduledItem(msgToSend);
                                                    scope.Complete();
                                                    bStepQueued = true;
                                                }

                                                if (bLog)
                                                {
                                                    dcLog.Indent(1);
                                                    dcLog.LogError(@"Document with ID: " + sdDocument.ID.ToString() + " queued", strLogName, strLogPath, false);
                                                    dcLog.UnIndent(1);
                                                }

                                            }
                                            else
                                            {
                                                if (bLog)
                                                {
                                                    dcLog.Indent(1);
                                                    dcLog.LogError(@"SKIPPING: Document with ID: " + sdDocument.ID.ToString() + ". Checkout Out By: " + sdDocument.CheckedOutBy, strLogName, strLogPath, false);
                                                    dcLog.UnIndent(1);
                                                }
                                            }
                                        }

                                        // Turn off Kill Process Flag Setting
                                        if (bStepQueued == false)
                                        {
                                            // Every document was checked out, so nothing went out
                                            // for this step and the poll loop is allowed to end.
                                            // Later indexes in the same call set the flag false
                                            // again when they queue their Step items.
                                            SetAllMSMQMessagesProcessed(true);
                                        }

                                    }
                                    else
                                    {
                                        // Process based on No doc handler

                                        switch (qso.NoDocHandler)
                                        {
                                            // Do nothing, turn off "kill" flag and reset
                                            case 0:
                                                // NoDocHandler 0 queues nothing and sets the flag
                                                // true, so the loop can end unless later steps queue
                                                // items. Values other than 0 and 1 match no case:
                                                // nothing is queued and the flag is left unchanged.
                                                if (!bStepQueued) SetAllMSMQMessagesProcessed(true);
                                                if (bLog) dcLog.LogError("No documents to queue: Configured to \"Do Nothing\"", strLogName, strLogPath, false);
                                                break;

                                            // Run Anyway, queue current item
                                            case 1:

                                                // Set message process variable to false
                                                SetAllMSMQMessagesProcessed(false);

                                                // NoDocHandler 1 queues one DocumentAlways item with
                                                // empty document fields and DocumentCount 0, taking
                                                // the type from the query results.
                                                if (bLog) dcLog.LogError("No documents to queue: Configured to \"Run Anyway\"", strLogName, strLogPath, false);

                                                // TotalItemCount and ItemNumber are both 1 for this
                                                // single placeholder item.
                                                WebflowRunProcess.DataContracts.WebflowRunProcessItem LocalQueueObjectZero = new WebflowRunProcess.DataContracts.WebflowRunProcessItem()
                                                {
                                                    MSMQName = strMSMQName,

                                                    TotalItemCount = 1,
                                                    ItemNumber = 1,
                                                    RetryCount = qso.RetryCount,

                                                    SaveProcessLogs = bLog,
                                                    LogName = strLogName,
                                                    LogPath = strLogPath,

                                                    ItemType = DataContracts.enumItemType.DocumentAlways,

                                                    DatabaseName = "",

                                                    DocTypeName = sdrResults[0].TypeName,

                                                    DatabaseID = "",
                                                    DocTypeID = sdrResults[0].TypeID.ToString(),
                                                    ID = "",
                                                    DocumentID = "",

                                                    DocumentCount = 0,

                                                    StepToProcess = qso.StepUser,

                                                    ProcessName = qso.ProcessName,
                                                    ProcessDescription = qso.ProcessDescription
                                                };

                                                var msgToSendZero = new MsmqMessage<DataContracts.WebflowRunProcessItem>(LocalQueueObjectZero);

                                                using (var scope = new TransactionScope(TransactionScopeOption.Required))
                                                {
                                                    wfc.ProcessScheduledItem(msgToSendZero);
                                                    scope.Complete();
                                                    bStepQueued = true;
                                                }

                                                if (bLog)
                                                {
                                                    dcLog.Indent(1);
                                                    dcLog.LogError(@"""Run Anyway"" document item queued", strLogName, strLogPath, false);
                                                    dcLog.UnIndent(1);
                                                }
                                                break;
                                        }

                                    }

                                    break;

                                // Add the query as one queue item
                                case 1:

                                    if (bLog) dcLog.LogError("Adding the query to the queue as one item", strLogName, strLogPath, false);

                                    // ProcessType 1: the whole result set becomes one Query item,
                                    // sent only when the query reported at least one document.
                                    if (iCount > 0)
                                    {

                                        // Set the bit so there is at least 1 message
                                        SetAllMSMQMessagesProcessed(false);

                                        // The ID fields start as "" so the loop below can append
                                        // to them.
                                        WebflowRunProcess.DataContracts.WebflowRunProcessItem LocalQueueObject = new WebflowRunProcess.DataContracts.WebflowRunProcessItem()
                                        {
                                            MSMQName = strMSMQName,

                                            TotalItemCount = 1,
                                            ItemNumber = 1,
                                            RetryCount = qso.RetryCount,

                                            SaveProcessLogs = bLog,
                                            LogName = strLogName,
                                            LogPath = strLogPath,

                                            ItemType = DataContracts.enumItemType.Query,

                                            DatabaseName = "",

                                            DocTypeName = sdrResults[0].TypeName,

                                            DatabaseID = "",
                                            DocTypeID = sdrResults[0].TypeID.ToString(),
                                            ID = "",
                                            DocumentID = ""
                                        };

                                        // Names and page counts are collected in the same order as
                                        // the ID lists, so position n in every list refers to the
                                        // same document.
                                        List<string> input = new List<string>();
                                        List<int> input2 = new List<int>();
                                        // Loop all items
                                        for (int i = 0; i < sdrResults[0].Documents.Length; i++)
                                        {
                                            //  Limit size to 1000
                                            if (i == 1000) break;

                                            // A comma goes after every document except the last
                                            // one in the result array, so three documents with IDs
                                            // a, b and c give "a,b,c". At most 1000 documents are
                                            // copied into the item.
                                            string strAppendComma = (i + 1) >= sdrResults[0].Documents.Length ? "" : ",";

                                            DORLERIA.FortisBlue.DataContracts.SimpleDocument singleSD = sdrResults[0].Documents[i];

                                            // DatabaseID, ID and DocumentID end up as parallel
                                            // comma-separated lists.
                                            LocalQueueObject.DatabaseID += singleSD.DatabaseID.ToString() + strAppendComma;
                                            LocalQueueObject.ID += singleSD.ID.ToString() + strAppendComma;
                                            LocalQueueObject.DocumentID += singleSD.DocumentID.ToString() + strAppendComma;

                                            input.Add(singleSD.Name);
                                            input2.Add(singleSD.PageCount);
                                        }

                                        LocalQueueObject.DocumentName = input.ToArray();
                                        LocalQueueObject.PageCount = input2.ToArray();

                                        // DocumentCount is the query's full count, not the number
                                        // copied, so it can be larger than the 1000 entries in the
                                        // lists.
                                        LocalQueueObject.DocumentCount = iCount;

                                        LocalQueueObject.StepToProcess = qso.StepUser;

                                        LocalQueueObject.ProcessName = qso.ProcessName;
                                        LocalQueueObject.ProcessDescription = qso.ProcessDescription;

                                        var msgToSend = new MsmqMessage<DataContracts.WebflowRunProcessItem>(LocalQueueObject);

                                        using (var scope = new TransactionScope(TransactionScopeOption.Required))
                                        {
                                            wfc.ProcessScheduledItem(msgToSend);
                                            scope.Complete();
                                            bStepQueued = true;
                                        }

                                        if (bLog)
                                        {
                                            dcLog.Indent(1);
                                            dcLog.LogError(@"Query item queued", strLogName, strLogPath, false);
                                            dcLog.UnIndent(1);
                                        }

                                    }
                                    else
                                    {
                                        // Process based on No doc handler

                                        switch (qso.NoDocHandler)
                                        {
                                            // Do nothing, turn off "kill" flag and reset
                                            case 0:
                                                // Same as the per-document case: NoDocHandler 0
                                                // queues nothing and sets the flag true only while
                                                // nothing has been sent in this call.
                                                if (!bStepQueued)    SetAllMSMQMessagesProcessed(true);
                                                if (bLog) dcLog.LogError("No documents in query to queue: Configured to \"Do Nothing\"", strLogName, strLogPath, false);
                                                break;

                                            // Run Anyway, queue current item
                                            case 1:
                                                // Set message process variable to false
                                                SetAllMSMQMessagesProcessed(false);

                                                // Query-level placeholder: a QueryAlways item with
                                                // no documents and DocumentCount 0, sent so the step
                                                // runs even on an empty result.
                                                WebflowRunProcess.DataContracts.WebflowRunProcessItem LocalQueueObjectOne = new WebflowRunProcess.DataContracts.WebflowRunProcessItem()
                                                {
                                                    MSMQName = strMSMQName,

                                                    TotalItemCount = 1,
                                                    ItemNumber = 1,
                                                    RetryCount = qso.RetryCount,

                                                    SaveProcessLogs = bLog,
                                                    LogName = strLogName,
                                                    LogPath = strLogPath,

                                                    ItemType = DataContracts.enumItemType.QueryAlways,

                                                    DatabaseName = "",

                                                    DocTypeName = sdrResults[0].TypeName,

                                                    DatabaseID = "",
                                                    DocTypeID = sdrResults[0].TypeID.ToString(),
                                                    ID = "",
                                                    DocumentID = "",

                                                    DocumentCount = 0,

                                                    StepToProcess = qso.StepUser,

                                                    ProcessName = qso.ProcessName,
                                                    ProcessDescription = qso.ProcessDescription
                                                };

                                                var msgToSendOne = new MsmqMessage<DataContracts.WebflowRunProcessItem>(LocalQueueObjectOne);

                                                using (var scope = new TransactionScope(TransactionScopeOption.Required))
                                                {
                                                    wfc.ProcessScheduledItem(msgToSendOne);
                                                    scope.Complete();
                                                    bStepQueued = true;
                                                }

                                                if (bLog)
                                                {
                                                    dcLog.Indent(1);
                                                    dcLog.LogError(@"""Run Anyway"" query item queued", strLogName, strLogPath, false);
                                                    dcLog.UnIndent(1);
                                                }

                                                break;
                                        }

                                    }


                                    break;
                            }

                    }
                    else
                    {
                        // Reset message process variable to false
                        SetAllMSMQMessagesProcessed(false);


                        // Only certain steps get wait as 1 item
                        WebflowRunProcess.DataContracts.WebflowRunProcessItem LocalQueueObject = new WebflowRunProcess.DataContracts.WebflowRunProcessItem()
                        {
                            ProcessStepObject = qso,

                            MSMQName = strMSMQName,

                            SaveProcessLogs = bLog,
                            LogName = strLogName,
                            LogPath = strLogPath,

                            ItemType = DataContracts.enumItemType.Step
                        };

                        // A Step item carries the whole ProcessStepObject instead of documents,
                        // and no query is run for it here.
                        var msgToSend = new MsmqMessage<DataContracts.WebflowRunProcessItem>(LocalQueueObject);

                        using (var scope = new TransactionScope(TransactionScopeOption.Required))
                        {
                            wfc.ProcessScheduledItem(msgToSend);
                            scope.Complete();
                            bStepQueued = true;
                        }

                        if (bLog)
                        {
                            dcLog.Indent(1);
                            dcLog.LogError(@"Step: " + qso.StepScheduled.strName + " queued", strLogName, strLogPath, false);
                            dcLog.UnIndent(1);
                        }


                    }

                }

            }
            catch (Exception e)
            {
                // Log any issue in this method
                dcLog.LogError(@"QueueBuildNextSet - RunProcess.cs - Error Caught:" + e.Message, @"WebflowRunProcess");
                // An error that reaches this catch, such as a failed channel creation or a send
                // outside the inner query try, ends the loop over steps. Steps after it are not
                // queued, and the error is not rethrown.
                dcLog.LogError(@" " + e.Source, "WebflowRunProcess");
                dcLog.LogError(@" " + e.StackTrace, @"WebflowRunProcess");
                dcLog.LogError(@"---------------------------------------------------------------------", "WebflowRunProcess");

                if (bLog)
                {
                    dcLog.UnIndent(1);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                    dcLog.LogError(@"QueueBuildNextSet - RunProcess.cs - Error Caught:" + e.Message, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.Source, strLogName, strLogPath, false);
                    dcLog.LogError(@" " + e.StackTrace, strLogName, strLogPath, false);
                    dcLog.LogError(@"********************************************************************", strLogName, strLogPath, false);
                }
            }

        }
        
        #endregion


        // Convert UserInfo from FB admin object to FB doc object
        private DORLERIA.FortisBlue.DataContracts.UserInfo FBConvertUserInfo(DORLERIA.FortisBlue.DataContracts.UserInfo ui)
        {
            // Builds a new UserInfo of the same type with six fields copied: token, IP address,
            // password, product ID, session ID and user name. The result is a separate object, so
            // later changes to it leave the source object untouched. A null input throws on the
            // first read.
            DORLERIA.FortisBlue.DataContracts.UserInfo uiReturn = new DORLERIA.FortisBlue.DataContracts.UserInfo();

            uiReturn.AuthenticationToken = ui.AuthenticationToken;
            uiReturn.IPAddress = ui.IPAddress;
            uiReturn.Password = ui.Password;
            uiReturn.ProductID = ui.ProductID;
            uiReturn.SessionID = ui.SessionID;
            uiReturn.UserName = ui.UserName;

            return uiReturn;
        }

    }

    
    
}

/*
 * Runs server jobs from the command line with no visible window. Main starts a minimised form, and
 * the form's Load handler does all the work and then exits. Load builds one document-service
 * client and one administration-service client and reads the process user's name and decrypted
 * password from configuration. It then walks the arguments in order, and each job switch at once
 * makes one service call with a fresh UserInfo built from those credentials. A database switch
 * only records a GUID that a later process-rule switch uses, so it must come first; both clients
 * are closed and the application exits whatever happens.
 */
using System;
using System.Windows.Forms;
using FortisBlue.TaskUtility.WCFAdminService;
using FortisBlue.TaskUtility.WCFService;
using DORLERIA.Fortis;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.DataContracts;


namespace FortisBlue.TaskUtility
{
    /// <summary>
    /// Program only starts the message loop; everything else happens in formMain's Load handler.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // Run returns once the Load handler calls Application.Exit, which happens after
                // every job named on the command line has been tried or one has thrown.
                Application.Run(new formMain());
            }
            catch (ObjectDisposedException)
            {
                // Mono shows a minimised form through its handle after Load, and Load's
                // Application.Exit has already disposed it: the jobs have run by then.
            }
        }
    }

    public partial class formMain : Form
    {
        /// <summary>
        /// Each ID field holds the GUID parsed for its switch, or Guid.Empty when the text did not
        /// pass StringUtils.IsGuid; the job methods are still called with Guid.Empty in that case
        /// rather than skipped.
        /// </summary>
        private Guid taskID = System.Guid.Empty;
        private Guid processID = System.Guid.Empty;
        private Guid fullTextID = System.Guid.Empty;
        private Guid processRuleID = System.Guid.Empty;
        private Guid databaseID = System.Guid.Empty;
        /// <summary>
        /// Both clients are created at the start of Load, shared by every job method and closed in
        /// Load's finally block, so the job methods must only run inside Load.
        /// </summary>
        private WCFService.DocumentServiceClient svc;
        private WCFAdminService.AdministrationServiceClient adminSvc;
        /// <summary>
        /// Filled in Load before any job runs; every job method copies these two values into its
        /// own new UserInfo.
        /// </summary>
        private string userPassword = "";
        private string userName = "";

        public formMain()
        {
            InitializeComponent();
        }

        private void formMain_Load(object sender, EventArgs e)
        {
            try
            {
                // GetCommandLineArgs puts the executable path first; it matches no case and is
                // ignored like any other unknown argument.
                string[] args = Environment.GetCommandLineArgs();
                string sArg = "";

                // The string passed to each client constructor names an endpoint configuration in
                // the application's config file.
                svc = new WCFService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
                adminSvc = new WCFAdminService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");

                userName = ConfigurationManager.Item("processUserName");
                // Only the decrypted password is kept in the field and copied into each request.
                userPassword = EncryptionHelper.Decrypt(ConfigurationManager.Item("processUserPassword"));

                // Job switches run as soon as they are read, in argument order, so "/TASKID a
                // /PROCESSID b" runs the import before the process; an exception from any job
                // leaves the loop, and later switches are not run.
                for (int i = 0; i < args.Length; i++)
                {
                    // ToUpper makes the switches case-insensitive, so "/taskid" matches "/TASKID".
                    switch (args[i].ToUpper())
                    {
                        case "/DATABASEID":
                            // The value is the following argument, and ++i also stops the loop
                            // from reading that value as a switch.
                            sArg = args[++i];
                            databaseID = StringUtils.IsGuid(sArg) ? new Guid(sArg) : Guid.Empty;
                            break;

                        case "/TASKID":
                            sArg = args[++i];
                            taskID = StringUtils.IsGuid(sArg) ? new Guid(sArg) : Guid.Empty;
                            runImportTask(taskID);
                            break;

                        case "/PROCESSID":
                            sArg = args[++i];
                            processID = StringUtils.IsGuid(sArg) ? new Guid(sArg) : Guid.Empty;
                            runProcess(processID);
                            break;

                        case "/FULLTEXTID":
                            sArg = args[++i];
                            fullTextID = StringUtils.IsGuid(sArg) ? new Guid(sArg) : Guid.Empty;
                            runFullTextIndex(fullTextID);
                            break;

                        case "/PROCESSRULEID":
                            sArg = args[++i];
                            processRuleID = StringUtils.IsGuid(sArg) ? new Guid(sArg) : Guid.Empty;
                            // databaseID is whatever an earlier /DATABASEID set, or Guid.Empty if
                            // none came before this switch.
                            runProcessRule(databaseID, processRuleID);
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                // Logging is the only report of a failure; the finally block still closes the
                // clients and exits.
                LogManager.LogError(err);
            }
            finally
            {
                if (svc != null)
                {
                    // A failing Close is swallowed so that the other client is still closed and
                    // Application.Exit still runs.
                    try { svc.Close(); }
                    catch (Exception) { }
                }
                if (adminSvc != null)
                {
                    try { adminSvc.Close(); }
                    catch (Exception) { }
                }
                // Ends the message loop that Application.Run started in Main.
                Application.Exit();
            }
        }

        /// <summary>
        /// Sends one rule-run request for the given database; neither GUID is checked for
        /// Guid.Empty here.
        /// </summary>
        private void runProcessRule(Guid databaseID, Guid processRuleID)
        {
            UserInfo userInfo = new UserInfo();
            userInfo.UserName = this.userName;
            userInfo.Password = this.userPassword;
            // Every request this form builds carries the same fixed ProductID.
            userInfo.ProductID = "Service Client";

            ProcessRuleRunRequest prrr = new ProcessRuleRunRequest
            {
                UserInfo = userInfo,
                DatabaseID = databaseID,
                ProcessRuleID = processRuleID
            };
            svc.ProcessRuleRun(prrr);
        }

        /// <summary>
        /// Only TaskID is set on the BatchImportInfo, so the service gets no other import settings
        /// from this method.
        /// </summary>
        private void runImportTask(Guid taskID)
        {
            UserInfo userInfo = new UserInfo();
            userInfo.UserName = this.userName;
            userInfo.Password = this.userPassword;
            userInfo.ProductID = "Service Client";

            BatchImportTaskRunRequest bitrr = new BatchImportTaskRunRequest();
            bitrr.UserInfo = userInfo;
            bitrr.BatchImportInfo = new BatchImportInfo();
            bitrr.BatchImportInfo.TaskID = taskID;

            svc.BatchImportTaskRun(bitrr);
        }

        /// <summary>
        /// The AdministrationService call gets a UserInfo of its own with the same credentials.
        /// </summary>
        private void runFullTextIndex(Guid fullTextID)
        {
            UserInfo userInfo = new UserInfo();
            userInfo.UserName = this.userName;
            userInfo.Password = this.userPassword;
            userInfo.ProductID = "Service Client";

            FTReIndexTaskRunRequest ftritr = new FTReIndexTaskRunRequest();
            ftritr.UserInfo = userInfo;
            ftritr.IndexTaskID = fullTextID;

            adminSvc.FullTextReIndex(ftritr);
        }

        /// <summary>
        /// Runs the process with the given ID wherever it is found and active: first in the
        /// database reported by the inbox list, then in each database from the database list.
        /// </summary>
        private void runProcess(Guid processID)
        {
            UserInfo userInfo = new UserInfo();
            userInfo.UserName = this.userName;
            userInfo.Password = this.userPassword;
            userInfo.ProductID = "Service Client";

            // First, find which database contains the processId
            // Get the databases
            DatabaseGetListRequest dbGetListRequest = new DatabaseGetListRequest();
            dbGetListRequest.UserInfo = userInfo;
            DatabaseGetListRespond dbGetListResponse = svc.DatabaseGetList(dbGetListRequest);

            // From here on, requests carry the UserInfo that the database-list reply returned
            // instead of the one built above.
            userInfo = dbGetListResponse.UserInfo;

            // Get root inboxes
            InboxesGetListRequest rootInboxesGetListRequest = new InboxesGetListRequest();
            rootInboxesGetListRequest.UserInfo = userInfo;
            InboxesGetListResponse rootInboxesGetListResponse = svc.InboxGetList(rootInboxesGetListRequest);
            // The DatabaseId of the inbox-list reply is the first database searched for the
            // process.
            System.Guid rootInboxid = rootInboxesGetListResponse.DatabaseId;

            // Get processes for the root inbox database
            ProcessGetListRequest processGetListRequest = new ProcessGetListRequest();
            processGetListRequest.UserInfo = userInfo;
            processGetListRequest.DatabaseId = rootInboxid;
            ProcessGetListResponse processGetListResponse = svc.ProcessGetList(processGetListRequest);

            foreach (Process p in processGetListResponse.Processes)
            {
                if (p.ID == processID)
                {
                    // A process whose ID matches but which is not active is skipped without any
                    // error.
                    if (p.ActiveProcess == true)
                    {
                        // Each run request names exactly one process and the database it was found
                        // in.
                        ProcessRunRequest procRunRequest = new ProcessRunRequest
                        {
                            UserInfo = userInfo,
                            DatabaseID = rootInboxid,
                            ProcessIDs = new System.Guid[] { p.ID }
                        };

                        svc.ProcessRun(procRunRequest);
                    }
                }
            }

            // Loop through databases
            for (int i = 0; i < dbGetListResponse.Databases.Length; i++)
            {
                // Get processes for this database
                ProcessGetListRequest dbProcessGetListRequest = new ProcessGetListRequest();
                dbProcessGetListRequest.UserInfo = userInfo;
                // Each pass asks for the process list of one database from the earlier list,
                // reusing the same returned UserInfo.
                dbProcessGetListRequest.DatabaseId = dbGetListResponse.Databases[i].ID;
                ProcessGetListResponse dbProcessGetListResponse = svc.ProcessGetList(dbProcessGetListRequest);

                foreach (Process p in dbProcessGetListResponse.Processes)
                {
                    if (p.ID == processID)
                    {
                        if (p.ActiveProcess == true)
                        {
                            ProcessRunRequest procRunRequest = new ProcessRunRequest
                            {
                                UserInfo = userInfo,
                                DatabaseID = dbGetListResponse.Databases[i].ID,
                                ProcessIDs = new System.Guid[] { p.ID }
                            };
                            svc.ProcessRun(procRunRequest);
                        }
                    }
                }
            }
        }
    }
}

/*
 * Runs as a Windows service that cleans up old temporary files and triggers daily maintenance
 * calls on remote document, administration and workflow services. OnStart opens the three WCF
 * client channels, reads the schedule hours and service credentials from configuration, and starts
 * two timers. The first timer fires every configured number of minutes and runs four file-system
 * cleanups in sequence, guarded by a one-slot semaphore. The second fires every minute and starts
 * each daily task at most once per calendar day, during that task's configured hour. The daily
 * tasks share per-task running flags and last-run dates, and all authenticate as the configured
 * service user.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.DirectoryServices;
using System.ServiceProcess;
using DORLERIA.Fortis;
using DORLERIA.FortisBlue.Util;
using System.ComponentModel;
using System.Timers;
using System.Configuration;
using log4net.Util;
using System.ServiceModel;
using DORLERIA.FortisBlue.ServiceModel;
using WebflowServiceProxy;
// The client proxies' data contracts are 013's (same wire namespace).
using WCFService = DORLERIA.FortisBlue.DataContracts;
using WCFAdminService = DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.Services.Maintenance
{
    /// <summary>
    /// The main Privirex Maintenance Service class extends ServiceBase 
    /// and fires off scheduled tasks.
    /// </summary>
    public class PrivirexMaintenance : ServiceBase
    {
        /// <summary>
        /// Container released by Dispose; it is created empty by InitializeComponent.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Drives the file-system cleanups; its interval is set in OnStart from the "interval"
        /// setting, given in minutes.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// Ticks once a minute and decides which daily remote task, if any, is due.
        /// </summary>
        private System.Timers.Timer timer3 = new System.Timers.Timer();
        /// <summary>
        /// Each last-run date holds midnight of the day its task last ran. A new DateTime() equals
        /// DateTime.MinValue, so it never matches today and the task is eligible on its first day.
        /// </summary>
        private DateTime lastReindexServiceResetDate = new DateTime();
        private DateTime lastRefreshUsersAndGroupsDate = new DateTime();
        private DateTime lastpurgeMarkedAsDeletedFilesDate = new DateTime();
        private DateTime lastArchiveAuditRecordsDate = DateTime.MinValue;
        private DateTime dtLastWorkflowRunHistoryRetentionDate = DateTime.MinValue;
        /// <summary>
        /// Service account credentials, filled in OnStart and copied into every remote request. If
        /// reading them fails, both stay empty.
        /// </summary>
        private string userPassword = "";
        private string userName = "";
        /// <summary>
        /// Compared to "true" ignoring case; any other value leaves the table reindex and pool
        /// recycle out of the daily reset.
        /// </summary>
        private string reCycleAppPool = "false";
        /// <summary>
        /// Starts with no free slot (initial count 0, maximum 1). OnStart releases the single slot,
        /// so no cleanup tick can proceed before start-up has finished. Later ticks take the slot
        /// in turn, so a tick that fires while a cleanup is still running waits instead of running
        /// at the same time.
        /// </summary>
        public static Semaphore semaOneAtATimeCleanup = new Semaphore(0, 1);

        /// <summary>
        /// Each task sets its flag while it runs, so overlapping one-minute ticks, which arrive on
        /// thread-pool threads, skip a task that is already in progress.
        /// </summary>
        private bool reindexAndServiceResetRunning = false;
        private bool refreshUsersAndGroupsRunning = false;
        private bool purgeMarkedAsDeletedDocumentsRunning = false;
        private bool archiveAuditRecordsRunning = false;
        private bool bWorkflowRunHistoryRetentionRunning = false;

        /// <summary>
        /// Hour of the day (0 to 23) in which each daily task may run; these are the defaults until
        /// OnStart reads configuration. A value outside 0 to 23 never matches DateTime.Now.Hour, so
        /// that task never runs.
        /// </summary>
        private int reindexAndServiceResetHour = 2;
        private int refreshUsersAndGroupsHour = 2;
        private int purgeMarkedAsDeletedFilesHour = 3;
        private int archiveAuditRecordsHour = 0;
        private int iWorkflowRunHistoryRetentionHour = 2;

        /// <summary>
        /// Client channels created in OnStart from named endpoint configurations and closed in
        /// OnStop.
        /// </summary>
        IDocumentService svc;
        IAdministrationService adminSvc;
        IWebflowService webflowService;
        /// <summary>
        /// Win32 DeleteFile is used so that paths with the \\?\ prefix, which can exceed the normal
        /// path length limit, can be deleted. SetLastError lets the failure code be read after a
        /// failed call.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint = "DeleteFile", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern bool DeleteFile(string lpFileName);
        public PrivirexMaintenance()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Standard component disposal: managed components are released only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The ServiceName here must match the name that ProjectInstaller registers for the
        /// service.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "FortisBlue Scheduling Service";
        }
        protected override void OnStart(string[] args)
        {
            // Endpoint names refer to client endpoint sections in the application configuration
            // file.
            svc = new ChannelFactory<IDocumentService>("BasicHttpBinding_IDocumentService").CreateChannel();
            adminSvc = new ChannelFactory<IAdministrationService>("BasicHttpBinding_IAdministrationService").CreateChannel();
            webflowService = new ChannelFactory<IWebflowService>("BasicHttpBinding_IWebflowService").CreateChannel();
            double interval;
            // The scheduling timer always ticks every 60,000 ms, which is one minute.
            double interval3 = (double)((((1000 * 60))));
            try
            {
                // The setting is in minutes. For example, "5" gives 5 × 1000 × 60 = 300,000 ms. A
                // missing or non-numeric value falls back to the same 300,000 ms, which is five
                // minutes.
                interval = Convert.ToDouble(Fortis.ConfigurationManager.Item("interval")) * 1000 * 60;
            }
            catch (Exception ex)
            {
                interval = (double)300000;
                Fortis.LogManager.LogError(ex);
            }

            try
            {
                userName = Fortis.ConfigurationManager.Item("processServiceUserName");
                // The stored password is decrypted once here and then reused for every request.
                userPassword = EncryptionHelper.Decrypt(Fortis.ConfigurationManager.Item("processServiceUserPassword"));
            }
            catch (Exception ex2)
            {
                Fortis.LogManager.LogError(ex2);
            }
            try
            {
                // Each hour setting falls back to its default and logs the error when it is
                // missing or not an integer.
                reindexAndServiceResetHour = Convert.ToInt32(Fortis.ConfigurationManager.Item("reindexAndServiceResetHour"));
            }
            catch (Exception ex)
            {
                reindexAndServiceResetHour = 2;
                Fortis.LogManager.LogError(ex);
            }
            try
            {
                refreshUsersAndGroupsHour = Convert.ToInt32(Fortis.ConfigurationManager.Item("refreshUserAndGroupsHour"));
            }
            catch (Exception ex)
            {
                refreshUsersAndGroupsHour = 2;
                Fortis.LogManager.LogError(ex);
            }
            try
            {
                purgeMarkedAsDeletedFilesHour = Convert.ToInt32(Fortis.ConfigurationManager.Item("purgeMarkedAsDeletedFilesHour"));
            }
            catch (Exception ex)
            {
                purgeMarkedAsDeletedFilesHour = 3;
                Fortis.LogManager.LogError(ex);
            }
            try
            {
                // The absolute value is used, so a configured -3 becomes hour 3.
                archiveAuditRecordsHour = Math.Abs(Convert.ToInt32(Fortis.ConfigurationManager.Item("archiveAuditRecordsHour")));
            }
            catch (Exception ex)
            {
                archiveAuditRecordsHour = 0;
                Fortis.LogManager.LogError(ex);
            }
            try
            {
                iWorkflowRunHistoryRetentionHour = Convert.ToInt32(Fortis.ConfigurationManager.Item("workflowRunHistoryRetentionHour"));
            }
            catch (Exception ex)
            {
                iWorkflowRunHistoryRetentionHour = 2;
                Fortis.LogManager.LogError(ex);
            }
            try
            {
                reCycleAppPool = Fortis.ConfigurationManager.Item("reCycleAppPool");
                // An empty setting is treated as "false", which disables the reindex and recycle
                // step.
                if (reCycleAppPool == "")
                {
                    reCycleAppPool = "false";
                }
            }
            catch (Exception ex)
            {
                reCycleAppPool = "false";
                Fortis.LogManager.LogError(ex);
            }
            try
            {
                // Order matters. The cleanup timer is started before the semaphore slot is
                // released, so any tick that fires first blocks in WaitOne until the Release call
                // that follows.
                this.timer.Interval = interval;
                this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timeElapsed);
                this.timer.Start();
                semaOneAtATimeCleanup.Release(1);

                this.timer3.Interval = interval3;
                this.timer3.Elapsed += new System.Timers.ElapsedEventHandler(this.timeElapsed3);
                this.timer3.Start();


            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Closes the three channels opened in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            ((IClientChannel)svc).Close();
            ((IClientChannel)adminSvc).Close();
            ((IClientChannel)webflowService).Close();
        }
        /// <summary>
        /// Runs the four cleanups one after another. Each cleanup catches and logs its own errors,
        /// so a failure in one does not skip the rest. The finally block gives the semaphore slot
        /// back for the next tick.
        /// </summary>
        private void timeElapsed(object sender, ElapsedEventArgs args)
        {
            try
            {
                semaOneAtATimeCleanup.WaitOne();
                DoHHCleanUp();
                DoRenderOutputCleanup();
                DoUploadCacheCleanup();
                DoRenditionCacheCleanup();
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
            }
            finally
            {
                semaOneAtATimeCleanup.Release();
            }
        }
        /// <summary>
        ///     Once a day on specific hours, run one of the tasks . . .
        /// </summary>
        private void timeElapsed3(object sender, ElapsedEventArgs args)
        {
            // Midnight of today's date; it is compared with each task's last-run date to limit
            // every task to one run per day.
            DateTime datetodaywithoutseconds;
            DateTime now = DateTime.Now;
            datetodaywithoutseconds = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day);

            // A task runs when it is not already running, has not yet run today, and the current
            // hour equals its configured hour. For example, with hour 2, the first tick between
            // 02:00 and 02:59 starts it; once it records today's date, the later ticks that hour
            // skip it. The tasks run synchronously on this tick's thread, in the order listed.
            if (this.reindexAndServiceResetRunning == false && this.lastReindexServiceResetDate != datetodaywithoutseconds)
            {
                DateTime tmpDate = DateTime.Now;
                if (tmpDate.Hour == this.reindexAndServiceResetHour)
                {
                    this.DoReindexAndServiceReset();
                }
            }
            if (this.refreshUsersAndGroupsRunning == false && this.lastRefreshUsersAndGroupsDate != datetodaywithoutseconds)
            {
                DateTime tmpDate = DateTime.Now;
                if (tmpDate.Hour == this.refreshUsersAndGroupsHour)
                {
                    this.DoRefreshUsersAndGroups();
                }
            }
            if (this.purgeMarkedAsDeletedDocumentsRunning == false && this.lastpurgeMarkedAsDeletedFilesDate != datetodaywithoutseconds)
            {
                DateTime tmpDate = DateTime.Now;
                if (tmpDate.Hour == this.purgeMarkedAsDeletedFilesHour)
                {
                    this.DoPurgeMarkedAsDeletedDocuments();
                }
            }
            if (this.archiveAuditRecordsRunning == false && this.lastArchiveAuditRecordsDate != datetodaywithoutseconds)
            {
                DateTime tmpDate = DateTime.Now;
                if (tmpDate.Hour == this.archiveAuditRecordsHour)
                {
                    this.DoArchiveAuditRecords();
                }
            }
            if (this.bWorkflowRunHistoryRetentionRunning == false && this.dtLastWorkflowRunHistoryRetentionDate != datetodaywithoutseconds)
            {
                if (DateTime.Now.Hour == this.iWorkflowRunHistoryRetentionHour)
                {
                    this.DoWorkflowRunHistoryRetention();
                }
            }

        }
        /// <summary>
        /// Clean up all old mobile image sync temp files.
        /// </summary>
        protected void DoHHCleanUp()
        {
            try
            {
                int maxAgeInMinutes;
                // Age limit in minutes, 180 by default. A value of 0 turns this cleanup off. A
                // negative value puts the cutoff in the future, so every matching folder
                // qualifies.
                if (!int.TryParse(Fortis.ConfigurationManager.Item("deleteHHTempFilesInMin"), out maxAgeInMinutes))
                {
                    maxAgeInMinutes = 180;
                }

                if (maxAgeInMinutes != 0)
                {
                    DateTime minDate = DateTime.Now.AddMinutes(maxAgeInMinutes * -1);
                    string RCLocationBase = Fortis.ConfigurationManager.Item("renditionCachePath");
                    // If the cache root does not exist, there is nothing to clean and the method
                    // returns quietly.
                    if (!System.IO.Directory.Exists(RCLocationBase))
                        return;
                    // Walks renditionCachePath\db-*\doc-*\<subfolder> and removes subfolders
                    // created before the cutoff. Any subfolder named PRINT, in any letter case, is
                    // kept.
                    foreach (String dbDir in System.IO.Directory.GetDirectories(RCLocationBase, "db-*"))
                    {
                        string[] docDirs = System.IO.Directory.GetDirectories(dbDir, "doc-*");
                        for (int i = 0; i < docDirs.Length; i++)
                        {
                            string[] workGroupDirs = System.IO.Directory.GetDirectories(docDirs[i]);
                            for (int j = 0; j < workGroupDirs.Length; j++)
                            {
                                if (!workGroupDirs[j].Substring(workGroupDirs[j].LastIndexOf(Path.DirectorySeparatorChar) + 1).ToUpper().Equals("PRINT"))
                                {
                                    DirectoryInfo di = new DirectoryInfo(workGroupDirs[j]);
                                    if (di.CreationTime < minDate)
                                    {
                                        System.IO.Directory.Delete(workGroupDirs[j], true);
                                    }
                                }
                            }
                            // Check to see if any folders or files are left.  if not then delete the doc folder
                            if (System.IO.Directory.GetDirectories(docDirs[i]).Length == 0 && System.IO.Directory.GetFiles(docDirs[i]).Length == 0)
                            {
                                System.IO.Directory.Delete(docDirs[i]);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Clean up all old Export temp files.
        /// </summary>
        protected void DoRenderOutputCleanup()
        {
            try
            {
                int maxAgeInMinutes;
                // Same default and meanings as in DoHHCleanUp: 180 minutes, 0 disables, and the
                // age is measured by creation time.
                if (!int.TryParse(Fortis.ConfigurationManager.Item("deleteExportTempFilesInMin"), out maxAgeInMinutes))
                {
                    maxAgeInMinutes = 180;
                }

                if (maxAgeInMinutes != 0)
                {
                    DateTime minDate = DateTime.Now.AddMinutes(maxAgeInMinutes * -1);
                    string RCLocationBase = Fortis.ConfigurationManager.Item("renditionCachePath");
                    string RODestFolder = Path.Combine(RCLocationBase, "RenderedOutput");

                    //Get all the directories in the Rendered Output Folder
                    //And the files inside.   Files inside might not get deleted because the user can "print" 
                    //after the file has been marked for deletion
                    if (System.IO.Directory.Exists(RODestFolder))
                    {
                        //Delete all the directories
                        foreach (string folderPath in System.IO.Directory.GetDirectories(RODestFolder))
                        {
                            var dirInfo = new DirectoryInfo(folderPath);
                            if (dirInfo.CreationTime < minDate)
                            {
                                //In case the file name is longer than 260 characters we need to delete it with the 
                                //win api.  It will add the weird \\? to the front of the file causing win32 api to see it as a long file name
                                var files = dirInfo.GetFiles();
                                for (int i = 0; i < files.Length; i++)
                                {
                                    // Builds an extended-length path. A UNC path such as
                                    // \\server\share\x becomes \\?\UNC\server\share\x, and a local
                                    // path such as C:\cache\x becomes \\?\C:\cache\x.
                                    string filePath = dirInfo.FullName + "\\" + files[i].Name;

                                    if (filePath.StartsWith("\\\\"))
                                    {
                                        filePath = filePath.Replace("\\\\", "\\\\?\\UNC\\");
                                    }
                                    else
                                    {
                                        filePath = "\\\\?\\" + filePath;
                                    }

                                    // A failed delete throws; the outer catch logs it and abandons
                                    // the rest of this cleanup run.
                                    if (!DeleteFile(filePath))
                                    {
                                        var err = NativeError.GetLastError();
                                        throw new Exception("Failed to delete file [" + filePath + "]. Error: " + err.ToString());
                                    }
                                }

                                // Only files directly inside the folder get the long-path delete.
                                // This recursive delete then removes the folder and whatever it
                                // still contains.
                                dirInfo.Delete(true);
                            }
                        }
                        //Delete all the files
                        //See comments above as to why we sometimes need to delete these files too
                        foreach (string filePath in System.IO.Directory.GetFiles(RODestFolder))
                        {
                            var fileInfo = new FileInfo(filePath);
                            if (fileInfo.CreationTime < minDate)
                            {
                                string fileName = fileInfo.DirectoryName + "\\" + fileInfo.Name;

                                if (fileName.StartsWith("\\\\"))
                                {
                                    fileName = fileName.Replace("\\\\", "\\\\?\\UNC\\");
                                }
                                else
                                {
                                    fileName = "\\\\?\\" + fileName;
                                }

                                if (!DeleteFile(fileName))
                                {
                                    var err = NativeError.GetLastError();
                                    throw new Exception("Failed to delete file [" + fileName + "]. Error: " + err.ToString());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Clean up all old temp rendition files.
        /// </summary>
        protected void DoRenditionCacheCleanup()
        {
            try
            {
                int maxRetainageDays;
                // Retention in days, 365 by default; 0 disables it. Age is taken from the doc
                // folder's last write time, not its creation time.
                if (!int.TryParse(Fortis.ConfigurationManager.Item("deleteRenderedFilesInDays"), out maxRetainageDays))
                {
                    maxRetainageDays = 365;
                }

                if (maxRetainageDays != 0)
                {
                    string RCLocationBase = Fortis.ConfigurationManager.Item("renditionCachePath");
                    // No existence check is made here; a missing cache root makes GetDirectories
                    // throw, and the catch below logs it.
                    foreach (String dbDir in System.IO.Directory.GetDirectories(RCLocationBase, "db-*"))
                    {
                        string[] docDirs = System.IO.Directory.GetDirectories(dbDir, "doc-*");
                        for (int i = 0; i < docDirs.Length; i++)
                        {
                            DateTime dirDate = System.IO.Directory.GetLastWriteTime(docDirs[i]);
                            DateTime cutoffDate = DateTime.Now.AddDays(maxRetainageDays * -1);

                            // The path has the form base\db-*\doc-*, so the \RenditionCache\
                            // segment can only come from the configured base. For example, a base
                            // of D:\Data\RenditionCache qualifies, while any other base means
                            // nothing is deleted.
                            if ((dirDate < cutoffDate) && (docDirs[i].Contains(Path.DirectorySeparatorChar + "RenditionCache" + Path.DirectorySeparatorChar)))
                            {
                                System.IO.Directory.Delete(docDirs[i], true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Clean up all old upload, upload cache, output cache temp files.
        /// </summary>
        protected void DoUploadCacheCleanup()
        {
            try
            {
                int maxAgeInHours;
                // Age limit in hours, 24 by default; 0 disables all three upload, upload cache and
                // output cache passes below.
                if (!int.TryParse(Fortis.ConfigurationManager.Item("deleteUploadCacheFilesInHours"), out maxAgeInHours))
                {
                    maxAgeInHours = 24;
                }

                if (maxAgeInHours != 0)
                {
                    DateTime minDate = DateTime.Now.AddHours(maxAgeInHours * -1);
                    string UploadLocation = Fortis.ConfigurationManager.Item("uploadPath");

                    // Clean up the old Upload data
                    foreach (String uploadFile in System.IO.Directory.GetFiles(UploadLocation))
                    {
                        FileInfo fi = new FileInfo(uploadFile);
                        if (fi.CreationTime < minDate)
                        {
                            fi.Delete();
                        }
                    }

                    // Clean up the old Upload Cache data
                    string[] uploadSubDirs;
                    uploadSubDirs = System.IO.Directory.GetDirectories(UploadLocation);
                    for (int i = 0; i < uploadSubDirs.Length; i++)
                    {
                        DirectoryInfo di = new DirectoryInfo(uploadSubDirs[i]);
                        // A subfolder is removed only if its path contains \UploadCache\. For
                        // example, with uploadPath E:\UploadCache, the subfolder
                        // E:\UploadCache\abc qualifies.
                        if (di.CreationTime < minDate && uploadSubDirs[i].Contains(Path.DirectorySeparatorChar + "UploadCache" + Path.DirectorySeparatorChar))
                        {
                            System.IO.Directory.Delete(uploadSubDirs[i], true);
                        }
                    }

                    // Clean up the old Output Cache data
                    string outputSubDirs = Fortis.ConfigurationManager.Item("renditionCachePath") + Path.DirectorySeparatorChar + "AdhocOutput";
                    if (System.IO.Directory.Exists(outputSubDirs))
                    {
                        string[] uploadTempSubDirs = System.IO.Directory.GetDirectories(outputSubDirs);

                        for (int i = 0; i < uploadTempSubDirs.Length; i++)
                        {
                            DirectoryInfo di = new DirectoryInfo(uploadTempSubDirs[i]);
                            // Paths built from outputSubDirs always contain the AdhocOutput folder, so this
                            // limits recursive deletes to children of that folder.
                            if (di.CreationTime < minDate && uploadTempSubDirs[i].Contains(Path.DirectorySeparatorChar + "AdhocOutput" + Path.DirectorySeparatorChar))
                            {
                                System.IO.Directory.Delete(uploadTempSubDirs[i], true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
            }
        }

        /// <summary>
        ///     Refreshes user and group security settings.
        /// </summary>
        protected void DoRefreshUsersAndGroups()
        {
            // Asks the administration service to refresh users and groups as the configured
            // service user.
            try
            {
                this.refreshUsersAndGroupsRunning = true;

                WCFAdminService.UserInfo userInfo = new WCFAdminService.UserInfo();
                userInfo.UserName = userName;
                userInfo.Password = userPassword;
                userInfo.ProductID = "Service Client";

                WCFAdminService.RefreshUsersRequest i = new WCFAdminService.RefreshUsersRequest();
                i.UserInfo = userInfo;
                WCFAdminService.RefreshUsersResponse j = new WCFAdminService.RefreshUsersResponse();

                j = adminSvc.RefreshUsers(i);

                // The date is recorded only on success. After a failure the catch clears the flag
                // but leaves the date, so the next tick in the same hour tries again.
                this.lastRefreshUsersAndGroupsDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                this.refreshUsersAndGroupsRunning = false;
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
                this.refreshUsersAndGroupsRunning = false;
            }
        }

        /// <summary>
        /// Archives all records in the audit trail that are older than
        /// a certain number of days.  Certain events will not be deleted.
        /// They will be retained for X days to control the size of the 
        /// audit trail and yet maintain the integrity of certain audit records.
        /// To disable this feature, set the retention days to zero.
        /// </summary>
        protected void DoArchiveAuditRecords()
        {
            try
            {
                // indicate that the task is running.
                this.archiveAuditRecordsRunning = true;

                // retrieve the number of retention days from the configuration file.  If it
                // is 0 then archiving is disabled.
                int daysToKeep;
                // A missing or non-numeric setting leaves archiving disabled. A negative value is
                // passed on to the service unchanged.
                if (!int.TryParse(Fortis.ConfigurationManager.Item("auditRecordMaxAgeInDays"), out daysToKeep))
                {
                    // if not set then go with 0
                    daysToKeep = 0;
                }

                // if archiving is not enabled then do nothing
                if (daysToKeep == 0)
                {
                    // The finally block still records today's date on this path, so a disabled
                    // archive is not re-checked on every tick that hour.
                    return;
                }

                // wrap the user information into the passed object
                WCFAdminService.UserInfo userInfo = new WCFAdminService.UserInfo();
                userInfo.UserName = userName;
                userInfo.Password = userPassword;
                userInfo.ProductID = "Service Client";
                WCFAdminService.AuditRecordsArchiveRequest request = new WCFAdminService.AuditRecordsArchiveRequest();
                request.UserInfo = userInfo;
                request.DaysToKeep = daysToKeep;

                // archive the audit records
                adminSvc.AuditRecordsArchive(request);
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
            }
            finally
            {
                // note the last date in which this task was ran 
                lastArchiveAuditRecordsDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                // indicate that the task has finished
                this.archiveAuditRecordsRunning = false;
            }
        }

        /// <summary>
        ///     Purge marked as deleted documents and files.
        /// </summary>
        protected void DoPurgeMarkedAsDeletedDocuments()
        {
            try
            {
                this.purgeMarkedAsDeletedDocumentsRunning = true;

                WCFService.UserInfo userInfo = new WCFService.UserInfo();
                userInfo.UserName = userName;
                userInfo.Password = userPassword;
                userInfo.ProductID = "Service Client";
                WCFService.DatabaseGetListRequest databaseGetListRequest = new WCFService.DatabaseGetListRequest();
                databaseGetListRequest.UserInfo = userInfo;
                WCFService.DatabaseGetListRespond databaseGetListRespond = new WCFService.DatabaseGetListRespond();
                // Lists all databases as the service user, then requests a purge of each database
                // by its ID.
                databaseGetListRespond = svc.DatabaseGetList(databaseGetListRequest);

                // A null list means nothing is purged. An error on one database skips the
                // remaining ones until the next day, because the date is recorded in finally.
                if (databaseGetListRespond.Databases != null)
                {
                    for (int i = 0; i < databaseGetListRespond.Databases.Length; i++)
                    {
                        WCFService.DatabasePurgeDocumentsRequest request = new WCFService.DatabasePurgeDocumentsRequest();
                        request.UserInfo = userInfo;
                        request.DatabaseID = databaseGetListRespond.Databases[i].ID;
                        svc.DatabasePurgeDocuments(request);
                    }
                }
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
            }
            finally
            {
                this.lastpurgeMarkedAsDeletedFilesDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                this.purgeMarkedAsDeletedDocumentsRunning = false;
            }
        }

        /// <summary>
        ///     Reindex and Cache clearing resets.
        /// </summary>
        protected void DoReindexAndServiceReset()
        {
            try
            {
                this.reindexAndServiceResetRunning = true;

                WCFService.UserInfo userInfo = new WCFService.UserInfo();
                userInfo.UserName = userName;
                userInfo.Password = userPassword;
                userInfo.ProductID = "Service Client";

                WCFService.AuthenticateUserRequest i = new WCFService.AuthenticateUserRequest();
                i.UserInfo = userInfo;
                // Reindexing and the pool recycle happen only when reCycleAppPool is "true".
                // Otherwise the task just records today's date.
                if (reCycleAppPool.ToLower() == "true")
                {
                    try
                    {
                        svc.ReIndexTables(i);
                        string fortisPoolName = "Fortis";
                        string privirexPoolName = "Privirex";
                        // Enumerates IIS application pools through the IIS ADSI provider path,
                        // which DirectoryEntry resolves.
                        DirectoryEntry sites = new DirectoryEntry("IIS://localhost/w3svc/apppools");

                        foreach (DirectoryEntry fortisSite in sites.Children)
                        {
                            // Recycles the first pool whose name contains "Fortis" or "Privirex";
                            // the match is case-sensitive. The break stops after that one pool.
                            if (fortisSite.Name.Contains(fortisPoolName) || fortisSite.Name.Contains(privirexPoolName))
                            {
                                fortisSite.Invoke("Recycle", null);

                                break;
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        // Reindex and recycle errors are logged here and do not reach the outer
                        // catch, so today's date is still recorded and the step is not retried
                        // this day.
                        Fortis.LogManager.LogError(ex);
                    }
                }

                this.lastReindexServiceResetDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                this.reindexAndServiceResetRunning = false;
            }
            catch (Exception ex)
            {
                Fortis.LogManager.LogError(ex);
                this.reindexAndServiceResetRunning = false;
            }
        }

        /// <summary>
        /// Executes the workflow run history retention service.  Workflow run history will be 
        /// retained based on calculations done for keeping a certain number of items per scheduled
        /// task and for keeping the number of days for the history retention.
        /// </summary>
        protected void DoWorkflowRunHistoryRetention()
        {
            try
            {
                // indicate that the task is running.
                this.bWorkflowRunHistoryRetentionRunning = true;

                // wrap the user information into the passed object
                WebflowScheduledRunHistoryRetentionJSONRequest wfSchedRunHistoryRetReq = new WebflowScheduledRunHistoryRetentionJSONRequest();
                // Only the credentials are set on the request; the workflow service applies its
                // own retention rules.
                WCFService.UserInfo userInfo = new WCFService.UserInfo();
                userInfo.UserName = userName;
                userInfo.Password = userPassword;
                userInfo.ProductID = "Service Client";
                wfSchedRunHistoryRetReq.UserInfo = userInfo;

                // apply the workflow run history retention
                webflowService.WebflowScheduledRunHistoryRetentionJSON(wfSchedRunHistoryRetReq);
            }
            catch (Exception ex)
            {
                DORLERIA.Fortis.LogManager.LogError(ex);
            }
            finally
            {
                // note the last date in which this task was ran 
                this.dtLastWorkflowRunHistoryRetentionDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                // indicate that the task has finished
                this.bWorkflowRunHistoryRetentionRunning = false;
            }

        }
    }
}

using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;

namespace DORLERIA.FortisBlue.SchedulerService
{
    /// <summary>
    /// The Windows service that hosts SchedulerWebServices on the endpoint of its configuration
    /// (system.serviceModel/services), and keeps the monitoring tasks and the next run times of
    /// the enabled schedules in memory while it runs. At start it loads the saved schedules and
    /// asks the AdministrationService and the Webflow service for their tasks; when a time of a
    /// schedule comes, it runs the tasks of that schedule.
    /// </summary>
    public class SchedulerWindowsService : ServiceBase
    {
        /// <summary>
        /// Static, so every instance shares the same lists. Every access locks on the collection
        /// itself. The monitor thread copies or collects under the lock and works outside it, so
        /// web calls that change the lists wait only for the copy.
        /// </summary>
        public static ArrayList listTasks = new ArrayList();
        // Schedule GUID (lower case) to its next run times, as SchedulerLib computes them.
        public static Hashtable listSchedules = new Hashtable();
        private ServiceHost shSchedulerWebServices;
        private Thread thdMonitor;
        private ManualResetEvent mreStop = new ManualResetEvent(false);

        public SchedulerWindowsService()
        {
            this.ServiceName = "SchedulerWindowsService";
        }

        public static void Main(string[] args)
        {
            ServiceBase.Run(new SchedulerWindowsService());
        }

        protected override void OnStart(string[] args)
        {
            // The host opens before the lists are filled, so early calls can see an incomplete set
            // of schedules and tasks.
            shSchedulerWebServices = new ServiceHost(typeof(SchedulerWebServices));
            shSchedulerWebServices.Open();

            // One "now" for every schedule loaded at start, so all start counting from the same
            // instant.
            long lCurrentTicks = DateTime.Now.Ticks;
            foreach (SchedulerLib.ScheduleSettings ssSettings in new SchedulerLib.Settings().GetAllSchedules())
            {
                // A try for each schedule: a failing lookup or an unreadable strEnabled leaves out
                // only that schedule.
                try
                {
                    if (Convert.ToBoolean(ssSettings.strEnabled))
                    {
                        AddNewScheduleToMonitorList(ssSettings.strGUID, lCurrentTicks);
                    }
                }
                catch (Exception err)
                {
                    DORLERIA.Fortis.LogManager.LogError(err);
                }
            }

            // Separate tries for the two sources. A failure at the AdministrationService still
            // lets the Webflow tasks load, and the other way round.
            try
            {
                FBAdministrationService.GetInitialTaskListToMonitorJSONGenericRequest adminRequest = new FBAdministrationService.GetInitialTaskListToMonitorJSONGenericRequest();
                adminRequest.AuthGUID = "Scheduler:YOUR-SCHEDULER-AUTH-GUID";
                FBAdministrationService.AdministrationServiceClient adminServiceProxy = new FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
                // A null Tasks throws in AddInitialTasks and is logged. Tasks added before the
                // failure stay in the list.
                AddInitialTasks(adminServiceProxy.GetInitialTaskListToMonitor(adminRequest).Tasks);
                adminServiceProxy.Close();
            }
            catch (Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
            }
            try
            {
                FBAdministrationService.GetInitialTaskListToMonitorJSONGenericRequest webflowRequest = new FBAdministrationService.GetInitialTaskListToMonitorJSONGenericRequest();
                webflowRequest.AuthGUID = "Scheduler:YOUR-SCHEDULER-AUTH-GUID";
                WebflowScheduledWebServices.WebflowScheduledWebServicesClient tcpClient = new WebflowScheduledWebServices.WebflowScheduledWebServicesClient("NetTcpBinding_IWebflowScheduledWebServices");
                AddInitialTasks(tcpClient.GetInitialTaskListToMonitorJSON(webflowRequest).Tasks);
                tcpClient.Close();
            }
            catch (Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
            }

            // A background thread, so it never keeps the process alive by itself.
            thdMonitor = new Thread(MonitorSchedules);
            thdMonitor.IsBackground = true;
            thdMonitor.Start();
        }

        protected override void OnStop()
        {
            // Set ends the monitor loop at its next wait. Join waits for the current pass,
            // including task runs in progress, before the host closes.
            mreStop.Set();
            thdMonitor.Join();
            shSchedulerWebServices.Close();
        }

        private void AddInitialTasks(Task[] tasks)
        {
            foreach (Task task in tasks)
            {
                CreateMonitoringTask(task);
            }
        }

        // Once a second: each schedule whose next time has come moves on to its later times, and
        // the tasks that name it run once.
        private void MonitorSchedules()
        {
            // WaitOne(1000) returns false after a second, which means another pass, and true once
            // mreStop is set. A pass therefore starts at most once a second.
            while (!mreStop.WaitOne(1000))
            {
                try
                {
                    long lCurrentTicks = DateTime.Now.Ticks;
                    // Due keys are collected under the lock and handled after it.
                    // AddNewScheduleToMonitorList writes to the Hashtable, and writing during
                    // enumeration throws InvalidOperationException.
                    ArrayList alDue = new ArrayList();
                    lock (listSchedules)
                    {
                        foreach (DictionaryEntry deSchedule in listSchedules)
                        {
                            long[] arrlTimes = (long[])deSchedule.Value;
                            // Only the first time is compared. An empty array is never due, so
                            // that schedule stays idle until it is added again.
                            if (arrlTimes.Length > 0 && arrlTimes[0] <= lCurrentTicks)
                            {
                                alDue.Add(deSchedule.Key);
                            }
                        }
                    }

                    foreach (string strGUID in alDue)
                    {
                        // The schedule moves on before its tasks run, counted from one tick past
                        // now. If the lookup below throws, this run is lost once rather than
                        // retried every second. If this call throws, the schedule stays due and is
                        // tried again on the next pass.
                        AddNewScheduleToMonitorList(strGUID, lCurrentTicks + 1);
                        SchedulerLib.ScheduleSettings ssSettings = new SchedulerLib.Settings().GetSchedule(strGUID);
                        Task[] tasks;
                        lock (listTasks)
                        {
                            tasks = (Task[])listTasks.ToArray(typeof(Task));
                        }
                        foreach (Task task in tasks)
                        {
                            // Both sides are lower case, so GUID case does not matter. A task with
                            // null Schedules throws here and ends the pass. The remaining due
                            // schedules still have a first time at or before now and are picked up
                            // on the next pass.
                            if (Array.Exists(task.Schedules, schedule => schedule.ToString().ToLower() == strGUID))
                            {
                                RunTask(task, ssSettings);
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    DORLERIA.Fortis.LogManager.LogError(err);
                }
            }
        }

        private void RunTask(Task task, SchedulerLib.ScheduleSettings ssSettings)
        {
            try
            {
                switch (task.TaskType)
                {
                    case enumTaskType.EmailMonitor:
                        DORLERIA.FortisBlue.DataContracts.EmailInboxMonitorInitRequest eimRequest = new DORLERIA.FortisBlue.DataContracts.EmailInboxMonitorInitRequest();
                        // Options[0] must be a number or numeric text, or the task is skipped for
                        // this run and the error is logged. A null Options[0] gives ID 0.
                        eimRequest.ID = Convert.ToInt32(task.Options[0]);
                        FBAdministrationService.AdministrationServiceClient adminServiceProxy = new FBAdministrationService.AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
                        DORLERIA.FortisBlue.DataContracts.EmailInboxMonitorInitResponse eimResponse = adminServiceProxy.EmailInboxMonitorInit(eimRequest);
                        adminServiceProxy.Close();
                        // ResultCode "0" counts as success. Any other code is logged with its
                        // message, and the task is not retried before the schedule's next time.
                        if (eimResponse.ResultInfo.ResultCode != "0")
                        {
                            DORLERIA.Fortis.LogManager.LogError(eimResponse.ResultInfo.ResultMessage);
                        }
                        break;
                    case enumTaskType.WebflowProcess:
                        WebflowScheduledWebServices.RunScheduledProcessJSONRequest rspRequest = new WebflowScheduledWebServices.RunScheduledProcessJSONRequest();
                        rspRequest.ProcessStartType = WebflowScheduledWebServices.enumProcessStartType.New;
                        rspRequest.Name = task.Options[0].ToString();
                        rspRequest.RunType = "Scheduled";
                        rspRequest.RunScheduleName = ssSettings.strName;
                        rspRequest.RunScheduleGUID = ssSettings.strGUID;
                        WebflowScheduledWebServices.WebflowScheduledWebServicesClient tcpClient = new WebflowScheduledWebServices.WebflowScheduledWebServicesClient("NetTcpBinding_IWebflowScheduledWebServices");
                        // The operation is one-way, so the call returns once the message is sent.
                        // Errors inside the process never reach this catch.
                        tcpClient.RunScheduledProcessJSON(rspRequest);
                        tcpClient.Close();
                        break;
                }
            }
            catch (Exception err)
            {
                DORLERIA.Fortis.LogManager.LogError(err);
            }
        }

        /// <summary>
        /// A monitoring task: TaskType says what it runs, Options[0] names it (the Webflow process
        /// name, or the e-mail monitor ID) and Schedules holds the GUIDs of the schedules that
        /// start it.
        /// </summary>
        [DataContract]
        public class Task
        {
            [DataMember]
            public string GUID { get; set; }
            [DataMember]
            public enumTaskType TaskType { get; set; }
            [DataMember]
            public string Name { get; set; }
            [DataMember]
            public string Description { get; set; }
            [DataMember]
            public object[] Options { get; set; }
            [DataMember]
            public object[] Schedules { get; set; }
        }

        public void AddNewScheduleToMonitorList(string strGUID, long lCurrentTicks)
        {
            SchedulerLib.ScheduleSettings ssSettings = new SchedulerLib.Settings().GetSchedule(strGUID);
            lock (listSchedules)
            {
                // The key is lower-cased so callers may use any case. The new times replace the
                // old ones rather than adding to them.
                listSchedules[strGUID.ToLower()] = new SchedulerLib.Schedule.ScheduleDate().GetNextScheduledTimes(ssSettings, lCurrentTicks);
            }
        }

        public void UpdateScheduleInMonitorList(string strGUID, long lCurrentTicks)
        {
            AddNewScheduleToMonitorList(strGUID, lCurrentTicks);
        }

        public void RemoveScheduleFromMonitorList(string strGUID)
        {
            lock (listSchedules)
            {
                // A null GUID is read as empty instead of throwing.
                listSchedules.Remove((strGUID ?? "").ToLower());
            }
        }

        public void CreateMonitoringTask(Task task)
        {
            lock (listTasks)
            {
                // No check against existing GUIDs. A second task with the same GUID is kept beside
                // the first, and Update and Remove reach only the first one.
                listTasks.Add(task);
            }
        }

        public void UpdateMonitoringTask(string strGUID, Task task)
        {
            lock (listTasks)
            {
                for (int i = 0; i <= listTasks.Count - 1; i++)
                {
                    // The GUID is compared with case, unlike the schedule keys. A GUID with no
                    // match leaves the list unchanged.
                    if (((Task)listTasks[i]).GUID == strGUID)
                    {
                        listTasks[i] = task;
                        break;
                    }
                }
            }
        }

        public void RemoveMonitoringTask(string strGUID)
        {
            lock (listTasks)
            {
                for (int i = 0; i <= listTasks.Count - 1; i++)
                {
                    if (((Task)listTasks[i]).GUID == strGUID)
                    {
                        listTasks.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }
}

using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceProcess;

namespace DORLERIA.FortisBlue.SchedulerService
{
    /// <summary>
    /// The Windows service that hosts SchedulerWebServices on the endpoint of its configuration
    /// (system.serviceModel/services), and keeps the monitoring tasks and the next run times of
    /// the enabled schedules in memory while it runs.
    /// </summary>
    public class SchedulerWindowsService : ServiceBase
    {
        public static ArrayList listTasks = new ArrayList();
        // Schedule GUID (lower case) to its next run times, as SchedulerLib computes them.
        public static Hashtable listSchedules = new Hashtable();
        private ServiceHost shSchedulerWebServices;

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
            shSchedulerWebServices = new ServiceHost(typeof(SchedulerWebServices));
            shSchedulerWebServices.Open();
        }

        protected override void OnStop()
        {
            shSchedulerWebServices.Close();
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
                listSchedules.Remove((strGUID ?? "").ToLower());
            }
        }

        public void CreateMonitoringTask(Task task)
        {
            lock (listTasks)
            {
                listTasks.Add(task);
            }
        }

        public void UpdateMonitoringTask(string strGUID, Task task)
        {
            lock (listTasks)
            {
                for (int i = 0; i <= listTasks.Count - 1; i++)
                {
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

/*
 * Maps the application's TaskSchedule and TaskTrigger contracts to and from Windows scheduled
 * tasks through the Microsoft.Win32.TaskScheduler library. A task is identified by a root-folder
 * name starting with "FortisBlue -" together with a registration description equal to the task id.
 * GetTaskSchedule and DeleteTaskSchedule match on both, and CreateTaskSchedule writes both.
 * Reading turns trigger times into strings and repetition into whole minutes and hours, and
 * creating parses them back. Creation also reads a run-as account and an encrypted password from
 * the appSettings of the configured task utility, and registers that utility as the action with a
 * switch-based command line.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Win32.TaskScheduler;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.Fortis.OAL;
using DaysOfTheWeek = Microsoft.Win32.TaskScheduler.DaysOfTheWeek;



namespace DORLERIA.Fortis.OAL.Internal
{
    public static class TaskScheduler
    {
        /// <summary>
        /// Fields are not zero-padded, so month 3 becomes "3", not "03". CreateTaskSchedule parses
        /// these strings back with Convert.ToDateTime.
        /// </summary>
        private static string DateTimeToServerString(DateTime dt)
        {
            return dt.Year.ToString() + "/" + dt.Month.ToString() + "/" + dt.Day.ToString() + " " + dt.Hour.ToString() + ":" + dt.Minute.ToString() + ":" + dt.Second.ToString();
        }
        /// <summary>
        /// Treated like DateTime.MinValue: a run time equal to either value is shown as the
        /// localized "never" text.
        /// </summary>
        private static readonly DateTime v2InvalidDate = new DateTime(1899, 12, 30);

        private static ResourceMgr rsMgr = ResourceMgr.GetInstance();

        /// <summary>
        /// Get Task Object
        /// </summary>
        public static TaskSchedule GetTaskSchedule(Guid TaskID)
        {
            TaskService ts = new TaskService();

            TaskSchedule currentSchedule = null;
            int triggerCount;
            WeeklyTrigger wkly;
            MonthlyTrigger mothly;

            // Only the root folder is searched. Each match overwrites currentSchedule, so the last
            // matching task wins, and null is returned when nothing matches.
            foreach (Task task in ts.RootFolder.Tasks)
            {
                if (task.Name.StartsWith("FortisBlue -") && task.Definition.RegistrationInfo.Description == TaskID.ToString())
                {
                    currentSchedule = new TaskSchedule();
                    currentSchedule.Name = task.Name;
                    currentSchedule.TaskID = TaskID;
                    currentSchedule.Enabled = task.Definition.Settings.Enabled;
                    // Run times use DateTime.ToString, which follows the current culture, unlike
                    // the fixed format used for trigger boundaries.
                    currentSchedule.NextRunTime = (task.NextRunTime != DateTime.MinValue && !(task.NextRunTime.Equals(v2InvalidDate))) ? task.NextRunTime.ToString() : rsMgr.GetText("BatchImportNeverLocText");
                    currentSchedule.LastRunTime = (task.LastRunTime != DateTime.MinValue && !(task.LastRunTime.Equals(v2InvalidDate)))  ? task.LastRunTime.ToString() : rsMgr.GetText("BatchImportNeverLocText");
                    currentSchedule.Status = task.State.ToString();

                    if (task.Definition.Triggers != null)
                    {
                        
                        // The array is sized from the trigger count, so triggerCount fills each
                        // slot in order.
                        currentSchedule.Triggers = new TaskTrigger[task.Definition.Triggers.Count];
                        triggerCount = 0;
                        foreach (Trigger trigger in task.Definition.Triggers)
                        {
                            //Always create a new element
                            currentSchedule.Triggers[triggerCount] = new TaskTrigger();
                            currentSchedule.Triggers[triggerCount].Summary = trigger.ToString();
                            currentSchedule.Triggers[triggerCount].StartBoundary = DateTimeToServerString(trigger.StartBoundary);
                            // A year of 9999 is read as "no end" and returned as an empty string.
                            // CreateTaskSchedule skips an empty EndBoundary, so the task is
                            // recreated with no end.
                            currentSchedule.Triggers[triggerCount].EndBoundary = (trigger.EndBoundary.Year == 9999) ? "" : DateTimeToServerString(trigger.EndBoundary);
                            // Both values are truncated by the int cast: a repetition duration of
                            // 90 minutes gives TotalHours 1.5, which is stored as 1.
                            currentSchedule.Triggers[triggerCount].Interval = (int)trigger.Repetition.Interval.TotalMinutes;
                            currentSchedule.Triggers[triggerCount].Duration = (int)trigger.Repetition.Duration.TotalHours;
                            // Relies on the contract enum having the same numeric values as the
                            // library's trigger type. The same holds for the days-of-week cast
                            // below.
                            currentSchedule.Triggers[triggerCount].TriggerType = (enTriggerType)trigger.TriggerType;

                            if (trigger.TriggerType == TaskTriggerType.Weekly)
                            {
                                wkly = new WeeklyTrigger();
                                wkly = (WeeklyTrigger)trigger;
                                currentSchedule.Triggers[triggerCount].DaysOfWeek = (enDaysOfTheWeek)wkly.DaysOfWeek;
                            }

                            if (trigger.TriggerType == TaskTriggerType.Monthly)
                            {
                                mothly = new MonthlyTrigger();
                                mothly = (MonthlyTrigger)trigger;
                                // Only the first configured day is read, which matches
                                // CreateTaskSchedule writing a one-day array.
                                currentSchedule.Triggers[triggerCount].DayOfMonth = mothly.DaysOfMonth[0];
                            }

                            triggerCount++;
                        }
                    }
                }
            }

            return currentSchedule;
        }

        /// <summary>
        /// Remove existing Windows Scheduled Task
        /// </summary>
        public static void DeleteTaskSchedule(Guid TaskID)
        {
            TaskService ts = new TaskService();

            // Every matching task in the root folder is deleted by name.
            foreach (Task t in ts.RootFolder.Tasks)
            {
                if (t.Name.StartsWith("FortisBlue -") && t.Definition.RegistrationInfo.Description == TaskID.ToString())
                {
                    ts.RootFolder.DeleteTask(t.Name);
                }
            }
        }

        /// <summary>
        /// Creates a New Task in Windows Scheduler based on Provided Guid
        /// </summary>
        public static void CreateTaskSchedule(TaskSchedule taskSchedule, Guid? databaseID = null)
        {
            TaskService ts = new TaskService();

            TaskDefinition td = ts.NewTask();
            TaskRegistrationInfo ri = td.RegistrationInfo;
            // The task id goes into the description, which is what GetTaskSchedule and
            // DeleteTaskSchedule match on.
            ri.Description = taskSchedule.TaskID.ToString();

            #region Add Triggers

            DailyTrigger daily;
            WeeklyTrigger weekly;
            MonthlyTrigger monthly;

            // Parse the Task Object if it is Supplied
            if (taskSchedule.Triggers != null)
            {
                foreach (TaskTrigger trigger in taskSchedule.Triggers)
                {
                    // Trigger types other than Daily, Weekly and Monthly fall to the default case
                    // and are dropped without an error.
                    switch (trigger.TriggerType)
                    {
                        case enTriggerType.Daily:

                            daily = new DailyTrigger();

                            // Convert.ToDateTime parses with the current culture. An empty string
                            // leaves the library's default start.
                            if (!string.IsNullOrEmpty(trigger.StartBoundary))
                                daily.StartBoundary = Convert.ToDateTime(trigger.StartBoundary);

                            if (!string.IsNullOrEmpty(trigger.EndBoundary))
                                daily.EndBoundary = Convert.ToDateTime(trigger.EndBoundary);

                            // Repetition is set only when both values are non-zero. For example,
                            // Interval 15 and Duration 2 repeat every 15 minutes for 2 hours, and
                            // 15 with 0 sets no repetition.
                            if (trigger.Interval != 0 && trigger.Duration != 0)
                            {
                                daily.Repetition.Interval = TimeSpan.FromMinutes(trigger.Interval);
                                daily.Repetition.Duration = TimeSpan.FromHours(trigger.Duration);
                            }

                            td.Triggers.Add(daily);
                            break;

                        case enTriggerType.Weekly:

                            weekly = new WeeklyTrigger();

                            if (!string.IsNullOrEmpty(trigger.StartBoundary))
                                weekly.StartBoundary = Convert.ToDateTime(trigger.StartBoundary);

                            if (!string.IsNullOrEmpty(trigger.EndBoundary))
                                weekly.EndBoundary = Convert.ToDateTime(trigger.EndBoundary);

                            if (trigger.Interval != 0 && trigger.Duration != 0)
                            {
                                weekly.Repetition.Interval = TimeSpan.FromMinutes(trigger.Interval);
                                weekly.Repetition.Duration = TimeSpan.FromHours(trigger.Duration);
                            }

                            if (trigger.DaysOfWeek == enDaysOfTheWeek.AllDays) //none is selected-set it to all week days
                            {
                                weekly.DaysOfWeek = DaysOfTheWeek.AllDays;
                            }
                            else
                            {
                                // The contract value is cast through short so its bit flags carry
                                // over unchanged into the library's DaysOfTheWeek.
                                weekly.DaysOfWeek = (DaysOfTheWeek)(short)trigger.DaysOfWeek;
                            }

                            td.Triggers.Add(weekly);
                            break;

                        case enTriggerType.Monthly:

                            monthly = new MonthlyTrigger();

                            if (!string.IsNullOrEmpty(trigger.StartBoundary))
                                monthly.StartBoundary = Convert.ToDateTime(trigger.StartBoundary);

                            if (!string.IsNullOrEmpty(trigger.EndBoundary))
                                monthly.EndBoundary = Convert.ToDateTime(trigger.EndBoundary);

                            if (trigger.Interval != 0 && trigger.Duration != 0)
                            {
                                monthly.Repetition.Interval = TimeSpan.FromMinutes(trigger.Interval);
                                monthly.Repetition.Duration = TimeSpan.FromHours(trigger.Duration);
                            }

                            // Exactly one day of the month is scheduled, taken from DayOfMonth.
                            monthly.DaysOfMonth = new int[] { trigger.DayOfMonth };

                            td.Triggers.Add(monthly);
                            break;

                        default:
                            break;
                    }
                }
            }
            #endregion

            #region Setting Action

            string strTaskExePath = "";
            string strInstallationOwnerName = "";
            string strInstallationOwnerPassword = "";
            string Arguments = "";

            // Without a TaskUtilityPath setting, the executable path, account name and password
            // all stay empty strings.
            if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath") != null && ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath").ToString() != "")
            {
                strTaskExePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath");
                string[] sections = { "appSettings" };

                // Reads only the appSettings section of the configuration at the utility path.
                // Each entry is a three-string array turned into a SectionKeyValue, and the
                // account name and password are picked out by Key.
                ArrayList alSections = ConfigurationManager.GetAllSectionsAndItems(strTaskExePath, sections);
                DORLERIA.FortisBlue.DataContracts.SectionKeyValue[] sectionPairs = new DORLERIA.FortisBlue.DataContracts.SectionKeyValue[alSections.Count];
                for (int i = 0; i < alSections.Count; i++)
                {
                    sectionPairs[i] = new DORLERIA.FortisBlue.DataContracts.SectionKeyValue(((string[])alSections[i])[0].ToString(), ((string[])alSections[i])[1].ToString(), ((string[])alSections[i])[2].ToString());
                    if (sectionPairs[i].Key == "installationOwnerUserName")
                        strInstallationOwnerName = sectionPairs[i].Value;
                    if (sectionPairs[i].Key == "installationOwnerUserPassword")
                        strInstallationOwnerPassword = DORLERIA.FortisBlue.Util.EncryptionHelper.Decrypt(sectionPairs[i].Value);
                }
            }

            // With a database id, the arguments become "/DATABASEID <id> /<CommandSwitch>
            // <TaskID>". Without one, only the switch part is used.
            if (databaseID != null)
                Arguments = "/DATABASEID " + databaseID.ToString() + " ";

            Arguments += "/" + taskSchedule.CommandSwitch + " " + taskSchedule.TaskID.ToString();
            td.Actions.Add(new ExecAction(strTaskExePath, Arguments, null));

            #endregion

            #region Enable Scheduler

            td.Settings.Enabled = taskSchedule.Enabled;

            #endregion

            #region Validate user permissions
            // The check is case-insensitive. Any name containing NETWORK SERVICE, or exactly
            // SYSTEM, is registered as a service account with no password. Note that on scheduler
            // version 1.2 or later even SYSTEM is replaced by NETWORKSERVICE.
            if (strInstallationOwnerName.ToUpper().Contains("NETWORK SERVICE") || strInstallationOwnerName.ToUpper() == "SYSTEM")  //Check if user is NETWORK or System Service account
            {
                if (ts.HighestSupportedVersion >= new Version(1, 2))
                {
                    strInstallationOwnerName = "NETWORKSERVICE";
                }
                else
                {
                    strInstallationOwnerName = "SYSTEM";
                }
                // The name "FortisBlue - <TaskType> - <TaskID>" carries the prefix the lookups
                // search for. CreateOrUpdate replaces any existing task with the same name.
                ts.RootFolder.RegisterTaskDefinition("FortisBlue - " + taskSchedule.TaskType + " - " + taskSchedule.TaskID.ToString(), td, TaskCreation.CreateOrUpdate, strInstallationOwnerName, null, TaskLogonType.ServiceAccount, null);
            }
            else
                ts.RootFolder.RegisterTaskDefinition("FortisBlue - " + taskSchedule.TaskType + " - " + taskSchedule.TaskID.ToString(), td, TaskCreation.CreateOrUpdate, strInstallationOwnerName, strInstallationOwnerPassword, TaskLogonType.Password, null);

            #endregion

        }
    }
}

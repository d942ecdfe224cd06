// Stand-in for the Windows Task Scheduler and its wrapper Microsoft.Win32.TaskScheduler, which
// need Windows. It records each registered task as a file in a folder of the local application
// data ("TaskScheduler"), works out the next run from the daily, weekly and monthly triggers, and
// runs a task's command with Run.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskTriggerType
    {
        Time = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4
    }

    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        AllDays = 127
    }

    public enum TaskState
    {
        Unknown,
        Disabled,
        Queued,
        Ready,
        Running
    }

    public enum TaskCreation
    {
        Create = 2,
        Update = 4,
        CreateOrUpdate = 6
    }

    public enum TaskLogonType
    {
        None,
        Password,
        S4U,
        InteractiveToken,
        Group,
        ServiceAccount
    }

    public class RepetitionPattern
    {
        public TimeSpan Interval { get; set; }
        public TimeSpan Duration { get; set; }
    }

    [KnownType(typeof(DailyTrigger))]
    [KnownType(typeof(WeeklyTrigger))]
    [KnownType(typeof(MonthlyTrigger))]
    public abstract class Trigger
    {
        protected Trigger()
        {
            StartBoundary = DateTime.Now;
            EndBoundary = DateTime.MaxValue;
            Repetition = new RepetitionPattern();
        }

        public DateTime StartBoundary { get; set; }
        public DateTime EndBoundary { get; set; }
        public RepetitionPattern Repetition { get; set; }
        public abstract TaskTriggerType TriggerType { get; }

        /// <summary>
        /// Whether the trigger fires on the given day.
        /// </summary>
        internal abstract bool OccursOn(DateTime day);

        public override string ToString()
        {
            return TriggerType + " at " + StartBoundary.ToString("T") + " starting " + StartBoundary.ToString("d");
        }
    }

    public class DailyTrigger : Trigger
    {
        public override TaskTriggerType TriggerType { get { return TaskTriggerType.Daily; } }

        internal override bool OccursOn(DateTime day)
        {
            return true;
        }
    }

    public class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger()
        {
            DaysOfWeek = DaysOfTheWeek.Sunday;
        }

        public DaysOfTheWeek DaysOfWeek { get; set; }
        public override TaskTriggerType TriggerType { get { return TaskTriggerType.Weekly; } }

        internal override bool OccursOn(DateTime day)
        {
            return (DaysOfWeek & (DaysOfTheWeek)(1 << (int)day.DayOfWeek)) != 0;
        }
    }

    public class MonthlyTrigger : Trigger
    {
        public MonthlyTrigger()
        {
            DaysOfMonth = new int[] { 1 };
        }

        public int[] DaysOfMonth { get; set; }
        public override TaskTriggerType TriggerType { get { return TaskTriggerType.Monthly; } }

        internal override bool OccursOn(DateTime day)
        {
            return Array.IndexOf(DaysOfMonth, day.Day) >= 0;
        }
    }

    public class ExecAction
    {
        public ExecAction()
        {
        }

        public ExecAction(string path, string arguments, string workingDirectory)
        {
            Path = path;
            Arguments = arguments;
            WorkingDirectory = workingDirectory;
        }

        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
    }

    public class TaskRegistrationInfo
    {
        public string Description { get; set; }
    }

    public class TaskSettings
    {
        public TaskSettings()
        {
            Enabled = true;
        }

        public bool Enabled { get; set; }
    }

    public class TaskDefinition
    {
        public TaskDefinition()
        {
            RegistrationInfo = new TaskRegistrationInfo();
            Triggers = new List<Trigger>();
            Actions = new List<ExecAction>();
            Settings = new TaskSettings();
        }

        public TaskRegistrationInfo RegistrationInfo { get; set; }
        public List<Trigger> Triggers { get; set; }
        public List<ExecAction> Actions { get; set; }
        public TaskSettings Settings { get; set; }
        public string UserId { get; set; }
        public DateTime LastRunTime { get; set; }
    }

    public class Task
    {
        private readonly TaskFolder folder;

        internal Task(TaskFolder folder, string name, TaskDefinition definition)
        {
            this.folder = folder;
            Name = name;
            Definition = definition;
        }

        public string Name { get; private set; }
        public TaskDefinition Definition { get; private set; }

        public DateTime LastRunTime
        {
            get { return Definition.LastRunTime; }
        }

        public TaskState State
        {
            // Only Ready or Disabled, even while the commands run; the library reports the
            // scheduler's state, such as Running.
            get { return Definition.Settings.Enabled ? TaskState.Ready : TaskState.Disabled; }
        }

        /// <summary>
        /// The earliest start of any trigger from now on; DateTime.MinValue when there is none.
        /// </summary>
        public DateTime NextRunTime
        {
            get
            {
                DateTime now = DateTime.Now;
                DateTime next = DateTime.MinValue;
                if (!Definition.Settings.Enabled)
                {
                    return next;
                }
                // Repetition is not looked at, so only the first start of a day counts; the Task
                // Scheduler also counts the repeated runs.
                foreach (Trigger trigger in Definition.Triggers)
                {
                    DateTime day = trigger.StartBoundary.Date > now.Date ? trigger.StartBoundary.Date : now.Date;
                    for (int i = 0; i < 366; i++, day = day.AddDays(1))
                    {
                        DateTime run = day + trigger.StartBoundary.TimeOfDay;
                        if (run > trigger.EndBoundary)
                        {
                            break;
                        }
                        if (run >= now && trigger.OccursOn(day))
                        {
                            if (next == DateTime.MinValue || run < next)
                            {
                                next = run;
                            }
                            break;
                        }
                    }
                }
                return next;
            }
        }

        /// <summary>
        /// Starts the task's commands and records the time.
        /// </summary>
        public void Run()
        {
            foreach (ExecAction action in Definition.Actions)
            {
                // The commands start under the current account; the Task Scheduler runs them as
                // the task's user.
                ProcessStartInfo start = new ProcessStartInfo(action.Path, action.Arguments ?? string.Empty);
                start.UseShellExecute = false;
                if (!string.IsNullOrEmpty(action.WorkingDirectory))
                {
                    start.WorkingDirectory = action.WorkingDirectory;
                }
                Process.Start(start);
            }
            Definition.LastRunTime = DateTime.Now;
            folder.Save(Name, Definition);
        }
    }

    public class TaskFolder
    {
        private static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(TaskDefinition));
        private readonly string path;

        internal TaskFolder(string path)
        {
            this.path = path;
        }

        public IEnumerable<Task> Tasks
        {
            get
            {
                List<Task> tasks = new List<Task>();
                if (Directory.Exists(path))
                {
                    foreach (string file in Directory.GetFiles(path, "*.task"))
                    {
                        using (XmlReader reader = XmlReader.Create(file))
                        {
                            tasks.Add(new Task(this, System.IO.Path.GetFileNameWithoutExtension(file), (TaskDefinition)serializer.ReadObject(reader)));
                        }
                    }
                }
                return tasks;
            }
        }

        public void DeleteTask(string name)
        {
            File.Delete(FileOf(name));
        }

        /// <summary>
        /// Records the task under its name; the account is kept, its password is not.
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition, TaskCreation createType, string userId, string password, TaskLogonType logonType, string sddl)
        {
            // The logon type and sddl are not looked at here; the Task Scheduler applies them.
            bool exists = File.Exists(FileOf(path));
            if ((exists && createType == TaskCreation.Create) || (!exists && createType == TaskCreation.Update))
            {
                throw new InvalidOperationException(exists ? "The task already exists." : "The task does not exist.");
            }
            definition.UserId = userId;
            Save(path, definition);
            return new Task(this, path, definition);
        }

        internal void Save(string name, TaskDefinition definition)
        {
            Directory.CreateDirectory(path);
            using (XmlWriter writer = XmlWriter.Create(FileOf(name)))
            {
                serializer.WriteObject(writer, definition);
            }
        }

        private string FileOf(string name)
        {
            return System.IO.Path.Combine(path, name + ".task");
        }
    }

    public class TaskService : IDisposable
    {
        private readonly TaskFolder rootFolder = new TaskFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler"));

        public TaskFolder RootFolder
        {
            get { return rootFolder; }
        }

        /// <summary>
        /// Always 1.2 here; the library reports what the machine's Task Scheduler supports.
        /// </summary>
        public Version HighestSupportedVersion
        {
            get { return new Version(1, 2); }
        }

        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }

        public void Dispose()
        {
        }
    }
}

using System.Runtime.Serialization;
using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.SchedulerService
{
    // The request and response contracts of ISchedulerWebServices, in the wire namespace
    // http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService that the
    // Connector's FBSchedulerService client uses. UserInfo and ResultInfo are the
    // DORLERIA.FortisBlue.DataContracts ones.

    [DataContract]
    public enum enumTaskType
    {
        /// <summary>
        /// Enum members travel by name, not number, so renaming one breaks callers that send the
        /// old name. All (0) is also what an omitted TaskType deserializes to.
        /// </summary>
        [EnumMember]
        All = 0,
        [EnumMember]
        WebflowProcess = 1,
        [EnumMember]
        EmailMonitor = 2
    }

    /// <summary>
    /// No Namespace is given, so the wire namespace comes from the CLR namespace. Moving these
    /// classes to another namespace changes the namespace the Connector's client must use.
    /// </summary>
    [DataContract]
    public abstract class CBaseRequest
    {
        [DataMember]
        public UserInfo UserInfo { get; set; }
    }

    [DataContract]
    public abstract class CBaseResponse
    {
        [DataMember]
        public ResultInfo ResultInfo { get; set; }
    }

    /// <summary>
    /// Base of the save request. It carries UserInfo itself, beside the action and the
    /// schedule's name and description.
    /// </summary>
    [DataContract]
    public abstract class CBaseSaveRequest
    {
        /// <summary>
        /// This class does not derive from CBaseRequest, so its UserInfo is its own member. On the
        /// wire, base members come first and each class's members are in alphabetical order:
        /// Action, Description, Name, UserInfo, then the save fields.
        /// </summary>
        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public UserInfo UserInfo { get; set; }
    }

    [DataContract]
    public class GetAllSchedulesJSONRequest : CBaseRequest
    {
        [DataMember]
        public string GUID { get; set; }
        [DataMember]
        public string[] Scopes { get; set; }
    }

    [DataContract]
    public class GetAllSchedulesJSONResponse : CBaseResponse
    {
        [DataMember]
        public string[][] MonthlyDaysOfMonth { get; set; }
        [DataMember]
        public string[][] MonthlyMonths { get; set; }
        [DataMember]
        public string[][] MonthlyOnThe { get; set; }
        [DataMember]
        public string[][] MonthlyOnTheDaysOfWeek { get; set; }
        /// <summary>
        /// Members typed object go out with their runtime type named. An element type the
        /// serializer doesn't know makes the reply fail to serialize.
        /// </summary>
        [DataMember]
        public object[][][] NextRunTimes { get; set; }
        [DataMember]
        public SchedulerLib.ScheduleSettings[] SSettings { get; set; }
        [DataMember]
        public string[][] VerboseConversion { get; set; }
        [DataMember]
        public string[][] WeeklyRecurEveryWeeksOn { get; set; }
    }

    /// <summary>
    /// Action is "New", "Modify" (of GUID) or "Copy" (of GUID, with the new Name and
    /// Description). The list fields are joined with "*&amp;*" when stored.
    /// </summary>
    [DataContract]
    public class SaveScheduleJSONRequest : CBaseSaveRequest
    {
        /// <summary>
        /// Every setting is a string, Enabled included. At service start a stored schedule is
        /// monitored only when Convert.ToBoolean reads its strEnabled as true. Text other than
        /// "True" or "False" (any case) fails there and the schedule is skipped; null reads as
        /// false.
        /// </summary>
        [DataMember]
        public string AdvancedRepeat { get; set; }
        [DataMember]
        public string AdvancedRepeatDuration { get; set; }
        [DataMember]
        public string AdvancedRepeatEvery { get; set; }
        [DataMember]
        public string AdvancedStop { get; set; }
        [DataMember]
        public string AdvancedStopOn { get; set; }
        [DataMember]
        public string DailyRecurEveryDays { get; set; }
        [DataMember]
        public string Enabled { get; set; }
        [DataMember]
        public string GUID { get; set; }
        [DataMember]
        public string[] MonthlyDaysOfMonth { get; set; }
        [DataMember]
        public string[] MonthlyMonths { get; set; }
        [DataMember]
        public string[] MonthlyOnThe { get; set; }
        [DataMember]
        public string[] MonthlyOnTheDaysOfWeek { get; set; }
        [DataMember]
        public string MonthlyType { get; set; }
        [DataMember]
        public string ScheduleType { get; set; }
        [DataMember]
        public string Scope { get; set; }
        [DataMember]
        public string StartOn { get; set; }
        [DataMember]
        public string WeeklyRecurEveryWeeks { get; set; }
        [DataMember]
        public string[] WeeklyRecurEveryWeeksOn { get; set; }
    }

    [DataContract]
    public class SaveScheduleJSONResponse : CBaseResponse
    {
        [DataMember]
        public string GUID { get; set; }
    }

    [DataContract]
    public class DeleteScheduleJSONRequest : CBaseRequest
    {
        [DataMember]
        public string GUID { get; set; }
    }

    [DataContract]
    public class DeleteScheduleJSONResponse : CBaseResponse
    {
        [DataMember]
        public string DeletedName { get; set; }
    }

    /// <summary>
    /// StartTimeTick 0 counts from now.
    /// </summary>
    [DataContract]
    public class GetMultipleNextRunTimesJSONRequest : CBaseRequest
    {
        [DataMember]
        public string GUID { get; set; }
        /// <summary>
        /// No range is enforced in the contract; the receiver decides what zero or a negative count
        /// means.
        /// </summary>
        [DataMember]
        public int NumberToGet { get; set; }
        [DataMember]
        public long StartTimeTick { get; set; }
    }

    [DataContract]
    public class GetMultipleNextRunTimesJSONResponse : CBaseResponse
    {
        [DataMember]
        public long LastRunTimeTick { get; set; }
        [DataMember]
        public object[][][] NextRunTimes { get; set; }
        [DataMember]
        public SchedulerLib.ScheduleSettings SSettings { get; set; }
    }

    [DataContract]
    public class GetAllMonitoringTasksJSONRequest : CBaseRequest
    {
        [DataMember]
        public string GUID { get; set; }
        /// <summary>
        /// An omitted TaskType arrives as All.
        /// </summary>
        [DataMember]
        public enumTaskType TaskType { get; set; }
    }

    [DataContract]
    public class GetAllMonitoringTasksJSONResponse : CBaseResponse
    {
        [DataMember]
        public SchedulerWindowsService.Task[] Tasks { get; set; }
    }

    [DataContract]
    public class RemoveAllMonitoringTasksJSONRequest : CBaseRequest
    {
        [DataMember]
        public enumTaskType TaskType { get; set; }
    }

    [DataContract]
    public class RemoveAllMonitoringTasksJSONResponse : CBaseResponse
    {
    }

    [DataContract]
    public class CreateMonitoringTaskJSONRequest : CBaseRequest
    {
        /// <summary>
        /// The task type is nested in SchedulerWindowsService. Moving it changes its data contract
        /// name and namespace for every caller.
        /// </summary>
        [DataMember]
        public SchedulerWindowsService.Task Task { get; set; }
    }

    [DataContract]
    public class CreateMonitoringTaskJSONResponse : CBaseResponse
    {
    }

    [DataContract]
    public class UpdateMonitoringTaskJSONRequest : CBaseRequest
    {
        [DataMember]
        public SchedulerWindowsService.Task Task { get; set; }
    }

    [DataContract]
    public class UpdateMonitoringTaskJSONResponse : CBaseResponse
    {
    }

    [DataContract]
    public class RemoveMonitoringTaskJSONRequest : CBaseRequest
    {
        [DataMember]
        public SchedulerWindowsService.Task Task { get; set; }
    }

    [DataContract]
    public class RemoveMonitoringTaskJSONResponse : CBaseResponse
    {
    }
}

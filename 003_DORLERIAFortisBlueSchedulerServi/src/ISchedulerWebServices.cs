using System.ServiceModel;

namespace DORLERIA.FortisBlue.SchedulerService
{
    /// <summary>
    /// The scheduler's operations. Each one first checks the caller's UserInfo through the
    /// AdministrationService (AuthenticateAdminJSON) and answers its ResultInfo when that fails.
    /// </summary>
    [ServiceContract(Namespace = "http://DORLERIA.FortisBlue.SchedulerService")]
    public interface ISchedulerWebServices
    {
        /// <summary>
        /// With no Action given, WCF builds it from the contract namespace, interface name and
        /// method name. Renaming any of the three changes what clients must send.
        /// </summary>
        [OperationContract]
        GetAllSchedulesJSONResponse GetAllSchedulesJSON(GetAllSchedulesJSONRequest request);

        [OperationContract]
        SaveScheduleJSONResponse SaveScheduleJSON(SaveScheduleJSONRequest request);

        [OperationContract]
        DeleteScheduleJSONResponse DeleteScheduleJSON(DeleteScheduleJSONRequest request);

        [OperationContract]
        GetMultipleNextRunTimesJSONResponse GetMultipleNextRunTimesJSON(GetMultipleNextRunTimesJSONRequest request);

        [OperationContract]
        GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSON(GetAllMonitoringTasksJSONRequest request);

        /// <summary>
        /// TaskType left out of the request arrives as All (0).
        /// </summary>
        [OperationContract]
        RemoveAllMonitoringTasksJSONResponse RemoveAllMonitoringTasksJSON(RemoveAllMonitoringTasksJSONRequest request);

        [OperationContract]
        CreateMonitoringTaskJSONResponse CreateMonitoringTaskJSON(CreateMonitoringTaskJSONRequest request);

        [OperationContract]
        UpdateMonitoringTaskJSONResponse UpdateMonitoringTaskJSON(UpdateMonitoringTaskJSONRequest request);

        [OperationContract]
        RemoveMonitoringTaskJSONResponse RemoveMonitoringTaskJSON(RemoveMonitoringTaskJSONRequest request);
    }
}

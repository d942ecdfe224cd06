using DORLERIA.FortisBlue.SchedulerService;

namespace WebflowServiceProxy.FBSchedulerService {
    
    /// <summary>
    /// The client's contract of the scheduler service (003), named FBSchedulerService.ISchedulerWebServices
    /// in the configuration, where IsServiceRunning finds it in this namespace; its operations are 003's.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://DORLERIA.FortisBlue.SchedulerService", ConfigurationName="FBSchedulerService.ISchedulerWebServices")]
    public interface ISchedulerWebServices : DORLERIA.FortisBlue.SchedulerService.ISchedulerWebServices {
    }
    
    /// <summary>
    /// The client of the scheduler service (003), on its own contract and data contracts.
    /// </summary>
    public class SchedulerWebServicesClient : System.ServiceModel.ClientBase<ISchedulerWebServices>, ISchedulerWebServices {
        
        /// <summary>
        /// The name must match a client endpoint in the configuration whose contract is
        /// FBSchedulerService.ISchedulerWebServices; ClientBase throws if none matches.
        /// </summary>
        public SchedulerWebServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Each operation hands the request to the channel unchanged and returns the service's
        /// reply. A communication failure surfaces as an exception here, and callers catch it.
        /// </summary>
        public GetAllSchedulesJSONResponse GetAllSchedulesJSON(GetAllSchedulesJSONRequest request) {
            return base.Channel.GetAllSchedulesJSON(request);
        }
        
        public SaveScheduleJSONResponse SaveScheduleJSON(SaveScheduleJSONRequest request) {
            return base.Channel.SaveScheduleJSON(request);
        }
        
        public DeleteScheduleJSONResponse DeleteScheduleJSON(DeleteScheduleJSONRequest request) {
            return base.Channel.DeleteScheduleJSON(request);
        }
        
        public GetMultipleNextRunTimesJSONResponse GetMultipleNextRunTimesJSON(GetMultipleNextRunTimesJSONRequest request) {
            return base.Channel.GetMultipleNextRunTimesJSON(request);
        }
        
        public GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSON(GetAllMonitoringTasksJSONRequest request) {
            return base.Channel.GetAllMonitoringTasksJSON(request);
        }
        
        /// <summary>
        /// Removal and creation are separate calls, so a caller that removes and then creates is
        /// not atomic.
        /// </summary>
        public RemoveAllMonitoringTasksJSONResponse RemoveAllMonitoringTasksJSON(RemoveAllMonitoringTasksJSONRequest request) {
            return base.Channel.RemoveAllMonitoringTasksJSON(request);
        }
        
        public CreateMonitoringTaskJSONResponse CreateMonitoringTaskJSON(CreateMonitoringTaskJSONRequest request) {
            return base.Channel.CreateMonitoringTaskJSON(request);
        }
        
        public UpdateMonitoringTaskJSONResponse UpdateMonitoringTaskJSON(UpdateMonitoringTaskJSONRequest request) {
            return base.Channel.UpdateMonitoringTaskJSON(request);
        }
        
        public RemoveMonitoringTaskJSONResponse RemoveMonitoringTaskJSON(RemoveMonitoringTaskJSONRequest request) {
            return base.Channel.RemoveMonitoringTaskJSON(request);
        }
    }
}

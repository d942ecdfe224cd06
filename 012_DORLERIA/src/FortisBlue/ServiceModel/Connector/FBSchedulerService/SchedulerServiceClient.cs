namespace DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService {
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://DORLERIA.FortisBlue.SchedulerService", ConfigurationName="FBSchedulerService.ISchedulerWebServices")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISchedulerWebServices {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/GetAllSchedulesJSON", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/GetAllSchedulesJSONRespo" +
            "nse")]
        GetAllSchedulesJSONResponse GetAllSchedulesJSON(GetAllSchedulesJSONRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/SaveScheduleJSON", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/SaveScheduleJSONRespon" +
            "se")]
        SaveScheduleJSONResponse SaveScheduleJSON(SaveScheduleJSONRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/DeleteScheduleJSON", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/DeleteScheduleJSONRespo" +
            "nse")]
        DeleteScheduleJSONResponse DeleteScheduleJSON(DeleteScheduleJSONRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/GetMultipleNextRunTimesJSON", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/GetMultipleNextRunTimesJSO" +
            "NResponse")]
        GetMultipleNextRunTimesJSONResponse GetMultipleNextRunTimesJSON(GetMultipleNextRunTimesJSONRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/GetAllMonitoringTasksJSO" +
            "N", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/GetAllMonitoringTasksJSONResponse" +
            "")]
        GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSON(GetAllMonitoringTasksJSONRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/RemoveAllMonitoringTasksJS" +
            "ON", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/RemoveAllMonitoringTasksJSONRe" +
            "sponse")]
        RemoveAllMonitoringTasksJSONResponse RemoveAllMonitoringTasksJSON(RemoveAllMonitoringTasksJSONRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/CreateMonitoringTaskJSON" +
            "", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/CreateMonitoringTaskJSONRespons" +
            "e")]
        CreateMonitoringTaskJSONResponse CreateMonitoringTaskJSON(CreateMonitoringTaskJSONRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/UpdateMonitoringTaskJSON" +
            "", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/UpdateMonitoringTaskJSONRespons" +
            "e")]
        UpdateMonitoringTaskJSONResponse UpdateMonitoringTaskJSON(UpdateMonitoringTaskJSONRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/RemoveMonitoringTaskJSON" +
            "", ReplyAction="http://DORLERIA.FortisBlue.SchedulerService/ISchedulerWebServices/RemoveMonitoringTaskJSONRespons" +
            "e")]
        RemoveMonitoringTaskJSONResponse RemoveMonitoringTaskJSON(RemoveMonitoringTaskJSONRequest request);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="enumTaskType", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum enumTaskType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebflowProcess = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailMonitor = 2,
    }
}

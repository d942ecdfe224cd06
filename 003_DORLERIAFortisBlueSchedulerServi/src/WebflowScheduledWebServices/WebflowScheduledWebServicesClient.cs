using System.Runtime.Serialization;
using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices
{
    /// <summary>
    /// The client side of the Webflow Windows service's operations (WebflowServices, part 009) that
    /// the scheduler calls; same wire names as 009's contracts.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://WebflowServices", ConfigurationName = "WebflowScheduledWebServices.IWebflowScheduledWebServices")]
    public interface IWebflowScheduledWebServices
    {
        [System.ServiceModel.OperationContractAttribute()]
        GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON(FBAdministrationService.GetInitialTaskListToMonitorJSONGenericRequest request);

        /// <summary>
        /// One-way: no reply and no fault come back. The caller learns only whether the message
        /// could be sent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay = true)]
        void RunScheduledProcessJSON(RunScheduledProcessJSONRequest request);
    }

    public class WebflowScheduledWebServicesClient : System.ServiceModel.ClientBase<IWebflowScheduledWebServices>, IWebflowScheduledWebServices
    {
        public WebflowScheduledWebServicesClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON(FBAdministrationService.GetInitialTaskListToMonitorJSONGenericRequest request)
        {
            return base.Channel.GetInitialTaskListToMonitorJSON(request);
        }

        public void RunScheduledProcessJSON(RunScheduledProcessJSONRequest request)
        {
            base.Channel.RunScheduledProcessJSON(request);
        }
    }

    /// <summary>
    /// Members travel by name, so these names must match those of the WebflowServices enum.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/WebflowServices")]
    public enum enumProcessStartType
    {
        [EnumMember]
        New = 0,
        [EnumMember]
        Resume = 1,
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/WebflowServices")]
    public abstract class CBaseRequest
    {
        [DataMember]
        public UserInfo UserInfo { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/WebflowServices")]
    public abstract class CBaseResponse
    {
        [DataMember]
        public ResultInfo ResultInfo { get; set; }
    }

    // 009 answers the tasks in the scheduler's wire namespace, on its own CBaseResponse.
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetInitialTaskListToMonitorJSONGenericResponse : CBaseResponse
    {
        [DataMember]
        public SchedulerWindowsService.Task[] Tasks { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/WebflowServices")]
    public class RunScheduledProcessJSONRequest : CBaseRequest
    {
        [DataMember]
        public enumProcessStartType ProcessStartType { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string RunType { get; set; }
        /// <summary>
        /// Left unset for scheduled runs. RunTask fills only the fields of a scheduled start and
        /// sends no UserInfo.
        /// </summary>
        [DataMember]
        public string ManualRunUserName { get; set; }
        [DataMember]
        public string RunScheduleName { get; set; }
        [DataMember]
        public string RunScheduleGUID { get; set; }
    }
}

using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.SchedulerService.FBAdministrationService
{
    /// <summary>
    /// The client side of the AdministrationService operations the scheduler calls, on the
    /// DORLERIA.FortisBlue.DataContracts types; the task list in the scheduler's wire namespace.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://tempuri.org/", ConfigurationName = "FBAdministrationService.IAdministrationService")]
    public interface IAdministrationService
    {
        /// <summary>
        /// The Action and ReplyAction strings are the wire names and must match the service's
        /// exactly. Renaming the C# method does not change them. This action carries no "JSON"
        /// suffix, unlike the Webflow operation of the same purpose.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAdministrationService/AuthenticateAdminJSON", ReplyAction = "http://tempuri.org/IAdministrationService/AuthenticateAdminJSONResponse")]
        AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAdministrationService/GetInitialTaskListToMonitor", ReplyAction = "http://tempuri.org/IAdministrationService/GetInitialTaskListToMonitorResponse")]
        GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitor(GetInitialTaskListToMonitorJSONGenericRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAdministrationService/EmailInboxMonitorInit", ReplyAction = "http://tempuri.org/IAdministrationService/EmailInboxMonitorInitResponse")]
        EmailInboxMonitorInitResponse EmailInboxMonitorInit(EmailInboxMonitorInitRequest request);
    }

    /// <summary>
    /// A new client is made for each call here. The endpoint configuration name must name a client
    /// endpoint in the config file, or the constructor throws InvalidOperationException.
    /// </summary>
    public class AdministrationServiceClient : System.ServiceModel.ClientBase<IAdministrationService>, IAdministrationService
    {
        public AdministrationServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request)
        {
            return base.Channel.AuthenticateAdminJSON(request);
        }

        public GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitor(GetInitialTaskListToMonitorJSONGenericRequest request)
        {
            return base.Channel.GetInitialTaskListToMonitor(request);
        }

        public EmailInboxMonitorInitResponse EmailInboxMonitorInit(EmailInboxMonitorInitRequest request)
        {
            return base.Channel.EmailInboxMonitorInit(request);
        }
    }

    /// <summary>
    /// Request and response use the scheduler's wire namespace, not the AdministrationService's. A
    /// member whose namespace differs from what the service sends is read as null or default
    /// instead of failing.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetInitialTaskListToMonitorJSONGenericRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthGUID { get; set; }
    }

    /// <summary>
    /// CBaseResponse here resolves to the scheduler's own one, so ResultInfo comes in the
    /// scheduler's namespace.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetInitialTaskListToMonitorJSONGenericResponse : CBaseResponse
    {
        /// <summary>
        /// Null when the reply carries no Tasks. OnStart's foreach then throws inside its try, and
        /// the error is logged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SchedulerWindowsService.Task[] Tasks { get; set; }
    }
}

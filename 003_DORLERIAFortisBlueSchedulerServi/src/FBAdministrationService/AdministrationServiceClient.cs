using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.SchedulerService.FBAdministrationService
{
    /// <summary>
    /// The client side of the AdministrationService operation the scheduler calls, on the
    /// DORLERIA.FortisBlue.DataContracts types.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://tempuri.org/", ConfigurationName = "FBAdministrationService.IAdministrationService")]
    public interface IAdministrationService
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAdministrationService/AuthenticateAdminJSON", ReplyAction = "http://tempuri.org/IAdministrationService/AuthenticateAdminJSONResponse")]
        AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request);
    }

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
    }
}

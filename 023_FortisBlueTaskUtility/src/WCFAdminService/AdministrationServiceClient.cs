using DORLERIA.FortisBlue.DataContracts;

namespace FortisBlue.TaskUtility.WCFAdminService {
    
    /// <summary>
    /// The client side of the AdministrationService operation the task utility calls, on the
    /// DORLERIA.FortisBlue.DataContracts types.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WCFAdminService.IAdministrationService")]
    public interface IAdministrationService {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IAdministrationService/FullTextReIndex")]
        void FullTextReIndex(FTReIndexTaskRunRequest request);
    }
    
    public class AdministrationServiceClient : System.ServiceModel.ClientBase<IAdministrationService>, IAdministrationService {
        
        public AdministrationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public void FullTextReIndex(FTReIndexTaskRunRequest request) {
            base.Channel.FullTextReIndex(request);
        }
    }
}

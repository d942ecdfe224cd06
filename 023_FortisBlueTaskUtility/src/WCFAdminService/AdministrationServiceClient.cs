using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;

namespace FortisBlue.TaskUtility.WCFAdminService {
    
    /// <summary>
    /// The client of 024's AdministrationService: a channel of IAdministrationService from the
    /// endpoint of the given name in the .exe.config, with the operation the task utility calls.
    /// </summary>
    public class AdministrationServiceClient {
        
        private ChannelFactory<IAdministrationService> factory;
        
        private IAdministrationService channel;
        
        public AdministrationServiceClient(string endpointConfigurationName) {
            factory = new ChannelFactory<IAdministrationService>(endpointConfigurationName);
            channel = factory.CreateChannel();
        }
        
        public void FullTextReIndex(FTReIndexTaskRunRequest request) {
            channel.FullTextReIndex(request);
        }
        
        public void Close() {
            factory.Close();
        }
    }
}

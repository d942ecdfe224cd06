using System.ServiceModel;
using DORLERIA.FortisBlue.ServiceModel;

namespace WebflowServiceProxy.FBDocumentService {
    
    /// <summary>
    /// The client of the FortisBlue DocumentService (024's contract, 013's types) at the named
    /// client endpoint; callers talk through CreateChannel().
    /// </summary>
    public class DocumentServiceClient : ChannelFactory<IDocumentService> {
        
        public DocumentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
    }
}

namespace WebflowServiceProxy.FBAdministrationService {
    
    /// <summary>
    /// The client of the FortisBlue AdministrationService (024's contract, 013's types) at the
    /// named client endpoint; callers talk through CreateChannel().
    /// </summary>
    public class AdministrationServiceClient : ChannelFactory<IAdministrationService> {
        
        public AdministrationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
    }
}

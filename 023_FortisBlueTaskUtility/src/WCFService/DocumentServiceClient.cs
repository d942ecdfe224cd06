using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;

namespace FortisBlue.TaskUtility.WCFService {
    
    /// <summary>
    /// The client of 024's DocumentService: a channel of IDocumentService from the endpoint of the
    /// given name in the .exe.config, with the operations the task utility calls.
    /// </summary>
    public class DocumentServiceClient {
        
        /// <summary>
        /// The factory owns the one channel made in the constructor. Closing the factory also
        /// closes that channel, so Close is the only teardown this class needs.
        /// </summary>
        private ChannelFactory<IDocumentService> factory;
        
        private IDocumentService channel;
        
        public DocumentServiceClient(string endpointConfigurationName) {
            // The endpoint name is looked up in the .exe.config here. A name that isn't there
            // fails in the constructor, not at the first call.
            factory = new ChannelFactory<IDocumentService>(endpointConfigurationName);
            // Every operation below shares this single channel. Once it faults, each later call
            // through it fails until a new DocumentServiceClient is built.
            channel = factory.CreateChannel();
        }
        
        public DatabaseGetListRespond DatabaseGetList(DatabaseGetListRequest request) {
            return channel.DatabaseGetList(request);
        }
        
        public InboxesGetListResponse InboxGetList(InboxesGetListRequest request) {
            return channel.InboxGetList(request);
        }
        
        public ProcessGetListResponse ProcessGetList(ProcessGetListRequest request) {
            return channel.ProcessGetList(request);
        }
        
        public ProcessRunResponse ProcessRun(ProcessRunRequest request) {
            return channel.ProcessRun(request);
        }
        
        public ProcessRuleRunResponse ProcessRuleRun(ProcessRuleRunRequest request) {
            return channel.ProcessRuleRun(request);
        }
        
        public BatchImportTaskRunResponse BatchImportTaskRun(BatchImportTaskRunRequest request) {
            return channel.BatchImportTaskRun(request);
        }
        
        /// <summary>
        /// After Close, any operation on this instance throws, because the channel it uses is
        /// closed with the factory.
        /// </summary>
        public void Close() {
            factory.Close();
        }
    }
}

using DORLERIA.FortisBlue.DataContracts;

namespace FortisBlue.TaskUtility.WCFService {
    
    /// <summary>
    /// The client side of the DocumentService operations the task utility calls, on the
    /// DORLERIA.FortisBlue.DataContracts types.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WCFService.IDocumentService")]
    public interface IDocumentService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseGetList", ReplyAction="http://tempuri.org/IDocumentService/DatabaseGetListResponse")]
        DatabaseGetListRespond DatabaseGetList(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/InboxGetList", ReplyAction="http://tempuri.org/IDocumentService/InboxGetListResponse")]
        InboxesGetListResponse InboxGetList(InboxesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessGetList", ReplyAction="http://tempuri.org/IDocumentService/ProcessGetListResponse")]
        ProcessGetListResponse ProcessGetList(ProcessGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessRun", ReplyAction="http://tempuri.org/IDocumentService/ProcessRunResponse")]
        ProcessRunResponse ProcessRun(ProcessRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessRuleRun", ReplyAction="http://tempuri.org/IDocumentService/ProcessRuleRunResponse")]
        ProcessRuleRunResponse ProcessRuleRun(ProcessRuleRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskRun", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskRunResponse")]
        BatchImportTaskRunResponse BatchImportTaskRun(BatchImportTaskRunRequest request);
    }
    
    public class DocumentServiceClient : System.ServiceModel.ClientBase<IDocumentService>, IDocumentService {
        
        public DocumentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DatabaseGetListRespond DatabaseGetList(DatabaseGetListRequest request) {
            return base.Channel.DatabaseGetList(request);
        }
        
        public InboxesGetListResponse InboxGetList(InboxesGetListRequest request) {
            return base.Channel.InboxGetList(request);
        }
        
        public ProcessGetListResponse ProcessGetList(ProcessGetListRequest request) {
            return base.Channel.ProcessGetList(request);
        }
        
        public ProcessRunResponse ProcessRun(ProcessRunRequest request) {
            return base.Channel.ProcessRun(request);
        }
        
        public ProcessRuleRunResponse ProcessRuleRun(ProcessRuleRunRequest request) {
            return base.Channel.ProcessRuleRun(request);
        }
        
        public BatchImportTaskRunResponse BatchImportTaskRun(BatchImportTaskRunRequest request) {
            return base.Channel.BatchImportTaskRun(request);
        }
    }
}

using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServiceProxy.FBAdministrationService {
    
    /// <summary>
    /// The client side of the AdministrationService operations the Webflow service calls, on the
    /// DORLERIA.FortisBlue.DataContracts types.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FBAdministrationService.IAdministrationService")]
    public interface IAdministrationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuthenticateAdminJSON", ReplyAction="http://tempuri.org/IAdministrationService/AuthenticateAdminJSONResponse")]
        AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ConfigAdminGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/ConfigAdminGetJSONResponse")]
        ConfigAdminGetResponse ConfigAdminGetJSON(ConfigAdminGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeGetJSONResponse")]
        DocumentTypeGetResponse DocumentTypeGetJSON(DocumentTypeGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypesGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypesGetListJSONResponse")]
        DocumentTypesGetListResponse DocumentTypesGetListJSON(DocumentTypesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupGetJSONResponse")]
        GroupGetResponse GroupGetJSON(GroupGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupNamesOfUserGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupNamesOfUserGetJSONResponse")]
        GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON(GroupNamesOfUserGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupsAndUsersGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupsAndUsersGetJSONResponse")]
        GroupsAndUsersGetResponse GroupsAndUsersGetJSON(GroupsAndUsersGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/LicenseInfoGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/LicenseInfoGetJSONResponse")]
        LicenseInfoGetResponse LicenseInfoGetJSON(LicenseInfoGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowAuditEventCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowAuditEventCreateJSONResponse")]
        WorkflowAuditEventCreateResponse WorkflowAuditEventCreateJSON(WorkflowAuditEventCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryCreateJSONResponse")]
        WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreateJSON(WorkflowRunHistoryEntryCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryDeleteJSONResponse")]
        WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDeleteJSON(WorkflowRunHistoryEntryDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryUpdateJSONResponse")]
        WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdateJSON(WorkflowRunHistoryEntryUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryGetJSONResponse")]
        WorkflowRunHistoryGetResponse WorkflowRunHistoryGetJSON(WorkflowRunHistoryGetRequest request);
    }
    
    public class AdministrationServiceClient : System.ServiceModel.ClientBase<IAdministrationService>, IAdministrationService {
        
        public AdministrationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request) {
            return base.Channel.AuthenticateAdminJSON(request);
        }
        
        public ConfigAdminGetResponse ConfigAdminGetJSON(ConfigAdminGetRequest request) {
            return base.Channel.ConfigAdminGetJSON(request);
        }
        
        public DocumentTypeGetResponse DocumentTypeGetJSON(DocumentTypeGetRequest request) {
            return base.Channel.DocumentTypeGetJSON(request);
        }
        
        public DocumentTypesGetListResponse DocumentTypesGetListJSON(DocumentTypesGetListRequest request) {
            return base.Channel.DocumentTypesGetListJSON(request);
        }
        
        public GroupGetResponse GroupGetJSON(GroupGetRequest request) {
            return base.Channel.GroupGetJSON(request);
        }
        
        public GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON(GroupNamesOfUserGetRequest request) {
            return base.Channel.GroupNamesOfUserGetJSON(request);
        }
        
        public GroupsAndUsersGetResponse GroupsAndUsersGetJSON(GroupsAndUsersGetRequest request) {
            return base.Channel.GroupsAndUsersGetJSON(request);
        }
        
        public LicenseInfoGetResponse LicenseInfoGetJSON(LicenseInfoGetRequest request) {
            return base.Channel.LicenseInfoGetJSON(request);
        }
        
        public WorkflowAuditEventCreateResponse WorkflowAuditEventCreateJSON(WorkflowAuditEventCreateRequest request) {
            return base.Channel.WorkflowAuditEventCreateJSON(request);
        }
        
        public WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreateJSON(WorkflowRunHistoryEntryCreateRequest request) {
            return base.Channel.WorkflowRunHistoryEntryCreateJSON(request);
        }
        
        public WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDeleteJSON(WorkflowRunHistoryEntryDeleteRequest request) {
            return base.Channel.WorkflowRunHistoryEntryDeleteJSON(request);
        }
        
        public WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdateJSON(WorkflowRunHistoryEntryUpdateRequest request) {
            return base.Channel.WorkflowRunHistoryEntryUpdateJSON(request);
        }
        
        public WorkflowRunHistoryGetResponse WorkflowRunHistoryGetJSON(WorkflowRunHistoryGetRequest request) {
            return base.Channel.WorkflowRunHistoryGetJSON(request);
        }
    }
}

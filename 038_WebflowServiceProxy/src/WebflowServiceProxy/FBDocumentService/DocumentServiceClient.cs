using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServiceProxy.FBDocumentService {
    
    /// <summary>
    /// The client side of the DocumentService operations the Webflow service calls, on the
    /// DORLERIA.FortisBlue.DataContracts types.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FBDocumentService.IDocumentService")]
    public interface IDocumentService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AuthenticateUserJSON", ReplyAction="http://tempuri.org/IDocumentService/AuthenticateUserJSONResponse")]
        AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateGetJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateGetJSONResponse")]
        CaptureTemplateGetResponse CaptureTemplateGetJSON(CaptureTemplateGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateGetListJSONResponse")]
        CaptureTemplateGetListResponse CaptureTemplateGetListJSON(CaptureTemplateGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateRunJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateRunJSONResponse")]
        CaptureTemplateRunResponse CaptureTemplateRunJSON(CaptureTemplateRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseFolderTreeGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseFolderTreeGetListJSONResponse")]
        DatabaseGetListRespond DatabaseFolderTreeGetListJSON(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseGetListJSONResponse")]
        DatabaseGetListRespond DatabaseGetListJSON(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseLookupValuesGetJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseLookupValuesGetJSONResponse")]
        DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSON(DatabaseLookupValuesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentDeleteJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentDeleteJSONResponse")]
        DocumentDeleteResponse DocumentDeleteJSON(DocumentDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetJSONResponse")]
        DocumentGetResponse DocumentGetJSON(DocumentGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentMoveJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentMoveJSONResponse")]
        DocumentMoveResponse DocumentMoveJSON(DocumentMoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentPropertiesUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentPropertiesUpdateJSONResponse")]
        DocumentPropertiesUpdateResponse DocumentPropertiesUpdateJSON(DocumentPropertiesUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentUpdateJSONResponse")]
        DocumentUpdateResponse DocumentUpdateJSON(DocumentUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryGet", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryGetResponse")]
        FederatedQueryGetResponse FederatedQueryGet(FederatedQueryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryRunAdHocByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryRunAdHocByTypeJSONResponse")]
        FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSON(FederatedQueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderCreateJSONResponse")]
        FolderCreateResponse FolderCreateJSON(FolderCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderGetJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderGetJSONResponse")]
        FolderGetResponse FolderGetJSON(FolderGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderGetListJSONResponse")]
        FolderGetListRespond FolderGetListJSON(FolderGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/InboxGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/InboxGetListJSONResponse")]
        InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/LogoutUser", ReplyAction="http://tempuri.org/IDocumentService/LogoutUserResponse")]
        AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/OutputDocumentJSON", ReplyAction="http://tempuri.org/IDocumentService/OutputDocumentJSONResponse")]
        OutputDocumentResponse OutputDocumentJSON(OutputDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PickListGetListWithDataJSON", ReplyAction="http://tempuri.org/IDocumentService/PickListGetListWithDataJSONResponse")]
        PickListGetListWithDataRespond PickListGetListWithDataJSON(PickListGetListWithDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryGetJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryGetJSONResponse")]
        QueryGetResponse QueryGetJSON(QueryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryGetTypesAndPromptsJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryGetTypesAndPromptsJSONResponse")]
        QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSON(QueryGetTypesAndPromptsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryPromptsGetJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryPromptsGetJSONResponse")]
        QueryPromptsGetRespond QueryPromptsGetJSON(QueryPromptsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryRun", ReplyAction="http://tempuri.org/IDocumentService/QueryRunResponse")]
        QueryRunResponse QueryRun(QueryRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryRunByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryRunByTypeJSONResponse")]
        QueryRunByTypeResponse QueryRunByTypeJSON(QueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RenderPagesAndDataGetJSON", ReplyAction="http://tempuri.org/IDocumentService/RenderPagesAndDataGetJSONResponse")]
        RenderPagesAndDataGetRespond RenderPagesAndDataGetJSON(RenderPagesAndDataGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SecurityPoliciesGetJSON", ReplyAction="http://tempuri.org/IDocumentService/SecurityPoliciesGetJSONResponse")]
        SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SimpleQueryRun", ReplyAction="http://tempuri.org/IDocumentService/SimpleQueryRunResponse")]
        SimpleQueryRunResponse SimpleQueryRun(SimpleQueryRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SimpleQueryRunByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/SimpleQueryRunByTypeJSONResponse")]
        SimpleQueryRunByTypeResponse SimpleQueryRunByTypeJSON(SimpleQueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypeGetInfoJSON", ReplyAction="http://tempuri.org/IDocumentService/TypeGetInfoJSONResponse")]
        TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesGetDefinitionByDB", ReplyAction="http://tempuri.org/IDocumentService/TypesGetDefinitionByDBResponse")]
        TypesGetDefinitionByDBResponse TypesGetDefinitionByDB(TypesGetDefinitionByDBRequest request);
    }
    
    public class DocumentServiceClient : System.ServiceModel.ClientBase<IDocumentService>, IDocumentService {
        
        public DocumentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request) {
            return base.Channel.AuthenticateUserJSON(request);
        }
        
        public CaptureTemplateGetResponse CaptureTemplateGetJSON(CaptureTemplateGetRequest request) {
            return base.Channel.CaptureTemplateGetJSON(request);
        }
        
        public CaptureTemplateGetListResponse CaptureTemplateGetListJSON(CaptureTemplateGetListRequest request) {
            return base.Channel.CaptureTemplateGetListJSON(request);
        }
        
        public CaptureTemplateRunResponse CaptureTemplateRunJSON(CaptureTemplateRunRequest request) {
            return base.Channel.CaptureTemplateRunJSON(request);
        }
        
        public DatabaseGetListRespond DatabaseFolderTreeGetListJSON(DatabaseGetListRequest request) {
            return base.Channel.DatabaseFolderTreeGetListJSON(request);
        }
        
        public DatabaseGetListRespond DatabaseGetListJSON(DatabaseGetListRequest request) {
            return base.Channel.DatabaseGetListJSON(request);
        }
        
        public DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSON(DatabaseLookupValuesGetRequest request) {
            return base.Channel.DatabaseLookupValuesGetJSON(request);
        }
        
        public DocumentDeleteResponse DocumentDeleteJSON(DocumentDeleteRequest request) {
            return base.Channel.DocumentDeleteJSON(request);
        }
        
        public DocumentGetResponse DocumentGetJSON(DocumentGetRequest request) {
            return base.Channel.DocumentGetJSON(request);
        }
        
        public DocumentMoveResponse DocumentMoveJSON(DocumentMoveRequest request) {
            return base.Channel.DocumentMoveJSON(request);
        }
        
        public DocumentPropertiesUpdateResponse DocumentPropertiesUpdateJSON(DocumentPropertiesUpdateRequest request) {
            return base.Channel.DocumentPropertiesUpdateJSON(request);
        }
        
        public DocumentUpdateResponse DocumentUpdateJSON(DocumentUpdateRequest request) {
            return base.Channel.DocumentUpdateJSON(request);
        }
        
        public FederatedQueryGetResponse FederatedQueryGet(FederatedQueryGetRequest request) {
            return base.Channel.FederatedQueryGet(request);
        }
        
        public FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSON(FederatedQueryRunByTypeRequest request) {
            return base.Channel.FederatedQueryRunAdHocByTypeJSON(request);
        }
        
        public FolderCreateResponse FolderCreateJSON(FolderCreateRequest request) {
            return base.Channel.FolderCreateJSON(request);
        }
        
        public FolderGetResponse FolderGetJSON(FolderGetRequest request) {
            return base.Channel.FolderGetJSON(request);
        }
        
        public FolderGetListRespond FolderGetListJSON(FolderGetListRequest request) {
            return base.Channel.FolderGetListJSON(request);
        }
        
        public InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request) {
            return base.Channel.InboxGetListJSON(request);
        }
        
        public AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request) {
            return base.Channel.LogoutUser(request);
        }
        
        public OutputDocumentResponse OutputDocumentJSON(OutputDocumentRequest request) {
            return base.Channel.OutputDocumentJSON(request);
        }
        
        public PickListGetListWithDataRespond PickListGetListWithDataJSON(PickListGetListWithDataRequest request) {
            return base.Channel.PickListGetListWithDataJSON(request);
        }
        
        public QueryGetResponse QueryGetJSON(QueryGetRequest request) {
            return base.Channel.QueryGetJSON(request);
        }
        
        public QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSON(QueryGetTypesAndPromptsRequest request) {
            return base.Channel.QueryGetTypesAndPromptsJSON(request);
        }
        
        public QueryPromptsGetRespond QueryPromptsGetJSON(QueryPromptsGetRequest request) {
            return base.Channel.QueryPromptsGetJSON(request);
        }
        
        public QueryRunResponse QueryRun(QueryRunRequest request) {
            return base.Channel.QueryRun(request);
        }
        
        public QueryRunByTypeResponse QueryRunByTypeJSON(QueryRunByTypeRequest request) {
            return base.Channel.QueryRunByTypeJSON(request);
        }
        
        public RenderPagesAndDataGetRespond RenderPagesAndDataGetJSON(RenderPagesAndDataGetRequest request) {
            return base.Channel.RenderPagesAndDataGetJSON(request);
        }
        
        public SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request) {
            return base.Channel.SecurityPoliciesGetJSON(request);
        }
        
        public SimpleQueryRunResponse SimpleQueryRun(SimpleQueryRunRequest request) {
            return base.Channel.SimpleQueryRun(request);
        }
        
        public SimpleQueryRunByTypeResponse SimpleQueryRunByTypeJSON(SimpleQueryRunByTypeRequest request) {
            return base.Channel.SimpleQueryRunByTypeJSON(request);
        }
        
        public TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request) {
            return base.Channel.TypeGetInfoJSON(request);
        }
        
        public TypesGetDefinitionByDBResponse TypesGetDefinitionByDB(TypesGetDefinitionByDBRequest request) {
            return base.Channel.TypesGetDefinitionByDB(request);
        }
    }
}

namespace UserClient.WCFService {
    using DORLERIA.FortisBlue.DataContracts;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DocumentServiceClient : System.ServiceModel.ClientBase<IDocumentService>, IDocumentService {

        public DocumentServiceClient() {
        }

        public DocumentServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public DocumentServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public DocumentServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public DocumentServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public DocumentCheckOutResponse DocumentCheckOut(DocumentCheckOutRequest request) {
            return base.Channel.DocumentCheckOut(request);
        }
        
        public DocumentCheckOutResponse DocumentCheckOutJSON(DocumentCheckOutRequest request) {
            return base.Channel.DocumentCheckOutJSON(request);
        }        

        public DocumentUndoCheckOutResponse DocumentUndoCheckOut(DocumentUndoCheckOutRequest request) {
            return base.Channel.DocumentUndoCheckOut(request);
        }

        public DocumentUndoCheckOutResponse DocumentUndoCheckOutJSON(DocumentUndoCheckOutRequest request) {
            return base.Channel.DocumentUndoCheckOutJSON(request);
        }
        
        public DocumentCheckInResponse DocumentCheckIn(DocumentCheckInRequest request) {
            return base.Channel.DocumentCheckIn(request);
        }
        
        public DocumentCheckInResponse DocumentCheckInJSON(DocumentCheckInRequest request) {
            return base.Channel.DocumentCheckInJSON(request);
        }
        
        public DocumentGetVersionHistoryResponse DocumentGetVersionHistory(DocumentGetVersionHistoryRequest request) {
            return base.Channel.DocumentGetVersionHistory(request);
        }
        
        public DocumentGetVersionHistoryResponse DocumentGetVersionHistoryJSON(DocumentGetVersionHistoryRequest request) {
            return base.Channel.DocumentGetVersionHistoryJSON(request);
        }
        
        public DocumentGetRelatedDocsResponse DocumentGetRelatedDocs(DocumentGetRelatedDocsRequest request) {
            return base.Channel.DocumentGetRelatedDocs(request);
        }
        
        public DocumentGetRelatedDocsResponse DocumentGetRelatedDocsJSON(DocumentGetRelatedDocsRequest request) {
            return base.Channel.DocumentGetRelatedDocsJSON(request);
        }
        
        public DocumentSetMasterVersionResponse DocumentSetMasterVersion(DocumentSetMasterVersionRequest request) {
            return base.Channel.DocumentSetMasterVersion(request);
        }
        
        public DocumentSetMasterVersionResponse DocumentSetMasterVersionJSON(DocumentSetMasterVersionRequest request) {
            return base.Channel.DocumentSetMasterVersionJSON(request);
        }
        
        public DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionId(DocumentGetWorkingVersionIdRequest request) {
            return base.Channel.DocumentGetWorkingVersionId(request);
        }
        
        public DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionIdJSON(DocumentGetWorkingVersionIdRequest request) {
            return base.Channel.DocumentGetWorkingVersionIdJSON(request);
        }
        
        public DocumentGetMasterVersionIdResponse DocumentGetMasterVersionId(DocumentGetMasterVersionIdRequest request) {
            return base.Channel.DocumentGetMasterVersionId(request);
        }
        
        public DocumentGetMasterVersionIdResponse DocumentGetMasterVersionIdJSON(DocumentGetMasterVersionIdRequest request) {
            return base.Channel.DocumentGetMasterVersionIdJSON(request);
        }

		public DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocuments(DocumentGetUsersCheckedOutDocumentsRequest request) {
            return base.Channel.DocumentGetUsersCheckedOutDocuments(request);
        }

		public DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocumentsJSON(DocumentGetUsersCheckedOutDocumentsRequest request) {
            return base.Channel.DocumentGetUsersCheckedOutDocumentsJSON(request);
        }

        public DatabaseLookupValuesGetResponse DatabaseLookupValuesGet(DatabaseLookupValuesGetRequest request) {
            return base.Channel.DatabaseLookupValuesGet(request);
        }
        
        public DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSON(DatabaseLookupValuesGetRequest request) {
            return base.Channel.DatabaseLookupValuesGetJSON(request);
        }

        public ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinks(ViewerIntegrationGetDocumentLinksRequest request)
        {
            return base.Channel.ViewerIntegrationGetDocumentLinks(request);
        }

        public ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinksJSON(ViewerIntegrationGetDocumentLinksRequest request)
        {
            return base.Channel.ViewerIntegrationGetDocumentLinksJSON(request);
        }

        public ViewerIntegrationInitResponse ViewerIntegrationInit(ViewerIntegrationInitRequest request)
        {
            return base.Channel.ViewerIntegrationInit(request);
        }

        public ViewerIntegrationInitResponse ViewerIntegrationInitJSON(ViewerIntegrationInitRequest request)
        {
            return base.Channel.ViewerIntegrationInitJSON(request);
        }

        public DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyName(DatabaseIdFromFriendlyNameRequest request) {
            return base.Channel.DatabaseIdFromFriendlyName(request);
        }
        
        public DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyNameJSON(DatabaseIdFromFriendlyNameRequest request) {
            return base.Channel.DatabaseIdFromFriendlyNameJSON(request);
        }
        
        public QueryIdFromFriendlyNameResponse QueryIdFromFriendlyName(QueryIdFromFriendlyNameRequest request) {
            return base.Channel.QueryIdFromFriendlyName(request);
        }
        
        public QueryIdFromFriendlyNameResponse QueryIdFromFriendlyNameJSON(QueryIdFromFriendlyNameRequest request) {
            return base.Channel.QueryIdFromFriendlyNameJSON(request);
        }

        public ProcessGetQueriesResponse ProcessGetQueries(ProcessGetQueriesRequest request) {
            return base.Channel.ProcessGetQueries(request);
        }

        public ProcessGetQueriesResponse ProcessGetQueriesJSON(ProcessGetQueriesRequest request) {
            return base.Channel.ProcessGetQueriesJSON(request);
        }

        public ProcessRunResponse ProcessRun(ProcessRunRequest request) {
            return base.Channel.ProcessRun(request);
        }

        public ProcessRunResponse ProcessRunJSON(ProcessRunRequest request) {
            return base.Channel.ProcessRunJSON(request);
        }

        public ProcessRuleRunResponse ProcessRuleRun(ProcessRuleRunRequest request) {
            return base.Channel.ProcessRuleRun(request);
        }

        public ProcessRuleRunResponse ProcessRuleRunJSON(ProcessRuleRunRequest request) {
            return base.Channel.ProcessRuleRunJSON(request);
        }

        public ProcessRunAllResponse ProcessRunAll(ProcessRunAllRequest request) {
            return base.Channel.ProcessRunAll(request);
        }

        public ProcessRunAllResponse ProcessRunAllJSON(ProcessRunAllRequest request) {
            return base.Channel.ProcessRunAllJSON(request);
        }

        public void ReIndexTables(AuthenticateUserRequest request) {
             base.Channel.ReIndexTables(request);
        }
        
        public void ReIndexTablesJSON(AuthenticateUserRequest request) {
             base.Channel.ReIndexTablesJSON(request);
        }
        
        public SharePointDocumentGetResponse SharePointDocumentGet(SharePointDocumentGetRequest request) {
            return base.Channel.SharePointDocumentGet(request);
        }
        
        public SharePointDocumentGetResponse SharePointDocumentGetJSON(SharePointDocumentGetRequest request) {
            return base.Channel.SharePointDocumentGetJSON(request);
        }

        public FederatedSearchResponse FederatedSearch(FederatedSearchRequest request) {
            return base.Channel.FederatedSearch(request);
        }
        
        public FederatedSearchResponse FederatedSearchJSON(FederatedSearchRequest request) {
            return base.Channel.FederatedSearchJSON(request);
        }

         public BatchImportTaskCreateResponse BatchImportTaskCreate(BatchImportTaskCreateRequest request) {
            return base.Channel.BatchImportTaskCreate(request);
        }
        
        public BatchImportTaskCreateResponse BatchImportTaskCreateJSON(BatchImportTaskCreateRequest request) {
            return base.Channel.BatchImportTaskCreateJSON(request);
        }
        
        public BatchImportTaskDeleteResponse BatchImportTaskDelete(BatchImportTaskDeleteRequest request) {
            return base.Channel.BatchImportTaskDelete(request);
        }
        
        public BatchImportTaskDeleteResponse BatchImportTaskDeleteJSON(BatchImportTaskDeleteRequest request) {
            return base.Channel.BatchImportTaskDeleteJSON(request);
        }
        
        public BatchImportTaskGetResponse BatchImportTaskGet(BatchImportTaskGetRequest request) {
            return base.Channel.BatchImportTaskGet(request);
        }
        
        public BatchImportTaskGetResponse BatchImportTaskGetJSON(BatchImportTaskGetRequest request) {
            return base.Channel.BatchImportTaskGetJSON(request);
        }
        
        public BatchImportTaskGetListResponse BatchImportTaskGetList(BatchImportTaskGetListRequest request) {
            return base.Channel.BatchImportTaskGetList(request);
        }
        
        public BatchImportTaskGetListResponse BatchImportTaskGetListJSON(BatchImportTaskGetListRequest request) {
            return base.Channel.BatchImportTaskGetListJSON(request);
        }
        
        public BatchImportTaskUpdateResponse BatchImportTaskUpdate(BatchImportTaskUpdateRequest request) {
            return base.Channel.BatchImportTaskUpdate(request);
        }
        
        public BatchImportTaskUpdateResponse BatchImportTaskUpdateJSON(BatchImportTaskUpdateRequest request) {
            return base.Channel.BatchImportTaskUpdateJSON(request);
        }
        
        public BatchImportTaskRunResponse BatchImportTaskRun(BatchImportTaskRunRequest request) {
            return base.Channel.BatchImportTaskRun(request);
        }
        
        public BatchImportTaskRunResponse BatchImportTaskRunJSON(BatchImportTaskRunRequest request) {
            return base.Channel.BatchImportTaskRunJSON(request);
        }
        
        public AnnotationsInfoGetResponse AnnotationsInfoGet(AnnotationsInfoGetRequest request) {
            return base.Channel.AnnotationsInfoGet(request);
        }
        
        public AnnotationsInfoGetResponse AnnotationsInfoGetJSON(AnnotationsInfoGetRequest request) {
            return base.Channel.AnnotationsInfoGetJSON(request);
        }
        
        public void InboxFTReindex(InboxFTReindexRequest request) {
            base.Channel.InboxFTReindex(request);
        }
        
        public void InboxFTReindexJSON(InboxFTReindexRequest request) {
            base.Channel.InboxFTReindexJSON(request);
        }
        
        public ChangePasswordResponse ChangePassword(ChangePasswordRequest request) {
            return base.Channel.ChangePassword(request);
        }
        
        public ChangePasswordResponse ChangePasswordJSON(ChangePasswordRequest request) {
            return base.Channel.ChangePasswordJSON(request);
        }
        
        public DocumentChangeTypeResponse DocumentChangeType(DocumentChangeTypeRequest request) {
            return base.Channel.DocumentChangeType(request);
        }
        
        public DocumentChangeTypeResponse DocumentChangeTypeJSON(DocumentChangeTypeRequest request) {
            return base.Channel.DocumentChangeTypeJSON(request);
        }
        
        public DocumentInsertPageResponse DocumentInsertPage(DocumentInsertPageRequest request) {
            return base.Channel.DocumentInsertPage(request);
        }
        
        public DocumentInsertPageResponse DocumentInsertPageJSON(DocumentInsertPageRequest request) {
            return base.Channel.DocumentInsertPageJSON(request);
        }
        
        public DocumentReplacePageResponse DocumentReplacePage(DocumentReplacePageRequest request) {
            return base.Channel.DocumentReplacePage(request);
        }
        
        public DocumentReplacePageResponse DocumentReplacePageJSON(DocumentReplacePageRequest request) {
            return base.Channel.DocumentReplacePageJSON(request);
        }
        
        public DocumentReplacePageByIDResponse DocumentReplacePageByID(DocumentReplacePageByIDRequest request) {
            return base.Channel.DocumentReplacePageByID(request);
        }
        
        public DocumentReplacePageByIDResponse DocumentReplacePageByIDJSON(DocumentReplacePageByIDRequest request) {
            return base.Channel.DocumentReplacePageByIDJSON(request);
        }
        
        public DocumentReplaceDocumentResponse DocumentReplaceDocument(DocumentReplaceDocumentRequest request) {
            return base.Channel.DocumentReplaceDocument(request);
        }
        
        public DocumentReplaceDocumentResponse DocumentReplaceDocumentJSON(DocumentReplaceDocumentRequest request) {
            return base.Channel.DocumentReplaceDocumentJSON(request);
        }
        
        public DocumentExtractAttachmentsResponse DocumentExtractAttachments(DocumentExtractAttachmentsRequest request) {
            return base.Channel.DocumentExtractAttachments(request);
        }
        
        public DocumentExtractAttachmentsResponse DocumentExtractAttachmentsJSON(DocumentExtractAttachmentsRequest request) {
            return base.Channel.DocumentExtractAttachmentsJSON(request);
        }
        
        public DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImages(DocumentExtractAttachmentsRequest request) {
            return base.Channel.DocumentExtractEmbeddedImages(request);
        }
        
        public DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImagesJSON(DocumentExtractAttachmentsRequest request) {
            return base.Channel.DocumentExtractEmbeddedImagesJSON(request);
        }
        
        public DocumentDeletePageResponse DocumentDeletePage(DocumentDeletePageRequest request) {
            return base.Channel.DocumentDeletePage(request);
        }
        
        public DocumentDeletePageResponse DocumentDeletePageJSON(DocumentDeletePageRequest request) {
            return base.Channel.DocumentDeletePageJSON(request);
        }
        
        public ImageEnhanceDocumentPageResponse ImageEnhanceDocumentPages(ImageEnhanceDocumentPageRequest request) {
            return base.Channel.ImageEnhanceDocumentPages(request);
        }
        
        public ImageEnhanceDocumentPageResponse ImageEnhanceDocumentPagesJSON(ImageEnhanceDocumentPageRequest request) {
            return base.Channel.ImageEnhanceDocumentPagesJSON(request);
        }
        
        public DocumentReorderPagesResponse DocumentReorderPages(DocumentReorderPagesRequest request) {
            return base.Channel.DocumentReorderPages(request);
        }
        
        public DocumentReorderPagesResponse DocumentReorderPagesJSON(DocumentReorderPagesRequest request) {
            return base.Channel.DocumentReorderPagesJSON(request);
        }
        
        public DocumentMergeResponse DocumentMerge(DocumentMergeRequest request) {
            return base.Channel.DocumentMerge(request);
        }
        
        public DocumentMergeResponse DocumentMergeJSON(DocumentMergeRequest request) {
            return base.Channel.DocumentMergeJSON(request);
        }
        
        public ProcessGetListResponse ProcessGetList(ProcessGetListRequest request) {
            return base.Channel.ProcessGetList(request);
        }
        
        public ProcessGetListResponse ProcessGetListJSON(ProcessGetListRequest request) {
            return base.Channel.ProcessGetListJSON(request);
        }
        
        public ProcessCreateResponse ProcessCreate(ProcessCreateRequest request) {
            return base.Channel.ProcessCreate(request);
        }
        
        public ProcessCreateResponse ProcessCreateJSON(ProcessCreateRequest request) {
            return base.Channel.ProcessCreateJSON(request);
        }
        
        public ProcessUpdateResponse ProcessUpdate(ProcessUpdateRequest request) {
            return base.Channel.ProcessUpdate(request);
        }
        
        public ProcessUpdateResponse ProcessUpdateJSON(ProcessUpdateRequest request) {
            return base.Channel.ProcessUpdateJSON(request);
        }
        
        public ProcessDeleteResponse ProcessDelete(ProcessDeleteRequest request) {
            return base.Channel.ProcessDelete(request);
        }
        
        public ProcessDeleteResponse ProcessDeleteJSON(ProcessDeleteRequest request) {
            return base.Channel.ProcessDeleteJSON(request);
        }
        
        public ProcessGetResponse ProcessGet(ProcessGetRequest request) {
            return base.Channel.ProcessGet(request);
        }
        
        public ProcessGetResponse ProcessGetJSON(ProcessGetRequest request) {
            return base.Channel.ProcessGetJSON(request);
        }
        
        public DocumentFullPageOCRResponse DocumentFullPageOCR(DocumentFullPageOCRRequest request) {
            return base.Channel.DocumentFullPageOCR(request);
        }
        
        public DocumentFullPageOCRResponse DocumentFullPageOCRJSON(DocumentFullPageOCRRequest request) {
            return base.Channel.DocumentFullPageOCRJSON(request);
        }
        
        public DocumentDuplicateResponse DocumentDuplicate(DocumentDuplicateRequest request) {
            return base.Channel.DocumentDuplicate(request);
        }
        
        public DocumentDuplicateResponse DocumentDuplicateJSON(DocumentDuplicateRequest request) {
            return base.Channel.DocumentDuplicateJSON(request);
        }
        
        public DocumentBurstResponse DocumentBurst(DocumentBurstRequest request) {
            return base.Channel.DocumentBurst(request);
        }
        
        public DocumentBurstResponse DocumentBurstJSON(DocumentBurstRequest request) {
            return base.Channel.DocumentBurstJSON(request);
        }
        
        public void ImportOneWay(ImportRequest request) {
            base.Channel.ImportOneWay(request);
        }
        
        public void ImportOneWayJSON(ImportRequest request) {
            base.Channel.ImportOneWayJSON(request);
        }

        public void ImportDataAndDocsOneWay(ImportDataAndDocsRequest request) {
            base.Channel.ImportDataAndDocsOneWay(request);
        }

        public void ImportDataAndDocsOneWayJSON(ImportDataAndDocsRequest request) {
            base.Channel.ImportDataAndDocsOneWayJSON(request);
        }
        
        public DocumentCopyResponse DocumentCopy(DocumentCopyRequest request) {
            return base.Channel.DocumentCopy(request);
        }
        
        public DocumentCopyResponse DocumentCopyJSON(DocumentCopyRequest request) {
            return base.Channel.DocumentCopyJSON(request);
        }
        
        public FolderCopyResponse FolderCopy(FolderCopyRequest request) {
            return base.Channel.FolderCopy(request);
        }
        
        public FolderCopyResponse FolderCopyJSON(FolderCopyRequest request) {
            return base.Channel.FolderCopyJSON(request);
        }
        
        public FolderMoveResponse FolderMove(FolderMoveRequest request) {
            return base.Channel.FolderMove(request);
        }
        
        public FolderMoveResponse FolderMoveJSON(FolderMoveRequest request) {
            return base.Channel.FolderMoveJSON(request);
        }
        
        public DocumentMoveResponse DocumentMove(DocumentMoveRequest request) {
            return base.Channel.DocumentMove(request);
        }
        
        public DocumentMoveResponse DocumentMoveJSON(DocumentMoveRequest request) {
            return base.Channel.DocumentMoveJSON(request);
        }
        
        public CaptureTemplateCreateResponse CaptureTemplateCreate(CaptureTemplateCreateRequest request) {
            return base.Channel.CaptureTemplateCreate(request);
        }
        
        public CaptureTemplateCreateResponse CaptureTemplateCreateJSON(CaptureTemplateCreateRequest request) {
            return base.Channel.CaptureTemplateCreateJSON(request);
        }
        
        public CaptureTemplateUpdateResponse CaptureTemplateUpdate(CaptureTemplateUpdateRequest request) {
            return base.Channel.CaptureTemplateUpdate(request);
        }
        
        public CaptureTemplateUpdateResponse CaptureTemplateUpdateJSON(CaptureTemplateUpdateRequest request) {
            return base.Channel.CaptureTemplateUpdateJSON(request);
        }
        
        public CaptureTemplateDeleteResponse CaptureTemplateDelete(CaptureTemplateDeleteRequest request) {
            return base.Channel.CaptureTemplateDelete(request);
        }
        
        public CaptureTemplateDeleteResponse CaptureTemplateDeleteJSON(CaptureTemplateDeleteRequest request) {
            return base.Channel.CaptureTemplateDeleteJSON(request);
        }
        
        public CaptureTemplateGetListResponse CaptureTemplateGetList(CaptureTemplateGetListRequest request) {
            return base.Channel.CaptureTemplateGetList(request);
        }
        
        public CaptureTemplateGetListResponse CaptureTemplateGetListJSON(CaptureTemplateGetListRequest request) {
            return base.Channel.CaptureTemplateGetListJSON(request);
        }
        
        public CaptureTemplateGetByTypeResponse CaptureTemplateGetByType(CaptureTemplateGetByTypeRequest request) {
            return base.Channel.CaptureTemplateGetByType(request);
        }
        
        public CaptureTemplateGetByTypeResponse CaptureTemplateGetByTypeJSON(CaptureTemplateGetByTypeRequest request) {
            return base.Channel.CaptureTemplateGetByTypeJSON(request);
        }
        
        public CaptureTemplateGetResponse CaptureTemplateGet(CaptureTemplateGetRequest request) {
            return base.Channel.CaptureTemplateGet(request);
        }
        
        public CaptureTemplateGetResponse CaptureTemplateGetJSON(CaptureTemplateGetRequest request) {
            return base.Channel.CaptureTemplateGetJSON(request);
        }
        
        public CaptureTemplateRunResponse CaptureTemplateRun(CaptureTemplateRunRequest request) {
            return base.Channel.CaptureTemplateRun(request);
        }
        
        public CaptureTemplateRunResponse CaptureTemplateRunJSON(CaptureTemplateRunRequest request) {
            return base.Channel.CaptureTemplateRunJSON(request);
        }
        
        public QueryRunByTypeResponse QueryRunByType(QueryRunByTypeRequest request) {
            return base.Channel.QueryRunByType(request);
        }
        
        public QueryRunByTypeResponse QueryRunByTypeJSON(QueryRunByTypeRequest request) {
            return base.Channel.QueryRunByTypeJSON(request);
        }
        
        public FederatedQueryRunByTypeResponse FederatedQueryRunByType(FederatedQueryRunByTypeRequest request) {
            return base.Channel.FederatedQueryRunByType(request);
        }
        
        public FederatedQueryRunByTypeResponse FederatedQueryRunByTypeJSON(FederatedQueryRunByTypeRequest request) {
            return base.Channel.FederatedQueryRunByTypeJSON(request);
        }
        
        public FederatedQueryCreateResponse FederatedQueryCreate(FederatedQueryCreateRequest request) {
            return base.Channel.FederatedQueryCreate(request);
        }
        
        public FederatedQueryCreateResponse FederatedQueryCreateJSON(FederatedQueryCreateRequest request) {
            return base.Channel.FederatedQueryCreateJSON(request);
        }
        
        public FederatedQueryUpdateResponse FederatedQueryUpdate(FederatedQueryUpdateRequest request) {
            return base.Channel.FederatedQueryUpdate(request);
        }
        
        public FederatedQueryUpdateResponse FederatedQueryUpdateJSON(FederatedQueryUpdateRequest request) {
            return base.Channel.FederatedQueryUpdateJSON(request);
        }
        
        public QueryRunByTypeResponse QueryRunAdHocByType(QueryRunByTypeRequest request) {
            return base.Channel.QueryRunAdHocByType(request);
        }
        
        public QueryRunByTypeResponse QueryRunAdHocByTypeJSON(QueryRunByTypeRequest request) {
            return base.Channel.QueryRunAdHocByTypeJSON(request);
        }
        
        public FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByType(FederatedQueryRunByTypeRequest request) {
            return base.Channel.FederatedQueryRunAdHocByType(request);
        }
        
        public FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSON(FederatedQueryRunByTypeRequest request) {
            return base.Channel.FederatedQueryRunAdHocByTypeJSON(request);
        }
        
        public void QueryFTReindex(QueryFTReindexRequest request) {
             base.Channel.QueryFTReindex(request);
        }

        public void QueryFTReindexJSON(QueryFTReindexRequest request) {
            base.Channel.QueryFTReindexJSON(request);
        }
        
        public SimpleQueryRunByTypeResponse SimpleQueryRunByType(SimpleQueryRunByTypeRequest request) {
            return base.Channel.SimpleQueryRunByType(request);
        }
        
        public SimpleQueryRunByTypeResponse SimpleQueryRunByTypeJSON(SimpleQueryRunByTypeRequest request) {
            return base.Channel.SimpleQueryRunByTypeJSON(request);
        }
        
        public PickListGetListWithDataRespond PickListGetListWithData(PickListGetListWithDataRequest request) {
            return base.Channel.PickListGetListWithData(request);
        }
        
        public PickListGetListWithDataRespond PickListGetListWithDataJSON(PickListGetListWithDataRequest request) {
            return base.Channel.PickListGetListWithDataJSON(request);
        }
        
        public InboxesGetListResponse InboxGetList(InboxesGetListRequest request) {
            return base.Channel.InboxGetList(request);
        }
        
        public InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request) {
            return base.Channel.InboxGetListJSON(request);
        }
        
        public QueryGetTypesAndPromptsResponse QueryGetTypesAndPrompts(QueryGetTypesAndPromptsRequest request) {
            return base.Channel.QueryGetTypesAndPrompts(request);
        }
        
        public QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSON(QueryGetTypesAndPromptsRequest request) {
            return base.Channel.QueryGetTypesAndPromptsJSON(request);
        }
        
        public DocumentDeleteResponse DocumentDelete(DocumentDeleteRequest request) {
            return base.Channel.DocumentDelete(request);
        }
        
        public DocumentDeleteResponse DocumentDeleteJSON(DocumentDeleteRequest request) {
            return base.Channel.DocumentDeleteJSON(request);
        }
        
        public DocumentPurgeResponse DocumentPurge(DocumentPurgeRequest request) {
            return base.Channel.DocumentPurge(request);
        }
        
        public DocumentPurgeResponse DocumentPurgeJSON(DocumentPurgeRequest request) {
            return base.Channel.DocumentPurgeJSON(request);
        }

        public DatabasePurgeDocumentsResponse DatabasePurgeDocuments(DatabasePurgeDocumentsRequest request) {
            return base.Channel.DatabasePurgeDocuments(request);
        }

        public DatabasePurgeDocumentsResponse DatabasePurgeDocumentsJSON(DatabasePurgeDocumentsRequest request) {
            return base.Channel.DatabasePurgeDocumentsJSON(request);
        }

        public DocumentFullTextIndexResponse DocumentFullTextIndex(DocumentFullTextIndexRequest request) {
            return base.Channel.DocumentFullTextIndex(request);
        }

        public DocumentFullTextIndexResponse DocumentFullTextIndexJSON(DocumentFullTextIndexRequest request) {
            return base.Channel.DocumentFullTextIndexJSON(request);
        }
        
        public DocumentOCRZoneResponse DocumentOCRZone(DocumentOCRZoneRequest request) {
            return base.Channel.DocumentOCRZone(request);
        }
        
        public DocumentOCRZoneResponse DocumentOCRZoneJSON(DocumentOCRZoneRequest request) {
            return base.Channel.DocumentOCRZoneJSON(request);
        }
        
        public DocumentUpdateResponse DocumentUpdate(DocumentUpdateRequest request) {
            return base.Channel.DocumentUpdate(request);
        }
        
        public DocumentUpdateResponse DocumentUpdateJSON(DocumentUpdateRequest request) {
            return base.Channel.DocumentUpdateJSON(request);
        }
        
        public DocumentUpdateAllResponse DocumentUpdateAll(DocumentUpdateAllRequest request) {
            return base.Channel.DocumentUpdateAll(request);
        }
        
        public DocumentUpdateAllResponse DocumentUpdateAllJSON(DocumentUpdateAllRequest request) {
            return base.Channel.DocumentUpdateAllJSON(request);
        }
        
        public DocumentPropertiesUpdateResponse DocumentPropertiesUpdate(DocumentPropertiesUpdateRequest request) {
            return base.Channel.DocumentPropertiesUpdate(request);
        }

        public DocumentPropertiesUpdateResponse DocumentPropertiesUpdateJSON(DocumentPropertiesUpdateRequest request) {
            return base.Channel.DocumentPropertiesUpdateJSON(request);
        }

        public TypesGetDefinitionResponse TypesGetDefinition(TypesGetDefinitionRequest request) {
            return base.Channel.TypesGetDefinition(request);
        }
        
        public TypesGetDefinitionResponse TypesGetDefinitionJSON(TypesGetDefinitionRequest request) {
            return base.Channel.TypesGetDefinitionJSON(request);
        }
        
        public TypesGetDefinitionByDBResponse TypesGetDefinitionByDB(TypesGetDefinitionByDBRequest request) {
            return base.Channel.TypesGetDefinitionByDB(request);
        }
        
        public TypesGetDefinitionByDBResponse TypesGetDefinitionByDBJSON(TypesGetDefinitionByDBRequest request) {
            return base.Channel.TypesGetDefinitionByDBJSON(request);
        }
        
        public TypesPicklistGetDefinitionResponse TypesPicklistGetDefinition(TypesPicklistGetDefinitionRequest request) {
            return base.Channel.TypesPicklistGetDefinition(request);
        }
        
        public TypesPicklistGetDefinitionResponse TypesPicklistGetDefinitionJSON(TypesPicklistGetDefinitionRequest request) {
            return base.Channel.TypesPicklistGetDefinitionJSON(request);
        }
        
        public DatabaseGetListRespond DatabaseFolderTreeGetList(DatabaseGetListRequest request) {
            return base.Channel.DatabaseFolderTreeGetList(request);
        }
        
        public DatabaseGetListRespond DatabaseFolderTreeGetListJSON(DatabaseGetListRequest request) {
            return base.Channel.DatabaseFolderTreeGetListJSON(request);
        }
        
        public DatabaseGetListRespond DatabasesTypesGetList(DatabaseGetListRequest request) {
            return base.Channel.DatabasesTypesGetList(request);
        }
        
        public DatabaseGetListRespond DatabasesTypesGetListJSON(DatabaseGetListRequest request) {
            return base.Channel.DatabasesTypesGetListJSON(request);
        }
        
        public DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesList(DocumentGetFolderOrInboxTypesListRequest request) {
            return base.Channel.DocumentGetFolderOrInboxTypesList(request);
        }
        
        public DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesListJSON(DocumentGetFolderOrInboxTypesListRequest request) {
            return base.Channel.DocumentGetFolderOrInboxTypesListJSON(request);
        }
        
        public DocumentGetSharePointFolderTypesListRespond DocumentGetSharePointFolderTypesList(DocumentGetSharePointFolderTypesListRequest request) {
            return base.Channel.DocumentGetSharePointFolderTypesList(request);
        }
        
        public DocumentGetSharePointFolderTypesListRespond DocumentGetSharePointFolderTypesListJSON(DocumentGetSharePointFolderTypesListRequest request) {
            return base.Channel.DocumentGetSharePointFolderTypesListJSON(request);
        }
        
        public SharePointTypesListGetRespond SharePointTypesListGet(SharePointTypesListGetRequest request) {
            return base.Channel.SharePointTypesListGet(request);
        }
        
        public SharePointTypesListGetRespond SharePointTypesListGetJSON(SharePointTypesListGetRequest request) {
            return base.Channel.SharePointTypesListGetJSON(request);
        }

        public SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGet(SharePointToFortisBlueMappingGetRequest request) {
            return base.Channel.SharePointToFortisBlueMappingGet(request);
        }

        public SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGetJSON(SharePointToFortisBlueMappingGetRequest request) {
            return base.Channel.SharePointToFortisBlueMappingGetJSON(request);
        }

        public FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGet(FortisBlueToSharePointMappingGetRequest request) {
            return base.Channel.FortisBlueToSharePointMappingGet(request);
        }

        public FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGetJSON(FortisBlueToSharePointMappingGetRequest request) {
            return base.Channel.FortisBlueToSharePointMappingGetJSON(request);
        }

        public DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByType(DocumentGetSharePointFolderListByTypeRequest request) {
            return base.Channel.DocumentGetSharePointFolderListByType(request);
        }
        
        public DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByTypeJSON(DocumentGetSharePointFolderListByTypeRequest request) {
            return base.Channel.DocumentGetSharePointFolderListByTypeJSON(request);
        }
        
        public DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByType(DocumentGetFolderOrInboxListByTypeRequest request) {
            return base.Channel.DocumentGetFolderOrInboxListByType(request);
        }
        
        public DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByTypeJSON(DocumentGetFolderOrInboxListByTypeRequest request) {
            return base.Channel.DocumentGetFolderOrInboxListByTypeJSON(request);
        }
        
        public QueryGetTypesListRespond QueryGetTypesList(QueryGetTypesListRequest request) {
            return base.Channel.QueryGetTypesList(request);
        }
        
        public QueryGetTypesListRespond QueryGetTypesListJSON(QueryGetTypesListRequest request) {
            return base.Channel.QueryGetTypesListJSON(request);
        }
        
        public TestDocumentExistsResponse TestDocumentExists(TestDocumentExistsRequest request) {
            return base.Channel.TestDocumentExists(request);
        }
        
        public TestDocumentExistsResponse TestDocumentExistsJSON(TestDocumentExistsRequest request) {
            return base.Channel.TestDocumentExistsJSON(request);
        }
        
        public DocumentGetPropertiesRespond DocumentGetProperties(DocumentGetPropertiesRequest request) {
            return base.Channel.DocumentGetProperties(request);
        }
        
        public DocumentGetPropertiesRespond DocumentGetPropertiesJSON(DocumentGetPropertiesRequest request) {
            return base.Channel.DocumentGetPropertiesJSON(request);
        }
        
        public QueryGetResponse QueryGet(QueryGetRequest request) {
            return base.Channel.QueryGet(request);
        }
        
        public QueryGetResponse QueryGetJSON(QueryGetRequest request) {
            return base.Channel.QueryGetJSON(request);
        }
        
        public FederatedQueryGetResponse FederatedQueryGet(FederatedQueryGetRequest request) {
            return base.Channel.FederatedQueryGet(request);
        }
        
        public FederatedQueryGetResponse FederatedQueryGetJSON(FederatedQueryGetRequest request) {
            return base.Channel.FederatedQueryGetJSON(request);
        }
        
        public PickListValidateDataRespond PickListValidateData(PickListValidateDataRequest request) {
            return base.Channel.PickListValidateData(request);
        }
        
        public PickListValidateDataRespond PickListValidateDataJSON(PickListValidateDataRequest request) {
            return base.Channel.PickListValidateDataJSON(request);
        }
        
        public FolderCreateResponse FolderCreate(FolderCreateRequest request) {
            return base.Channel.FolderCreate(request);
        }
        
        public FolderCreateResponse FolderCreateJSON(FolderCreateRequest request) {
            return base.Channel.FolderCreateJSON(request);
        }
        
        public FolderUpdateResponse FolderUpdate(FolderUpdateRequest request) {
            return base.Channel.FolderUpdate(request);
        }
        
        public FolderUpdateResponse FolderUpdateJSON(FolderUpdateRequest request) {
            return base.Channel.FolderUpdateJSON(request);
        }
        
        public FolderDeleteResponse FolderDelete(FolderDeleteRequest request) {
            return base.Channel.FolderDelete(request);
        }
        
        public FolderDeleteResponse FolderDeleteJSON(FolderDeleteRequest request) {
            return base.Channel.FolderDeleteJSON(request);
        }
        
        public void FolderFTReindex(FolderFTReindexRequest request) {
             base.Channel.FolderFTReindex(request);
        }
        
        public void FolderFTReindexJSON(FolderFTReindexRequest request) {
             base.Channel.FolderFTReindexJSON(request);
        }
        
        public FolderPurgeResponse FolderPurge(FolderPurgeRequest request) {
            return base.Channel.FolderPurge(request);
        }
        
        public FolderPurgeResponse FolderPurgeJSON(FolderPurgeRequest request) {
            return base.Channel.FolderPurgeJSON(request);
        }
        
        public OutputDocumentResponse OutputDocument(OutputDocumentRequest request) {
            return base.Channel.OutputDocument(request);
        }
        
        public OutputDocumentResponse OutputDocumentJSON(OutputDocumentRequest request) {
            return base.Channel.OutputDocumentJSON(request);
        }
        
        public OutputDocumentResponse PrintDocument(OutputDocumentRequest request) {
            return base.Channel.PrintDocument(request);
        }
        
        public OutputDocumentResponse PrintDocumentJSON(OutputDocumentRequest request) {
            return base.Channel.PrintDocumentJSON(request);
        }
        
        public EmailDocumentResponse EmailDocument(EmailDocumentRequest request) {
            return base.Channel.EmailDocument(request);
        }
        
        public EmailDocumentResponse EmailDocumentJSON(EmailDocumentRequest request) {
            return base.Channel.EmailDocumentJSON(request);
        }
        
        public RedactDocumentResponse RedactDocument(RedactDocumentRequest request) {
            return base.Channel.RedactDocument(request);
        }
        
        public RedactDocumentResponse RedactDocumentJSON(RedactDocumentRequest request) {
            return base.Channel.RedactDocumentJSON(request);
        }
        
        public DocumentGetResponse DocumentGet(DocumentGetRequest request) {
            return base.Channel.DocumentGet(request);
        }
        
        public DocumentGetResponse DocumentGetJSON(DocumentGetRequest request) {
            return base.Channel.DocumentGetJSON(request);
        }
        
        public DocumentGetResponse DocumentGetEx(DocumentGetExRequest request) {
            return base.Channel.DocumentGetEx(request);
        }
        
        public DocumentGetResponse DocumentGetExJSON(DocumentGetExRequest request) {
            return base.Channel.DocumentGetExJSON(request);
        }
        
        public SystemRoleGetResponse SystemRoleGet(SystemRoleGetRequest request) {
            return base.Channel.SystemRoleGet(request);
        }
        
        public SystemRoleGetResponse SystemRoleGetJSON(SystemRoleGetRequest request) {
            return base.Channel.SystemRoleGetJSON(request);
        }
        
        public DatabaseRoleGetResponse DatabaseRoleGet(DatabaseRoleGetRequest request) {
            return base.Channel.DatabaseRoleGet(request);
        }
        
        public DatabaseRoleGetResponse DatabaseRoleGetJSON(DatabaseRoleGetRequest request) {
            return base.Channel.DatabaseRoleGetJSON(request);
        }
        
        public DatabaseRoleUpdateResponse DatabaseRoleUpdate(DatabaseRoleUpdateRequest request) {
            return base.Channel.DatabaseRoleUpdate(request);
        }
        
        public DatabaseRoleUpdateResponse DatabaseRoleUpdateJSON(DatabaseRoleUpdateRequest request) {
            return base.Channel.DatabaseRoleUpdateJSON(request);
        }
        
        public DatabaseRoleCreateResponse DatabaseRoleCreate(DatabaseRoleCreateRequest request) {
            return base.Channel.DatabaseRoleCreate(request);
        }
        
        public DatabaseRoleCreateResponse DatabaseRoleCreateJSON(DatabaseRoleCreateRequest request) {
            return base.Channel.DatabaseRoleCreateJSON(request);
        }
        
        public SystemRoleUpdateResponse SystemRoleUpdate(SystemRoleUpdateRequest request) {
            return base.Channel.SystemRoleUpdate(request);
        }
        
        public SystemRoleUpdateResponse SystemRoleUpdateJSON(SystemRoleUpdateRequest request) {
            return base.Channel.SystemRoleUpdateJSON(request);
        }
        
        public SystemRoleCreateResponse SystemRoleCreate(SystemRoleCreateRequest request) {
            return base.Channel.SystemRoleCreate(request);
        }
        
        public SystemRoleCreateResponse SystemRoleCreateJSON(SystemRoleCreateRequest request) {
            return base.Channel.SystemRoleCreateJSON(request);
        }
        
        public FARoleDeleteResponse RoleDelete(FARoleDeleteRequest request) {
            return base.Channel.RoleDelete(request);
        }
        
        public FARoleDeleteResponse RoleDeleteJSON(FARoleDeleteRequest request) {
            return base.Channel.RoleDeleteJSON(request);
        }
        
        public SecurityPoliciesGetResponse SecurityPoliciesGet(SecurityPoliciesGetRequest request) {
            return base.Channel.SecurityPoliciesGet(request);
        }
        
        public SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request) {
            return base.Channel.SecurityPoliciesGetJSON(request);
        }
        
        public SimpleQuerySaveResponse SimpleQuerySave(SimpleQuerySaveRequest request) {
            return base.Channel.SimpleQuerySave(request);
        }
        
        public SimpleQuerySaveResponse SimpleQuerySaveJSON(SimpleQuerySaveRequest request) {
            return base.Channel.SimpleQuerySaveJSON(request);
        }
        
        public ImportResponse Import(ImportRequest request) {
            return base.Channel.Import(request);
        }
        
        public ImportResponse ImportJSON(ImportRequest request) {
            return base.Channel.ImportJSON(request);
        }
        
        public UploadResponse Upload(UploadRequest request) {
            return base.Channel.Upload(request);
        }
        
        public UploadResponse UploadJSON(UploadRequest request) {
            return base.Channel.UploadJSON(request);
        }

        public ImportDataAndDocsResponse ImportDataAndDocs(ImportDataAndDocsRequest request) {
            return base.Channel.ImportDataAndDocs(request);
        }

        public ImportDataAndDocsResponse ImportDataAndDocsJSON(ImportDataAndDocsRequest request) {
            return base.Channel.ImportDataAndDocsJSON(request);
        }

        public FolderGetResponse FolderGet(FolderGetRequest request) {
            return base.Channel.FolderGet(request);
        }
        
        public FolderGetResponse FolderGetJSON(FolderGetRequest request) {
            return base.Channel.FolderGetJSON(request);
        }
        
        public AnnotationsGetResponse AnnotationsGet(AnnotationsGetRequest request) {
            return base.Channel.AnnotationsGet(request);
        }
        
        public AnnotationsGetResponse AnnotationsGetJSON(AnnotationsGetRequest request) {
            return base.Channel.AnnotationsGetJSON(request);
        }
        
        public AnnotationsUpdateResponse AnnotationsUpdate(AnnotationsUpdateRequest request) {
            return base.Channel.AnnotationsUpdate(request);
        }
        
        public AnnotationsUpdateResponse AnnotationsUpdateJSON(AnnotationsUpdateRequest request) {
            return base.Channel.AnnotationsUpdateJSON(request);
        }
        
        public RotateDocumentPageResponse RotateDocumentPage(RotateDocumentPageRequest request) {
            return base.Channel.RotateDocumentPage(request);
        }
        
        public RotateDocumentPageResponse RotateDocumentPageJSON(RotateDocumentPageRequest request) {
            return base.Channel.RotateDocumentPageJSON(request);
        }
        
        public UserPreferencesSetRespond UserPreferencesSet(UserPreferencesSetRequest request) {
            return base.Channel.UserPreferencesSet(request);
        }
        
        public UserPreferencesSetRespond UserPreferencesSetJSON(UserPreferencesSetRequest request) {
            return base.Channel.UserPreferencesSetJSON(request);
        }
        
        public TypesGetListResponse TypesGetViewableList(TypesGetListRequest request) {
            return base.Channel.TypesGetViewableList(request);
        }
        
        public TypesGetListResponse TypesGetViewableListJSON(TypesGetListRequest request) {
            return base.Channel.TypesGetViewableListJSON(request);
        }
        
        public SimpleQueryRunResponse SimpleQueryRun(SimpleQueryRunRequest request) {
            return base.Channel.SimpleQueryRun(request);
        }
        
        public SimpleQueryRunResponse SimpleQueryRunJSON(SimpleQueryRunRequest request) {
            return base.Channel.SimpleQueryRunJSON(request);
        }
        
        public QueryCreateResponse QueryCreate(QueryCreateRequest request) {
            return base.Channel.QueryCreate(request);
        }
        
        public QueryCreateResponse QueryCreateJSON(QueryCreateRequest request) {
            return base.Channel.QueryCreateJSON(request);
        }
        
        public QueryUpdateResponse QueryUpdate(QueryUpdateRequest request) {
            return base.Channel.QueryUpdate(request);
        }
        
        public QueryUpdateResponse QueryUpdateJSON(QueryUpdateRequest request) {
            return base.Channel.QueryUpdateJSON(request);
        }
        
        public AuthenticateUserResponse AuthenticateUser(AuthenticateUserRequest request) {
            return base.Channel.AuthenticateUser(request);
        }
        
        public AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request) {
            return base.Channel.AuthenticateUserJSON(request);
        }

        public AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request) {
            return base.Channel.LogoutUser(request);
        }

        public AuthenticateUserResponse LogoutUserJSON(AuthenticateUserRequest request) {
            return base.Channel.LogoutUserJSON(request);
        }

        public QueryDeleteResponse QueryDelete(QueryDeleteRequest request) {
            return base.Channel.QueryDelete(request);
        }
        
        public QueryDeleteResponse QueryDeleteJSON(QueryDeleteRequest request) {
            return base.Channel.QueryDeleteJSON(request);
        }
        
        public QueryPurgeResponse QueryPurge(QueryPurgeRequest request) {
            return base.Channel.QueryPurge(request);
        }
        
        public QueryPurgeResponse QueryPurgeJSON(QueryPurgeRequest request) {
            return base.Channel.QueryPurgeJSON(request);
        }
        
        public QueryCopyResponse QueryCopy(QueryCopyRequest request) {
            return base.Channel.QueryCopy(request);
        }
        
        public QueryCopyResponse QueryCopyJSON(QueryCopyRequest request) {
            return base.Channel.QueryCopyJSON(request);
        }
        
        public QueryMoveResponse QueryMove(QueryMoveRequest request) {
            return base.Channel.QueryMove(request);
        }
        
        public QueryMoveResponse QueryMoveJSON(QueryMoveRequest request) {
            return base.Channel.QueryMoveJSON(request);
        }
        
        public TypeGetInfoResponse TypeGetInfo(TypeGetInfoRequest request) {
            return base.Channel.TypeGetInfo(request);
        }
        
        public TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request) {
            return base.Channel.TypeGetInfoJSON(request);
        }
        
        public UserFeatureAccessGetResponse UserFeatureAccessGet(UserFeatureAccessGetRequest request) {
            return base.Channel.UserFeatureAccessGet(request);
        }
        
        public UserFeatureAccessGetResponse UserFeatureAccessGetJSON(UserFeatureAccessGetRequest request) {
            return base.Channel.UserFeatureAccessGetJSON(request);
        }
        
        public UserObjectGetResponse UserObjectGet(UserObjectGetRequest request) {
            return base.Channel.UserObjectGet(request);
        }
        
        public UserObjectGetResponse UserObjectGetJSON(UserObjectGetRequest request) {
            return base.Channel.UserObjectGetJSON(request);
        }
        
        public SystemFARolesGetResponse SystemFARolesGet(SystemFARolesGetRequest request) {
            return base.Channel.SystemFARolesGet(request);
        }
        
        public SystemFARolesGetResponse SystemFARolesGetJSON(SystemFARolesGetRequest request) {
            return base.Channel.SystemFARolesGetJSON(request);
        }
        
        public DatabaseFARolesGetResponse DatabaseFARolesGet(DatabaseFARolesGetRequest request) {
            return base.Channel.DatabaseFARolesGet(request);
        }
        
        public DatabaseFARolesGetResponse DatabaseFARolesGetJSON(DatabaseFARolesGetRequest request) {
            return base.Channel.DatabaseFARolesGetJSON(request);
        }
        
        public DatabaseGetListRespond DatabaseGetList(DatabaseGetListRequest request) {
            return base.Channel.DatabaseGetList(request);
        }
        
        public DatabaseGetListRespond DatabaseGetListJSON(DatabaseGetListRequest request) {
            return base.Channel.DatabaseGetListJSON(request);
        }
        
        public FolderGetListRespond FolderGetList(FolderGetListRequest request) {
            return base.Channel.FolderGetList(request);
        }
        
        public FolderGetListRespond FolderGetListJSON(FolderGetListRequest request) {
            return base.Channel.FolderGetListJSON(request);
        }
        
        public DocumentGetListRespond DocumentGetList(DocumentGetListRequest request) {
            return base.Channel.DocumentGetList(request);
        }
        
        public DocumentGetListRespond DocumentGetListJSON(DocumentGetListRequest request) {
            return base.Channel.DocumentGetListJSON(request);
        }
        
        public PickListItemGetListRespond PickListItemGetList(PickListItemGetListRequest request) {
            return base.Channel.PickListItemGetList(request);
        }
        
        public PickListItemGetListRespond PickListItemGetListJSON(PickListItemGetListRequest request) {
            return base.Channel.PickListItemGetListJSON(request);
        }
        
        public FieldsGetListRespond FieldsGetList(FieldsGetListRequest request) {
            return base.Channel.FieldsGetList(request);
        }
        
        public FieldsGetListRespond FieldsGetListJSON(FieldsGetListRequest request) {
            return base.Channel.FieldsGetListJSON(request);
        }
        
        public QueryPromptsGetRespond QueryPromptsGet(QueryPromptsGetRequest request) {
            return base.Channel.QueryPromptsGet(request);
        }
        
        public QueryPromptsGetRespond QueryPromptsGetJSON(QueryPromptsGetRequest request) {
            return base.Channel.QueryPromptsGetJSON(request);
        }
        
        public QueryRunResponse QueryRun(QueryRunRequest request) {
            return base.Channel.QueryRun(request);
        }
        
        public QueryRunResponse QueryRunJSON(QueryRunRequest request) {
            return base.Channel.QueryRunJSON(request);
        }
        
        public QueryExportResponse QueryExport(QueryExportRequest request) {
            return base.Channel.QueryExport(request);
        }
        
        public QueryExportResponse QueryExportJSON(QueryExportRequest request) {
            return base.Channel.QueryExportJSON(request);
        }
        
        public RenderPagesRespond RenderPages(RenderPagesRequest request) {
            return base.Channel.RenderPages(request);
        }
        
        public RenderPagesRespond RenderPagesJSON(RenderPagesRequest request) {
            return base.Channel.RenderPagesJSON(request);
        }
        
        public AdhocRenderResponse AdhocRenderPages(AdhocRenderRequest request) {
            return base.Channel.AdhocRenderPages(request);
        }
        
        public AdhocRenderResponse AdhocRenderPagesJSON(AdhocRenderRequest request) {
            return base.Channel.AdhocRenderPagesJSON(request);
        }
        
        public RenderPagesRespond SharepointRenderPages(SharepointRenderPagesRequest request) {
            return base.Channel.SharepointRenderPages(request);
        }
        
        public RenderPagesRespond SharepointRenderPagesJSON(SharepointRenderPagesRequest request) {
            return base.Channel.SharepointRenderPagesJSON(request);
        }

        public FBSPWebPartRenderPagesRespond FBSPWebPartRenderPages(FBSPWebPartRenderPagesRequest request) {
            return base.Channel.FBSPWebPartRenderPages(request);
        }

        public FBSPWebPartRenderPagesRespond FBSPWebPartRenderPagesJSON(FBSPWebPartRenderPagesRequest request) {
            return base.Channel.FBSPWebPartRenderPagesJSON(request);
        }
        
        public SharePointImportDocumentRespond SharePointImportDocument(SharePointImportDocumentRequest request) {
            return base.Channel.SharePointImportDocument(request);
        }
        
        public SharePointImportDocumentRespond SharePointImportDocumentJSON(SharePointImportDocumentRequest request) {
            return base.Channel.SharePointImportDocumentJSON(request);
        }
        
        public DataGetRespond DataGet(DataGetRequest request) {
            return base.Channel.DataGet(request);
        }
        
        public DataGetRespond DataGetJSON(DataGetRequest request) {
            return base.Channel.DataGetJSON(request);
        }
        
        public RenderPagesAndDataGetRespond RenderPagesAndDataGet(RenderPagesAndDataGetRequest request) {
            return base.Channel.RenderPagesAndDataGet(request);
        }
        
        public RenderPagesAndDataGetRespond RenderPagesAndDataGetJSON(RenderPagesAndDataGetRequest request) {
            return base.Channel.RenderPagesAndDataGetJSON(request);
        }
        
        public UserPreferencesGetRespond UserPreferencesGet(UserPreferencesGetRequest request) {
            return base.Channel.UserPreferencesGet(request);
        }
        
        public UserPreferencesGetRespond UserPreferencesGetJSON(UserPreferencesGetRequest request) {
            return base.Channel.UserPreferencesGetJSON(request);
        }
    }
}

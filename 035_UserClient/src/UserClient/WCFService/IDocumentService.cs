namespace UserClient.WCFService {
    using DORLERIA.FortisBlue.DataContracts;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WCFService.IDocumentService")]
    public interface IDocumentService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentCheckOut", ReplyAction="http://tempuri.org/IDocumentService/DocumentCheckOutResponse")]
        DocumentCheckOutResponse DocumentCheckOut(DocumentCheckOutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentCheckOutJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentCheckOutJSONResponse")]
        DocumentCheckOutResponse DocumentCheckOutJSON(DocumentCheckOutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentUndoCheckOut", ReplyAction="http://tempuri.org/IDocumentService/DocumentUndoCheckOutResponse")]
        DocumentUndoCheckOutResponse DocumentUndoCheckOut(DocumentUndoCheckOutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentUndoCheckOutJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentUndoCheckOutJSONResponse")]
        DocumentUndoCheckOutResponse DocumentUndoCheckOutJSON(DocumentUndoCheckOutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentCheckIn", ReplyAction="http://tempuri.org/IDocumentService/DocumentCheckInResponse")]
        DocumentCheckInResponse DocumentCheckIn(DocumentCheckInRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentCheckInJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentCheckInJSONResponse")]
        DocumentCheckInResponse DocumentCheckInJSON(DocumentCheckInRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetVersionHistory", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetVersionHistoryResponse")]
        DocumentGetVersionHistoryResponse DocumentGetVersionHistory(DocumentGetVersionHistoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetVersionHistoryJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetVersionHistoryJSONResponse")]
        DocumentGetVersionHistoryResponse DocumentGetVersionHistoryJSON(DocumentGetVersionHistoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetRelatedDocs", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetRelatedDocsResponse")]
        DocumentGetRelatedDocsResponse DocumentGetRelatedDocs(DocumentGetRelatedDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetRelatedDocsJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetRelatedDocsJSONResponse")]
        DocumentGetRelatedDocsResponse DocumentGetRelatedDocsJSON(DocumentGetRelatedDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentSetMasterVersion", ReplyAction="http://tempuri.org/IDocumentService/DocumentSetMasterVersionResponse")]
        DocumentSetMasterVersionResponse DocumentSetMasterVersion(DocumentSetMasterVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentSetMasterVersionJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentSetMasterVersionJSONResponse")]
        DocumentSetMasterVersionResponse DocumentSetMasterVersionJSON(DocumentSetMasterVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetWorkingVersionId", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetWorkingVersionIdResponse")]
        DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionId(DocumentGetWorkingVersionIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetWorkingVersionIdJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetWorkingVersionIdJSONResponse")]
        DocumentGetWorkingVersionIdResponse DocumentGetWorkingVersionIdJSON(DocumentGetWorkingVersionIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetMasterVersionId", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetMasterVersionIdResponse")]
        DocumentGetMasterVersionIdResponse DocumentGetMasterVersionId(DocumentGetMasterVersionIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetMasterVersionIdJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetMasterVersionIdJSONResponse")]
        DocumentGetMasterVersionIdResponse DocumentGetMasterVersionIdJSON(DocumentGetMasterVersionIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetUsersCheckedOutDocuments", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetUsersCheckedOutDocumentsResponse")]
        DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocuments(DocumentGetUsersCheckedOutDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetUsersCheckedOutDocumentsJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetUsersCheckedOutDocumentsJSONResponse")]
        DocumentGetUsersCheckedOutDocumentsResponse DocumentGetUsersCheckedOutDocumentsJSON(DocumentGetUsersCheckedOutDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseLookupValuesGet", ReplyAction="http://tempuri.org/IDocumentService/DatabaseLookupValuesGetResponse")]
        DatabaseLookupValuesGetResponse DatabaseLookupValuesGet(DatabaseLookupValuesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseLookupValuesGetJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseLookupValuesGetJSONResponse")]
        DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSON(DatabaseLookupValuesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ViewerIntegrationGetDocumentLinks", ReplyAction="http://tempuri.org/IDocumentService/ViewerIntegrationGetDocumentLinksResponse")]
        ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinks(ViewerIntegrationGetDocumentLinksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ViewerIntegrationGetDocumentLinksJSON", ReplyAction="http://tempuri.org/IDocumentService/ViewerIntegrationGetDocumentLinksJSONResponse")]
        ViewerIntegrationGetDocumentLinksResponse ViewerIntegrationGetDocumentLinksJSON(ViewerIntegrationGetDocumentLinksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ViewerIntegrationInit", ReplyAction="http://tempuri.org/IDocumentService/ViewerIntegrationInitResponse")]
        ViewerIntegrationInitResponse ViewerIntegrationInit(ViewerIntegrationInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ViewerIntegrationInitJSON", ReplyAction="http://tempuri.org/IDocumentService/ViewerIntegrationInitJSONResponse")]
        ViewerIntegrationInitResponse ViewerIntegrationInitJSON(ViewerIntegrationInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseIdFromFriendlyName", ReplyAction="http://tempuri.org/IDocumentService/DatabaseIdFromFriendlyNameResponse")]
        DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyName(DatabaseIdFromFriendlyNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseIdFromFriendlyNameJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseIdFromFriendlyNameJSONResponse")]
        DatabaseIdFromFriendlyNameResponse DatabaseIdFromFriendlyNameJSON(DatabaseIdFromFriendlyNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryIdFromFriendlyName", ReplyAction="http://tempuri.org/IDocumentService/QueryIdFromFriendlyNameResponse")]
        QueryIdFromFriendlyNameResponse QueryIdFromFriendlyName(QueryIdFromFriendlyNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryIdFromFriendlyNameJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryIdFromFriendlyNameJSONResponse")]
        QueryIdFromFriendlyNameResponse QueryIdFromFriendlyNameJSON(QueryIdFromFriendlyNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessGetQueries", ReplyAction="http://tempuri.org/IDocumentService/ProcessGetQueriesResponse")]
        ProcessGetQueriesResponse ProcessGetQueries(ProcessGetQueriesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessGetQueriesJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessGetQueriesJSONResponse")]
        ProcessGetQueriesResponse ProcessGetQueriesJSON(ProcessGetQueriesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessRun", ReplyAction="http://tempuri.org/IDocumentService/ProcessRunResponse")]
        ProcessRunResponse ProcessRun(ProcessRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessRunJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessRunJSONResponse")]
        ProcessRunResponse ProcessRunJSON(ProcessRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessRuleRun", ReplyAction="http://tempuri.org/IDocumentService/ProcessRuleRunResponse")]
        ProcessRuleRunResponse ProcessRuleRun(ProcessRuleRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessRuleRunJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessRuleRunJSONResponse")]
        ProcessRuleRunResponse ProcessRuleRunJSON(ProcessRuleRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessRunAll", ReplyAction="http://tempuri.org/IDocumentService/ProcessRunAllResponse")]
        ProcessRunAllResponse ProcessRunAll(ProcessRunAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessRunAllJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessRunAllJSONResponse")]
        ProcessRunAllResponse ProcessRunAllJSON(ProcessRunAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/ReIndexTables")]
        void ReIndexTables(AuthenticateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/ReIndexTablesJSON")]
        void ReIndexTablesJSON(AuthenticateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharePointDocumentGet", ReplyAction="http://tempuri.org/IDocumentService/SharePointDocumentGetResponse")]
        SharePointDocumentGetResponse SharePointDocumentGet(SharePointDocumentGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharePointDocumentGetJSON", ReplyAction="http://tempuri.org/IDocumentService/SharePointDocumentGetJSONResponse")]
        SharePointDocumentGetResponse SharePointDocumentGetJSON(SharePointDocumentGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedSearch", ReplyAction="http://tempuri.org/IDocumentService/FederatedSearchResponse")]
        FederatedSearchResponse FederatedSearch(FederatedSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedSearchJSON", ReplyAction="http://tempuri.org/IDocumentService/FederatedSearchJSONResponse")]
        FederatedSearchResponse FederatedSearchJSON(FederatedSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskCreate", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskCreateResponse")]
        BatchImportTaskCreateResponse BatchImportTaskCreate(BatchImportTaskCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskCreateJSONResponse")]
        BatchImportTaskCreateResponse BatchImportTaskCreateJSON(BatchImportTaskCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskDelete", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskDeleteResponse")]
        BatchImportTaskDeleteResponse BatchImportTaskDelete(BatchImportTaskDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskDeleteJSON", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskDeleteJSONResponse")]
        BatchImportTaskDeleteResponse BatchImportTaskDeleteJSON(BatchImportTaskDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskGet", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskGetResponse")]
        BatchImportTaskGetResponse BatchImportTaskGet(BatchImportTaskGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskGetJSON", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskGetJSONResponse")]
        BatchImportTaskGetResponse BatchImportTaskGetJSON(BatchImportTaskGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskGetList", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskGetListResponse")]
        BatchImportTaskGetListResponse BatchImportTaskGetList(BatchImportTaskGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskGetListJSONResponse")]
        BatchImportTaskGetListResponse BatchImportTaskGetListJSON(BatchImportTaskGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskUpdate", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskUpdateResponse")]
        BatchImportTaskUpdateResponse BatchImportTaskUpdate(BatchImportTaskUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskUpdateJSONResponse")]
        BatchImportTaskUpdateResponse BatchImportTaskUpdateJSON(BatchImportTaskUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskRun", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskRunResponse")]
        BatchImportTaskRunResponse BatchImportTaskRun(BatchImportTaskRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/BatchImportTaskRunJSON", ReplyAction="http://tempuri.org/IDocumentService/BatchImportTaskRunJSONResponse")]
        BatchImportTaskRunResponse BatchImportTaskRunJSON(BatchImportTaskRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AnnotationsInfoGet", ReplyAction="http://tempuri.org/IDocumentService/AnnotationsInfoGetResponse")]
        AnnotationsInfoGetResponse AnnotationsInfoGet(AnnotationsInfoGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AnnotationsInfoGetJSON", ReplyAction="http://tempuri.org/IDocumentService/AnnotationsInfoGetJSONResponse")]
        AnnotationsInfoGetResponse AnnotationsInfoGetJSON(AnnotationsInfoGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/InboxFTReindex")]
        void InboxFTReindex(InboxFTReindexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/InboxFTReindexJSON")]
        void InboxFTReindexJSON(InboxFTReindexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ChangePassword", ReplyAction="http://tempuri.org/IDocumentService/ChangePasswordResponse")]
        ChangePasswordResponse ChangePassword(ChangePasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ChangePasswordJSON", ReplyAction="http://tempuri.org/IDocumentService/ChangePasswordJSONResponse")]
        ChangePasswordResponse ChangePasswordJSON(ChangePasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentChangeType", ReplyAction="http://tempuri.org/IDocumentService/DocumentChangeTypeResponse")]
        DocumentChangeTypeResponse DocumentChangeType(DocumentChangeTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentChangeTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentChangeTypeJSONResponse")]
        DocumentChangeTypeResponse DocumentChangeTypeJSON(DocumentChangeTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentInsertPage", ReplyAction="http://tempuri.org/IDocumentService/DocumentInsertPageResponse")]
        DocumentInsertPageResponse DocumentInsertPage(DocumentInsertPageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentInsertPageJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentInsertPageJSONResponse")]
        DocumentInsertPageResponse DocumentInsertPageJSON(DocumentInsertPageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentReplacePage", ReplyAction="http://tempuri.org/IDocumentService/DocumentReplacePageResponse")]
        DocumentReplacePageResponse DocumentReplacePage(DocumentReplacePageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentReplacePageJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentReplacePageJSONResponse")]
        DocumentReplacePageResponse DocumentReplacePageJSON(DocumentReplacePageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentReplacePageByID", ReplyAction="http://tempuri.org/IDocumentService/DocumentReplacePageByIDResponse")]
        DocumentReplacePageByIDResponse DocumentReplacePageByID(DocumentReplacePageByIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentReplacePageByIDJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentReplacePageByIDJSONResponse")]
        DocumentReplacePageByIDResponse DocumentReplacePageByIDJSON(DocumentReplacePageByIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentReplaceDocument", ReplyAction="http://tempuri.org/IDocumentService/DocumentReplaceDocumentResponse")]
        DocumentReplaceDocumentResponse DocumentReplaceDocument(DocumentReplaceDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentReplaceDocumentJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentReplaceDocumentJSONResponse")]
        DocumentReplaceDocumentResponse DocumentReplaceDocumentJSON(DocumentReplaceDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentExtractAttachments", ReplyAction="http://tempuri.org/IDocumentService/DocumentExtractAttachmentsResponse")]
        DocumentExtractAttachmentsResponse DocumentExtractAttachments(DocumentExtractAttachmentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentExtractAttachmentsJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentExtractAttachmentsJSONResponse")]
        DocumentExtractAttachmentsResponse DocumentExtractAttachmentsJSON(DocumentExtractAttachmentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentExtractEmbeddedImages", ReplyAction="http://tempuri.org/IDocumentService/DocumentExtractEmbeddedImagesResponse")]
        DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImages(DocumentExtractAttachmentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentExtractEmbeddedImagesJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentExtractEmbeddedImagesJSONResponse")]
        DocumentExtractAttachmentsResponse DocumentExtractEmbeddedImagesJSON(DocumentExtractAttachmentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentDeletePage", ReplyAction="http://tempuri.org/IDocumentService/DocumentDeletePageResponse")]
        DocumentDeletePageResponse DocumentDeletePage(DocumentDeletePageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentDeletePageJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentDeletePageJSONResponse")]
        DocumentDeletePageResponse DocumentDeletePageJSON(DocumentDeletePageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ImageEnhanceDocumentPages", ReplyAction="http://tempuri.org/IDocumentService/ImageEnhanceDocumentPagesResponse")]
        ImageEnhanceDocumentPageResponse ImageEnhanceDocumentPages(ImageEnhanceDocumentPageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ImageEnhanceDocumentPagesJSON", ReplyAction="http://tempuri.org/IDocumentService/ImageEnhanceDocumentPagesJSONResponse")]
        ImageEnhanceDocumentPageResponse ImageEnhanceDocumentPagesJSON(ImageEnhanceDocumentPageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentReorderPages", ReplyAction="http://tempuri.org/IDocumentService/DocumentReorderPagesResponse")]
        DocumentReorderPagesResponse DocumentReorderPages(DocumentReorderPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentReorderPagesJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentReorderPagesJSONResponse")]
        DocumentReorderPagesResponse DocumentReorderPagesJSON(DocumentReorderPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentMerge", ReplyAction="http://tempuri.org/IDocumentService/DocumentMergeResponse")]
        DocumentMergeResponse DocumentMerge(DocumentMergeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentMergeJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentMergeJSONResponse")]
        DocumentMergeResponse DocumentMergeJSON(DocumentMergeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessGetList", ReplyAction="http://tempuri.org/IDocumentService/ProcessGetListResponse")]
        ProcessGetListResponse ProcessGetList(ProcessGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessGetListJSONResponse")]
        ProcessGetListResponse ProcessGetListJSON(ProcessGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessCreate", ReplyAction="http://tempuri.org/IDocumentService/ProcessCreateResponse")]
        ProcessCreateResponse ProcessCreate(ProcessCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessCreateJSONResponse")]
        ProcessCreateResponse ProcessCreateJSON(ProcessCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessUpdate", ReplyAction="http://tempuri.org/IDocumentService/ProcessUpdateResponse")]
        ProcessUpdateResponse ProcessUpdate(ProcessUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessUpdateJSONResponse")]
        ProcessUpdateResponse ProcessUpdateJSON(ProcessUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessDelete", ReplyAction="http://tempuri.org/IDocumentService/ProcessDeleteResponse")]
        ProcessDeleteResponse ProcessDelete(ProcessDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessDeleteJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessDeleteJSONResponse")]
        ProcessDeleteResponse ProcessDeleteJSON(ProcessDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessGet", ReplyAction="http://tempuri.org/IDocumentService/ProcessGetResponse")]
        ProcessGetResponse ProcessGet(ProcessGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ProcessGetJSON", ReplyAction="http://tempuri.org/IDocumentService/ProcessGetJSONResponse")]
        ProcessGetResponse ProcessGetJSON(ProcessGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentFullPageOCR", ReplyAction="http://tempuri.org/IDocumentService/DocumentFullPageOCRResponse")]
        DocumentFullPageOCRResponse DocumentFullPageOCR(DocumentFullPageOCRRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentFullPageOCRJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentFullPageOCRJSONResponse")]
        DocumentFullPageOCRResponse DocumentFullPageOCRJSON(DocumentFullPageOCRRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentDuplicate", ReplyAction="http://tempuri.org/IDocumentService/DocumentDuplicateResponse")]
        DocumentDuplicateResponse DocumentDuplicate(DocumentDuplicateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentDuplicateJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentDuplicateJSONResponse")]
        DocumentDuplicateResponse DocumentDuplicateJSON(DocumentDuplicateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentBurst", ReplyAction="http://tempuri.org/IDocumentService/DocumentBurstResponse")]
        DocumentBurstResponse DocumentBurst(DocumentBurstRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentBurstJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentBurstJSONResponse")]
        DocumentBurstResponse DocumentBurstJSON(DocumentBurstRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/ImportOneWay")]
        void ImportOneWay(ImportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/ImportOneWayJSON")]
        void ImportOneWayJSON(ImportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/ImportDataAndDocsOneWay")]
        void ImportDataAndDocsOneWay(ImportDataAndDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/ImportDataAndDocsOneWayJSON")]
        void ImportDataAndDocsOneWayJSON(ImportDataAndDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentCopy", ReplyAction="http://tempuri.org/IDocumentService/DocumentCopyResponse")]
        DocumentCopyResponse DocumentCopy(DocumentCopyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentCopyJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentCopyJSONResponse")]
        DocumentCopyResponse DocumentCopyJSON(DocumentCopyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderCopy", ReplyAction="http://tempuri.org/IDocumentService/FolderCopyResponse")]
        FolderCopyResponse FolderCopy(FolderCopyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderCopyJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderCopyJSONResponse")]
        FolderCopyResponse FolderCopyJSON(FolderCopyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderMove", ReplyAction="http://tempuri.org/IDocumentService/FolderMoveResponse")]
        FolderMoveResponse FolderMove(FolderMoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderMoveJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderMoveJSONResponse")]
        FolderMoveResponse FolderMoveJSON(FolderMoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentMove", ReplyAction="http://tempuri.org/IDocumentService/DocumentMoveResponse")]
        DocumentMoveResponse DocumentMove(DocumentMoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentMoveJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentMoveJSONResponse")]
        DocumentMoveResponse DocumentMoveJSON(DocumentMoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateCreate", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateCreateResponse")]
        CaptureTemplateCreateResponse CaptureTemplateCreate(CaptureTemplateCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateCreateJSONResponse")]
        CaptureTemplateCreateResponse CaptureTemplateCreateJSON(CaptureTemplateCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateUpdate", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateUpdateResponse")]
        CaptureTemplateUpdateResponse CaptureTemplateUpdate(CaptureTemplateUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateUpdateJSONResponse")]
        CaptureTemplateUpdateResponse CaptureTemplateUpdateJSON(CaptureTemplateUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateDelete", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateDeleteResponse")]
        CaptureTemplateDeleteResponse CaptureTemplateDelete(CaptureTemplateDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateDeleteJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateDeleteJSONResponse")]
        CaptureTemplateDeleteResponse CaptureTemplateDeleteJSON(CaptureTemplateDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateGetList", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateGetListResponse")]
        CaptureTemplateGetListResponse CaptureTemplateGetList(CaptureTemplateGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateGetListJSONResponse")]
        CaptureTemplateGetListResponse CaptureTemplateGetListJSON(CaptureTemplateGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateGetByType", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateGetByTypeResponse")]
        CaptureTemplateGetByTypeResponse CaptureTemplateGetByType(CaptureTemplateGetByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateGetByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateGetByTypeJSONResponse")]
        CaptureTemplateGetByTypeResponse CaptureTemplateGetByTypeJSON(CaptureTemplateGetByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateGet", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateGetResponse")]
        CaptureTemplateGetResponse CaptureTemplateGet(CaptureTemplateGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateGetJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateGetJSONResponse")]
        CaptureTemplateGetResponse CaptureTemplateGetJSON(CaptureTemplateGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateRun", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateRunResponse")]
        CaptureTemplateRunResponse CaptureTemplateRun(CaptureTemplateRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/CaptureTemplateRunJSON", ReplyAction="http://tempuri.org/IDocumentService/CaptureTemplateRunJSONResponse")]
        CaptureTemplateRunResponse CaptureTemplateRunJSON(CaptureTemplateRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryRunByType", ReplyAction="http://tempuri.org/IDocumentService/QueryRunByTypeResponse")]
        QueryRunByTypeResponse QueryRunByType(QueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryRunByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryRunByTypeJSONResponse")]
        QueryRunByTypeResponse QueryRunByTypeJSON(QueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryRunByType", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryRunByTypeResponse")]
        FederatedQueryRunByTypeResponse FederatedQueryRunByType(FederatedQueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryRunByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryRunByTypeJSONResponse")]
        FederatedQueryRunByTypeResponse FederatedQueryRunByTypeJSON(FederatedQueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryCreate", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryCreateResponse")]
        FederatedQueryCreateResponse FederatedQueryCreate(FederatedQueryCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryCreateJSONResponse")]
        FederatedQueryCreateResponse FederatedQueryCreateJSON(FederatedQueryCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryUpdate", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryUpdateResponse")]
        FederatedQueryUpdateResponse FederatedQueryUpdate(FederatedQueryUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryUpdateJSONResponse")]
        FederatedQueryUpdateResponse FederatedQueryUpdateJSON(FederatedQueryUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryRunAdHocByType", ReplyAction="http://tempuri.org/IDocumentService/QueryRunAdHocByTypeResponse")]
        QueryRunByTypeResponse QueryRunAdHocByType(QueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryRunAdHocByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryRunAdHocByTypeJSONResponse")]
        QueryRunByTypeResponse QueryRunAdHocByTypeJSON(QueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryRunAdHocByType", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryRunAdHocByTypeResponse")]
        FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByType(FederatedQueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryRunAdHocByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryRunAdHocByTypeJSONResponse")]
        FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSON(FederatedQueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/QueryFTReindex")]
        void QueryFTReindex(QueryFTReindexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/QueryFTReindexJSON")]
        void QueryFTReindexJSON(QueryFTReindexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SimpleQueryRunByType", ReplyAction="http://tempuri.org/IDocumentService/SimpleQueryRunByTypeResponse")]
        SimpleQueryRunByTypeResponse SimpleQueryRunByType(SimpleQueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SimpleQueryRunByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/SimpleQueryRunByTypeJSONResponse")]
        SimpleQueryRunByTypeResponse SimpleQueryRunByTypeJSON(SimpleQueryRunByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PickListGetListWithData", ReplyAction="http://tempuri.org/IDocumentService/PickListGetListWithDataResponse")]
        PickListGetListWithDataRespond PickListGetListWithData(PickListGetListWithDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PickListGetListWithDataJSON", ReplyAction="http://tempuri.org/IDocumentService/PickListGetListWithDataJSONResponse")]
        PickListGetListWithDataRespond PickListGetListWithDataJSON(PickListGetListWithDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/InboxGetList", ReplyAction="http://tempuri.org/IDocumentService/InboxGetListResponse")]
        InboxesGetListResponse InboxGetList(InboxesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/InboxGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/InboxGetListJSONResponse")]
        InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryGetTypesAndPrompts", ReplyAction="http://tempuri.org/IDocumentService/QueryGetTypesAndPromptsResponse")]
        QueryGetTypesAndPromptsResponse QueryGetTypesAndPrompts(QueryGetTypesAndPromptsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryGetTypesAndPromptsJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryGetTypesAndPromptsJSONResponse")]
        QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSON(QueryGetTypesAndPromptsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentDelete", ReplyAction="http://tempuri.org/IDocumentService/DocumentDeleteResponse")]
        DocumentDeleteResponse DocumentDelete(DocumentDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentDeleteJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentDeleteJSONResponse")]
        DocumentDeleteResponse DocumentDeleteJSON(DocumentDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentPurge", ReplyAction="http://tempuri.org/IDocumentService/DocumentPurgeResponse")]
        DocumentPurgeResponse DocumentPurge(DocumentPurgeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentPurgeJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentPurgeJSONResponse")]
        DocumentPurgeResponse DocumentPurgeJSON(DocumentPurgeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabasePurgeDocuments", ReplyAction="http://tempuri.org/IDocumentService/DatabasePurgeDocumentsResponse")]
        DatabasePurgeDocumentsResponse DatabasePurgeDocuments(DatabasePurgeDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabasePurgeDocumentsJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabasePurgeDocumentsJSONResponse")]
        DatabasePurgeDocumentsResponse DatabasePurgeDocumentsJSON(DatabasePurgeDocumentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentFullTextIndex", ReplyAction="http://tempuri.org/IDocumentService/DocumentFullTextIndexResponse")]
        DocumentFullTextIndexResponse DocumentFullTextIndex(DocumentFullTextIndexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentFullTextIndexJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentFullTextIndexJSONResponse")]
        DocumentFullTextIndexResponse DocumentFullTextIndexJSON(DocumentFullTextIndexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentOCRZone", ReplyAction="http://tempuri.org/IDocumentService/DocumentOCRZoneResponse")]
        DocumentOCRZoneResponse DocumentOCRZone(DocumentOCRZoneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentOCRZoneJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentOCRZoneJSONResponse")]
        DocumentOCRZoneResponse DocumentOCRZoneJSON(DocumentOCRZoneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentUpdate", ReplyAction="http://tempuri.org/IDocumentService/DocumentUpdateResponse")]
        DocumentUpdateResponse DocumentUpdate(DocumentUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentUpdateJSONResponse")]
        DocumentUpdateResponse DocumentUpdateJSON(DocumentUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentUpdateAll", ReplyAction="http://tempuri.org/IDocumentService/DocumentUpdateAllResponse")]
        DocumentUpdateAllResponse DocumentUpdateAll(DocumentUpdateAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentUpdateAllJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentUpdateAllJSONResponse")]
        DocumentUpdateAllResponse DocumentUpdateAllJSON(DocumentUpdateAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentPropertiesUpdate", ReplyAction="http://tempuri.org/IDocumentService/DocumentPropertiesUpdateResponse")]
        DocumentPropertiesUpdateResponse DocumentPropertiesUpdate(DocumentPropertiesUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentPropertiesUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentPropertiesUpdateJSONResponse")]
        DocumentPropertiesUpdateResponse DocumentPropertiesUpdateJSON(DocumentPropertiesUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesGetDefinition", ReplyAction="http://tempuri.org/IDocumentService/TypesGetDefinitionResponse")]
        TypesGetDefinitionResponse TypesGetDefinition(TypesGetDefinitionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesGetDefinitionJSON", ReplyAction="http://tempuri.org/IDocumentService/TypesGetDefinitionJSONResponse")]
        TypesGetDefinitionResponse TypesGetDefinitionJSON(TypesGetDefinitionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesGetDefinitionByDB", ReplyAction="http://tempuri.org/IDocumentService/TypesGetDefinitionByDBResponse")]
        TypesGetDefinitionByDBResponse TypesGetDefinitionByDB(TypesGetDefinitionByDBRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesGetDefinitionByDBJSON", ReplyAction="http://tempuri.org/IDocumentService/TypesGetDefinitionByDBJSONResponse")]
        TypesGetDefinitionByDBResponse TypesGetDefinitionByDBJSON(TypesGetDefinitionByDBRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesPicklistGetDefinition", ReplyAction="http://tempuri.org/IDocumentService/TypesPicklistGetDefinitionResponse")]
        TypesPicklistGetDefinitionResponse TypesPicklistGetDefinition(TypesPicklistGetDefinitionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesPicklistGetDefinitionJSON", ReplyAction="http://tempuri.org/IDocumentService/TypesPicklistGetDefinitionJSONResponse")]
        TypesPicklistGetDefinitionResponse TypesPicklistGetDefinitionJSON(TypesPicklistGetDefinitionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseFolderTreeGetList", ReplyAction="http://tempuri.org/IDocumentService/DatabaseFolderTreeGetListResponse")]
        DatabaseGetListRespond DatabaseFolderTreeGetList(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseFolderTreeGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseFolderTreeGetListJSONResponse")]
        DatabaseGetListRespond DatabaseFolderTreeGetListJSON(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabasesTypesGetList", ReplyAction="http://tempuri.org/IDocumentService/DatabasesTypesGetListResponse")]
        DatabaseGetListRespond DatabasesTypesGetList(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabasesTypesGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabasesTypesGetListJSONResponse")]
        DatabaseGetListRespond DatabasesTypesGetListJSON(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetFolderOrInboxTypesList", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetFolderOrInboxTypesListResponse")]
        DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesList(DocumentGetFolderOrInboxTypesListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetFolderOrInboxTypesListJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetFolderOrInboxTypesListJSONResponse")]
        DocumentGetFolderOrInboxTypesListRespond DocumentGetFolderOrInboxTypesListJSON(DocumentGetFolderOrInboxTypesListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetSharePointFolderTypesList", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetSharePointFolderTypesListResponse")]
        DocumentGetSharePointFolderTypesListRespond DocumentGetSharePointFolderTypesList(DocumentGetSharePointFolderTypesListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetSharePointFolderTypesListJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetSharePointFolderTypesListJSONResponse")]
        DocumentGetSharePointFolderTypesListRespond DocumentGetSharePointFolderTypesListJSON(DocumentGetSharePointFolderTypesListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharePointTypesListGet", ReplyAction="http://tempuri.org/IDocumentService/SharePointTypesListGetResponse")]
        SharePointTypesListGetRespond SharePointTypesListGet(SharePointTypesListGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharePointTypesListGetJSON", ReplyAction="http://tempuri.org/IDocumentService/SharePointTypesListGetJSONResponse")]
        SharePointTypesListGetRespond SharePointTypesListGetJSON(SharePointTypesListGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharePointToFortisBlueMappingGet", ReplyAction="http://tempuri.org/IDocumentService/SharePointToFortisBlueMappingGetResponse")]
        SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGet(SharePointToFortisBlueMappingGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharePointToFortisBlueMappingGetJSON", ReplyAction="http://tempuri.org/IDocumentService/SharePointToFortisBlueMappingGetJSONResponse")]
        SharePointToFortisBlueMappingGetResponse SharePointToFortisBlueMappingGetJSON(SharePointToFortisBlueMappingGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FortisBlueToSharePointMappingGet", ReplyAction="http://tempuri.org/IDocumentService/FortisBlueToSharePointMappingGetResponse")]
        FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGet(FortisBlueToSharePointMappingGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FortisBlueToSharePointMappingGetJSON", ReplyAction="http://tempuri.org/IDocumentService/FortisBlueToSharePointMappingGetJSONResponse")]
        FortisBlueToSharePointMappingGetResponse FortisBlueToSharePointMappingGetJSON(FortisBlueToSharePointMappingGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetSharePointFolderListByType", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetSharePointFolderListByTypeResponse")]
        DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByType(DocumentGetSharePointFolderListByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetSharePointFolderListByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetSharePointFolderListByTypeJSONResponse")]
        DocumentGetSharePointFolderListByTypeRespond DocumentGetSharePointFolderListByTypeJSON(DocumentGetSharePointFolderListByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetFolderOrInboxListByType", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetFolderOrInboxListByTypeResponse")]
        DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByType(DocumentGetFolderOrInboxListByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetFolderOrInboxListByTypeJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetFolderOrInboxListByTypeJSONResponse")]
        DocumentGetFolderOrInboxListByTypeRespond DocumentGetFolderOrInboxListByTypeJSON(DocumentGetFolderOrInboxListByTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryGetTypesList", ReplyAction="http://tempuri.org/IDocumentService/QueryGetTypesListResponse")]
        QueryGetTypesListRespond QueryGetTypesList(QueryGetTypesListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryGetTypesListJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryGetTypesListJSONResponse")]
        QueryGetTypesListRespond QueryGetTypesListJSON(QueryGetTypesListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TestDocumentExists", ReplyAction="http://tempuri.org/IDocumentService/TestDocumentExistsResponse")]
        TestDocumentExistsResponse TestDocumentExists(TestDocumentExistsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TestDocumentExistsJSON", ReplyAction="http://tempuri.org/IDocumentService/TestDocumentExistsJSONResponse")]
        TestDocumentExistsResponse TestDocumentExistsJSON(TestDocumentExistsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetProperties", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetPropertiesResponse")]
        DocumentGetPropertiesRespond DocumentGetProperties(DocumentGetPropertiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetPropertiesJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetPropertiesJSONResponse")]
        DocumentGetPropertiesRespond DocumentGetPropertiesJSON(DocumentGetPropertiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryGet", ReplyAction="http://tempuri.org/IDocumentService/QueryGetResponse")]
        QueryGetResponse QueryGet(QueryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryGetJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryGetJSONResponse")]
        QueryGetResponse QueryGetJSON(QueryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryGet", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryGetResponse")]
        FederatedQueryGetResponse FederatedQueryGet(FederatedQueryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FederatedQueryGetJSON", ReplyAction="http://tempuri.org/IDocumentService/FederatedQueryGetJSONResponse")]
        FederatedQueryGetResponse FederatedQueryGetJSON(FederatedQueryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PickListValidateData", ReplyAction="http://tempuri.org/IDocumentService/PickListValidateDataResponse")]
        PickListValidateDataRespond PickListValidateData(PickListValidateDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PickListValidateDataJSON", ReplyAction="http://tempuri.org/IDocumentService/PickListValidateDataJSONResponse")]
        PickListValidateDataRespond PickListValidateDataJSON(PickListValidateDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderCreate", ReplyAction="http://tempuri.org/IDocumentService/FolderCreateResponse")]
        FolderCreateResponse FolderCreate(FolderCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderCreateJSONResponse")]
        FolderCreateResponse FolderCreateJSON(FolderCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderUpdate", ReplyAction="http://tempuri.org/IDocumentService/FolderUpdateResponse")]
        FolderUpdateResponse FolderUpdate(FolderUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderUpdateJSONResponse")]
        FolderUpdateResponse FolderUpdateJSON(FolderUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderDelete", ReplyAction="http://tempuri.org/IDocumentService/FolderDeleteResponse")]
        FolderDeleteResponse FolderDelete(FolderDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderDeleteJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderDeleteJSONResponse")]
        FolderDeleteResponse FolderDeleteJSON(FolderDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/FolderFTReindex")]
        void FolderFTReindex(FolderFTReindexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IDocumentService/FolderFTReindexJSON")]
        void FolderFTReindexJSON(FolderFTReindexRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderPurge", ReplyAction="http://tempuri.org/IDocumentService/FolderPurgeResponse")]
        FolderPurgeResponse FolderPurge(FolderPurgeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderPurgeJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderPurgeJSONResponse")]
        FolderPurgeResponse FolderPurgeJSON(FolderPurgeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/OutputDocument", ReplyAction="http://tempuri.org/IDocumentService/OutputDocumentResponse")]
        OutputDocumentResponse OutputDocument(OutputDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/OutputDocumentJSON", ReplyAction="http://tempuri.org/IDocumentService/OutputDocumentJSONResponse")]
        OutputDocumentResponse OutputDocumentJSON(OutputDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PrintDocument", ReplyAction="http://tempuri.org/IDocumentService/PrintDocumentResponse")]
        OutputDocumentResponse PrintDocument(OutputDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PrintDocumentJSON", ReplyAction="http://tempuri.org/IDocumentService/PrintDocumentJSONResponse")]
        OutputDocumentResponse PrintDocumentJSON(OutputDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/EmailDocument", ReplyAction="http://tempuri.org/IDocumentService/EmailDocumentResponse")]
        EmailDocumentResponse EmailDocument(EmailDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/EmailDocumentJSON", ReplyAction="http://tempuri.org/IDocumentService/EmailDocumentJSONResponse")]
        EmailDocumentResponse EmailDocumentJSON(EmailDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RedactDocument", ReplyAction="http://tempuri.org/IDocumentService/RedactDocumentResponse")]
        RedactDocumentResponse RedactDocument(RedactDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RedactDocumentJSON", ReplyAction="http://tempuri.org/IDocumentService/RedactDocumentJSONResponse")]
        RedactDocumentResponse RedactDocumentJSON(RedactDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGet", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetResponse")]
        DocumentGetResponse DocumentGet(DocumentGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetJSONResponse")]
        DocumentGetResponse DocumentGetJSON(DocumentGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetEx", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetExResponse")]
        DocumentGetResponse DocumentGetEx(DocumentGetExRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetExJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetExJSONResponse")]
        DocumentGetResponse DocumentGetExJSON(DocumentGetExRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SystemRoleGet", ReplyAction="http://tempuri.org/IDocumentService/SystemRoleGetResponse")]
        SystemRoleGetResponse SystemRoleGet(SystemRoleGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SystemRoleGetJSON", ReplyAction="http://tempuri.org/IDocumentService/SystemRoleGetJSONResponse")]
        SystemRoleGetResponse SystemRoleGetJSON(SystemRoleGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseRoleGet", ReplyAction="http://tempuri.org/IDocumentService/DatabaseRoleGetResponse")]
        DatabaseRoleGetResponse DatabaseRoleGet(DatabaseRoleGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseRoleGetJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseRoleGetJSONResponse")]
        DatabaseRoleGetResponse DatabaseRoleGetJSON(DatabaseRoleGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseRoleUpdate", ReplyAction="http://tempuri.org/IDocumentService/DatabaseRoleUpdateResponse")]
        DatabaseRoleUpdateResponse DatabaseRoleUpdate(DatabaseRoleUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseRoleUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseRoleUpdateJSONResponse")]
        DatabaseRoleUpdateResponse DatabaseRoleUpdateJSON(DatabaseRoleUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseRoleCreate", ReplyAction="http://tempuri.org/IDocumentService/DatabaseRoleCreateResponse")]
        DatabaseRoleCreateResponse DatabaseRoleCreate(DatabaseRoleCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseRoleCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseRoleCreateJSONResponse")]
        DatabaseRoleCreateResponse DatabaseRoleCreateJSON(DatabaseRoleCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SystemRoleUpdate", ReplyAction="http://tempuri.org/IDocumentService/SystemRoleUpdateResponse")]
        SystemRoleUpdateResponse SystemRoleUpdate(SystemRoleUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SystemRoleUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/SystemRoleUpdateJSONResponse")]
        SystemRoleUpdateResponse SystemRoleUpdateJSON(SystemRoleUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SystemRoleCreate", ReplyAction="http://tempuri.org/IDocumentService/SystemRoleCreateResponse")]
        SystemRoleCreateResponse SystemRoleCreate(SystemRoleCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SystemRoleCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/SystemRoleCreateJSONResponse")]
        SystemRoleCreateResponse SystemRoleCreateJSON(SystemRoleCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RoleDelete", ReplyAction="http://tempuri.org/IDocumentService/RoleDeleteResponse")]
        FARoleDeleteResponse RoleDelete(FARoleDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RoleDeleteJSON", ReplyAction="http://tempuri.org/IDocumentService/RoleDeleteJSONResponse")]
        FARoleDeleteResponse RoleDeleteJSON(FARoleDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SecurityPoliciesGet", ReplyAction="http://tempuri.org/IDocumentService/SecurityPoliciesGetResponse")]
        SecurityPoliciesGetResponse SecurityPoliciesGet(SecurityPoliciesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SecurityPoliciesGetJSON", ReplyAction="http://tempuri.org/IDocumentService/SecurityPoliciesGetJSONResponse")]
        SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SimpleQuerySave", ReplyAction="http://tempuri.org/IDocumentService/SimpleQuerySaveResponse")]
        SimpleQuerySaveResponse SimpleQuerySave(SimpleQuerySaveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SimpleQuerySaveJSON", ReplyAction="http://tempuri.org/IDocumentService/SimpleQuerySaveJSONResponse")]
        SimpleQuerySaveResponse SimpleQuerySaveJSON(SimpleQuerySaveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/Import", ReplyAction="http://tempuri.org/IDocumentService/ImportResponse")]
        ImportResponse Import(ImportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ImportJSON", ReplyAction="http://tempuri.org/IDocumentService/ImportJSONResponse")]
        ImportResponse ImportJSON(ImportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/Upload", ReplyAction="http://tempuri.org/IDocumentService/UploadResponse")]
        UploadResponse Upload(UploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UploadJSON", ReplyAction="http://tempuri.org/IDocumentService/UploadJSONResponse")]
        UploadResponse UploadJSON(UploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ImportDataAndDocs", ReplyAction="http://tempuri.org/IDocumentService/ImportDataAndDocsResponse")]
        ImportDataAndDocsResponse ImportDataAndDocs(ImportDataAndDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/ImportDataAndDocsJSON", ReplyAction="http://tempuri.org/IDocumentService/ImportDataAndDocsJSONResponse")]
        ImportDataAndDocsResponse ImportDataAndDocsJSON(ImportDataAndDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderGet", ReplyAction="http://tempuri.org/IDocumentService/FolderGetResponse")]
        FolderGetResponse FolderGet(FolderGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderGetJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderGetJSONResponse")]
        FolderGetResponse FolderGetJSON(FolderGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AnnotationsGet", ReplyAction="http://tempuri.org/IDocumentService/AnnotationsGetResponse")]
        AnnotationsGetResponse AnnotationsGet(AnnotationsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AnnotationsGetJSON", ReplyAction="http://tempuri.org/IDocumentService/AnnotationsGetJSONResponse")]
        AnnotationsGetResponse AnnotationsGetJSON(AnnotationsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AnnotationsUpdate", ReplyAction="http://tempuri.org/IDocumentService/AnnotationsUpdateResponse")]
        AnnotationsUpdateResponse AnnotationsUpdate(AnnotationsUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AnnotationsUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/AnnotationsUpdateJSONResponse")]
        AnnotationsUpdateResponse AnnotationsUpdateJSON(AnnotationsUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RotateDocumentPage", ReplyAction="http://tempuri.org/IDocumentService/RotateDocumentPageResponse")]
        RotateDocumentPageResponse RotateDocumentPage(RotateDocumentPageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RotateDocumentPageJSON", ReplyAction="http://tempuri.org/IDocumentService/RotateDocumentPageJSONResponse")]
        RotateDocumentPageResponse RotateDocumentPageJSON(RotateDocumentPageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UserPreferencesSet", ReplyAction="http://tempuri.org/IDocumentService/UserPreferencesSetResponse")]
        UserPreferencesSetRespond UserPreferencesSet(UserPreferencesSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UserPreferencesSetJSON", ReplyAction="http://tempuri.org/IDocumentService/UserPreferencesSetJSONResponse")]
        UserPreferencesSetRespond UserPreferencesSetJSON(UserPreferencesSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesGetViewableList", ReplyAction="http://tempuri.org/IDocumentService/TypesGetViewableListResponse")]
        TypesGetListResponse TypesGetViewableList(TypesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypesGetViewableListJSON", ReplyAction="http://tempuri.org/IDocumentService/TypesGetViewableListJSONResponse")]
        TypesGetListResponse TypesGetViewableListJSON(TypesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SimpleQueryRun", ReplyAction="http://tempuri.org/IDocumentService/SimpleQueryRunResponse")]
        SimpleQueryRunResponse SimpleQueryRun(SimpleQueryRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SimpleQueryRunJSON", ReplyAction="http://tempuri.org/IDocumentService/SimpleQueryRunJSONResponse")]
        SimpleQueryRunResponse SimpleQueryRunJSON(SimpleQueryRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryCreate", ReplyAction="http://tempuri.org/IDocumentService/QueryCreateResponse")]
        QueryCreateResponse QueryCreate(QueryCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryCreateJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryCreateJSONResponse")]
        QueryCreateResponse QueryCreateJSON(QueryCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryUpdate", ReplyAction="http://tempuri.org/IDocumentService/QueryUpdateResponse")]
        QueryUpdateResponse QueryUpdate(QueryUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryUpdateJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryUpdateJSONResponse")]
        QueryUpdateResponse QueryUpdateJSON(QueryUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AuthenticateUser", ReplyAction="http://tempuri.org/IDocumentService/AuthenticateUserResponse")]
        AuthenticateUserResponse AuthenticateUser(AuthenticateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AuthenticateUserJSON", ReplyAction="http://tempuri.org/IDocumentService/AuthenticateUserJSONResponse")]
        AuthenticateUserResponse AuthenticateUserJSON(AuthenticateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/LogoutUser", ReplyAction="http://tempuri.org/IDocumentService/LogoutUserResponse")]
        AuthenticateUserResponse LogoutUser(AuthenticateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/LogoutUserJSON", ReplyAction="http://tempuri.org/IDocumentService/LogoutUserJSONResponse")]
        AuthenticateUserResponse LogoutUserJSON(AuthenticateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryDelete", ReplyAction="http://tempuri.org/IDocumentService/QueryDeleteResponse")]
        QueryDeleteResponse QueryDelete(QueryDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryDeleteJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryDeleteJSONResponse")]
        QueryDeleteResponse QueryDeleteJSON(QueryDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryPurge", ReplyAction="http://tempuri.org/IDocumentService/QueryPurgeResponse")]
        QueryPurgeResponse QueryPurge(QueryPurgeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryPurgeJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryPurgeJSONResponse")]
        QueryPurgeResponse QueryPurgeJSON(QueryPurgeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryCopy", ReplyAction="http://tempuri.org/IDocumentService/QueryCopyResponse")]
        QueryCopyResponse QueryCopy(QueryCopyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryCopyJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryCopyJSONResponse")]
        QueryCopyResponse QueryCopyJSON(QueryCopyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryMove", ReplyAction="http://tempuri.org/IDocumentService/QueryMoveResponse")]
        QueryMoveResponse QueryMove(QueryMoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryMoveJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryMoveJSONResponse")]
        QueryMoveResponse QueryMoveJSON(QueryMoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypeGetInfo", ReplyAction="http://tempuri.org/IDocumentService/TypeGetInfoResponse")]
        TypeGetInfoResponse TypeGetInfo(TypeGetInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/TypeGetInfoJSON", ReplyAction="http://tempuri.org/IDocumentService/TypeGetInfoJSONResponse")]
        TypeGetInfoResponse TypeGetInfoJSON(TypeGetInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UserFeatureAccessGet", ReplyAction="http://tempuri.org/IDocumentService/UserFeatureAccessGetResponse")]
        UserFeatureAccessGetResponse UserFeatureAccessGet(UserFeatureAccessGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UserFeatureAccessGetJSON", ReplyAction="http://tempuri.org/IDocumentService/UserFeatureAccessGetJSONResponse")]
        UserFeatureAccessGetResponse UserFeatureAccessGetJSON(UserFeatureAccessGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UserObjectGet", ReplyAction="http://tempuri.org/IDocumentService/UserObjectGetResponse")]
        UserObjectGetResponse UserObjectGet(UserObjectGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UserObjectGetJSON", ReplyAction="http://tempuri.org/IDocumentService/UserObjectGetJSONResponse")]
        UserObjectGetResponse UserObjectGetJSON(UserObjectGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SystemFARolesGet", ReplyAction="http://tempuri.org/IDocumentService/SystemFARolesGetResponse")]
        SystemFARolesGetResponse SystemFARolesGet(SystemFARolesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SystemFARolesGetJSON", ReplyAction="http://tempuri.org/IDocumentService/SystemFARolesGetJSONResponse")]
        SystemFARolesGetResponse SystemFARolesGetJSON(SystemFARolesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseFARolesGet", ReplyAction="http://tempuri.org/IDocumentService/DatabaseFARolesGetResponse")]
        DatabaseFARolesGetResponse DatabaseFARolesGet(DatabaseFARolesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseFARolesGetJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseFARolesGetJSONResponse")]
        DatabaseFARolesGetResponse DatabaseFARolesGetJSON(DatabaseFARolesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseGetList", ReplyAction="http://tempuri.org/IDocumentService/DatabaseGetListResponse")]
        DatabaseGetListRespond DatabaseGetList(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DatabaseGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/DatabaseGetListJSONResponse")]
        DatabaseGetListRespond DatabaseGetListJSON(DatabaseGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderGetList", ReplyAction="http://tempuri.org/IDocumentService/FolderGetListResponse")]
        FolderGetListRespond FolderGetList(FolderGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FolderGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/FolderGetListJSONResponse")]
        FolderGetListRespond FolderGetListJSON(FolderGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetList", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetListResponse")]
        DocumentGetListRespond DocumentGetList(DocumentGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DocumentGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/DocumentGetListJSONResponse")]
        DocumentGetListRespond DocumentGetListJSON(DocumentGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PickListItemGetList", ReplyAction="http://tempuri.org/IDocumentService/PickListItemGetListResponse")]
        PickListItemGetListRespond PickListItemGetList(PickListItemGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/PickListItemGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/PickListItemGetListJSONResponse")]
        PickListItemGetListRespond PickListItemGetListJSON(PickListItemGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FieldsGetList", ReplyAction="http://tempuri.org/IDocumentService/FieldsGetListResponse")]
        FieldsGetListRespond FieldsGetList(FieldsGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FieldsGetListJSON", ReplyAction="http://tempuri.org/IDocumentService/FieldsGetListJSONResponse")]
        FieldsGetListRespond FieldsGetListJSON(FieldsGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryPromptsGet", ReplyAction="http://tempuri.org/IDocumentService/QueryPromptsGetResponse")]
        QueryPromptsGetRespond QueryPromptsGet(QueryPromptsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryPromptsGetJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryPromptsGetJSONResponse")]
        QueryPromptsGetRespond QueryPromptsGetJSON(QueryPromptsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryRun", ReplyAction="http://tempuri.org/IDocumentService/QueryRunResponse")]
        QueryRunResponse QueryRun(QueryRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryRunJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryRunJSONResponse")]
        QueryRunResponse QueryRunJSON(QueryRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryExport", ReplyAction="http://tempuri.org/IDocumentService/QueryExportResponse")]
        QueryExportResponse QueryExport(QueryExportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/QueryExportJSON", ReplyAction="http://tempuri.org/IDocumentService/QueryExportJSONResponse")]
        QueryExportResponse QueryExportJSON(QueryExportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RenderPages", ReplyAction="http://tempuri.org/IDocumentService/RenderPagesResponse")]
        RenderPagesRespond RenderPages(RenderPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RenderPagesJSON", ReplyAction="http://tempuri.org/IDocumentService/RenderPagesJSONResponse")]
        RenderPagesRespond RenderPagesJSON(RenderPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AdhocRenderPages", ReplyAction="http://tempuri.org/IDocumentService/AdhocRenderPagesResponse")]
        AdhocRenderResponse AdhocRenderPages(AdhocRenderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/AdhocRenderPagesJSON", ReplyAction="http://tempuri.org/IDocumentService/AdhocRenderPagesJSONResponse")]
        AdhocRenderResponse AdhocRenderPagesJSON(AdhocRenderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharepointRenderPages", ReplyAction="http://tempuri.org/IDocumentService/SharepointRenderPagesResponse")]
        RenderPagesRespond SharepointRenderPages(SharepointRenderPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharepointRenderPagesJSON", ReplyAction="http://tempuri.org/IDocumentService/SharepointRenderPagesJSONResponse")]
        RenderPagesRespond SharepointRenderPagesJSON(SharepointRenderPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FBSPWebPartRenderPages", ReplyAction="http://tempuri.org/IDocumentService/FBSPWebPartRenderPagesResponse")]
        FBSPWebPartRenderPagesRespond FBSPWebPartRenderPages(FBSPWebPartRenderPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/FBSPWebPartRenderPagesJSON", ReplyAction="http://tempuri.org/IDocumentService/FBSPWebPartRenderPagesJSONResponse")]
        FBSPWebPartRenderPagesRespond FBSPWebPartRenderPagesJSON(FBSPWebPartRenderPagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharePointImportDocument", ReplyAction="http://tempuri.org/IDocumentService/SharePointImportDocumentResponse")]
        SharePointImportDocumentRespond SharePointImportDocument(SharePointImportDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/SharePointImportDocumentJSON", ReplyAction="http://tempuri.org/IDocumentService/SharePointImportDocumentJSONResponse")]
        SharePointImportDocumentRespond SharePointImportDocumentJSON(SharePointImportDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DataGet", ReplyAction="http://tempuri.org/IDocumentService/DataGetResponse")]
        DataGetRespond DataGet(DataGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/DataGetJSON", ReplyAction="http://tempuri.org/IDocumentService/DataGetJSONResponse")]
        DataGetRespond DataGetJSON(DataGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RenderPagesAndDataGet", ReplyAction="http://tempuri.org/IDocumentService/RenderPagesAndDataGetResponse")]
        RenderPagesAndDataGetRespond RenderPagesAndDataGet(RenderPagesAndDataGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/RenderPagesAndDataGetJSON", ReplyAction="http://tempuri.org/IDocumentService/RenderPagesAndDataGetJSONResponse")]
        RenderPagesAndDataGetRespond RenderPagesAndDataGetJSON(RenderPagesAndDataGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UserPreferencesGet", ReplyAction="http://tempuri.org/IDocumentService/UserPreferencesGetResponse")]
        UserPreferencesGetRespond UserPreferencesGet(UserPreferencesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDocumentService/UserPreferencesGetJSON", ReplyAction="http://tempuri.org/IDocumentService/UserPreferencesGetJSONResponse")]
        UserPreferencesGetRespond UserPreferencesGetJSON(UserPreferencesGetRequest request);
    }
}

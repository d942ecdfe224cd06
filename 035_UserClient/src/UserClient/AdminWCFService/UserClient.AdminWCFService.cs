namespace UserClient.AdminWCFService {
    using DORLERIA.FortisBlue.DataContracts;
    using GetInitialTaskListToMonitorJSONGenericRequest = DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericRequest;
    using GetInitialTaskListToMonitorJSONGenericResponse = DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.GetInitialTaskListToMonitorJSONGenericResponse;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AdminWCFService.IAdministrationService")]
    public interface IAdministrationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GetInitialTaskListToMonitor", ReplyAction="http://tempuri.org/IAdministrationService/GetInitialTaskListToMonitorResponse")]
        GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitor(GetInitialTaskListToMonitorJSONGenericRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GetInitialTaskListToMonitorJSON", ReplyAction="http://tempuri.org/IAdministrationService/GetInitialTaskListToMonitorJSONResponse")]
        GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON(GetInitialTaskListToMonitorJSONGenericRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserDelete", ReplyAction="http://tempuri.org/IAdministrationService/UserDeleteResponse")]
        UserDeleteResponse UserDelete(UserDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/UserDeleteJSONResponse")]
        UserDeleteResponse UserDeleteJSON(UserDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupDelete", ReplyAction="http://tempuri.org/IAdministrationService/GroupDeleteResponse")]
        GroupDeleteResponse GroupDelete(GroupDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupDeleteJSONResponse")]
        GroupDeleteResponse GroupDeleteJSON(GroupDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DeletedUsersGet", ReplyAction="http://tempuri.org/IAdministrationService/DeletedUsersGetResponse")]
        DeletedUsersGetResponse DeletedUsersGet(DeletedUsersGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DeletedUsersGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DeletedUsersGetJSONResponse")]
        DeletedUsersGetResponse DeletedUsersGetJSON(DeletedUsersGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserUnDelete", ReplyAction="http://tempuri.org/IAdministrationService/UserUnDeleteResponse")]
        UserUnDeleteResponse UserUnDelete(UserUnDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserUnDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/UserUnDeleteJSONResponse")]
        UserUnDeleteResponse UserUnDeleteJSON(UserUnDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseLookupTablesGet", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseLookupTablesGetResponse")]
        DatabaseLookupTablesGetResponse DatabaseLookupTablesGet(DatabaseLookupTablesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseLookupTablesGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseLookupTablesGetJSONResponse")]
        DatabaseLookupTablesGetResponse DatabaseLookupTablesGetJSON(DatabaseLookupTablesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseLookupColumnsGet", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseLookupColumnsGetResponse")]
        DatabaseLookupColumnsResponse DatabaseLookupColumnsGet(DatabaseLookupColumnsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseLookupColumnsGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseLookupColumnsGetJSONResponse")]
        DatabaseLookupColumnsResponse DatabaseLookupColumnsGetJSON(DatabaseLookupColumnsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorDelete", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorDeleteResponse")]
        QueueErrorDeleteResponse QueueErrorDelete(QueueErrorDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorDeleteJSONResponse")]
        QueueErrorDeleteResponse QueueErrorDeleteJSON(QueueErrorDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorGetList", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorGetListResponse")]
        QueueErrorGetListResponse QueueErrorGetList(QueueErrorGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorGetListJSONResponse")]
        QueueErrorGetListResponse QueueErrorGetListJSON(QueueErrorGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorRetry", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorRetryResponse")]
        QueueErrorRetryResponse QueueErrorRetry(QueueErrorRetryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorRetryJSON", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorRetryJSONResponse")]
        QueueErrorRetryResponse QueueErrorRetryJSON(QueueErrorRetryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorRetryAll", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorRetryAllResponse")]
        QueueErrorRetryAllResponse QueueErrorRetryAll(QueueErrorRetryAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorRetryAllJSON", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorRetryAllJSONResponse")]
        QueueErrorRetryAllResponse QueueErrorRetryAllJSON(QueueErrorRetryAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorDeleteAll", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorDeleteAllResponse")]
        QueueErrorDeleteAllResponse QueueErrorDeleteAll(QueueErrorDeleteAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/QueueErrorDeleteAllJSON", ReplyAction="http://tempuri.org/IAdministrationService/QueueErrorDeleteAllJSONResponse")]
        QueueErrorDeleteAllResponse QueueErrorDeleteAllJSON(QueueErrorDeleteAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryCreate", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryCreateResponse")]
        WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreate(WorkflowRunHistoryEntryCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryCreateJSONResponse")]
        WorkflowRunHistoryEntryCreateResponse WorkflowRunHistoryEntryCreateJSON(WorkflowRunHistoryEntryCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryUpdate", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryUpdateResponse")]
        WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdate(WorkflowRunHistoryEntryUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryUpdateJSONResponse")]
        WorkflowRunHistoryEntryUpdateResponse WorkflowRunHistoryEntryUpdateJSON(WorkflowRunHistoryEntryUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryGet", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryGetResponse")]
        WorkflowRunHistoryGetResponse WorkflowRunHistoryGet(WorkflowRunHistoryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryGetJSONResponse")]
        WorkflowRunHistoryGetResponse WorkflowRunHistoryGetJSON(WorkflowRunHistoryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryDelete", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryDeleteResponse")]
        WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDelete(WorkflowRunHistoryEntryDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowRunHistoryEntryDeleteJSONResponse")]
        WorkflowRunHistoryEntryDeleteResponse WorkflowRunHistoryEntryDeleteJSON(WorkflowRunHistoryEntryDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowAuditEventCreate", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowAuditEventCreateResponse")]
        WorkflowAuditEventCreateResponse WorkflowAuditEventCreate(WorkflowAuditEventCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/WorkflowAuditEventCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/WorkflowAuditEventCreateJSONResponse")]
        WorkflowAuditEventCreateResponse WorkflowAuditEventCreateJSON(WorkflowAuditEventCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerAuthorized", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerAuthorizedResponse")]
        SharePointServerAuthorizedResponse SharePointServerAuthorized(SharePointServerAuthorizedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerAuthorizedJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerAuthorizedJSONResponse")]
        SharePointServerAuthorizedResponse SharePointServerAuthorizedJSON(SharePointServerAuthorizedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IAdministrationService/FullTextReIndex")]
        void FullTextReIndex(FTReIndexTaskRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IAdministrationService/FullTextReIndexJSON")]
        void FullTextReIndexJSON(FTReIndexTaskRunRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskCreate", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskCreateResponse")]
        FTReIndexTaskCreateResponse FTReIndexTaskCreate(FTReIndexTaskCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskCreateJSONResponse")]
        FTReIndexTaskCreateResponse FTReIndexTaskCreateJSON(FTReIndexTaskCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskDelete", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskDeleteResponse")]
        FTReIndexTaskDeleteResponse FTReIndexTaskDelete(FTReIndexTaskDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskDeleteJSONResponse")]
        FTReIndexTaskDeleteResponse FTReIndexTaskDeleteJSON(FTReIndexTaskDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskGet", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskGetResponse")]
        FTReIndexTaskGetResponse FTReIndexTaskGet(FTReIndexTaskGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskGetJSONResponse")]
        FTReIndexTaskGetResponse FTReIndexTaskGetJSON(FTReIndexTaskGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskGetList", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskGetListResponse")]
        FTReIndexTaskGetListResponse FTReIndexTaskGetList(FTReIndexTaskGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskGetListJSONResponse")]
        FTReIndexTaskGetListResponse FTReIndexTaskGetListJSON(FTReIndexTaskGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskUpdate", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskUpdateResponse")]
        FTReIndexTaskUpdateResponse FTReIndexTaskUpdate(FTReIndexTaskUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FTReIndexTaskUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/FTReIndexTaskUpdateJSONResponse")]
        FTReIndexTaskUpdateResponse FTReIndexTaskUpdateJSON(FTReIndexTaskUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ActivitiesGetList", ReplyAction="http://tempuri.org/IAdministrationService/ActivitiesGetListResponse")]
        ActivitiesGetListResponse ActivitiesGetList(ActivitiesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ActivitiesGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/ActivitiesGetListJSONResponse")]
        ActivitiesGetListResponse ActivitiesGetListJSON(ActivitiesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GetServerFolderStructure", ReplyAction="http://tempuri.org/IAdministrationService/GetServerFolderStructureResponse")]
        ServerFolderGetListResponse GetServerFolderStructure(ServerFolderGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GetServerFolderStructureJSON", ReplyAction="http://tempuri.org/IAdministrationService/GetServerFolderStructureJSONResponse")]
        ServerFolderGetListResponse GetServerFolderStructureJSON(ServerFolderGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/CreateServerFolder", ReplyAction="http://tempuri.org/IAdministrationService/CreateServerFolderResponse")]
        ServerFolderCreateResponse CreateServerFolder(ServerFolderCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/CreateServerFolderJSON", ReplyAction="http://tempuri.org/IAdministrationService/CreateServerFolderJSONResponse")]
        ServerFolderCreateResponse CreateServerFolderJSON(ServerFolderCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserCreate", ReplyAction="http://tempuri.org/IAdministrationService/UserCreateResponse")]
        UserCreateResponse UserCreate(UserCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/UserCreateJSONResponse")]
        UserCreateResponse UserCreateJSON(UserCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserUpdate", ReplyAction="http://tempuri.org/IAdministrationService/UserUpdateResponse")]
        UserUpdateResponse UserUpdate(UserUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/UserUpdateJSONResponse")]
        UserUpdateResponse UserUpdateJSON(UserUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserGet", ReplyAction="http://tempuri.org/IAdministrationService/UserGetResponse")]
        UserGetResponse UserGet(UserGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/UserGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/UserGetJSONResponse")]
        UserGetResponse UserGetJSON(UserGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupCreate", ReplyAction="http://tempuri.org/IAdministrationService/GroupCreateResponse")]
        GroupCreateResponse GroupCreate(GroupCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupCreateJSONResponse")]
        GroupCreateResponse GroupCreateJSON(GroupCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupUpdate", ReplyAction="http://tempuri.org/IAdministrationService/GroupUpdateResponse")]
        GroupUpdateResponse GroupUpdate(GroupUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupUpdateJSONResponse")]
        GroupUpdateResponse GroupUpdateJSON(GroupUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupGet", ReplyAction="http://tempuri.org/IAdministrationService/GroupGetResponse")]
        GroupGetResponse GroupGet(GroupGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupGetJSONResponse")]
        GroupGetResponse GroupGetJSON(GroupGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxGet", ReplyAction="http://tempuri.org/IAdministrationService/InboxGetResponse")]
        InboxGetResponse InboxGet(InboxGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/InboxGetJSONResponse")]
        InboxGetResponse InboxGetJSON(InboxGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/LicenseInfoGet", ReplyAction="http://tempuri.org/IAdministrationService/LicenseInfoGetResponse")]
        LicenseInfoGetResponse LicenseInfoGet(LicenseInfoGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/LicenseInfoGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/LicenseInfoGetJSONResponse")]
        LicenseInfoGetResponse LicenseInfoGetJSON(LicenseInfoGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReservedLicensesSet", ReplyAction="http://tempuri.org/IAdministrationService/ReservedLicensesSetResponse")]
        ReservedLicensesSetResponse ReservedLicensesSet(ReservedLicensesSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReservedLicensesSetJSON", ReplyAction="http://tempuri.org/IAdministrationService/ReservedLicensesSetJSONResponse")]
        ReservedLicensesSetResponse ReservedLicensesSetJSON(ReservedLicensesSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReservedLicensesGet", ReplyAction="http://tempuri.org/IAdministrationService/ReservedLicensesGetResponse")]
        ReservedLicensesGetResponse ReservedLicensesGet(ReservedLicensesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReservedLicensesGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/ReservedLicensesGetJSONResponse")]
        ReservedLicensesGetResponse ReservedLicensesGetJSON(ReservedLicensesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointRepositoryGet", ReplyAction="http://tempuri.org/IAdministrationService/SharePointRepositoryGetResponse")]
        SharePointRepositoryGetResponse SharePointRepositoryGet(SharePointRepositoryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointRepositoryGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointRepositoryGetJSONResponse")]
        SharePointRepositoryGetResponse SharePointRepositoryGetJSON(SharePointRepositoryGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointRepositoryGetList", ReplyAction="http://tempuri.org/IAdministrationService/SharePointRepositoryGetListResponse")]
        SharePointRepositoryGetListResponse SharePointRepositoryGetList(SharePointRepositoryGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointRepositoryGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointRepositoryGetListJSONResponse")]
        SharePointRepositoryGetListResponse SharePointRepositoryGetListJSON(SharePointRepositoryGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointRepositorySet", ReplyAction="http://tempuri.org/IAdministrationService/SharePointRepositorySetResponse")]
        SharePointRepositorySetResponse SharePointRepositorySet(SharePointRepositorySetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointRepositorySetJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointRepositorySetJSONResponse")]
        SharePointRepositorySetResponse SharePointRepositorySetJSON(SharePointRepositorySetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointRepositoryDelete", ReplyAction="http://tempuri.org/IAdministrationService/SharePointRepositoryDeleteResponse")]
        SharePointRepositoryDeleteResponse SharePointRepositoryDelete(SharePointRepositoryDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointRepositoryDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointRepositoryDeleteJSONResponse")]
        SharePointRepositoryDeleteResponse SharePointRepositoryDeleteJSON(SharePointRepositoryDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointMappingsGetAll", ReplyAction="http://tempuri.org/IAdministrationService/SharePointMappingsGetAllResponse")]
        SharePointMappingsGetAllResponse SharePointMappingsGetAll(SharePointMappingsGetAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointMappingsGetAllJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointMappingsGetAllJSONResponse")]
        SharePointMappingsGetAllResponse SharePointMappingsGetAllJSON(SharePointMappingsGetAllRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointMappingCreate", ReplyAction="http://tempuri.org/IAdministrationService/SharePointMappingCreateResponse")]
        SharePointMappingCreateResponse SharePointMappingCreate(SharePointMappingCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointMappingCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointMappingCreateJSONResponse")]
        SharePointMappingCreateResponse SharePointMappingCreateJSON(SharePointMappingCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointMappingModify", ReplyAction="http://tempuri.org/IAdministrationService/SharePointMappingModifyResponse")]
        SharePointMappingModifyResponse SharePointMappingModify(SharePointMappingModifyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointMappingModifyJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointMappingModifyJSONResponse")]
        SharePointMappingModifyResponse SharePointMappingModifyJSON(SharePointMappingModifyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointMappingDelete", ReplyAction="http://tempuri.org/IAdministrationService/SharePointMappingDeleteResponse")]
        SharePointMappingDeleteResponse SharePointMappingDelete(SharePointMappingDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointMappingDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointMappingDeleteJSONResponse")]
        SharePointMappingDeleteResponse SharePointMappingDeleteJSON(SharePointMappingDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerGet", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerGetResponse")]
        SharePointServerGetResponse SharePointServerGet(SharePointServerGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerGetJSONResponse")]
        SharePointServerGetResponse SharePointServerGetJSON(SharePointServerGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerGetList", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerGetListResponse")]
        SharePointServerGetListResponse SharePointServerGetList(SharePointServerGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerGetListJSONResponse")]
        SharePointServerGetListResponse SharePointServerGetListJSON(SharePointServerGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerSet", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerSetResponse")]
        SharePointServerSetResponse SharePointServerSet(SharePointServerSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerSetJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerSetJSONResponse")]
        SharePointServerSetResponse SharePointServerSetJSON(SharePointServerSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerDelete", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerDeleteResponse")]
        SharePointServerDeleteResponse SharePointServerDelete(SharePointServerDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SharePointServerDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/SharePointServerDeleteJSONResponse")]
        SharePointServerDeleteResponse SharePointServerDeleteJSON(SharePointServerDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ConfigAdminGet", ReplyAction="http://tempuri.org/IAdministrationService/ConfigAdminGetResponse")]
        ConfigAdminGetResponse ConfigAdminGet(ConfigAdminGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ConfigAdminGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/ConfigAdminGetJSONResponse")]
        ConfigAdminGetResponse ConfigAdminGetJSON(ConfigAdminGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ConfigAdminUpdate", ReplyAction="http://tempuri.org/IAdministrationService/ConfigAdminUpdateResponse")]
        ConfigAdminUpdateResponse ConfigAdminUpdate(ConfigAdminUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ConfigAdminUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/ConfigAdminUpdateJSONResponse")]
        ConfigAdminUpdateResponse ConfigAdminUpdateJSON(ConfigAdminUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SystemLogGet", ReplyAction="http://tempuri.org/IAdministrationService/SystemLogGetResponse")]
        SystemLogGetResponse SystemLogGet(SystemLogGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SystemLogGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/SystemLogGetJSONResponse")]
        SystemLogGetResponse SystemLogGetJSON(SystemLogGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SystemLogDelete", ReplyAction="http://tempuri.org/IAdministrationService/SystemLogDeleteResponse")]
        SystemLogDeleteResponse SystemLogDelete(SystemLogDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SystemLogDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/SystemLogDeleteJSONResponse")]
        SystemLogDeleteResponse SystemLogDeleteJSON(SystemLogDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxCreate", ReplyAction="http://tempuri.org/IAdministrationService/InboxCreateResponse")]
        InboxCreateResponse InboxCreate(InboxCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/InboxCreateJSONResponse")]
        InboxCreateResponse InboxCreateJSON(InboxCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxUpdate", ReplyAction="http://tempuri.org/IAdministrationService/InboxUpdateResponse")]
        InboxUpdateResponse InboxUpdate(InboxUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/InboxUpdateJSONResponse")]
        InboxUpdateResponse InboxUpdateJSON(InboxUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxDelete", ReplyAction="http://tempuri.org/IAdministrationService/InboxDeleteResponse")]
        InboxDeleteResponse InboxDelete(InboxDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/InboxDeleteJSONResponse")]
        InboxDeleteResponse InboxDeleteJSON(InboxDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxPurge", ReplyAction="http://tempuri.org/IAdministrationService/InboxPurgeResponse")]
        InboxPurgeResponse InboxPurge(InboxPurgeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxPurgeJSON", ReplyAction="http://tempuri.org/IAdministrationService/InboxPurgeJSONResponse")]
        InboxPurgeResponse InboxPurgeJSON(InboxPurgeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxGetList", ReplyAction="http://tempuri.org/IAdministrationService/InboxGetListResponse")]
        InboxesGetListResponse InboxGetList(InboxesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InboxGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/InboxGetListJSONResponse")]
        InboxesGetListResponse InboxGetListJSON(InboxesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorGetList", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorGetListResponse")]
        EmailInboxMonitorResponse EmailInboxMonitorGetList(EmailInboxMonitorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorGetListJSONResponse")]
        EmailInboxMonitorResponse EmailInboxMonitorGetListJSON(EmailInboxMonitorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorGet", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorGetResponse")]
        EmailInboxMonitorDataResponse EmailInboxMonitorGet(EmailInboxMonitorDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorGetJSONResponse")]
        EmailInboxMonitorDataResponse EmailInboxMonitorGetJSON(EmailInboxMonitorDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorUpdate", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorUpdateResponse")]
        EmailInboxMonitorDataResponse EmailInboxMonitorUpdate(EmailInboxMonitorDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorUpdateJSONResponse")]
        EmailInboxMonitorDataResponse EmailInboxMonitorUpdateJSON(EmailInboxMonitorDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorDelete", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorDeleteResponse")]
        EmailInboxMonitorDeleteResponse EmailInboxMonitorDelete(EmailInboxMonitorDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorDeleteJSONResponse")]
        EmailInboxMonitorDeleteResponse EmailInboxMonitorDeleteJSON(EmailInboxMonitorDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorExecute", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorExecuteResponse")]
        EmailInboxMonitorExecuteResponse EmailInboxMonitorExecute(EmailInboxMonitorExecuteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorExecuteJSON", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorExecuteJSONResponse")]
        EmailInboxMonitorExecuteResponse EmailInboxMonitorExecuteJSON(EmailInboxMonitorExecuteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorMailFoldersGet", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorMailFoldersGetResponse")]
        EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGet(EmailInboxMonitorMailFoldersGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorMailFoldersGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorMailFoldersGetJSONResponse")]
        EmailInboxMonitorMailFoldersGetResponse EmailInboxMonitorMailFoldersGetJSON(EmailInboxMonitorMailFoldersGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorInit", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorInitResponse")]
        EmailInboxMonitorInitResponse EmailInboxMonitorInit(EmailInboxMonitorInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/EmailInboxMonitorInitJSON", ReplyAction="http://tempuri.org/IAdministrationService/EmailInboxMonitorInitJSONResponse")]
        EmailInboxMonitorInitResponse EmailInboxMonitorInitJSON(EmailInboxMonitorInitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupsAndUsersGet", ReplyAction="http://tempuri.org/IAdministrationService/GroupsAndUsersGetResponse")]
        GroupsAndUsersGetResponse GroupsAndUsersGet(GroupsAndUsersGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupsAndUsersGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupsAndUsersGetJSONResponse")]
        GroupsAndUsersGetResponse GroupsAndUsersGetJSON(GroupsAndUsersGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPolicyGet", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPolicyGetResponse")]
        SecurityPolicyGetResponse SecurityPolicyGet(SecurityPolicyGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPolicyGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPolicyGetJSONResponse")]
        SecurityPolicyGetResponse SecurityPolicyGetJSON(SecurityPolicyGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPolicyCreate", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPolicyCreateResponse")]
        SecurityPolicyCreateResponse SecurityPolicyCreate(SecurityPolicyCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPolicyCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPolicyCreateJSONResponse")]
        SecurityPolicyCreateResponse SecurityPolicyCreateJSON(SecurityPolicyCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPolicyUpdate", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPolicyUpdateResponse")]
        SecurityPolicyUpdateResponse SecurityPolicyUpdate(SecurityPolicyUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPolicyUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPolicyUpdateJSONResponse")]
        SecurityPolicyUpdateResponse SecurityPolicyUpdateJSON(SecurityPolicyUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPolicyDelete", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPolicyDeleteResponse")]
        SecurityPolicyDeleteResponse SecurityPolicyDelete(SecurityPolicyDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPolicyDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPolicyDeleteJSONResponse")]
        SecurityPolicyDeleteResponse SecurityPolicyDeleteJSON(SecurityPolicyDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPoliciesAdminGetList", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPoliciesAdminGetListResponse")]
        SecurityPoliciesGetResponse SecurityPoliciesAdminGetList(SecurityPoliciesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPoliciesAdminGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPoliciesAdminGetListJSONResponse")]
        SecurityPoliciesGetResponse SecurityPoliciesAdminGetListJSON(SecurityPoliciesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReasonCodeListsGet", ReplyAction="http://tempuri.org/IAdministrationService/ReasonCodeListsGetResponse")]
        ReasonCodeListsGetResponse ReasonCodeListsGet(ReasonCodeListsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReasonCodeListsGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/ReasonCodeListsGetJSONResponse")]
        ReasonCodeListsGetResponse ReasonCodeListsGetJSON(ReasonCodeListsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditSettingsGet", ReplyAction="http://tempuri.org/IAdministrationService/AuditSettingsGetResponse")]
        AuditSettingsGetResponse AuditSettingsGet(AuditSettingsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditSettingsGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/AuditSettingsGetJSONResponse")]
        AuditSettingsGetResponse AuditSettingsGetJSON(AuditSettingsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditReportGet", ReplyAction="http://tempuri.org/IAdministrationService/AuditReportGetResponse")]
        AuditReportGetResponse AuditReportGet(AuditReportGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditReportGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/AuditReportGetJSONResponse")]
        AuditReportGetResponse AuditReportGetJSON(AuditReportGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditEventAttributesGet", ReplyAction="http://tempuri.org/IAdministrationService/AuditEventAttributesGetResponse")]
        AuditEventAttributesGetResponse AuditEventAttributesGet(AuditEventAttributesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditEventAttributesGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/AuditEventAttributesGetJSONResponse")]
        AuditEventAttributesGetResponse AuditEventAttributesGetJSON(AuditEventAttributesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditSettingsUpdate", ReplyAction="http://tempuri.org/IAdministrationService/AuditSettingsUpdateResponse")]
        AuditSettingsUpdateResponse AuditSettingsUpdate(AuditSettingsUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditSettingsUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/AuditSettingsUpdateJSONResponse")]
        AuditSettingsUpdateResponse AuditSettingsUpdateJSON(AuditSettingsUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditRecordsArchive", ReplyAction="http://tempuri.org/IAdministrationService/AuditRecordsArchiveResponse")]
        AuditRecordsArchiveResponse AuditRecordsArchive(AuditRecordsArchiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuditRecordsArchiveJSON", ReplyAction="http://tempuri.org/IAdministrationService/AuditRecordsArchiveJSONResponse")]
        AuditRecordsArchiveResponse AuditRecordsArchiveJSON(AuditRecordsArchiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReasonCodeListGet", ReplyAction="http://tempuri.org/IAdministrationService/ReasonCodeListGetResponse")]
        ReasonCodeListGetResponse ReasonCodeListGet(ReasonCodeListGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReasonCodeListGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/ReasonCodeListGetJSONResponse")]
        ReasonCodeListGetResponse ReasonCodeListGetJSON(ReasonCodeListGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReasonCodeListUpdate", ReplyAction="http://tempuri.org/IAdministrationService/ReasonCodeListUpdateResponse")]
        ReasonCodeListUpdateResponse ReasonCodeListUpdate(ReasonCodeListUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReasonCodeListUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/ReasonCodeListUpdateJSONResponse")]
        ReasonCodeListUpdateResponse ReasonCodeListUpdateJSON(ReasonCodeListUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReasonCodeListDelete", ReplyAction="http://tempuri.org/IAdministrationService/ReasonCodeListDeleteResponse")]
        ReasonCodeListDeleteResponse ReasonCodeListDelete(ReasonCodeListDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ReasonCodeListDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/ReasonCodeListDeleteJSONResponse")]
        ReasonCodeListDeleteResponse ReasonCodeListDeleteJSON(ReasonCodeListDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ConfigAdminGetList", ReplyAction="http://tempuri.org/IAdministrationService/ConfigAdminGetListResponse")]
        ConfigAdminGetListResponse ConfigAdminGetList(ConfigAdminGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/ConfigAdminGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/ConfigAdminGetListJSONResponse")]
        ConfigAdminGetListResponse ConfigAdminGetListJSON(ConfigAdminGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryFieldUpdate", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryFieldUpdateResponse")]
        DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdate(DataDictionaryFieldUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryFieldUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryFieldUpdateJSONResponse")]
        DataDictionaryFieldUpdateResponse DataDictionaryFieldUpdateJSON(DataDictionaryFieldUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryFieldDelete", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryFieldDeleteResponse")]
        DataDictionaryFieldDeleteResponse DataDictionaryFieldDelete(DataDictionaryFieldDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryFieldDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryFieldDeleteJSONResponse")]
        DataDictionaryFieldDeleteResponse DataDictionaryFieldDeleteJSON(DataDictionaryFieldDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypesGetList", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypesGetListResponse")]
        DocumentTypesGetListResponse DocumentTypesGetList(DocumentTypesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypesGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypesGetListJSONResponse")]
        DocumentTypesGetListResponse DocumentTypesGetListJSON(DocumentTypesGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeGet", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeGetResponse")]
        DocumentTypeGetResponse DocumentTypeGet(DocumentTypeGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeGetJSONResponse")]
        DocumentTypeGetResponse DocumentTypeGetJSON(DocumentTypeGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeCreate", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeCreateResponse")]
        DocumentTypeCreateResponse DocumentTypeCreate(DocumentTypeCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeCreateJSONResponse")]
        DocumentTypeCreateResponse DocumentTypeCreateJSON(DocumentTypeCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeDelete", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeDeleteResponse")]
        DocumentTypeDeleteResponse DocumentTypeDelete(DocumentTypeDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeDeleteJSONResponse")]
        DocumentTypeDeleteResponse DocumentTypeDeleteJSON(DocumentTypeDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeUpdate", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeUpdateResponse")]
        DocumentTypeUpdateResponse DocumentTypeUpdate(DocumentTypeUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DocumentTypeUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/DocumentTypeUpdateJSONResponse")]
        DocumentTypeUpdateResponse DocumentTypeUpdateJSON(DocumentTypeUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseCreate", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseCreateResponse")]
        DatabaseCreateResponse DatabaseCreate(DatabaseCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseCreateJSON", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseCreateJSONResponse")]
        DatabaseCreateResponse DatabaseCreateJSON(DatabaseCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseUpdate", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseUpdateResponse")]
        DatabaseUpdateResponse DatabaseUpdate(DatabaseUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseUpdateJSONResponse")]
        DatabaseUpdateResponse DatabaseUpdateJSON(DatabaseUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseDelete", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseDeleteResponse")]
        DatabaseDeleteResponse DatabaseDelete(DatabaseDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseDeleteJSONResponse")]
        DatabaseDeleteResponse DatabaseDeleteJSON(DatabaseDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseGet", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseGetResponse")]
        DatabaseGetResponse DatabaseGet(DatabaseGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseGetJSONResponse")]
        DatabaseGetResponse DatabaseGetJSON(DatabaseGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseAdminGetList", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseAdminGetListResponse")]
        DatabaseAdminGetListResponse DatabaseAdminGetList(DatabaseAdminGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseAdminGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseAdminGetListJSONResponse")]
        DatabaseAdminGetListResponse DatabaseAdminGetListJSON(DatabaseAdminGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseFolderTreeAdminGetList", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseFolderTreeAdminGetListResponse")]
        DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetList(DatabaseFolderTreeAdminGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DatabaseFolderTreeAdminGetListJSON", ReplyAction="http://tempuri.org/IAdministrationService/DatabaseFolderTreeAdminGetListJSONResponse")]
        DatabaseFolderTreeAdminGetListResponse DatabaseFolderTreeAdminGetListJSON(DatabaseFolderTreeAdminGetListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupsGet", ReplyAction="http://tempuri.org/IAdministrationService/GroupsGetResponse")]
        GroupsGetResponse GroupsGet(GroupsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupsGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupsGetJSONResponse")]
        GroupsGetResponse GroupsGetJSON(GroupsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupNamesOfUserGet", ReplyAction="http://tempuri.org/IAdministrationService/GroupNamesOfUserGetResponse")]
        GroupNamesOfUserGetResponse GroupNamesOfUserGet(GroupNamesOfUserGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GroupNamesOfUserGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/GroupNamesOfUserGetJSONResponse")]
        GroupNamesOfUserGetResponse GroupNamesOfUserGetJSON(GroupNamesOfUserGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPoliciesGet", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPoliciesGetResponse")]
        SecurityPoliciesGetResponse SecurityPoliciesGet(SecurityPoliciesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/SecurityPoliciesGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/SecurityPoliciesGetJSONResponse")]
        SecurityPoliciesGetResponse SecurityPoliciesGetJSON(SecurityPoliciesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/PicklistsGet", ReplyAction="http://tempuri.org/IAdministrationService/PicklistsGetResponse")]
        PicklistsGetResponse PicklistsGet(PicklistsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/PicklistsGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/PicklistsGetJSONResponse")]
        PicklistsGetResponse PicklistsGetJSON(PicklistsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/PicklistGetByID", ReplyAction="http://tempuri.org/IAdministrationService/PicklistGetByIDResponse")]
        PicklistGetByIDResponse PicklistGetByID(PicklistGetByIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/PicklistGetByIDJSON", ReplyAction="http://tempuri.org/IAdministrationService/PicklistGetByIDJSONResponse")]
        PicklistGetByIDResponse PicklistGetByIDJSON(PicklistGetByIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/PicklistUpdate", ReplyAction="http://tempuri.org/IAdministrationService/PicklistUpdateResponse")]
        PicklistUpdateResponse PicklistUpdate(PicklistUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/PicklistUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/PicklistUpdateJSONResponse")]
        PicklistUpdateResponse PicklistUpdateJSON(PicklistUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/PicklistDelete", ReplyAction="http://tempuri.org/IAdministrationService/PicklistDeleteResponse")]
        PicklistDeleteResponse PicklistDelete(PicklistDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/PicklistDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/PicklistDeleteJSONResponse")]
        PicklistDeleteResponse PicklistDeleteJSON(PicklistDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FormatsGet", ReplyAction="http://tempuri.org/IAdministrationService/FormatsGetResponse")]
        FormatsGetResponse FormatsGet(FormatsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FormatsGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/FormatsGetJSONResponse")]
        FormatsGetResponse FormatsGetJSON(FormatsGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FormatUpdate", ReplyAction="http://tempuri.org/IAdministrationService/FormatUpdateResponse")]
        FormatUpdateResponse FormatUpdate(FormatUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FormatUpdateJSON", ReplyAction="http://tempuri.org/IAdministrationService/FormatUpdateJSONResponse")]
        FormatUpdateResponse FormatUpdateJSON(FormatUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FormatDelete", ReplyAction="http://tempuri.org/IAdministrationService/FormatDeleteResponse")]
        FormatDeleteResponse FormatDelete(FormatDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/FormatDeleteJSON", ReplyAction="http://tempuri.org/IAdministrationService/FormatDeleteJSONResponse")]
        FormatDeleteResponse FormatDeleteJSON(FormatDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuthenticateAdmin", ReplyAction="http://tempuri.org/IAdministrationService/AuthenticateAdminResponse")]
        AuthenticateAdminResponse AuthenticateAdmin(AuthenticateAdminRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/AuthenticateAdminJSON", ReplyAction="http://tempuri.org/IAdministrationService/AuthenticateAdminJSONResponse")]
        AuthenticateAdminResponse AuthenticateAdminJSON(AuthenticateAdminRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/LogoutAdminUser", ReplyAction="http://tempuri.org/IAdministrationService/LogoutAdminUserResponse")]
        AuthenticateAdminResponse LogoutAdminUser(AuthenticateAdminRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/LogoutAdminUserJSON", ReplyAction="http://tempuri.org/IAdministrationService/LogoutAdminUserJSONResponse")]
        AuthenticateAdminResponse LogoutAdminUserJSON(AuthenticateAdminRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/RefreshUsers", ReplyAction="http://tempuri.org/IAdministrationService/RefreshUsersResponse")]
        RefreshUsersResponse RefreshUsers(RefreshUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/RefreshUsersJSON", ReplyAction="http://tempuri.org/IAdministrationService/RefreshUsersJSONResponse")]
        RefreshUsersResponse RefreshUsersJSON(RefreshUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GetLoggedInUsers", ReplyAction="http://tempuri.org/IAdministrationService/GetLoggedInUsersResponse")]
        GetLoggedInUsersResponse GetLoggedInUsers(GetLoggedInUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/GetLoggedInUsersJSON", ReplyAction="http://tempuri.org/IAdministrationService/GetLoggedInUsersJSONResponse")]
        GetLoggedInUsersResponse GetLoggedInUsersJSON(GetLoggedInUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InvalidateUserToken", ReplyAction="http://tempuri.org/IAdministrationService/InvalidateUserTokenResponse")]
        InvalidateUserTokenResponse InvalidateUserToken(InvalidateUserTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/InvalidateUserTokenJSON", ReplyAction="http://tempuri.org/IAdministrationService/InvalidateUserTokenJSONResponse")]
        InvalidateUserTokenResponse InvalidateUserTokenJSON(InvalidateUserTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryGetFieldDataTypesGet", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryGetFieldDataTypesGetResponse")]
        DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGet(DataDictionaryGetFieldDataTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryGetFieldDataTypesGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryGetFieldDataTypesGetJSONResponse")]
        DataDictionaryGetFieldDataTypesResponse DataDictionaryGetFieldDataTypesGetJSON(DataDictionaryGetFieldDataTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionariesGet", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionariesGetResponse")]
        DataDictionariesGetResponse DataDictionariesGet(DataDictionariesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionariesGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionariesGetJSONResponse")]
        DataDictionariesGetResponse DataDictionariesGetJSON(DataDictionariesGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryFieldGet", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryFieldGetResponse")]
        DataDictionaryFieldGetResponse DataDictionaryFieldGet(DataDictionaryFieldGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryFieldGetJSON", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryFieldGetJSONResponse")]
        DataDictionaryFieldGetResponse DataDictionaryFieldGetJSON(DataDictionaryFieldGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryFieldAdd", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryFieldAddResponse")]
        DataDictionaryFieldAddResponse DataDictionaryFieldAdd(DataDictionaryFieldAddRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdministrationService/DataDictionaryFieldAddJSON", ReplyAction="http://tempuri.org/IAdministrationService/DataDictionaryFieldAddJSONResponse")]
        DataDictionaryFieldAddResponse DataDictionaryFieldAddJSON(DataDictionaryFieldAddRequest request);
    }
}

namespace DORLERIA.FortisBlue.Services.Maintenance.WebflowService
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "WebflowService.IWebflowService")]
    public interface IWebflowService
    {
        [OperationContract(Action = "http://tempuri.org/IWebflowService/QueryGetTypesAndPromptsJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/QueryGetTypesAndPromptsJSONProxyResponse")]
        QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSONProxy(QueryGetTypesAndPromptsRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/QueryRunJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/QueryRunJSONProxyResponse")]
        QueryRunResponse QueryRunJSONProxy(QueryRunRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/SimpleQueryRunJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/SimpleQueryRunJSONProxyResponse")]
        SimpleQueryRunResponse SimpleQueryRunJSONProxy(SimpleQueryRunRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/FolderGetListJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/FolderGetListJSONProxyResponse")]
        FolderGetListRespond FolderGetListJSONProxy(FolderGetListRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/PickListGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/PickListGetJSONProxyResponse")]
        PickListGetListWithDataRespond PickListGetJSONProxy(PickListGetListWithDataRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/SecurityPoliciesGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/SecurityPoliciesGetJSONProxyResponse")]
        SecurityPoliciesGetResponse SecurityPoliciesGetJSONProxy(SecurityPoliciesGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/DatabaseLookupValuesGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/DatabaseLookupValuesGetJSONProxyResponse")]
        DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSONProxy(DatabaseLookupValuesGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/FederatedQueryRunAdHocByTypeJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/FederatedQueryRunAdHocByTypeJSONProxyRespon" +
            "se")]
        FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSONProxy(FederatedQueryRunByTypeRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/CaptureTemplateGetListJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/CaptureTemplateGetListJSONProxyResponse")]
        CaptureTemplateGetListResponse CaptureTemplateGetListJSONProxy(CaptureTemplateGetListRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/CaptureTemplateGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/CaptureTemplateGetJSONProxyResponse")]
        CaptureTemplateGetResponse CaptureTemplateGetJSONProxy(CaptureTemplateGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/CaptureTemplateRunJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/CaptureTemplateRunJSONProxyResponse")]
        CaptureTemplateRunResponse CaptureTemplateRunJSONProxy(CaptureTemplateRunRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/GetAllMonitoringTasksJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/GetAllMonitoringTasksJSONProxyResponse")]
        GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSONProxy(GetAllMonitoringTasksJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetServiceStatusJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetServiceStatusJSONResponse")]
        WebflowGetServiceStatusJSONResponse WebflowGetServiceStatusJSON(WebflowGetServiceStatusJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowServiceActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowServiceActionJSONResponse")]
        WebflowServiceActionJSONResponse WebflowServiceActionJSON(WebflowServiceActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetServiceJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetServiceJSONResponse")]
        WebflowGetServiceJSONResponse WebflowGetServiceJSON(WebflowGetServiceJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveServiceJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveServiceJSONResponse")]
        WebflowSaveServiceJSONResponse WebflowSaveServiceJSON(WebflowSaveServiceJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSnapshotExecuteProcessStepsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSnapshotExecuteProcessStepsJSONResponse" +
            "")]
        WebflowSnapshotExecuteProcessStepsJSONResponse WebflowSnapshotExecuteProcessStepsJSON(WebflowSnapshotExecuteProcessStepsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllScheduledProcessesJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllScheduledProcessesJSONResponse" +
            "")]
        WebflowGetAllScheduledProcessesJSONResponse WebflowGetAllScheduledProcessesJSON(WebflowGetAllScheduledProcessesJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveScheduledProcessJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveScheduledProcessJSONResponse")]
        WebflowSaveScheduledProcessJSONResponse WebflowSaveScheduledProcessJSON(WebflowSaveScheduledProcessJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteScheduledProcessJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteScheduledProcessJSONResponse")]
        WebflowDeleteScheduledProcessJSONResponse WebflowDeleteScheduledProcessJSON(WebflowDeleteScheduledProcessJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowManuallyRunScheduledProcessJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowManuallyRunScheduledProcessJSONResponse" +
            "")]
        WebflowManuallyRunScheduledProcessJSONResponse WebflowManuallyRunScheduledProcessJSON(WebflowManuallyRunScheduledProcessJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllSchedulesJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllSchedulesJSONResponse")]
        GetAllSchedulesJSONResponse WebflowGetAllSchedulesJSON(GetAllSchedulesJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveScheduleJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveScheduleJSONResponse")]
        SaveScheduleJSONResponse WebflowSaveScheduleJSON(SaveScheduleJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteScheduleJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteScheduleJSONResponse")]
        DeleteScheduleJSONResponse WebflowDeleteScheduleJSON(DeleteScheduleJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetMultipleNextRunTimesJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetMultipleNextRunTimesJSONResponse")]
        WebflowGetMultipleJSONResponse WebflowGetMultipleNextRunTimesJSON(WebflowGetMultipleJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllScheduledStepsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllScheduledStepsJSONResponse" +
            "")]
        WebflowGetAllScheduledStepsJSONResponse WebflowGetAllScheduledStepsJSON(WebflowGetAllScheduledStepsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveScheduledStepJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveScheduledStepJSONResponse")]
        WebflowSaveScheduledStepJSONResponse WebflowSaveScheduledStepJSON(WebflowSaveScheduledStepJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteScheduledStepJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteScheduledStepJSONResponse")]
        WebflowDeleteScheduledStepJSONResponse WebflowDeleteScheduledStepJSON(WebflowDeleteScheduledStepJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllScheduledRunHistorysJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllScheduledRunHistorysJSONResponse" +
            "")]
        WebflowGetAllScheduledRunHistorysJSONResponse WebflowGetAllScheduledRunHistorysJSON(WebflowGetAllScheduledRunHistorysJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveScheduledRunHistoryJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveScheduledRunHistoryJSONResponse" +
            "")]
        WebflowSaveScheduledRunHistoryJSONResponse WebflowSaveScheduledRunHistoryJSON(WebflowSaveScheduledRunHistoryJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowEmailScheduledRunHistoryJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowEmailScheduledRunHistoryJSONResponse" +
            "")]
        WebflowEmailScheduledRunHistoryJSONResponse WebflowEmailScheduledRunHistoryJSON(WebflowEmailScheduledRunHistoryJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteScheduledRunHistoryJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteScheduledRunHistoryJSONResponse" +
            "")]
        WebflowDeleteScheduledRunHistoryJSONResponse WebflowDeleteScheduledRunHistoryJSON(WebflowDeleteScheduledRunHistoryJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowScheduledRunHistoryRetentionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowScheduledRunHistoryRetentionJSONResponse" +
            "")]
        WebflowScheduledRunHistoryRetentionJSONResponse WebflowScheduledRunHistoryRetentionJSON(WebflowScheduledRunHistoryRetentionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetServerFoldersJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetServerFoldersJSONResponse")]
        WebflowGetServerFoldersJSONResponse WebflowGetServerFoldersJSON(WebflowGetServerFoldersJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllDocTypesJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllDocTypesJSONResponse")]
        WebflowGetAllDocTypesJSONResponse WebflowGetAllDocTypesJSON(WebflowGetAllDocTypesJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/LogoutUserJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/LogoutUserJSONProxyResponse")]
        AuthenticateUserResponse LogoutUserJSONProxy(AuthenticateUserRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/DatabaseFolderTreeGetListJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/DatabaseFolderTreeGetListJSONProxyResponse" +
            "")]
        DatabaseGetListRespond DatabaseFolderTreeGetListJSONProxy(DatabaseGetListRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/DocumentTypesGetListJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/DocumentTypesGetListJSONProxyResponse")]
        DocumentTypesGetListResponse DocumentTypesGetListJSONProxy(DocumentTypesGetListRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/DatabaseGetListJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/DatabaseGetListJSONProxyResponse")]
        DatabaseGetListRespond DatabaseGetListJSONProxy(DatabaseGetListRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/DocumentTypeGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/DocumentTypeGetJSONProxyResponse")]
        DocumentTypeGetResponse DocumentTypeGetJSONProxy(DocumentTypeGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/GroupsAndUsersGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/GroupsAndUsersGetJSONProxyResponse")]
        GroupsAndUsersGetResponse GroupsAndUsersGetJSONProxy(GroupsAndUsersGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/ConfigAdminGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/ConfigAdminGetJSONProxyResponse")]
        ConfigAdminGetResponse ConfigAdminGetJSONProxy(ConfigAdminGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/QueryGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/QueryGetJSONProxyResponse")]
        QueryGetResponse QueryGetJSONProxy(QueryGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/QueryPromptsGetJSONProxy", ReplyAction = "http://tempuri.org/IWebflowService/QueryPromptsGetJSONProxyResponse")]
        QueryPromptsGetRespond QueryPromptsGetJSONProxy(QueryPromptsGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteCaptureTemplateActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteCaptureTemplateActionJSONResponse" +
            "")]
        WebflowDeleteCaptureTemplateActionJSONResponse WebflowDeleteCaptureTemplateActionJSON(WebflowDeleteCaptureTemplateActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllActionConditionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllActionConditionsJSONResponse")]
        WebflowGetAllActionConditionsJSONResponse WebflowGetAllActionConditionsJSON(WebflowGetAllActionConditionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveActionConditionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveActionConditionJSONResponse")]
        WebflowSaveActionConditionJSONResponse WebflowSaveActionConditionJSON(WebflowSaveActionConditionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteActionConditionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteActionConditionJSONResponse")]
        WebflowDeleteActionConditionJSONResponse WebflowDeleteActionConditionJSON(WebflowDeleteActionConditionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllRequiredFieldConditionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllRequiredFieldConditionsJSONResp" +
            "onse")]
        WebflowGetAllRequiredFieldConditionsJSONResponse WebflowGetAllRequiredFieldConditionsJSON(WebflowGetAllRequiredFieldConditionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveRequiredFieldConditionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveRequiredFieldConditionJSONRespo" +
            "nse")]
        WebflowSaveRequiredFieldConditionJSONResponse WebflowSaveRequiredFieldConditionJSON(WebflowSaveRequiredFieldConditionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteRequiredFieldConditionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteRequiredFieldConditionJSONRe" +
            "sponse")]
        WebflowDeleteRequiredFieldConditionJSONResponse WebflowDeleteRequiredFieldConditionJSON(WebflowDeleteRequiredFieldConditionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllGlobalActionConditionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllGlobalActionConditionsJSONResponse" +
            "")]
        WebflowGetAllGlobalActionConditionsJSONResponse WebflowGetAllGlobalActionConditionsJSON(WebflowGetAllGlobalActionConditionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowOptionRegisterJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowOptionRegisterJSONResponse")]
        WebflowOptionRegisterJSONResponse WebflowOptionRegisterJSON(WebflowOptionRegisterJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowOptionRemoveJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowOptionRemoveJSONResponse")]
        WebflowOptionRemoveJSONResponse WebflowOptionRemoveJSON(WebflowOptionRemoveJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllRegisteredOptionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllRegisteredOptionsJSONResponse" +
            "")]
        WebflowGetAllRegisteredOptionsJSONResponse WebflowGetAllRegisteredOptionsJSON(WebflowGetAllRegisteredOptionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowWebLoginJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowWebLoginJSONResponse")]
        WebflowWebLoginJSONResponse WebflowWebLoginJSON(WebflowWebLoginJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowWebQueryJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowWebQueryJSONResponse")]
        WebflowWebQueryJSONResponse WebflowWebQueryJSON(WebflowWebQueryJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowFederatedQueryRunAdHocByTypeJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowFederatedQueryRunAdHocByTypeJSONRespon" +
            "se")]
        FederatedQueryRunByTypeResponse WebflowFederatedQueryRunAdHocByTypeJSON(FederatedQueryRunByTypeRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetQueryParametersJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetQueryParametersJSONResponse" +
            "")]
        WebflowGetQueryParametersResponse WebflowGetQueryParametersJSON(WebflowGetQueryParametersRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowWebGetDocumentJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowWebGetDocumentJSONResponse")]
        WebflowWebGetDocumentJSONResponse WebflowWebGetDocumentJSON(WebflowWebGetDocumentJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowWebCleanDocumentsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowWebCleanDocumentsJSONResponse")]
        WebflowWebCleanDocumentsJSONResponse WebflowWebCleanDocumentsJSON(WebflowWebCleanDocumentsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowWebGetDocumentDataJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowWebGetDocumentDataJSONResponse")]
        WebflowWebGetDocumentDataJSONResponse WebflowWebGetDocumentDataJSON(DocumentGetRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowWebProcessDocumentActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowWebProcessDocumentActionJSONRespons" +
            "e")]
        WebflowWebProcessDocumentActionJSONResponse WebflowWebProcessDocumentActionJSON(WebflowWebProcessDocumentActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetPickListCollectionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetPickListCollectionJSONResponse" +
            "")]
        WebflowGetPickListCollectionJSONResponse WebflowGetPickListCollectionJSON(WebflowGetPickListCollectionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllEmailOOTOsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllEmailOOTOsJSONResponse")]
        WebflowGetAllEmailOOTOsJSONResponse WebflowGetAllEmailOOTOsJSON(WebflowGetAllEmailOOTOsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveEmailOOTOJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveEmailOOTOJSONResponse")]
        WebflowSaveEmailOOTOJSONResponse WebflowSaveEmailOOTOJSON(WebflowSaveEmailOOTOJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteEmailOOTOJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteEmailOOTOJSONResponse")]
        WebflowDeleteEmailOOTOJSONResponse WebflowDeleteEmailOOTOJSON(WebflowDeleteEmailOOTOJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowTestEmailJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowTestEmailJSONResponse")]
        WebflowTestEmailJSONResponse WebflowTestEmailJSON(WebflowTestEmailJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowTestQueryJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowTestQueryJSONResponse")]
        WebflowTestQueryJSONResponse WebflowTestQueryJSON(WebflowTestQueryJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetTestQueryParametersJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetTestQueryParametersJSONResponse" +
            "")]
        WebflowGetTestQueryParametersResponse WebflowGetTestQueryParametersJSON(WebflowGetTestQueryParametersRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSQLServerTestJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSQLServerTestJSONResponse")]
        WebflowSQLServerTestJSONResponse WebflowSQLServerTestJSON(WebflowSQLServerTestJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSQLServerCommandJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSQLServerCommandJSONResponse")]
        WebflowSQLServerCommandJSONResponse WebflowSQLServerCommandJSON(WebflowSQLServerCommandJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSQLServerSelectJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSQLServerSelectJSONResponse")]
        WebflowSQLServerSelectJSONResponse WebflowSQLServerSelectJSON(WebflowSQLServerSelectJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllCustomSQLSettingsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllCustomSQLSettingsJSONResponse" +
            "")]
        WebflowGetAllCustomSQLSettingsJSONResponse WebflowGetAllCustomSQLSettingsJSON(WebflowGetAllCustomSQLSettingsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveCustomSQLSettingsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveCustomSQLSettingsJSONResponse" +
            "")]
        WebflowSaveCustomSQLSettingsJSONResponse WebflowSaveCustomSQLSettingsJSON(WebflowSaveCustomSQLSettingsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteCustomSQLSettingsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteCustomSQLSettingsJSONResponse" +
            "")]
        WebflowDeleteCustomSQLSettingsJSONResponse WebflowDeleteCustomSQLSettingsJSON(WebflowDeleteCustomSQLSettingsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllFieldActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllFieldActionsJSONResponse" +
            "")]
        WebflowGetAllFieldActionsJSONResponse WebflowGetAllFieldActionsJSON(WebflowGetAllFieldActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveFieldActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveFieldActionJSONResponse")]
        WebflowSaveFieldActionJSONResponse WebflowSaveFieldActionJSON(WebflowSaveFieldActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteFieldActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteFieldActionJSONResponse")]
        WebflowDeleteFieldActionJSONResponse WebflowDeleteFieldActionJSON(WebflowDeleteFieldActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllFolderActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllFolderActionsJSONResponse" +
            "")]
        WebflowGetAllFolderActionsJSONResponse WebflowGetAllFolderActionsJSON(WebflowGetAllFolderActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveFolderActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveFolderActionJSONResponse")]
        WebflowSaveFolderActionJSONResponse WebflowSaveFolderActionJSON(WebflowSaveFolderActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteFolderActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteFolderActionJSONResponse")]
        WebflowDeleteFolderActionJSONResponse WebflowDeleteFolderActionJSON(WebflowDeleteFolderActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllProgramActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllProgramActionsJSONResponse" +
            "")]
        WebflowGetAllProgramActionsJSONResponse WebflowGetAllProgramActionsJSON(WebflowGetAllProgramActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveProgramActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveProgramActionJSONResponse" +
            "")]
        WebflowSaveProgramActionJSONResponse WebflowSaveProgramActionJSON(WebflowSaveProgramActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteProgramActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteProgramActionJSONResponse" +
            "")]
        WebflowDeleteProgramActionJSONResponse WebflowDeleteProgramActionJSON(WebflowDeleteProgramActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllScriptActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllScriptActionsJSONResponse")]
        WebflowGetAllScriptActionsJSONResponse WebflowGetAllScriptActionsJSON(WebflowGetAllScriptActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveScriptActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveScriptActionJSONResponse")]
        WebflowSaveScriptActionJSONResponse WebflowSaveScriptActionJSON(WebflowSaveScriptActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteScriptActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteScriptActionJSONResponse")]
        WebflowDeleteScriptActionJSONResponse WebflowDeleteScriptActionJSON(WebflowDeleteScriptActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllSQLCommandActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllSQLCommandActionsJSONResponse" +
            "")]
        WebflowGetAllSQLCommandActionsJSONResponse WebflowGetAllSQLCommandActionsJSON(WebflowGetAllSQLCommandActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveSQLCommandActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveSQLCommandActionJSONResponse" +
            "")]
        WebflowSaveSQLCommandActionJSONResponse WebflowSaveSQLCommandActionJSON(WebflowSaveSQLCommandActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteSQLCommandActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteSQLCommandActionJSONResponse" +
            "")]
        WebflowDeleteSQLCommandActionJSONResponse WebflowDeleteSQLCommandActionJSON(WebflowDeleteSQLCommandActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllSecurityPolicyChangeActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllSecurityPolicyChangeActionsJSO" +
            "NResponse")]
        WebflowGetAllSecurityPolicyChangeActionsJSONResponse WebflowGetAllSecurityPolicyChangeActionsJSON(WebflowGetAllSecurityPolicyChangeActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveSecurityPolicyChangeActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveSecurityPolicyChangeActionJSONRespon" +
            "se")]
        WebflowSaveSecurityPolicyChangeActionJSONResponse WebflowSaveSecurityPolicyChangeActionJSON(WebflowSaveSecurityPolicyChangeActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteSecurityPolicyChangeActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteSecurityPolicyChangeActionJSONRespons" +
            "e")]
        WebflowDeleteSecurityPolicyChangeActionJSONResponse WebflowDeleteSecurityPolicyChangeActionJSON(WebflowDeleteSecurityPolicyChangeActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllDocumentDeleteActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllDocumentDeleteActionsJSONRespon" +
            "se")]
        WebflowGetAllDocumentDeleteActionsJSONResponse WebflowGetAllDocumentDeleteActionsJSON(WebflowGetAllDocumentDeleteActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveDocumentDeleteActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveDocumentDeleteActionJSONRespons" +
            "e")]
        WebflowSaveDocumentDeleteActionJSONResponse WebflowSaveDocumentDeleteActionJSON(WebflowSaveDocumentDeleteActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteDocumentDeleteActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteDocumentDeleteActionJSONRespons" +
            "e")]
        WebflowDeleteDocumentDeleteActionJSONResponse WebflowDeleteDocumentDeleteActionJSON(WebflowDeleteDocumentDeleteActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllDataExportActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllDataExportActionsJSONRespons" +
            "e")]
        WebflowGetAllDataExportActionsJSONResponse WebflowGetAllDataExportActionsJSON(WebflowGetAllDataExportActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveDataExportActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveDataExportActionJSONResponse" +
            "")]
        WebflowSaveDataExportActionJSONResponse WebflowSaveDataExportActionJSON(WebflowSaveDataExportActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteDataExportActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteDataExportActionJSONResponse" +
            "")]
        WebflowDeleteDataExportActionJSONResponse WebflowDeleteDataExportActionJSON(WebflowDeleteDataExportActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllStepExecuteActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllStepExecuteActionsJSONResp" +
            "onse")]
        WebflowGetAllStepExecuteActionsJSONResponse WebflowGetAllStepExecuteActionsJSON(WebflowGetAllStepExecuteActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveStepExecuteActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveStepExecuteActionJSONResponse" +
            "")]
        WebflowSaveStepExecuteActionJSONResponse WebflowSaveStepExecuteActionJSON(WebflowSaveStepExecuteActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteStepExecuteActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteStepExecuteActionJSONResponse" +
            "")]
        WebflowDeleteStepExecuteActionJSONResponse WebflowDeleteStepExecuteActionJSON(WebflowDeleteStepExecuteActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllDatabaseLookupActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllDatabaseLookupActionsJS" +
            "ONResponse")]
        WebflowGetAllDatabaseLookupActionsJSONResponse WebflowGetAllDatabaseLookupActionsJSON(WebflowGetAllDatabaseLookupActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveDatabaseLookupActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveDatabaseLookupActionJSONResponse" +
            "")]
        WebflowSaveDatabaseLookupActionJSONResponse WebflowSaveDatabaseLookupActionJSON(WebflowSaveDatabaseLookupActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteDatabaseLookupActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteDatabaseLookupActionJSONRespons" +
            "e")]
        WebflowDeleteDatabaseLookupActionJSONResponse WebflowDeleteDatabaseLookupActionJSON(WebflowDeleteDatabaseLookupActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllCaptureTemplateActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllCaptureTemplateActionsJSO" +
            "NResponse")]
        WebflowGetAllCaptureTemplateActionsJSONResponse WebflowGetAllCaptureTemplateActionsJSON(WebflowGetAllCaptureTemplateActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveCaptureTemplateActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveCaptureTemplateActionJSONRespon" +
            "se")]
        WebflowSaveCaptureTemplateActionJSONResponse WebflowSaveCaptureTemplateActionJSON(WebflowSaveCaptureTemplateActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowLogClientErrorJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowLogClientErrorJSONResponse" +
            "")]
        WebflowLogClientErrorJSONResponse WebflowLogClientErrorJSON(WebflowLogClientErrorJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetLoggedInUsersJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetLoggedInUsersJSONResponse" +
            "")]
        WebflowGetLoggedInUsersJSONResponse WebflowGetLoggedInUsersJSON(WebflowGetLoggedInUsersJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowAdminLoginJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowAdminLoginJSONResponse")]
        WebflowAdminLoginJSONResponse WebflowAdminLoginJSON(WebflowAdminLoginJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetGeneralJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetGeneralJSONResponse")]
        WebflowGetGeneralJSONResponse WebflowGetGeneralJSON(WebflowGetGeneralJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveGeneralJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveGeneralJSONResponse")]
        WebflowSaveGeneralJSONResponse WebflowSaveGeneralJSON(WebflowSaveGeneralJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowUpgradeSettingsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowUpgradeSettingsJSONResponse" +
            "")]
        WebflowUpgradeSettingsJSONResponse WebflowUpgradeSettingsJSON(WebflowUpgradeSettingsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowTestImpersonateJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowTestImpersonateJSONResponse" +
            "")]
        WebflowTestImpersonateJSONResponse WebflowTestImpersonateJSON(WebflowTestImpersonateJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllProcessesJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllProcessesJSONResponse")]
        WebflowGetAllProcessesJSONResponse WebflowGetAllProcessesJSON(WebflowGetAllProcessesJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveProcessJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveProcessJSONResponse")]
        WebflowSaveProcessJSONResponse WebflowSaveProcessJSON(WebflowSaveProcessJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteProcessJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteProcessJSONResponse")]
        WebflowDeleteProcessJSONResponse WebflowDeleteProcessJSON(WebflowDeleteProcessJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllStepsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllStepsJSONResponse")]
        WebflowGetAllStepsJSONResponse WebflowGetAllStepsJSON(WebflowGetAllStepsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveStepJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveStepJSONResponse")]
        WebflowSaveStepJSONResponse WebflowSaveStepJSON(WebflowSaveStepJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteStepJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteStepJSONResponse")]
        WebflowDeleteStepJSONResponse WebflowDeleteStepJSON(WebflowDeleteStepJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowTestDateJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowTestDateJSONResponse")]
        WebflowTestDateJSONResponse WebflowTestDateJSON(WebflowTestDateJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllWebShortcutsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllWebShortcutsJSONResponse" +
            "")]
        WebflowGetAllWebShortcutsJSONResponse WebflowGetAllWebShortcutsJSON(WebflowGetAllWebShortcutsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveWebShortcutJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveWebShortcutJSONResponse" +
            "")]
        WebflowSaveWebShortcutJSONResponse WebflowSaveWebShortcutJSON(WebflowSaveWebShortcutJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteWebShortcutJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteWebShortcutJSONResponse" +
            "")]
        WebflowDeleteWebShortcutJSONResponse WebflowDeleteWebShortcutJSON(WebflowDeleteWebShortcutJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllFormItFormsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllFormItFormsJSONResponse" +
            "")]
        WebflowGetAllFormItFormsJSONResponse WebflowGetAllFormItFormsJSON(WebflowGetAllFormItFormsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveFormItFormJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveFormItFormJSONResponse" +
            "")]
        WebflowSaveFormItFormJSONResponse WebflowSaveFormItFormJSON(WebflowSaveFormItFormJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteFormItFormJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteFormItFormJSONResponse" +
            "")]
        WebflowDeleteFormItFormJSONResponse WebflowDeleteFormItFormJSON(WebflowDeleteFormItFormJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllRolesJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllRolesJSONResponse")]
        WebflowGetAllRolesJSONResponse WebflowGetAllRolesJSON(WebflowGetAllRolesJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveRoleJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveRoleJSONResponse")]
        WebflowSaveRoleJSONResponse WebflowSaveRoleJSON(WebflowSaveRoleJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteRoleJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteRoleJSONResponse")]
        WebflowDeleteRoleJSONResponse WebflowDeleteRoleJSON(WebflowDeleteRoleJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllUsersJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllUsersJSONResponse")]
        WebflowGetAllUsersJSONResponse WebflowGetAllUsersJSON(WebflowGetAllUsersJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowToggleWebflowUsersJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowToggleWebflowUsersJSONResponse" +
            "")]
        WebflowToggleWebflowUsersJSONResponse WebflowToggleWebflowUsersJSON(WebflowToggleWebflowUsersJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveUserJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveUserJSONResponse")]
        WebflowSaveUserJSONResponse WebflowSaveUserJSON(WebflowSaveUserJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteUserJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteUserJSONResponse")]
        WebflowDeleteUserJSONResponse WebflowDeleteUserJSON(WebflowDeleteUserJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetUsersStepsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetUsersStepsJSONResponse")]
        WebflowGetUsersStepsJSONResponse WebflowGetUsersStepsJSON(WebflowGetUsersStepsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllGlobalActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllGlobalActionsJSONResponse" +
            "")]
        WebflowGetAllGlobalActionsJSONResponse WebflowGetAllGlobalActionsJSON(WebflowGetAllGlobalActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowGetAllEmailActionsJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowGetAllEmailActionsJSONResponse" +
            "")]
        WebflowGetAllEmailActionsJSONResponse WebflowGetAllEmailActionsJSON(WebflowGetAllEmailActionsJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowSaveEmailActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowSaveEmailActionJSONResponse" +
            "")]
        WebflowSaveEmailActionJSONResponse WebflowSaveEmailActionJSON(WebflowSaveEmailActionJSONRequest request);

        [OperationContract(Action = "http://tempuri.org/IWebflowService/WebflowDeleteEmailActionJSON", ReplyAction = "http://tempuri.org/IWebflowService/WebflowDeleteEmailActionJSONResponse" +
            "")]
        WebflowDeleteEmailActionJSONResponse WebflowDeleteEmailActionJSON(WebflowDeleteEmailActionJSONRequest request);
    }
}

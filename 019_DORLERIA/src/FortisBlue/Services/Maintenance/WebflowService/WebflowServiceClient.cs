#pragma warning disable 1591

namespace DORLERIA.FortisBlue.Services.Maintenance.WebflowService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WebflowServiceClient : System.ServiceModel.ClientBase<DORLERIA.FortisBlue.Services.Maintenance.WebflowService.IWebflowService>, DORLERIA.FortisBlue.Services.Maintenance.WebflowService.IWebflowService {
        
        public WebflowServiceClient() {
        }
        
        public WebflowServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WebflowServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebflowServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WebflowServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.QueryGetTypesAndPromptsResponse QueryGetTypesAndPromptsJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.QueryGetTypesAndPromptsRequest request) {
            return base.Channel.QueryGetTypesAndPromptsJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.QueryRunResponse QueryRunJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.QueryRunRequest request) {
            return base.Channel.QueryRunJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.SimpleQueryRunResponse SimpleQueryRunJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.SimpleQueryRunRequest request) {
            return base.Channel.SimpleQueryRunJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.FolderGetListRespond FolderGetListJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.FolderGetListRequest request) {
            return base.Channel.FolderGetListJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.PickListGetListWithDataRespond PickListGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.PickListGetListWithDataRequest request) {
            return base.Channel.PickListGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.SecurityPoliciesGetResponse SecurityPoliciesGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.SecurityPoliciesGetRequest request) {
            return base.Channel.SecurityPoliciesGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DatabaseLookupValuesGetResponse DatabaseLookupValuesGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DatabaseLookupValuesGetRequest request) {
            return base.Channel.DatabaseLookupValuesGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.FederatedQueryRunByTypeResponse FederatedQueryRunAdHocByTypeJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.FederatedQueryRunByTypeRequest request) {
            return base.Channel.FederatedQueryRunAdHocByTypeJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CaptureTemplateGetListResponse CaptureTemplateGetListJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CaptureTemplateGetListRequest request) {
            return base.Channel.CaptureTemplateGetListJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CaptureTemplateGetResponse CaptureTemplateGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CaptureTemplateGetRequest request) {
            return base.Channel.CaptureTemplateGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CaptureTemplateRunResponse CaptureTemplateRunJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CaptureTemplateRunRequest request) {
            return base.Channel.CaptureTemplateRunJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.GetAllMonitoringTasksJSONRequest request) {
            return base.Channel.GetAllMonitoringTasksJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetServiceStatusJSONResponse WebflowGetServiceStatusJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetServiceStatusJSONRequest request) {
            return base.Channel.WebflowGetServiceStatusJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowServiceActionJSONResponse WebflowServiceActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowServiceActionJSONRequest request) {
            return base.Channel.WebflowServiceActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetServiceJSONResponse WebflowGetServiceJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetServiceJSONRequest request) {
            return base.Channel.WebflowGetServiceJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveServiceJSONResponse WebflowSaveServiceJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveServiceJSONRequest request) {
            return base.Channel.WebflowSaveServiceJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSnapshotExecuteProcessStepsJSONResponse WebflowSnapshotExecuteProcessStepsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSnapshotExecuteProcessStepsJSONRequest request) {
            return base.Channel.WebflowSnapshotExecuteProcessStepsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllScheduledProcessesJSONResponse WebflowGetAllScheduledProcessesJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllScheduledProcessesJSONRequest request) {
            return base.Channel.WebflowGetAllScheduledProcessesJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveScheduledProcessJSONResponse WebflowSaveScheduledProcessJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveScheduledProcessJSONRequest request) {
            return base.Channel.WebflowSaveScheduledProcessJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteScheduledProcessJSONResponse WebflowDeleteScheduledProcessJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteScheduledProcessJSONRequest request) {
            return base.Channel.WebflowDeleteScheduledProcessJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowManuallyRunScheduledProcessJSONResponse WebflowManuallyRunScheduledProcessJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowManuallyRunScheduledProcessJSONRequest request) {
            return base.Channel.WebflowManuallyRunScheduledProcessJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.GetAllSchedulesJSONResponse WebflowGetAllSchedulesJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.GetAllSchedulesJSONRequest request) {
            return base.Channel.WebflowGetAllSchedulesJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.SaveScheduleJSONResponse WebflowSaveScheduleJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.SaveScheduleJSONRequest request) {
            return base.Channel.WebflowSaveScheduleJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DeleteScheduleJSONResponse WebflowDeleteScheduleJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DeleteScheduleJSONRequest request) {
            return base.Channel.WebflowDeleteScheduleJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetMultipleJSONResponse WebflowGetMultipleNextRunTimesJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetMultipleJSONRequest request) {
            return base.Channel.WebflowGetMultipleNextRunTimesJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllScheduledStepsJSONResponse WebflowGetAllScheduledStepsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllScheduledStepsJSONRequest request) {
            return base.Channel.WebflowGetAllScheduledStepsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveScheduledStepJSONResponse WebflowSaveScheduledStepJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveScheduledStepJSONRequest request) {
            return base.Channel.WebflowSaveScheduledStepJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteScheduledStepJSONResponse WebflowDeleteScheduledStepJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteScheduledStepJSONRequest request) {
            return base.Channel.WebflowDeleteScheduledStepJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllScheduledRunHistorysJSONResponse WebflowGetAllScheduledRunHistorysJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllScheduledRunHistorysJSONRequest request) {
            return base.Channel.WebflowGetAllScheduledRunHistorysJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveScheduledRunHistoryJSONResponse WebflowSaveScheduledRunHistoryJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveScheduledRunHistoryJSONRequest request) {
            return base.Channel.WebflowSaveScheduledRunHistoryJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowEmailScheduledRunHistoryJSONResponse WebflowEmailScheduledRunHistoryJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowEmailScheduledRunHistoryJSONRequest request) {
            return base.Channel.WebflowEmailScheduledRunHistoryJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteScheduledRunHistoryJSONResponse WebflowDeleteScheduledRunHistoryJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteScheduledRunHistoryJSONRequest request) {
            return base.Channel.WebflowDeleteScheduledRunHistoryJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowScheduledRunHistoryRetentionJSONResponse WebflowScheduledRunHistoryRetentionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowScheduledRunHistoryRetentionJSONRequest request) {
            return base.Channel.WebflowScheduledRunHistoryRetentionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetServerFoldersJSONResponse WebflowGetServerFoldersJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetServerFoldersJSONRequest request) {
            return base.Channel.WebflowGetServerFoldersJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllDocTypesJSONResponse WebflowGetAllDocTypesJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllDocTypesJSONRequest request) {
            return base.Channel.WebflowGetAllDocTypesJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.AuthenticateUserResponse LogoutUserJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.AuthenticateUserRequest request) {
            return base.Channel.LogoutUserJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DatabaseGetListRespond DatabaseFolderTreeGetListJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DatabaseGetListRequest request) {
            return base.Channel.DatabaseFolderTreeGetListJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DocumentTypesGetListResponse DocumentTypesGetListJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DocumentTypesGetListRequest request) {
            return base.Channel.DocumentTypesGetListJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DatabaseGetListRespond DatabaseGetListJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DatabaseGetListRequest request) {
            return base.Channel.DatabaseGetListJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DocumentTypeGetResponse DocumentTypeGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DocumentTypeGetRequest request) {
            return base.Channel.DocumentTypeGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.GroupsAndUsersGetResponse GroupsAndUsersGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.GroupsAndUsersGetRequest request) {
            return base.Channel.GroupsAndUsersGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.ConfigAdminGetResponse ConfigAdminGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.ConfigAdminGetRequest request) {
            return base.Channel.ConfigAdminGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.QueryGetResponse QueryGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.QueryGetRequest request) {
            return base.Channel.QueryGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.QueryPromptsGetRespond QueryPromptsGetJSONProxy(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.QueryPromptsGetRequest request) {
            return base.Channel.QueryPromptsGetJSONProxy(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteCaptureTemplateActionJSONResponse WebflowDeleteCaptureTemplateActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteCaptureTemplateActionJSONRequest request) {
            return base.Channel.WebflowDeleteCaptureTemplateActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllActionConditionsJSONResponse WebflowGetAllActionConditionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllActionConditionsJSONRequest request) {
            return base.Channel.WebflowGetAllActionConditionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveActionConditionJSONResponse WebflowSaveActionConditionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveActionConditionJSONRequest request) {
            return base.Channel.WebflowSaveActionConditionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteActionConditionJSONResponse WebflowDeleteActionConditionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteActionConditionJSONRequest request) {
            return base.Channel.WebflowDeleteActionConditionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllRequiredFieldConditionsJSONResponse WebflowGetAllRequiredFieldConditionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllRequiredFieldConditionsJSONRequest request) {
            return base.Channel.WebflowGetAllRequiredFieldConditionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveRequiredFieldConditionJSONResponse WebflowSaveRequiredFieldConditionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveRequiredFieldConditionJSONRequest request) {
            return base.Channel.WebflowSaveRequiredFieldConditionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteRequiredFieldConditionJSONResponse WebflowDeleteRequiredFieldConditionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteRequiredFieldConditionJSONRequest request) {
            return base.Channel.WebflowDeleteRequiredFieldConditionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllGlobalActionConditionsJSONResponse WebflowGetAllGlobalActionConditionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllGlobalActionConditionsJSONRequest request) {
            return base.Channel.WebflowGetAllGlobalActionConditionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowOptionRegisterJSONResponse WebflowOptionRegisterJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowOptionRegisterJSONRequest request) {
            return base.Channel.WebflowOptionRegisterJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowOptionRemoveJSONResponse WebflowOptionRemoveJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowOptionRemoveJSONRequest request) {
            return base.Channel.WebflowOptionRemoveJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllRegisteredOptionsJSONResponse WebflowGetAllRegisteredOptionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllRegisteredOptionsJSONRequest request) {
            return base.Channel.WebflowGetAllRegisteredOptionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebLoginJSONResponse WebflowWebLoginJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebLoginJSONRequest request) {
            return base.Channel.WebflowWebLoginJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebQueryJSONResponse WebflowWebQueryJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebQueryJSONRequest request) {
            return base.Channel.WebflowWebQueryJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.FederatedQueryRunByTypeResponse WebflowFederatedQueryRunAdHocByTypeJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.FederatedQueryRunByTypeRequest request) {
            return base.Channel.WebflowFederatedQueryRunAdHocByTypeJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetQueryParametersResponse WebflowGetQueryParametersJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetQueryParametersRequest request) {
            return base.Channel.WebflowGetQueryParametersJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebGetDocumentJSONResponse WebflowWebGetDocumentJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebGetDocumentJSONRequest request) {
            return base.Channel.WebflowWebGetDocumentJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebCleanDocumentsJSONResponse WebflowWebCleanDocumentsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebCleanDocumentsJSONRequest request) {
            return base.Channel.WebflowWebCleanDocumentsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebGetDocumentDataJSONResponse WebflowWebGetDocumentDataJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.DocumentGetRequest request) {
            return base.Channel.WebflowWebGetDocumentDataJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebProcessDocumentActionJSONResponse WebflowWebProcessDocumentActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowWebProcessDocumentActionJSONRequest request) {
            return base.Channel.WebflowWebProcessDocumentActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetPickListCollectionJSONResponse WebflowGetPickListCollectionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetPickListCollectionJSONRequest request) {
            return base.Channel.WebflowGetPickListCollectionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllEmailOOTOsJSONResponse WebflowGetAllEmailOOTOsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllEmailOOTOsJSONRequest request) {
            return base.Channel.WebflowGetAllEmailOOTOsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveEmailOOTOJSONResponse WebflowSaveEmailOOTOJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveEmailOOTOJSONRequest request) {
            return base.Channel.WebflowSaveEmailOOTOJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteEmailOOTOJSONResponse WebflowDeleteEmailOOTOJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteEmailOOTOJSONRequest request) {
            return base.Channel.WebflowDeleteEmailOOTOJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowTestEmailJSONResponse WebflowTestEmailJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowTestEmailJSONRequest request) {
            return base.Channel.WebflowTestEmailJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowTestQueryJSONResponse WebflowTestQueryJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowTestQueryJSONRequest request) {
            return base.Channel.WebflowTestQueryJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetTestQueryParametersResponse WebflowGetTestQueryParametersJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetTestQueryParametersRequest request) {
            return base.Channel.WebflowGetTestQueryParametersJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSQLServerTestJSONResponse WebflowSQLServerTestJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSQLServerTestJSONRequest request) {
            return base.Channel.WebflowSQLServerTestJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSQLServerCommandJSONResponse WebflowSQLServerCommandJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSQLServerCommandJSONRequest request) {
            return base.Channel.WebflowSQLServerCommandJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSQLServerSelectJSONResponse WebflowSQLServerSelectJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSQLServerSelectJSONRequest request) {
            return base.Channel.WebflowSQLServerSelectJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllCustomSQLSettingsJSONResponse WebflowGetAllCustomSQLSettingsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllCustomSQLSettingsJSONRequest request) {
            return base.Channel.WebflowGetAllCustomSQLSettingsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveCustomSQLSettingsJSONResponse WebflowSaveCustomSQLSettingsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveCustomSQLSettingsJSONRequest request) {
            return base.Channel.WebflowSaveCustomSQLSettingsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteCustomSQLSettingsJSONResponse WebflowDeleteCustomSQLSettingsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteCustomSQLSettingsJSONRequest request) {
            return base.Channel.WebflowDeleteCustomSQLSettingsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllFieldActionsJSONResponse WebflowGetAllFieldActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllFieldActionsJSONRequest request) {
            return base.Channel.WebflowGetAllFieldActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveFieldActionJSONResponse WebflowSaveFieldActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveFieldActionJSONRequest request) {
            return base.Channel.WebflowSaveFieldActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteFieldActionJSONResponse WebflowDeleteFieldActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteFieldActionJSONRequest request) {
            return base.Channel.WebflowDeleteFieldActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllFolderActionsJSONResponse WebflowGetAllFolderActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllFolderActionsJSONRequest request) {
            return base.Channel.WebflowGetAllFolderActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveFolderActionJSONResponse WebflowSaveFolderActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveFolderActionJSONRequest request) {
            return base.Channel.WebflowSaveFolderActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteFolderActionJSONResponse WebflowDeleteFolderActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteFolderActionJSONRequest request) {
            return base.Channel.WebflowDeleteFolderActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllProgramActionsJSONResponse WebflowGetAllProgramActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllProgramActionsJSONRequest request) {
            return base.Channel.WebflowGetAllProgramActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveProgramActionJSONResponse WebflowSaveProgramActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveProgramActionJSONRequest request) {
            return base.Channel.WebflowSaveProgramActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteProgramActionJSONResponse WebflowDeleteProgramActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteProgramActionJSONRequest request) {
            return base.Channel.WebflowDeleteProgramActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllScriptActionsJSONResponse WebflowGetAllScriptActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllScriptActionsJSONRequest request) {
            return base.Channel.WebflowGetAllScriptActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveScriptActionJSONResponse WebflowSaveScriptActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveScriptActionJSONRequest request) {
            return base.Channel.WebflowSaveScriptActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteScriptActionJSONResponse WebflowDeleteScriptActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteScriptActionJSONRequest request) {
            return base.Channel.WebflowDeleteScriptActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllSQLCommandActionsJSONResponse WebflowGetAllSQLCommandActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllSQLCommandActionsJSONRequest request) {
            return base.Channel.WebflowGetAllSQLCommandActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveSQLCommandActionJSONResponse WebflowSaveSQLCommandActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveSQLCommandActionJSONRequest request) {
            return base.Channel.WebflowSaveSQLCommandActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteSQLCommandActionJSONResponse WebflowDeleteSQLCommandActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteSQLCommandActionJSONRequest request) {
            return base.Channel.WebflowDeleteSQLCommandActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllSecurityPolicyChangeActionsJSONResponse WebflowGetAllSecurityPolicyChangeActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllSecurityPolicyChangeActionsJSONRequest request) {
            return base.Channel.WebflowGetAllSecurityPolicyChangeActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveSecurityPolicyChangeActionJSONResponse WebflowSaveSecurityPolicyChangeActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveSecurityPolicyChangeActionJSONRequest request) {
            return base.Channel.WebflowSaveSecurityPolicyChangeActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteSecurityPolicyChangeActionJSONResponse WebflowDeleteSecurityPolicyChangeActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteSecurityPolicyChangeActionJSONRequest request) {
            return base.Channel.WebflowDeleteSecurityPolicyChangeActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllDocumentDeleteActionsJSONResponse WebflowGetAllDocumentDeleteActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllDocumentDeleteActionsJSONRequest request) {
            return base.Channel.WebflowGetAllDocumentDeleteActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveDocumentDeleteActionJSONResponse WebflowSaveDocumentDeleteActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveDocumentDeleteActionJSONRequest request) {
            return base.Channel.WebflowSaveDocumentDeleteActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteDocumentDeleteActionJSONResponse WebflowDeleteDocumentDeleteActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteDocumentDeleteActionJSONRequest request) {
            return base.Channel.WebflowDeleteDocumentDeleteActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllDataExportActionsJSONResponse WebflowGetAllDataExportActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllDataExportActionsJSONRequest request) {
            return base.Channel.WebflowGetAllDataExportActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveDataExportActionJSONResponse WebflowSaveDataExportActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveDataExportActionJSONRequest request) {
            return base.Channel.WebflowSaveDataExportActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteDataExportActionJSONResponse WebflowDeleteDataExportActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteDataExportActionJSONRequest request) {
            return base.Channel.WebflowDeleteDataExportActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllStepExecuteActionsJSONResponse WebflowGetAllStepExecuteActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllStepExecuteActionsJSONRequest request) {
            return base.Channel.WebflowGetAllStepExecuteActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveStepExecuteActionJSONResponse WebflowSaveStepExecuteActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveStepExecuteActionJSONRequest request) {
            return base.Channel.WebflowSaveStepExecuteActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteStepExecuteActionJSONResponse WebflowDeleteStepExecuteActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteStepExecuteActionJSONRequest request) {
            return base.Channel.WebflowDeleteStepExecuteActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllDatabaseLookupActionsJSONResponse WebflowGetAllDatabaseLookupActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllDatabaseLookupActionsJSONRequest request) {
            return base.Channel.WebflowGetAllDatabaseLookupActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveDatabaseLookupActionJSONResponse WebflowSaveDatabaseLookupActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveDatabaseLookupActionJSONRequest request) {
            return base.Channel.WebflowSaveDatabaseLookupActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteDatabaseLookupActionJSONResponse WebflowDeleteDatabaseLookupActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteDatabaseLookupActionJSONRequest request) {
            return base.Channel.WebflowDeleteDatabaseLookupActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllCaptureTemplateActionsJSONResponse WebflowGetAllCaptureTemplateActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllCaptureTemplateActionsJSONRequest request) {
            return base.Channel.WebflowGetAllCaptureTemplateActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveCaptureTemplateActionJSONResponse WebflowSaveCaptureTemplateActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveCaptureTemplateActionJSONRequest request) {
            return base.Channel.WebflowSaveCaptureTemplateActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowLogClientErrorJSONResponse WebflowLogClientErrorJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowLogClientErrorJSONRequest request) {
            return base.Channel.WebflowLogClientErrorJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetLoggedInUsersJSONResponse WebflowGetLoggedInUsersJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetLoggedInUsersJSONRequest request) {
            return base.Channel.WebflowGetLoggedInUsersJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowAdminLoginJSONResponse WebflowAdminLoginJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowAdminLoginJSONRequest request) {
            return base.Channel.WebflowAdminLoginJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetGeneralJSONResponse WebflowGetGeneralJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetGeneralJSONRequest request) {
            return base.Channel.WebflowGetGeneralJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveGeneralJSONResponse WebflowSaveGeneralJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveGeneralJSONRequest request) {
            return base.Channel.WebflowSaveGeneralJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowUpgradeSettingsJSONResponse WebflowUpgradeSettingsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowUpgradeSettingsJSONRequest request) {
            return base.Channel.WebflowUpgradeSettingsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowTestImpersonateJSONResponse WebflowTestImpersonateJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowTestImpersonateJSONRequest request) {
            return base.Channel.WebflowTestImpersonateJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllProcessesJSONResponse WebflowGetAllProcessesJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllProcessesJSONRequest request) {
            return base.Channel.WebflowGetAllProcessesJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveProcessJSONResponse WebflowSaveProcessJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveProcessJSONRequest request) {
            return base.Channel.WebflowSaveProcessJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteProcessJSONResponse WebflowDeleteProcessJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteProcessJSONRequest request) {
            return base.Channel.WebflowDeleteProcessJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllStepsJSONResponse WebflowGetAllStepsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllStepsJSONRequest request) {
            return base.Channel.WebflowGetAllStepsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveStepJSONResponse WebflowSaveStepJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveStepJSONRequest request) {
            return base.Channel.WebflowSaveStepJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteStepJSONResponse WebflowDeleteStepJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteStepJSONRequest request) {
            return base.Channel.WebflowDeleteStepJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowTestDateJSONResponse WebflowTestDateJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowTestDateJSONRequest request) {
            return base.Channel.WebflowTestDateJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllWebShortcutsJSONResponse WebflowGetAllWebShortcutsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllWebShortcutsJSONRequest request) {
            return base.Channel.WebflowGetAllWebShortcutsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveWebShortcutJSONResponse WebflowSaveWebShortcutJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveWebShortcutJSONRequest request) {
            return base.Channel.WebflowSaveWebShortcutJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteWebShortcutJSONResponse WebflowDeleteWebShortcutJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteWebShortcutJSONRequest request) {
            return base.Channel.WebflowDeleteWebShortcutJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllFormItFormsJSONResponse WebflowGetAllFormItFormsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllFormItFormsJSONRequest request) {
            return base.Channel.WebflowGetAllFormItFormsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveFormItFormJSONResponse WebflowSaveFormItFormJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveFormItFormJSONRequest request) {
            return base.Channel.WebflowSaveFormItFormJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteFormItFormJSONResponse WebflowDeleteFormItFormJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteFormItFormJSONRequest request) {
            return base.Channel.WebflowDeleteFormItFormJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllRolesJSONResponse WebflowGetAllRolesJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllRolesJSONRequest request) {
            return base.Channel.WebflowGetAllRolesJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveRoleJSONResponse WebflowSaveRoleJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveRoleJSONRequest request) {
            return base.Channel.WebflowSaveRoleJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteRoleJSONResponse WebflowDeleteRoleJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteRoleJSONRequest request) {
            return base.Channel.WebflowDeleteRoleJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllUsersJSONResponse WebflowGetAllUsersJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllUsersJSONRequest request) {
            return base.Channel.WebflowGetAllUsersJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowToggleWebflowUsersJSONResponse WebflowToggleWebflowUsersJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowToggleWebflowUsersJSONRequest request) {
            return base.Channel.WebflowToggleWebflowUsersJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveUserJSONResponse WebflowSaveUserJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveUserJSONRequest request) {
            return base.Channel.WebflowSaveUserJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteUserJSONResponse WebflowDeleteUserJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteUserJSONRequest request) {
            return base.Channel.WebflowDeleteUserJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetUsersStepsJSONResponse WebflowGetUsersStepsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetUsersStepsJSONRequest request) {
            return base.Channel.WebflowGetUsersStepsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllGlobalActionsJSONResponse WebflowGetAllGlobalActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllGlobalActionsJSONRequest request) {
            return base.Channel.WebflowGetAllGlobalActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllEmailActionsJSONResponse WebflowGetAllEmailActionsJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowGetAllEmailActionsJSONRequest request) {
            return base.Channel.WebflowGetAllEmailActionsJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveEmailActionJSONResponse WebflowSaveEmailActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowSaveEmailActionJSONRequest request) {
            return base.Channel.WebflowSaveEmailActionJSON(request);
        }
        
        public DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteEmailActionJSONResponse WebflowDeleteEmailActionJSON(DORLERIA.FortisBlue.Services.Maintenance.WebflowService.WebflowDeleteEmailActionJSONRequest request) {
            return base.Channel.WebflowDeleteEmailActionJSON(request);
        }
    }
}
#pragma warning restore 1591

namespace DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices
{
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;

    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RespondBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.AuthenticateAdminResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ConfigAdminGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointServerDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DataDictionariesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DataDictionaryGetFieldDataTypesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DatabaseUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ReasonCodeListsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.InboxesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.EmailInboxMonitorResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.InboxDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DataDictionaryFieldAddResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DataDictionaryFieldGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.UserUnDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DatabaseLookupTablesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DatabaseLookupColumnsResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.QueueErrorDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.QueueErrorGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.QueueErrorRetryResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.QueueErrorRetryAllResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.QueueErrorDeleteAllResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.WorkflowRunHistoryEntryCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.WorkflowRunHistoryEntryUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.WorkflowRunHistoryGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.WorkflowAuditEventCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.FTReIndexTaskDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.FTReIndexTaskGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.FTReIndexTaskGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.FTReIndexTaskUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ActivitiesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ServerFolderGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ServerFolderCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.UserCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.UserUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.UserGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.GroupCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.GroupUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.GroupGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.UserDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.GroupDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DeletedUsersGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.LicenseInfoGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointRepositoryGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointRepositoryGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointRepositorySetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointRepositoryDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointMappingsGetAllResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointMappingCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointMappingModifyResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointMappingDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointServerGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointServerGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointServerSetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SharePointServerAuthorizedResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.FTReIndexTaskCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ConfigAdminUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SystemLogGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SystemLogDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.InboxCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.InboxUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.InboxPurgeResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.EmailInboxMonitorDataResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.EmailInboxMonitorDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.EmailInboxMonitorExecuteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.EmailInboxMonitorMailFoldersGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.EmailInboxMonitorInitResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.InboxGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SecurityPolicyGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SecurityPolicyCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SecurityPolicyUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SecurityPolicyDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SecurityPoliciesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.AuditSettingsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.AuditReportGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.AuditEventAttributesGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.AuditSettingsUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.AuditRecordsArchiveResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ReasonCodeListGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ReasonCodeListUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ReasonCodeListDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ConfigAdminGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DataDictionaryFieldUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DataDictionaryFieldDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DocumentTypesGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DocumentTypeGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DocumentTypeCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DocumentTypeDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DocumentTypeUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DatabaseCreateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DatabaseDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DatabaseGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.DatabaseAdminGetListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.GroupsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.GroupNamesOfUserGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.GroupsAndUsersGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.PicklistsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.PicklistGetByIDResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.PicklistUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.PicklistDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.FormatsGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.FormatUpdateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.FormatDeleteResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.RefreshUsersResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.GetLoggedInUsersResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.InvalidateUserTokenResponse))]
    public class RespondBase : DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.RequestRespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ResultInfo ResultInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.ResultInfo ResultInfo {
            get {
                return this.ResultInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultInfoField, value) != true)) {
                    this.ResultInfoField = value;
                    this.RaisePropertyChanged("ResultInfo");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateAdminResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class AuthenticateAdminResponse : DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.User AuthenticatedUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAdminField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.User AuthenticatedUser {
            get {
                return this.AuthenticatedUserField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthenticatedUserField, value) != true)) {
                    this.AuthenticatedUserField = value;
                    this.RaisePropertyChanged("AuthenticatedUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAdmin {
            get {
                return this.IsAdminField;
            }
            set {
                if ((this.IsAdminField.Equals(value) != true)) {
                    this.IsAdminField = value;
                    this.RaisePropertyChanged("IsAdmin");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuditSettingsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointServerAuthorizedRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionaryFieldGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetLoggedInUsersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorRetryAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupsAndUsersGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicyCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicyGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserUnDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseLookupTablesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseLookupColumnsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorRetryRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorDeleteAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkflowRunHistoryEntryCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkflowRunHistoryEntryUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkflowRunHistoryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkflowAuditEventCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActivitiesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServerFolderGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServerFolderCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeletedUsersGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseInfoGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointRepositoryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointRepositoryGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointRepositorySetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointRepositoryDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointMappingsGetAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointMappingCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointMappingModifyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointMappingDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointServerGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointServerGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointServerSetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointServerDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfigAdminUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemLogGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemLogDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypeGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionaryFieldAddRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorExecuteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorMailFoldersGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorInitRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicyUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicyDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPoliciesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReasonCodeListsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuditReportGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuditEventAttributesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuditSettingsUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuditRecordsArchiveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReasonCodeListGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReasonCodeListUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReasonCodeListDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfigAdminGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfigAdminGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionaryFieldUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionaryFieldDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypeCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypeDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypeUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseAdminGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupNamesOfUserGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PicklistsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PicklistGetByIDRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PicklistUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PicklistDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormatsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormatUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormatDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthenticateAdminRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RefreshUsersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InvalidateUserTokenRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionaryGetFieldDataTypesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionariesGetRequest))]
    public class RequestBase : DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.RequestRespondBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLoggedInUsersRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class GetLoggedInUsersRequest : DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.RequestBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueErrorRetryAllRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class QueueErrorRetryAllRequest : DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.RequestBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupsAndUsersGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class GroupsAndUsersGetRequest : DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.RequestBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SecurityPolicyCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class SecurityPolicyCreateRequest : DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SecurityPolicy PolicyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SecurityPolicy Policy {
            get {
                return this.PolicyField;
            }
            set {
                if ((object.ReferenceEquals(this.PolicyField, value) != true)) {
                    this.PolicyField = value;
                    this.RaisePropertyChanged("Policy");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.Inbox))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.TypedObjectBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.SecurityPolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.TypeDefinition))]
    public class ObjectBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DateCreatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DateDeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DateModifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MarkedAsDeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SecurityPolicyIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecurityPolicyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.Permissions UsersEffPermsField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateCreated {
            get {
                return this.DateCreatedField;
            }
            set {
                if ((object.ReferenceEquals(this.DateCreatedField, value) != true)) {
                    this.DateCreatedField = value;
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateDeleted {
            get {
                return this.DateDeletedField;
            }
            set {
                if ((object.ReferenceEquals(this.DateDeletedField, value) != true)) {
                    this.DateDeletedField = value;
                    this.RaisePropertyChanged("DateDeleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateModified {
            get {
                return this.DateModifiedField;
            }
            set {
                if ((object.ReferenceEquals(this.DateModifiedField, value) != true)) {
                    this.DateModifiedField = value;
                    this.RaisePropertyChanged("DateModified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MarkedAsDeleted {
            get {
                return this.MarkedAsDeletedField;
            }
            set {
                if ((this.MarkedAsDeletedField.Equals(value) != true)) {
                    this.MarkedAsDeletedField = value;
                    this.RaisePropertyChanged("MarkedAsDeleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SecurityPolicyID {
            get {
                return this.SecurityPolicyIDField;
            }
            set {
                if ((this.SecurityPolicyIDField.Equals(value) != true)) {
                    this.SecurityPolicyIDField = value;
                    this.RaisePropertyChanged("SecurityPolicyID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityPolicyName {
            get {
                return this.SecurityPolicyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityPolicyNameField, value) != true)) {
                    this.SecurityPolicyNameField = value;
                    this.RaisePropertyChanged("SecurityPolicyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                if ((object.ReferenceEquals(this.TimestampField, value) != true)) {
                    this.TimestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DORLERIA.FortisBlue.SchedulerService.WebflowScheduledWebServices.Permissions UsersEffPerms {
            get {
                return this.UsersEffPermsField;
            }
            set {
                if ((object.ReferenceEquals(this.UsersEffPermsField, value) != true)) {
                    this.UsersEffPermsField = value;
                    this.RaisePropertyChanged("UsersEffPerms");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged ( this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

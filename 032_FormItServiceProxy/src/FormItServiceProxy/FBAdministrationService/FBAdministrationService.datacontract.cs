using System.Diagnostics;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace FormItServiceProxy.FBAdministrationService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateAdminResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class AuthenticateAdminResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private User AuthenticatedUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAdminField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public User AuthenticatedUser {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RefreshUsersResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class RefreshUsersResponse : RespondBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLoggedInUsersResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class GetLoggedInUsersResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LoggedInUserInfo[] LoggedInUserInfoField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LoggedInUserInfo[] LoggedInUserInfo {
            get {
                return this.LoggedInUserInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.LoggedInUserInfoField, value) != true)) {
                    this.LoggedInUserInfoField = value;
                    this.RaisePropertyChanged("LoggedInUserInfo");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InvalidateUserTokenResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class InvalidateUserTokenResponse : RespondBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataDictionaryGetFieldDataTypesResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DataDictionaryGetFieldDataTypesResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DataDictionaryFieldDataType[] DataDictionaryFieldDataTypesField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataDictionaryFieldDataType[] DataDictionaryFieldDataTypes {
            get {
                return this.DataDictionaryFieldDataTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.DataDictionaryFieldDataTypesField, value) != true)) {
                    this.DataDictionaryFieldDataTypesField = value;
                    this.RaisePropertyChanged("DataDictionaryFieldDataTypes");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataDictionariesGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DataDictionariesGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DataDictionaryField[] DataDictionaryFieldsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataDictionaryField[] DataDictionaryFields {
            get {
                return this.DataDictionaryFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.DataDictionaryFieldsField, value) != true)) {
                    this.DataDictionaryFieldsField = value;
                    this.RaisePropertyChanged("DataDictionaryFields");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataDictionaryFieldGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DataDictionaryFieldGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DataDictionaryField DataDictionaryFieldField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataDictionaryField DataDictionaryField {
            get {
                return this.DataDictionaryFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.DataDictionaryFieldField, value) != true)) {
                    this.DataDictionaryFieldField = value;
                    this.RaisePropertyChanged("DataDictionaryField");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataDictionaryFieldAddResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DataDictionaryFieldAddResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DDFieldIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DDFieldID {
            get {
                return this.DDFieldIDField;
            }
            set {
                if ((this.DDFieldIDField.Equals(value) != true)) {
                    this.DDFieldIDField = value;
                    this.RaisePropertyChanged("DDFieldID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionaryFieldGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionaryFieldAddRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthenticateAdminRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RefreshUsersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetLoggedInUsersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InvalidateUserTokenRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseLookupTablesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseLookupColumnsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorRetryRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorRetryAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueueErrorDeleteAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkflowRunHistoryEntryCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkflowRunHistoryEntryUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkflowRunHistoryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkflowAuditEventCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserUnDeleteRequest))]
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
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointServerAuthorizedRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfigAdminUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemLogGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemLogDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorExecuteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorMailFoldersGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailInboxMonitorInitRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FTReIndexTaskDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicyCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicyUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReasonCodeListsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuditSettingsGetRequest))]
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
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypeGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypeCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypeDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentTypeUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseAdminGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupsAndUsersGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PicklistsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PicklistGetByIDRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PicklistUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PicklistDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormatsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormatUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormatDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupNamesOfUserGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionaryGetFieldDataTypesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataDictionariesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicyDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPoliciesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicyGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxUpdateRequest))]
    public class RequestBase : RequestRespondBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseLookupTablesGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DatabaseLookupTablesGetRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnectionStringField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnectionString {
            get {
                return this.ConnectionStringField;
            }
            set {
                if ((object.ReferenceEquals(this.ConnectionStringField, value) != true)) {
                    this.ConnectionStringField = value;
                    this.RaisePropertyChanged("ConnectionString");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseLookupColumnsGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DatabaseLookupColumnsGetRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnectionStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DatabaseLookupTable TableField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnectionString {
            get {
                return this.ConnectionStringField;
            }
            set {
                if ((object.ReferenceEquals(this.ConnectionStringField, value) != true)) {
                    this.ConnectionStringField = value;
                    this.RaisePropertyChanged("ConnectionString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DatabaseLookupTable Table {
            get {
                return this.TableField;
            }
            set {
                if ((object.ReferenceEquals(this.TableField, value) != true)) {
                    this.TableField = value;
                    this.RaisePropertyChanged("Table");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueErrorDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueueErrorDeleteRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueueErrorIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid QueueErrorID {
            get {
                return this.QueueErrorIDField;
            }
            set {
                if ((this.QueueErrorIDField.Equals(value) != true)) {
                    this.QueueErrorIDField = value;
                    this.RaisePropertyChanged("QueueErrorID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueErrorGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueueErrorGetListRequest : RequestBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueErrorRetryRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueueErrorRetryRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueueErrorIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid QueueErrorID {
            get {
                return this.QueueErrorIDField;
            }
            set {
                if ((this.QueueErrorIDField.Equals(value) != true)) {
                    this.QueueErrorIDField = value;
                    this.RaisePropertyChanged("QueueErrorID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueErrorRetryAllRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueueErrorRetryAllRequest : RequestBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueErrorDeleteAllRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueueErrorDeleteAllRequest : RequestBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowRunHistoryEntryCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class WorkflowRunHistoryEntryCreateRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WorkflowRunEntry NewEntryField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowRunEntry NewEntry {
            get {
                return this.NewEntryField;
            }
            set {
                if ((object.ReferenceEquals(this.NewEntryField, value) != true)) {
                    this.NewEntryField = value;
                    this.RaisePropertyChanged("NewEntry");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowRunHistoryEntryUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class WorkflowRunHistoryEntryUpdateRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WorkflowRunEntry EntryField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowRunEntry Entry {
            get {
                return this.EntryField;
            }
            set {
                if ((object.ReferenceEquals(this.EntryField, value) != true)) {
                    this.EntryField = value;
                    this.RaisePropertyChanged("Entry");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowRunHistoryGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class WorkflowRunHistoryGetRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WorkflowSearchFilter FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SortFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartRowField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowSearchFilter Filter {
            get {
                return this.FilterField;
            }
            set {
                if ((object.ReferenceEquals(this.FilterField, value) != true)) {
                    this.FilterField = value;
                    this.RaisePropertyChanged("Filter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                if ((this.PageSizeField.Equals(value) != true)) {
                    this.PageSizeField = value;
                    this.RaisePropertyChanged("PageSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SortField {
            get {
                return this.SortFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.SortFieldField, value) != true)) {
                    this.SortFieldField = value;
                    this.RaisePropertyChanged("SortField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartRow {
            get {
                return this.StartRowField;
            }
            set {
                if ((this.StartRowField.Equals(value) != true)) {
                    this.StartRowField = value;
                    this.RaisePropertyChanged("StartRow");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowAuditEventCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class WorkflowAuditEventCreateRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] AttributeNamesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] AttributePreviousValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] AttributeValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WorkflowAuditEvent EventTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AttributeNames {
            get {
                return this.AttributeNamesField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeNamesField, value) != true)) {
                    this.AttributeNamesField = value;
                    this.RaisePropertyChanged("AttributeNames");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AttributePreviousValues {
            get {
                return this.AttributePreviousValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributePreviousValuesField, value) != true)) {
                    this.AttributePreviousValuesField = value;
                    this.RaisePropertyChanged("AttributePreviousValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AttributeValues {
            get {
                return this.AttributeValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeValuesField, value) != true)) {
                    this.AttributeValuesField = value;
                    this.RaisePropertyChanged("AttributeValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentIDField, value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowAuditEvent EventType {
            get {
                return this.EventTypeField;
            }
            set {
                if ((this.EventTypeField.Equals(value) != true)) {
                    this.EventTypeField = value;
                    this.RaisePropertyChanged("EventType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectName {
            get {
                return this.ObjectNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectNameField, value) != true)) {
                    this.ObjectNameField = value;
                    this.RaisePropertyChanged("ObjectName");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FTReIndexTaskDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FTReIndexTaskDeleteRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TaskIDField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TaskID {
            get {
                return this.TaskIDField;
            }
            set {
                if ((this.TaskIDField.Equals(value) != true)) {
                    this.TaskIDField = value;
                    this.RaisePropertyChanged("TaskID");
                }
            }
        }
    }
}

namespace UserClient.WCFService
{
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryRunResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class QueryRunResponse : UserClient.WCFService.RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserClient.WCFService.DocumentResults[] DocumentResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserClient.WCFService.DocumentResults[] DocumentResults {
            get {
                return this.DocumentResultsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentResultsField, value) != true)) {
                    this.DocumentResultsField = value;
                    this.RaisePropertyChanged("DocumentResults");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryExportResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class QueryExportResponse : UserClient.WCFService.RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserClient.WCFService.RenditionInfo OutputRenditionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserClient.WCFService.RenditionInfo OutputRendition {
            get {
                return this.OutputRenditionField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputRenditionField, value) != true)) {
                    this.OutputRenditionField = value;
                    this.RaisePropertyChanged("OutputRendition");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdhocRenderResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AdhocRenderResponse : UserClient.WCFService.RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserClient.WCFService.RenditionInfo RenderInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserClient.WCFService.RenditionInfo RenderInfo {
            get {
                return this.RenderInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.RenderInfoField, value) != true)) {
                    this.RenderInfoField = value;
                    this.RaisePropertyChanged("RenderInfo");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointImportDocumentRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SharePointImportDocumentRespond : UserClient.WCFService.RespondBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPreferencesGetRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UserPreferencesGetRespond : UserClient.WCFService.RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserClient.WCFService.UserPreferences UserPreferencesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserClient.WCFService.UserPreferences UserPreferences {
            get {
                return this.UserPreferencesField;
            }
            set {
                if ((object.ReferenceEquals(this.UserPreferencesField, value) != true)) {
                    this.UserPreferencesField = value;
                    this.RaisePropertyChanged("UserPreferences");
                }
            }
        }
    }
}

namespace UserClient.WCFService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DatabaseRoleGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FederatedQueryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.TypesGetDefinitionByDBRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.TypesPicklistGetDefinitionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.TypesGetDefinitionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentPropertiesUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.InboxesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.PickListGetListWithDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SharePointDocumentGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DatabaseLookupValuesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DatabaseIdFromFriendlyNameRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryIdFromFriendlyNameRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessGetQueriesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessRuleRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessRunAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.AuthenticateUserRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ChangePasswordRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentCheckOutRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentUndoCheckOutRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentCheckInRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetVersionHistoryRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetRelatedDocsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentSetMasterVersionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetWorkingVersionIdRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetMasterVersionIdRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetUsersCheckedOutDocumentsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FederatedSearchRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.BatchImportTaskCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.BatchImportTaskDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.BatchImportTaskGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.BatchImportTaskGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.BatchImportTaskUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.BatchImportTaskRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.RenderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.RenderPagesAndDataGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.AnnotationsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.AnnotationsInfoGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.RenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SharepointRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FBSPWebPartRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.InboxFTReindexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentChangeTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentInsertPageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentReplacePageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentReplacePageByIDRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentReplaceDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentExtractAttachmentsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentDeletePageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ImageEnhanceDocumentPageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentReorderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentMergeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ProcessGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentFullPageOCRRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentDuplicateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentBurstRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ImportRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.ImportDataAndDocsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentCopyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderCopyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderMoveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentMoveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.CaptureTemplateCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.CaptureTemplateUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.CaptureTemplateDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.CaptureTemplateGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.CaptureTemplateGetByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.CaptureTemplateGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.CaptureTemplateRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryRunByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FederatedQueryRunByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FederatedQueryCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FederatedQueryUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryFTReindexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SimpleQueryRunByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryGetTypesAndPromptsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DatabasePurgeDocumentsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentFullTextIndexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentOCRZoneRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentUpdateAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DatabaseGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetFolderOrInboxTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetSharePointFolderTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SharePointTypesListGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SharePointToFortisBlueMappingGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FortisBlueToSharePointMappingGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetSharePointFolderListByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetFolderOrInboxListByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryGetTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetPropertiesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.TestDocumentExistsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.PickListValidateDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderFTReindexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.OutputDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.EmailDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.RedactDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetExRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SystemRoleGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DatabaseRoleUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DatabaseRoleCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SystemRoleUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SystemRoleCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FARoleDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SecurityPoliciesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SimpleQueryRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SimpleQuerySaveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.UploadRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DataGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.AnnotationsUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.RotateDocumentPageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.UserPreferencesSetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.TypesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryCopyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryMoveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.TypeGetInfoRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.UserFeatureAccessGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.UserObjectGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SystemFARolesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DatabaseFARolesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FolderGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.DocumentGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.PickListItemGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.FieldsGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryPromptsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.QueryExportRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.AdhocRenderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.SharePointImportDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.WCFService.UserPreferencesGetRequest))]
    public partial class RequestBase : UserClient.WCFService.RequestRespondBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentUndoCheckOutRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentUndoCheckOutRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentCheckInRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentCheckInRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid WorkingVersionIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                if ((object.ReferenceEquals(this.CommentsField, value) != true)) {
                    this.CommentsField = value;
                    this.RaisePropertyChanged("Comments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid WorkingVersionID {
            get {
                return this.WorkingVersionIDField;
            }
            set {
                if ((this.WorkingVersionIDField.Equals(value) != true)) {
                    this.WorkingVersionIDField = value;
                    this.RaisePropertyChanged("WorkingVersionID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentGetVersionHistoryRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentGetVersionHistoryRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DocumentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((this.DocumentIDField.Equals(value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentGetRelatedDocsRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentGetRelatedDocsRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DocumentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((this.DocumentIDField.Equals(value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentSetMasterVersionRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentSetMasterVersionRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionID {
            get {
                return this.VersionIDField;
            }
            set {
                if ((this.VersionIDField.Equals(value) != true)) {
                    this.VersionIDField = value;
                    this.RaisePropertyChanged("VersionID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentGetWorkingVersionIdRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentGetWorkingVersionIdRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DocumentIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((this.DocumentIDField.Equals(value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentGetMasterVersionIdRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentGetMasterVersionIdRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DocumentIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((this.DocumentIDField.Equals(value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentGetUsersCheckedOutDocumentsRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentGetUsersCheckedOutDocumentsRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllUsersField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllUsers {
            get {
                return this.AllUsersField;
            }
            set {
                if ((this.AllUsersField.Equals(value) != true)) {
                    this.AllUsersField = value;
                    this.RaisePropertyChanged("AllUsers");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseLookupValuesGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DatabaseLookupValuesGetRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserClient.WCFService.DatabaseLookupField[] LookupFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TypeIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserClient.WCFService.DatabaseLookupField[] LookupFields {
            get {
                return this.LookupFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.LookupFieldsField, value) != true)) {
                    this.LookupFieldsField = value;
                    this.RaisePropertyChanged("LookupFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TypeID {
            get {
                return this.TypeIDField;
            }
            set {
                if ((this.TypeIDField.Equals(value) != true)) {
                    this.TypeIDField = value;
                    this.RaisePropertyChanged("TypeID");
                }
            }
        }
    }
}

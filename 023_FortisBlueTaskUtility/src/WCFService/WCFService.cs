namespace FortisBlue.TaskUtility.WCFService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDeleteResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryDeleteResponse : RespondBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryPurgeResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryPurgeResponse : RespondBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryCopyResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryCopyResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid FolderIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FolderID {
            get {
                return this.FolderIDField;
            }
            set {
                if ((this.FolderIDField.Equals(value) != true)) {
                    this.FolderIDField = value;
                    this.RaisePropertyChanged("FolderID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryMoveResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryMoveResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid QueryID {
            get {
                return this.QueryIDField;
            }
            set {
                if ((this.QueryIDField.Equals(value) != true)) {
                    this.QueryIDField = value;
                    this.RaisePropertyChanged("QueryID");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypeGetInfoResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class TypeGetInfoResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisType TypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserFeatureAccessGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class UserFeatureAccessGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserEffectiveFeatureAccess UserFeatureAccessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserEffectiveFeatureAccess UserFeatureAccess {
            get {
                return this.UserFeatureAccessField;
            }
            set {
                if ((object.ReferenceEquals(this.UserFeatureAccessField, value) != true)) {
                    this.UserFeatureAccessField = value;
                    this.RaisePropertyChanged("UserFeatureAccess");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemFARolesGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class SystemFARolesGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaRole[] SystemRolesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaRole[] SystemRoles {
            get {
                return this.SystemRolesField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemRolesField, value) != true)) {
                    this.SystemRolesField = value;
                    this.RaisePropertyChanged("SystemRoles");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseFARolesGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DatabaseFARolesGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaRole[] DBRolesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaRole[] DBRoles {
            get {
                return this.DBRolesField;
            }
            set {
                if ((object.ReferenceEquals(this.DBRolesField, value) != true)) {
                    this.DBRolesField = value;
                    this.RaisePropertyChanged("DBRoles");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemRoleGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class SystemRoleGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaSystemRole RoleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaSystemRole Role {
            get {
                return this.RoleField;
            }
            set {
                if ((object.ReferenceEquals(this.RoleField, value) != true)) {
                    this.RoleField = value;
                    this.RaisePropertyChanged("Role");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseRoleGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DatabaseRoleGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaDatabaseRole RoleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaDatabaseRole Role {
            get {
                return this.RoleField;
            }
            set {
                if ((object.ReferenceEquals(this.RoleField, value) != true)) {
                    this.RoleField = value;
                    this.RaisePropertyChanged("Role");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderGetListRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FolderGetListRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Folder[] FoldersField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseId {
            get {
                return this.DatabaseIdField;
            }
            set {
                if ((this.DatabaseIdField.Equals(value) != true)) {
                    this.DatabaseIdField = value;
                    this.RaisePropertyChanged("DatabaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Folder[] Folders {
            get {
                return this.FoldersField;
            }
            set {
                if ((object.ReferenceEquals(this.FoldersField, value) != true)) {
                    this.FoldersField = value;
                    this.RaisePropertyChanged("Folders");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentGetListRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentGetListRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocumentResults[] DocumentResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentResults[] DocumentResults {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PickListItemGetListRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class PickListItemGetListRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid PickListIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PicklistItem[] PicklistItemsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PickListId {
            get {
                return this.PickListIdField;
            }
            set {
                if ((this.PickListIdField.Equals(value) != true)) {
                    this.PickListIdField = value;
                    this.RaisePropertyChanged("PickListId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PicklistItem[] PicklistItems {
            get {
                return this.PicklistItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.PicklistItemsField, value) != true)) {
                    this.PicklistItemsField = value;
                    this.RaisePropertyChanged("PicklistItems");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldsGetListRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FieldsGetListRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Field[] FieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TypeIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseId {
            get {
                return this.DatabaseIdField;
            }
            set {
                if ((this.DatabaseIdField.Equals(value) != true)) {
                    this.DatabaseIdField = value;
                    this.RaisePropertyChanged("DatabaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Field[] Fields {
            get {
                return this.FieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldsField, value) != true)) {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TypeId {
            get {
                return this.TypeIdField;
            }
            set {
                if ((this.TypeIdField.Equals(value) != true)) {
                    this.TypeIdField = value;
                    this.RaisePropertyChanged("TypeId");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryPromptsGetRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryPromptsGetRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryPrompts QueryPromptsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QueryPrompts QueryPrompts {
            get {
                return this.QueryPromptsField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryPromptsField, value) != true)) {
                    this.QueryPromptsField = value;
                    this.RaisePropertyChanged("QueryPrompts");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryRunResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryRunResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocumentResults[] DocumentResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentResults[] DocumentResults {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryExportResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryExportResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenditionInfo OutputRenditionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenditionInfo OutputRendition {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdhocRenderResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class AdhocRenderResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RenditionInfo RenderInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenditionInfo RenderInfo {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPreferencesGetRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class UserPreferencesGetRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserPreferences UserPreferencesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserPreferences UserPreferences {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPreferencesSetRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class UserPreferencesSetRespond : RespondBase {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetUsersCheckedOutDocumentsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderMoveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentMoveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateGetByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CaptureTemplateRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentChangeTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentInsertPageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentReplacePageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentReplacePageByIDRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentReplaceDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentDeletePageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentReorderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleQueryRunByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PickListGetListWithDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryGetTypesAndPromptsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabasePurgeDocumentsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentFullTextIndexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentOCRZoneRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentFullPageOCRRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentDuplicateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetMasterVersionIdRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentSetMasterVersionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ImportDataAndDocsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentCopyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderCopyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseLookupValuesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypesGetDefinitionByDBRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypesGetDefinitionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypesPicklistGetDefinitionRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetFolderOrInboxTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetSharePointFolderTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetSharePointFolderListByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetFolderOrInboxListByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryGetTypesListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRunByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FederatedQueryRunByTypeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FederatedQueryCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FederatedQueryUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryFTReindexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FederatedQueryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PickListValidateDataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderFTReindexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OutputDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RedactDocumentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenderPagesAndDataGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AnnotationsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AnnotationsInfoGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentUpdateAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentPropertiesUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRoleUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRoleCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemRoleUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemRoleCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FARoleDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPoliciesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharePointDocumentGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleQueryRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleQuerySaveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AnnotationsUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RotateDocumentPageRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetPropertiesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypesGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryPurgeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryCopyRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryMoveRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypeGetInfoRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserFeatureAccessGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChangePasswordRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemFARolesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseFARolesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemRoleGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DatabaseRoleGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InboxFTReindexRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FolderGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetWorkingVersionIdRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PickListItemGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldsGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentCheckOutRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentUndoCheckOutRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentCheckInRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetVersionHistoryRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryPromptsGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryExportRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdhocRenderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserPreferencesGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserPreferencesSetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentGetRelatedDocsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentBurstRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DocumentMergeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessGetListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessUpdateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessGetQueriesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessRuleRunRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessRunAllRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthenticateUserRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BatchImportTaskCreateRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FederatedSearchRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharepointRenderPagesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FBSPWebPartRenderPagesRequest))]
    public class RequestBase : RequestRespondBase {
    }
}

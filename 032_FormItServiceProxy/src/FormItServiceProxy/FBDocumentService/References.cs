namespace FormItServiceProxy.FBDocumentService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleQueryRunRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.SimpleQuerySaveRequest))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SimpleQueryRunRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FullTextCriteriaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SearchFolderIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SearchSubFoldersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormItServiceProxy.FBDocumentService.SimpleQueryCriteria[] SimpleQueryCriteriaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TypeIdField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullTextCriteria {
            get {
                return this.FullTextCriteriaField;
            }
            set {
                if ((object.ReferenceEquals(this.FullTextCriteriaField, value) != true)) {
                    this.FullTextCriteriaField = value;
                    this.RaisePropertyChanged("FullTextCriteria");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SearchFolderId {
            get {
                return this.SearchFolderIdField;
            }
            set {
                if ((this.SearchFolderIdField.Equals(value) != true)) {
                    this.SearchFolderIdField = value;
                    this.RaisePropertyChanged("SearchFolderId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SearchSubFolders {
            get {
                return this.SearchSubFoldersField;
            }
            set {
                if ((this.SearchSubFoldersField.Equals(value) != true)) {
                    this.SearchSubFoldersField = value;
                    this.RaisePropertyChanged("SearchSubFolders");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FormItServiceProxy.FBDocumentService.SimpleQueryCriteria[] SimpleQueryCriteria {
            get {
                return this.SimpleQueryCriteriaField;
            }
            set {
                if ((object.ReferenceEquals(this.SimpleQueryCriteriaField, value) != true)) {
                    this.SimpleQueryCriteriaField = value;
                    this.RaisePropertyChanged("SimpleQueryCriteria");
                }
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleQuerySaveRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SimpleQuerySaveRequest : FormItServiceProxy.FBDocumentService.SimpleQueryRunRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid ParentFolderIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SecurityPolicyIdField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentFolderId {
            get {
                return this.ParentFolderIdField;
            }
            set {
                if ((this.ParentFolderIdField.Equals(value) != true)) {
                    this.ParentFolderIdField = value;
                    this.RaisePropertyChanged("ParentFolderId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SecurityPolicyId {
            get {
                return this.SecurityPolicyIdField;
            }
            set {
                if ((this.SecurityPolicyIdField.Equals(value) != true)) {
                    this.SecurityPolicyIdField = value;
                    this.RaisePropertyChanged("SecurityPolicyId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UploadRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UploadRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] BytesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DestinationFolderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OriginalFilenameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SequenceNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormItServiceProxy.FBDocumentService.CaptureSource SourceField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Bytes {
            get {
                return this.BytesField;
            }
            set {
                if ((object.ReferenceEquals(this.BytesField, value) != true)) {
                    this.BytesField = value;
                    this.RaisePropertyChanged("Bytes");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DestinationFolderID {
            get {
                return this.DestinationFolderIDField;
            }
            set {
                if ((this.DestinationFolderIDField.Equals(value) != true)) {
                    this.DestinationFolderIDField = value;
                    this.RaisePropertyChanged("DestinationFolderID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalFilename {
            get {
                return this.OriginalFilenameField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalFilenameField, value) != true)) {
                    this.OriginalFilenameField = value;
                    this.RaisePropertyChanged("OriginalFilename");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SequenceNumber {
            get {
                return this.SequenceNumberField;
            }
            set {
                if ((this.SequenceNumberField.Equals(value) != true)) {
                    this.SequenceNumberField = value;
                    this.RaisePropertyChanged("SequenceNumber");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FormItServiceProxy.FBDocumentService.CaptureSource Source {
            get {
                return this.SourceField;
            }
            set {
                if ((this.SourceField.Equals(value) != true)) {
                    this.SourceField = value;
                    this.RaisePropertyChanged("Source");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FolderGetRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid FolderIDField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormItServiceProxy.FBDocumentService.AnnotationsUpdateRequest))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DataGetRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DocumentIDField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnnotationsUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AnnotationsUpdateRequest : FormItServiceProxy.FBDocumentService.DataGetRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormItServiceProxy.FBDocumentService.PageAnnotations[] PageAnnotationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormItServiceProxy.FBDocumentService.PageAnnotations[] RedactionsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FormItServiceProxy.FBDocumentService.PageAnnotations[] PageAnnotations {
            get {
                return this.PageAnnotationsField;
            }
            set {
                if ((object.ReferenceEquals(this.PageAnnotationsField, value) != true)) {
                    this.PageAnnotationsField = value;
                    this.RaisePropertyChanged("PageAnnotations");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FormItServiceProxy.FBDocumentService.PageAnnotations[] Redactions {
            get {
                return this.RedactionsField;
            }
            set {
                if ((object.ReferenceEquals(this.RedactionsField, value) != true)) {
                    this.RedactionsField = value;
                    this.RaisePropertyChanged("Redactions");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RotateDocumentPageRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RotateDocumentPageRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AddAngleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageToRotateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIdField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddAngle {
            get {
                return this.AddAngleField;
            }
            set {
                if ((this.AddAngleField.Equals(value) != true)) {
                    this.AddAngleField = value;
                    this.RaisePropertyChanged("AddAngle");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageToRotate {
            get {
                return this.PageToRotateField;
            }
            set {
                if ((this.PageToRotateField.Equals(value) != true)) {
                    this.PageToRotateField = value;
                    this.RaisePropertyChanged("PageToRotate");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid VersionId {
            get {
                return this.VersionIdField;
            }
            set {
                if ((this.VersionIdField.Equals(value) != true)) {
                    this.VersionIdField = value;
                    this.RaisePropertyChanged("VersionId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPreferencesSetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UserPreferencesSetRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormItServiceProxy.FBDocumentService.UserPreferences UserPreferencesField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FormItServiceProxy.FBDocumentService.UserPreferences UserPreferences {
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypesGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class TypesGetListRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        /// <remarks/>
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QueryCreateRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormItServiceProxy.FBDocumentService.Query NewQueryField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FormItServiceProxy.FBDocumentService.Query NewQuery {
            get {
                return this.NewQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.NewQueryField, value) != true)) {
                    this.NewQueryField = value;
                    this.RaisePropertyChanged("NewQuery");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QueryUpdateRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormItServiceProxy.FBDocumentService.Query NewQueryField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FormItServiceProxy.FBDocumentService.Query NewQuery {
            get {
                return this.NewQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.NewQueryField, value) != true)) {
                    this.NewQueryField = value;
                    this.RaisePropertyChanged("NewQuery");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QueryDeleteRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIdField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid QueryId {
            get {
                return this.QueryIdField;
            }
            set {
                if ((this.QueryIdField.Equals(value) != true)) {
                    this.QueryIdField = value;
                    this.RaisePropertyChanged("QueryId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryPurgeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QueryPurgeRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIdField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid QueryId {
            get {
                return this.QueryIdField;
            }
            set {
                if ((this.QueryIdField.Equals(value) != true)) {
                    this.QueryIdField = value;
                    this.RaisePropertyChanged("QueryId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryCopyRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QueryCopyRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid NewDatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid NewParentFolderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIDField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid NewDatabaseID {
            get {
                return this.NewDatabaseIDField;
            }
            set {
                if ((this.NewDatabaseIDField.Equals(value) != true)) {
                    this.NewDatabaseIDField = value;
                    this.RaisePropertyChanged("NewDatabaseID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid NewParentFolderID {
            get {
                return this.NewParentFolderIDField;
            }
            set {
                if ((this.NewParentFolderIDField.Equals(value) != true)) {
                    this.NewParentFolderIDField = value;
                    this.RaisePropertyChanged("NewParentFolderID");
                }
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryMoveRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QueryMoveRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid NewDatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid NewParentFolderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIDField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid NewDatabaseID {
            get {
                return this.NewDatabaseIDField;
            }
            set {
                if ((this.NewDatabaseIDField.Equals(value) != true)) {
                    this.NewDatabaseIDField = value;
                    this.RaisePropertyChanged("NewDatabaseID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid NewParentFolderID {
            get {
                return this.NewParentFolderIDField;
            }
            set {
                if ((this.NewParentFolderIDField.Equals(value) != true)) {
                    this.NewParentFolderIDField = value;
                    this.RaisePropertyChanged("NewParentFolderID");
                }
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypeGetInfoRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class TypeGetInfoRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TypeIdField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserFeatureAccessGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UserFeatureAccessGetRequest : FormItServiceProxy.FBDocumentService.RequestBase {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserObjectGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UserObjectGetRequest : FormItServiceProxy.FBDocumentService.RequestBase {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemFARolesGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SystemFARolesGetRequest : FormItServiceProxy.FBDocumentService.RequestBase {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseFARolesGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DatabaseFARolesGetRequest : FormItServiceProxy.FBDocumentService.RequestBase {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FolderGetListRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid FolderIdField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FolderId {
            get {
                return this.FolderIdField;
            }
            set {
                if ((this.FolderIdField.Equals(value) != true)) {
                    this.FolderIdField = value;
                    this.RaisePropertyChanged("FolderId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DocumentGetListRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid FolderIdField;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FolderId {
            get {
                return this.FolderIdField;
            }
            set {
                if ((this.FolderIdField.Equals(value) != true)) {
                    this.FolderIdField = value;
                    this.RaisePropertyChanged("FolderId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PickListItemGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PickListItemGetListRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid PickListIdField;
        
        /// <remarks/>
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
    }
}

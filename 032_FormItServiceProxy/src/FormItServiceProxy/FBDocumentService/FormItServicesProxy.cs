namespace FormItServiceProxy.FBDocumentService {
    using System.Runtime.Serialization;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentMergeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentMergeRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool DeleteFromSourceField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int DestPageNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid[] FileIdsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool InsertAtEndField;
        
        [System.Runtime.Serialization.OptionalField()]
        private PageLocation PageLocationField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int PageNumberField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool PageOperationField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid SourceDatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid SourceVersionIDField;
        
        [System.Runtime.Serialization.OptionalField()]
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
        public bool DeleteFromSource {
            get {
                return this.DeleteFromSourceField;
            }
            set {
                if ((this.DeleteFromSourceField.Equals(value) != true)) {
                    this.DeleteFromSourceField = value;
                    this.RaisePropertyChanged("DeleteFromSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DestPageNumber {
            get {
                return this.DestPageNumberField;
            }
            set {
                if ((this.DestPageNumberField.Equals(value) != true)) {
                    this.DestPageNumberField = value;
                    this.RaisePropertyChanged("DestPageNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] FileIds {
            get {
                return this.FileIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.FileIdsField, value) != true)) {
                    this.FileIdsField = value;
                    this.RaisePropertyChanged("FileIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InsertAtEnd {
            get {
                return this.InsertAtEndField;
            }
            set {
                if ((this.InsertAtEndField.Equals(value) != true)) {
                    this.InsertAtEndField = value;
                    this.RaisePropertyChanged("InsertAtEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PageLocation PageLocation {
            get {
                return this.PageLocationField;
            }
            set {
                if ((this.PageLocationField.Equals(value) != true)) {
                    this.PageLocationField = value;
                    this.RaisePropertyChanged("PageLocation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber {
            get {
                return this.PageNumberField;
            }
            set {
                if ((this.PageNumberField.Equals(value) != true)) {
                    this.PageNumberField = value;
                    this.RaisePropertyChanged("PageNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PageOperation {
            get {
                return this.PageOperationField;
            }
            set {
                if ((this.PageOperationField.Equals(value) != true)) {
                    this.PageOperationField = value;
                    this.RaisePropertyChanged("PageOperation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SourceDatabaseID {
            get {
                return this.SourceDatabaseIDField;
            }
            set {
                if ((this.SourceDatabaseIDField.Equals(value) != true)) {
                    this.SourceDatabaseIDField = value;
                    this.RaisePropertyChanged("SourceDatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SourceVersionID {
            get {
                return this.SourceVersionIDField;
            }
            set {
                if ((this.SourceVersionIDField.Equals(value) != true)) {
                    this.SourceVersionIDField = value;
                    this.RaisePropertyChanged("SourceVersionID");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessGetListRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIdField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessCreateRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Process ProcessInfoField;
        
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
        public Process ProcessInfo {
            get {
                return this.ProcessInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessInfoField, value) != true)) {
                    this.ProcessInfoField = value;
                    this.RaisePropertyChanged("ProcessInfo");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessUpdateRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private Process ProcessInfoField;
        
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
        public Process ProcessInfo {
            get {
                return this.ProcessInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessInfoField, value) != true)) {
                    this.ProcessInfoField = value;
                    this.RaisePropertyChanged("ProcessInfo");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessDeleteRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid ProcessIDField;
        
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
        public System.Guid ProcessID {
            get {
                return this.ProcessIDField;
            }
            set {
                if ((this.ProcessIDField.Equals(value) != true)) {
                    this.ProcessIDField = value;
                    this.RaisePropertyChanged("ProcessID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessGetRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid ProcessIDField;
        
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
        public System.Guid ProcessID {
            get {
                return this.ProcessIDField;
            }
            set {
                if ((this.ProcessIDField.Equals(value) != true)) {
                    this.ProcessIDField = value;
                    this.RaisePropertyChanged("ProcessID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessGetQueriesRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessGetQueriesRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid ProcessIDField;
        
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
        public System.Guid ProcessID {
            get {
                return this.ProcessIDField;
            }
            set {
                if ((this.ProcessIDField.Equals(value) != true)) {
                    this.ProcessIDField = value;
                    this.RaisePropertyChanged("ProcessID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentDuplicateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentDuplicateRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid[] VersionIDsField;
        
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
        public System.Guid[] VersionIDs {
            get {
                return this.VersionIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionIDsField, value) != true)) {
                    this.VersionIDsField = value;
                    this.RaisePropertyChanged("VersionIDs");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentBurstRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentBurstRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string[] FileIDsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private ImportInfo ImportField;
        
        [System.Runtime.Serialization.OptionalField()]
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
        public string[] FileIDs {
            get {
                return this.FileIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.FileIDsField, value) != true)) {
                    this.FileIDsField = value;
                    this.RaisePropertyChanged("FileIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ImportInfo Import {
            get {
                return this.ImportField;
            }
            set {
                if ((object.ReferenceEquals(this.ImportField, value) != true)) {
                    this.ImportField = value;
                    this.RaisePropertyChanged("Import");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ImportRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private string[] FileInfoField;

        [System.Runtime.Serialization.OptionalField()]
        private ImportInfo ImportField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FileInfo {
            get {
                return this.FileInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.FileInfoField, value) != true)) {
                    this.FileInfoField = value;
                    this.RaisePropertyChanged("FileInfo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ImportInfo Import {
            get {
                return this.ImportField;
            }
            set {
                if ((object.ReferenceEquals(this.ImportField, value) != true)) {
                    this.ImportField = value;
                    this.RaisePropertyChanged("Import");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportDataAndDocsRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ImportDataAndDocsRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private ImportDataAndDocsInfo ImportDDInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ImportDataAndDocsInfo ImportDDInfo {
            get {
                return this.ImportDDInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ImportDDInfoField, value) != true)) {
                    this.ImportDDInfoField = value;
                    this.RaisePropertyChanged("ImportDDInfo");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentCopyRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentCopyRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid NewDatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid NewParentFolderIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid[] VersionIDsField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] VersionIDs {
            get {
                return this.VersionIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionIDsField, value) != true)) {
                    this.VersionIDsField = value;
                    this.RaisePropertyChanged("VersionIDs");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderCopyRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FolderCopyRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid FolderIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IncludeDocumentsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid NewDatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid NewParentFolderIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeDocuments {
            get {
                return this.IncludeDocumentsField;
            }
            set {
                if ((this.IncludeDocumentsField.Equals(value) != true)) {
                    this.IncludeDocumentsField = value;
                    this.RaisePropertyChanged("IncludeDocuments");
                }
            }
        }
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderMoveRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FolderMoveRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid FolderIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private bool IncludeDocumentsField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid NewDatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid NewParentFolderIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeDocuments {
            get {
                return this.IncludeDocumentsField;
            }
            set {
                if ((this.IncludeDocumentsField.Equals(value) != true)) {
                    this.IncludeDocumentsField = value;
                    this.RaisePropertyChanged("IncludeDocuments");
                }
            }
        }
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentMoveRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentMoveRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid NewDatabaseIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid NewParentFolderIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid[] VersionIDsField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] VersionIDs {
            get {
                return this.VersionIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionIDsField, value) != true)) {
                    this.VersionIDsField = value;
                    this.RaisePropertyChanged("VersionIDs");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureTemplateCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class CaptureTemplateCreateRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private CaptureTemplate TemplateDefinitionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CaptureTemplate TemplateDefinition {
            get {
                return this.TemplateDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateDefinitionField, value) != true)) {
                    this.TemplateDefinitionField = value;
                    this.RaisePropertyChanged("TemplateDefinition");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureTemplateUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class CaptureTemplateUpdateRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private CaptureTemplate TemplateDefinitionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CaptureTemplate TemplateDefinition {
            get {
                return this.TemplateDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateDefinitionField, value) != true)) {
                    this.TemplateDefinitionField = value;
                    this.RaisePropertyChanged("TemplateDefinition");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureTemplateDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class CaptureTemplateDeleteRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid TemplateIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TemplateID {
            get {
                return this.TemplateIDField;
            }
            set {
                if ((this.TemplateIDField.Equals(value) != true)) {
                    this.TemplateIDField = value;
                    this.RaisePropertyChanged("TemplateID");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureTemplateGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class CaptureTemplateGetListRequest : FormItServiceProxy.FBDocumentService.RequestBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureTemplateGetByTypeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class CaptureTemplateGetByTypeRequest : FormItServiceProxy.FBDocumentService.RequestBase {
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid TypeIDField;
        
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

namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="BatchImportTaskCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class BatchImportTaskCreateRequest : RequestBase {
        
        private BatchImportInfo BatchImportInfoField;
        
        [DataMemberAttribute()]
        public BatchImportInfo BatchImportInfo {
            get {
                return this.BatchImportInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchImportInfoField, value) != true)) {
                    this.BatchImportInfoField = value;
                    this.RaisePropertyChanged("BatchImportInfo");
                }
            }
        }
    }
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="BatchImportTaskDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class BatchImportTaskDeleteRequest : RequestBase {
        
        private System.Guid TaskIDField;
        
        [DataMemberAttribute()]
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
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="BatchImportTaskGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class BatchImportTaskGetRequest : RequestBase {
        
        private System.Guid TaskIDField;
        
        [DataMemberAttribute()]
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
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="BatchImportTaskGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class BatchImportTaskGetListRequest : RequestBase {
        
        private System.Guid DatabaseIDField;
        
        private System.Guid TypeIDField;
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="BatchImportTaskUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class BatchImportTaskUpdateRequest : RequestBase {
        
        private BatchImportInfo BatchImportInfoField;
        
        [DataMemberAttribute()]
        public BatchImportInfo BatchImportInfo {
            get {
                return this.BatchImportInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchImportInfoField, value) != true)) {
                    this.BatchImportInfoField = value;
                    this.RaisePropertyChanged("BatchImportInfo");
                }
            }
        }
    }
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="BatchImportTaskRunRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class BatchImportTaskRunRequest : RequestBase {
        
        private BatchImportInfo BatchImportInfoField;
        
        [DataMemberAttribute()]
        public BatchImportInfo BatchImportInfo {
            get {
                return this.BatchImportInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchImportInfoField, value) != true)) {
                    this.BatchImportInfoField = value;
                    this.RaisePropertyChanged("BatchImportInfo");
                }
            }
        }
    }
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;


    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "ImportDataAndDocsRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class ImportDataAndDocsRequest : RequestBase {
        
        private ImportDataAndDocsInfo ImportDDInfoField;
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DocumentCopyRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentCopyRequest : RequestBase {
        
        private System.Guid DatabaseIDField;
        
        private System.Guid NewDatabaseIDField;
        
        private System.Guid NewParentFolderIDField;
        
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> VersionIDsField;
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> VersionIDs {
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="FolderCopyRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class FolderCopyRequest : RequestBase {
        
        private System.Guid DatabaseIDField;
        
        private System.Guid FolderIDField;
        
        private bool IncludeDocumentsField;
        
        private System.Guid NewDatabaseIDField;
        
        private System.Guid NewParentFolderIDField;
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DocumentMoveRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentMoveRequest : RequestBase {
        
        private System.Guid DatabaseIDField;
        
        private System.Guid NewDatabaseIDField;
        
        private System.Guid NewParentFolderIDField;
        
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> VersionIDsField;
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> VersionIDs {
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CaptureTemplateCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class CaptureTemplateCreateRequest : RequestBase {
        
        private CaptureTemplate TemplateDefinitionField;
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CaptureTemplateUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class CaptureTemplateUpdateRequest : RequestBase {
        
        private CaptureTemplate TemplateDefinitionField;
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CaptureTemplateDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class CaptureTemplateDeleteRequest : RequestBase {
        
        private System.Guid TemplateIDField;
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CaptureTemplateGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class CaptureTemplateGetListRequest : RequestBase {
    }
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CaptureTemplateGetByTypeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class CaptureTemplateGetByTypeRequest : RequestBase {
        
        private System.Guid TypeIDField;
        
        [DataMemberAttribute()]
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
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CaptureTemplateGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class CaptureTemplateGetRequest : RequestBase {
        
        private System.Guid TemplateIDField;
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CaptureTemplateRunRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class CaptureTemplateRunRequest : RequestBase {
        
        private System.Guid DatabaseIdField;
        
        private CaptureTemplate TemplateDefinitionField;
        
        private System.Guid VersionIdField;
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DocumentInsertPageRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentInsertPageRequest : RequestBase {
        
        private System.Guid DatabaseIDField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> FileInfoField;
        
        private bool InsertBeforeField;
        
        private int InsertPageField;
        
        private System.Guid VersionIDField;
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> FileInfo {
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
        
        [DataMemberAttribute()]
        public bool InsertBefore {
            get {
                return this.InsertBeforeField;
            }
            set {
                if ((this.InsertBeforeField.Equals(value) != true)) {
                    this.InsertBeforeField = value;
                    this.RaisePropertyChanged("InsertBefore");
                }
            }
        }
        
        [DataMemberAttribute()]
        public int InsertPage {
            get {
                return this.InsertPageField;
            }
            set {
                if ((this.InsertPageField.Equals(value) != true)) {
                    this.InsertPageField = value;
                    this.RaisePropertyChanged("InsertPage");
                }
            }
        }
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DocumentDeletePageRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentDeletePageRequest : RequestBase {
        
        private System.Guid DatabaseIDField;
        
        private bool IsIndexField;
        
        private int PageNumberField;
        
        private System.Guid VersionIDField;
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public bool IsIndex {
            get {
                return this.IsIndexField;
            }
            set {
                if ((this.IsIndexField.Equals(value) != true)) {
                    this.IsIndexField = value;
                    this.RaisePropertyChanged("IsIndex");
                }
            }
        }
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DocumentMergeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentMergeRequest : RequestBase {
        
        private System.Guid DatabaseIDField;
        
        private bool DeleteFromSourceField;
        
        private System.Collections.ObjectModel.ObservableCollection<System.Guid> FileIdsField;
        
        private bool InsertAtEndField;
        
        private int PageNumberField;
        
        private bool PageOperationField;
        
        private System.Guid SourceDatabaseIDField;
        
        private System.Guid SourceVersionIDField;
        
        private System.Guid VersionIDField;
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<System.Guid> FileIds {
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ProcessGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class ProcessGetListRequest : RequestBase {
        
        private System.Guid DatabaseIdField;
        
        [DataMemberAttribute()]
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
}
namespace FortisBluePrinting.proxyServ {
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DocumentGetFolderOrInboxListByTypeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public partial class DocumentGetFolderOrInboxListByTypeRequest : RequestBase {
        
        private bool AllVersionsField;
        
        private System.Guid DatabaseIdField;
        
        private int EndRowField;
        
        private System.Guid FolderOrInboxIdField;
        
        private bool GetCountField;
        
        private string SortFieldField;
        
        private int StartRowField;
        
        private string TypeNameOrIDField;
        
        private bool UseSpecialVersionSortField;
        
        [DataMemberAttribute()]
        public bool AllVersions {
            get {
                return this.AllVersionsField;
            }
            set {
                if ((this.AllVersionsField.Equals(value) != true)) {
                    this.AllVersionsField = value;
                    this.RaisePropertyChanged("AllVersions");
                }
            }
        }
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public int EndRow {
            get {
                return this.EndRowField;
            }
            set {
                if ((this.EndRowField.Equals(value) != true)) {
                    this.EndRowField = value;
                    this.RaisePropertyChanged("EndRow");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid FolderOrInboxId {
            get {
                return this.FolderOrInboxIdField;
            }
            set {
                if ((this.FolderOrInboxIdField.Equals(value) != true)) {
                    this.FolderOrInboxIdField = value;
                    this.RaisePropertyChanged("FolderOrInboxId");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool GetCount {
            get {
                return this.GetCountField;
            }
            set {
                if ((this.GetCountField.Equals(value) != true)) {
                    this.GetCountField = value;
                    this.RaisePropertyChanged("GetCount");
                }
            }
        }
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public string TypeNameOrID {
            get {
                return this.TypeNameOrIDField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeNameOrIDField, value) != true)) {
                    this.TypeNameOrIDField = value;
                    this.RaisePropertyChanged("TypeNameOrID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool UseSpecialVersionSort {
            get {
                return this.UseSpecialVersionSortField;
            }
            set {
                if ((this.UseSpecialVersionSortField.Equals(value) != true)) {
                    this.UseSpecialVersionSortField = value;
                    this.RaisePropertyChanged("UseSpecialVersionSort");
                }
            }
        }
    }
}

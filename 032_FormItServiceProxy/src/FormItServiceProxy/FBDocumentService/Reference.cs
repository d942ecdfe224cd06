namespace FormItServiceProxy.FBDocumentService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureTemplateGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CaptureTemplateGetRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TemplateIDField;
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureTemplateRunRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CaptureTemplateRunRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DestinationDatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DestinationTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CaptureTemplate TemplateDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIdField;
        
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
        public System.Guid DestinationDatabaseId {
            get {
                return this.DestinationDatabaseIdField;
            }
            set {
                if ((this.DestinationDatabaseIdField.Equals(value) != true)) {
                    this.DestinationDatabaseIdField = value;
                    this.RaisePropertyChanged("DestinationDatabaseId");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DestinationTypeId {
            get {
                return this.DestinationTypeIdField;
            }
            set {
                if ((this.DestinationTypeIdField.Equals(value) != true)) {
                    this.DestinationTypeIdField = value;
                    this.RaisePropertyChanged("DestinationTypeId");
                }
            }
        }
        
        /// <remarks/>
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FederatedQueryRunByTypeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FederatedQueryRunByTypeRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EndRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetSimpleResultsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FederatedQuery QueryDefField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryPrompts QueryPromptsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SkipCheckedOutDocumentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SortOverrideFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeNameOrIDField;
        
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetSimpleResults {
            get {
                return this.GetSimpleResultsField;
            }
            set {
                if ((this.GetSimpleResultsField.Equals(value) != true)) {
                    this.GetSimpleResultsField = value;
                    this.RaisePropertyChanged("GetSimpleResults");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FederatedQuery QueryDef {
            get {
                return this.QueryDefField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryDefField, value) != true)) {
                    this.QueryDefField = value;
                    this.RaisePropertyChanged("QueryDef");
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipCheckedOutDocuments {
            get {
                return this.SkipCheckedOutDocumentsField;
            }
            set {
                if ((this.SkipCheckedOutDocumentsField.Equals(value) != true)) {
                    this.SkipCheckedOutDocumentsField = value;
                    this.RaisePropertyChanged("SkipCheckedOutDocuments");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SortOverrideField {
            get {
                return this.SortOverrideFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.SortOverrideFieldField, value) != true)) {
                    this.SortOverrideFieldField = value;
                    this.RaisePropertyChanged("SortOverrideField");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FederatedQueryCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FederatedQueryCreateRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FederatedQuery NewQueryField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FederatedQuery NewQuery {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FederatedQueryUpdateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FederatedQueryUpdateRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FederatedQuery NewQueryField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FederatedQuery NewQuery {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryRunByTypeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class QueryRunByTypeRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EndRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetSimpleResultsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Query QueryDefField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryPrompts QueryPromptsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SkipCheckedOutDocumentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SortOverrideFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeNameOrIDField;
        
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetSimpleResults {
            get {
                return this.GetSimpleResultsField;
            }
            set {
                if ((this.GetSimpleResultsField.Equals(value) != true)) {
                    this.GetSimpleResultsField = value;
                    this.RaisePropertyChanged("GetSimpleResults");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Query QueryDef {
            get {
                return this.QueryDefField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryDefField, value) != true)) {
                    this.QueryDefField = value;
                    this.RaisePropertyChanged("QueryDef");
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipCheckedOutDocuments {
            get {
                return this.SkipCheckedOutDocumentsField;
            }
            set {
                if ((this.SkipCheckedOutDocumentsField.Equals(value) != true)) {
                    this.SkipCheckedOutDocumentsField = value;
                    this.RaisePropertyChanged("SkipCheckedOutDocuments");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SortOverrideField {
            get {
                return this.SortOverrideFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.SortOverrideFieldField, value) != true)) {
                    this.SortOverrideFieldField = value;
                    this.RaisePropertyChanged("SortOverrideField");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryFTReindexRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class QueryFTReindexRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryPrompts QueryPromptsField;
        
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleQueryRunByTypeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SimpleQueryRunByTypeRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EndRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExportToExcelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FullTextCriteriaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SearchFolderIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SearchSubFoldersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SimpleQueryCriteria[] SimpleQueryCriteriaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SortOverrideFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartRowField;
        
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExportToExcel {
            get {
                return this.ExportToExcelField;
            }
            set {
                if ((this.ExportToExcelField.Equals(value) != true)) {
                    this.ExportToExcelField = value;
                    this.RaisePropertyChanged("ExportToExcel");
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
        public SimpleQueryCriteria[] SimpleQueryCriteria {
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
        public string SortOverrideField {
            get {
                return this.SortOverrideFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.SortOverrideFieldField, value) != true)) {
                    this.SortOverrideFieldField = value;
                    this.RaisePropertyChanged("SortOverrideField");
                }
            }
        }
        
        /// <remarks/>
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PickListGetListWithDataRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PickListGetListWithDataRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid[] PickListIdsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] PickListIds {
            get {
                return this.PickListIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.PickListIdsField, value) != true)) {
                    this.PickListIdsField = value;
                    this.RaisePropertyChanged("PickListIds");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InboxesGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class InboxesGetListRequest : RequestBase {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryGetTypesAndPromptsRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class QueryGetTypesAndPromptsRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid QueryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid[] TypeIdsField;
        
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] TypeIds {
            get {
                return this.TypeIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeIdsField, value) != true)) {
                    this.TypeIdsField = value;
                    this.RaisePropertyChanged("TypeIds");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentDeleteRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DocumentDeleteRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocumentDeleteList[] DocumentDeleteListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
        public DocumentDeleteList[] DocumentDeleteList {
            get {
                return this.DocumentDeleteListField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentDeleteListField, value) != true)) {
                    this.DocumentDeleteListField = value;
                    this.RaisePropertyChanged("DocumentDeleteList");
                }
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentPurgeRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DocumentPurgeRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabasePurgeDocumentsRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DatabasePurgeDocumentsRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentFullTextIndexRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DocumentFullTextIndexRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid VersionIDField;
        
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

namespace FortisBluePrinting.proxyServ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryType", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryType : ObjectBase {
        
        private System.Collections.ObjectModel.ObservableCollection<ProcessAction> ActionsField;
        
        private System.Collections.ObjectModel.ObservableCollection<CriteriaField> CriteriaFieldsField;
        
        private System.Guid DatabaseIDField;
        
        private FTSearchOptions FTOptionsField;
        
        private System.Guid SearchFolderIDField;
        
        private bool SearchSubFoldersField;
        
        private System.Collections.ObjectModel.ObservableCollection<SelectField> SelectFieldsField;
        
        private System.Collections.ObjectModel.ObservableCollection<SortField> SortFieldsField;
        
        private System.Guid TypeIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ProcessAction> Actions {
            get {
                return this.ActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ActionsField, value) != true)) {
                    this.ActionsField = value;
                    this.RaisePropertyChanged("Actions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CriteriaField> CriteriaFields {
            get {
                return this.CriteriaFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.CriteriaFieldsField, value) != true)) {
                    this.CriteriaFieldsField = value;
                    this.RaisePropertyChanged("CriteriaFields");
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
        public FTSearchOptions FTOptions {
            get {
                return this.FTOptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.FTOptionsField, value) != true)) {
                    this.FTOptionsField = value;
                    this.RaisePropertyChanged("FTOptions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SearchFolderID {
            get {
                return this.SearchFolderIDField;
            }
            set {
                if ((this.SearchFolderIDField.Equals(value) != true)) {
                    this.SearchFolderIDField = value;
                    this.RaisePropertyChanged("SearchFolderID");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<SelectField> SelectFields {
            get {
                return this.SelectFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.SelectFieldsField, value) != true)) {
                    this.SelectFieldsField = value;
                    this.RaisePropertyChanged("SelectFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<SortField> SortFields {
            get {
                return this.SortFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.SortFieldsField, value) != true)) {
                    this.SortFieldsField = value;
                    this.RaisePropertyChanged("SortFields");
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

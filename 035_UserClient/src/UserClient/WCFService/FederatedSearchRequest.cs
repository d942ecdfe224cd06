namespace UserClient.WCFService {
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FederatedSearchRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FederatedSearchRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BeginCreatedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BeginModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid[] DBIDsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndCreatedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EndRowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid[] SPIDsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartRowField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BeginCreatedDate {
            get {
                return this.BeginCreatedDateField;
            }
            set {
                if ((object.ReferenceEquals(this.BeginCreatedDateField, value) != true)) {
                    this.BeginCreatedDateField = value;
                    this.RaisePropertyChanged("BeginCreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BeginModifiedDate {
            get {
                return this.BeginModifiedDateField;
            }
            set {
                if ((object.ReferenceEquals(this.BeginModifiedDateField, value) != true)) {
                    this.BeginModifiedDateField = value;
                    this.RaisePropertyChanged("BeginModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] DBIDs {
            get {
                return this.DBIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.DBIDsField, value) != true)) {
                    this.DBIDsField = value;
                    this.RaisePropertyChanged("DBIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentName {
            get {
                return this.DocumentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentNameField, value) != true)) {
                    this.DocumentNameField = value;
                    this.RaisePropertyChanged("DocumentName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndCreatedDate {
            get {
                return this.EndCreatedDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EndCreatedDateField, value) != true)) {
                    this.EndCreatedDateField = value;
                    this.RaisePropertyChanged("EndCreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EndModifiedDate {
            get {
                return this.EndModifiedDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EndModifiedDateField, value) != true)) {
                    this.EndModifiedDateField = value;
                    this.RaisePropertyChanged("EndModifiedDate");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] SPIDs {
            get {
                return this.SPIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.SPIDsField, value) != true)) {
                    this.SPIDsField = value;
                    this.RaisePropertyChanged("SPIDs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchText {
            get {
                return this.SearchTextField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchTextField, value) != true)) {
                    this.SearchTextField = value;
                    this.RaisePropertyChanged("SearchText");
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
}

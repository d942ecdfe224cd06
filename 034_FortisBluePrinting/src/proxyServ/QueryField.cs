namespace FortisBluePrinting.proxyServ {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CriteriaField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SortField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectField))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryField", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryField : System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid FieldIDField;
        
        private bool IsFieldGroupFieldField;
        
        private string SystemFieldColumnNameField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FieldID {
            get {
                return this.FieldIDField;
            }
            set {
                if ((this.FieldIDField.Equals(value) != true)) {
                    this.FieldIDField = value;
                    this.RaisePropertyChanged("FieldID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFieldGroupField {
            get {
                return this.IsFieldGroupFieldField;
            }
            set {
                if ((this.IsFieldGroupFieldField.Equals(value) != true)) {
                    this.IsFieldGroupFieldField = value;
                    this.RaisePropertyChanged("IsFieldGroupField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SystemFieldColumnName {
            get {
                return this.SystemFieldColumnNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemFieldColumnNameField, value) != true)) {
                    this.SystemFieldColumnNameField = value;
                    this.RaisePropertyChanged("SystemFieldColumnName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler currentHandler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expectedHandler;
                do {
                    expectedHandler = currentHandler;
                    System.ComponentModel.PropertyChangedEventHandler newPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expectedHandler, value)));
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newPropertyChanged, expectedHandler);
                } 
                while (((object)currentHandler != (object)expectedHandler));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler currentHandler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler expectedHandler;
                do {
                    expectedHandler = currentHandler;
                    System.ComponentModel.PropertyChangedEventHandler newPropertyChanged = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expectedHandler, value)));
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newPropertyChanged, expectedHandler);
                } 
                while (((object)currentHandler != (object)expectedHandler));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

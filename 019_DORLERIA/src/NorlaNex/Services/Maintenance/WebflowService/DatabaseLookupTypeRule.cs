namespace DORLERIA.NorlaNex.Services.Maintenance.WebflowService {
    using System.Runtime.Serialization;
    using System;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseLookupTypeRule", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class DatabaseLookupTypeRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseLookupRuleDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseLookupRuleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LookupFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LookupFieldIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MultipleRecordsField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseLookupRuleDescription {
            get {
                return this.DatabaseLookupRuleDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseLookupRuleDescriptionField, value) != true)) {
                    this.DatabaseLookupRuleDescriptionField = value;
                    this.RaisePropertyChanged("DatabaseLookupRuleDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseLookupRuleName {
            get {
                return this.DatabaseLookupRuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseLookupRuleNameField, value) != true)) {
                    this.DatabaseLookupRuleNameField = value;
                    this.RaisePropertyChanged("DatabaseLookupRuleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LookupField {
            get {
                return this.LookupFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.LookupFieldField, value) != true)) {
                    this.LookupFieldField = value;
                    this.RaisePropertyChanged("LookupField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LookupFieldID {
            get {
                return this.LookupFieldIDField;
            }
            set {
                if ((object.ReferenceEquals(this.LookupFieldIDField, value) != true)) {
                    this.LookupFieldIDField = value;
                    this.RaisePropertyChanged("LookupFieldID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MultipleRecords {
            get {
                return this.MultipleRecordsField;
            }
            set {
                if ((object.ReferenceEquals(this.MultipleRecordsField, value) != true)) {
                    this.MultipleRecordsField = value;
                    this.RaisePropertyChanged("MultipleRecords");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace DORLERIA.NorlaNex.Services.Maintenance.WebflowService {
    using System.Runtime.Serialization;
    using System;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataExportTypeRule", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class DataExportTypeRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleDataFileModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleDataFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleDataFilePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleDocumentExportTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleDocumentFileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleDocumentFilePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleExportDocumentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleFormatDefinitionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataExportRuleNameField;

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
        public string DataExportRuleDataFileMode {
            get {
                return this.DataExportRuleDataFileModeField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleDataFileModeField, value) != true)) {
                    this.DataExportRuleDataFileModeField = value;
                    this.RaisePropertyChanged("DataExportRuleDataFileMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleDataFileName {
            get {
                return this.DataExportRuleDataFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleDataFileNameField, value) != true)) {
                    this.DataExportRuleDataFileNameField = value;
                    this.RaisePropertyChanged("DataExportRuleDataFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleDataFilePath {
            get {
                return this.DataExportRuleDataFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleDataFilePathField, value) != true)) {
                    this.DataExportRuleDataFilePathField = value;
                    this.RaisePropertyChanged("DataExportRuleDataFilePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleDescription {
            get {
                return this.DataExportRuleDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleDescriptionField, value) != true)) {
                    this.DataExportRuleDescriptionField = value;
                    this.RaisePropertyChanged("DataExportRuleDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleDocumentExportType {
            get {
                return this.DataExportRuleDocumentExportTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleDocumentExportTypeField, value) != true)) {
                    this.DataExportRuleDocumentExportTypeField = value;
                    this.RaisePropertyChanged("DataExportRuleDocumentExportType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleDocumentFileName {
            get {
                return this.DataExportRuleDocumentFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleDocumentFileNameField, value) != true)) {
                    this.DataExportRuleDocumentFileNameField = value;
                    this.RaisePropertyChanged("DataExportRuleDocumentFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleDocumentFilePath {
            get {
                return this.DataExportRuleDocumentFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleDocumentFilePathField, value) != true)) {
                    this.DataExportRuleDocumentFilePathField = value;
                    this.RaisePropertyChanged("DataExportRuleDocumentFilePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleExportDocuments {
            get {
                return this.DataExportRuleExportDocumentsField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleExportDocumentsField, value) != true)) {
                    this.DataExportRuleExportDocumentsField = value;
                    this.RaisePropertyChanged("DataExportRuleExportDocuments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleFormatDefinition {
            get {
                return this.DataExportRuleFormatDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleFormatDefinitionField, value) != true)) {
                    this.DataExportRuleFormatDefinitionField = value;
                    this.RaisePropertyChanged("DataExportRuleFormatDefinition");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataExportRuleName {
            get {
                return this.DataExportRuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportRuleNameField, value) != true)) {
                    this.DataExportRuleNameField = value;
                    this.RaisePropertyChanged("DataExportRuleName");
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

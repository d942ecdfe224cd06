namespace DORLERIA.NorlaNex.Services.Maintenance.WebflowService {
    using System.Runtime.Serialization;
    using System;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureTemplateTypeRule", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class CaptureTemplateTypeRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CaptureTemplateRuleDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CaptureTemplateRuleIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CaptureTemplateRuleNameField;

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
        public string CaptureTemplateRuleDescription {
            get {
                return this.CaptureTemplateRuleDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.CaptureTemplateRuleDescriptionField, value) != true)) {
                    this.CaptureTemplateRuleDescriptionField = value;
                    this.RaisePropertyChanged("CaptureTemplateRuleDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaptureTemplateRuleID {
            get {
                return this.CaptureTemplateRuleIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CaptureTemplateRuleIDField, value) != true)) {
                    this.CaptureTemplateRuleIDField = value;
                    this.RaisePropertyChanged("CaptureTemplateRuleID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaptureTemplateRuleName {
            get {
                return this.CaptureTemplateRuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CaptureTemplateRuleNameField, value) != true)) {
                    this.CaptureTemplateRuleNameField = value;
                    this.RaisePropertyChanged("CaptureTemplateRuleName");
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

namespace DORLERIA.NorlaNex.Services.Maintenance.WebflowService
{
    using System.Runtime.Serialization;
    using System;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DocumentDeleteTypeRule", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public class DocumentDeleteTypeRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentDeleteRuleDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentDeleteRuleNameField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentDeleteRuleDescription
        {
            get
            {
                return this.DocumentDeleteRuleDescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DocumentDeleteRuleDescriptionField, value) != true))
                {
                    this.DocumentDeleteRuleDescriptionField = value;
                    this.RaisePropertyChanged("DocumentDeleteRuleDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentDeleteRuleName
        {
            get
            {
                return this.DocumentDeleteRuleNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DocumentDeleteRuleNameField, value) != true))
                {
                    this.DocumentDeleteRuleNameField = value;
                    this.RaisePropertyChanged("DocumentDeleteRuleName");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

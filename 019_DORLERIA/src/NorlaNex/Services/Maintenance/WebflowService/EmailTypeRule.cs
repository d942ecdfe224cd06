using DORLERIA.NorlaNex.Services.Maintenance.WebflowService;
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.CodeDom.Compiler;
namespace DORLERIA.NorlaNex.Services.Maintenance.WebflowService
{
    [System.Serializable]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailTypeRule", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class EmailTypeRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailAttachmentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailAttachmentsFortisField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailBCCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailBodyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailCCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailRuleDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailRuleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailSubjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailToField;
        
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
        public string EmailAttachments {
            get {
                return this.EmailAttachmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailAttachmentsField, value) != true)) {
                    this.EmailAttachmentsField = value;
                    this.RaisePropertyChanged("EmailAttachments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailAttachmentsFortis {
            get {
                return this.EmailAttachmentsFortisField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailAttachmentsFortisField, value) != true)) {
                    this.EmailAttachmentsFortisField = value;
                    this.RaisePropertyChanged("EmailAttachmentsFortis");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailBCC {
            get {
                return this.EmailBCCField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailBCCField, value) != true)) {
                    this.EmailBCCField = value;
                    this.RaisePropertyChanged("EmailBCC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailBody {
            get {
                return this.EmailBodyField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailBodyField, value) != true)) {
                    this.EmailBodyField = value;
                    this.RaisePropertyChanged("EmailBody");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailCC {
            get {
                return this.EmailCCField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailCCField, value) != true)) {
                    this.EmailCCField = value;
                    this.RaisePropertyChanged("EmailCC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailFrom {
            get {
                return this.EmailFromField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailFromField, value) != true)) {
                    this.EmailFromField = value;
                    this.RaisePropertyChanged("EmailFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailRuleDescription {
            get {
                return this.EmailRuleDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailRuleDescriptionField, value) != true)) {
                    this.EmailRuleDescriptionField = value;
                    this.RaisePropertyChanged("EmailRuleDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailRuleName {
            get {
                return this.EmailRuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailRuleNameField, value) != true)) {
                    this.EmailRuleNameField = value;
                    this.RaisePropertyChanged("EmailRuleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailSubject {
            get {
                return this.EmailSubjectField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailSubjectField, value) != true)) {
                    this.EmailSubjectField = value;
                    this.RaisePropertyChanged("EmailSubject");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailTo {
            get {
                return this.EmailToField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailToField, value) != true)) {
                    this.EmailToField = value;
                    this.RaisePropertyChanged("EmailTo");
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

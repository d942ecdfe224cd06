namespace DORLERIA.FortisBlue.Services.Maintenance.WebflowService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowSaveEmailOOTOJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public class WebflowSaveEmailOOTOJSONRequest : DORLERIA.FortisBlue.Services.Maintenance.WebflowService.CBaseSaveGeneralRequest {
        
        [System.Runtime.Serialization.OptionalField()]
        private string EmailBCCField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EmailBodyField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EmailCCField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EmailFromField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EmailSubjectField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string EmailToField;
        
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
    }
}

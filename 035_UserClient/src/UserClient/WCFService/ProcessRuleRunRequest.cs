namespace UserClient.WCFService {
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessRuleRunRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessRuleRunRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid ProcessRuleIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserClient.WCFService.QueryPrompts PromptDataField;
        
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
        public System.Guid ProcessRuleID {
            get {
                return this.ProcessRuleIDField;
            }
            set {
                if ((this.ProcessRuleIDField.Equals(value) != true)) {
                    this.ProcessRuleIDField = value;
                    this.RaisePropertyChanged("ProcessRuleID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserClient.WCFService.QueryPrompts PromptData {
            get {
                return this.PromptDataField;
            }
            set {
                if ((object.ReferenceEquals(this.PromptDataField, value) != true)) {
                    this.PromptDataField = value;
                    this.RaisePropertyChanged("PromptData");
                }
            }
        }
    }
}

namespace UserClient.WCFService {
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BatchImportTaskCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class BatchImportTaskCreateRequest : UserClient.WCFService.RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserClient.WCFService.BatchImportInfo BatchImportInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserClient.WCFService.BatchImportInfo BatchImportInfo {
            get {
                return this.BatchImportInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.BatchImportInfoField, value) != true)) {
                    this.BatchImportInfoField = value;
                    this.RaisePropertyChanged("BatchImportInfo");
                }
            }
        }
    }
}

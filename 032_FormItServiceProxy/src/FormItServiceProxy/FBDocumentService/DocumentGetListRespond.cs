#pragma warning disable 1591

namespace FormItServiceProxy.FBDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentGetListRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DocumentGetListRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalField()]
        private DocumentResults[] DocumentResultsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentResults[] DocumentResults {
            get {
                return this.DocumentResultsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentResultsField, value) != true)) {
                    this.DocumentResultsField = value;
                    this.RaisePropertyChanged("DocumentResults");
                }
            }
        }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace FormItServiceProxy.FBDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryExportResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class QueryExportResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalField()]
        private RenditionInfo OutputRenditionField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public RenditionInfo OutputRendition {
            get {
                return this.OutputRenditionField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputRenditionField, value) != true)) {
                    this.OutputRenditionField = value;
                    this.RaisePropertyChanged("OutputRendition");
                }
            }
        }
    }
}

#pragma warning restore 1591

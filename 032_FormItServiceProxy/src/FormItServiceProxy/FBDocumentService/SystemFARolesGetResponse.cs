#pragma warning disable 1591

namespace FormItServiceProxy.FBDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemFARolesGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class SystemFARolesGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalField()]
        private FaRole[] SystemRolesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaRole[] SystemRoles {
            get {
                return this.SystemRolesField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemRolesField, value) != true)) {
                    this.SystemRolesField = value;
                    this.RaisePropertyChanged("SystemRoles");
                }
            }
        }
    }
}

#pragma warning restore 1591

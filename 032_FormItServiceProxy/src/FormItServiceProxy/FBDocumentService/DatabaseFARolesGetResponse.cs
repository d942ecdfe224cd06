#pragma warning disable 1591

namespace FormItServiceProxy.FBDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseFARolesGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DatabaseFARolesGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalField()]
        private FaRole[] DBRolesField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaRole[] DBRoles {
            get {
                return this.DBRolesField;
            }
            set {
                if ((object.ReferenceEquals(this.DBRolesField, value) != true)) {
                    this.DBRolesField = value;
                    this.RaisePropertyChanged("DBRoles");
                }
            }
        }
    }
}

#pragma warning restore 1591

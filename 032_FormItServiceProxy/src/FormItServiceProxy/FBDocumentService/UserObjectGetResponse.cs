#pragma warning disable 1591

namespace FormItServiceProxy.FBDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserObjectGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class UserObjectGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalField()]
        private User1 UserObjectField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public User1 UserObject {
            get {
                return this.UserObjectField;
            }
            set {
                if ((object.ReferenceEquals(this.UserObjectField, value) != true)) {
                    this.UserObjectField = value;
                    this.RaisePropertyChanged("UserObject");
                }
            }
        }
    }
}

#pragma warning restore 1591

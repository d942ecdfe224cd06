#pragma warning disable 1591

namespace FormItServiceProxy.FBDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserFeatureAccessGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class UserFeatureAccessGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalField()]
        private UserEffectiveFeatureAccess UserFeatureAccessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserEffectiveFeatureAccess UserFeatureAccess {
            get {
                return this.UserFeatureAccessField;
            }
            set {
                if ((object.ReferenceEquals(this.UserFeatureAccessField, value) != true)) {
                    this.UserFeatureAccessField = value;
                    this.RaisePropertyChanged("UserFeatureAccess");
                }
            }
        }
    }
}

#pragma warning restore 1591

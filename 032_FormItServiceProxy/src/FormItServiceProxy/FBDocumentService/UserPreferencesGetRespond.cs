#pragma warning disable 1591

namespace FormItServiceProxy.FBDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPreferencesGetRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class UserPreferencesGetRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalField()]
        private UserPreferences UserPreferencesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserPreferences UserPreferences {
            get {
                return this.UserPreferencesField;
            }
            set {
                if ((object.ReferenceEquals(this.UserPreferencesField, value) != true)) {
                    this.UserPreferencesField = value;
                    this.RaisePropertyChanged("UserPreferences");
                }
            }
        }
    }
}

#pragma warning restore 1591

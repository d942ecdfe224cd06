#pragma warning disable 1591

namespace FormItServiceProxy.FBDocumentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PickListItemGetListRespond", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class PickListItemGetListRespond : RespondBase {
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Guid PickListIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private PicklistItem[] PicklistItemsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PickListId {
            get {
                return this.PickListIdField;
            }
            set {
                if ((this.PickListIdField.Equals(value) != true)) {
                    this.PickListIdField = value;
                    this.RaisePropertyChanged("PickListId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PicklistItem[] PicklistItems {
            get {
                return this.PicklistItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.PicklistItemsField, value) != true)) {
                    this.PicklistItemsField = value;
                    this.RaisePropertyChanged("PicklistItems");
                }
            }
        }
    }
}

#pragma warning restore 1591

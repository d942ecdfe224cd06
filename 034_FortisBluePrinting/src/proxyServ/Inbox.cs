namespace FortisBluePrinting.proxyServ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Inbox", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class Inbox : TypedObjectBase {
        
        private int ItemCountField;
        
        private string StorageLocationField;
        
        private bool StorageLocationIsInheritedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ItemCount {
            get {
                return this.ItemCountField;
            }
            set {
                if ((this.ItemCountField.Equals(value) != true)) {
                    this.ItemCountField = value;
                    this.RaisePropertyChanged("ItemCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StorageLocation {
            get {
                return this.StorageLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.StorageLocationField, value) != true)) {
                    this.StorageLocationField = value;
                    this.RaisePropertyChanged("StorageLocation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool StorageLocationIsInherited {
            get {
                return this.StorageLocationIsInheritedField;
            }
            set {
                if ((this.StorageLocationIsInheritedField.Equals(value) != true)) {
                    this.StorageLocationIsInheritedField = value;
                    this.RaisePropertyChanged("StorageLocationIsInherited");
                }
            }
        }
    }
}

namespace FortisBluePrinting.proxyServ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewFaSystemRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewFaDatabaseRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaDatabaseRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaSystemRole))]
    [System.Runtime.Serialization.DataContractAttribute(Name="FaRole", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FaRole : ObjectBase {
    }
    
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewFaSystemRole))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FaSystemRole", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FaSystemRole : FaRole {
        
        private System.Collections.ObjectModel.ObservableCollection<FaPermission> FaPermissionsField;
        
        private System.Collections.ObjectModel.ObservableCollection<User> UsersField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<FaPermission> FaPermissions {
            get {
                return this.FaPermissionsField;
            }
            set {
                if ((object.ReferenceEquals(this.FaPermissionsField, value) != true)) {
                    this.FaPermissionsField = value;
                    this.RaisePropertyChanged("FaPermissions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<User> Users {
            get {
                return this.UsersField;
            }
            set {
                if ((object.ReferenceEquals(this.UsersField, value) != true)) {
                    this.UsersField = value;
                    this.RaisePropertyChanged("Users");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewFaSystemRole", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class NewFaSystemRole : FaSystemRole {
    }
    
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewFaDatabaseRole))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FaDatabaseRole", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class FaDatabaseRole : FaRole {
        
        private System.Collections.ObjectModel.ObservableCollection<DatabaseUsers> DBUsersField;
        
        private System.Collections.ObjectModel.ObservableCollection<FaPermission> FaPermissionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<DatabaseUsers> DBUsers {
            get {
                return this.DBUsersField;
            }
            set {
                if ((object.ReferenceEquals(this.DBUsersField, value) != true)) {
                    this.DBUsersField = value;
                    this.RaisePropertyChanged("DBUsers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<FaPermission> FaPermissions {
            get {
                return this.FaPermissionsField;
            }
            set {
                if ((object.ReferenceEquals(this.FaPermissionsField, value) != true)) {
                    this.FaPermissionsField = value;
                    this.RaisePropertyChanged("FaPermissions");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewFaDatabaseRole", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class NewFaDatabaseRole : FaDatabaseRole {
    }
}

namespace FortisBluePrinting.proxyServ {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypesGetListRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class TypesGetListRequest : RequestBase {
        
        private System.Guid DatabaseIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseId {
            get {
                return this.DatabaseIdField;
            }
            set {
                if ((this.DatabaseIdField.Equals(value) != true)) {
                    this.DatabaseIdField = value;
                    this.RaisePropertyChanged("DatabaseId");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessCreateRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessCreateRequest : RequestBase {
        
        private System.Guid DatabaseIDField;
        
        private Process ProcessInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Process ProcessInfo {
            get {
                return this.ProcessInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessInfoField, value) != true)) {
                    this.ProcessInfoField = value;
                    this.RaisePropertyChanged("ProcessInfo");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ObjectBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SecurityPolicy))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Query))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaSystemRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewFaSystemRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Inbox))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TypedObjectBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Document))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NewFaDatabaseRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Folder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Process))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaDatabaseRole))]
    public class ObjectBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DateCreatedField;
        
        private string DateDeletedField;
        
        private string DateModifiedField;
        
        private string DescriptionField;
        
        private System.Guid IDField;
        
        private bool MarkedAsDeletedField;
        
        private string NameField;
        
        private System.Guid SecurityPolicyIDField;
        
        private string SecurityPolicyNameField;
        
        private byte[] TimestampField;
        
        private Permissions UsersEffPermsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateCreated {
            get {
                return this.DateCreatedField;
            }
            set {
                if ((object.ReferenceEquals(this.DateCreatedField, value) != true)) {
                    this.DateCreatedField = value;
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateDeleted {
            get {
                return this.DateDeletedField;
            }
            set {
                if ((object.ReferenceEquals(this.DateDeletedField, value) != true)) {
                    this.DateDeletedField = value;
                    this.RaisePropertyChanged("DateDeleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateModified {
            get {
                return this.DateModifiedField;
            }
            set {
                if ((object.ReferenceEquals(this.DateModifiedField, value) != true)) {
                    this.DateModifiedField = value;
                    this.RaisePropertyChanged("DateModified");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MarkedAsDeleted {
            get {
                return this.MarkedAsDeletedField;
            }
            set {
                if ((this.MarkedAsDeletedField.Equals(value) != true)) {
                    this.MarkedAsDeletedField = value;
                    this.RaisePropertyChanged("MarkedAsDeleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SecurityPolicyID {
            get {
                return this.SecurityPolicyIDField;
            }
            set {
                if ((this.SecurityPolicyIDField.Equals(value) != true)) {
                    this.SecurityPolicyIDField = value;
                    this.RaisePropertyChanged("SecurityPolicyID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityPolicyName {
            get {
                return this.SecurityPolicyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityPolicyNameField, value) != true)) {
                    this.SecurityPolicyNameField = value;
                    this.RaisePropertyChanged("SecurityPolicyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                if ((object.ReferenceEquals(this.TimestampField, value) != true)) {
                    this.TimestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Permissions UsersEffPerms {
            get {
                return this.UsersEffPermsField;
            }
            set {
                if ((object.ReferenceEquals(this.UsersEffPermsField, value) != true)) {
                    this.UsersEffPermsField = value;
                    this.RaisePropertyChanged("UsersEffPerms");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypedObjectBase", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Document))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Inbox))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Folder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Process))]
    public class TypedObjectBase : ObjectBase {
        
        private System.Collections.ObjectModel.ObservableCollection<string> FieldDataField;

        private System.Collections.ObjectModel.ObservableCollection<FieldGroupData> FieldGroupDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> FieldData {
            get {
                return this.FieldDataField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldDataField, value) != true)) {
                    this.FieldDataField = value;
                    this.RaisePropertyChanged("FieldData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<FieldGroupData> FieldGroupData {
            get {
                return this.FieldGroupDataField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldGroupDataField, value) != true)) {
                    this.FieldGroupDataField = value;
                    this.RaisePropertyChanged("FieldGroupData");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Folder", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Process))]
    public class Folder : TypedObjectBase {
        
        private bool ClosedFolderField;
        
        private System.Collections.ObjectModel.ObservableCollection<Folder> FoldersField;
        
        private int ItemCountField;
        
        private string LocationField;
        
        private System.Collections.ObjectModel.ObservableCollection<Query> QueriesField;
        
        private string StorageLocationField;
        
        private bool StorageLocationIsInheritedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ClosedFolder {
            get {
                return this.ClosedFolderField;
            }
            set {
                if ((this.ClosedFolderField.Equals(value) != true)) {
                    this.ClosedFolderField = value;
                    this.RaisePropertyChanged("ClosedFolder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Folder> Folders {
            get {
                return this.FoldersField;
            }
            set {
                if ((object.ReferenceEquals(this.FoldersField, value) != true)) {
                    this.FoldersField = value;
                    this.RaisePropertyChanged("Folders");
                }
            }
        }
        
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
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Query> Queries {
            get {
                return this.QueriesField;
            }
            set {
                if ((object.ReferenceEquals(this.QueriesField, value) != true)) {
                    this.QueriesField = value;
                    this.RaisePropertyChanged("Queries");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Process", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class Process : Folder {
        
        private bool ActiveProcessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ActiveProcess {
            get {
                return this.ActiveProcessField;
            }
            set {
                if ((this.ActiveProcessField.Equals(value) != true)) {
                    this.ActiveProcessField = value;
                    this.RaisePropertyChanged("ActiveProcess");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultInfo", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ResultInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ResultCodeField;
        
        private string ResultDetailField;
        
        private string ResultMessageField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultCode {
            get {
                return this.ResultCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultCodeField, value) != true)) {
                    this.ResultCodeField = value;
                    this.RaisePropertyChanged("ResultCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultDetail {
            get {
                return this.ResultDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultDetailField, value) != true)) {
                    this.ResultDetailField = value;
                    this.RaisePropertyChanged("ResultDetail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultMessage {
            get {
                return this.ResultMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultMessageField, value) != true)) {
                    this.ResultMessageField = value;
                    this.RaisePropertyChanged("ResultMessage");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Permissions", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ObjectPermissions))]
    public class Permissions : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool DocumentCheckoutField;
        
        private bool DocumentDeleteField;
        
        private bool DocumentManageField;
        
        private bool DocumentModifyField;
        
        private bool DocumentViewField;
        
        private bool FieldModifyField;
        
        private bool FieldSetField;
        
        private bool FieldViewField;
        
        private bool FolderAddField;
        
        private bool FolderManageField;
        
        private bool FolderViewField;
        
        private bool InboxAddField;
        
        private bool InboxManageField;
        
        private bool InboxViewField;
        
        private bool QueryManageField;
        
        private bool QueryViewField;
        
        private bool TypeManageField;
        
        private bool TypeViewField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentCheckout {
            get {
                return this.DocumentCheckoutField;
            }
            set {
                if ((this.DocumentCheckoutField.Equals(value) != true)) {
                    this.DocumentCheckoutField = value;
                    this.RaisePropertyChanged("DocumentCheckout");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentDelete {
            get {
                return this.DocumentDeleteField;
            }
            set {
                if ((this.DocumentDeleteField.Equals(value) != true)) {
                    this.DocumentDeleteField = value;
                    this.RaisePropertyChanged("DocumentDelete");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentManage {
            get {
                return this.DocumentManageField;
            }
            set {
                if ((this.DocumentManageField.Equals(value) != true)) {
                    this.DocumentManageField = value;
                    this.RaisePropertyChanged("DocumentManage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentModify {
            get {
                return this.DocumentModifyField;
            }
            set {
                if ((this.DocumentModifyField.Equals(value) != true)) {
                    this.DocumentModifyField = value;
                    this.RaisePropertyChanged("DocumentModify");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentView {
            get {
                return this.DocumentViewField;
            }
            set {
                if ((this.DocumentViewField.Equals(value) != true)) {
                    this.DocumentViewField = value;
                    this.RaisePropertyChanged("DocumentView");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FieldModify {
            get {
                return this.FieldModifyField;
            }
            set {
                if ((this.FieldModifyField.Equals(value) != true)) {
                    this.FieldModifyField = value;
                    this.RaisePropertyChanged("FieldModify");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FieldSet {
            get {
                return this.FieldSetField;
            }
            set {
                if ((this.FieldSetField.Equals(value) != true)) {
                    this.FieldSetField = value;
                    this.RaisePropertyChanged("FieldSet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FieldView {
            get {
                return this.FieldViewField;
            }
            set {
                if ((this.FieldViewField.Equals(value) != true)) {
                    this.FieldViewField = value;
                    this.RaisePropertyChanged("FieldView");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FolderAdd {
            get {
                return this.FolderAddField;
            }
            set {
                if ((this.FolderAddField.Equals(value) != true)) {
                    this.FolderAddField = value;
                    this.RaisePropertyChanged("FolderAdd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FolderManage {
            get {
                return this.FolderManageField;
            }
            set {
                if ((this.FolderManageField.Equals(value) != true)) {
                    this.FolderManageField = value;
                    this.RaisePropertyChanged("FolderManage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FolderView {
            get {
                return this.FolderViewField;
            }
            set {
                if ((this.FolderViewField.Equals(value) != true)) {
                    this.FolderViewField = value;
                    this.RaisePropertyChanged("FolderView");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InboxAdd {
            get {
                return this.InboxAddField;
            }
            set {
                if ((this.InboxAddField.Equals(value) != true)) {
                    this.InboxAddField = value;
                    this.RaisePropertyChanged("InboxAdd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InboxManage {
            get {
                return this.InboxManageField;
            }
            set {
                if ((this.InboxManageField.Equals(value) != true)) {
                    this.InboxManageField = value;
                    this.RaisePropertyChanged("InboxManage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InboxView {
            get {
                return this.InboxViewField;
            }
            set {
                if ((this.InboxViewField.Equals(value) != true)) {
                    this.InboxViewField = value;
                    this.RaisePropertyChanged("InboxView");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool QueryManage {
            get {
                return this.QueryManageField;
            }
            set {
                if ((this.QueryManageField.Equals(value) != true)) {
                    this.QueryManageField = value;
                    this.RaisePropertyChanged("QueryManage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool QueryView {
            get {
                return this.QueryViewField;
            }
            set {
                if ((this.QueryViewField.Equals(value) != true)) {
                    this.QueryViewField = value;
                    this.RaisePropertyChanged("QueryView");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TypeManage {
            get {
                return this.TypeManageField;
            }
            set {
                if ((this.TypeManageField.Equals(value) != true)) {
                    this.TypeManageField = value;
                    this.RaisePropertyChanged("TypeManage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TypeView {
            get {
                return this.TypeViewField;
            }
            set {
                if ((this.TypeViewField.Equals(value) != true)) {
                    this.TypeViewField = value;
                    this.RaisePropertyChanged("TypeView");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Query", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class Query : ObjectBase {
        
        private bool ActiveProcessRuleField;
        
        private System.Guid DatabaseIdField;
        
        private string LocationField;
        
        private System.Guid ParentFolderIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<QueryType> QueryTypesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ActiveProcessRule {
            get {
                return this.ActiveProcessRuleField;
            }
            set {
                if ((this.ActiveProcessRuleField.Equals(value) != true)) {
                    this.ActiveProcessRuleField = value;
                    this.RaisePropertyChanged("ActiveProcessRule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatabaseId {
            get {
                return this.DatabaseIdField;
            }
            set {
                if ((this.DatabaseIdField.Equals(value) != true)) {
                    this.DatabaseIdField = value;
                    this.RaisePropertyChanged("DatabaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentFolderId {
            get {
                return this.ParentFolderIdField;
            }
            set {
                if ((this.ParentFolderIdField.Equals(value) != true)) {
                    this.ParentFolderIdField = value;
                    this.RaisePropertyChanged("ParentFolderId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<QueryType> QueryTypes {
            get {
                return this.QueryTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryTypesField, value) != true)) {
                    this.QueryTypesField = value;
                    this.RaisePropertyChanged("QueryTypes");
                }
            }
        }
    }
}

namespace UserClient.AdminWCFService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Permissions", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserClient.AdminWCFService.ObjectPermissions))]
    public class Permissions : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentCheckOutField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentDataModifyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentDeleteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentHistoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentManageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentModifyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentViewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FieldModifyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FieldSetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FieldViewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FolderAddField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FolderManageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FolderViewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InboxAddField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InboxManageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InboxViewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool QueryManageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool QueryViewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TypeManageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TypeViewField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentCheckOut {
            get {
                return this.DocumentCheckOutField;
            }
            set {
                if ((this.DocumentCheckOutField.Equals(value) != true)) {
                    this.DocumentCheckOutField = value;
                    this.RaisePropertyChanged("DocumentCheckOut");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentDataModify {
            get {
                return this.DocumentDataModifyField;
            }
            set {
                if ((this.DocumentDataModifyField.Equals(value) != true)) {
                    this.DocumentDataModifyField = value;
                    this.RaisePropertyChanged("DocumentDataModify");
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
        public bool DocumentHistory {
            get {
                return this.DocumentHistoryField;
            }
            set {
                if ((this.DocumentHistoryField.Equals(value) != true)) {
                    this.DocumentHistoryField = value;
                    this.RaisePropertyChanged("DocumentHistory");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldGroupData", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class FieldGroupData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[][] FieldDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[][] FieldData {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseInfoGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class LicenseInfoGetRequest : RequestBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseInfoGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class LicenseInfoGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicenseInfo InfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicenseInfo Info {
            get {
                return this.InfoField;
            }
            set {
                if ((object.ReferenceEquals(this.InfoField, value) != true)) {
                    this.InfoField = value;
                    this.RaisePropertyChanged("Info");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseInfo", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class LicenseInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ActivationKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DemoExpireDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisableAuditField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisableBatchImportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasDatabaseLookupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasECopyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasFormItField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasKofaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasOCRField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasPlanetPressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasScheduledWorkflowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasSharePointField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasUserWorkflowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasWorkflowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasmFormsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumConcurrentSeatsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumDocumentTypeLimitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumSharePointServersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SaaSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SerialNumberField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActivationKey {
            get {
                return this.ActivationKeyField;
            }
            set {
                if ((this.ActivationKeyField.Equals(value) != true)) {
                    this.ActivationKeyField = value;
                    this.RaisePropertyChanged("ActivationKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DemoExpireDate {
            get {
                return this.DemoExpireDateField;
            }
            set {
                if ((object.ReferenceEquals(this.DemoExpireDateField, value) != true)) {
                    this.DemoExpireDateField = value;
                    this.RaisePropertyChanged("DemoExpireDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DisableAudit {
            get {
                return this.DisableAuditField;
            }
            set {
                if ((this.DisableAuditField.Equals(value) != true)) {
                    this.DisableAuditField = value;
                    this.RaisePropertyChanged("DisableAudit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DisableBatchImport {
            get {
                return this.DisableBatchImportField;
            }
            set {
                if ((this.DisableBatchImportField.Equals(value) != true)) {
                    this.DisableBatchImportField = value;
                    this.RaisePropertyChanged("DisableBatchImport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasDatabaseLookup {
            get {
                return this.HasDatabaseLookupField;
            }
            set {
                if ((this.HasDatabaseLookupField.Equals(value) != true)) {
                    this.HasDatabaseLookupField = value;
                    this.RaisePropertyChanged("HasDatabaseLookup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasECopy {
            get {
                return this.HasECopyField;
            }
            set {
                if ((this.HasECopyField.Equals(value) != true)) {
                    this.HasECopyField = value;
                    this.RaisePropertyChanged("HasECopy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasFormIt {
            get {
                return this.HasFormItField;
            }
            set {
                if ((this.HasFormItField.Equals(value) != true)) {
                    this.HasFormItField = value;
                    this.RaisePropertyChanged("HasFormIt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasKofax {
            get {
                return this.HasKofaxField;
            }
            set {
                if ((this.HasKofaxField.Equals(value) != true)) {
                    this.HasKofaxField = value;
                    this.RaisePropertyChanged("HasKofax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasOCR {
            get {
                return this.HasOCRField;
            }
            set {
                if ((this.HasOCRField.Equals(value) != true)) {
                    this.HasOCRField = value;
                    this.RaisePropertyChanged("HasOCR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasPlanetPress {
            get {
                return this.HasPlanetPressField;
            }
            set {
                if ((this.HasPlanetPressField.Equals(value) != true)) {
                    this.HasPlanetPressField = value;
                    this.RaisePropertyChanged("HasPlanetPress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasScheduledWorkflow {
            get {
                return this.HasScheduledWorkflowField;
            }
            set {
                if ((this.HasScheduledWorkflowField.Equals(value) != true)) {
                    this.HasScheduledWorkflowField = value;
                    this.RaisePropertyChanged("HasScheduledWorkflow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasSharePoint {
            get {
                return this.HasSharePointField;
            }
            set {
                if ((this.HasSharePointField.Equals(value) != true)) {
                    this.HasSharePointField = value;
                    this.RaisePropertyChanged("HasSharePoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasUserWorkflow {
            get {
                return this.HasUserWorkflowField;
            }
            set {
                if ((this.HasUserWorkflowField.Equals(value) != true)) {
                    this.HasUserWorkflowField = value;
                    this.RaisePropertyChanged("HasUserWorkflow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasWorkflow {
            get {
                return this.HasWorkflowField;
            }
            set {
                if ((this.HasWorkflowField.Equals(value) != true)) {
                    this.HasWorkflowField = value;
                    this.RaisePropertyChanged("HasWorkflow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasmForms {
            get {
                return this.HasmFormsField;
            }
            set {
                if ((this.HasmFormsField.Equals(value) != true)) {
                    this.HasmFormsField = value;
                    this.RaisePropertyChanged("HasmForms");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumConcurrentSeats {
            get {
                return this.NumConcurrentSeatsField;
            }
            set {
                if ((this.NumConcurrentSeatsField.Equals(value) != true)) {
                    this.NumConcurrentSeatsField = value;
                    this.RaisePropertyChanged("NumConcurrentSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumDocumentTypeLimit {
            get {
                return this.NumDocumentTypeLimitField;
            }
            set {
                if ((this.NumDocumentTypeLimitField.Equals(value) != true)) {
                    this.NumDocumentTypeLimitField = value;
                    this.RaisePropertyChanged("NumDocumentTypeLimit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumSharePointServers {
            get {
                return this.NumSharePointServersField;
            }
            set {
                if ((this.NumSharePointServersField.Equals(value) != true)) {
                    this.NumSharePointServersField = value;
                    this.RaisePropertyChanged("NumSharePointServers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SaaS {
            get {
                return this.SaaSField;
            }
            set {
                if ((this.SaaSField.Equals(value) != true)) {
                    this.SaaSField = value;
                    this.RaisePropertyChanged("SaaS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((this.SerialNumberField.Equals(value) != true)) {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReservedLicensesSetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class ReservedLicensesSetRequest : RequestBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ReservedLicenseGroup[] ReservedLicenseGroupsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReservedLicenseGroup[] ReservedLicenseGroups {
            get {
                return this.ReservedLicenseGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReservedLicenseGroupsField, value) != true)) {
                    this.ReservedLicenseGroupsField = value;
                    this.RaisePropertyChanged("ReservedLicenseGroups");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReservedLicenseGroup", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class ReservedLicenseGroup : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid GroupIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ReservedCountField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid GroupID {
            get {
                return this.GroupIDField;
            }
            set {
                if ((this.GroupIDField.Equals(value) != true)) {
                    this.GroupIDField = value;
                    this.RaisePropertyChanged("GroupID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ReservedCount {
            get {
                return this.ReservedCountField;
            }
            set {
                if ((this.ReservedCountField.Equals(value) != true)) {
                    this.ReservedCountField = value;
                    this.RaisePropertyChanged("ReservedCount");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReservedLicensesSetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class ReservedLicensesSetResponse : RespondBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReservedLicensesGetRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class ReservedLicensesGetRequest : RequestBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReservedLicensesGetResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class ReservedLicensesGetResponse : RespondBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ReservedLicenseGroup[] ReservedLicenseGroupsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SeatCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReservedLicenseGroup[] ReservedLicenseGroups {
            get {
                return this.ReservedLicenseGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReservedLicenseGroupsField, value) != true)) {
                    this.ReservedLicenseGroupsField = value;
                    this.RaisePropertyChanged("ReservedLicenseGroups");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SeatCount {
            get {
                return this.SeatCountField;
            }
            set {
                if ((this.SeatCountField.Equals(value) != true)) {
                    this.SeatCountField = value;
                    this.RaisePropertyChanged("SeatCount");
                }
            }
        }
    }
}

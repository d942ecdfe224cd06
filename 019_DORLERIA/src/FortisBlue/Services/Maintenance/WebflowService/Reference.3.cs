namespace DORLERIA.FortisBlue.Services.Maintenance.WebflowService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryCondition", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QueryCondition : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConditionDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConditionNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FailedMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PassedMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QueryValidatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SendFailedMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SendPassedMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrowseQuery StepBrowseQueryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FortisQuery StepFortisQueryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepQueryTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TargetConditionQuery[] TargetConditionRuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TargetDatabaseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TargetDocTypeField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConditionDescription {
            get {
                return this.ConditionDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ConditionDescriptionField, value) != true)) {
                    this.ConditionDescriptionField = value;
                    this.RaisePropertyChanged("ConditionDescription");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConditionName {
            get {
                return this.ConditionNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ConditionNameField, value) != true)) {
                    this.ConditionNameField = value;
                    this.RaisePropertyChanged("ConditionName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailedMessage {
            get {
                return this.FailedMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.FailedMessageField, value) != true)) {
                    this.FailedMessageField = value;
                    this.RaisePropertyChanged("FailedMessage");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PassedMessage {
            get {
                return this.PassedMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.PassedMessageField, value) != true)) {
                    this.PassedMessageField = value;
                    this.RaisePropertyChanged("PassedMessage");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QueryValidated {
            get {
                return this.QueryValidatedField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryValidatedField, value) != true)) {
                    this.QueryValidatedField = value;
                    this.RaisePropertyChanged("QueryValidated");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SendFailedMessage {
            get {
                return this.SendFailedMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.SendFailedMessageField, value) != true)) {
                    this.SendFailedMessageField = value;
                    this.RaisePropertyChanged("SendFailedMessage");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SendPassedMessage {
            get {
                return this.SendPassedMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.SendPassedMessageField, value) != true)) {
                    this.SendPassedMessageField = value;
                    this.RaisePropertyChanged("SendPassedMessage");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrowseQuery StepBrowseQuery {
            get {
                return this.StepBrowseQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.StepBrowseQueryField, value) != true)) {
                    this.StepBrowseQueryField = value;
                    this.RaisePropertyChanged("StepBrowseQuery");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FortisQuery StepFortisQuery {
            get {
                return this.StepFortisQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.StepFortisQueryField, value) != true)) {
                    this.StepFortisQueryField = value;
                    this.RaisePropertyChanged("StepFortisQuery");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepQueryType {
            get {
                return this.StepQueryTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.StepQueryTypeField, value) != true)) {
                    this.StepQueryTypeField = value;
                    this.RaisePropertyChanged("StepQueryType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TargetConditionQuery[] TargetConditionRule {
            get {
                return this.TargetConditionRuleField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetConditionRuleField, value) != true)) {
                    this.TargetConditionRuleField = value;
                    this.RaisePropertyChanged("TargetConditionRule");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetDatabase {
            get {
                return this.TargetDatabaseField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetDatabaseField, value) != true)) {
                    this.TargetDatabaseField = value;
                    this.RaisePropertyChanged("TargetDatabase");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetDocType {
            get {
                return this.TargetDocTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TargetDocTypeField, value) != true)) {
                    this.TargetDocTypeField = value;
                    this.RaisePropertyChanged("TargetDocType");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BrowseQuery", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class BrowseQuery : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FolderInfo[] StartFoldersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrowseQueryFieldRule[] StepBrowseQueryFieldRulesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubFoldersField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseIDField, value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocTypeID {
            get {
                return this.DocTypeIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeIDField, value) != true)) {
                    this.DocTypeIDField = value;
                    this.RaisePropertyChanged("DocTypeID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FolderInfo[] StartFolders {
            get {
                return this.StartFoldersField;
            }
            set {
                if ((object.ReferenceEquals(this.StartFoldersField, value) != true)) {
                    this.StartFoldersField = value;
                    this.RaisePropertyChanged("StartFolders");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrowseQueryFieldRule[] StepBrowseQueryFieldRules {
            get {
                return this.StepBrowseQueryFieldRulesField;
            }
            set {
                if ((object.ReferenceEquals(this.StepBrowseQueryFieldRulesField, value) != true)) {
                    this.StepBrowseQueryFieldRulesField = value;
                    this.RaisePropertyChanged("StepBrowseQueryFieldRules");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubFolders {
            get {
                return this.SubFoldersField;
            }
            set {
                if ((object.ReferenceEquals(this.SubFoldersField, value) != true)) {
                    this.SubFoldersField = value;
                    this.RaisePropertyChanged("SubFolders");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FolderInfo", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FolderInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderIDField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseIDField, value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderID {
            get {
                return this.FolderIDField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderIDField, value) != true)) {
                    this.FolderIDField = value;
                    this.RaisePropertyChanged("FolderID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BrowseQueryFieldRule", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class BrowseQueryFieldRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QContinueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QFieldIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QOperatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QValueField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QContinue {
            get {
                return this.QContinueField;
            }
            set {
                if ((object.ReferenceEquals(this.QContinueField, value) != true)) {
                    this.QContinueField = value;
                    this.RaisePropertyChanged("QContinue");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QField {
            get {
                return this.QFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.QFieldField, value) != true)) {
                    this.QFieldField = value;
                    this.RaisePropertyChanged("QField");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QFieldID {
            get {
                return this.QFieldIDField;
            }
            set {
                if ((object.ReferenceEquals(this.QFieldIDField, value) != true)) {
                    this.QFieldIDField = value;
                    this.RaisePropertyChanged("QFieldID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QOperator {
            get {
                return this.QOperatorField;
            }
            set {
                if ((object.ReferenceEquals(this.QOperatorField, value) != true)) {
                    this.QOperatorField = value;
                    this.RaisePropertyChanged("QOperator");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QValue {
            get {
                return this.QValueField;
            }
            set {
                if ((object.ReferenceEquals(this.QValueField, value) != true)) {
                    this.QValueField = value;
                    this.RaisePropertyChanged("QValue");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FortisQuery", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FortisQuery : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QueryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[][] QueryPromptsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QuerySetField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseIDField, value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Query {
            get {
                return this.QueryField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryField, value) != true)) {
                    this.QueryField = value;
                    this.RaisePropertyChanged("Query");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[][] QueryPrompts {
            get {
                return this.QueryPromptsField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryPromptsField, value) != true)) {
                    this.QueryPromptsField = value;
                    this.RaisePropertyChanged("QueryPrompts");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuerySet {
            get {
                return this.QuerySetField;
            }
            set {
                if ((object.ReferenceEquals(this.QuerySetField, value) != true)) {
                    this.QuerySetField = value;
                    this.RaisePropertyChanged("QuerySet");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TargetConditionQuery", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class TargetConditionQuery : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QContinueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QOperatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QValueField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QContinue {
            get {
                return this.QContinueField;
            }
            set {
                if ((object.ReferenceEquals(this.QContinueField, value) != true)) {
                    this.QContinueField = value;
                    this.RaisePropertyChanged("QContinue");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QField {
            get {
                return this.QFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.QFieldField, value) != true)) {
                    this.QFieldField = value;
                    this.RaisePropertyChanged("QField");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QOperator {
            get {
                return this.QOperatorField;
            }
            set {
                if ((object.ReferenceEquals(this.QOperatorField, value) != true)) {
                    this.QOperatorField = value;
                    this.RaisePropertyChanged("QOperator");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QValue {
            get {
                return this.QValueField;
            }
            set {
                if ((object.ReferenceEquals(this.QValueField, value) != true)) {
                    this.QValueField = value;
                    this.RaisePropertyChanged("QValue");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler1 = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler2;
                do {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEventHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEventHandler2, value)));
                    PropertyChangedEventHandler1 = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedEventHandler3, PropertyChangedEventHandler2);
                }
                    while ((PropertyChangedEventHandler1 != PropertyChangedEventHandler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

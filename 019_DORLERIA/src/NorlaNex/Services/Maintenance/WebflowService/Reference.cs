namespace DORLERIA.NorlaNex.Services.Maintenance.WebflowService {
    #pragma warning disable 1591
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScriptTypeRule", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public class ScriptTypeRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptRuleDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptRuleKillAfterWaitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptRuleNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptRuleScriptFileNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptRuleScriptParametersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptRuleScriptTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptRuleWaitForExitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScriptRuleWaitForExitTimeoutField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptRuleDescription {
            get {
                return this.ScriptRuleDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptRuleDescriptionField, value) != true)) {
                    this.ScriptRuleDescriptionField = value;
                    this.RaisePropertyChanged("ScriptRuleDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptRuleKillAfterWait {
            get {
                return this.ScriptRuleKillAfterWaitField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptRuleKillAfterWaitField, value) != true)) {
                    this.ScriptRuleKillAfterWaitField = value;
                    this.RaisePropertyChanged("ScriptRuleKillAfterWait");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptRuleName {
            get {
                return this.ScriptRuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptRuleNameField, value) != true)) {
                    this.ScriptRuleNameField = value;
                    this.RaisePropertyChanged("ScriptRuleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptRuleScriptFileName {
            get {
                return this.ScriptRuleScriptFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptRuleScriptFileNameField, value) != true)) {
                    this.ScriptRuleScriptFileNameField = value;
                    this.RaisePropertyChanged("ScriptRuleScriptFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptRuleScriptParameters {
            get {
                return this.ScriptRuleScriptParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptRuleScriptParametersField, value) != true)) {
                    this.ScriptRuleScriptParametersField = value;
                    this.RaisePropertyChanged("ScriptRuleScriptParameters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptRuleScriptType {
            get {
                return this.ScriptRuleScriptTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptRuleScriptTypeField, value) != true)) {
                    this.ScriptRuleScriptTypeField = value;
                    this.RaisePropertyChanged("ScriptRuleScriptType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptRuleWaitForExit {
            get {
                return this.ScriptRuleWaitForExitField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptRuleWaitForExitField, value) != true)) {
                    this.ScriptRuleWaitForExitField = value;
                    this.RaisePropertyChanged("ScriptRuleWaitForExit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptRuleWaitForExitTimeout {
            get {
                return this.ScriptRuleWaitForExitTimeoutField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptRuleWaitForExitTimeoutField, value) != true)) {
                    this.ScriptRuleWaitForExitTimeoutField = value;
                    this.RaisePropertyChanged("ScriptRuleWaitForExitTimeout");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SecurityPolicyChangeTypeRule", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public class SecurityPolicyChangeTypeRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecurityPolicyChangeRuleDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecurityPolicyChangeRuleNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecurityPolicyChangeRuleSecurityPolicyIDField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityPolicyChangeRuleDescription {
            get {
                return this.SecurityPolicyChangeRuleDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityPolicyChangeRuleDescriptionField, value) != true)) {
                    this.SecurityPolicyChangeRuleDescriptionField = value;
                    this.RaisePropertyChanged("SecurityPolicyChangeRuleDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityPolicyChangeRuleName {
            get {
                return this.SecurityPolicyChangeRuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityPolicyChangeRuleNameField, value) != true)) {
                    this.SecurityPolicyChangeRuleNameField = value;
                    this.RaisePropertyChanged("SecurityPolicyChangeRuleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecurityPolicyChangeRuleSecurityPolicyID {
            get {
                return this.SecurityPolicyChangeRuleSecurityPolicyIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityPolicyChangeRuleSecurityPolicyIDField, value) != true)) {
                    this.SecurityPolicyChangeRuleSecurityPolicyIDField = value;
                    this.RaisePropertyChanged("SecurityPolicyChangeRuleSecurityPolicyID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StepExecuteTypeRule", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public class StepExecuteTypeRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepExecuteRuleDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepExecuteRuleNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepExecuteRuleNoDocHandlerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepExecuteRuleProcessTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepExecuteRuleQueryFieldRulesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepExecuteRuleQueryPromptValuesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepExecuteRuleQueryTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepExecuteRuleStepNameField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepExecuteRuleDescription {
            get {
                return this.StepExecuteRuleDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteRuleDescriptionField, value) != true)) {
                    this.StepExecuteRuleDescriptionField = value;
                    this.RaisePropertyChanged("StepExecuteRuleDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepExecuteRuleName {
            get {
                return this.StepExecuteRuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteRuleNameField, value) != true)) {
                    this.StepExecuteRuleNameField = value;
                    this.RaisePropertyChanged("StepExecuteRuleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepExecuteRuleNoDocHandler {
            get {
                return this.StepExecuteRuleNoDocHandlerField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteRuleNoDocHandlerField, value) != true)) {
                    this.StepExecuteRuleNoDocHandlerField = value;
                    this.RaisePropertyChanged("StepExecuteRuleNoDocHandler");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepExecuteRuleProcessType {
            get {
                return this.StepExecuteRuleProcessTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteRuleProcessTypeField, value) != true)) {
                    this.StepExecuteRuleProcessTypeField = value;
                    this.RaisePropertyChanged("StepExecuteRuleProcessType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepExecuteRuleQueryFieldRules {
            get {
                return this.StepExecuteRuleQueryFieldRulesField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteRuleQueryFieldRulesField, value) != true)) {
                    this.StepExecuteRuleQueryFieldRulesField = value;
                    this.RaisePropertyChanged("StepExecuteRuleQueryFieldRules");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepExecuteRuleQueryPromptValues {
            get {
                return this.StepExecuteRuleQueryPromptValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteRuleQueryPromptValuesField, value) != true)) {
                    this.StepExecuteRuleQueryPromptValuesField = value;
                    this.RaisePropertyChanged("StepExecuteRuleQueryPromptValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepExecuteRuleQueryType {
            get {
                return this.StepExecuteRuleQueryTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteRuleQueryTypeField, value) != true)) {
                    this.StepExecuteRuleQueryTypeField = value;
                    this.RaisePropertyChanged("StepExecuteRuleQueryType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepExecuteRuleStepName {
            get {
                return this.StepExecuteRuleStepNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteRuleStepNameField, value) != true)) {
                    this.StepExecuteRuleStepNameField = value;
                    this.RaisePropertyChanged("StepExecuteRuleStepName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserWebShortcut", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public class UserWebShortcut : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserRole RoleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShowSouthPanelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SouthPanelHeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TriggerEventHooksField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebShortcutDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebShortcutFaviconField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebShortcutNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebShortcutTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebShortcutURLField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserRole Role {
            get {
                return this.RoleField;
            }
            set {
                if ((object.ReferenceEquals(this.RoleField, value) != true)) {
                    this.RoleField = value;
                    this.RaisePropertyChanged("Role");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShowSouthPanel {
            get {
                return this.ShowSouthPanelField;
            }
            set {
                if ((object.ReferenceEquals(this.ShowSouthPanelField, value) != true)) {
                    this.ShowSouthPanelField = value;
                    this.RaisePropertyChanged("ShowSouthPanel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SouthPanelHeight {
            get {
                return this.SouthPanelHeightField;
            }
            set {
                if ((object.ReferenceEquals(this.SouthPanelHeightField, value) != true)) {
                    this.SouthPanelHeightField = value;
                    this.RaisePropertyChanged("SouthPanelHeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TriggerEventHooks {
            get {
                return this.TriggerEventHooksField;
            }
            set {
                if ((object.ReferenceEquals(this.TriggerEventHooksField, value) != true)) {
                    this.TriggerEventHooksField = value;
                    this.RaisePropertyChanged("TriggerEventHooks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebShortcutDescription {
            get {
                return this.WebShortcutDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.WebShortcutDescriptionField, value) != true)) {
                    this.WebShortcutDescriptionField = value;
                    this.RaisePropertyChanged("WebShortcutDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebShortcutFavicon {
            get {
                return this.WebShortcutFaviconField;
            }
            set {
                if ((object.ReferenceEquals(this.WebShortcutFaviconField, value) != true)) {
                    this.WebShortcutFaviconField = value;
                    this.RaisePropertyChanged("WebShortcutFavicon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebShortcutName {
            get {
                return this.WebShortcutNameField;
            }
            set {
                if ((object.ReferenceEquals(this.WebShortcutNameField, value) != true)) {
                    this.WebShortcutNameField = value;
                    this.RaisePropertyChanged("WebShortcutName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebShortcutType {
            get {
                return this.WebShortcutTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WebShortcutTypeField, value) != true)) {
                    this.WebShortcutTypeField = value;
                    this.RaisePropertyChanged("WebShortcutType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebShortcutURL {
            get {
                return this.WebShortcutURLField;
            }
            set {
                if ((object.ReferenceEquals(this.WebShortcutURLField, value) != true)) {
                    this.WebShortcutURLField = value;
                    this.RaisePropertyChanged("WebShortcutURL");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowSnapshotExecuteProcessStepsJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public class WebflowSnapshotExecuteProcessStepsJSONResponse : CBaseResponse1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WebflowSnapshotDocuments[] AllDocumentsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WebflowSnapshotDocuments[] AllDocuments {
            get {
                return this.AllDocumentsField;
            }
            set {
                if ((object.ReferenceEquals(this.AllDocumentsField, value) != true)) {
                    this.AllDocumentsField = value;
                    this.RaisePropertyChanged("AllDocuments");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowSnapshotDocuments", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public class WebflowSnapshotDocuments : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocumentResults[] DocumentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StepNameField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentResults[] Documents {
            get {
                return this.DocumentsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentsField, value) != true)) {
                    this.DocumentsField = value;
                    this.RaisePropertyChanged("Documents");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepName {
            get {
                return this.StepNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StepNameField, value) != true)) {
                    this.StepNameField = value;
                    this.RaisePropertyChanged("StepName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler0;
                do {
                    PropertyChangedHandler0 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler1 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedHandler0, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler1, PropertyChangedHandler0);
                }
                while ((PropertyChangedHandler != PropertyChangedHandler0));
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

#pragma warning restore 1591

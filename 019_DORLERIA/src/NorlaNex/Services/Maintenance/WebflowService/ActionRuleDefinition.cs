namespace DORLERIA.NorlaNex.Services.Maintenance.WebflowService {
    using System.Runtime.Serialization;
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActionRuleDefinition", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.SerializableAttribute()]
    public class ActionRuleDefinition : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CaptureTemplateTypeRule CaptureTemplateDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DataExportTypeRule DataExportDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DatabaseLookupTypeRule DatabaseLookupDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocumentDeleteTypeRule DeleteDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EmailTypeRule EmailDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldTypeRule FieldDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FolderTypeRule FolderDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ProgramTypeRule ProgramDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RuleTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SQLTypeRule SQLDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScheduledOnErrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ScriptTypeRule ScriptDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SecurityPolicyChangeTypeRule SecurityPolicyDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private StepExecuteTypeRule StepExecuteDefinitionField;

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
        public CaptureTemplateTypeRule CaptureTemplateDefinition {
            get {
                return this.CaptureTemplateDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.CaptureTemplateDefinitionField, value) != true)) {
                    this.CaptureTemplateDefinitionField = value;
                    this.RaisePropertyChanged("CaptureTemplateDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataExportTypeRule DataExportDefinition {
            get {
                return this.DataExportDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.DataExportDefinitionField, value) != true)) {
                    this.DataExportDefinitionField = value;
                    this.RaisePropertyChanged("DataExportDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DatabaseLookupTypeRule DatabaseLookupDefinition {
            get {
                return this.DatabaseLookupDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseLookupDefinitionField, value) != true)) {
                    this.DatabaseLookupDefinitionField = value;
                    this.RaisePropertyChanged("DatabaseLookupDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentDeleteTypeRule DeleteDefinition {
            get {
                return this.DeleteDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.DeleteDefinitionField, value) != true)) {
                    this.DeleteDefinitionField = value;
                    this.RaisePropertyChanged("DeleteDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EmailTypeRule EmailDefinition {
            get {
                return this.EmailDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailDefinitionField, value) != true)) {
                    this.EmailDefinitionField = value;
                    this.RaisePropertyChanged("EmailDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldTypeRule FieldDefinition {
            get {
                return this.FieldDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldDefinitionField, value) != true)) {
                    this.FieldDefinitionField = value;
                    this.RaisePropertyChanged("FieldDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FolderTypeRule FolderDefinition {
            get {
                return this.FolderDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderDefinitionField, value) != true)) {
                    this.FolderDefinitionField = value;
                    this.RaisePropertyChanged("FolderDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Order {
            get {
                return this.OrderField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderField, value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProgramTypeRule ProgramDefinition {
            get {
                return this.ProgramDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.ProgramDefinitionField, value) != true)) {
                    this.ProgramDefinitionField = value;
                    this.RaisePropertyChanged("ProgramDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RuleType {
            get {
                return this.RuleTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.RuleTypeField, value) != true)) {
                    this.RuleTypeField = value;
                    this.RaisePropertyChanged("RuleType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SQLTypeRule SQLDefinition {
            get {
                return this.SQLDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.SQLDefinitionField, value) != true)) {
                    this.SQLDefinitionField = value;
                    this.RaisePropertyChanged("SQLDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScheduledOnError {
            get {
                return this.ScheduledOnErrorField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduledOnErrorField, value) != true)) {
                    this.ScheduledOnErrorField = value;
                    this.RaisePropertyChanged("ScheduledOnError");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScriptTypeRule ScriptDefinition {
            get {
                return this.ScriptDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.ScriptDefinitionField, value) != true)) {
                    this.ScriptDefinitionField = value;
                    this.RaisePropertyChanged("ScriptDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SecurityPolicyChangeTypeRule SecurityPolicyDefinition {
            get {
                return this.SecurityPolicyDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityPolicyDefinitionField, value) != true)) {
                    this.SecurityPolicyDefinitionField = value;
                    this.RaisePropertyChanged("SecurityPolicyDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StepExecuteTypeRule StepExecuteDefinition {
            get {
                return this.StepExecuteDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.StepExecuteDefinitionField, value) != true)) {
                    this.StepExecuteDefinitionField = value;
                    this.RaisePropertyChanged("StepExecuteDefinition");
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
}

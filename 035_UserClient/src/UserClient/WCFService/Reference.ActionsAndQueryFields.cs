namespace UserClient.WCFService {
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System;
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ProcessAction", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class ProcessAction : object, IExtensibleDataObject, INotifyPropertyChanged {
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalField()]
        private ProcessActions ActionTypeField;
        
        [OptionalField()]
        private DatabaseLookupAction DatabaseLookupDataField;
        
        [OptionalField()]
        private DeleteAction DeleteDataField;
        
        [OptionalField()]
        private EmailAction EmailDataField;
        
        [OptionalField()]
        private AddFieldGroupAction FGActionDataField;
        
        [OptionalField()]
        private MoveAction MoveDataField;
        
        [OptionalField()]
        private PolicyAction PolicyDataField;
        
        [OptionalField()]
        private RunQueryAction RunDataField;
        
        [OptionalField()]
        private SetDataAction SetDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public ProcessActions ActionType {
            get {
                return this.ActionTypeField;
            }
            set {
                if ((this.ActionTypeField.Equals(value) != true)) {
                    this.ActionTypeField = value;
                    this.RaisePropertyChanged("ActionType");
                }
            }
        }
        
        [DataMemberAttribute()]
        public DatabaseLookupAction DatabaseLookupData {
            get {
                return this.DatabaseLookupDataField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseLookupDataField, value) != true)) {
                    this.DatabaseLookupDataField = value;
                    this.RaisePropertyChanged("DatabaseLookupData");
                }
            }
        }
        
        [DataMemberAttribute()]
        public DeleteAction DeleteData {
            get {
                return this.DeleteDataField;
            }
            set {
                if ((object.ReferenceEquals(this.DeleteDataField, value) != true)) {
                    this.DeleteDataField = value;
                    this.RaisePropertyChanged("DeleteData");
                }
            }
        }
        
        [DataMemberAttribute()]
        public EmailAction EmailData {
            get {
                return this.EmailDataField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailDataField, value) != true)) {
                    this.EmailDataField = value;
                    this.RaisePropertyChanged("EmailData");
                }
            }
        }
        
        [DataMemberAttribute()]
        public AddFieldGroupAction FGActionData {
            get {
                return this.FGActionDataField;
            }
            set {
                if ((object.ReferenceEquals(this.FGActionDataField, value) != true)) {
                    this.FGActionDataField = value;
                    this.RaisePropertyChanged("FGActionData");
                }
            }
        }
        
        [DataMemberAttribute()]
        public MoveAction MoveData {
            get {
                return this.MoveDataField;
            }
            set {
                if ((object.ReferenceEquals(this.MoveDataField, value) != true)) {
                    this.MoveDataField = value;
                    this.RaisePropertyChanged("MoveData");
                }
            }
        }
        
        [DataMemberAttribute()]
        public PolicyAction PolicyData {
            get {
                return this.PolicyDataField;
            }
            set {
                if ((object.ReferenceEquals(this.PolicyDataField, value) != true)) {
                    this.PolicyDataField = value;
                    this.RaisePropertyChanged("PolicyData");
                }
            }
        }
        
        [DataMemberAttribute()]
        public RunQueryAction RunData {
            get {
                return this.RunDataField;
            }
            set {
                if ((object.ReferenceEquals(this.RunDataField, value) != true)) {
                    this.RunDataField = value;
                    this.RaisePropertyChanged("RunData");
                }
            }
        }
        
        [DataMemberAttribute()]
        public SetDataAction SetData {
            get {
                return this.SetDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SetDataField, value) != true)) {
                    this.SetDataField = value;
                    this.RaisePropertyChanged("SetData");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="CriteriaField", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class CriteriaField : QueryField {
        [OptionalField()]
        private ContinuationOperators ContinuationOperatorField;
        
        [OptionalField()]
        private string CriteriaFieldMember;
        
        [OptionalField()]
        private bool HasPromptField;
        
        [OptionalField()]
        private string LeftBracketField;
        
        [OptionalField()]
        private string PromptField;
        
        [OptionalField()]
        private string RightBracketField;
        
        [OptionalField()]
        private SearchOperators SearchOperatorField;
        
        [DataMemberAttribute()]
        public ContinuationOperators ContinuationOperator {
            get {
                return this.ContinuationOperatorField;
            }
            set {
                if ((this.ContinuationOperatorField.Equals(value) != true)) {
                    this.ContinuationOperatorField = value;
                    this.RaisePropertyChanged("ContinuationOperator");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Criteria {
            get {
                return this.CriteriaFieldMember;
            }
            set {
                if ((object.ReferenceEquals(this.CriteriaFieldMember, value) != true)) {
                    this.CriteriaFieldMember = value;
                    this.RaisePropertyChanged("Criteria");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool HasPrompt {
            get {
                return this.HasPromptField;
            }
            set {
                if ((this.HasPromptField.Equals(value) != true)) {
                    this.HasPromptField = value;
                    this.RaisePropertyChanged("HasPrompt");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string LeftBracket {
            get {
                return this.LeftBracketField;
            }
            set {
                if ((object.ReferenceEquals(this.LeftBracketField, value) != true)) {
                    this.LeftBracketField = value;
                    this.RaisePropertyChanged("LeftBracket");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Prompt {
            get {
                return this.PromptField;
            }
            set {
                if ((object.ReferenceEquals(this.PromptField, value) != true)) {
                    this.PromptField = value;
                    this.RaisePropertyChanged("Prompt");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string RightBracket {
            get {
                return this.RightBracketField;
            }
            set {
                if ((object.ReferenceEquals(this.RightBracketField, value) != true)) {
                    this.RightBracketField = value;
                    this.RaisePropertyChanged("RightBracket");
                }
            }
        }
        
        [DataMemberAttribute()]
        public SearchOperators SearchOperator {
            get {
                return this.SearchOperatorField;
            }
            set {
                if ((this.SearchOperatorField.Equals(value) != true)) {
                    this.SearchOperatorField = value;
                    this.RaisePropertyChanged("SearchOperator");
                }
            }
        }
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="SelectField", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class SelectField : QueryField {
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="SortField", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class SortField : QueryField {
        [OptionalField()]
        private bool AscendingField;
        
        [DataMemberAttribute()]
        public bool Ascending {
            get {
                return this.AscendingField;
            }
            set {
                if ((this.AscendingField.Equals(value) != true)) {
                    this.AscendingField = value;
                    this.RaisePropertyChanged("Ascending");
                }
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="QueryField", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [KnownTypeAttribute(typeof(CriteriaField))]
    [KnownTypeAttribute(typeof(SelectField))]
    [KnownTypeAttribute(typeof(SortField))]
    public class QueryField : object, IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalField()]
        private System.Guid FieldIDField;
        
        [OptionalField()]
        private bool IsFieldGroupFieldField;
        
        [OptionalField()]
        private string SystemFieldColumnNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid FieldID {
            get {
                return this.FieldIDField;
            }
            set {
                if ((this.FieldIDField.Equals(value) != true)) {
                    this.FieldIDField = value;
                    this.RaisePropertyChanged("FieldID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool IsFieldGroupField {
            get {
                return this.IsFieldGroupFieldField;
            }
            set {
                if ((this.IsFieldGroupFieldField.Equals(value) != true)) {
                    this.IsFieldGroupFieldField = value;
                    this.RaisePropertyChanged("IsFieldGroupField");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string SystemFieldColumnName {
            get {
                return this.SystemFieldColumnNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemFieldColumnNameField, value) != true)) {
                    this.SystemFieldColumnNameField = value;
                    this.RaisePropertyChanged("SystemFieldColumnName");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="SystemFieldColumn", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class SystemFieldColumn : object, IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalField()]
        private string NameField;
        
        [OptionalField()]
        private int OrderField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DatabaseLookupAction", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DatabaseLookupAction : object, IExtensibleDataObject, INotifyPropertyChanged {
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalField()]
        private System.Guid[] FieldIDsField;
        
        [OptionalField()]
        private MultiRecordOption LookupOptionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid[] FieldIDs {
            get {
                return this.FieldIDsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldIDsField, value) != true)) {
                    this.FieldIDsField = value;
                    this.RaisePropertyChanged("FieldIDs");
                }
            }
        }
        
        [DataMemberAttribute()]
        public MultiRecordOption LookupOption {
            get {
                return this.LookupOptionField;
            }
            set {
                if ((this.LookupOptionField.Equals(value) != true)) {
                    this.LookupOptionField = value;
                    this.RaisePropertyChanged("LookupOption");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="DeleteAction", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class DeleteAction : object, IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalField()]
        private string DeleteDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string DeleteData {
            get {
                return this.DeleteDataField;
            }
            set {
                if ((object.ReferenceEquals(this.DeleteDataField, value) != true)) {
                    this.DeleteDataField = value;
                    this.RaisePropertyChanged("DeleteData");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="EmailAction", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class EmailAction : object, IExtensibleDataObject, INotifyPropertyChanged {
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalField()]
        private string AddressesField;
        
        [OptionalField()]
        private string FromAddressField;
        
        [OptionalField()]
        private string MessageField;
        
        [OptionalField()]
        private bool SendOnEachRunField;
        
        [OptionalField()]
        private string SubjectField;
        
        [OptionalField()]
        private bool WaitUntilEndField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Addresses {
            get {
                return this.AddressesField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressesField, value) != true)) {
                    this.AddressesField = value;
                    this.RaisePropertyChanged("Addresses");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string FromAddress {
            get {
                return this.FromAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.FromAddressField, value) != true)) {
                    this.FromAddressField = value;
                    this.RaisePropertyChanged("FromAddress");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool SendOnEachRun {
            get {
                return this.SendOnEachRunField;
            }
            set {
                if ((this.SendOnEachRunField.Equals(value) != true)) {
                    this.SendOnEachRunField = value;
                    this.RaisePropertyChanged("SendOnEachRun");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Subject {
            get {
                return this.SubjectField;
            }
            set {
                if ((object.ReferenceEquals(this.SubjectField, value) != true)) {
                    this.SubjectField = value;
                    this.RaisePropertyChanged("Subject");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool WaitUntilEnd {
            get {
                return this.WaitUntilEndField;
            }
            set {
                if ((this.WaitUntilEndField.Equals(value) != true)) {
                    this.WaitUntilEndField = value;
                    this.RaisePropertyChanged("WaitUntilEnd");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="AddFieldGroupAction", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class AddFieldGroupAction : object, IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalField()]
        private string[] FieldGroupDataField;
        
        [OptionalField()]
        private int FieldGroupIndexField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string[] FieldGroupData {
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
        
        [DataMemberAttribute()]
        public int FieldGroupIndex {
            get {
                return this.FieldGroupIndexField;
            }
            set {
                if ((this.FieldGroupIndexField.Equals(value) != true)) {
                    this.FieldGroupIndexField = value;
                    this.RaisePropertyChanged("FieldGroupIndex");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

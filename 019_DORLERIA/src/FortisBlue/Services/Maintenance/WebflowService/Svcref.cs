namespace DORLERIA.FortisBlue.Services.Maintenance.WebflowService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowWebGetDocumentJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class WebflowWebGetDocumentJSONRequest : CBaseDocumentRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] NestedPickListsCachedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] PickListsCachedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserStep StepField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebflowTabIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebflowTabTitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebflowWebServicesHostField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Database {
            get {
                return this.DatabaseField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseField, value) != true)) {
                    this.DatabaseField = value;
                    this.RaisePropertyChanged("Database");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocID {
            get {
                return this.DocIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DocIDField, value) != true)) {
                    this.DocIDField = value;
                    this.RaisePropertyChanged("DocID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocType {
            get {
                return this.DocTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeField, value) != true)) {
                    this.DocTypeField = value;
                    this.RaisePropertyChanged("DocType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] NestedPickListsCached {
            get {
                return this.NestedPickListsCachedField;
            }
            set {
                if ((object.ReferenceEquals(this.NestedPickListsCachedField, value) != true)) {
                    this.NestedPickListsCachedField = value;
                    this.RaisePropertyChanged("NestedPickListsCached");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] PickListsCached {
            get {
                return this.PickListsCachedField;
            }
            set {
                if ((object.ReferenceEquals(this.PickListsCachedField, value) != true)) {
                    this.PickListsCachedField = value;
                    this.RaisePropertyChanged("PickListsCached");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessDescription {
            get {
                return this.ProcessDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessDescriptionField, value) != true)) {
                    this.ProcessDescriptionField = value;
                    this.RaisePropertyChanged("ProcessDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessName {
            get {
                return this.ProcessNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessNameField, value) != true)) {
                    this.ProcessNameField = value;
                    this.RaisePropertyChanged("ProcessName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserStep Step {
            get {
                return this.StepField;
            }
            set {
                if ((object.ReferenceEquals(this.StepField, value) != true)) {
                    this.StepField = value;
                    this.RaisePropertyChanged("Step");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebflowTabId {
            get {
                return this.WebflowTabIdField;
            }
            set {
                if ((object.ReferenceEquals(this.WebflowTabIdField, value) != true)) {
                    this.WebflowTabIdField = value;
                    this.RaisePropertyChanged("WebflowTabId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebflowTabTitle {
            get {
                return this.WebflowTabTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WebflowTabTitleField, value) != true)) {
                    this.WebflowTabTitleField = value;
                    this.RaisePropertyChanged("WebflowTabTitle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebflowWebServicesHost {
            get {
                return this.WebflowWebServicesHostField;
            }
            set {
                if ((object.ReferenceEquals(this.WebflowWebServicesHostField, value) != true)) {
                    this.WebflowWebServicesHostField = value;
                    this.RaisePropertyChanged("WebflowWebServicesHost");
                }
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowWebGetDocumentJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class WebflowWebGetDocumentJSONResponse : CBaseResponse1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldGroup[] DocTypeFieldGroupsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Field[] DocTypeFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Document DocumentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DocumentTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldGroupData[] FieldGroupDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FormatMasks[] FormatMasksField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] OriginalFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PicklistDefinition[] PickListsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserInfo UserInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldGroup[] DocTypeFieldGroups {
            get {
                return this.DocTypeFieldGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeFieldGroupsField, value) != true)) {
                    this.DocTypeFieldGroupsField = value;
                    this.RaisePropertyChanged("DocTypeFieldGroups");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Field[] DocTypeFields {
            get {
                return this.DocTypeFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeFieldsField, value) != true)) {
                    this.DocTypeFieldsField = value;
                    this.RaisePropertyChanged("DocTypeFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocURL {
            get {
                return this.DocURLField;
            }
            set {
                if ((object.ReferenceEquals(this.DocURLField, value) != true)) {
                    this.DocURLField = value;
                    this.RaisePropertyChanged("DocURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Document Document {
            get {
                return this.DocumentField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentField, value) != true)) {
                    this.DocumentField = value;
                    this.RaisePropertyChanged("Document");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DocumentTypeID {
            get {
                return this.DocumentTypeIDField;
            }
            set {
                if ((this.DocumentTypeIDField.Equals(value) != true)) {
                    this.DocumentTypeIDField = value;
                    this.RaisePropertyChanged("DocumentTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldGroupData[] FieldGroupData {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FormatMasks[] FormatMasks {
            get {
                return this.FormatMasksField;
            }
            set {
                if ((object.ReferenceEquals(this.FormatMasksField, value) != true)) {
                    this.FormatMasksField = value;
                    this.RaisePropertyChanged("FormatMasks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] OriginalFields {
            get {
                return this.OriginalFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalFieldsField, value) != true)) {
                    this.OriginalFieldsField = value;
                    this.RaisePropertyChanged("OriginalFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PicklistDefinition[] PickLists {
            get {
                return this.PickListsField;
            }
            set {
                if ((object.ReferenceEquals(this.PickListsField, value) != true)) {
                    this.PickListsField = value;
                    this.RaisePropertyChanged("PickLists");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserInfo UserInfo {
            get {
                return this.UserInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.UserInfoField, value) != true)) {
                    this.UserInfoField = value;
                    this.RaisePropertyChanged("UserInfo");
                }
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormatMasks", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class FormatMasks : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FortisFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RegExField;
        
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
        public string FortisFormat {
            get {
                return this.FortisFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.FortisFormatField, value) != true)) {
                    this.FortisFormatField = value;
                    this.RaisePropertyChanged("FortisFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxLength {
            get {
                return this.MaxLengthField;
            }
            set {
                if ((this.MaxLengthField.Equals(value) != true)) {
                    this.MaxLengthField = value;
                    this.RaisePropertyChanged("MaxLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegEx {
            get {
                return this.RegExField;
            }
            set {
                if ((object.ReferenceEquals(this.RegExField, value) != true)) {
                    this.RegExField = value;
                    this.RaisePropertyChanged("RegEx");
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
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowWebCleanDocumentsJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class WebflowWebCleanDocumentsJSONRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] DocumentURLsField;
        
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
        public string CallerName {
            get {
                return this.CallerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CallerNameField, value) != true)) {
                    this.CallerNameField = value;
                    this.RaisePropertyChanged("CallerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] DocumentURLs {
            get {
                return this.DocumentURLsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentURLsField, value) != true)) {
                    this.DocumentURLsField = value;
                    this.RaisePropertyChanged("DocumentURLs");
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
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowWebCleanDocumentsJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class WebflowWebCleanDocumentsJSONResponse : CBaseResponse1 {
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowWebGetDocumentDataJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class WebflowWebGetDocumentDataJSONResponse : CBaseResponse1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldGroup[] DocTypeFieldGroupsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Field[] DocTypeFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Document DocumentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldGroupData[] FieldGroupDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] OriginalFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserInfo UserInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldGroup[] DocTypeFieldGroups {
            get {
                return this.DocTypeFieldGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeFieldGroupsField, value) != true)) {
                    this.DocTypeFieldGroupsField = value;
                    this.RaisePropertyChanged("DocTypeFieldGroups");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Field[] DocTypeFields {
            get {
                return this.DocTypeFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeFieldsField, value) != true)) {
                    this.DocTypeFieldsField = value;
                    this.RaisePropertyChanged("DocTypeFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Document Document {
            get {
                return this.DocumentField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentField, value) != true)) {
                    this.DocumentField = value;
                    this.RaisePropertyChanged("Document");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldGroupData[] FieldGroupData {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] OriginalFields {
            get {
                return this.OriginalFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalFieldsField, value) != true)) {
                    this.OriginalFieldsField = value;
                    this.RaisePropertyChanged("OriginalFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserInfo UserInfo {
            get {
                return this.UserInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.UserInfoField, value) != true)) {
                    this.UserInfoField = value;
                    this.RaisePropertyChanged("UserInfo");
                }
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowWebProcessDocumentActionJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class WebflowWebProcessDocumentActionJSONRequest : CBaseDocumentRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActionNameToProcessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldGroup[] DocTypeFieldGroupsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Field[] DocTypeFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocTypeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentDirtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocumentURLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] FieldDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FieldGroupData[] FieldGroupDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] OriginalFieldDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserStep StepToProcessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WebflowTabIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActionNameToProcess {
            get {
                return this.ActionNameToProcessField;
            }
            set {
                if ((object.ReferenceEquals(this.ActionNameToProcessField, value) != true)) {
                    this.ActionNameToProcessField = value;
                    this.RaisePropertyChanged("ActionNameToProcess");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseName {
            get {
                return this.DatabaseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseNameField, value) != true)) {
                    this.DatabaseNameField = value;
                    this.RaisePropertyChanged("DatabaseName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FieldGroup[] DocTypeFieldGroups {
            get {
                return this.DocTypeFieldGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeFieldGroupsField, value) != true)) {
                    this.DocTypeFieldGroupsField = value;
                    this.RaisePropertyChanged("DocTypeFieldGroups");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Field[] DocTypeFields {
            get {
                return this.DocTypeFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeFieldsField, value) != true)) {
                    this.DocTypeFieldsField = value;
                    this.RaisePropertyChanged("DocTypeFields");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocTypeName {
            get {
                return this.DocTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTypeNameField, value) != true)) {
                    this.DocTypeNameField = value;
                    this.RaisePropertyChanged("DocTypeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentDirty {
            get {
                return this.DocumentDirtyField;
            }
            set {
                if ((this.DocumentDirtyField.Equals(value) != true)) {
                    this.DocumentDirtyField = value;
                    this.RaisePropertyChanged("DocumentDirty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentIDField, value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentURL {
            get {
                return this.DocumentURLField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentURLField, value) != true)) {
                    this.DocumentURLField = value;
                    this.RaisePropertyChanged("DocumentURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FieldData {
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
        public FieldGroupData[] FieldGroupData {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] OriginalFieldData {
            get {
                return this.OriginalFieldDataField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalFieldDataField, value) != true)) {
                    this.OriginalFieldDataField = value;
                    this.RaisePropertyChanged("OriginalFieldData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessDescription {
            get {
                return this.ProcessDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessDescriptionField, value) != true)) {
                    this.ProcessDescriptionField = value;
                    this.RaisePropertyChanged("ProcessDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessName {
            get {
                return this.ProcessNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessNameField, value) != true)) {
                    this.ProcessNameField = value;
                    this.RaisePropertyChanged("ProcessName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserStep StepToProcess {
            get {
                return this.StepToProcessField;
            }
            set {
                if ((object.ReferenceEquals(this.StepToProcessField, value) != true)) {
                    this.StepToProcessField = value;
                    this.RaisePropertyChanged("StepToProcess");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WebflowTabId {
            get {
                return this.WebflowTabIdField;
            }
            set {
                if ((object.ReferenceEquals(this.WebflowTabIdField, value) != true)) {
                    this.WebflowTabIdField = value;
                    this.RaisePropertyChanged("WebflowTabId");
                }
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowWebProcessDocumentActionJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class WebflowWebProcessDocumentActionJSONResponse : CBaseResponse1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ConditionPassedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConditionResponseMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConditionResponseMessageDetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocIDUpdatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserInfo UserInfoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ConditionPassed {
            get {
                return this.ConditionPassedField;
            }
            set {
                if ((this.ConditionPassedField.Equals(value) != true)) {
                    this.ConditionPassedField = value;
                    this.RaisePropertyChanged("ConditionPassed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConditionResponseMessage {
            get {
                return this.ConditionResponseMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ConditionResponseMessageField, value) != true)) {
                    this.ConditionResponseMessageField = value;
                    this.RaisePropertyChanged("ConditionResponseMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConditionResponseMessageDetail {
            get {
                return this.ConditionResponseMessageDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.ConditionResponseMessageDetailField, value) != true)) {
                    this.ConditionResponseMessageDetailField = value;
                    this.RaisePropertyChanged("ConditionResponseMessageDetail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocIDUpdated {
            get {
                return this.DocIDUpdatedField;
            }
            set {
                if ((object.ReferenceEquals(this.DocIDUpdatedField, value) != true)) {
                    this.DocIDUpdatedField = value;
                    this.RaisePropertyChanged("DocIDUpdated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserInfo UserInfo {
            get {
                return this.UserInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.UserInfoField, value) != true)) {
                    this.UserInfoField = value;
                    this.RaisePropertyChanged("UserInfo");
                }
            }
        }
    }
}

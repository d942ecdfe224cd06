namespace UserClient.WCFService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointContentTypeMapping", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class SharePointContentTypeMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SharePointFieldMapping[] FieldMappingsField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid FortisBlueTypeIDField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FortisBlueTypeNameField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IDField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SharePointContentTypeIDField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SharePointContentTypeNameField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SharePointSiteIDField;
        private System.ComponentModel.PropertyChangedEventHandler plainPropertyChanged;
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SharePointFieldMapping[] FieldMappings {
            get {
                return this.FieldMappingsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldMappingsField, value) != true)) {
                    this.FieldMappingsField = value;
                    this.RaisePropertyChanged("FieldMappings");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FortisBlueTypeID {
            get {
                return this.FortisBlueTypeIDField;
            }
            set {
                if ((this.FortisBlueTypeIDField.Equals(value) != true)) {
                    this.FortisBlueTypeIDField = value;
                    this.RaisePropertyChanged("FortisBlueTypeID");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FortisBlueTypeName {
            get {
                return this.FortisBlueTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FortisBlueTypeNameField, value) != true)) {
                    this.FortisBlueTypeNameField = value;
                    this.RaisePropertyChanged("FortisBlueTypeName");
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
        public string SharePointContentTypeID {
            get {
                return this.SharePointContentTypeIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SharePointContentTypeIDField, value) != true)) {
                    this.SharePointContentTypeIDField = value;
                    this.RaisePropertyChanged("SharePointContentTypeID");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SharePointContentTypeName {
            get {
                return this.SharePointContentTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SharePointContentTypeNameField, value) != true)) {
                    this.SharePointContentTypeNameField = value;
                    this.RaisePropertyChanged("SharePointContentTypeName");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SharePointSiteID {
            get {
                return this.SharePointSiteIDField;
            }
            set {
                if ((this.SharePointSiteIDField.Equals(value) != true)) {
                    this.SharePointSiteIDField = value;
                    this.RaisePropertyChanged("SharePointSiteID");
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
        }
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.plainPropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SharePointFieldMapping", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class SharePointFieldMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid FortisBlueFieldIDField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FortisBlueFieldNameField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid SharePointFieldIDField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SharePointFieldNameField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SharePointFieldTypeField;
        private System.ComponentModel.PropertyChangedEventHandler plainPropertyChanged;
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FortisBlueFieldID {
            get {
                return this.FortisBlueFieldIDField;
            }
            set {
                if ((this.FortisBlueFieldIDField.Equals(value) != true)) {
                    this.FortisBlueFieldIDField = value;
                    this.RaisePropertyChanged("FortisBlueFieldID");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FortisBlueFieldName {
            get {
                return this.FortisBlueFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FortisBlueFieldNameField, value) != true)) {
                    this.FortisBlueFieldNameField = value;
                    this.RaisePropertyChanged("FortisBlueFieldName");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid SharePointFieldID {
            get {
                return this.SharePointFieldIDField;
            }
            set {
                if ((this.SharePointFieldIDField.Equals(value) != true)) {
                    this.SharePointFieldIDField = value;
                    this.RaisePropertyChanged("SharePointFieldID");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SharePointFieldName {
            get {
                return this.SharePointFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SharePointFieldNameField, value) != true)) {
                    this.SharePointFieldNameField = value;
                    this.RaisePropertyChanged("SharePointFieldName");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SharePointFieldType {
            get {
                return this.SharePointFieldTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SharePointFieldTypeField, value) != true)) {
                    this.SharePointFieldTypeField = value;
                    this.RaisePropertyChanged("SharePointFieldType");
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
        }
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.plainPropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OutputRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class OutputRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CalculateSHA1Field;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EncPasswordField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EndPageField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OutputFormat FormatField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QualityField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartPageField;
        private System.ComponentModel.PropertyChangedEventHandler plainPropertyChanged;
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CalculateSHA1 {
            get {
                return this.CalculateSHA1Field;
            }
            set {
                if ((this.CalculateSHA1Field.Equals(value) != true)) {
                    this.CalculateSHA1Field = value;
                    this.RaisePropertyChanged("CalculateSHA1");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EncPassword {
            get {
                return this.EncPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.EncPasswordField, value) != true)) {
                    this.EncPasswordField = value;
                    this.RaisePropertyChanged("EncPassword");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndPage {
            get {
                return this.EndPageField;
            }
            set {
                if ((this.EndPageField.Equals(value) != true)) {
                    this.EndPageField = value;
                    this.RaisePropertyChanged("EndPage");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OutputFormat Format {
            get {
                return this.FormatField;
            }
            set {
                if ((this.FormatField.Equals(value) != true)) {
                    this.FormatField = value;
                    this.RaisePropertyChanged("Format");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quality {
            get {
                return this.QualityField;
            }
            set {
                if ((this.QualityField.Equals(value) != true)) {
                    this.QualityField = value;
                    this.RaisePropertyChanged("Quality");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartPage {
            get {
                return this.StartPageField;
            }
            set {
                if ((this.StartPageField.Equals(value) != true)) {
                    this.StartPageField = value;
                    this.RaisePropertyChanged("StartPage");
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
        }
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.plainPropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPreferences", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class UserPreferences : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisableSilverlightPrintingField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short DocumentInitialSizeField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short DocumentThumbnailSizeField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableResultMouseoverField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnterSaveOnLastFieldField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HighlightHitsField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HomeLocationField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeDateAndTimeField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MailAttachDocumentsField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MailDocsAsLinksField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MailEncryptDocumentsField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MailEncryptPasswordField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short MailFormatField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MailIncludeIndexDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NextDocumentOnSaveField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OcrLanguageField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short OpenDocInTabOrWindowField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short PageDocumentByField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PinNavigationPanelField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PromptOnExitField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool QueryMultipleValuesField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ResultPaneCountField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowToolTipsField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureFileNameField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SystemFieldColumn[] SystemFieldsOrderField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ThemeField;
        private System.ComponentModel.PropertyChangedEventHandler plainPropertyChanged;
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DisableSilverlightPrinting {
            get {
                return this.DisableSilverlightPrintingField;
            }
            set {
                if ((this.DisableSilverlightPrintingField.Equals(value) != true)) {
                    this.DisableSilverlightPrintingField = value;
                    this.RaisePropertyChanged("DisableSilverlightPrinting");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short DocumentInitialSize {
            get {
                return this.DocumentInitialSizeField;
            }
            set {
                if ((this.DocumentInitialSizeField.Equals(value) != true)) {
                    this.DocumentInitialSizeField = value;
                    this.RaisePropertyChanged("DocumentInitialSize");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short DocumentThumbnailSize {
            get {
                return this.DocumentThumbnailSizeField;
            }
            set {
                if ((this.DocumentThumbnailSizeField.Equals(value) != true)) {
                    this.DocumentThumbnailSizeField = value;
                    this.RaisePropertyChanged("DocumentThumbnailSize");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableResultMouseover {
            get {
                return this.EnableResultMouseoverField;
            }
            set {
                if ((this.EnableResultMouseoverField.Equals(value) != true)) {
                    this.EnableResultMouseoverField = value;
                    this.RaisePropertyChanged("EnableResultMouseover");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnterSaveOnLastField {
            get {
                return this.EnterSaveOnLastFieldField;
            }
            set {
                if ((this.EnterSaveOnLastFieldField.Equals(value) != true)) {
                    this.EnterSaveOnLastFieldField = value;
                    this.RaisePropertyChanged("EnterSaveOnLastField");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HighlightHits {
            get {
                return this.HighlightHitsField;
            }
            set {
                if ((this.HighlightHitsField.Equals(value) != true)) {
                    this.HighlightHitsField = value;
                    this.RaisePropertyChanged("HighlightHits");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HomeLocation {
            get {
                return this.HomeLocationField;
            }
            set {
                if ((object.ReferenceEquals(this.HomeLocationField, value) != true)) {
                    this.HomeLocationField = value;
                    this.RaisePropertyChanged("HomeLocation");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeDateAndTime {
            get {
                return this.IncludeDateAndTimeField;
            }
            set {
                if ((this.IncludeDateAndTimeField.Equals(value) != true)) {
                    this.IncludeDateAndTimeField = value;
                    this.RaisePropertyChanged("IncludeDateAndTime");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MailAttachDocuments {
            get {
                return this.MailAttachDocumentsField;
            }
            set {
                if ((this.MailAttachDocumentsField.Equals(value) != true)) {
                    this.MailAttachDocumentsField = value;
                    this.RaisePropertyChanged("MailAttachDocuments");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MailDocsAsLinks {
            get {
                return this.MailDocsAsLinksField;
            }
            set {
                if ((this.MailDocsAsLinksField.Equals(value) != true)) {
                    this.MailDocsAsLinksField = value;
                    this.RaisePropertyChanged("MailDocsAsLinks");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MailEncryptDocuments {
            get {
                return this.MailEncryptDocumentsField;
            }
            set {
                if ((this.MailEncryptDocumentsField.Equals(value) != true)) {
                    this.MailEncryptDocumentsField = value;
                    this.RaisePropertyChanged("MailEncryptDocuments");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MailEncryptPassword {
            get {
                return this.MailEncryptPasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.MailEncryptPasswordField, value) != true)) {
                    this.MailEncryptPasswordField = value;
                    this.RaisePropertyChanged("MailEncryptPassword");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short MailFormat {
            get {
                return this.MailFormatField;
            }
            set {
                if ((this.MailFormatField.Equals(value) != true)) {
                    this.MailFormatField = value;
                    this.RaisePropertyChanged("MailFormat");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MailIncludeIndexData {
            get {
                return this.MailIncludeIndexDataField;
            }
            set {
                if ((this.MailIncludeIndexDataField.Equals(value) != true)) {
                    this.MailIncludeIndexDataField = value;
                    this.RaisePropertyChanged("MailIncludeIndexData");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NextDocumentOnSave {
            get {
                return this.NextDocumentOnSaveField;
            }
            set {
                if ((this.NextDocumentOnSaveField.Equals(value) != true)) {
                    this.NextDocumentOnSaveField = value;
                    this.RaisePropertyChanged("NextDocumentOnSave");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OcrLanguage {
            get {
                return this.OcrLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.OcrLanguageField, value) != true)) {
                    this.OcrLanguageField = value;
                    this.RaisePropertyChanged("OcrLanguage");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short OpenDocInTabOrWindow {
            get {
                return this.OpenDocInTabOrWindowField;
            }
            set {
                if ((this.OpenDocInTabOrWindowField.Equals(value) != true)) {
                    this.OpenDocInTabOrWindowField = value;
                    this.RaisePropertyChanged("OpenDocInTabOrWindow");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PageDocumentBy {
            get {
                return this.PageDocumentByField;
            }
            set {
                if ((this.PageDocumentByField.Equals(value) != true)) {
                    this.PageDocumentByField = value;
                    this.RaisePropertyChanged("PageDocumentBy");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PinNavigationPanel {
            get {
                return this.PinNavigationPanelField;
            }
            set {
                if ((this.PinNavigationPanelField.Equals(value) != true)) {
                    this.PinNavigationPanelField = value;
                    this.RaisePropertyChanged("PinNavigationPanel");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PromptOnExit {
            get {
                return this.PromptOnExitField;
            }
            set {
                if ((this.PromptOnExitField.Equals(value) != true)) {
                    this.PromptOnExitField = value;
                    this.RaisePropertyChanged("PromptOnExit");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool QueryMultipleValues {
            get {
                return this.QueryMultipleValuesField;
            }
            set {
                if ((this.QueryMultipleValuesField.Equals(value) != true)) {
                    this.QueryMultipleValuesField = value;
                    this.RaisePropertyChanged("QueryMultipleValues");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultPaneCount {
            get {
                return this.ResultPaneCountField;
            }
            set {
                if ((this.ResultPaneCountField.Equals(value) != true)) {
                    this.ResultPaneCountField = value;
                    this.RaisePropertyChanged("ResultPaneCount");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowToolTips {
            get {
                return this.ShowToolTipsField;
            }
            set {
                if ((this.ShowToolTipsField.Equals(value) != true)) {
                    this.ShowToolTipsField = value;
                    this.RaisePropertyChanged("ShowToolTips");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SignatureFileName {
            get {
                return this.SignatureFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SignatureFileNameField, value) != true)) {
                    this.SignatureFileNameField = value;
                    this.RaisePropertyChanged("SignatureFileName");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SystemFieldColumn[] SystemFieldsOrder {
            get {
                return this.SystemFieldsOrderField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemFieldsOrderField, value) != true)) {
                    this.SystemFieldsOrderField = value;
                    this.RaisePropertyChanged("SystemFieldsOrder");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Theme {
            get {
                return this.ThemeField;
            }
            set {
                if ((object.ReferenceEquals(this.ThemeField, value) != true)) {
                    this.ThemeField = value;
                    this.RaisePropertyChanged("Theme");
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
        }
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.plainPropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleType", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.SerializableAttribute()]
    public class SimpleType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid TypeIDField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeNameField;
        private System.ComponentModel.PropertyChangedEventHandler plainPropertyChanged;
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid TypeID {
            get {
                return this.TypeIDField;
            }
            set {
                if ((this.TypeIDField.Equals(value) != true)) {
                    this.TypeIDField = value;
                    this.RaisePropertyChanged("TypeID");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeName {
            get {
                return this.TypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeNameField, value) != true)) {
                    this.TypeNameField = value;
                    this.RaisePropertyChanged("TypeName");
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler inverted = this.plainPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler comparand;
                do {
                    comparand = inverted;
                    inverted =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.plainPropertyChanged,
                            ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(comparand, value))),
                            comparand);
                }
                while ((inverted != comparand));
            }
        }
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.plainPropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

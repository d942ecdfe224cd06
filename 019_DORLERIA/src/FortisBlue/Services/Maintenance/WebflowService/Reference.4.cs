namespace DORLERIA.FortisBlue.Services.Maintenance.WebflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetMultipleJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowGetMultipleJSONRequest : GetMultipleNextRunTimesJSONRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StringStartTimeTickField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StringStartTimeTick {
            get {
                return this.StringStartTimeTickField;
            }
            set {
                if ((object.ReferenceEquals(this.StringStartTimeTickField, value) != true)) {
                    this.StringStartTimeTickField = value;
                    this.RaisePropertyChanged("StringStartTimeTick");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetMultipleJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowGetMultipleJSONResponse : GetMultipleNextRunTimesJSONResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StringLastRunTimeTickField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StringLastRunTimeTick {
            get {
                return this.StringLastRunTimeTickField;
            }
            set {
                if ((object.ReferenceEquals(this.StringLastRunTimeTickField, value) != true)) {
                    this.StringLastRunTimeTickField = value;
                    this.RaisePropertyChanged("StringLastRunTimeTick");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetAllScheduledStepsJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowGetAllScheduledStepsJSONRequest : CBaseGetAllRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScheduledStepSettings", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class ScheduledStepSettings : CBaseSetting {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strActionConditionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strActionRulesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQueryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQueryDatabaseIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQueryFieldRulesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQueryPromptValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQuerySetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQueryTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strQueryValidatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strStartFolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strSubFoldersField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strActionConditions {
            get {
                return this.strActionConditionsField;
            }
            set {
                if ((object.ReferenceEquals(this.strActionConditionsField, value) != true)) {
                    this.strActionConditionsField = value;
                    this.RaisePropertyChanged("strActionConditions");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strActionRules {
            get {
                return this.strActionRulesField;
            }
            set {
                if ((object.ReferenceEquals(this.strActionRulesField, value) != true)) {
                    this.strActionRulesField = value;
                    this.RaisePropertyChanged("strActionRules");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQuery {
            get {
                return this.strQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.strQueryField, value) != true)) {
                    this.strQueryField = value;
                    this.RaisePropertyChanged("strQuery");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQueryDatabaseID {
            get {
                return this.strQueryDatabaseIDField;
            }
            set {
                if ((object.ReferenceEquals(this.strQueryDatabaseIDField, value) != true)) {
                    this.strQueryDatabaseIDField = value;
                    this.RaisePropertyChanged("strQueryDatabaseID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQueryFieldRules {
            get {
                return this.strQueryFieldRulesField;
            }
            set {
                if ((object.ReferenceEquals(this.strQueryFieldRulesField, value) != true)) {
                    this.strQueryFieldRulesField = value;
                    this.RaisePropertyChanged("strQueryFieldRules");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQueryPromptValues {
            get {
                return this.strQueryPromptValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.strQueryPromptValuesField, value) != true)) {
                    this.strQueryPromptValuesField = value;
                    this.RaisePropertyChanged("strQueryPromptValues");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQuerySet {
            get {
                return this.strQuerySetField;
            }
            set {
                if ((object.ReferenceEquals(this.strQuerySetField, value) != true)) {
                    this.strQuerySetField = value;
                    this.RaisePropertyChanged("strQuerySet");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQueryType {
            get {
                return this.strQueryTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.strQueryTypeField, value) != true)) {
                    this.strQueryTypeField = value;
                    this.RaisePropertyChanged("strQueryType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strQueryValidated {
            get {
                return this.strQueryValidatedField;
            }
            set {
                if ((object.ReferenceEquals(this.strQueryValidatedField, value) != true)) {
                    this.strQueryValidatedField = value;
                    this.RaisePropertyChanged("strQueryValidated");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strStartFolder {
            get {
                return this.strStartFolderField;
            }
            set {
                if ((object.ReferenceEquals(this.strStartFolderField, value) != true)) {
                    this.strStartFolderField = value;
                    this.RaisePropertyChanged("strStartFolder");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strSubFolders {
            get {
                return this.strSubFoldersField;
            }
            set {
                if ((object.ReferenceEquals(this.strSubFoldersField, value) != true)) {
                    this.strSubFoldersField = value;
                    this.RaisePropertyChanged("strSubFolders");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowSaveScheduledStepJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowSaveScheduledStepJSONResponse : CBaseResponse1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ScheduledStepExistsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScheduledStepExists {
            get {
                return this.ScheduledStepExistsField;
            }
            set {
                if ((this.ScheduledStepExistsField.Equals(value) != true)) {
                    this.ScheduledStepExistsField = value;
                    this.RaisePropertyChanged("ScheduledStepExists");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowDeleteScheduledStepJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowDeleteScheduledStepJSONRequest : CBaseDeleteRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowDeleteScheduledStepJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowDeleteScheduledStepJSONResponse : CBaseResponse1 {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetAllScheduledRunHistorysJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowGetAllScheduledRunHistorysJSONRequest : CBaseGetAllRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WorkflowSearchFilter FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SortFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartRowField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowSearchFilter Filter {
            get {
                return this.FilterField;
            }
            set {
                if ((object.ReferenceEquals(this.FilterField, value) != true)) {
                    this.FilterField = value;
                    this.RaisePropertyChanged("Filter");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.GUIDField, value) != true)) {
                    this.GUIDField = value;
                    this.RaisePropertyChanged("GUID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                if ((this.PageSizeField.Equals(value) != true)) {
                    this.PageSizeField = value;
                    this.RaisePropertyChanged("PageSize");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SortField {
            get {
                return this.SortFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.SortFieldField, value) != true)) {
                    this.SortFieldField = value;
                    this.RaisePropertyChanged("SortField");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartRow {
            get {
                return this.StartRowField;
            }
            set {
                if ((this.StartRowField.Equals(value) != true)) {
                    this.StartRowField = value;
                    this.RaisePropertyChanged("StartRow");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowGetAllScheduledRunHistorysJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowGetAllScheduledRunHistorysJSONResponse : CBaseResponse1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ScheduledRunHistory[] RunHistoryField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Count {
            get {
                return this.CountField;
            }
            set {
                if ((this.CountField.Equals(value) != true)) {
                    this.CountField = value;
                    this.RaisePropertyChanged("Count");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScheduledRunHistory[] RunHistory {
            get {
                return this.RunHistoryField;
            }
            set {
                if ((object.ReferenceEquals(this.RunHistoryField, value) != true)) {
                    this.RunHistoryField = value;
                    this.RaisePropertyChanged("RunHistory");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScheduledRunHistory", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class ScheduledRunHistory : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strFinishDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strMSMQNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strManualRunUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strProcessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strRunTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strScheduleGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strScheduleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strStartDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strVerboseLogFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strViewableElapsedTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strViewableFinishDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strViewableHasVerboseLogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string strViewableStartDateTimeField;
        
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
        public string strFinishDateTime {
            get {
                return this.strFinishDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.strFinishDateTimeField, value) != true)) {
                    this.strFinishDateTimeField = value;
                    this.RaisePropertyChanged("strFinishDateTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strGUID {
            get {
                return this.strGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.strGUIDField, value) != true)) {
                    this.strGUIDField = value;
                    this.RaisePropertyChanged("strGUID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strMSMQName {
            get {
                return this.strMSMQNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strMSMQNameField, value) != true)) {
                    this.strMSMQNameField = value;
                    this.RaisePropertyChanged("strMSMQName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strManualRunUserName {
            get {
                return this.strManualRunUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strManualRunUserNameField, value) != true)) {
                    this.strManualRunUserNameField = value;
                    this.RaisePropertyChanged("strManualRunUserName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strProcessName {
            get {
                return this.strProcessNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strProcessNameField, value) != true)) {
                    this.strProcessNameField = value;
                    this.RaisePropertyChanged("strProcessName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strRunType {
            get {
                return this.strRunTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.strRunTypeField, value) != true)) {
                    this.strRunTypeField = value;
                    this.RaisePropertyChanged("strRunType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strScheduleGUID {
            get {
                return this.strScheduleGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.strScheduleGUIDField, value) != true)) {
                    this.strScheduleGUIDField = value;
                    this.RaisePropertyChanged("strScheduleGUID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strScheduleName {
            get {
                return this.strScheduleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.strScheduleNameField, value) != true)) {
                    this.strScheduleNameField = value;
                    this.RaisePropertyChanged("strScheduleName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strStartDateTime {
            get {
                return this.strStartDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.strStartDateTimeField, value) != true)) {
                    this.strStartDateTimeField = value;
                    this.RaisePropertyChanged("strStartDateTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strVerboseLogFile {
            get {
                return this.strVerboseLogFileField;
            }
            set {
                if ((object.ReferenceEquals(this.strVerboseLogFileField, value) != true)) {
                    this.strVerboseLogFileField = value;
                    this.RaisePropertyChanged("strVerboseLogFile");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strViewableElapsedTime {
            get {
                return this.strViewableElapsedTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.strViewableElapsedTimeField, value) != true)) {
                    this.strViewableElapsedTimeField = value;
                    this.RaisePropertyChanged("strViewableElapsedTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strViewableFinishDateTime {
            get {
                return this.strViewableFinishDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.strViewableFinishDateTimeField, value) != true)) {
                    this.strViewableFinishDateTimeField = value;
                    this.RaisePropertyChanged("strViewableFinishDateTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strViewableHasVerboseLog {
            get {
                return this.strViewableHasVerboseLogField;
            }
            set {
                if ((object.ReferenceEquals(this.strViewableHasVerboseLogField, value) != true)) {
                    this.strViewableHasVerboseLogField = value;
                    this.RaisePropertyChanged("strViewableHasVerboseLog");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string strViewableStartDateTime {
            get {
                return this.strViewableStartDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.strViewableStartDateTimeField, value) != true)) {
                    this.strViewableStartDateTimeField = value;
                    this.RaisePropertyChanged("strViewableStartDateTime");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowSaveScheduledRunHistoryJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowSaveScheduledRunHistoryJSONRequest : CBaseSaveRequest1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FinishDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MSMQNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ManualRunUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RunTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScheduleGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScheduleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StartDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VerboseLogFileField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FinishDateTime {
            get {
                return this.FinishDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.FinishDateTimeField, value) != true)) {
                    this.FinishDateTimeField = value;
                    this.RaisePropertyChanged("FinishDateTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.GUIDField, value) != true)) {
                    this.GUIDField = value;
                    this.RaisePropertyChanged("GUID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MSMQName {
            get {
                return this.MSMQNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MSMQNameField, value) != true)) {
                    this.MSMQNameField = value;
                    this.RaisePropertyChanged("MSMQName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ManualRunUserName {
            get {
                return this.ManualRunUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ManualRunUserNameField, value) != true)) {
                    this.ManualRunUserNameField = value;
                    this.RaisePropertyChanged("ManualRunUserName");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RunType {
            get {
                return this.RunTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.RunTypeField, value) != true)) {
                    this.RunTypeField = value;
                    this.RaisePropertyChanged("RunType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScheduleGUID {
            get {
                return this.ScheduleGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleGUIDField, value) != true)) {
                    this.ScheduleGUIDField = value;
                    this.RaisePropertyChanged("ScheduleGUID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScheduleName {
            get {
                return this.ScheduleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleNameField, value) != true)) {
                    this.ScheduleNameField = value;
                    this.RaisePropertyChanged("ScheduleName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StartDateTime {
            get {
                return this.StartDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.StartDateTimeField, value) != true)) {
                    this.StartDateTimeField = value;
                    this.RaisePropertyChanged("StartDateTime");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VerboseLogFile {
            get {
                return this.VerboseLogFileField;
            }
            set {
                if ((object.ReferenceEquals(this.VerboseLogFileField, value) != true)) {
                    this.VerboseLogFileField = value;
                    this.RaisePropertyChanged("VerboseLogFile");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowSaveScheduledRunHistoryJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowSaveScheduledRunHistoryJSONResponse : CBaseResponse1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.GUIDField, value) != true)) {
                    this.GUIDField = value;
                    this.RaisePropertyChanged("GUID");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowEmailScheduledRunHistoryJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowEmailScheduledRunHistoryJSONRequest : CBaseDeleteRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttachLogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ScheduledRunHistory RunHistoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttachLog {
            get {
                return this.AttachLogField;
            }
            set {
                if ((object.ReferenceEquals(this.AttachLogField, value) != true)) {
                    this.AttachLogField = value;
                    this.RaisePropertyChanged("AttachLog");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string From {
            get {
                return this.FromField;
            }
            set {
                if ((object.ReferenceEquals(this.FromField, value) != true)) {
                    this.FromField = value;
                    this.RaisePropertyChanged("From");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScheduledRunHistory RunHistory {
            get {
                return this.RunHistoryField;
            }
            set {
                if ((object.ReferenceEquals(this.RunHistoryField, value) != true)) {
                    this.RunHistoryField = value;
                    this.RaisePropertyChanged("RunHistory");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string To {
            get {
                return this.ToField;
            }
            set {
                if ((object.ReferenceEquals(this.ToField, value) != true)) {
                    this.ToField = value;
                    this.RaisePropertyChanged("To");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowEmailScheduledRunHistoryJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowEmailScheduledRunHistoryJSONResponse : CBaseResponse1 {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WebflowDeleteScheduledRunHistoryJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class WebflowDeleteScheduledRunHistoryJSONRequest : CBaseDeleteRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid[] RunHistoryGUIDSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] RunHistoryLogsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] RunHistoryGUIDS {
            get {
                return this.RunHistoryGUIDSField;
            }
            set {
                if ((object.ReferenceEquals(this.RunHistoryGUIDSField, value) != true)) {
                    this.RunHistoryGUIDSField = value;
                    this.RaisePropertyChanged("RunHistoryGUIDS");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] RunHistoryLogs {
            get {
                return this.RunHistoryLogsField;
            }
            set {
                if ((object.ReferenceEquals(this.RunHistoryLogsField, value) != true)) {
                    this.RunHistoryLogsField = value;
                    this.RaisePropertyChanged("RunHistoryLogs");
                }
            }
        }
    }
}

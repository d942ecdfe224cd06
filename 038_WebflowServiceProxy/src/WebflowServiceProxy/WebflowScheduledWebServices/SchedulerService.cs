namespace WebflowServiceProxy.WebflowScheduledWebServices {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetInitialTaskListToMonitorJSONGenericRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class GetInitialTaskListToMonitorJSONGenericRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthGUIDField;
        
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
        public string AuthGUID {
            get {
                return this.AuthGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthGUIDField, value) != true)) {
                    this.AuthGUIDField = value;
                    this.RaisePropertyChanged("AuthGUID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SaveScheduleJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteScheduleJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetInitialTaskListToMonitorJSONGenericResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAllSchedulesJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetMultipleNextRunTimesJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateMonitoringTaskJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RemoveAllMonitoringTasksJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RemoveMonitoringTaskJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAllMonitoringTasksJSONResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateMonitoringTaskJSONResponse))]
    [System.Serializable()]
    public class CBaseResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::WebflowServiceProxy.WebflowScheduledWebServices.ResultInfo ResultInfoField;
        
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
        public global::WebflowServiceProxy.WebflowScheduledWebServices.ResultInfo ResultInfo {
            get {
                return this.ResultInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultInfoField, value) != true)) {
                    this.ResultInfoField = value;
                    this.RaisePropertyChanged("ResultInfo");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultInfo", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.Serializable()]
    public class ResultInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultDetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultMessageField;
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetMultipleNextRunTimesJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class GetMultipleNextRunTimesJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long LastRunTimeTickField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object[][][] NextRunTimesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::WebflowServiceProxy.WebflowScheduledWebServices.ScheduleSettings SSettingsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LastRunTimeTick {
            get {
                return this.LastRunTimeTickField;
            }
            set {
                if ((this.LastRunTimeTickField.Equals(value) != true)) {
                    this.LastRunTimeTickField = value;
                    this.RaisePropertyChanged("LastRunTimeTick");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object[][][] NextRunTimes {
            get {
                return this.NextRunTimesField;
            }
            set {
                if ((object.ReferenceEquals(this.NextRunTimesField, value) != true)) {
                    this.NextRunTimesField = value;
                    this.RaisePropertyChanged("NextRunTimes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::WebflowServiceProxy.WebflowScheduledWebServices.ScheduleSettings SSettings {
            get {
                return this.SSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SSettingsField, value) != true)) {
                    this.SSettingsField = value;
                    this.RaisePropertyChanged("SSettings");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateMonitoringTaskJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class CreateMonitoringTaskJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAllSchedulesJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class GetAllSchedulesJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[][] MonthlyDaysOfMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[][] MonthlyMonthsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[][] MonthlyOnTheField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[][] MonthlyOnTheDaysOfWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object[][][] NextRunTimesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::WebflowServiceProxy.WebflowScheduledWebServices.ScheduleSettings[] SSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[][] VerboseConversionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[][] WeeklyRecurEveryWeeksOnField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[][] MonthlyDaysOfMonth {
            get {
                return this.MonthlyDaysOfMonthField;
            }
            set {
                if ((object.ReferenceEquals(this.MonthlyDaysOfMonthField, value) != true)) {
                    this.MonthlyDaysOfMonthField = value;
                    this.RaisePropertyChanged("MonthlyDaysOfMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[][] MonthlyMonths {
            get {
                return this.MonthlyMonthsField;
            }
            set {
                if ((object.ReferenceEquals(this.MonthlyMonthsField, value) != true)) {
                    this.MonthlyMonthsField = value;
                    this.RaisePropertyChanged("MonthlyMonths");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[][] MonthlyOnThe {
            get {
                return this.MonthlyOnTheField;
            }
            set {
                if ((object.ReferenceEquals(this.MonthlyOnTheField, value) != true)) {
                    this.MonthlyOnTheField = value;
                    this.RaisePropertyChanged("MonthlyOnThe");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[][] MonthlyOnTheDaysOfWeek {
            get {
                return this.MonthlyOnTheDaysOfWeekField;
            }
            set {
                if ((object.ReferenceEquals(this.MonthlyOnTheDaysOfWeekField, value) != true)) {
                    this.MonthlyOnTheDaysOfWeekField = value;
                    this.RaisePropertyChanged("MonthlyOnTheDaysOfWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object[][][] NextRunTimes {
            get {
                return this.NextRunTimesField;
            }
            set {
                if ((object.ReferenceEquals(this.NextRunTimesField, value) != true)) {
                    this.NextRunTimesField = value;
                    this.RaisePropertyChanged("NextRunTimes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::WebflowServiceProxy.WebflowScheduledWebServices.ScheduleSettings[] SSettings {
            get {
                return this.SSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SSettingsField, value) != true)) {
                    this.SSettingsField = value;
                    this.RaisePropertyChanged("SSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[][] VerboseConversion {
            get {
                return this.VerboseConversionField;
            }
            set {
                if ((object.ReferenceEquals(this.VerboseConversionField, value) != true)) {
                    this.VerboseConversionField = value;
                    this.RaisePropertyChanged("VerboseConversion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[][] WeeklyRecurEveryWeeksOn {
            get {
                return this.WeeklyRecurEveryWeeksOnField;
            }
            set {
                if ((object.ReferenceEquals(this.WeeklyRecurEveryWeeksOnField, value) != true)) {
                    this.WeeklyRecurEveryWeeksOnField = value;
                    this.RaisePropertyChanged("WeeklyRecurEveryWeeksOn");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveScheduleJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class SaveScheduleJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteScheduleJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class DeleteScheduleJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeletedNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeletedName {
            get {
                return this.DeletedNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeletedNameField, value) != true)) {
                    this.DeletedNameField = value;
                    this.RaisePropertyChanged("DeletedName");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAllMonitoringTasksJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class GetAllMonitoringTasksJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::WebflowServiceProxy.WebflowScheduledWebServices.SchedulerWindowsServiceTask[] TasksField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::WebflowServiceProxy.WebflowScheduledWebServices.SchedulerWindowsServiceTask[] Tasks {
            get {
                return this.TasksField;
            }
            set {
                if ((object.ReferenceEquals(this.TasksField, value) != true)) {
                    this.TasksField = value;
                    this.RaisePropertyChanged("Tasks");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveAllMonitoringTasksJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class RemoveAllMonitoringTasksJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateMonitoringTaskJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class UpdateMonitoringTaskJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveMonitoringTaskJSONResponse", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.Serializable()]
    public class RemoveMonitoringTaskJSONResponse : global::WebflowServiceProxy.WebflowScheduledWebServices.CBaseResponse {
    }
}

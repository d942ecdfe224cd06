using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Diagnostics;

namespace DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService
{
    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CBaseResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [KnownType(typeof(GetInitialTaskListToMonitorJSONGenericResponse))]
    [KnownType(typeof(GetAllSchedulesJSONResponse))]
    [KnownType(typeof(SaveScheduleJSONResponse))]
    [KnownType(typeof(DeleteScheduleJSONResponse))]
    [KnownType(typeof(GetMultipleNextRunTimesJSONResponse))]
    [KnownType(typeof(GetAllMonitoringTasksJSONResponse))]
    [KnownType(typeof(RemoveAllMonitoringTasksJSONResponse))]
    [KnownType(typeof(CreateMonitoringTaskJSONResponse))]
    [KnownType(typeof(UpdateMonitoringTaskJSONResponse))]
    [KnownType(typeof(RemoveMonitoringTaskJSONResponse))]
    public class CBaseResponse : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private ResultInfo ResultInfoField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public ResultInfo ResultInfo
        {
            get { return ResultInfoField; }
            set
            {
                if (!object.ReferenceEquals(ResultInfoField, value))
                {
                    ResultInfoField = value;
                    RaisePropertyChanged("ResultInfo");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GetInitialTaskListToMonitorJSONGenericResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetInitialTaskListToMonitorJSONGenericResponse : CBaseResponse
    {
        [OptionalField]
        private SchedulerWindowsServiceTask[] TasksField;

        [DataMember]
        public SchedulerWindowsServiceTask[] Tasks
        {
            get { return TasksField; }
            set
            {
                if (!object.ReferenceEquals(TasksField, value))
                {
                    TasksField = value;
                    RaisePropertyChanged("Tasks");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GetAllSchedulesJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetAllSchedulesJSONResponse : CBaseResponse
    {
        [OptionalField]
        private string[][] MonthlyDaysOfMonthField;

        [OptionalField]
        private string[][] MonthlyMonthsField;

        [OptionalField]
        private string[][] MonthlyOnTheField;

        [OptionalField]
        private string[][] MonthlyOnTheDaysOfWeekField;

        [OptionalField]
        private object[][][] NextRunTimesField;

        [OptionalField]
        private ScheduleSettings[] SSettingsField;

        [OptionalField]
        private string[][] VerboseConversionField;

        [OptionalField]
        private string[][] WeeklyRecurEveryWeeksOnField;

        [DataMember]
        public string[][] MonthlyDaysOfMonth
        {
            get { return MonthlyDaysOfMonthField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyDaysOfMonthField, value))
                {
                    MonthlyDaysOfMonthField = value;
                    RaisePropertyChanged("MonthlyDaysOfMonth");
                }
            }
        }

        [DataMember]
        public string[][] MonthlyMonths
        {
            get { return MonthlyMonthsField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyMonthsField, value))
                {
                    MonthlyMonthsField = value;
                    RaisePropertyChanged("MonthlyMonths");
                }
            }
        }

        [DataMember]
        public string[][] MonthlyOnThe
        {
            get { return MonthlyOnTheField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyOnTheField, value))
                {
                    MonthlyOnTheField = value;
                    RaisePropertyChanged("MonthlyOnThe");
                }
            }
        }

        [DataMember]
        public string[][] MonthlyOnTheDaysOfWeek
        {
            get { return MonthlyOnTheDaysOfWeekField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyOnTheDaysOfWeekField, value))
                {
                    MonthlyOnTheDaysOfWeekField = value;
                    RaisePropertyChanged("MonthlyOnTheDaysOfWeek");
                }
            }
        }

        [DataMember]
        public object[][][] NextRunTimes
        {
            get { return NextRunTimesField; }
            set
            {
                if (!object.ReferenceEquals(NextRunTimesField, value))
                {
                    NextRunTimesField = value;
                    RaisePropertyChanged("NextRunTimes");
                }
            }
        }

        [DataMember]
        public ScheduleSettings[] SSettings
        {
            get { return SSettingsField; }
            set
            {
                if (!object.ReferenceEquals(SSettingsField, value))
                {
                    SSettingsField = value;
                    RaisePropertyChanged("SSettings");
                }
            }
        }

        [DataMember]
        public string[][] VerboseConversion
        {
            get { return VerboseConversionField; }
            set
            {
                if (!object.ReferenceEquals(VerboseConversionField, value))
                {
                    VerboseConversionField = value;
                    RaisePropertyChanged("VerboseConversion");
                }
            }
        }

        [DataMember]
        public string[][] WeeklyRecurEveryWeeksOn
        {
            get { return WeeklyRecurEveryWeeksOnField; }
            set
            {
                if (!object.ReferenceEquals(WeeklyRecurEveryWeeksOnField, value))
                {
                    WeeklyRecurEveryWeeksOnField = value;
                    RaisePropertyChanged("WeeklyRecurEveryWeeksOn");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CBaseSaveRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [KnownType(typeof(SaveScheduleJSONRequest))]
    public class CBaseSaveRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string ActionField;

        [OptionalField]
        private string DescriptionField;

        [OptionalField]
        private string NameField;

        [OptionalField]
        private UserInfo UserInfoField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string Action
        {
            get { return ActionField; }
            set
            {
                if (!object.ReferenceEquals(ActionField, value))
                {
                    ActionField = value;
                    RaisePropertyChanged("Action");
                }
            }
        }

        [DataMember]
        public string Description
        {
            get { return DescriptionField; }
            set
            {
                if (!object.ReferenceEquals(DescriptionField, value))
                {
                    DescriptionField = value;
                    RaisePropertyChanged("Description");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if (!object.ReferenceEquals(NameField, value))
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public UserInfo UserInfo
        {
            get { return UserInfoField; }
            set
            {
                if (!object.ReferenceEquals(UserInfoField, value))
                {
                    UserInfoField = value;
                    RaisePropertyChanged("UserInfo");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SaveScheduleJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class SaveScheduleJSONRequest : CBaseSaveRequest
    {
        [OptionalField]
        private string AdvancedRepeatField;

        [OptionalField]
        private string AdvancedRepeatDurationField;

        [OptionalField]
        private string AdvancedRepeatEveryField;

        [OptionalField]
        private string AdvancedStopField;

        [OptionalField]
        private string AdvancedStopOnField;

        [OptionalField]
        private string DailyRecurEveryDaysField;

        [OptionalField]
        private string EnabledField;

        [OptionalField]
        private string GUIDField;

        [OptionalField]
        private string[] MonthlyDaysOfMonthField;

        [OptionalField]
        private string[] MonthlyMonthsField;

        [OptionalField]
        private string[] MonthlyOnTheField;

        [OptionalField]
        private string[] MonthlyOnTheDaysOfWeekField;

        [OptionalField]
        private string MonthlyTypeField;

        [OptionalField]
        private string ScheduleTypeField;

        [OptionalField]
        private string ScopeField;

        [OptionalField]
        private string StartOnField;

        [OptionalField]
        private string WeeklyRecurEveryWeeksField;

        [OptionalField]
        private string[] WeeklyRecurEveryWeeksOnField;

        [DataMember]
        public string AdvancedRepeat
        {
            get { return AdvancedRepeatField; }
            set
            {
                if (!object.ReferenceEquals(AdvancedRepeatField, value))
                {
                    AdvancedRepeatField = value;
                    RaisePropertyChanged("AdvancedRepeat");
                }
            }
        }

        [DataMember]
        public string AdvancedRepeatDuration
        {
            get { return AdvancedRepeatDurationField; }
            set
            {
                if (!object.ReferenceEquals(AdvancedRepeatDurationField, value))
                {
                    AdvancedRepeatDurationField = value;
                    RaisePropertyChanged("AdvancedRepeatDuration");
                }
            }
        }

        [DataMember]
        public string AdvancedRepeatEvery
        {
            get { return AdvancedRepeatEveryField; }
            set
            {
                if (!object.ReferenceEquals(AdvancedRepeatEveryField, value))
                {
                    AdvancedRepeatEveryField = value;
                    RaisePropertyChanged("AdvancedRepeatEvery");
                }
            }
        }

        [DataMember]
        public string AdvancedStop
        {
            get { return AdvancedStopField; }
            set
            {
                if (!object.ReferenceEquals(AdvancedStopField, value))
                {
                    AdvancedStopField = value;
                    RaisePropertyChanged("AdvancedStop");
                }
            }
        }

        [DataMember]
        public string AdvancedStopOn
        {
            get { return AdvancedStopOnField; }
            set
            {
                if (!object.ReferenceEquals(AdvancedStopOnField, value))
                {
                    AdvancedStopOnField = value;
                    RaisePropertyChanged("AdvancedStopOn");
                }
            }
        }

        [DataMember]
        public string DailyRecurEveryDays
        {
            get { return DailyRecurEveryDaysField; }
            set
            {
                if (!object.ReferenceEquals(DailyRecurEveryDaysField, value))
                {
                    DailyRecurEveryDaysField = value;
                    RaisePropertyChanged("DailyRecurEveryDays");
                }
            }
        }

        [DataMember]
        public string Enabled
        {
            get { return EnabledField; }
            set
            {
                if (!object.ReferenceEquals(EnabledField, value))
                {
                    EnabledField = value;
                    RaisePropertyChanged("Enabled");
                }
            }
        }

        [DataMember]
        public string GUID
        {
            get { return GUIDField; }
            set
            {
                if (!object.ReferenceEquals(GUIDField, value))
                {
                    GUIDField = value;
                    RaisePropertyChanged("GUID");
                }
            }
        }

        [DataMember]
        public string[] MonthlyDaysOfMonth
        {
            get { return MonthlyDaysOfMonthField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyDaysOfMonthField, value))
                {
                    MonthlyDaysOfMonthField = value;
                    RaisePropertyChanged("MonthlyDaysOfMonth");
                }
            }
        }

        [DataMember]
        public string[] MonthlyMonths
        {
            get { return MonthlyMonthsField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyMonthsField, value))
                {
                    MonthlyMonthsField = value;
                    RaisePropertyChanged("MonthlyMonths");
                }
            }
        }

        [DataMember]
        public string[] MonthlyOnThe
        {
            get { return MonthlyOnTheField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyOnTheField, value))
                {
                    MonthlyOnTheField = value;
                    RaisePropertyChanged("MonthlyOnThe");
                }
            }
        }

        [DataMember]
        public string[] MonthlyOnTheDaysOfWeek
        {
            get { return MonthlyOnTheDaysOfWeekField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyOnTheDaysOfWeekField, value))
                {
                    MonthlyOnTheDaysOfWeekField = value;
                    RaisePropertyChanged("MonthlyOnTheDaysOfWeek");
                }
            }
        }

        [DataMember]
        public string MonthlyType
        {
            get { return MonthlyTypeField; }
            set
            {
                if (!object.ReferenceEquals(MonthlyTypeField, value))
                {
                    MonthlyTypeField = value;
                    RaisePropertyChanged("MonthlyType");
                }
            }
        }

        [DataMember]
        public string ScheduleType
        {
            get { return ScheduleTypeField; }
            set
            {
                if (!object.ReferenceEquals(ScheduleTypeField, value))
                {
                    ScheduleTypeField = value;
                    RaisePropertyChanged("ScheduleType");
                }
            }
        }

        [DataMember]
        public string Scope
        {
            get { return ScopeField; }
            set
            {
                if (!object.ReferenceEquals(ScopeField, value))
                {
                    ScopeField = value;
                    RaisePropertyChanged("Scope");
                }
            }
        }

        [DataMember]
        public string StartOn
        {
            get { return StartOnField; }
            set
            {
                if (!object.ReferenceEquals(StartOnField, value))
                {
                    StartOnField = value;
                    RaisePropertyChanged("StartOn");
                }
            }
        }

        [DataMember]
        public string WeeklyRecurEveryWeeks
        {
            get { return WeeklyRecurEveryWeeksField; }
            set
            {
                if (!object.ReferenceEquals(WeeklyRecurEveryWeeksField, value))
                {
                    WeeklyRecurEveryWeeksField = value;
                    RaisePropertyChanged("WeeklyRecurEveryWeeks");
                }
            }
        }

        [DataMember]
        public string[] WeeklyRecurEveryWeeksOn
        {
            get { return WeeklyRecurEveryWeeksOnField; }
            set
            {
                if (!object.ReferenceEquals(WeeklyRecurEveryWeeksOnField, value))
                {
                    WeeklyRecurEveryWeeksOnField = value;
                    RaisePropertyChanged("WeeklyRecurEveryWeeksOn");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SaveScheduleJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class SaveScheduleJSONResponse : CBaseResponse
    {
        [OptionalField]
        private string GUIDField;

        [DataMember]
        public string GUID
        {
            get { return GUIDField; }
            set
            {
                if (!object.ReferenceEquals(GUIDField, value))
                {
                    GUIDField = value;
                    RaisePropertyChanged("GUID");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DeleteScheduleJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class DeleteScheduleJSONResponse : CBaseResponse
    {
        [OptionalField]
        private string DeletedNameField;

        [DataMember]
        public string DeletedName
        {
            get { return DeletedNameField; }
            set
            {
                if (!object.ReferenceEquals(DeletedNameField, value))
                {
                    DeletedNameField = value;
                    RaisePropertyChanged("DeletedName");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GetMultipleNextRunTimesJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetMultipleNextRunTimesJSONResponse : CBaseResponse
    {
        [OptionalField]
        private long LastRunTimeTickField;

        [OptionalField]
        private object[][][] NextRunTimesField;

        [OptionalField]
        private ScheduleSettings SSettingsField;

        [DataMember]
        public long LastRunTimeTick
        {
            get { return LastRunTimeTickField; }
            set
            {
                if (!LastRunTimeTickField.Equals(value))
                {
                    LastRunTimeTickField = value;
                    RaisePropertyChanged("LastRunTimeTick");
                }
            }
        }

        [DataMember]
        public object[][][] NextRunTimes
        {
            get { return NextRunTimesField; }
            set
            {
                if (!object.ReferenceEquals(NextRunTimesField, value))
                {
                    NextRunTimesField = value;
                    RaisePropertyChanged("NextRunTimes");
                }
            }
        }

        [DataMember]
        public ScheduleSettings SSettings
        {
            get { return SSettingsField; }
            set
            {
                if (!object.ReferenceEquals(SSettingsField, value))
                {
                    SSettingsField = value;
                    RaisePropertyChanged("SSettings");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GetAllMonitoringTasksJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetAllMonitoringTasksJSONResponse : CBaseResponse
    {
        [OptionalField]
        private SchedulerWindowsServiceTask[] TasksField;

        [DataMember]
        public SchedulerWindowsServiceTask[] Tasks
        {
            get { return TasksField; }
            set
            {
                if (!object.ReferenceEquals(TasksField, value))
                {
                    TasksField = value;
                    RaisePropertyChanged("Tasks");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RemoveAllMonitoringTasksJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class RemoveAllMonitoringTasksJSONResponse : CBaseResponse
    {
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CreateMonitoringTaskJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class CreateMonitoringTaskJSONResponse : CBaseResponse
    {
        [OptionalField]
        private string GUIDField;

        [DataMember]
        public string GUID
        {
            get { return GUIDField; }
            set
            {
                if (!object.ReferenceEquals(GUIDField, value))
                {
                    GUIDField = value;
                    RaisePropertyChanged("GUID");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UpdateMonitoringTaskJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class UpdateMonitoringTaskJSONResponse : CBaseResponse
    {
        [OptionalField]
        private string GUIDField;

        [DataMember]
        public string GUID
        {
            get { return GUIDField; }
            set
            {
                if (!object.ReferenceEquals(GUIDField, value))
                {
                    GUIDField = value;
                    RaisePropertyChanged("GUID");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RemoveMonitoringTaskJSONResponse", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class RemoveMonitoringTaskJSONResponse : CBaseResponse
    {
    }
}

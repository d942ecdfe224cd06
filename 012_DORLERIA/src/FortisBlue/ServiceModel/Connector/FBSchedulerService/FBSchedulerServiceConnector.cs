using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "ResultInfo", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [SerializableAttribute()]
    public class ResultInfo : object, IExtensibleDataObject, INotifyPropertyChanged
    {

        [NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;

        [OptionalFieldAttribute()]
        private string ResultCodeField;

        [OptionalFieldAttribute()]
        private string ResultDetailField;

        [OptionalFieldAttribute()]
        private string ResultMessageField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMemberAttribute()]
        public string ResultCode
        {
            get
            {
                return this.ResultCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ResultCodeField, value) != true))
                {
                    this.ResultCodeField = value;
                    this.RaisePropertyChanged("ResultCode");
                }
            }
        }

        [DataMemberAttribute()]
        public string ResultDetail
        {
            get
            {
                return this.ResultDetailField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ResultDetailField, value) != true))
                {
                    this.ResultDetailField = value;
                    this.RaisePropertyChanged("ResultDetail");
                }
            }
        }

        [DataMemberAttribute()]
        public string ResultMessage
        {
            get
            {
                return this.ResultMessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ResultMessageField, value) != true))
                {
                    this.ResultMessageField = value;
                    this.RaisePropertyChanged("ResultMessage");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "ScheduleSettings", Namespace = "http://schemas.datacontract.org/2004/07/SchedulerLib")]
    [SerializableAttribute()]
    public class ScheduleSettings : object, IExtensibleDataObject, INotifyPropertyChanged
    {

        [NonSerializedAttribute()]
        private ExtensionDataObject extensionDataField;

        [OptionalFieldAttribute()]
        private string strAdvancedRepeatField;

        [OptionalFieldAttribute()]
        private string strAdvancedRepeatDurationField;

        [OptionalFieldAttribute()]
        private string strAdvancedRepeatEveryField;

        [OptionalFieldAttribute()]
        private string strAdvancedStopField;

        [OptionalFieldAttribute()]
        private string strAdvancedStopOnField;

        [OptionalFieldAttribute()]
        private string strDailyRecurEveryDaysField;

        [OptionalFieldAttribute()]
        private string strDescriptionField;

        [OptionalFieldAttribute()]
        private string strEnabledField;

        [OptionalFieldAttribute()]
        private string strGUIDField;

        [OptionalFieldAttribute()]
        private string strMonthlyDaysOfMonthField;

        [OptionalFieldAttribute()]
        private string strMonthlyMonthsField;

        [OptionalFieldAttribute()]
        private string strMonthlyOnTheField;

        [OptionalFieldAttribute()]
        private string strMonthlyOnTheDaysOfWeekField;

        [OptionalFieldAttribute()]
        private string strMonthlyTypeField;

        [OptionalFieldAttribute()]
        private string strNameField;

        [OptionalFieldAttribute()]
        private string strScheduleTypeField;

        [OptionalFieldAttribute()]
        private string strScopeField;

        [OptionalFieldAttribute()]
        private string strStartOnField;

        [OptionalFieldAttribute()]
        private string strWeeklyRecurEveryWeeksField;

        [OptionalFieldAttribute()]
        private string strWeeklyRecurEveryWeeksOnField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMemberAttribute()]
        public string strAdvancedRepeat
        {
            get
            {
                return this.strAdvancedRepeatField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strAdvancedRepeatField, value) != true))
                {
                    this.strAdvancedRepeatField = value;
                    this.RaisePropertyChanged("strAdvancedRepeat");
                }
            }
        }

        [DataMemberAttribute()]
        public string strAdvancedRepeatDuration
        {
            get
            {
                return this.strAdvancedRepeatDurationField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strAdvancedRepeatDurationField, value) != true))
                {
                    this.strAdvancedRepeatDurationField = value;
                    this.RaisePropertyChanged("strAdvancedRepeatDuration");
                }
            }
        }

        [DataMemberAttribute()]
        public string strAdvancedRepeatEvery
        {
            get
            {
                return this.strAdvancedRepeatEveryField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strAdvancedRepeatEveryField, value) != true))
                {
                    this.strAdvancedRepeatEveryField = value;
                    this.RaisePropertyChanged("strAdvancedRepeatEvery");
                }
            }
        }

        [DataMemberAttribute()]
        public string strAdvancedStop
        {
            get
            {
                return this.strAdvancedStopField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strAdvancedStopField, value) != true))
                {
                    this.strAdvancedStopField = value;
                    this.RaisePropertyChanged("strAdvancedStop");
                }
            }
        }

        [DataMemberAttribute()]
        public string strAdvancedStopOn
        {
            get
            {
                return this.strAdvancedStopOnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strAdvancedStopOnField, value) != true))
                {
                    this.strAdvancedStopOnField = value;
                    this.RaisePropertyChanged("strAdvancedStopOn");
                }
            }
        }

        [DataMemberAttribute()]
        public string strDailyRecurEveryDays
        {
            get
            {
                return this.strDailyRecurEveryDaysField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strDailyRecurEveryDaysField, value) != true))
                {
                    this.strDailyRecurEveryDaysField = value;
                    this.RaisePropertyChanged("strDailyRecurEveryDays");
                }
            }
        }

        [DataMemberAttribute()]
        public string strDescription
        {
            get
            {
                return this.strDescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strDescriptionField, value) != true))
                {
                    this.strDescriptionField = value;
                    this.RaisePropertyChanged("strDescription");
                }
            }
        }

        [DataMemberAttribute()]
        public string strEnabled
        {
            get
            {
                return this.strEnabledField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strEnabledField, value) != true))
                {
                    this.strEnabledField = value;
                    this.RaisePropertyChanged("strEnabled");
                }
            }
        }

        [DataMemberAttribute()]
        public string strGUID
        {
            get
            {
                return this.strGUIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strGUIDField, value) != true))
                {
                    this.strGUIDField = value;
                    this.RaisePropertyChanged("strGUID");
                }
            }
        }

        [DataMemberAttribute()]
        public string strMonthlyDaysOfMonth
        {
            get
            {
                return this.strMonthlyDaysOfMonthField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strMonthlyDaysOfMonthField, value) != true))
                {
                    this.strMonthlyDaysOfMonthField = value;
                    this.RaisePropertyChanged("strMonthlyDaysOfMonth");
                }
            }
        }

        [DataMemberAttribute()]
        public string strMonthlyMonths
        {
            get
            {
                return this.strMonthlyMonthsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strMonthlyMonthsField, value) != true))
                {
                    this.strMonthlyMonthsField = value;
                    this.RaisePropertyChanged("strMonthlyMonths");
                }
            }
        }

        [DataMemberAttribute()]
        public string strMonthlyOnThe
        {
            get
            {
                return this.strMonthlyOnTheField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strMonthlyOnTheField, value) != true))
                {
                    this.strMonthlyOnTheField = value;
                    this.RaisePropertyChanged("strMonthlyOnThe");
                }
            }
        }

        [DataMemberAttribute()]
        public string strMonthlyOnTheDaysOfWeek
        {
            get
            {
                return this.strMonthlyOnTheDaysOfWeekField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strMonthlyOnTheDaysOfWeekField, value) != true))
                {
                    this.strMonthlyOnTheDaysOfWeekField = value;
                    this.RaisePropertyChanged("strMonthlyOnTheDaysOfWeek");
                }
            }
        }

        [DataMemberAttribute()]
        public string strMonthlyType
        {
            get
            {
                return this.strMonthlyTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strMonthlyTypeField, value) != true))
                {
                    this.strMonthlyTypeField = value;
                    this.RaisePropertyChanged("strMonthlyType");
                }
            }
        }

        [DataMemberAttribute()]
        public string strName
        {
            get
            {
                return this.strNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strNameField, value) != true))
                {
                    this.strNameField = value;
                    this.RaisePropertyChanged("strName");
                }
            }
        }

        [DataMemberAttribute()]
        public string strScheduleType
        {
            get
            {
                return this.strScheduleTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strScheduleTypeField, value) != true))
                {
                    this.strScheduleTypeField = value;
                    this.RaisePropertyChanged("strScheduleType");
                }
            }
        }

        [DataMemberAttribute()]
        public string strScope
        {
            get
            {
                return this.strScopeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strScopeField, value) != true))
                {
                    this.strScopeField = value;
                    this.RaisePropertyChanged("strScope");
                }
            }
        }

        [DataMemberAttribute()]
        public string strStartOn
        {
            get
            {
                return this.strStartOnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strStartOnField, value) != true))
                {
                    this.strStartOnField = value;
                    this.RaisePropertyChanged("strStartOn");
                }
            }
        }

        [DataMemberAttribute()]
        public string strWeeklyRecurEveryWeeks
        {
            get
            {
                return this.strWeeklyRecurEveryWeeksField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strWeeklyRecurEveryWeeksField, value) != true))
                {
                    this.strWeeklyRecurEveryWeeksField = value;
                    this.RaisePropertyChanged("strWeeklyRecurEveryWeeks");
                }
            }
        }

        [DataMemberAttribute()]
        public string strWeeklyRecurEveryWeeksOn
        {
            get
            {
                return this.strWeeklyRecurEveryWeeksOnField;
            }
            set
            {
                if ((object.ReferenceEquals(this.strWeeklyRecurEveryWeeksOnField, value) != true))
                {
                    this.strWeeklyRecurEveryWeeksOnField = value;
                    this.RaisePropertyChanged("strWeeklyRecurEveryWeeksOn");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SchedulerWebServicesClient : System.ServiceModel.ClientBase<DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.ISchedulerWebServices>, DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService.ISchedulerWebServices
    {

        public SchedulerWebServicesClient()
        {
        }

        public SchedulerWebServicesClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public SchedulerWebServicesClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SchedulerWebServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SchedulerWebServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public GetAllSchedulesJSONResponse GetAllSchedulesJSON(GetAllSchedulesJSONRequest request)
        {
            return base.Channel.GetAllSchedulesJSON(request);
        }

        public SaveScheduleJSONResponse SaveScheduleJSON(SaveScheduleJSONRequest request)
        {
            return base.Channel.SaveScheduleJSON(request);
        }

        public DeleteScheduleJSONResponse DeleteScheduleJSON(DeleteScheduleJSONRequest request)
        {
            return base.Channel.DeleteScheduleJSON(request);
        }

        public GetMultipleNextRunTimesJSONResponse GetMultipleNextRunTimesJSON(GetMultipleNextRunTimesJSONRequest request)
        {
            return base.Channel.GetMultipleNextRunTimesJSON(request);
        }

        public GetAllMonitoringTasksJSONResponse GetAllMonitoringTasksJSON(GetAllMonitoringTasksJSONRequest request)
        {
            return base.Channel.GetAllMonitoringTasksJSON(request);
        }

        public RemoveAllMonitoringTasksJSONResponse RemoveAllMonitoringTasksJSON(RemoveAllMonitoringTasksJSONRequest request)
        {
            return base.Channel.RemoveAllMonitoringTasksJSON(request);
        }

        public CreateMonitoringTaskJSONResponse CreateMonitoringTaskJSON(CreateMonitoringTaskJSONRequest request)
        {
            return base.Channel.CreateMonitoringTaskJSON(request);
        }

        public UpdateMonitoringTaskJSONResponse UpdateMonitoringTaskJSON(UpdateMonitoringTaskJSONRequest request)
        {
            return base.Channel.UpdateMonitoringTaskJSON(request);
        }

        public RemoveMonitoringTaskJSONResponse RemoveMonitoringTaskJSON(RemoveMonitoringTaskJSONRequest request)
        {
            return base.Channel.RemoveMonitoringTaskJSON(request);
        }
    }
}

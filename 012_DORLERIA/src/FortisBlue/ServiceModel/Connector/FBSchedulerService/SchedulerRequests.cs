using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService
{
    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UserInfo", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public class UserInfo : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string AuthenticationTokenField;

        [OptionalField]
        private string IPAddressField;

        [OptionalField]
        private string PasswordField;

        [OptionalField]
        private string ProductIDField;

        [OptionalField]
        private string SessionIDField;

        [OptionalField]
        private string UserNameField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string AuthenticationToken
        {
            get { return AuthenticationTokenField; }
            set
            {
                if (!object.ReferenceEquals(AuthenticationTokenField, value))
                {
                    AuthenticationTokenField = value;
                    RaisePropertyChanged("AuthenticationToken");
                }
            }
        }

        [DataMember]
        public string IPAddress
        {
            get { return IPAddressField; }
            set
            {
                if (!object.ReferenceEquals(IPAddressField, value))
                {
                    IPAddressField = value;
                    RaisePropertyChanged("IPAddress");
                }
            }
        }

        [DataMember]
        public string Password
        {
            get { return PasswordField; }
            set
            {
                if (!object.ReferenceEquals(PasswordField, value))
                {
                    PasswordField = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        [DataMember]
        public string ProductID
        {
            get { return ProductIDField; }
            set
            {
                if (!object.ReferenceEquals(ProductIDField, value))
                {
                    ProductIDField = value;
                    RaisePropertyChanged("ProductID");
                }
            }
        }

        [DataMember]
        public string SessionID
        {
            get { return SessionIDField; }
            set
            {
                if (!object.ReferenceEquals(SessionIDField, value))
                {
                    SessionIDField = value;
                    RaisePropertyChanged("SessionID");
                }
            }
        }

        [DataMember]
        public string UserName
        {
            get { return UserNameField; }
            set
            {
                if (!object.ReferenceEquals(UserNameField, value))
                {
                    UserNameField = value;
                    RaisePropertyChanged("UserName");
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
    [DataContract(Name = "CBaseRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [KnownType(typeof(GetAllSchedulesJSONRequest))]
    [KnownType(typeof(DeleteScheduleJSONRequest))]
    [KnownType(typeof(GetMultipleNextRunTimesJSONRequest))]
    [KnownType(typeof(GetAllMonitoringTasksJSONRequest))]
    [KnownType(typeof(RemoveAllMonitoringTasksJSONRequest))]
    [KnownType(typeof(CreateMonitoringTaskJSONRequest))]
    [KnownType(typeof(UpdateMonitoringTaskJSONRequest))]
    [KnownType(typeof(RemoveMonitoringTaskJSONRequest))]
    public class CBaseRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private UserInfo UserInfoField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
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
    [DataContract(Name = "GetAllSchedulesJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetAllSchedulesJSONRequest : CBaseRequest
    {
        [OptionalField]
        private string GUIDField;

        [OptionalField]
        private string[] ScopesField;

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
        public string[] Scopes
        {
            get { return ScopesField; }
            set
            {
                if (!object.ReferenceEquals(ScopesField, value))
                {
                    ScopesField = value;
                    RaisePropertyChanged("Scopes");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DeleteScheduleJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class DeleteScheduleJSONRequest : CBaseRequest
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
    [DataContract(Name = "GetMultipleNextRunTimesJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetMultipleNextRunTimesJSONRequest : CBaseRequest
    {
        [OptionalField]
        private string GUIDField;

        [OptionalField]
        private int NumberToGetField;

        [OptionalField]
        private long StartTimeTickField;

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
        public int NumberToGet
        {
            get { return NumberToGetField; }
            set
            {
                if (!NumberToGetField.Equals(value))
                {
                    NumberToGetField = value;
                    RaisePropertyChanged("NumberToGet");
                }
            }
        }

        [DataMember]
        public long StartTimeTick
        {
            get { return StartTimeTickField; }
            set
            {
                if (!StartTimeTickField.Equals(value))
                {
                    StartTimeTickField = value;
                    RaisePropertyChanged("StartTimeTick");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GetAllMonitoringTasksJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetAllMonitoringTasksJSONRequest : CBaseRequest
    {
        [OptionalField]
        private string GUIDField;

        [OptionalField]
        private enumTaskType TaskTypeField;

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
        public enumTaskType TaskType
        {
            get { return TaskTypeField; }
            set
            {
                if (!TaskTypeField.Equals(value))
                {
                    TaskTypeField = value;
                    RaisePropertyChanged("TaskType");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RemoveAllMonitoringTasksJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class RemoveAllMonitoringTasksJSONRequest : CBaseRequest
    {
        [OptionalField]
        private enumTaskType TaskTypeField;

        [DataMember]
        public enumTaskType TaskType
        {
            get { return TaskTypeField; }
            set
            {
                if (!TaskTypeField.Equals(value))
                {
                    TaskTypeField = value;
                    RaisePropertyChanged("TaskType");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CreateMonitoringTaskJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class CreateMonitoringTaskJSONRequest : CBaseRequest
    {
        [OptionalField]
        private SchedulerWindowsServiceTask TaskField;

        [DataMember]
        public SchedulerWindowsServiceTask Task
        {
            get { return TaskField; }
            set
            {
                if (!object.ReferenceEquals(TaskField, value))
                {
                    TaskField = value;
                    RaisePropertyChanged("Task");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UpdateMonitoringTaskJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class UpdateMonitoringTaskJSONRequest : CBaseRequest
    {
        [OptionalField]
        private SchedulerWindowsServiceTask TaskField;

        [DataMember]
        public SchedulerWindowsServiceTask Task
        {
            get { return TaskField; }
            set
            {
                if (!object.ReferenceEquals(TaskField, value))
                {
                    TaskField = value;
                    RaisePropertyChanged("Task");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RemoveMonitoringTaskJSONRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class RemoveMonitoringTaskJSONRequest : CBaseRequest
    {
        [OptionalField]
        private SchedulerWindowsServiceTask TaskField;

        [DataMember]
        public SchedulerWindowsServiceTask Task
        {
            get { return TaskField; }
            set
            {
                if (!object.ReferenceEquals(TaskField, value))
                {
                    TaskField = value;
                    RaisePropertyChanged("Task");
                }
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SchedulerWindowsService.Task", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class SchedulerWindowsServiceTask : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string DescriptionField;

        [OptionalField]
        private string GUIDField;

        [OptionalField]
        private string NameField;

        [OptionalField]
        private object[] OptionsField;

        [OptionalField]
        private object[] SchedulesField;

        [OptionalField]
        private enumTaskType TaskTypeField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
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
        public object[] Options
        {
            get { return OptionsField; }
            set
            {
                if (!object.ReferenceEquals(OptionsField, value))
                {
                    OptionsField = value;
                    RaisePropertyChanged("Options");
                }
            }
        }

        [DataMember]
        public object[] Schedules
        {
            get { return SchedulesField; }
            set
            {
                if (!object.ReferenceEquals(SchedulesField, value))
                {
                    SchedulesField = value;
                    RaisePropertyChanged("Schedules");
                }
            }
        }

        [DataMember]
        public enumTaskType TaskType
        {
            get { return TaskTypeField; }
            set
            {
                if (!TaskTypeField.Equals(value))
                {
                    TaskTypeField = value;
                    RaisePropertyChanged("TaskType");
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
    [DataContract(Name = "GetInitialTaskListToMonitorJSONGenericRequest", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    public class GetInitialTaskListToMonitorJSONGenericRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string AuthGUIDField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string AuthGUID
        {
            get { return AuthGUIDField; }
            set
            {
                if (!object.ReferenceEquals(AuthGUIDField, value))
                {
                    AuthGUIDField = value;
                    RaisePropertyChanged("AuthGUID");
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
}

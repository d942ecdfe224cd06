namespace UserClient.AdminWCFService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaveScheduleJSONRequest", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.SchedulerService")]
    [System.SerializableAttribute()]
    public class SaveScheduleJSONRequest : CBaseSaveRequest {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdvancedRepeatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdvancedRepeatDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdvancedRepeatEveryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdvancedStopField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdvancedStopOnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DailyRecurEveryDaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] MonthlyDaysOfMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] MonthlyMonthsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] MonthlyOnTheField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] MonthlyOnTheDaysOfWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MonthlyTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScheduleTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ScopeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StartOnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WeeklyRecurEveryWeeksField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] WeeklyRecurEveryWeeksOnField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AdvancedRepeat {
            get {
                return this.AdvancedRepeatField;
            }
            set {
                if ((object.ReferenceEquals(this.AdvancedRepeatField, value) != true)) {
                    this.AdvancedRepeatField = value;
                    this.RaisePropertyChanged("AdvancedRepeat");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AdvancedRepeatDuration {
            get {
                return this.AdvancedRepeatDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.AdvancedRepeatDurationField, value) != true)) {
                    this.AdvancedRepeatDurationField = value;
                    this.RaisePropertyChanged("AdvancedRepeatDuration");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AdvancedRepeatEvery {
            get {
                return this.AdvancedRepeatEveryField;
            }
            set {
                if ((object.ReferenceEquals(this.AdvancedRepeatEveryField, value) != true)) {
                    this.AdvancedRepeatEveryField = value;
                    this.RaisePropertyChanged("AdvancedRepeatEvery");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AdvancedStop {
            get {
                return this.AdvancedStopField;
            }
            set {
                if ((object.ReferenceEquals(this.AdvancedStopField, value) != true)) {
                    this.AdvancedStopField = value;
                    this.RaisePropertyChanged("AdvancedStop");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AdvancedStopOn {
            get {
                return this.AdvancedStopOnField;
            }
            set {
                if ((object.ReferenceEquals(this.AdvancedStopOnField, value) != true)) {
                    this.AdvancedStopOnField = value;
                    this.RaisePropertyChanged("AdvancedStopOn");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DailyRecurEveryDays {
            get {
                return this.DailyRecurEveryDaysField;
            }
            set {
                if ((object.ReferenceEquals(this.DailyRecurEveryDaysField, value) != true)) {
                    this.DailyRecurEveryDaysField = value;
                    this.RaisePropertyChanged("DailyRecurEveryDays");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Enabled {
            get {
                return this.EnabledField;
            }
            set {
                if ((object.ReferenceEquals(this.EnabledField, value) != true)) {
                    this.EnabledField = value;
                    this.RaisePropertyChanged("Enabled");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] MonthlyDaysOfMonth {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] MonthlyMonths {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] MonthlyOnThe {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] MonthlyOnTheDaysOfWeek {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MonthlyType {
            get {
                return this.MonthlyTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.MonthlyTypeField, value) != true)) {
                    this.MonthlyTypeField = value;
                    this.RaisePropertyChanged("MonthlyType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ScheduleType {
            get {
                return this.ScheduleTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleTypeField, value) != true)) {
                    this.ScheduleTypeField = value;
                    this.RaisePropertyChanged("ScheduleType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Scope {
            get {
                return this.ScopeField;
            }
            set {
                if ((object.ReferenceEquals(this.ScopeField, value) != true)) {
                    this.ScopeField = value;
                    this.RaisePropertyChanged("Scope");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StartOn {
            get {
                return this.StartOnField;
            }
            set {
                if ((object.ReferenceEquals(this.StartOnField, value) != true)) {
                    this.StartOnField = value;
                    this.RaisePropertyChanged("StartOn");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WeeklyRecurEveryWeeks {
            get {
                return this.WeeklyRecurEveryWeeksField;
            }
            set {
                if ((object.ReferenceEquals(this.WeeklyRecurEveryWeeksField, value) != true)) {
                    this.WeeklyRecurEveryWeeksField = value;
                    this.RaisePropertyChanged("WeeklyRecurEveryWeeks");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] WeeklyRecurEveryWeeksOn {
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
}

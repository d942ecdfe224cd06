using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SchedulingField
    {
        /// <summary>
        /// Declared explicitly because the full constructor removes the implicit parameterless one.
        /// </summary>
        public SchedulingField()
        {
        }

        /// <summary>
        /// Takes an FTBSchedule row (ID, setting, schedule, next run, run-as user, status, occurrences,
        /// timestamp) with the run-as user name, the setting it runs and the row dates.
        /// </summary>
        public SchedulingField(Guid scheduleId, Guid settingsId, object schedule, Guid runAsID, string runAs, DateTime dateTime, ScheduleStatus status, int occurrences, DORLERIA.Fortis.Rowver timeStamp, int settingsSubType, string settingName, object savedSetting, DateTime dateCreated, DateTime dateModified, string description)
        {
            ScheduleId = scheduleId;
            SettingsId = settingsId;
            Schedule = schedule;
            RunAsID = runAsID;
            RunAs = runAs;
            DateTime = dateTime;
            Status = status;
            Occurrences = occurrences;
            TimeStamp = timeStamp;
            SettingsSubType = settingsSubType;
            SettingName = settingName;
            SavedSetting = savedSetting;
            DateCreated = dateCreated;
            DateModified = dateModified;
            Description = description;
        }

        /// <summary>
        /// This property shares its name with System.DateTime; C# still resolves the type name in
        /// the declarations below.
        /// </summary>
        public DateTime DateTime { get; set; }
        public string Description { get; set; }
        public int Occurrences { get; set; }
        public string RunAs { get; set; }
        public Guid ScheduleId { get; set; }
        public string SettingName { get; set; }
        public Guid SettingsId { get; set; }
        /// <summary>
        /// Held as int, whereas SavedSettingsField.SettingsSubType is a CaptureSource; moving
        /// values between them needs a cast.
        /// </summary>
        public int SettingsSubType { get; set; }
        public ScheduleStatus Status { get; set; }
        public DORLERIA.Fortis.Rowver TimeStamp { get; set; }
        /// <summary>
        /// SavedSetting and Schedule are typed as object, so readers must cast to the concrete
        /// type.
        /// </summary>
        public object SavedSetting { get; set; }
        public object Schedule { get; set; }
        public Guid RunAsID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SchedulingField
    {
        public DateTime DateTime { get; set; }
        public string Description { get; set; }
        public int Occurrences { get; set; }
        public string RunAs { get; set; }
        public Guid ScheduleId { get; set; }
        public string SettingName { get; set; }
        public Guid SettingsId { get; set; }
        public int SettingsSubType { get; set; }
        public int Status { get; set; }
        public DORLERIA.Fortis.Rowver TimeStamp { get; set; }
        public object SavedSetting { get; set; }
        public object Schedule { get; set; }
    }
}

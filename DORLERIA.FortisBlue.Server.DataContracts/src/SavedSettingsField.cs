using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SavedSettingsField
    {
        /// <summary>
        /// Declared explicitly because the full constructor removes the implicit parameterless one.
        /// </summary>
        public SavedSettingsField()
        {
        }

        /// <summary>
        /// Takes an FTBSetting row in column order; Scheduled tells whether a schedule uses the setting.
        /// </summary>
        public SavedSettingsField(Guid id, Guid ownerID, string name, SettingType settingsType, CaptureSource settingsSubType, SettingScheduled scheduled, object settingsObject, DateTime dateCreated, DateTime dateModified, DORLERIA.Fortis.Rowver timeStamp, string description)
        {
            ID = id;
            OwnerID = ownerID;
            Name = name;
            SettingsType = settingsType;
            SettingsSubType = settingsSubType;
            Scheduled = scheduled;
            SettingsObject = settingsObject;
            DateCreated = dateCreated;
            DateModified = dateModified;
            TimeStamp = timeStamp;
            Description = description;
        }

        public string Description { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public object SettingsObject { get; set; }
        public SettingType SettingsType { get; set; }
        /// <summary>
        /// SchedulingField uses the same Rowver type, while the SharePoint contracts hold
        /// timestamps as raw bytes.
        /// </summary>
        public DORLERIA.Fortis.Rowver TimeStamp { get; set; }
        public Guid OwnerID { get; set; }
        public CaptureSource SettingsSubType { get; set; }
        /// <summary>
        /// Reads as Scheduled, the enum's zero value, after the parameterless constructor.
        /// </summary>
        public SettingScheduled Scheduled { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
    }
}

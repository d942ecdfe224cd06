using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SavedSettingsField
    {
        public string Description { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public object SettingsObject { get; set; }
        public int SettingsType { get; set; }
        public DORLERIA.Fortis.Rowver TimeStamp { get; set; }
        public Guid OwnerID { get; set; }
    }
}

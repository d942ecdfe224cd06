using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DataField
    {
        public Guid fieldID { get; set; }
        public Guid pickListID { get; set; }
        public bool picklistID_IsNested { get; set; }
    }
}

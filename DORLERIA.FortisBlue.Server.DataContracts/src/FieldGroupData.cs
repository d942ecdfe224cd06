using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FieldGroupData
    {
        public object[][] FieldData { get; set; }
        public string Name { get; set; }
    }
}

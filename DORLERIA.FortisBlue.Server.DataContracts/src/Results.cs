using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class Results
    {
        public Field[] Fields { get; set; }
        public FieldGroup[] FieldGroups { get; set; }
    }
}

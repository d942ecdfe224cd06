using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class TypedObjectBase : Base
    {
        public object[] FieldData { get; set; }
        public FieldGroupData[] FieldGroupData { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// An object of a document type: FieldData holds the raw field values (DateTime, numbers,
    /// strings) in the order of the type's fields.
    /// </summary>
    [Serializable]
    public class TypedObjectBase : Base
    {
        public object[] FieldData { get; set; }
        public FieldGroupData[] FieldGroupData { get; set; }
    }
}

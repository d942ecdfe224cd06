using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The rows of one field group; each row holds the raw values of the group's fields.
    /// </summary>
    [Serializable]
    public class FieldGroupData
    {
        public object[][] FieldData { get; set; }
        public string Name { get; set; }
    }
}

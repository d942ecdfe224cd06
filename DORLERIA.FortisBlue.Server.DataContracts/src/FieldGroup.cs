using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// A named group of Field entries; Fields stays null until assigned.
    /// </summary>
    [Serializable]
    public class FieldGroup
    {
        public Field[] Fields { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
    }
}

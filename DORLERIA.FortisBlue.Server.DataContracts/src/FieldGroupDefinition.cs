using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Definition-side counterpart of FieldGroup; Fields stays null until assigned.
    /// </summary>
    [Serializable]
    public class FieldGroupDefinition
    {
        public FieldDefinition[] Fields { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
    }
}

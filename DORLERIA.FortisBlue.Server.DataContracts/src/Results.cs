using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The fields and field groups of the type that a result set is shown with.
    /// </summary>
    [Serializable]
    public class Results
    {
        public Field[] Fields { get; set; }
        public FieldGroup[] FieldGroups { get; set; }
    }
}

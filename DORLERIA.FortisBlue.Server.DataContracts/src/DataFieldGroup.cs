using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DataFieldGroup
    {
        /// <summary>
        /// A jagged object array, so each row can have its own length.
        /// </summary>
        public object[][] fieldGroupData { get; set; }
        public DataField[] fieldGroupFields { get; set; }
        public Guid fieldGroupID { get; set; }
        public string fieldGroupName { get; set; }
    }
}

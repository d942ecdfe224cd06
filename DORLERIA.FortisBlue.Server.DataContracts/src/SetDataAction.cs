using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SetDataAction
    {
        public Guid FieldID { get; set; }
        /// <summary>
        /// The value is carried as a string whatever the target field's type.
        /// </summary>
        public string SetData { get; set; }
        public Guid TypeID { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DeleteAction
    {
        /// <summary>
        /// A single string, and this class does not interpret its content.
        /// </summary>
        public string DeleteData { get; set; }
    }
}

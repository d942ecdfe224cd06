using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SystemField
    {
        /// <summary>
        /// DataType is a plain string; nothing here checks it against known types.
        /// </summary>
        public string DataType { get; set; }
        public string Name { get; set; }
        public bool ReadOnly { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SystemFieldColumn
    {
        public string Name { get; set; }
        /// <summary>
        /// Order defaults to zero; nothing here keeps the values unique across columns.
        /// </summary>
        public int Order { get; set; }
    }
}

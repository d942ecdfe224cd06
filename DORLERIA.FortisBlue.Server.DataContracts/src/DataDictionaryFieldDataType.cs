using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DataDictionaryFieldDataType
    {
        /// <summary>
        /// Null on a new instance, and an empty list is a separate state.
        /// </summary>
        public string[] InputSources { get; set; }
        public string Name { get; set; }
    }
}

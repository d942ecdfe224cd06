using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DatabaseLookupDefinition
    {
        public Guid[] DatabaseLookupFields { get; set; }
        /// <summary>
        /// Defaults to UseAllMappedFields, the zero member, when not set.
        /// </summary>
        public DatabaseLookupOptions SearchOptions { get; set; }
    }
}

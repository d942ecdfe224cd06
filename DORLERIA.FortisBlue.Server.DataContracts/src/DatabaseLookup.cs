using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DatabaseLookup
    {
        public string ConnectionString { get; set; }
        public string TableName { get; set; }
        public string SchemaName { get; set; }
        public DatabaseLookupMapping[] Mappings { get; set; }
        /// <summary>
        /// An enum, so it defaults to UseAllMappedFields when not set.
        /// </summary>
        public DatabaseLookupOptions Options { get; set; }
    }
}

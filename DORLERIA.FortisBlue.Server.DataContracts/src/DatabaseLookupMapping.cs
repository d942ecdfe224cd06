using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DatabaseLookupMapping
    {
        public Guid DDID { get; set; }
        /// <summary>
        /// Column name and type are strings, and nothing here checks them against DataType.
        /// </summary>
        public string ForeignDatabaseColumnName { get; set; }
        public string DataType { get; set; }
        public Guid FieldId { get; set; }
        public string FieldName { get; set; }
        public string ForeignDatabaseColumnType { get; set; }
    }
}

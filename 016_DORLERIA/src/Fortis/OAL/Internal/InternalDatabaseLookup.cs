using System;
using System.Data.SqlTypes;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// One mapping between a column in the external table and a document field.
    /// </summary>
    internal class InternalDatabaseLookupMapping
    {
        public string foreignDatabaseColumnName;
        public string foreignDatabaseColumnType;
        public Guid ddid;
        public Guid fieldId;
        public string fieldName;
        public string dataType;
        public InternalDatabaseLookupMapping(string foreignDatabaseColumnName, Guid ddid, string fieldname, Guid fieldid, string dataType, string foreignDatabaseColumnType)
        {
            this.ddid = ddid;
            this.foreignDatabaseColumnName = foreignDatabaseColumnName;
            this.foreignDatabaseColumnType = foreignDatabaseColumnType;
            this.fieldId = fieldid;
            this.fieldName = fieldname;
            this.dataType = dataType;
        }
    }
    /// <summary>
    /// Definition of an external table used as a lookup. The mappings stay null when none are
    /// supplied.
    /// </summary>
    internal class InternalDatabaseLookup
    {
        public string connectionString;
        public string tableName;
        public string schemaName;
        public InternalDatabaseLookupMapping[] mappings;
        public InternalDatabaseLookupOptions options;

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalDatabaseLookup"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="inMappings">The in mappings.</param>
        /// <param name="inOptions">The in options.</param>
        public InternalDatabaseLookup(string connectionString, string schemaName, string tableName, DatabaseLookupMapping[] inMappings, DatabaseLookupOptions inOptions)
        {
            this.connectionString = connectionString;
            this.tableName = tableName;
            this.schemaName = schemaName;
            if (inMappings != null)
            {
                mappings = new InternalDatabaseLookupMapping[inMappings.Length];
                // Each contract mapping is copied into an internal record in the same order, so
                // positions line up with the input.
                for (int i = 0; i < mappings.Length; i++)
                {
                    mappings[i] = new InternalDatabaseLookupMapping(inMappings[i].ForeignDatabaseColumnName, inMappings[i].DDID, inMappings[i].FieldName, inMappings[i].FieldId, inMappings[i].DataType, inMappings[i].ForeignDatabaseColumnType);
                }
            }
            // options is passed through unchanged.
            options = (InternalDatabaseLookupOptions)inOptions;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalDatabaseLookup"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="schemaName">Name of the schema.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="inMappings">The in mappings.</param>
        /// <param name="inOptions">The in options.</param>
        public InternalDatabaseLookup(string connectionString, string schemaName, string tableName, InternalDatabaseLookupMapping[] inMappings, InternalDatabaseLookupOptions inOptions)
        {
            this.connectionString = connectionString;
            this.tableName = tableName;
            this.schemaName = schemaName;
            this.mappings = inMappings;
            options = inOptions;
        }
    }
}

using System;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Internal form of a TypeDefinition contract. Array members stay null when the contract has no
    /// matching collection.
    /// </summary>
    internal class InternalType
    {
        public Guid typeID;
        public string typeName;
        public string description;
        public FileScrubMode fileScrubSetting;

        //the primary field
        public InternalField primaryField;

        // Timestamp for use in caching purposes
        public Rowver timeStamp;

        // Boolean flag for fulltext type
        public bool isFulltextType;

        // Boolean flag for versioned type
        public bool isVersionedType;

        // Boolean flag for folder/document type
        public bool isFolderType;

        // Icon ID
        public Guid iconID;

        // ParentTypeID (type is a child of other type)
        public Guid parentTypeID;

        // Name of the template folder for auto (pre)creation of folder
        // folders of this type
        public string autoCreateFolder;

        // The DocumentAuditFieldID
        public Guid auditFieldID;

        // The SeriesID
        public Guid seriesID;

        // OfficeOfRecord
        public string officeOfRecord;

        // SpecialHandling
        public string specialHandling;

        // Citations
        public string citations;

        // Nested Pick list field names
        public string[] nestedPickLists;

        // The database lookup
        public InternalDatabaseLookup databaseLookup;

        // The fields
        public InternalField[] fields;

        // The field groups
        public InternalFieldGroup[] fieldGroups;

        // The related document definitions
        public InternalRelatedDocDefinition[] relDocs;

        // System SecurityPolicy for this type
        public Guid systemSecurityPolicy;

        // Array of SecurityPolicy for specific DocumentDatabases
        public DBSecurityPolicy[] secPolicy;

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalType"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public InternalType(TypeDefinition type)
        {
            typeID = type.ID;
            typeName = type.Name;
            description = type.Description;

            isFulltextType = type.FullText;
            isVersionedType = type.Versioned;
            // Kept so cached copies can be checked against the server's timestamp.
            timeStamp = (Rowver)type.Timestamp;

            iconID = type.Icon;

            auditFieldID = type.AuditField;

            if (type.Fields != null)
            {
                int i = 0;
                fields = new InternalField[type.Fields.Length];

                foreach (FieldDefinition field in type.Fields)
                {
                    // Every field takes this type's ID as its parentTypeID.
                    fields[i++] = new InternalField(typeID, field);
                }
            }

            if (type.FieldGroups != null)
            {
                int i = 0;
                fieldGroups = new InternalFieldGroup[type.FieldGroups.Length];
                foreach (FieldGroupDefinition fieldGroup in type.FieldGroups)
                {
                    fieldGroups[i++] = new InternalFieldGroup(typeID, fieldGroup);
                }
            }

            if (type.DatabaseLookup != null)
            {
                databaseLookup = new InternalDatabaseLookup(type.DatabaseLookup.ConnectionString, type.DatabaseLookup.SchemaName, type.DatabaseLookup.TableName, type.DatabaseLookup.Mappings, type.DatabaseLookup.Options);
            }

            systemSecurityPolicy = type.SecurityPolicyID;

            if (type.RelatedDocuments != null)
            {
                int i = 0;
                relDocs = new InternalRelatedDocDefinition[type.RelatedDocuments.Length];
                foreach (RelatedDocumentDefinition item in type.RelatedDocuments)
                {
                    relDocs[i++] = new InternalRelatedDocDefinition(item);
                }
            }

            // Same value as the earlier assignment, so this does not change the result.
            systemSecurityPolicy = type.SecurityPolicyID;

            // The contract's array is referenced directly, not copied.
            secPolicy = type.DatabaseSecurityPolicies;

            // Default Values
            isFolderType = false;
            // These members have no source in the contract and always begin with the defaults
            // given here.
            primaryField = null;
            parentTypeID = Guid.Empty;
            autoCreateFolder = null;
            seriesID = Guid.Empty;
            officeOfRecord = null;
            specialHandling = null;
            citations = null;
            nestedPickLists = null;
            fileScrubSetting = FileScrubMode.None;
        }
    }
}

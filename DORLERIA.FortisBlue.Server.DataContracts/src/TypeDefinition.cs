using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class TypeDefinition : Base
    {
        /// <summary>
        /// AuditField and Icon are Guid references that read as Guid.Empty when unset; nothing here
        /// checks that they exist.
        /// </summary>
        public Guid AuditField { get; set; }
        public DatabaseLookup DatabaseLookup { get; set; }
        public DBSecurityPolicy[] DatabaseSecurityPolicies { get; set; }
        public FieldGroupDefinition[] FieldGroups { get; set; }
        public FieldDefinition[] Fields { get; set; }
        public bool FullText { get; set; }
        public Guid Icon { get; set; }
        public RelatedDocumentDefinition[] RelatedDocuments { get; set; }
        public bool Versioned { get; set; }
    }
}

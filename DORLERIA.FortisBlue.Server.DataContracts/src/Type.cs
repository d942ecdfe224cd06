using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Shares its name with System.Type; inside this namespace this class wins, but files importing
    /// both namespaces must qualify it.
    /// </summary>
    [Serializable]
    public class Type
    {
        public DatabaseLookupDefinition DatabaseLookupDefinition { get; set; }
        public FieldGroup[] FieldGroups { get; set; }
        public Field[] Fields { get; set; }
        public bool HasFullTextSystemField { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public RelatedDocumentDefinition[] RelatedDocumentDefinitions { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public SystemField[] SystemFields { get; set; }
    }
}

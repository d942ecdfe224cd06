using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Unset Guid members read as Guid.Empty; nothing here checks that the IDs exist.
    /// </summary>
    [Serializable]
    public class RelatedDocumentDefinition
    {
        public Guid ID { get; set; }
        public Guid KeyFieldID { get; set; }
        public string Name { get; set; }
        public Guid TargetDocumentTypeID { get; set; }
        public Guid TargetFieldID { get; set; }
        public Guid TypeID { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Documents of one type from one database, with the type's fields.
    /// </summary>
    [Serializable]
    public class DocumentResults : Results
    {
        public Guid DatabaseID { get; set; }
        public Document[] Documents { get; set; }
        public Guid TypeID { get; set; }
        public string TypeName { get; set; }
    }
}

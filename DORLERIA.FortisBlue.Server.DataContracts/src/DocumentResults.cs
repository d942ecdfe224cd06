using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DocumentResults
    {
        public Guid DatabaseID { get; set; }
        public Document[] Documents { get; set; }
        public FieldGroup[] FieldGroups { get; set; }
        public Field[] Fields { get; set; }
        public Guid TypeID { get; set; }
        public string TypeName { get; set; }
    }
}

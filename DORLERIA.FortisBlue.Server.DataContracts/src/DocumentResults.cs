using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DocumentResults : Results
    {
        public Guid DatabaseID { get; set; }
        public Document[] Documents { get; set; }
        public Guid TypeID { get; set; }
        public string TypeName { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DatabaseLookupMapping
    {
        public Guid DDID { get; set; }
        public string ForeignDatabaseColumnName { get; set; }
    }
}

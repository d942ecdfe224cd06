using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DataOutput
    {
        public DateTime cacheTime { get; set; }
        public DataFieldGroup[] dataFieldGroups { get; set; }
        public DataField[] dataFields { get; set; }
        public NonElectronicDocs[] dataNonElectronic { get; set; }
        public DocumentInfo docInfo { get; set; }
        public object[] fieldData { get; set; }
        public string[] nestedPickLists { get; set; }
        public byte[] timestamp { get; set; }
        public Guid typeID { get; set; }
        public string typeName { get; set; }
        public ACLPerms usersEffPerms { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DataOutput
    {
        public DateTime cacheTime { get; set; }
        /// <summary>
        /// Public fields sit beside auto-properties here. Turning one into a property changes its
        /// serialized name to the compiler-generated backing field.
        /// </summary>
        public DataFieldGroup[] dataFieldGroups;
        public DataField[] dataFields;
        public NonElectronicDocs[] dataNonElectronic;
        public DocumentInfo docInfo { get; set; }
        public object[] fieldData;
        public string[] nestedPickLists { get; set; }
        public byte[] timestamp { get; set; }
        public Guid typeID { get; set; }
        public string typeName { get; set; }
        public ACLPerms usersEffPerms { get; set; }
    }
}

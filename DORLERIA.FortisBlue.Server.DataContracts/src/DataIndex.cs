using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DataIndex
    {
        public Guid containerID { get; set; }
        /// <summary>
        /// These are public fields, unlike the properties around them. Turning them into properties
        /// renames the serialized field.
        /// </summary>
        public DataField[] dataFields;
        public string description { get; set; }
        public object[] fieldData;
        public string name { get; set; }
        public Guid typeID { get; set; }
        public Guid autoFolderID { get; set; }
        public Guid captureTemplate { get; set; }
        public DataFieldGroup[] dataFieldGroups { get; set; }
    }
}

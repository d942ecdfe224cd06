using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// One place where an object (a global variable, an access list ...) is used.
    /// </summary>
    [Serializable]
    public class Usage
    {
        public Usage()
        {
        }

        public Usage(Guid objectID, string objectType, string objectName, string objectPath)
        {
            ObjectID = objectID;
            ObjectType = objectType;
            ObjectName = objectName;
            ObjectPath = objectPath;
        }

        public Guid ObjectID { get; set; }
        public string ObjectName { get; set; }
        public string ObjectPath { get; set; }
        public string ObjectType { get; set; }
        public Guid objDataBaseID { get; set; }
    }
}

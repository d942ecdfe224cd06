using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DocumentProperties
    {
        public bool Versioning { get; set; }
        public Guid aclID { get; set; }
        public string aclName { get; set; }
        public DateTime cacheTime { get; set; }
        public bool canIncrementMinor { get; set; }
        public bool canUndoCheckOut { get; set; }
        /// <summary>
        /// checkedOutDate and checkedOutUser are public fields, not properties. Turning them into
        /// properties renames their serialized fields.
        /// </summary>
        public DateTime checkedOutDate;
        public string checkedOutUser;
        public DateTime dateCreated { get; set; }
        public DateTime dateModified { get; set; }
        public bool deletePurgeEnabled { get; set; }
        public string description { get; set; }
        public string documentName { get; set; }
        public bool hasCheckedOut { get; set; }
        public bool isCheckedOut { get; set; }
        public bool isMaster { get; set; }
        public string objectPath { get; set; }
        public bool onLegalHold { get; set; }
        public string owner { get; set; }
        public string[] storagePath { get; set; }
        /// <summary>
        /// A long, so sizes above the int range fit.
        /// </summary>
        public long storageSize { get; set; }
        /// <summary>
        /// Uses Rowver, while other contracts here keep timestamps as byte arrays.
        /// </summary>
        public DORLERIA.Fortis.Rowver timeStamp { get; set; }
        public string typeName { get; set; }
        public ACLPerms usersEffPerms { get; set; }
        public Guid CaptureTemplateID { get; set; }
        public int majorVersion { get; set; }
        public int minorVersion { get; set; }
        public int pageCount { get; set; }
    }
}

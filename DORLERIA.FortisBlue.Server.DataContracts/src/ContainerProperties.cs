using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The settings of a folder or inbox as the OAL creates and updates it.
    /// </summary>
    [Serializable]
    public class ContainerProperties
    {
        public bool ActiveProcess { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue when not set.
        /// </summary>
        public DateTime CacheTime { get; set; }
        public bool ContainerClose { get; set; }
        public Guid ContainerID { get; set; }
        public string ContainerName { get; set; }
        public DataIndex DataIndexObject { get; set; }
        public Guid DatabaseID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public bool DefaultInboxPath { get; set; }
        public string Description { get; set; }
        public Guid GlobalVariableID { get; set; }
        public bool InheritACL { get; set; }
        public string InitialStorageLocation { get; set; }
        public int ItemCount { get; set; }
        public string ObjectPath { get; set; }
        public bool OnLegalHold { get; set; }
        public string Owner { get; set; }
        /// <summary>
        /// ParentID and DestinationContainerID default to Guid.Empty when not set, not to null.
        /// </summary>
        public Guid ParentID { get; set; }
        public bool ProjectContainer { get; set; }
        public Guid SecPolicyID { get; set; }
        public byte[] Timestamp { get; set; }
        public bool TransferData { get; set; }
        public Guid TypeID { get; set; }
        /// <summary>
        /// A reference, so it is null until assigned. That differs from an ACLPerms with every flag
        /// false.
        /// </summary>
        public ACLPerms UsersEffPerms { get; set; }
        public Guid DestinationContainerID { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The attributes every stored object carries: identity, dates, security policy, row version and
    /// the effective permissions of the caller.
    /// </summary>
    [Serializable]
    public class Base
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public DateTime DateDeleted { get; set; }
        public bool MarkedAsDeleted { get; set; }
        public Guid SecurityPolicyID { get; set; }
        public string SecurityPolicyName { get; set; }
        public byte[] Timestamp { get; set; }
        public Permissions UsersEffPerms { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DBSecurityPolicy
    {
        public Guid DbID { get; set; }
        public Guid SecurityPolicyID { get; set; }
        /// <summary>
        /// The name is kept alongside the ID, and this class does not keep the two in step.
        /// </summary>
        public string SecurityPolicyName { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// SecurityPolicyID stays Guid.Empty until set.
    /// </summary>
    [Serializable]
    public class PolicyAction
    {
        public Guid SecurityPolicyID { get; set; }
    }
}

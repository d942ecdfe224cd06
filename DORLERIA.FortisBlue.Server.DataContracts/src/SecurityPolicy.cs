/*
 * A Base object holding the policy's list of ObjectPermissions entries.
 */
using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SecurityPolicy : Base
    {
        public ObjectPermissions[] Permissions { get; set; }
    }
}

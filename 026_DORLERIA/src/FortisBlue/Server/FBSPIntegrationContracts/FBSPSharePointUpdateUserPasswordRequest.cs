/*
 * Request data contract that carries one FBSPUserMap, including its FBPassword. When
 * FaultingProvider logs this request as JSON, that password value is masked.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPSharePointUpdateUserPasswordRequest : RequestBase
    {
        private FBSPUserMap userMap;

        [DataMember()]
        public FBSPUserMap UserMap
        {
            get { return userMap; }
            set { userMap = value; }
        }

        public FBSPSharePointUpdateUserPasswordRequest()
            : base()
        { }
    }
}

/*
 * Request data contract that adds no members of its own. Both constructors pass straight to
 * RequestBase, and the second forwards a UserInfo.
 */
using DORLERIA.FortisBlue.Util;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPGetAllTypesRequest : RequestBase
    {
        public FBSPGetAllTypesRequest() : base()
        { }

        public FBSPGetAllTypesRequest(UserInfo userInfo)
            : base(userInfo)
        { }
    }
}

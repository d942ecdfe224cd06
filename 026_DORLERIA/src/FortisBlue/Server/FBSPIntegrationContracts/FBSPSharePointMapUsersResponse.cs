/*
 * Response data contract that adds no members. Its three constructors only forward an optional
 * UserInfo and ResultInfo to ResposeBase.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPSharePointMapUsersResponse : ResposeBase
    {
        public FBSPSharePointMapUsersResponse()
            : base()
        { }

        public FBSPSharePointMapUsersResponse(UserInfo userInfo)
            : base(userInfo)
        { }

        public FBSPSharePointMapUsersResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        { }
    }
}

/*
 * Response data contract with no members of its own. The three constructors forward either
 * nothing, a UserInfo, or a UserInfo with a ResultInfo to ResposeBase.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;


namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPSharePointUpdateUserPasswordResponse : ResposeBase
    {
        public FBSPSharePointUpdateUserPasswordResponse()
            : base()
        { }

        public FBSPSharePointUpdateUserPasswordResponse(UserInfo userInfo)
            : base(userInfo)
        { }

        public FBSPSharePointUpdateUserPasswordResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        { }
    }
}

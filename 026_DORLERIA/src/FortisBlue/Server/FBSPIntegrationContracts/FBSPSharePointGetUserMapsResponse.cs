/*
 * Response data contract that returns an array of FBSPUserMap entries, each holding SPUserName,
 * FBUserName and FBPassword. UserMaps is null until set, because the constructors only forward to
 * ResposeBase.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPSharePointGetUserMapsResponse : ResposeBase
    {
        private FBSPUserMap[] userMaps;

        [DataMember()]
        public FBSPUserMap[] UserMaps
        {
            get { return userMaps; }
            set { userMaps = value; }
        }

        public FBSPSharePointGetUserMapsResponse()
            : base()
        { }

        public FBSPSharePointGetUserMapsResponse(UserInfo userInfo)
            : base(userInfo)
        { }

        public FBSPSharePointGetUserMapsResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        { }
    }
}

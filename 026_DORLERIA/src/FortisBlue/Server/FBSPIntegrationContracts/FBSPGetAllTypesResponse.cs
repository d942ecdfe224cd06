/*
 * Response data contract that adds a string array, ContentTypes, to what ResposeBase carries. The
 * constructors only forward UserInfo and ResultInfo to the base, so ContentTypes stays null until
 * a caller sets it.
 */
using DORLERIA.FortisBlue.Util;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPGetAllTypesResponse : ResposeBase
    {
        private string[] _contentTypes;

        public FBSPGetAllTypesResponse() : base()
        { }

        public FBSPGetAllTypesResponse(UserInfo userInfo)
            : base(userInfo)
        { }

        public FBSPGetAllTypesResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        { }

        [DataMember()]
        public string[] ContentTypes
        {
            get
            {
                return _contentTypes;
            }
            set
            {
                _contentTypes = value;
            }
        }
    }
}

/*
 * Response data contract that adds a string array, FileNames, to ResposeBase. Its three
 * constructors mirror the base ones: no arguments, a UserInfo, or a UserInfo plus a ResultInfo.
 * None of them fills FileNames, so it is null until set.
 */
using DORLERIA.FortisBlue.Util;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPGetFileResponse : ResposeBase
    {
        private string[] _fileNames;

        public FBSPGetFileResponse() : base()
        { }

        public FBSPGetFileResponse(UserInfo userInfo)
            : base(userInfo)
        { }

        public FBSPGetFileResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        { }

        [DataMember()]
        public string[] FileNames
        {
            get
            {
                return _fileNames;
            }
            set
            {
                _fileNames = value;
            }
        }
    }
}

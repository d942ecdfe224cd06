/*
 * Response data contract that returns a single FBSPFile in its File member, alongside what
 * ResposeBase carries. The constructors forward only UserInfo and ResultInfo, so File stays null
 * until assigned.
 */
using DORLERIA.FortisBlue.Util;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPGetDocumentDataByURLResponse : ResposeBase
    {
        /// <summary>
        /// Has no access modifier, so it is private.
        /// </summary>
        FBSPFile _file;

        public FBSPGetDocumentDataByURLResponse()
            : base()
        { }

        public FBSPGetDocumentDataByURLResponse(UserInfo userInfo)
            : base(userInfo)
        { }

        public FBSPGetDocumentDataByURLResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        { }

        [DataMember()]
        public FBSPFile File
        {
            get
            {
                return _file;
            }
            set
            {
                _file = value;
            }
        }
    }
}

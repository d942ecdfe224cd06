/*
 * Response paired by name with FBSPWebPartRenderPagesRequest. It declares no members, so its
 * payload is RenderRespond's DocumentResults, and its constructors only forward user and result
 * info.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FBSPWebPartRenderPagesRespond : RenderRespond
    {
        public FBSPWebPartRenderPagesRespond()
        {
        }
        public FBSPWebPartRenderPagesRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public FBSPWebPartRenderPagesRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

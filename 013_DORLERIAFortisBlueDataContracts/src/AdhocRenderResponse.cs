/*
 * Response contract that returns a single RenditionInfo alongside whatever the response base
 * carries. Its three constructors only forward the optional user info and result info to that
 * base.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class AdhocRenderResponse : RespondBase
    {
        private RenditionInfo renderInfo;

        public AdhocRenderResponse()
        {
        }
        public AdhocRenderResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public AdhocRenderResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public RenditionInfo RenderInfo
        {
            get { return renderInfo; }
            set { renderInfo = value; }
        }
    }
}

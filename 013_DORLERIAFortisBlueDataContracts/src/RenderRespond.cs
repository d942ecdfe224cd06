/*
 * Base response that adds one DocumentResults member to the response base. DataGetRespond,
 * DocumentGetPropertiesRespond, RenderPagesRespond, RenderPagesAndDataGetRespond and
 * FBSPWebPartRenderPagesRespond inherit it, and each constructor passes its user and result info
 * to the base.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class RenderRespond : RespondBase
    {
        private DocumentResults documentResults;

        public RenderRespond()
        {
        }
        public RenderRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public RenderRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public DocumentResults DocumentResults
        {
            get { return documentResults; }
            set { documentResults = value; }
        }
    }
}

/*
 * Response that returns one QueryPrompts object. QueryRunRequest, QueryExportRequest,
 * QueryFTReindexRequest and the run-by-type requests take this same type, so a received value can
 * be passed straight into them.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryPromptsGetRespond : RespondBase
    {
        private QueryPrompts queryPrompts;

        public QueryPromptsGetRespond()
        {
        }
        public QueryPromptsGetRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public QueryPromptsGetRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

         [DataMember]
        public QueryPrompts QueryPrompts
        {
            get { return queryPrompts; }
            set { queryPrompts = value; }
        }
    }
}

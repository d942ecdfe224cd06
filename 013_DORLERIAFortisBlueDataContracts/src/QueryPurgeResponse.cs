/*
 * Response with no members of its own. Its three constructors pass nothing, user info, or user and
 * result info to the response base.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryPurgeResponse : RespondBase
    {
        public QueryPurgeResponse()
        {
        }
        public QueryPurgeResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public QueryPurgeResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

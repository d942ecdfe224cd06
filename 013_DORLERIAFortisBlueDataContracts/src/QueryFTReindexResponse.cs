/*
 * Response with no payload of its own. It only forwards optional user and result info to the
 * response base, so callers read anything returned from the base members.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryFTReindexResponse : RespondBase
    {
        public QueryFTReindexResponse()
        {
        }
        public QueryFTReindexResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public QueryFTReindexResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

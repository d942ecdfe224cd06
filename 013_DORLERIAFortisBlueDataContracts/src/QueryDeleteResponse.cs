/*
 * Response with no members of its own. Anything it returns travels in the response base, which is
 * filled through the forwarding constructors.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryDeleteResponse : RespondBase
    {
        public QueryDeleteResponse()
        {
        }
        public QueryDeleteResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public QueryDeleteResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

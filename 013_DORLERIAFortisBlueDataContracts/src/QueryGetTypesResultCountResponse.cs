/*
 * Response that carries a long array named Count. Nothing in this contract ties the array's length
 * or order to the request's TypeNames, so any pairing must be set up outside it.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryGetTypesResultCountResponse : RespondBase
    {
        private long[] count;

        public QueryGetTypesResultCountResponse()
        {
        }
        public QueryGetTypesResultCountResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public QueryGetTypesResultCountResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public long[] Count
        {
            get { return count; }
            set { count = value; }
        }
    }

}

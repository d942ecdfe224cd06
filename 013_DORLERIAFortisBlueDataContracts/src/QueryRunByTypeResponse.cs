/*
 * Response to a run-by-type request, with separate full and simple result members and a long
 * Count. It matches FederatedQueryRunByTypeResponse member for member.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryRunByTypeResponse : RespondBase
    {
        private DocumentResults documentResults;
        private SimpleDocumentResults simpleResults;
        private long count;

        public QueryRunByTypeResponse()
        {
        }
        public QueryRunByTypeResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public QueryRunByTypeResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public DocumentResults DocumentResults
        {
            get { return documentResults; }
            set { documentResults = value; }
        }
        /// <summary>
        /// Count is a long while the request's row bounds are int, so a total beyond int range
        /// still fits here.
        /// </summary>
        [DataMember]
        public long Count
        {
            get { return count; }
            set { count = value; }
        }
        [DataMember]
        public SimpleDocumentResults SimpleResults
        {
            get { return simpleResults;  }
            set { simpleResults = value; }
        }
	}
}

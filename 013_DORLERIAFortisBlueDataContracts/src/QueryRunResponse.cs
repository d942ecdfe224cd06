/*
 * Response that carries an array of DocumentResults. The run-by-type responses instead carry a
 * single DocumentResults, plus simple results and a count.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryRunResponse : RespondBase
    {
        private DocumentResults[] documentResults;

        public QueryRunResponse()
        {
        }
        public QueryRunResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public QueryRunResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

         /// <summary>
         /// A null array and an empty array serialize differently, so a receiver may see either
         /// one.
         /// </summary>
         [DataMember]
        public DocumentResults[] DocumentResults
        {
            get { return documentResults; }
            set { documentResults = value; }
        }
    }
}

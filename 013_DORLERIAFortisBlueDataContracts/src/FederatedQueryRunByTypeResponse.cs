/*
 * Response with separate members for DocumentResults and SimpleDocumentResults, matching the
 * request's GetSimpleResults flag. Its Count is typed long, although the request's row bounds are
 * int.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FederatedQueryRunByTypeResponse : RespondBase
    {
        private DocumentResults documentResults;
        private SimpleDocumentResults simpleResults;
        private long count;

        public FederatedQueryRunByTypeResponse()
        {
        }
        public FederatedQueryRunByTypeResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public FederatedQueryRunByTypeResponse(UserInfo userInfo, ResultInfo resultInfo)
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
        /// Count arrives as 0 when the sender omits it, and that cannot be told apart from a real
        /// zero count.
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
            get { return simpleResults; }
            set { simpleResults = value; }
        }
    }
}

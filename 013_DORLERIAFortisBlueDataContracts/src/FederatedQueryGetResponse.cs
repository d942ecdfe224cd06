/*
 * Response that returns one FederatedQuery definition next to the base response data. Only the
 * property is serialized, because it carries [DataMember] and the private field does not.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FederatedQueryGetResponse : RespondBase
    {
        private FederatedQuery queryDefinition;

        public FederatedQueryGetResponse()
        {
        }
        public FederatedQueryGetResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public FederatedQueryGetResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        [DataMember]
        public FederatedQuery QueryDefinition
        {
            get { return queryDefinition; }
            set { queryDefinition = value; }
        }
    }
}

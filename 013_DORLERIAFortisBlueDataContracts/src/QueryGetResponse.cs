/*
 * Response that returns one Query definition. FederatedQueryGetResponse is its counterpart and
 * carries a FederatedQuery under the same QueryDefinition name.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract]
	public class QueryGetResponse : RespondBase
	{
		private Query queryDefinition;

		public QueryGetResponse()
		{
		}
		public QueryGetResponse(UserInfo userInfo)
			: base(userInfo)
		{
		}
		public QueryGetResponse(UserInfo userInfo, ResultInfo resultInfo)
			: base(userInfo, resultInfo)
		{
		}

		[DataMember]
		public Query QueryDefinition
		{
			get { return queryDefinition; }
			set { queryDefinition = value; }
		}
	}
}

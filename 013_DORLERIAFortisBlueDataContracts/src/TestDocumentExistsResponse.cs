/*
 * Response with one bool, serialized as DocumentExists after the property, not exists after the
 * field. It reads false when the sender omits it.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract]
	public class TestDocumentExistsResponse : RespondBase
	{
		private bool exists;

		[DataMember]
		public bool DocumentExists
		{
			get { return exists; }
			set { exists = value; }
		}
		public TestDocumentExistsResponse()
		{
		}
		public TestDocumentExistsResponse(UserInfo userInfo)
			: base(userInfo)
		{
		}
		public TestDocumentExistsResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
		{
		}
	}
}

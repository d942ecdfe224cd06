/*
 * Defines a refresh-users request with no members of its own, and a response that carries only
 * what RespondBase carries.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract()]
	public class RefreshUsersRequest : RequestBase
	{
			
	}

	[DataContract()]
	public class RefreshUsersResponse : RespondBase
	{
		public RefreshUsersResponse()
		{
		}

		public RefreshUsersResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public RefreshUsersResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
}

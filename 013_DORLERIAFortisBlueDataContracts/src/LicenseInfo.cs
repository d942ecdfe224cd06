/*
 * Defines the message pair for reading license information. The request has no members of its own,
 * and the response returns a single LicenseInfo.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region LicenseInfo Request / Response objects
	[DataContract()]
	public class LicenseInfoGetRequest : RequestBase
	{
	}


	[DataContract()]
	public class LicenseInfoGetResponse : RespondBase
	{
		/// <summary>
		/// Stays null unless the service fills it.
		/// </summary>
		private LicenseInfo info;

		[DataMember()]
		public LicenseInfo Info
		{
			get{ return info; }
			set{ info = value; }
		}

		public LicenseInfoGetResponse()
		{
		}

		public LicenseInfoGetResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public LicenseInfoGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}



	#endregion



}

/*
 * Defines the message pair for reading the audit settings. The request has no members of its own,
 * and the response returns an AuditingEventSettings object.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region AuditSettingsGet request / respond
	/// <summary>
	/// Only the members inherited from RequestBase are sent with this request.
	/// </summary>
	[DataContract()]
	public class AuditSettingsGetRequest : RequestBase
	{

	}

	[DataContract()]
	public class AuditSettingsGetResponse : RespondBase
	{
		private AuditingEventSettings settings;

		[DataMember()]
		public AuditingEventSettings Settings
		{
			get{ return settings; }
			set{ settings = value; }
		}

		public AuditSettingsGetResponse()
		{
		}

		public AuditSettingsGetResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public AuditSettingsGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}

	#endregion

}

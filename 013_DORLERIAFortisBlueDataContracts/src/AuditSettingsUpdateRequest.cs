/*
 * Defines the message pair for saving audit settings. The request carries a complete
 * AuditingEventSettings object, and the response returns nothing beyond RespondBase.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region AuditSettingsUpdate request / respond

	[DataContract()]
	public class AuditSettingsUpdateRequest : RequestBase
	{
		/// <summary>
		/// Sent whole, so this field holds the full settings object and not only the parts that
		/// changed.
		/// </summary>
		private AuditingEventSettings settings;

		[DataMember()]
		public AuditingEventSettings Settings
		{
			get{ return settings; }
			set{ settings = value; }
		}
	}

	[DataContract()]
	public class AuditSettingsUpdateResponse : RespondBase
	{
		public AuditSettingsUpdateResponse()
		{
		}

		public AuditSettingsUpdateResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public AuditSettingsUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion

}

/*
 * Defines the message pair for reading the attributes of a single audit event. The request names
 * the event by Guid and the response returns the attributes as an array of EventAttribute next to
 * whatever RespondBase carries.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region AuditEventAttributes request / respond

	[DataContract()]
	public class AuditEventAttributesGetRequest : RequestBase
	{
		/// <summary>
		/// Left unset, this stays Guid.Empty and is sent that way.
		/// </summary>
		private Guid eventId;

		[DataMember()]
		public Guid EventID
		{
			get	{ return eventId; }
			set	{ eventId = value; }
		}
	}

	[DataContract()]
	public class AuditEventAttributesGetResponse : RespondBase
	{
		private EventAttribute[] eventAttributes;

		[DataMember()]
		public EventAttribute[] EventAttributes
		{
			get{ return eventAttributes; }
			set{ eventAttributes = value; }
		}

		public AuditEventAttributesGetResponse()
		{
		}

		public AuditEventAttributesGetResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public AuditEventAttributesGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion
}

/*
 * Defines the message pair for saving a format. Request and response each carry a Format under the
 * member name FormatDefinition.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region FormatUpdate request / respond
	[DataContract()]
	public class FormatUpdateRequest : RequestBase
	{
		private Format format;

		[DataMember()]
		public Format FormatDefinition
		{
			get{ return format; }
			set{ format = value; }
		}
	}

	[DataContract()]
	public class FormatUpdateResponse : RespondBase
	{
		/// <summary>
		/// This field is separate from the request's field, so the response returns whatever Format
		/// the service puts here.
		/// </summary>
		private Format format;

		[DataMember()]
		public Format FormatDefinition
		{
			get{ return format; }
			set{ format = value; }
		}

		public FormatUpdateResponse()
		{
		}

		public FormatUpdateResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public FormatUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion
}

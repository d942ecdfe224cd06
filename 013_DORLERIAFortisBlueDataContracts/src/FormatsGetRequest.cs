/*
 * Defines the message pair for listing formats of one FormatType. The response returns them as an
 * array of Format.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region FormatsGet request / respond

	[DataContract()]
	public class FormatsGetRequest : RequestBase
	{
		/// <summary>
		/// Left unset, this holds default(FormatType).
		/// </summary>
		private FormatType formatDataType;

		[DataMember()]
		public FormatType FormatDataType
		{
			get { return formatDataType; }
			set { formatDataType = value; }
		}
		
	}

	[DataContract()]
	public class FormatsGetResponse : RespondBase
	{
		private Format[] formats;

		[DataMember()]
		public Format[] Formats
		{
			get{ return formats; }
			set{ formats = value; }
		}

		public FormatsGetResponse()
		{
		}

		public FormatsGetResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public FormatsGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}

	#endregion
}

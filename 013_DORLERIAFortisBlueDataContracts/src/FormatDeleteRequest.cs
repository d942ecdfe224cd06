/*
 * Defines the message pair for deleting a format by its Guid. The response adds nothing to
 * RespondBase.
 */
using System;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts
{

	#region FormatDelete request / respond

	[DataContract()]
	public class FormatDeleteRequest : RequestBase
	{
		/// <summary>
		/// If the caller never sets this, Guid.Empty is sent.
		/// </summary>
		private Guid formatID;

		[DataMember()]
		public Guid FormatID
		{
			get{ return formatID; }
			set{ formatID = value; }
		}
	}

	[DataContract()]
	public class FormatDeleteResponse : RespondBase
	{
		public FormatDeleteResponse()
		{
		}

		public FormatDeleteResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public FormatDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion
}

/*
 * Defines the message pair for saving a reason code list. Request and response each carry an
 * AuditingReasonCodeList under the name CodeList.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region ReasonCodeListUpdate request / response

	[DataContract()]
	public class ReasonCodeListUpdateRequest : RequestBase
	{
		private AuditingReasonCodeList codeList;

		[DataMember()]
		public AuditingReasonCodeList CodeList
		{
			get{ return codeList; }
			set{ codeList = value; }
		}
	}

	[DataContract()]
	public class ReasonCodeListUpdateResponse : RespondBase
	{
		/// <summary>
		/// Separate from the request's list, so the response returns whatever the service assigns.
		/// </summary>
		private AuditingReasonCodeList codeList;

		[DataMember()]
		public AuditingReasonCodeList CodeList
		{
			get{ return codeList; }
			set{ codeList = value; }
		}

		public ReasonCodeListUpdateResponse()
		{
		}

		public ReasonCodeListUpdateResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public ReasonCodeListUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion
}

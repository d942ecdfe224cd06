/*
 * Defines the message pair for listing all reason code lists. The request has no members of its
 * own, and the response returns an array of AuditingReasonCodeList.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region ReasonCodeLists request / response

	[DataContract()]
	public class ReasonCodeListsGetRequest : RequestBase
	{

	}

	[DataContract()]
	public class ReasonCodeListsGetResponse : RespondBase
	{
		/// <summary>
		/// Stays null unless the service sets it.
		/// </summary>
		private AuditingReasonCodeList[] codeLists;

		[DataMember()]
		public AuditingReasonCodeList[] CodeLists
		{
			get{ return codeLists; }
			set{ codeLists = value; }
		}

		public ReasonCodeListsGetResponse()
		{
		}

		public ReasonCodeListsGetResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public ReasonCodeListsGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}

	#endregion

}

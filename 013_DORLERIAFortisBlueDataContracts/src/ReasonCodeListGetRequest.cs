/*
 * Defines the message pair for fetching one reason code list by Guid. The response returns it as
 * an AuditingReasonCodeList.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{

	#region ReasonCodeList request / respond

	[DataContract()]
	public class ReasonCodeListGetRequest : RequestBase
	{
		private Guid listID;

		[DataMember()]
		public Guid ListID
		{
			get{ return listID; }
			set{ listID = value; }
		}

		
	}

	[DataContract()]
	public class ReasonCodeListGetResponse : RespondBase
	{
		/// <summary>
		/// Stays null unless the service fills it.
		/// </summary>
		private AuditingReasonCodeList codeList;

		[DataMember()]
		public AuditingReasonCodeList CodeList
		{
			get{ return codeList; }
			set{ codeList = value; }
		}

		public ReasonCodeListGetResponse()
		{
		}

		public ReasonCodeListGetResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public ReasonCodeListGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}

	#endregion


}

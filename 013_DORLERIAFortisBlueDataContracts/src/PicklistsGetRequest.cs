/*
 * Defines the message pair for listing all picklists. The request has no members of its own, and
 * the response returns an array of Picklist.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region PicklistsGet request / respond

	[DataContract()]
	public class PicklistsGetRequest : RequestBase
	{

	}

	[DataContract()]
	public class PicklistsGetResponse : RespondBase
	{
		/// <summary>
		/// Stays null unless the service assigns it.
		/// </summary>
		private Picklist[] pickLists;

		[DataMember()]
		public Picklist[] PickLists
		{
			get{ return pickLists; }
			set{ pickLists = value; }
		}

		public PicklistsGetResponse()
		{
		}

		public PicklistsGetResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public PicklistsGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion
}

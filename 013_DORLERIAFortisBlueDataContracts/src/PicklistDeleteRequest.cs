/*
 * Defines the message pair for deleting a picklist by its Guid. The response carries only what
 * RespondBase carries.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{

	#region PicklistDelete request / respond

	[DataContract()]
	public class PicklistDeleteRequest : RequestBase
	{
		/// <summary>
		/// If never set, Guid.Empty is what gets sent.
		/// </summary>
		private Guid picklistID;

		[DataMember()]
		public Guid PicklistID
		{
			get{ return picklistID; }
			set{ picklistID = value; }
		}
	}

	[DataContract()]
	public class PicklistDeleteResponse : RespondBase
	{
		public PicklistDeleteResponse()
		{
		}

		public PicklistDeleteResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public PicklistDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion
}

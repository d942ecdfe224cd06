/*
 * Defines the message pair for fetching one picklist by Guid. The response returns its full
 * PicklistDefinition.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{

	#region PicklistGetByID request / respond

	[DataContract()]
	public class PicklistGetByIDRequest : RequestBase
	{
		private Guid picklistID;

		[DataMember()]
		public Guid PicklistID
		{
			get{ return picklistID; }
			set{ picklistID = value; }
		}
	}

	[DataContract()]
	public class PicklistGetByIDResponse : RespondBase
	{
		/// <summary>
		/// Note the capital L in the member name PickListDefinition; that spelling is the wire
		/// name, since DataMember uses the property name.
		/// </summary>
		private PicklistDefinition pickListDefinition;

		[DataMember()]
		public PicklistDefinition PickListDefinition
		{
			get{ return pickListDefinition; }
			set{ pickListDefinition = value; }
		}

		public PicklistGetByIDResponse()
		{
		}

		public PicklistGetByIDResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public PicklistGetByIDResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion
}

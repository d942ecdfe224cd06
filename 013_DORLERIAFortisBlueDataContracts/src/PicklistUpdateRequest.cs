/*
 * Defines the message pair for saving a picklist. Both request and response carry a
 * PicklistDefinition under the wire name PickListDefinition.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region PicklistUpdate request / respond

	[DataContract()]
	public class PicklistUpdateRequest : RequestBase
	{
		/// <summary>
		/// The whole definition is sent, not only the changes.
		/// </summary>
		private PicklistDefinition picklistDefinition;

		[DataMember()]
		public PicklistDefinition PickListDefinition
		{
			get{ return picklistDefinition; }
			set{ picklistDefinition = value; }
		}
	}

	[DataContract()]
	public class PicklistUpdateResponse : RespondBase
	{
		/// <summary>
		/// Kept separate from the request's copy, so the response returns whatever definition the
		/// service puts here.
		/// </summary>
		private PicklistDefinition picklistDefinition;

		[DataMember()]
		public PicklistDefinition PickListDefinition
		{
			get{ return picklistDefinition; }
			set{ picklistDefinition = value; }
		}

		public PicklistUpdateResponse()
		{
		}

		public PicklistUpdateResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public PicklistUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
	#endregion
}

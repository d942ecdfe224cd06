/*
 * Defines the message pair for deleting a reason code list by its Guid. The response adds nothing
 * beyond RespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{

	#region ReasonCodeListDelete request / response
	[DataContract()]
	public class ReasonCodeListDeleteRequest : RequestBase
	{
		/// <summary>
		/// Left unset, this is Guid.Empty.
		/// </summary>
		private Guid listID;

		[DataMember()]
		public Guid ListID
		{
			get{ return listID; }
			set{ listID = value; }
		}
	}

	[DataContract()]
	public class ReasonCodeListDeleteResponse : RespondBase
	{
		public ReasonCodeListDeleteResponse()
		{
		}

		public ReasonCodeListDeleteResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public ReasonCodeListDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}


	#endregion
}

/*
 * Response that adds a single QueryID Guid to the RespondBase details, and its constructors only
 * pass their arguments through.
 */
using System;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Data contract for the query move response.
	/// </summary>
	[DataContract]
	public class QueryMoveResponse : RespondBase
	{
		/// <summary>
		/// Guid.Empty until set.
		/// </summary>
		Guid queryId;   
		[DataMember]
		public Guid QueryID
		{
			get { return queryId ;}
			set { queryId = value ;}
		}

		public QueryMoveResponse() : base()
		{
		}
		public QueryMoveResponse(UserInfo userInfo) : base(userInfo)
		{
		}
		public QueryMoveResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
}

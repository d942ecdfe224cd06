/*
 * Response whose only member of its own is FolderID, a Guid returned next to the RespondBase
 * details. Its constructors just pass their arguments on.
 */
using System;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Data contract for the query copy response.
	/// </summary>
	[DataContract]
	public class QueryCopyResponse : RespondBase
	{
		/// <summary>
		/// Guid.Empty if never set.
		/// </summary>
		Guid folderId;   
		[DataMember]
		public Guid FolderID
		{
			get { return folderId ;}
			set { folderId = value ;}
		}

		public QueryCopyResponse() : base()
		{
		}
		public QueryCopyResponse(UserInfo userInfo) : base(userInfo)
		{
		}
		public QueryCopyResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}
}

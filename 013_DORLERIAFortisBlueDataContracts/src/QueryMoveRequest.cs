/*
 * Request that names a query by its database and query Guids plus a destination database and
 * parent folder Guid. It has the same four members and names as QueryCopyRequest but is a separate
 * contract type.
 */
using System;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Specifies a DataContract for QueryMoveRequest
	/// </summary>
	[DataContract] 
	    public class QueryMoveRequest :RequestBase
	{
	
		Guid databaseId;
		[DataMember]
		    public Guid DatabaseID 

		{
			get { return databaseId ; }
			set { databaseId = value ; }
		}
		Guid queryId;
		[DataMember]
		    public Guid QueryID 

		{
			get { return queryId ; }
			set { queryId = value ; }
		}
		/// <summary>
		/// Destination IDs that are not set serialize as Guid.Empty.
		/// </summary>
		Guid newDatabaseId;
		[DataMember]
		    public Guid NewDatabaseID 

		{
			get { return newDatabaseId ; }
			set { newDatabaseId = value ; }
		}
		Guid newParentFolderId;
		[DataMember]
		    public Guid NewParentFolderID 

		{
			get { return newParentFolderId ; }
			set { newParentFolderId = value ; }
		}
	}
}

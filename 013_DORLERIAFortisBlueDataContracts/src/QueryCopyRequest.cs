/*
 * Request that identifies a query by its database and query Guids, plus a target database and
 * parent folder Guid for the copy. All four are plain serialized properties with no validation.
 */
using System;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Specifies a DataContract for QueryCopyRequest
	/// </summary>
	[DataContract] 
	    public class QueryCopyRequest :RequestBase
	{
	
		/// <summary>
		/// Any of these IDs left unset travels as Guid.Empty.
		/// </summary>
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

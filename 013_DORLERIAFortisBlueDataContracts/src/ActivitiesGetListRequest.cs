/*
 * Serializable request that names a database by Guid and gives an integer activity type, with any
 * shared request fields coming from RequestBase.
 */
using System;
using System.Runtime.Serialization;
using DORLERIA;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Specifies a DataContract for ActivitiesGetListRequest
	/// </summary>
	[DataContract] 
	    public class ActivitiesGetListRequest :RequestBase
	{
	
		/// <summary>
		/// Stays Guid.Empty unless a caller sets DatabaseID.
		/// </summary>
		Guid databaseId;
		[DataMember]
		    public Guid DatabaseID 

		{
			get { return databaseId ; }
			set { databaseId = value ; }
		}
		int activityType;
		[DataMember]
		    public int ActivityType 

		{
			get { return activityType ; }
			set { activityType = value ; }
		}
	}
}

/*
 * Response that returns an array of ActivityInfo entries, and its three constructors pass their
 * arguments unchanged to RespondBase.
 */
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Data contract for the activities get list response.
	/// </summary>
	[DataContract]
	public class ActivitiesGetListResponse : RespondBase
	{
		/// <summary>
		/// Null until the service assigns it, so readers should check before they iterate.
		/// </summary>
		ActivityInfo[] activityInfo;
        
		public ActivitiesGetListResponse() : base()
		{
		}
		public ActivitiesGetListResponse(UserInfo userInfo) : base(userInfo)
		{
		}
		public ActivitiesGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
		[DataMember]
		public ActivityInfo[] ActivityInfo
		{
			get { return activityInfo ;}
			set { activityInfo = value ;}
		}
	}
}

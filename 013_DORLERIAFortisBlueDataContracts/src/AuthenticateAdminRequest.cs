/*
 * Defines the message pair for an admin authentication check. The request has no members of its
 * own. The response reports whether the caller is an admin and returns the authenticated User
 * object.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;


namespace DORLERIA.FortisBlue.DataContracts
{
	#region AuthenticateAdmin Request / Response objects
	[DataContract()]
	public class AuthenticateAdminRequest : RequestBase
	{
	}

	[DataContract()]
	public class AuthenticateAdminResponse : RespondBase
	{
		/// <summary>
		/// Stays false unless the service sets it, so an unfilled response reads as not admin.
		/// </summary>
		private bool isAdmin;
		private User authenticatedUser;

		public AuthenticateAdminResponse()
		{
		}

		public AuthenticateAdminResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public AuthenticateAdminResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}

		[DataMember()]
		public bool IsAdmin
		{
			get{ return isAdmin; }
			set{ isAdmin = value; }
		}

		[DataMember()]
		public User AuthenticatedUser
		{
			get{ return authenticatedUser; }
			set{ authenticatedUser = value; }
		}

	}
	#endregion

}

/*
 * Defines the contracts for listing the current sessions and for invalidating one session's token.
 * The response to the listing returns LoggedInUserInfo entries and a flag for reserved licenses.
 * To end a session, one of those entries is sent back in InvalidateUserTokenRequest.
 * LoggedInUserInfo here is built from the server-side type of the same name by copying it field by
 * field, and every date and time field is carried as a string.
 */
using System;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{

	#region GetLoggedInUsers Request / Response

	[DataContract()]
	public class GetLoggedInUsersRequest : RequestBase
	{
		
	}

	[DataContract()]
	public class GetLoggedInUsersResponse : RespondBase
	{
		/// <summary>
		/// Unqualified here, LoggedInUserInfo resolves to the class in this namespace, not the one
		/// brought in by the using directive, because members of the enclosing namespace are found
		/// first.
		/// </summary>
		private LoggedInUserInfo[] loggedInUserInfo;
		/// <summary>
		/// Reported next to the list and stays false unless the service sets it.
		/// </summary>
		private bool usingReservedLicenses;

		public GetLoggedInUsersResponse()
		{
		}

		public GetLoggedInUsersResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public GetLoggedInUsersResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}

		[DataMember()]
		public LoggedInUserInfo[] LoggedInUserInfo
		{
			get{ return loggedInUserInfo; }
			set{ loggedInUserInfo = value; }
		}
		[DataMember()]
		public bool UsingReservedLicenses
		{
			get{ return usingReservedLicenses; }
			set{ usingReservedLicenses = value; }
		}

	}

	/// <summary>
	/// The whole session entry is sent back, and TokenID is the member that names the token.
	/// </summary>
	[DataContract()]
	public class InvalidateUserTokenRequest : RequestBase
	{
		private LoggedInUserInfo loggedInUserInfo;

		[DataMember()]
		public LoggedInUserInfo LoggedInUserInfo
		{
			get{ return loggedInUserInfo; }
			set{ loggedInUserInfo = value; }
		}
	}

	[DataContract()]
	public class InvalidateUserTokenResponse : RespondBase
	{
		public InvalidateUserTokenResponse()
		{
		}

		public InvalidateUserTokenResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public InvalidateUserTokenResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}


	/// <summary>
	/// Client-side copy of a session record, with every date and duration held as text.
	/// </summary>
	[DataContract()]
	public class LoggedInUserInfo
	{
		private string userName;
		private string productID;
		private string loggedInDate;
		private string lastActivityDate;
		private Guid tokenID;
		private string sessionID;
		private string inactivityTime;
		private string reservedLicenseGroup;

		[DataMember()]
		public string UserName 
		{ 
			get{ return userName; }
			set{ userName = value; }
		}

		[DataMember()]
		public string ProductID 
		{
			get{ return productID; }
			set{ productID = value; }
		}

		[DataMember()]
		public string LoggedInDate
		{ 
			get{ return loggedInDate; }
			set{ loggedInDate = value; }
		}

		[DataMember()]
		public string LastActivityDate
		{ 
			get{ return lastActivityDate; }
			set{ lastActivityDate = value; }
		}

		[DataMember()]
		public Guid TokenID
		{
			get{ return tokenID; }
			set{ tokenID = value; }
		}

		[DataMember()]
		public string SessionID
		{
			get{ return sessionID; }
			set{ sessionID = value; }
		}

		[DataMember()]
		public string InactivityTime
		{
			get{ return inactivityTime; }
			set{ inactivityTime = value; }
		}

		[DataMember()]
		public string ReservedLicenseGroup
		{
			get{ return reservedLicenseGroup; }
			set{ reservedLicenseGroup = value; }
		}

		/// <summary>
		/// Copies all eight members from the server type. A null info throws a
		/// NullReferenceException at the first access. The class has no parameterless constructor,
		/// so this constructor is the only way to create one in code.
		/// </summary>
		public LoggedInUserInfo(DORLERIA.FortisBlue.Server.DataContracts.LoggedInUserInfo info)
		{
			UserName = info.UserName;
			ProductID = info.ProductID;
			LoggedInDate = info.LoggedInDate;
			LastActivityDate = info.LastActivityDate;
			TokenID = info.TokenID;
			SessionID = info.SessionID;
			InactivityTime = info.InactivityTime;
			ReservedLicenseGroup = info.ReservedLicenseGroup;
		}
	}
	#endregion



}

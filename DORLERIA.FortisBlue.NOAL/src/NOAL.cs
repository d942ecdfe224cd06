using System;
using DORLERIA.Fortis;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using S = DORLERIA.FortisBlue.Server.DataContracts;
using DC = DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.OAL
{
	/// <summary>
	/// The NOAL class is the session of one caller with the Object Access Layer. Every service
	/// operation builds one from the caller's UserInfo; the constructor authenticates the caller
	/// and each method does its work through the OAL objects as that user.
	/// </summary>
	public partial class NOAL
	{
		private UserGrp user;
		private string token;

		/// <summary>
		/// Authenticates the caller by token, or by user name and password.
		/// </summary>
		public NOAL(DC.UserInfo userInfo) : this(userInfo, null, false)
		{
		}

		public NOAL(DC.UserInfo userInfo, NOAL previous) : this(userInfo, previous, false)
		{
		}

		/// <summary>
		/// A non-null previous session is released (logout) and no new session is opened.
		/// isAdmin asks for the read/write user that the administration uses.
		/// </summary>
		public NOAL(DC.UserInfo userInfo, NOAL previous, bool isAdmin)
		{
			if (previous != null)
			{
				UserFactory.GetFactory().ReleaseUser(previous.token, userInfo.ProductID, userInfo.SessionID, userInfo.UserName, userInfo.Password, userInfo.IPAddress);
				user = previous.user;
				token = "";
				return;
			}
			if (isAdmin)
			{
				user = RWUserFactory.GetFactory().GetRWUser(userInfo.AuthenticationToken, userInfo.ProductID, userInfo.SessionID, userInfo.UserName, userInfo.Password, userInfo.Expiration, out token);
			}
			else
			{
				user = UserFactory.GetFactory().GetUser(userInfo.AuthenticationToken, userInfo.ProductID, userInfo.SessionID, userInfo.UserName, userInfo.Password, userInfo.IPAddress, userInfo.Expiration, out token);
			}
		}

		/// <summary>
		/// A session without a caller (the queue service's and the upgrade utility's own work):
		/// the super user, whom every database admits as its administrator. The system user
		/// (SYSTEM\SYSTEM) is in no database's groups and holds no rights on a database as
		/// DatabaseCreate sets it up.
		/// </summary>
		public NOAL(bool superUser)
		{
			user = UserFactory.GetFactory().GetSuperUser();
			token = "";
		}

		/// <summary>
		/// Called on first use of the site: the read/write user's type initializer brings the user
		/// tables up to date.
		/// </summary>
		public NOAL()
		{
			user = RWUserFactory.GetFactory().GetRWUser();
			token = "";
		}

		public string Token
		{
			get { return token; }
		}

		private Database GetDB(Guid dbID)
		{
			return DatabaseFactory.GetFactory().GetDatabase(dbID, user);
		}

		private Database GetSystemDB()
		{
			return DatabaseFactory.GetFactory().GetDatabase(user);
		}

		private Document GetDocument(Guid dbID, Guid versionID)
		{
			return DocumentFactory.GetFactory().GetDocument(GetDB(dbID), versionID);
		}

		#region Session, users and groups

		public bool CheckAdmin()
		{
			return user.IsAdministrator;
		}

		public S.User GetUserObject()
		{
			return user.GetUserObj();
		}

		public S.User[] GetUserAndGroupNames()
		{
			return GetSystemDB().GetUserAndGroupNames();
		}

		public S.User[] GroupNamesOfUserGet(Guid userID)
		{
			return user.GetGroupNamesOfUser(userID);
		}

		public void ChangePassword(string oldPassword, string newPassword)
		{
			user.ChangePassword(oldPassword, newPassword);
		}

		public S.User CreateUser(S.User usr)
		{
			return user.CreateUser(usr);
		}

		public S.User UpdateUser(S.User usr)
		{
			return user.UpdateUser(usr);
		}

		public S.User GetUser(string userName, Guid userID)
		{
			return user.GetUser(userName, userID);
		}

		public void DeleteUser(Guid userID)
		{
			user.DeleteUser(userID);
		}

		public void UnDeleteUser(Guid userID)
		{
			user.UnDeleteUser(userID);
		}

		public S.User[] GetDeletedUsers()
		{
			return user.GetDeletedUsers() ?? new S.User[0];
		}

		public S.Group CreateGroup(S.Group grp)
		{
			return user.CreateGroup(grp);
		}

		public S.Group UpdateGroup(S.Group grp)
		{
			return user.UpdateGroup(grp);
		}

		public S.Group GetGroup(Guid groupID)
		{
			return user.GetGroup(groupID);
		}

		public void DeleteGroup(Guid groupID)
		{
			user.DeleteGroup(groupID);
		}

		public void RefreshUsersAndGroups()
		{
			user.RefreshUsersAndGroups();
		}

		public S.LoggedInUserInfo[] GetLoggedInUsers()
		{
			return user.GetLoggedInUsers();
		}

		public void InvalidateToken(S.LoggedInUserInfo loggedInUser)
		{
			user.DeleteUserToken(loggedInUser);
		}

		public bool IsReservedLicensingConfigured()
		{
			return user.IsReservedLicensingConfigured();
		}

		public DC.ReservedLicenseGroup[] GetReservedLicenses()
		{
			return user.GetReservedLicenseGroups();
		}

		public void SetReservedLicenses(DC.ReservedLicenseGroup[] groups)
		{
			user.SetReservedLicenseGroups(groups);
		}

		public LicenseInfo GetLicenseInfo()
		{
			return LicenseManager.GetLicenseInfo();
		}

		public S.UserPreferences GetUserPreference()
		{
			return UserPreferenceFactory.GetFactory().GetUserPreference(GetSystemDB(), user.ID).GetUserPreferences();
		}

		public void SetUserPreference(S.UserPreferences preferences)
		{
			UserPreferenceFactory.GetFactory().GetUserPreference(GetSystemDB(), user.ID).SetUserPreferences(preferences);
		}

		#endregion

		#region Feature access roles and security policies

		public S.UserEffectiveFaPermissions GetUsersEffectiveFAPermissions()
		{
			return FeatureAccessFactory.GetFactory().GetFeatureAccess(GetSystemDB(), Guid.Empty).GetUsersEffectivePermissions(user.ID);
		}

		public S.FaRole[] GetSystemRoles()
		{
			return FeatureAccessFactory.GetFactory().GetFeatureAccess(GetSystemDB(), Guid.Empty).GetRoles(DC.RoleType.System);
		}

		public S.FaRole[] GetDatabaseRoles()
		{
			return FeatureAccessFactory.GetFactory().GetFeatureAccess(GetSystemDB(), Guid.Empty).GetRoles(DC.RoleType.Database);
		}

		public S.FaSystemRole GetSystemRole(Guid roleID)
		{
			return (S.FaSystemRole)FeatureAccessFactory.GetFactory().GetFeatureAccess(GetSystemDB(), roleID).Get(DC.RoleType.System);
		}

		public S.FaDatabaseRole GetDatabaseRole(Guid roleID)
		{
			return (S.FaDatabaseRole)FeatureAccessFactory.GetFactory().GetFeatureAccess(GetSystemDB(), roleID).Get(DC.RoleType.Database);
		}

		public Guid SetSystemRole(S.FaSystemRole role)
		{
			return FeatureAccessFactory.GetFactory().GetFeatureAccess(GetSystemDB(), role.ID).Set(role);
		}

		public Guid SetDatabaseRole(S.FaDatabaseRole role)
		{
			return FeatureAccessFactory.GetFactory().GetFeatureAccess(GetSystemDB(), role.ID).Set(role);
		}

		public void DeleteRole(Guid roleID)
		{
			FeatureAccessFactory.GetFactory().GetFeatureAccess(GetSystemDB(), roleID).Delete();
		}

		public S.SecurityPolicy[] GetSecurityPolicies()
		{
			return ACLFactory.GetFactory().GetACL(GetSystemDB(), Guid.Empty).GetPolicies();
		}

		public S.SecurityPolicy GetSecurityPolicy(Guid policyID)
		{
			return ACLFactory.GetFactory().GetACL(GetSystemDB(), policyID).Get(policyID);
		}

		public Guid SetSecurityPolicy(S.SecurityPolicy policy)
		{
			return ACLFactory.GetFactory().GetACL(GetSystemDB(), policy.ID).Set(policy);
		}

		public void DeleteSecurityPolicy(Guid policyID)
		{
			ACLFactory.GetFactory().GetACL(GetSystemDB(), policyID).Delete();
		}

		#endregion
	}
}

using System;
using System.Messaging;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// The UserFactory class is a specilized factory object that can be used to create Users. The class supports the following interfaces: 
	/// <ul>
	/// <li> <seealso cref="UserFactory.GetUser(string, string, string, string, string, string, int, out string)"/> method is used to retrieve a user. </li>
	/// <li> <seealso cref="UserFactory.GetUser()"/> method is used to create an empty user. </li>
	/// </ul>
	/// </summary>
	public sealed class UserFactory : BaseFactory
	{
		private static volatile UserFactory _factory = null;
		private static object syncRoot = new Object();
		/// <summary>
		/// Set once in GetFactory from "UserCacheMaxTimeBetweenTimestampChecksInSeconds" and passed
		/// to every read-only cache lookup.
		/// </summary>
		private static int maxTimeBetweenTimestampChecksInSeconds;

		/// <summary>
		/// The GetFactory method returns an instance of the UserFactory.
		/// Usage example:
		/// <code>
		/// UserFactory userFactory = UserFactory.GetFactory();
		/// </code>
		/// </summary>
		/// <returns></returns>
		public static UserFactory GetFactory()
		{
			// Double-checked locking; the volatile field keeps other threads from seeing a
			// half-built factory, and the cache settings are read only once, under the lock.
			if (_factory == null)
			{
				lock (syncRoot)
				{
					if (_factory == null)
					{
						// If reading the cache settings throws, the error is only logged and the
						// factory is still built with a cache size of 0 and the staleness interval
						// left at its default of 0.
						int entries = 0;
						try
						{
							BaseFactory.GetCacheEntries("UserCacheSize", "UserCacheMaxTimeBetweenTimestampChecksInSeconds", out entries, out maxTimeBetweenTimestampChecksInSeconds);
						}
						catch (Exception ex)
						{
							LogManager.LogError(ex);
						}

						_factory = new UserFactory(entries);
					}
				}
			}

			return _factory;
		}


		/// <summary>
		/// The GetUser method returns an instance of the user object.
		/// Usage example:
		/// <code>
		/// UserFactory userFactory = UserFactory.GetFactory();
		/// string userName = "jdoe"; //or a user guid "C3FED97A-0FB8-4a22-9011-A759F9BADDE6"
		/// string token;
		/// UserGrp user = userFactory.GetUser(authenticationToken, productid, sessionid, userName, password, ipaddress, expiration, out token);
		/// </code>
		/// </summary>
		/// <param name="authenticationToken"></param>
		/// <param name="productid"></param>
		/// <param name="sessionid"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		/// <param name="ipaddress"></param>
		/// <param name="expiration"></param>
		/// <param name="token"></param>
		/// <returns></returns>
		public UserGrp GetUser(string authenticationToken, string productid, string sessionid, string userName, string password, string ipaddress, int expiration, out string token)
		{
			token = null;
			Authentication aU = new Authentication();
			//verify the validity of the token
			token = aU.AuthenticateUser(authenticationToken, productid, sessionid, userName, password, ipaddress, expiration);

			//get the cached object
			UserGrp user = (UserGrp)GetReadOnlyCachedObject(null, userName, maxTimeBetweenTimestampChecksInSeconds);
			return user;
		}


		/// <summary>
		/// The ReleaseUser method release the user and nullifies the token.
		/// Usage example:
		/// <code>
		/// UserFactory userFactory = UserFactory.GetFactory();
		/// string userName = "jdoe"; //or a user guid "C3FED97A-0FB8-4a22-9011-A759F9BADDE6"
		/// bool result = userFactory.ReleaseUser(authenticationToken, productid, sessionid, userName, password, ipaddress);
		/// </code>
		/// </summary>
		/// <param name="authenticationToken"></param>
		/// <param name="productid"></param>
		/// <param name="sessionid"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		/// <param name="ipaddress"></param>
		/// <returns></returns>
		public bool ReleaseUser(string authenticationToken, string productid, string sessionid, string userName, string password, string ipaddress)
		{
			Authentication aU = new Authentication();
			//release the token
			aU.ReleaseToken(authenticationToken, productid, sessionid, userName, password, ipaddress);

			// Always true; a failure in ReleaseToken reaches the caller as an exception, never as
			// false.
			return true;
		}


		/// <summary>
		/// The GetUser method returns an instance of the user object.
		/// Usage example
		/// <code>
		/// UserFactory factory = UserFactory.GetFactory();
		/// UserGrp user = factory.GetUser();
		/// user.UserName = "jdoe";
		/// user.Save(null);
		/// </code>
		/// </summary>
		/// <returns></returns>
		public UserGrp GetUser()
		{
			return new UserGrp();
		}

		///<summary>
		/// The GetSuperUser method returns an instance of the superUser object.
		///</summary>
		/// <returns></returns>
		public UserGrp GetSuperUser()
		{
			// Typed as UserGrp so callers treat the super user like any other user; it is built
			// fresh, not taken from the cache.
			return new SuperUser();
		}

		///<summary>
		/// The GetUserByID method returns the cached user object for the given user id.
		///</summary>
		/// <returns></returns>
		public UserGrp GetUserByID(Guid userID)
		{
			UserHelper helper = new UserHelper();
			// The id is turned into a name first, so this shares cache entries with GetUser by
			// name and goes through no authentication.
			string userName = helper.GetUserName(userID);

			//get the cached object
			UserGrp user = (UserGrp)GetReadOnlyCachedObject(null, userName, maxTimeBetweenTimestampChecksInSeconds);
			return user;
		}


		#region BaseFactory Members
		/// <summary>
		/// The CreateObject method internally creates and returns an instance of UserGrp.
		/// </summary>
		/// <param name="db"></param>
		/// <param name="domainUsernameOrGuid"></param>
		/// <returns></returns>
		protected override object CreateObject(Database db, string domainUsernameOrGuid)
		{
			// Null or empty input yields no object instead of a user with neither id nor name.
			if (domainUsernameOrGuid == null || domainUsernameOrGuid == "")
			{
				return null;
			}

			string userName;
			Guid userId = Guid.Empty;
			// Any input of 32 or more characters is tried as a Guid, so a long user name reaches
			// the Guid constructor and falls back to a name only through the catch.
			if (domainUsernameOrGuid.Length >= 32)
			{
				try
				{
					userId = new Guid(domainUsernameOrGuid);
				}
				catch (Exception)
				{
					// Unparsable text is treated as a user name instead of failing.
					userId = Guid.Empty;
				}
			}

			// Exactly one of userId and userName is set: a parsed Guid gives a null name, anything
			// else gives Guid.Empty and the full input as name.
			if (userId == Guid.Empty)
				userName = domainUsernameOrGuid;
			else
				userName = null;

			UserGrp user = new UserGrp(userId, userName);

			return user;
		}		
		#endregion


		private UserFactory(int cacheSize)
            : base(cacheSize)
        {
        }
	}
}

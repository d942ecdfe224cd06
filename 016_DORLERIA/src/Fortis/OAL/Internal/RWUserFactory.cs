using System;
using System.Messaging;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// The RWUserFactory class is a specilized factory object that can be used to create Report writers. The class supports the following interfaces: 
	/// <ul>
	/// <li> <seealso cref="RWUserFactory.GetRWUser(string, string, string, string, string, int, out string)"/> method is used to retrieve a report writer. </li>
	/// <li> <seealso cref="RWUserFactory.GetRWUser()"/> method is used to create an empty report writer. </li>
	/// </ul>
	/// </summary>
	public sealed class RWUserFactory : BaseFactory
	{
		private static volatile RWUserFactory _factory = null;
		private static object syncRoot = new Object();

		/// <summary>
		/// The GetFactory method returns an instance of the RWUserFactory class.
		/// Usage example:
		/// <code>
		/// RWUserFactory userFactory = RWUserFactory.GetFactory();
		/// </code>
		/// </summary>
		/// <returns></returns>
		public static RWUserFactory GetFactory()
		{
			// Double-checked locking; the volatile field keeps other threads from seeing a
			// half-built factory outside the lock.
			if (_factory == null)
			{
				lock (syncRoot)
				{
					if (_factory == null)
					{
						_factory = new RWUserFactory();
					}
				}
			}

			return _factory;
		}


		/// <summary>
		/// The GetRWUser method returns an instance of the report writer.
		/// Usage example:
		/// <code>
		/// RWUserFactory userFactory = RWUserFactory.GetFactory();
		/// string userName = "jdoe"; //or a user guid "C3FED97A-0FB8-4a22-9011-A759F9BADDE6"
		/// string token;
		/// RWUserGrp user = userFactory.GetRWUser(authenticationToken, productid, sessionid, userName, password, expiration, out token);
		/// </code>
		/// </summary>
		/// <param name="authenticationToken"></param>
		/// <param name="productid"></param>
		/// <param name="sessionid"></param>
		/// <param name="userName">userid or user guid</param>
		/// <param name="password"></param>
		/// <param name="expiration"></param>
		/// <param name="token"></param>
		/// <returns></returns>
		public RWUserGrp GetRWUser(string authenticationToken, string productid, string sessionid, string userName, string password, int expiration, out string token)
		{
			token = null;
			Authentication aU = new Authentication();
			//verify the validity of the token
			token = aU.AuthenticateUser(authenticationToken, productid, sessionid, userName, password, "",expiration);

			//get the cached object
			RWUserGrp user = (RWUserGrp)GetObject(null, userName);
			return user;
		}

		/// <summary>
		/// The GetRWUser method returns an instance of the rw user object.
		/// Usage example
		/// <code>
		/// RWUserFactory factory = RWUserFactory.GetFactory();
		/// RWUserGrp user = factory.GetRWUser();
		/// user.UserName = "jdoe";
		/// user.Save(null);
		/// </code>
		/// </summary>
		/// <returns></returns>
		public RWUserGrp GetRWUser()
		{
			return new RWUserGrp();
		}

		#region BaseFactory Members
		/// <summary>
		/// The CreateObject method internally creates and returns an instance of RWUserGrp.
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
			// Only input longer than 23 characters with dashes at positions 8, 13, 18 and 23 is
			// tried as a Guid, so a user name can never reach the Guid constructor unless it has
			// that dashed shape.
			if (domainUsernameOrGuid.Length > 23 && domainUsernameOrGuid.Substring(8, 1) == "-" && domainUsernameOrGuid.Substring(13, 1) == "-" && domainUsernameOrGuid.Substring(18, 1) == "-" && domainUsernameOrGuid.Substring(23, 1) == "-")
			{
				try
				{
					userId = new Guid(domainUsernameOrGuid);
				}
				catch (Exception)
				{
					// Text that looks like a Guid but fails to parse is kept as a user name rather
					// than raising an error.
					userId = Guid.Empty;
				}
			}

			// Exactly one of userId and userName is set: a parsed Guid gives a null name, anything
			// else gives Guid.Empty and the full input as name.
			if (userId == Guid.Empty)
				userName = domainUsernameOrGuid;
			else
				userName = null;

			RWUserGrp RWUser = new RWUserGrp(userId, userName);

			return RWUser;
		}
		#endregion


		private RWUserFactory()
		{
		}
	}
}

/*
 * Hands out UsersPreferences objects through one lazily created shared factory:
 * GetUsersPreferences casts what the base GetObject returns, and the CreateObject override builds
 * the object, establishing it only for a non-empty id.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class UsersPreferencesFactory : BaseFactory
	{
		
		#region singleton code
		private static volatile UsersPreferencesFactory _factory = null;
		private static Object syncRoot = new Object();
		private UsersPreferencesFactory()
		{
		}
		public static UsersPreferencesFactory GetFactory()
		{
			if (_factory == null)
			{
				lock (syncRoot)
				{
					// Rechecked under the lock so two threads passing the first check create only
					// one instance.
					if (_factory == null)
					{
						_factory = new UsersPreferencesFactory();
					}
				}
			}
			return _factory;
		}
		#endregion
		public UsersPreferences GetUsersPreferences(Database db, Guid id)
		{
			UsersPreferences retObj = (UsersPreferences)GetObject(db, id);
			
			return retObj;
		}
		#region BaseFactory overrides
		protected override object CreateObject(Database db, Guid id)
		{
			UsersPreferences retObj = new UsersPreferences(db, id);

			if (id != Guid.Empty)
			{
				retObj.EstablishObject();
			}

			return retObj;
		}
			
		#endregion
	}
}

/*
 * Hands out one shared, non-caching factory for UserPreference objects; GetUserPreference goes
 * through BaseFactory.GetObject into the CreateObject override.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class UserPreferenceFactory : BaseFactory
	{

		// Singleton Implementation begin

		private static volatile UserPreferenceFactory _factory =null;
		private  static object syncRoot = new object();
        static public UserPreferenceFactory GetFactory()
		{
			if (_factory == null)
			{
				lock(syncRoot)
				{
					// Checked again under the lock so two threads that both saw null create only
					// one instance.
					if (_factory== null)
						_factory = new UserPreferenceFactory();
				}
			}
			return _factory ;
		} 

		private UserPreferenceFactory():base(){}

		// Singleton Implementation end

		public  UserPreference GetUserPreference(Database db, System.Guid id) 
		{
            UserPreference obj = (UserPreference) base.GetObject(db, id);
			return obj;
		}
			
		protected override object CreateObject(Database db, System.Guid id) 
		{
			UserPreference obj = new UserPreference(db, id);
		    // An empty id returns a new object without calling EstablishObject.
		    if(id != Guid.Empty) 
			{
			    obj.EstablishObject();
			}
			return obj;
		}


	}
}

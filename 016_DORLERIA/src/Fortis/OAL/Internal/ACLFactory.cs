using System;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for ACLFactory.
	/// </summary>
	public class ACLFactory:BaseFactory
	{
		private static volatile ACLFactory _factory = null;
		private static object syncRoot = new Object();
		static int maxTimeBetweenTimestampChecksInSeconds;

		/// <summary>
		/// returns the factory
		/// </summary>
		public static ACLFactory GetFactory()
		{
			if (_factory == null)
			{
				// Unlike AnnotationsFactory, the null check is not repeated inside the lock, so
				// two threads that both pass the first check each build a factory.
				lock (syncRoot)
				{
					// If the configuration read fails, the error is logged and a cache size of
					// zero is used.
					int cacheSizeParm = 0;

					try
					{
						GetCacheEntries("ACLCacheSize", "ACLCacheMaxTimeBetweenTimestampChecksInSeconds",
							out cacheSizeParm, out maxTimeBetweenTimestampChecksInSeconds);
					}
					catch (Exception ex)
					{
						LogManager.LogError(ex);
					}

					_factory = new ACLFactory(cacheSizeParm);
				}
			}

			return _factory;
		}

		/// <summary>
		/// returns the ACL of a particular object
		/// </summary>
		public ACL GetACL(Database db, Guid id)
		{
			// The cached ACL's timestamp is rechecked at most once per configured interval.
			ACL acl = (ACL)GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, true);
			return acl;
		}

		/// <summary>
		/// Create a new ACL with a reference to its DB.
		/// </summary>
		protected override object CreateObject(Database db, Guid id)
		{
			ACL acl = new ACL(db, id);
			// An empty ID gets a blank ACL that is not loaded from the database.
			if (id != Guid.Empty)
			{
				acl.EstablishObject();
			}
			return acl;
		}

		private ACLFactory(int cacheSize):base(cacheSize)
		{
		}
	}
}

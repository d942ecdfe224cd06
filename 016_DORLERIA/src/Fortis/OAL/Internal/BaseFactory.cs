using System;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// A base factory class that is used to create repetative code in the derrived classes.
	/// </summary>
	public abstract class BaseFactory
	{
		private bool cachingOn;

		private CacheManager cacheManager;

		/// <summary>
		/// Create the class for this factory.  To be overriden in derrived factory class.
		/// </summary>
		/// <param name="db">Database to create the class for.</param>
		/// <param name="id">Id of class to create.</param>
		/// <returns>The newly created class.</returns>
		protected virtual object CreateObject(Database db, System.Guid id)
		{
			return null;
		}

		/// <summary>
		/// Create the class for this factory.  To be overriden in derrived factory class.
		/// </summary>
		/// <param name="db">Database to create the class for.</param>
		/// <param name="id">Id of class to create.</param>
		/// <returns>The newly created class.</returns>
		protected virtual object CreateObject(Database db, string id)
		{
			return null;
		}

		/// <summary>
		/// Create the class for this factory.  To be overriden in derrived factory class.
		/// </summary>
		/// <param name="user">User group database to use to create the class.</param>
		/// <param name="id">Id of class to create.</param>
		/// <returns>The newly created class.</returns>
		protected virtual object CreateObject(UserGrp user, System.Guid id)
		{
			return null;
		}

		/// <summary>
		/// Constructor for base factory.  Does not do any caching.
		/// </summary>
		protected BaseFactory()
		{
			this.cachingOn = false;
		}

		/// <summary>
		/// Constructor for base factory.
		/// </summary>
		/// <param name="maxCache">Maximum number of this factory object to cache.</param>
		protected BaseFactory(int maxCache)
		{
			// A zero or negative size leaves cacheManager null, and every cache method below then
			// does nothing.
			if(maxCache > 0)
			{
				this.cachingOn = true;
				this.cacheManager = new CacheManager(maxCache);
			}
			else
			{
				this.cachingOn = false;
			}
		}

		/// <summary>
		/// If the factory is caching objects or not.
		/// </summary>
		internal bool CachingOn
		{
			get { return this.cachingOn; }
		}

		/// <summary>
		/// The cache manager for the factory.
		/// </summary>
		internal CacheManager CacheManagerInstance
		{
			get { return this.cacheManager; }
		}

		/// <summary>
		/// Does nothing when caching is off.
		/// </summary>
		public void UpdateObjectInCache(System.Guid id, object value)
		{
			if(this.cacheManager != null)
			{
				this.cacheManager.UpdateObject(id, value);
			}
			return;
		}


		/// <summary>
		/// Clears the factories cache of the object with the specified id.
		/// </summary>
		/// <param name="id">id of object to remove from factory cache.</param>
		/// <returns>Removed object.</returns>
		public object DeleteObjectFromCache(object id)
		{
			if(this.cacheManager != null)
			{
				return this.cacheManager.DeleteObject(id);
			}
			return null;
		}

		/// <summary>
		/// Always returns null, whether or not a cache exists.
		/// </summary>
		public object ClearCache()
		{
			if (this.cacheManager != null)
			{
				this.cacheManager.ClearCache();
			}
			return null;
		}

		/// <summary>
		/// Clears the factories cache of the object with the specified id and database.
		/// </summary>
		/// <param name="id">id of object to remove from factory cache.</param>
		/// <param name="dbID">database id to remove from factory cache.</param>
		/// <returns>Removed object.</returns>
		public object DeleteObjectFromCache(object id, object dbID)
		{
			if(this.cacheManager != null)
			{
				return this.cacheManager.DeleteObject(id, dbID);
			}
			return null;
		}

		/// <summary>
		/// Delegates to the process-wide RemoteServiceManager instance.
		/// </summary>
		public static IRemoteService GetService(Type remServiceType)
		{
			return RemoteServiceManager.GetInstance().GetService(remServiceType);

		}


		/// <summary>
		/// Builds a new RenditionService on every call. Nothing is cached.
		/// </summary>
		public static DORLERIA.RenditionEngine.RenditionService GetRenditionService()
		{
				DORLERIA.RenditionEngine.RenditionService service = new DORLERIA.RenditionEngine.RenditionService();
                return service;
            
		}

		/// <summary>
		/// Reads the cache size and the seconds between timestamp checks from the OAL cache
		/// section. A missing or blank size gives 0 for both, so the factory does no caching. A
		/// nonzero size with no timestamp entry falls back to 10 seconds. For example, a size of
		/// "50" with the timestamp entry absent gives 50 and 10.
		/// </summary>
		protected static void GetCacheEntries(string cacheSizeItem, string cacheTimestampItem, out int cacheSize, out int maxTimeBetweenTimestampChecksInSeconds)
		{
			object objCacheSize = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_CACHE, cacheSizeItem);
			if(objCacheSize == null || objCacheSize.ToString().Length == 0)
			{
				cacheSize = 0;
				maxTimeBetweenTimestampChecksInSeconds = 0;
				return;
			}

			cacheSize = Convert.ToInt32(objCacheSize);

			if(cacheSize != 0)
			{
				object objMaxTime = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_CACHE, cacheTimestampItem);
                if(objMaxTime != null && objMaxTime.ToString().Length > 0)
                {
				    maxTimeBetweenTimestampChecksInSeconds = Convert.ToInt32(objMaxTime);
                }
                else
                {
                    maxTimeBetweenTimestampChecksInSeconds = 10;
                }
			}
			else
			{
				maxTimeBetweenTimestampChecksInSeconds = 0;
			}
		}

		protected object GetReadOnlyCachedObject(Database db, System.Guid id, int maxTimeBetweenTimestampChecksInSeconds, bool databaseSpecificCache)
		{
			ObjectBase result;

			// The empty Guid is never looked up or stored, so such requests always build a fresh
			// object through CreateObject.
			if(this.cachingOn && id != System.Guid.Empty)
			{
				// With a null db the key part stays Guid.Empty, so a database-specific lookup
				// searches under the empty database id.
				System.Guid dbId = System.Guid.Empty;
				if(db != null)
				{
					dbId = db.ID;
				}
				
				if(databaseSpecificCache)
				{
					result = (ObjectBase) this.cacheManager.FindObject(id, dbId);
				}
				else
				{
					result = (ObjectBase) this.cacheManager.FindObject(id);

				}
				if(result != null)
				{
                    // The check interval is refreshed only on a current hit, so a cached object
                    // takes the caller's latest interval.
                    if (result.IsObjectCurrent())
					{
                         result.MaxTimeBetweenTimestampChecksInSeconds = maxTimeBetweenTimestampChecksInSeconds;

						// && binds tighter than ||, so a UserGrp is returned whatever its
						// database, while other objects must belong to the requested db. A null db
						// therefore never reuses a non-UserGrp entry.
						if(db != null && db.ID == ((ObjectBase) result).DB.ID || result is UserGrp)
						{
							return result;
						}
					}
					// A stale or mismatched entry is removed under the same key it was found with,
					// so the object built next can take its place.
					if(databaseSpecificCache)
					{
						this.cacheManager.DeleteObject(id, dbId);
					}
					else
					{
						this.cacheManager.DeleteObject(id);
					}
				}
			}

			// Reached on a cache miss, on a stale or mismatched entry, when caching is off, or for
			// an empty id.
			result = (ObjectBase) this.CreateObject(db, id);
			if(result != null)
			{
				// One UtcNow value is shared by the object's timestamps and the cache entry so
				// that they agree.
				System.DateTime dtNow = System.DateTime.UtcNow;
                result.TimeAdded = dtNow;
                result.TimestampLastChecked = dtNow;
                result.MaxTimeBetweenTimestampChecksInSeconds = maxTimeBetweenTimestampChecksInSeconds;
				if(this.cachingOn && id != System.Guid.Empty)
				{
					if(databaseSpecificCache)
					{
						// Here db is dereferenced with no null check, so a database-specific cache
						// call needs a non-null db.
						this.cacheManager.AddObject(id, db.ID, result, dtNow);
					}
					else
					{
						this.cacheManager.AddObject(id, result, dtNow);
					}
					return result;
				}
			}
			return result;
		}

		/// <summary>
		/// Uses a single-key cache shared across databases. A hit is still only returned when it
		/// matches db or is a UserGrp.
		/// </summary>
		protected object GetReadOnlyCachedObject(Database db, System.Guid id, int maxTimeBetweenTimestampChecksInSeconds)
		{
			return this.GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, false);
		}
		
		/// <summary>
		/// An interval of 0 is stored on the object.
		/// </summary>
		protected object GetReadOnlyCachedObject(Database db, System.Guid id)
		{
			return this.GetReadOnlyCachedObject(db, id, 0, false);
		}

		/// <summary>
		/// String-key form of the Guid lookup. A null or empty id bypasses the cache. Unlike the
		/// Guid form, it does not reset the check interval on a hit, and it reads db.ID before any
		/// null check when databaseSpecificCache is true.
		/// </summary>
		protected object GetReadOnlyCachedObject(Database db, string id, int maxTimeBetweenTimestampChecksInSeconds, bool databaseSpecificCache)
		{
			ObjectBase result;
            
            if(this.cachingOn && id != null && id != "")
			{
				if(databaseSpecificCache)
				{
					result = (ObjectBase) this.cacheManager.FindObject(id, db.ID);
                }
				else
				{
  					result = (ObjectBase) this.cacheManager.FindObject(id);
				}

				if(result != null)
				{
                    if (result.IsObjectCurrent())
					{
						if(db != null && db.ID == ((ObjectBase) result).DB.ID || result is UserGrp)
						{
							return result;
						}
					}
					if(databaseSpecificCache)
					{
						this.cacheManager.DeleteObject(id, db.ID);
					}
					else
					{
						this.cacheManager.DeleteObject(id);
					}
				}
			}

			result = (ObjectBase) this.CreateObject(db, id);
			if(result != null)
			{
				System.DateTime dtNow = System.DateTime.UtcNow;

                result.TimeAdded = dtNow;
                result.TimestampLastChecked = dtNow;
                result.MaxTimeBetweenTimestampChecksInSeconds = maxTimeBetweenTimestampChecksInSeconds;

				if(this.cachingOn && id != null && id != "")
				{
					if(databaseSpecificCache)
					{
						this.cacheManager.AddObject(id, db.ID, result, dtNow);
					}
					else
					{
						this.cacheManager.AddObject(id, result, dtNow);
					}
					return result;
				}
			}
			return result;
		}

		/// <summary>
		/// User-group form. A current entry is returned with no database match. With
		/// databaseSpecificCache the user's ID is the second key part, so user must be non-null.
		/// </summary>
		protected object GetReadOnlyCachedObject(UserGrp user, System.Guid id, int maxTimeBetweenTimestampChecksInSeconds, bool databaseSpecificCache)
		{
			ObjectBase result;

			if(this.cachingOn && id != System.Guid.Empty)
			{
				if(databaseSpecificCache)
				{
					result = (ObjectBase) this.cacheManager.FindObject(id, user.ID);
				}
				else
				{
					result = (ObjectBase) this.cacheManager.FindObject(id);
				}
				if(result != null)
				{
					if (result.IsObjectCurrent())
					{
						return result;
					}
					if(databaseSpecificCache)
					{
						this.cacheManager.DeleteObject(id, user.ID);
					}
					else
					{
						this.cacheManager.DeleteObject(id);
					}
				}
			}

			result = (ObjectBase) this.CreateObject(user, id);
			if(result != null)
			{
				System.DateTime dtNow = System.DateTime.UtcNow;

				result.TimeAdded = dtNow;
				result.TimestampLastChecked = dtNow;
				result.MaxTimeBetweenTimestampChecksInSeconds = maxTimeBetweenTimestampChecksInSeconds;

				if(this.cachingOn && id != System.Guid.Empty)
				{
					if(databaseSpecificCache)
					{
						this.cacheManager.AddObject(id, user.ID, result, dtNow);
					}
					else
					{
						this.cacheManager.AddObject(id, result, dtNow);
					}
					return result;
				}
			}
			return result;
		}


		protected object GetReadOnlyCachedObject(Database db, string id, int maxTimeBetweenTimestampChecksInSeconds)
		{
			return this.GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, false);
		}
		
		protected object GetReadOnlyCachedObject(Database db, string id)
		{
			return this.GetReadOnlyCachedObject(db, id, 0, false);
		}

		/// <summary>
		/// Gets an updateable object.
		/// </summary>
		/// <param name="db">Database to get object from.</param>
		/// <param name="id">Id of object to get.</param>
		/// <returns>new object with the underlying database object</returns>
		protected object GetObject(Database db, System.Guid id)
		{
            return (ObjectBase)this.CreateObject(db, id);
		}

		/// <summary>
		/// Gets an updateable object.
		/// </summary>
		/// <param name="db">Database to get object from.</param>
		/// <param name="id">Id of object to get.</param>
		/// <returns>new object with the underlying database object</returns>
		protected object GetObject(Database db, string id)
		{
            return (ObjectBase)this.CreateObject(db, id);
		}
	}
}

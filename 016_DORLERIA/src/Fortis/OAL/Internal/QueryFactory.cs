/*
 * Supplies Query objects through a process-wide singleton cache built on BaseFactory. The first
 * GetFactory call reads the cache size and timestamp-check interval from configuration under a
 * lock. Later Query reads go through the base cache, and each result is checked against the
 * requesting user.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class QueryFactory : BaseFactory
	{

        public static QueryFactory GetFactory() 
        {
            // Double-checked locking: the volatile field lets callers skip the lock once the
            // factory exists. The second null test stops two threads that both saw null from
            // building two factories.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        // If reading the settings throws, the error is logged and the factory is
                        // still built with cache size 0.
                        int cacheSize = 0;
                        try
                        {
                            GetCacheEntries("QueryCacheSize", "QueryCacheMaxTimeBetweenTimestampChecksInSeconds", out cacheSize, out maxTimeBetweenTimestampChecksInSeconds);
                        }
                        catch (Exception e)
                        {
                            LogManager.LogError(e);
                        }
                        _factory = new QueryFactory(cacheSize);
                    }
                }
            }
            return _factory;
		}

		public Query GetQuery( Database db, Guid id )
		{
            // A cached Query loaded under another user is evicted and fetched once more. If it
            // still belongs to another user, a new Query is built directly by CreateObject.
            Query q = (Query)GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, true);
            if (q.DB.User.ID == db.User.ID) return q;
            this.DeleteObjectFromCache(id, db.ID);
            q = (Query)GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, true);
            if (q.DB.User.ID == db.User.ID) return q;
            return (Query)CreateObject(db, id);
		}

        public Query GetQuery(Database[] dbs, Guid id)
        {
            // Tries each database in array order and returns the first Query obtained. An
            // exception moves on to the next database, and null is returned when all fail or the
            // array is empty.
            for (int i = 0; i < dbs.Length; i++)
            {
                try
                {
                    Query q = this.GetQuery(dbs[i], id);
                    return q;
                }
                catch (Exception)
                {
                    continue;
                }
            }
            return null;
        }

        protected override object CreateObject(Database db, Guid id)
        {
            Query query = new Query(db);
            // Guid.Empty yields a Query with nothing established.
            if (id != Guid.Empty)
                query.EstablishObject(id);
            return query;
        }

		private QueryFactory(int cacheSize) : base(cacheSize)
		{
		}
        private static volatile QueryFactory _factory = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Set by GetFactory and passed to every cache read as the longest time between timestamp
        /// checks. It starts at 0.
        /// </summary>
        static int maxTimeBetweenTimestampChecksInSeconds = 0;
	}
}

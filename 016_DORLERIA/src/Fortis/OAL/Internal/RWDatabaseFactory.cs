/*
 * Hands out RWDatabase objects through a lazily created singleton factory. The factory is created
 * under a lock with a second null check, so only one instance is built. Each request constructs a
 * new RWDatabase, with no caching.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Summary description for Database.
    /// </summary>
    public class RWDatabaseFactory : BaseFactory
    {
        static volatile RWDatabaseFactory _factory = null;
        static object syncRoot = new object();

        public static RWDatabaseFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                        _factory = new RWDatabaseFactory();
                }
            }

            return _factory;
        }

        /// <summary>
        /// A new instance on each call, so callers share no state.
        /// </summary>
        public RWDatabase GetRWDatabase(Guid id, UserGrp usr)
        {
            RWDatabase Database = new RWDatabase(id, usr);
            return Database;
        }

        public RWDatabase GetRWDatabase(UserGrp usr)
        {
            RWDatabase Database = new RWDatabase(usr);
            return Database;
        }

        #region Protected/Private Methods

        RWDatabaseFactory()
        {
        }

        #endregion Protected/Private Methods
    }
}

using System;
using DORLERIA.Fortis.OAL.Internal;

namespace DORLERIA.Fortis.OAL
{
    /// <summary>
    /// Summary description for TypeFactory.
    /// </summary>
    public class TypeFactory : BaseFactory
    {
        #region Private Members

        // Unique type ID for default system type
        internal static readonly Guid SystemTypeID = new Guid("AB4ED284-4970-468B-AC4B-DA48C8347C3D");

        /// <summary>
        /// volatile makes the double-checked lock in GetFactory publish a fully built instance to
        /// other threads.
        /// </summary>
        private static volatile TypeFactory _factory = null;
        private static Object syncRoot = new Object();

        /// <summary>
        /// Read from configuration once, when the factory is first built. It stays 0 if reading the
        /// configuration fails.
        /// </summary>
        private static int maxTimeBetweenTimestampChecksInSeconds = 0;

        #endregion

        #region Constructors

        private TypeFactory(int cacheSize)
            : base(cacheSize)
        {
        }

        #endregion

        #region Singleton Factory Methods

        /// <summary>
        /// Gets the factory.
        /// </summary>
        /// <returns>TypeFactory.</returns>
        public static TypeFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        int cacheSize = 0;

                        try
                        {
                            // Failures are logged and swallowed, so the factory is still built
                            // with a cache size of 0 and its settings left at their defaults.
                            GetCacheEntries("TypeCacheSize", "TypeCacheMaxTimeBetweenTimestampChecksInSeconds", out cacheSize, out maxTimeBetweenTimestampChecksInSeconds);
                        }
                        catch (Exception e)
                        {
                            LogManager.LogError(e);
                        }

                        _factory = new TypeFactory(cacheSize);
                    }
                }
            }

            return _factory;
        }

        #endregion

        #region Object Creation/Access Methods

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <returns>FortisType.</returns>
        public FortisType GetType(Database db)
        {
            return new FortisType(db);
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="id">The id.</param>
        /// <returns>FortisType.</returns>
        public FortisType GetType(Database db, Guid id)
        {
            // An empty id maps to the system type's fixed ID.
            FortisType t = (FortisType)((id == Guid.Empty) ? GetReadOnlyCachedObject(db, TypeFactory.SystemTypeID, maxTimeBetweenTimestampChecksInSeconds, true) : GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, true));

            // A cached type built under a different user is discarded and loaded again, so each
            // caller gets an object tied to their own user.
            if (t.DB.User.ID == db.User.ID)
            {
                return t;
            }

            // The stale entry is removed under the key it was cached with, so an empty id
            // removes SystemTypeID.
            DeleteObjectFromCache((id == Guid.Empty) ? TypeFactory.SystemTypeID : id, db.ID);

            t = (FortisType)((id == Guid.Empty) ? GetReadOnlyCachedObject(db, TypeFactory.SystemTypeID, maxTimeBetweenTimestampChecksInSeconds, true) : GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, true));

            return t;
            
        }

        #endregion

        #region Internal members

        /// <summary>
        /// Creates the object.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="id">The id.</param>
        /// <returns>System.Object.</returns>
        protected override Object CreateObject(Database db, Guid id)
        {
            FortisType t = new FortisType(db);

            // An empty id yields a new, unsaved type that is never loaded from storage.
            if (id != Guid.Empty)
            {
                t.EstablishObject(id);
            }

            return t;
        }

        #endregion
    }
}

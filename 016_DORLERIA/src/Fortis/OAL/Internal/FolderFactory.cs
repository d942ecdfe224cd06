using System;
using System.Transactions;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Creation and Retrieval methods for the Folder Persistence object
    /// </summary>
    public class FolderFactory:BaseFactory
    {
        #region Methods
        #region Public
        /// <summary>
        /// retrieves static instance for using GetFolder
        /// </summary>
        /// <returns></returns>
        public static FolderFactory GetFactory()
        {
            // Double-check for best performance so once the _factory is
            // created, we don't have to enter the lock.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        int cacheSize = 0;
                        //
                        // The cache size and the time between timestamp checks
                        // are read from the cache configuration entries.
                        //
                        try
                        {
                            // A failure here is logged and not rethrown, so the factory is still
                            // built with cacheSize left at 0 and the interval left at its default
                            // of 0.
                            GetCacheEntries("FolderCacheSize", "FolderCacheMaxTimeBetweenTimestampChecksInSeconds", out cacheSize, out maxTimeBetweenTimestampChecksInSeconds);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogError(ex);
                        }

                        // Written only inside the lock after the second null check, so every
                        // caller shares one factory; _factory is volatile so the unlocked check at
                        // the top never sees a half-built instance.
                        _factory = new FolderFactory(cacheSize);
                    }
                }
            }

            return _factory;
        }

        /// <summary>
        ///  returns a Folder - new or existing from the DB or cache
        /// </summary>
        /// <param name="db">persistence database object</param>
        /// <param name="id"> folder's guid</param>
        /// <returns></returns>
        public Folder GetFolder(Database db, Guid id)
        {
            Folder folder = (Folder)GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, true);

            //
            // If the cached object's Database DB property (Database userProfile) does not
            // match the parameter passed in then we need to retrieve a new
            // instance of the object because it came from another
            // security domain.
            //
            if (folder.DB.User.ID != db.User.ID)
            {
                // Only this id's entry under db.ID is dropped, so the next read below has to build
                // the folder again for the caller's user rather than return the copy from another
                // user's context.
                DeleteObjectFromCache(id, db.ID);
                
                // Same arguments as the first read; with the entry gone, this call goes through
                // CreateObject(Database, Guid) and binds the new folder to db.
                folder = (Folder)GetReadOnlyCachedObject(db, id, maxTimeBetweenTimestampChecksInSeconds, true); ;
            }

            return folder;
        }
        /// <summary>
        /// returns a Folder with default guid - new folder
        /// </summary>
        /// <param name="db">persistence database object</param>
        /// <returns></returns>
        public Folder GetFolder(Database db)
        {
            // The null string id picks CreateObject(Database, string), which makes an empty folder
            // and never calls EstablishObject.
            Folder folder = (Folder)GetObject(db, (string)null);

            return folder;
        }
        #endregion
        #region Protected
        /// <summary>
        /// create a new folder (object) with the db object, and a guid
        /// </summary>
        /// <param name="db">persistence database object</param>
        /// <param name="id">folder's guid</param>
        /// <returns></returns>
        protected override object CreateObject(Database db, Guid id)
        {
            Folder folder = new Folder(db);
            // Loads the folder for this id, so a folder from this overload is tied to db and to
            // id.
            folder.EstablishObject(id);

            return folder;
        }
        /// <summary>
        /// create a new folder with db and default guid
        /// </summary>
        /// <param name="db">persistence database object</param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override object CreateObject(Database db, string id)
        {
            Folder folder = new Folder(db);

            return folder;
        }
        #endregion
        #region Private
        private FolderFactory(int cacheSize)
            : base(cacheSize)
        {
            //Nothing to do here because the constructor in BaseFactory does what we need
        }

        #endregion
        #endregion
        #region Members
        /// <summary>
        /// initialize factory to null object
        /// </summary>
        private static volatile FolderFactory _factory = null;
        /// <summary>
        /// private sync root for synchronization of the factory
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Set once by GetCacheEntries while the factory is first built, and passed to every cached
        /// read in GetFolder(Database, Guid).
        /// </summary>
        private static int maxTimeBetweenTimestampChecksInSeconds; 
        #endregion
    }
}

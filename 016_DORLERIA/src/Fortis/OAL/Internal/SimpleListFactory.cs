using System;

using DORLERIA.Fortis;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The SimpleListFactory class offers an interface used for creating and establishing
    /// SimpleList objects.
    /// </summary>
    public class SimpleListFactory : BaseFactory
    {
        // A thread-safe Singleton design pattern
        private static volatile SimpleListFactory _factory = null;
        private static Object syncRoot = new Object();
        /// <summary>
        /// Fixed ID of the protected media-type list; DeleteSimpleList refuses to delete the list
        /// with this ID.
        /// </summary>
        private static Guid mediaListID = new Guid("416564D9-E66A-4DA0-8CA4-2A52090652AF");
        /// <summary>
        /// Static member accessor for the Media List simple list id
        /// </summary>
        public static Guid MediaListID
        {
            get{ return mediaListID;}
        }

        /// <summary>
        /// Get's an instance of a SimpleListFactory
        /// </summary>
        /// <returns>SimpleListFactory</returns>
        public static SimpleListFactory GetFactory()
        {
            // Double-checked locking: the volatile field makes the outer unlocked test safe, and
            // the inner test stops two threads that both saw null from each making a factory.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                        _factory = new SimpleListFactory();
                }
            }
            return _factory;
        }

        private SimpleListFactory()
        {
        }

        /// <summary>
        /// Returns an instance of a SimpleList class.
        /// </summary>
        /// <param name="db">Database connection information</param>
        /// <param name="id">Simple List id to return</param>
        /// <returns>SimpleList</returns>
        public SimpleList GetSimpleList(Database db, Guid id)
        {
            SimpleList list = (SimpleList)GetObject(db, id);
            return list;
        }

        /// <summary>
        /// Returns an instance of a SimpleList class representing the MediaList simple list item
        /// </summary>
        /// <param name="db">Database connection information</param>
        /// <returns>Simple list</returns>
        public SimpleList GetMediaTypeList(Database db)
        {
            SimpleList list = (SimpleList)GetObject(db, mediaListID);
            return list;
        }

        #region Abstract Implementation
        /// <summary>
        /// Unlike PickListFactory, this does not call EstablishObject, so a returned list has no
        /// items until EstablishObject or GetSimpleList runs.
        /// </summary>
        protected override object CreateObject(Database db, Guid id)
        {
            SimpleList list = new SimpleList(db, id);
            return list;
        }
        #endregion
    }
}

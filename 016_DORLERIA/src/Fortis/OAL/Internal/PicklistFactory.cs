using System;

using DORLERIA.Fortis;


namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The PickListFactory class offers an interface used for creating and establishing
    /// Picklist objects.
    /// </summary>
    public class PickListFactory : BaseFactory
    {
        /// <summary>
        /// GetFactory
        /// </summary>
        public static PickListFactory GetFactory()
        {
            // Same double-checked locking as SimpleListFactory; the volatile field and lock are
            // declared below.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                        _factory = new PickListFactory();
                }
            }
            return _factory;
        }

        // a thread-safe Singleton design pattern
        private static volatile PickListFactory _factory = null;
        private static Object syncRoot = new Object();
        private PickListFactory()
        {
        }

        /// <summary>
        /// Returns an instance of a PickList class.
        /// </summary>
        /// <param name="db">Database connection information</param>
        /// <param name="id">Picklist to return</param>
        /// <returns>Picklist</returns>
        public Picklist GetPickList(Database db, Guid id)
        {
            Picklist list = (Picklist)GetObject(db, id);
            return list;
        }

        #region Abstract Implementation
        protected override object CreateObject(Database db, Guid id)
        {
            Picklist pickList = new Picklist(db, id);
            // An empty ID gives an unloaded picklist, with no database read.
            if (id != Guid.Empty)
                pickList.EstablishObject();
            return pickList;
        }
        #endregion
    }
}

/*
 * Hands out one shared NestedPicklist factory, created lazily under a lock, and builds each
 * picklist for a database and id through the BaseFactory hook. Callers get the factory with
 * GetFactory, then call GetNestedPickList.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class NestedPickListFactory : BaseFactory
    {

        #region Data Members
        /// <summary>
        /// Volatile so the unlocked null test in GetFactory sees a fully built instance.
        /// </summary>
        private static volatile NestedPickListFactory _factory = null;
        private static object syncRoot = new Object();

        #endregion

        #region Class Methods


        public static NestedPickListFactory GetFactory()
        {
            if(_factory == null)
            {
                lock(syncRoot)
                {
                    // Checked again inside the lock so two threads that pass the outer test create
                    // only one instance.
                    if (_factory == null)
                    {
                        _factory = new NestedPickListFactory();
                    }
                }
            }

            return _factory;

        }

        #endregion

        #region Constructors

        private NestedPickListFactory()
        {

        }

        #endregion

        #region Instance Methods
        public NestedPicklist GetNestedPickList(Database db, Guid id)
        {
            // The cast throws InvalidCastException if GetObject returns another type.
            NestedPicklist npl = (NestedPicklist)GetObject(db, id);
            return npl;
        }
        #endregion


        protected override object CreateObject(Database db, Guid id)
        {
            NestedPicklist mNestedPickList = new NestedPicklist(db, id);

            // An empty id gives a picklist that is built but not established.
            if (id != Guid.Empty)
            {
                mNestedPickList.EstablishObject();
            }

            return mNestedPickList;
        }
    }
}

/*
 * Hands out one shared factory that returns FeatureAccess objects for a database and id, cast from
 * the base factory's GetObject.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class FeatureAccessFactory : BaseFactory
    {
        /// <summary>
        /// Volatile, so a thread reading it outside the lock sees a fully built instance.
        /// </summary>
        private static volatile FeatureAccessFactory _factory = null;
        private static object syncRoot = new Object();
        public static FeatureAccessFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    // Rechecked inside the lock so two threads that both saw null create only one
                    // factory.
                    if (_factory == null)
                        _factory = new FeatureAccessFactory();
                }
            }
            return _factory;
        }
        public FeatureAccess GetFeatureAccess(Database db, Guid id)
        {
            FeatureAccess _sfa = (FeatureAccess)GetObject(db, id);
            return _sfa;
        }

        protected override object CreateObject(Database db, Guid id)
        {
            return new FeatureAccess(db, id);
        }

        /// <summary>
        /// Private, so instances come only through GetFactory.
        /// </summary>
        private FeatureAccessFactory() : base() { }
    }
}

/*
 * Keeps one shared factory instance, created on first request, that hands out GlobalVariable
 * objects for a database and id. Lookups go through the inherited GetObject, and CreateObject
 * builds a fresh instance for a given id.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
 
    public class GlobalVariableFactory : BaseFactory
    {
        #region Properties
        /// <summary>
        /// Declared volatile so that threads reading it outside the lock see the assigned
        /// reference.
        /// </summary>
        private static volatile GlobalVariableFactory _factory = null;
        private static object syncRoot = new Object();
        #region GetFactory()
        public static GlobalVariableFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance while this one waited.
                    if (_factory == null)
                        _factory = new GlobalVariableFactory();
                }
            }
            return _factory;
        }
        #endregion
        #endregion
        #region Constructors
        private GlobalVariableFactory()
        {
        }
        #endregion
        #region Collection Methods
        public GlobalVariable GetGVType(Database objDB, Guid guidGVId)
        {
            // The cast throws if GetObject returns some other type; a null result passes through
            // unchanged.
            GlobalVariable objGV = (GlobalVariable)this.GetObject(objDB, guidGVId);
            return objGV;
        }
        #endregion
        #region Methods
        protected override object CreateObject(Database db, Guid id)
        {
            GlobalVariable obj = new GlobalVariable(db, id);
            // With Guid.Empty the object is returned without EstablishObject being called.
            if (id != Guid.Empty)
                obj.EstablishObject();
            return obj;
        }
        #endregion
    }
}

/*
 * Hands out ExternalDataSource objects through one shared factory. GetExternalDataSource passes
 * the database and ID to the inherited GetObject and casts the result; CreateObject, the base
 * class override, builds a new ExternalDataSource.
 */
using System;
using DORLERIA.Fortis.Server.ResourceMgr;


namespace DORLERIA.Fortis.OAL.Internal
{
    public class ExternalDataSourceFactory : BaseFactory
    {
        #region Factory Operations

        public static ExternalDataSourceFactory GetFactory()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner one keeps two racing threads from each creating one.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        _factory = new ExternalDataSourceFactory();
                    }
                }
            }

            return _factory;
        }

        public ExternalDataSource GetExternalDataSource(Database objDatabase, Guid guidID)
        {
            ExternalDataSource objExternalDataSource;

            objExternalDataSource = (ExternalDataSource)GetObject(objDatabase, guidID);

            return objExternalDataSource;
        }
        #endregion

        #region Protected Operations

        protected override object CreateObject(Database objDatabase, Guid guidID)
        {
            ExternalDataSource objExternalDataSource;

            objExternalDataSource = new ExternalDataSource(objDatabase, guidID);
            
            // For Guid.Empty the object is returned without EstablishObject being called.
            if (guidID != System.Guid.Empty)
                objExternalDataSource.EstablishObject();
                                    
            return objExternalDataSource;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Private, so GetFactory is the only way to get an instance.
        /// </summary>
        private ExternalDataSourceFactory()
        {
        }
        #endregion

        #region Private Attributes

        private static volatile ExternalDataSourceFactory _factory = null;

        // Used for thread synchronization
        private static object syncRoot = new Object();

        #endregion
    }
}

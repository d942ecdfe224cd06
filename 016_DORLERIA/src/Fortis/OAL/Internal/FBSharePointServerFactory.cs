using System;


namespace DORLERIA.Fortis.OAL.Internal
{

    /// <summary>
    /// Hands out one shared factory per process; objects come from it through GetFBSharePointServer
    /// rather than being built directly.
    /// </summary>
    public class FBSharePointServerFactory : BaseFactory
    {
        /// <summary>
        /// Get the singleton factory.
        /// </summary>
        /// <returns></returns>
        public static FBSharePointServerFactory GetFactory()
        {
            // Double-checked locking: the outer test skips the lock once the factory exists, the
            // inner test stops two threads that both passed the outer test from each building one.
            // The volatile field keeps the second read current.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        _factory = new FBSharePointServerFactory();
                    }
                }
            }
            return _factory;
        }

        public FBSharePointServer GetFBSharePointServer(Database db, Guid id)
        {
            FBSharePointServer serverObject = (FBSharePointServer) GetObject(db, id);
            return serverObject;
        }

        /// <summary>
        /// An empty id yields a blank object for Set to fill in as a new server; any other id is
        /// loaded at once and throws if no row matches.
        /// </summary>
        protected override object CreateObject(Database db, Guid id)
        {
            // create a new instance of this object
            FBSharePointServer serverObject = new FBSharePointServer (db, id);

            // if we have a real id, call the Establish function 
            //  to retrieve data from the database (this is not called if
            //  this is a new object)
            if (id != Guid.Empty)
                serverObject.EstablishObject();

            return serverObject;
        }

        private FBSharePointServerFactory()
        {
        }

        private static volatile FBSharePointServerFactory _factory = null;
        private static object syncRoot = new object();
    }

}

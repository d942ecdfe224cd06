using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Factory to retrieve FBSharePoint objects
    /// </summary>
    public class FBSharePointFactory : BaseFactory
    {
        /// <summary>
        /// This method is used to retrieve the factory as that it can be a singleton.
        /// </summary>
        /// <returns>FBSharepointFactory</returns>
        public static FBSharePointFactory GetFactory()
        {
            // The unlocked test skips locking once the instance exists; the field is volatile so
            // this read sees a fully published instance.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock because another thread may have created the
                    // instance between the first test and acquiring the lock; without it two
                    // factories could exist.
                    if (_factory == null)
                    {
                        _factory = new FBSharePointFactory();
                    }
                }
            }

            return _factory;
        }



        /// <summary>
        /// This method will get a FBSharePoint instance based on the identity parameter.
        /// </summary>
        public FBSharePoint GetFBSharePoint(Database db, Guid id)
        {
            // The cast holds because CreateObject here only builds FBSharePoint instances.
            var result = (FBSharePoint)GetObject(db, id);
            return result;
        }


        /// <summary>
        /// Create a FBSharePoint
        /// </summary>
        protected override object CreateObject(Database db, Guid id)
        {
            var result = new FBSharePoint(db, id);
            // An empty id means a new, unsaved object, so stored settings are loaded only for an
            // existing identifier.
            if (id != Guid.Empty)
            {
                result.EstablishObject();
            }

            return result;
        }


        private FBSharePointFactory()
        { }

        //-- factory singleton data
        private static volatile FBSharePointFactory _factory = null;
        private static object syncRoot = new object();
    }
}

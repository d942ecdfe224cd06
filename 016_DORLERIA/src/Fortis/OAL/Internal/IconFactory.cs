/*
 * Keeps one shared IconFactory, created lazily behind a lock, and builds TypeIcon objects for a
 * database and ID. CreateObject, the base-class override, constructs each icon and loads its row
 * before returning it.
 */
using System;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class IconFactory : BaseFactory
    {
        private static volatile IconFactory _factory = null;
        private static object syncRoot = new Object();

        public static IconFactory GetFactory()
        {
            if (_factory == null)
                lock (syncRoot)
                {
                    // The check is repeated inside the lock so that two threads passing the first
                    // check together still create only one instance.
                    if (_factory == null)
                        _factory = new IconFactory();
                }

            return _factory;
        }

        public TypeIcon GetTypeIcon( Database objDatabase, Guid guidID )
		{
			TypeIcon objTypeIcon = ( TypeIcon )GetObject( objDatabase, guidID );
			return objTypeIcon;
		}

		protected override object CreateObject( Database objDatabase, Guid guidID )
        {
			TypeIcon objTypeIcon = 
                new TypeIcon( objDatabase, guidID );
			
			objTypeIcon.EstablishObject();
			return ( objTypeIcon );
        }

		private IconFactory()
        {}
    }
}

/*
 * Hands out one shared factory that builds Document objects bound to a Database, with GetDocument
 * passing requests to the base class's GetObject. GetFactory uses double-checked locking on a
 * volatile field, so concurrent first callers create a single instance.
 */
using System;


namespace DORLERIA.Fortis.OAL.Internal
{
    public class DocumentFactory : BaseFactory
    {
        /// <summary>
        ///   Returns the Factory instance used to load existing Documents
        ///   from the DataStore.
        /// </summary>
        public static DocumentFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        // A cache size of zero is passed to the base constructor for the shared
                        // instance.
                        int cacheSize = 0;
                        _factory = new DocumentFactory(cacheSize);
                    }
                }
            }

            return _factory;
        }

        /// <summary>
        ///   Returns the document identified by the passed ID.
        /// </summary>
        public Document GetDocument(Database db, Guid id)
        {
            // The cast throws InvalidCastException if GetObject returns a non-Document object,
            // while a null result passes through as null.
            Document obj = (Document)GetObject(db, id);
            return obj;
        }

        protected override object CreateObject(Database db, Guid id)
        {
            Document obj = new Document(db);

            // An empty id yields a Document that is constructed but never established.
            if (id != Guid.Empty)
            {
                obj.EstablishObject(id);
            }

            return obj;
        }

        private static volatile DocumentFactory _factory = null;
        private static object syncRoot = new object();

        /// <summary>
        /// The constructor is private, so outside code gets an instance only through GetFactory.
        /// </summary>
        private DocumentFactory(int cacheSize)
            : base(cacheSize)
        {
        }
    }
}

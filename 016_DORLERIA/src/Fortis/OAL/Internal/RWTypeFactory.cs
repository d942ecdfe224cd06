/*
 * Serves RWFortisType instances bound to a Database through one lazily created RWTypeFactory
 * instance. An empty id is replaced by TypeFactory.SystemTypeID before lookup through the base
 * GetObject, and CreateObject builds the instance. ChangeType only holds the source and
 * destination type, field and object ids and a copy flag.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class RWTypeFactory : BaseFactory
    {
        private static volatile RWTypeFactory _factory = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the second null test inside the lock stops two racing threads
        /// from each creating an instance, and volatile keeps the published reference visible
        /// across threads.
        /// </summary>
        public static RWTypeFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        _factory = new RWTypeFactory();
                    }
                }
            }
            return _factory;
        }

        /// <summary>
        /// Bypasses GetObject, so the returned type has no id established.
        /// </summary>
        public RWFortisType GetRWType(Database db)
        {
            return new RWFortisType(db);
        }

        public RWFortisType GetRWType(Database db, Guid id)
        {
            // check for the id of unknown
            RWFortisType rwType = null;
            
            // Guid.Empty means an unknown type, so the system type's id is looked up instead.
            if (id == System.Guid.Empty)
            {
                rwType = (RWFortisType)GetObject(db, TypeFactory.SystemTypeID);
            }
            else
            {
                rwType = (RWFortisType)GetObject(db, id);
            }
            return rwType;
        }

        protected override object CreateObject(Database db, Guid id)
        {
            RWFortisType rwType = new RWFortisType(db);

            // An empty id leaves the new instance unestablished rather than loading it.
            if (id != System.Guid.Empty)
            {
                rwType.EstablishObject(id);
            }
            return rwType;
        }

        /// <summary>
        /// Being private forces callers through GetFactory.
        /// </summary>
        private RWTypeFactory():base()
        {
        }

    }

    public class ChangeType
    {
        public System.Guid sourceTypeID;
        public System.Guid destTypeID;
        public System.Guid[] sourceFieldIDs;
        public System.Guid[] destFieldIDs;
        public System.Guid[] objectIDs;
        public ChangeTypeObjects changeTypeObjects;

        internal InternalFieldGroup[] sourceFieldGroups;
        internal InternalFieldGroup[] destFieldGroups;

        public bool copy;
        public FortisTypes fortisType;
    }
}

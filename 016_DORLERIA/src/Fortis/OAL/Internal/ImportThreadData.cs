/*
 * Holds the state tied to one import thread: the thread, the resulting ids and any exception
 * recorded, each exposed through a read-write property.
 */
using System;
using System.Threading;

namespace DORLERIA.Fortis.OAL.Internal
{
    internal class ImportThreadData
    {
        private Thread thead;
        /// <summary>
        /// The ids stay null until the IDs property is assigned.
        /// </summary>
        private Guid[] ids;
        private Exception importException;

        internal ImportThreadData(Thread importThead)
        {
            thead = importThead;

            // Starting at null means a null ImportException indicates that no exception has been
            // stored.
            importException = null;
        }

        internal Thread Thread
        {
            set { thead = value; }
            get { return thead; }
        }

        internal Exception ImportException
        {
            set { importException = value; }
            get { return importException; }
        }

        internal Guid[] IDs
        {
            set { ids = value; }
            get { return ids; }
        }
    }
}

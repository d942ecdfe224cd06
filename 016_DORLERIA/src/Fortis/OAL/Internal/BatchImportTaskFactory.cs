/*
 * Creates a single shared factory on first use and uses it to hand out BatchImportTask objects. A
 * lookup calls the license check, then casts whatever the inherited GetObject returns.
 * CreateObject builds the task and loads it only when the id is not empty.
 */
using System;


namespace DORLERIA.Fortis.OAL.Internal
{
	public class BatchImportTaskFactory : BaseFactory
    {
        #region Public Methods
        public static BatchImportTaskFactory GetFactory()
        {
            // The outer check skips the lock once the instance exists. The inner check stops two
            // threads that both saw null from each building an instance.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        _factory = new BatchImportTaskFactory();
                    }
                }
            }

            return _factory;
        }

        public BatchImportTask GetBatchImportTask(Database db, Guid id)
        {
            // The license check is called before any lookup, and its result is not read here.
            DORLERIA.FortisBlue.LicenseManager.HasBatchImport();
            BatchImportTask oReturn = (BatchImportTask)GetObject(db, id);
            return oReturn;
        }
        #endregion

        #region Internal Methods
        protected override object CreateObject(Database db, Guid id)
        {
            BatchImportTask oReturn = new BatchImportTask(db, id);

            // An empty id gives a new, unloaded task. EstablishObject is called only for a real
            // id.
            if (id != Guid.Empty)
            {
                oReturn.EstablishObject();
            }

            return oReturn;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Marked volatile so the unlocked read in GetFactory sees the instance a locked write
        /// stored.
        /// </summary>
        private static volatile BatchImportTaskFactory _factory = null;
        private static object syncRoot = new Object();
        #endregion

        #region Constructors
        private BatchImportTaskFactory()
		{
		}
#endregion
    }
}

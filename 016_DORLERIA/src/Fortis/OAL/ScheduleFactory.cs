using System;
using DORLERIA.Fortis.OAL.Internal;

namespace DORLERIA.Fortis.OAL
{
    /// <summary>
    /// Factory class for creating Schedule objects
    /// </summary>
    public class ScheduleFactory : BaseFactory
    {
        /// <summary>
        /// volatile, so the double-checked lock publishes the constructed instance safely.
        /// </summary>
        private static volatile ScheduleFactory _factory = null;
        private static Object syncRoot = new Object();
        /// <summary>
        /// Get the schedule factory
        /// </summary>
        /// <returns>ScheduleFactory</returns>
        public static ScheduleFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                        _factory = new ScheduleFactory();
                }
            }

            return _factory;
        }

        /// <summary>
        /// Private, so that GetFactory is the only way to get an instance.
        /// </summary>
        private ScheduleFactory()
        {
        }

        /// <summary>
        /// Returns a Schedule
        /// </summary>
        /// <param name="db">The Document Datatabase</param>
        /// <param name="id">The ID of the Schedule</param>
        /// <returns>Schedule object</returns>
        public Schedule GetSchedule(Database db, Guid id)
        {
            // Caching goes through GetObject. The result is cast, so a non-Schedule object cached
            // under this id would throw InvalidCastException.
            Schedule obj = (Schedule)GetObject(db, id);

            return obj;
        }

        /// <summary>
        /// Used by the base class to create a new object
        /// </summary>
        /// <param name="db"></param>
        /// <param name="id"></param>
        /// <returns>New Object</returns>
        protected override Object CreateObject(Database db, Guid id)
        {
            Schedule obj = new Schedule(db, id);

            // An empty id yields a new, unsaved schedule that is not loaded.
            if (id != Guid.Empty)
            {
                obj.EstablishObject();
            }

            return obj;
        }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Transactions;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Summary description for SchedulerLoggerFactory.
    /// </summary>
    public class SchedulerLoggerFactory : BaseFactory
    {
        /// <summary>
        /// Volatile lets threads that skip the lock see the fully constructed instance.
        /// </summary>
        private static volatile SchedulerLoggerFactory _factory	=	null;
        private static object syncRoot	=	new Object();

        /// <summary>
        /// Gets the factory.
        /// </summary>
        /// <returns></returns>
        public static SchedulerLoggerFactory GetFactory () 
        {
            // The unlocked check skips the lock once the factory exists. The second check inside
            // the lock stops two threads that both saw null from creating two instances.
            if (_factory == null) 
            {
                lock(syncRoot) 
                {
                    if (_factory == null) 
                    {
                        _factory	=	new SchedulerLoggerFactory();
                    }
                }
            }
            return _factory;
        }

        /// <summary>
        /// Gets the scheduler logger.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public SchedulerLogger GetSchedulerLogger (Database db, Guid id)
        {
            SchedulerLogger obj		=	new SchedulerLogger (db, id);
            return obj;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="SchedulerLoggerFactory"/> class from being created.
        /// </summary>
        private SchedulerLoggerFactory()
        {
        }
    }

    /// <summary>
    /// Summary description for SchedulerLogger.
    /// </summary>
    public class SchedulerLogger : ObjectBase
    {
        private Guid[] _objArrGuidScheduleIDs;
        private Guid[] _objArrGuidSettingIDs;
        private DateTime[] _objArrDT;
        private string[] _strArrMessageType;
        private string[] _strArrLogMessage;
        private string[] _strArrComments;
        private object[][] _objArrLog;
        private SchedularLoggerDS _objSchedularLoggerDS;

        /// <summary>
        /// Initializes a new instance of the <see cref="SchedulerLogger"/> class.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="ds">The ds.</param>
        private SchedulerLogger(Database db, SchedularLoggerDS ds)
            : base(db, ds)
        {
            _objSchedularLoggerDS = ds;

            // Log rows live in the system database rather than the one passed to the constructor.
            UseSystemDatabase = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SchedulerLogger"/> class.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="id">The id.</param>
        internal SchedulerLogger(Database db, Guid id)
            : this(db, new SchedularLoggerDS())
        {
            // ObjectID is the schedule this logger is made for; ViewLog reads the one it is given.
            ObjectID = id;
        }

        /// <summary>
        /// Writes to log.
        /// </summary>
        /// <param name="objScheduleLog">The obj schedule log.</param>
        public void WriteToLog(ScheduleLog objScheduleLog)
        {
            try
            {
                SchedularLoggerDS _objSchedularLoggerDS	=	new SchedularLoggerDS();
                // Each call stores exactly one row with a fresh key, stamped with UtcNow rather
                // than local time. A null Comments makes Trim throw, which surfaces as the
                // OALException below.
                _objSchedularLoggerDS.FTBSchedulerLog.AddFTBSchedulerLogRow(Guid.NewGuid(), objScheduleLog.ScheduleID,
                    objScheduleLog.SettingID, DateTime.UtcNow, objScheduleLog.MessageType, objScheduleLog.LogMessage, objScheduleLog.Comments.Trim());
                // The insert commits only if Complete is reached. An exception before it lets the
                // scope roll the row back when disposed.
                using( TransactionScope scope = new TransactionScope(scopeOption, options ))
                {
                    InsertDataTableRecords( new System.Data.DataTable[] { _objSchedularLoggerDS.FTBSchedulerLog } );
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                // Every failure becomes the same localized message, and the caught exception is
                // not passed on as the inner exception.
                throw new OALException(ResourceMgr.GetInstance().GetText("WriteSchedularLog"));
            }
        }

        /// <summary>
        /// Views the log.
        /// </summary>
        /// <param name="objScheduleID">The obj schedule ID.</param>
        /// <returns></returns>
        public ScheduleLog[] ViewLog(Guid objScheduleID)
        {
            try
            {
                // This selects rows whose schedule column equals objScheduleID, sorted by
                // DateCreated. The indexes read below assume the column order used by
                // AddFTBSchedulerLogRow: 0 key, 1 schedule, 2 setting, 3 date, 4 type, 5 message,
                // 6 comments.
                _objArrLog = base.GetRows((DataTable)_objSchedularLoggerDS.FTBSchedulerLog, null, _objSchedularLoggerDS.FTBSchedulerLog.ScheduleIDColumn,
                        base.FormatLiteral(objScheduleID), _objSchedularLoggerDS.FTBSchedulerLog.DateCreatedColumn.ColumnName);
                ScheduleLog[] objScheduleLog = null;
                // When no rows match, the method returns null, not an empty array, so callers must
                // check for null.
                if (_objArrLog != null && _objArrLog.Length > 0)
                {
                    objScheduleLog = new ScheduleLog[_objArrLog.Length];
                    _objArrGuidScheduleIDs = new Guid[_objArrLog.Length];
                    _objArrGuidSettingIDs = new Guid[_objArrLog.Length];
                    _objArrDT = new DateTime[_objArrLog.Length];
                    _strArrMessageType = new String[_objArrLog.Length];
                    _strArrLogMessage = new String[_objArrLog.Length];
                    _strArrComments = new String[_objArrLog.Length];
                    for (Int32 i = 0; i < _objArrLog.Length; i++)
                    {
                        // Each entry costs one saved-setting lookup. With 50 entries there are 50
                        // lookups, even when they all share one setting.
                        SavedSettings objSavedSetting = SavedSettingsFactory.GetFactory().GetSavedSetting(DB, (Guid)_objArrLog[i][2]);
                        objScheduleLog[i] = new ScheduleLog();
                        objScheduleLog[i].SettingName = objSavedSetting.GetSavedSetting().Name;
                        objScheduleLog[i].ScheduleID = (Guid)_objArrLog[i][1];
                        objScheduleLog[i].SettingID = (Guid)_objArrLog[i][2];
                        objScheduleLog[i].DateCreated = (DateTime)_objArrLog[i][3];
                        objScheduleLog[i].MessageType = (String)_objArrLog[i][4];
                        objScheduleLog[i].LogMessage = (String)_objArrLog[i][5];
                        objScheduleLog[i].Comments = (String)_objArrLog[i][6];
                    }
                }
                return objScheduleLog;
            }
            catch (Exception ex)
            {
                // Read failures, including a failed setting lookup, are reported under this single
                // message.
                throw new OALException(ResourceMgr.GetInstance().GetText("ReadSchedularLog"));
            }
        }
    }
}

/*
 * Reads and writes activity records in the FTBActivity table through the ObjectBase row helpers,
 * using the typed ActivityDS dataset as a one-row working buffer. ActivityFactory is a lazily
 * built singleton whose GetActivity goes through the base GetObject, and CreateObject either loads
 * the row for a given id or returns a blank Activity when the id is Guid.Empty. A loaded Activity
 * can return itself as an ActivityInfo, list up to 500 activities filtered by database and type,
 * or delete a record by id. Set on any instance inserts when the incoming ActivityID is empty and
 * otherwise runs a timestamp-checked partial update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Hands out Activity objects; callers reach it only through GetFactory because the constructor
    /// is private.
    /// </summary>
    public class ActivityFactory : BaseFactory
    {
        #region singleton
        public static ActivityFactory GetFactory()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each building
            // a factory.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        _factory = new ActivityFactory();
                    }
                }
            }
            return _factory;
        }
        #endregion

        /// <summary>
        /// With Guid.Empty this yields an unloaded Activity, which is what Set needs for inserting
        /// a new record.
        /// </summary>
        public Activity GetActivity(Database db, Guid id)
        {
            Activity obj = (Activity)GetObject(db, id);
            return obj;
        }

        //This creates an instance of an object when it is not in the cache.  It is
        //called from "GetObject" in the base class.
        protected override object CreateObject(Database db, Guid id)
        {
            Activity obj = new Activity(db, id);
            // An empty id has no row to read, so no database lookup is made and the object stays
            // blank for add.
            if (id != Guid.Empty)
            {
                obj.EstablishObject();
            }
            return obj;
        }

        #region variables
        private ActivityFactory() { }
        /// <summary>
        /// Marked volatile so a thread reading it outside the lock sees the fully published
        /// instance.
        /// </summary>
        private static volatile ActivityFactory _factory = null;
        private static object syncRoot = new Object();
        #endregion
    }

    public class Activity : ObjectBase
    {
        #region variables
        /// <summary>
        /// Typed dataset holding at most the single working row; add and update clear it before
        /// refilling it.
        /// </summary>
        private ActivityDS _objActivityDS;
        private string name;
        /// <summary>
        /// Id as read by EstablishObject; update compares it with the incoming ActivityID to decide
        /// whether that column is written.
        /// </summary>
        private Guid activityID;
        #endregion

        #region Constructors
        /// <summary>
        /// Tells the base class which columns carry the row version and the key, which the base
        /// read, timestamp and update helpers rely on.
        /// </summary>
        private Activity(Database db, ActivityDS ds) : base(db, ds)
        {
            _objActivityDS = ds;
            this.UseSystemDatabase = true;  //this means the history will not
            //    be stored for the instances of this this class.
            //setup timestamp and objectIDcolumns
            this.TimestampColumn = _objActivityDS.FTBActivity.TimeStampColumn; ;
            ObjectIDColumn = _objActivityDS.FTBActivity.ActivityIDColumn;
        }
        //object constructor
        internal Activity(Database db, Guid id)
            : this(db, new ActivityDS())
        {
            // ObjectID is set after the base setup and becomes the filter value EstablishObject
            // and Get use.
            ObjectID = id;
        }
        #endregion

        #region establish methods
        //read from db into datatable
        internal void EstablishObject()
        {
            // The column order here fixes the indexes read below: 0 id, 1 name, 2 timestamp, 8
            // last modified, 10 date created.
            object[] result = GetRow(_objActivityDS.FTBActivity, new DataColumn[]{
                _objActivityDS.FTBActivity.ActivityIDColumn,
                _objActivityDS.FTBActivity.NameColumn,
                _objActivityDS.FTBActivity.TimeStampColumn,
                _objActivityDS.FTBActivity.DatabaseIDColumn,
                _objActivityDS.FTBActivity.ActivityTypeColumn,
                _objActivityDS.FTBActivity.ActivityCompletedColumn,
                _objActivityDS.FTBActivity.TotalItemsColumn,
                _objActivityDS.FTBActivity.ItemsCompleteColumn,
                _objActivityDS.FTBActivity.LastModifiedColumn,
                _objActivityDS.FTBActivity.ActivityStateColumn,
                _objActivityDS.FTBActivity.DateCreatedColumn
            }
            , _objActivityDS.FTBActivity.ActivityIDColumn
            , FormatLiteral(this.ObjectID));

            // A missing row throws OALException, so a non-empty id must exist in the table.
            if (result == null)
            {
                throw new OALException("Activity not found.");
            }
            ObjectID = new Guid(result[0].ToString());
            ObjectName = (string)result[1];
            ObjectDateCreated = (DateTime)result[10];
            ObjectDateModified = (DateTime)result[8];
            // A null timestamp element becomes a new Rowver instead of a cast failure.
            ObjectTimestamp = result[2] != null ? (Rowver)(byte[])result[2] : new Rowver();
            // Name and id fall back to "" and Guid.Empty when the column holds DBNull.
            name = result[1] != DBNull.Value ? (string)result[1] : "";
            activityID = result[0] != DBNull.Value ? (Guid)result[0] : Guid.Empty;
        }
        #endregion

        #region public accessors
        /// <summary>
        /// Guid.Empty means "any database" and an ActivityType value not defined in the enum means
        /// "any type"; the four branches cover the four combinations, each sorted newest
        /// LastModified first.
        /// </summary>
        public ActivityInfo[] GetActivities(Guid DatabaseID, int ActivityType)
        {
            object[][] result = null;
            if (DatabaseID == Guid.Empty && !System.Enum.IsDefined(typeof(ActivityType), ActivityType))
            {
                // No filter: a null column and null literal ask GetRows for every row.
                result = GetRows(_objActivityDS.FTBActivity, new DataColumn[]{
                    _objActivityDS.FTBActivity.ActivityIDColumn,
                    _objActivityDS.FTBActivity.NameColumn,
                    _objActivityDS.FTBActivity.TimeStampColumn,
                    _objActivityDS.FTBActivity.DatabaseIDColumn,
                    _objActivityDS.FTBActivity.ActivityTypeColumn,
                    _objActivityDS.FTBActivity.ActivityCompletedColumn,
                    _objActivityDS.FTBActivity.TotalItemsColumn,
                    _objActivityDS.FTBActivity.ItemsCompleteColumn,
                    _objActivityDS.FTBActivity.LastModifiedColumn,
                    _objActivityDS.FTBActivity.ActivityStateColumn,
                    _objActivityDS.FTBActivity.DateCreatedColumn
                }
                , (DataColumn)null
                , this.FormatLiteral((string)null),
                _objActivityDS.FTBActivity.LastModifiedColumn.ColumnName + " DESC"
                );
            }
            else if (DatabaseID != Guid.Empty && !System.Enum.IsDefined(typeof(ActivityType), ActivityType))
            {
                // Filters on DatabaseID only, since the type value is not a defined enum member.
                result = GetRows(_objActivityDS.FTBActivity, new DataColumn[]{
                    _objActivityDS.FTBActivity.ActivityIDColumn,
                    _objActivityDS.FTBActivity.NameColumn,
                    _objActivityDS.FTBActivity.TimeStampColumn,
                    _objActivityDS.FTBActivity.DatabaseIDColumn,
                    _objActivityDS.FTBActivity.ActivityTypeColumn,
                    _objActivityDS.FTBActivity.ActivityCompletedColumn,
                    _objActivityDS.FTBActivity.TotalItemsColumn,
                    _objActivityDS.FTBActivity.ItemsCompleteColumn,
                    _objActivityDS.FTBActivity.LastModifiedColumn,
                    _objActivityDS.FTBActivity.ActivityStateColumn,
                    _objActivityDS.FTBActivity.DateCreatedColumn
                },
                new DataColumn[] { _objActivityDS.FTBActivity.DatabaseIDColumn },
                new string[] { FormatLiteral(DatabaseID) },
                _objActivityDS.FTBActivity.LastModifiedColumn.ColumnName + " DESC"
                );
            }
            else if (DatabaseID == Guid.Empty && System.Enum.IsDefined(typeof(ActivityType), ActivityType))
            {
                // Filters on ActivityType only, since DatabaseID is empty.
                result = GetRows(_objActivityDS.FTBActivity, new DataColumn[]{
                    _objActivityDS.FTBActivity.ActivityIDColumn,
                    _objActivityDS.FTBActivity.NameColumn,
                    _objActivityDS.FTBActivity.TimeStampColumn,
                    _objActivityDS.FTBActivity.DatabaseIDColumn,
                    _objActivityDS.FTBActivity.ActivityTypeColumn,
                    _objActivityDS.FTBActivity.ActivityCompletedColumn,
                    _objActivityDS.FTBActivity.TotalItemsColumn,
                    _objActivityDS.FTBActivity.ItemsCompleteColumn,
                    _objActivityDS.FTBActivity.LastModifiedColumn,
                    _objActivityDS.FTBActivity.ActivityStateColumn,
                    _objActivityDS.FTBActivity.DateCreatedColumn
                },
                new DataColumn[] { _objActivityDS.FTBActivity.ActivityTypeColumn },
                new string[] { FormatLiteral(ActivityType) },
                _objActivityDS.FTBActivity.LastModifiedColumn.ColumnName + " DESC"
                );
            }
            else
            {
                // Both filters supplied, each column paired with its literal in the same position.
                result = GetRows(_objActivityDS.FTBActivity, new DataColumn[]{
                    _objActivityDS.FTBActivity.ActivityIDColumn,
                    _objActivityDS.FTBActivity.NameColumn,
                    _objActivityDS.FTBActivity.TimeStampColumn,
                    _objActivityDS.FTBActivity.DatabaseIDColumn,
                    _objActivityDS.FTBActivity.ActivityTypeColumn,
                    _objActivityDS.FTBActivity.ActivityCompletedColumn,
                    _objActivityDS.FTBActivity.TotalItemsColumn,
                    _objActivityDS.FTBActivity.ItemsCompleteColumn,
                    _objActivityDS.FTBActivity.LastModifiedColumn,
                    _objActivityDS.FTBActivity.ActivityStateColumn,
                    _objActivityDS.FTBActivity.DateCreatedColumn
                },
                new DataColumn[] { 
                    _objActivityDS.FTBActivity.DatabaseIDColumn, 
                    _objActivityDS.FTBActivity.ActivityTypeColumn  
                },
                new string[] {FormatLiteral(DatabaseID), FormatLiteral(ActivityType)},
                _objActivityDS.FTBActivity.LastModifiedColumn.ColumnName + " DESC"
                );
            }

            // Caps the result at 500; because rows are sorted by LastModified descending these are
            // the 500 most recently modified. For example 750 rows give 500 entries and 120 rows
            // give 120.
            int count = 500;
            if (result.GetLength(0) < count)
            {
                count = result.GetLength(0);
            }

            ActivityInfo[] activities = new ActivityInfo[count];

            for (int i = 0; i < count; i++)
            {
                object[] Activity = result[i];

                activities[i] = new ActivityInfo();
                activities[i].ActivityID = (Guid)Activity[0];
                activities[i].Name = (string)Activity[1];
                activities[i].TimeStamp = (byte[])Activity[2];
                activities[i].DatabaseID = (Guid)Activity[3];
                activities[i].ActType = (DORLERIA.FortisBlue.Server.DataContracts.ActivityType)(Activity[4]);
                // A null completion date is reported as the current UTC time, so callers cannot
                // tell an unfinished activity by a null here.
                activities[i].DateCompleted = (Activity[5] != DBNull.Value) ? (DateTime)Activity[5] : DateTime.UtcNow;
                // These direct casts throw InvalidCastException if the column holds DBNull; only
                // the completion date is null-checked in this loop.
                activities[i].TotalItems = (int)Activity[6];
                activities[i].ItemsComplete = (int)Activity[7];
                activities[i].DateLastModified = (DateTime)Activity[8];
                activities[i].State = (ActivityState)Activity[9];
                activities[i].DateCreated = (DateTime)Activity[10];
            }
            return activities;
        }

        /// <summary>
        /// Reads the row for this instance's ObjectID; unlike EstablishObject, a missing row
        /// returns an empty ActivityInfo instead of throwing.
        /// </summary>
        public ActivityInfo Get()
        {
            object[][] result = GetRows(_objActivityDS.FTBActivity, new DataColumn[]{
                    _objActivityDS.FTBActivity.ActivityIDColumn,
                    _objActivityDS.FTBActivity.NameColumn,
                    _objActivityDS.FTBActivity.TimeStampColumn,
                    _objActivityDS.FTBActivity.DatabaseIDColumn,
                    _objActivityDS.FTBActivity.ActivityTypeColumn,
                    _objActivityDS.FTBActivity.ActivityCompletedColumn,
                    _objActivityDS.FTBActivity.TotalItemsColumn,
                    _objActivityDS.FTBActivity.ItemsCompleteColumn,
                    _objActivityDS.FTBActivity.LastModifiedColumn,
                    _objActivityDS.FTBActivity.ActivityStateColumn,
                    _objActivityDS.FTBActivity.DateCreatedColumn
            }
            , _objActivityDS.FTBActivity.ActivityIDColumn
            , FormatLiteral(this.ObjectID));

            ActivityInfo Activity = new ActivityInfo();
            if (result.GetLength(0) > 0)
            {
                object[] NextActivity = result[0];

                Activity = new ActivityInfo();
                Activity.ActivityID = (Guid)NextActivity[0];
                Activity.Name = (string)NextActivity[1];
                Activity.TimeStamp = (byte[])NextActivity[2];
                Activity.DatabaseID = (Guid)NextActivity[3];
                Activity.ActType = (DORLERIA.FortisBlue.Server.DataContracts.ActivityType)(NextActivity[4]);
                Activity.DateCompleted = (NextActivity[5] != DBNull.Value) ? (DateTime)NextActivity[5] : DateTime.UtcNow;
                Activity.TotalItems = (int)NextActivity[6];
                Activity.ItemsComplete = (int)NextActivity[7];
                // Here last-modified also falls back to UtcNow on DBNull, which GetActivities does
                // not do.
                Activity.DateLastModified = (NextActivity[8] != DBNull.Value) ? (DateTime)NextActivity[8] : DateTime.UtcNow;
                Activity.State = (ActivityState)NextActivity[9];
                Activity.DateCreated = (DateTime)NextActivity[10];
            }
            return Activity;
        }

        /// <summary>
        /// Deletes by the taskid argument, not by this instance's ObjectID.
        /// </summary>
        public void Delete(Guid taskid)
        {
            using (TransactionScope Transaction = new TransactionScope(this.scopeOption, this.options))
            {
                int[] results = DeleteDataTableRecords(new string[] { _objActivityDS.FTBActivity.TableName }
                    , new string[] { _objActivityDS.FTBActivity.ActivityIDColumn.ColumnName }
                    , new string[] { FormatLiteral(taskid) });
                // results[0] is the row count for the single table; zero throws before Complete,
                // so disposing the scope does not commit.
                if (results[0] == 0)
                {
                    throw new OALSafeException("Activity not found.");
                }
                Transaction.Complete();
            }
        }

        /// <summary>
        /// Returns ObjectID: after add this is the newly generated GUID, after update the id this
        /// instance was loaded with.
        /// </summary>
        public Guid Set(ActivityInfo Activity)
        {
            if (Activity.ActivityID == Guid.Empty)
            {
                add(Activity);
            }
            else
            {
                update(Activity);
            }

            return ObjectID;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Base fields are filled first because the new row's values are taken from them.
        /// </summary>
        void add(ActivityInfo Activity)
        {
            //update the base object information
            this.ObjectID = Guid.NewGuid();
            this.ObjectTimestamp = new Rowver();
            this.ObjectName = Activity.Name;
            this.ObjectDateCreated = DateTime.UtcNow;
            this.ObjectDateModified = DateTime.UtcNow;

            //add data to the dataSet
            _objActivityDS.Clear();

			ActivityDS.FTBActivityRow row = _objActivityDS.FTBActivity.NewFTBActivityRow();
            // Values must follow the FTBActivity column order used in the select lists; the
            // completion date at index 5 is not taken from the input.
            row.ItemArray = new object[] {
                this.ObjectID,
                this.ObjectName,
                (byte[])this.ObjectTimestamp,
                Activity.DatabaseID,
                (int)Activity.ActType,
                null,
                Activity.TotalItems,
                Activity.ItemsComplete,
                this.ObjectDateModified,
                (int)Activity.State,
                this.ObjectDateCreated };

            _objActivityDS.FTBActivity.AddFTBActivityRow(row);

            //insert the data into the database
            int[] iResults = InsertDataTableRecords(new DataTable[] { _objActivityDS.FTBActivity });

            // Anything other than exactly one inserted row is treated as a failure.
            if (iResults[0] != 1)
            {
                throw new OALException("Activity insert error.");
            }
        }

        /// <summary>
        /// Optimistic concurrency: the stored timestamp from GetTimestamp must equal the caller's,
        /// otherwise OALSafeException is thrown and nothing is written.
        /// </summary>
        void update(ActivityInfo Activity)
        {
            if (this.GetTimestamp() != (Rowver)Activity.TimeStamp)
            {
                throw new OALSafeException("Activity not current.");
            }
            _objActivityDS.Clear();
            _objActivityDS.FTBActivity.NewFTBActivityRow();


            // The row starts with the loaded ObjectID and ObjectName, so the later comparisons
            // detect changes against those values.
            _objActivityDS.FTBActivity.AddFTBActivityRow(
            this.ObjectID,
            this.ObjectName,
            (byte[])this.ObjectTimestamp,
            Activity.DatabaseID,
            (int)Activity.ActType,
            Activity.DateCompleted,
            Activity.TotalItems,
            Activity.ItemsComplete,
            Activity.DateLastModified,
            (int)Activity.State,
            Activity.DateCreated);

            // AcceptChanges marks the row unchanged, so the assignments below register as
            // modifications of the current values.
            _objActivityDS.FTBActivity.AcceptChanges();

            ArrayList ColList = new ArrayList();
            // Name and ActivityID are written only when they differ from the loaded values; the
            // remaining listed columns are always written.
            if (ObjectName != Activity.Name)
            {
                ColList.Add(_objActivityDS.FTBActivity.NameColumn);
                _objActivityDS.FTBActivity[0].Name = Activity.Name;
            }
            if (activityID != Activity.ActivityID)
            {
                ColList.Add(_objActivityDS.FTBActivity.ActivityIDColumn);
                _objActivityDS.FTBActivity[0].ActivityID = Activity.ActivityID;
            }

            ColList.Add(_objActivityDS.FTBActivity.ActivityStateColumn);
            _objActivityDS.FTBActivity[0].ActivityState = (int)Activity.State;

            ColList.Add(_objActivityDS.FTBActivity.ActivityTypeColumn);
            _objActivityDS.FTBActivity[0].ActivityType = (int)Activity.ActType;

            ColList.Add(_objActivityDS.FTBActivity.TotalItemsColumn);
            _objActivityDS.FTBActivity[0].TotalItems = Activity.TotalItems;

            ColList.Add(_objActivityDS.FTBActivity.ItemsCompleteColumn);
            _objActivityDS.FTBActivity[0].ItemsComplete = Activity.ItemsComplete;

            ColList.Add(_objActivityDS.FTBActivity.ActivityCompletedColumn);
            _objActivityDS.FTBActivity[0].ActivityCompleted = Activity.DateCompleted;

            ColList.Add(_objActivityDS.FTBActivity.LastModifiedColumn);
            // LastModified is always set to the current UTC time; the caller's DateLastModified is
            // ignored.
            _objActivityDS.FTBActivity[0].LastModified = DateTime.UtcNow;

            DataColumn[] ColArray = (DataColumn[])ColList.ToArray(typeof(DataColumn));

            // Only the columns collected in ColArray are updated, keyed by ActivityID; DatabaseID
            // and DateCreated are never in the list, so update never changes them.
            UpdateDataTableRecords(
                new DataTable[] { _objActivityDS.FTBActivity },
                new string[] { _objActivityDS.FTBActivity.TableName },
                ColArray,
                new DataColumn[] { _objActivityDS.FTBActivity.ActivityIDColumn });
        }


        #endregion

    }
}

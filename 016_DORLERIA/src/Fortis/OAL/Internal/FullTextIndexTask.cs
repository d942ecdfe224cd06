/*
 * Reads, lists, inserts, updates and deletes full-text index task rows in one typed table of the
 * system database, and keeps each task's schedule in step through TaskScheduler. EstablishObject
 * loads one row into private fields, while Get and GetFullTextIndexTasks build FullTextIndexInfo
 * objects and attach any stored schedule. Set chooses between add and update depending on whether
 * the incoming TaskID is empty. It then creates or deletes the schedule inside the same
 * TransactionScope. update refuses to write when the caller's timestamp differs from the stored
 * one. UpdateRunTime chains Get and Set, so it passes that check.
 */
using System;
using System.Collections;
using System.Data;
using System.Transactions;

using DORLERIA.Fortis.OAL;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Used to get and update all the data associated with a FullText Index Task.
    /// </summary>
    public class FullTextIndexTask : ObjectBase
    {
        /// <summary>
        /// Typed dataset shared by every query and write in this instance; add clears it first, and
        /// update reads and edits its first row by index.
        /// </summary>
        private FullTextIndexTaskDS _objFullTextIndexTaskDS;
        /// <summary>
        /// These fields are filled only by EstablishObject. Get, GetFullTextIndexTasks and Set
        /// ignore them, except that update compares taskID.
        /// </summary>
        private string name;
        private Guid taskID;
        private Guid dbID;
        private Guid typeID;
        private bool deleteExistingIndex;
        private bool doIncremental;
        private DateTime lastRun;

        /// <summary>
        /// Tells the base class which columns hold the row version and the object ID and points it
        /// at the system database; later GetRow, GetRows and update calls depend on this.
        /// </summary>
        private FullTextIndexTask(Database db, FullTextIndexTaskDS ds) : base(db, ds) 
        {
            _objFullTextIndexTaskDS = ds;
            UseSystemDatabase = true;
            this.TimestampColumn = _objFullTextIndexTaskDS.FTBFullTextIndexTask.TimeStampColumn;
            this.ObjectIDColumn = _objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn;
        }

        /// <summary>
        /// Only records the ID and loads nothing; EstablishObject must run before the private
        /// fields or base object properties hold stored values.
        /// </summary>
        internal FullTextIndexTask(Database db, Guid id) : this(db, new FullTextIndexTaskDS())
        {
            ObjectID = id;
        }

        #region Public Property Accessor Members
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public Guid TaskID
        {
            get { return taskID; }
            set { taskID = value; }
        }
        public Guid DatabaseID
        {
            get { return dbID; }
            set { dbID = value; }
        }
        public Guid TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }
        public bool DeleteExistingIndex
        {
            get { return deleteExistingIndex; }
            set { deleteExistingIndex = value; }
        }
        public bool DoIncremental
        {
            get { return doIncremental; }
            set { doIncremental = value; }
        }
        public DateTime DateLastRun
        {
            get { return lastRun; }
            set { lastRun = value; }
        }
        #endregion
        
        #region Internal Data Query / Update Members

        internal void EstablishObject()
        {
            // The order of this column array fixes the row indexes used below: 0 task ID, 1 name,
            // 2 timestamp, 3 created, 4 modified, 5 database ID, 6 type ID, 7 delete flag, 8
            // incremental flag, 9 last performed.
            object[] row = GetRow(_objFullTextIndexTaskDS.FTBFullTextIndexTask,
                new DataColumn[]{_objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.NameColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.TimeStampColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateCreatedColumn, 
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateModifiedColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DatabaseIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DocumentTypeIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DeleteExistingIndexColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.IncrementalCrawlColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateLastPerformedColumn},
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn,
                    FormatLiteral(ObjectID) );

            // A missing row is an error here, unlike Get, which returns an empty info object.
            if (row == null)
            {
                throw new OALException("Fulltext Index Task not found.");
            }
            else
            {
                // The ID is rebuilt by parsing the column's string form. The name, created and
                // modified columns are cast directly, so they must hold values.
                ObjectID = new Guid(row[0].ToString());
                ObjectName = (string)row[1];
                ObjectDateCreated = (DateTime)row[3];
                ObjectDateModified = (DateTime)row[4];
                // The timestamp is tested against null rather than DBNull; when present it becomes
                // a Rowver used by later version checks.
                ObjectTimestamp = (row[2] != null) ? (Rowver)(byte[])row[2] : new Rowver();

                this.name = (row[1] != DBNull.Value) ? (string)row[1] : "";
                this.taskID = (row[0] != DBNull.Value) ? (Guid)row[0] : Guid.Empty;
                this.dbID = (row[5] != DBNull.Value) ? (Guid)row[5] : Guid.Empty;
                this.typeID = (row[6] != DBNull.Value) ? (Guid)row[6] : Guid.Empty;
                this.deleteExistingIndex = (row[7] != DBNull.Value) ? (bool)row[7] : false;
                this.doIncremental = (row[8] != DBNull.Value) ? (bool)row[8] : false;
                // A null last-performed date becomes the current UTC time at load, so an unrun
                // task reads as just run.
                this.lastRun = (row[9] != DBNull.Value) ? (DateTime)row[9] : DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Picks one of three queries from the two filter IDs, using Guid.Empty to mean no filter.
        /// </summary>
        public FullTextIndexInfo[] GetFullTextIndexTasks(Guid DatabaseID, Guid TypeID)
        {
            object[][] FullTextIndexTask = null;
            // Both IDs empty returns every task row, with no filter.
            if (DatabaseID == Guid.Empty && TypeID == Guid.Empty)
                FullTextIndexTask = GetRows(_objFullTextIndexTaskDS.FTBFullTextIndexTask,
                    new DataColumn[]{_objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.NameColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.TimeStampColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateCreatedColumn, 
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateModifiedColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DatabaseIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DocumentTypeIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DeleteExistingIndexColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.IncrementalCrawlColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateLastPerformedColumn});
            else if (DatabaseID != Guid.Empty && TypeID == Guid.Empty)
                FullTextIndexTask = GetRows( _objFullTextIndexTaskDS.FTBFullTextIndexTask, 
                    new DataColumn[]{_objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.NameColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.TimeStampColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateCreatedColumn, 
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateModifiedColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DatabaseIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DocumentTypeIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DeleteExistingIndexColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.IncrementalCrawlColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateLastPerformedColumn},
                    new DataColumn[]{_objFullTextIndexTaskDS.FTBFullTextIndexTask.DatabaseIDColumn},
                    new string[]{FormatLiteral(DatabaseID)},
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.NameColumn.ColumnName);
            else
                FullTextIndexTask = GetRows(_objFullTextIndexTaskDS.FTBFullTextIndexTask,
                    new DataColumn[]{_objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.NameColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.TimeStampColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateCreatedColumn, 
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateModifiedColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DatabaseIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DocumentTypeIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DeleteExistingIndexColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.IncrementalCrawlColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateLastPerformedColumn},
                    new DataColumn[]{_objFullTextIndexTaskDS.FTBFullTextIndexTask.DatabaseIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DocumentTypeIDColumn},
                    new string[]{FormatLiteral(DatabaseID), FormatLiteral(TypeID)},
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.NameColumn.ColumnName);

            // One info object per returned row. An empty result yields a zero-length array.
            FullTextIndexInfo[] fti = new FullTextIndexInfo[FullTextIndexTask.GetLength(0)];
            for (int i = 0; i < fti.Length; i++)
            {
                object[] row = FullTextIndexTask[i];
                fti[i] = new FullTextIndexInfo();
                // These casts, except the last-run date, assume non-null columns, unlike
                // EstablishObject, which defaults each DBNull.
                fti[i].TaskID = (Guid)row[0];
                fti[i].FullTextIndexName = (string)row[1];
                fti[i].DeleteExistingIndex = (bool)row[7];
                fti[i].DoIncrementalCrawl = (bool)row[8];
                fti[i].TimeStamp = (byte[])row[2];
                fti[i].DateCreated = (DateTime)row[3];
                fti[i].DateModified = (DateTime)row[4];
                // Same rule as EstablishObject: a null last-run date reads as the current UTC
                // time.
                fti[i].DateLastRun = (row[9] != DBNull.Value) ? (DateTime)row[9] : DateTime.UtcNow;
                fti[i].DatabaseID = (Guid)row[5];
                fti[i].TypeID = (Guid)row[6];

                // Looks up a schedule by task ID. When none exists, the info keeps whatever
                // TaskSchedule its constructor gave it.
                TaskSchedule taskSchedule = TaskScheduler.GetTaskSchedule(fti[i].TaskID);
                if (taskSchedule != null)
                {
                    fti[i].TaskSchedule = taskSchedule;
                }
            }

            return fti;
        }

        /// <summary>
        /// Reads the row for this instance's ObjectID through GetRows and maps at most the first
        /// match. If nothing matches, it returns a newly constructed FullTextIndexInfo instead of
        /// throwing.
        /// </summary>
        public FullTextIndexInfo Get()
        {  
            object[][] FullTextIndexTask = GetRows(_objFullTextIndexTaskDS.FTBFullTextIndexTask,
                new DataColumn[]{_objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.NameColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.TimeStampColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateCreatedColumn, 
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateModifiedColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DatabaseIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DocumentTypeIDColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DeleteExistingIndexColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.IncrementalCrawlColumn,
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.DateLastPerformedColumn},
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn,
                    FormatLiteral(ObjectID));

            FullTextIndexInfo ftiTask = new FullTextIndexInfo();
            if (FullTextIndexTask.GetLength(0) > 0)
            {
                object[] row = FullTextIndexTask[0];
                ftiTask = new FullTextIndexInfo();
                ftiTask.TaskID = (Guid)row[0];
                ftiTask.FullTextIndexName = (string)row[1];
                ftiTask.DeleteExistingIndex = (bool)row[7];
                ftiTask.DoIncrementalCrawl = (bool)row[8];
                ftiTask.TimeStamp = (byte[])row[2];
                ftiTask.DateCreated = (DateTime)row[3];
                ftiTask.DateModified = (DateTime)row[4];
                ftiTask.DateLastRun = (row[9] != DBNull.Value) ? (DateTime)row[9] : DateTime.UtcNow;
                ftiTask.DatabaseID = (Guid)row[5];
                ftiTask.TypeID = (Guid)row[6];

                TaskSchedule taskSchedule = TaskScheduler.GetTaskSchedule(ftiTask.TaskID);
                if (taskSchedule != null)
                {
                    ftiTask.TaskSchedule = taskSchedule;
                }
            }

            return ftiTask;
        }

        public void Delete(Guid taskid)
        {
            // The count check sits inside the scope, so throwing skips Complete and the delete is
            // not committed. The task's schedule is not touched here.
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                int[] rowsDeleted = DeleteDataTableRecords(new string[]{
                    _objFullTextIndexTaskDS.FTBFullTextIndexTask.TableName},
                    new string[]{_objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn.ColumnName},
                    new string[]{FormatLiteral(taskid)});

                // The array holds one count per named table, and only one table is given, so index
                // 0 is the task table.
                if( rowsDeleted[0] == 0 ) 
                {
                    throw new OALSafeException("FullText Index Task not found.");
                }
                transaction.Complete();
            }
        }

        /// <summary>
        /// An empty TaskID means insert: add assigns a new ObjectID, which becomes the returned ID.
        /// Otherwise update writes the row, and the returned ID is this instance's ObjectID.
        /// </summary>
        public Guid Set(FullTextIndexInfo FullTextIndexTask)
        {
            Guid taskid;
            using (TransactionScope transaction = new TransactionScope(scopeOption, options))
            {
                if (FullTextIndexTask.TaskID == Guid.Empty)
                    this.add(FullTextIndexTask);
                else
                    this.update(FullTextIndexTask);

                // Runs after the insert or update so that, for a new task, ObjectID already holds
                // the generated ID the schedule is linked to.
                if (FullTextIndexTask.TaskSchedule != null)
                {
                    // Only Create and Delete act; any other Action leaves the stored schedule as
                    // it is.
                    switch (FullTextIndexTask.TaskSchedule.Action)
                    {
                        case enScheduleAction.Create:
                            // The schedule is stamped with this task's ID, name, the FulltextIndex
                            // switch and a fixed type label before creation, whatever the caller
                            // set.
                            FullTextIndexTask.TaskSchedule.TaskID = this.ObjectID;
                            FullTextIndexTask.TaskSchedule.Name = FullTextIndexTask.FullTextIndexName;
                            FullTextIndexTask.TaskSchedule.CommandSwitch = enScheduleCommandSwitch.FulltextIndex;
                            FullTextIndexTask.TaskSchedule.TaskType = "Full Text Index";
                            TaskScheduler.CreateTaskSchedule(FullTextIndexTask.TaskSchedule);
                            break;
                        case enScheduleAction.Delete:
                            TaskScheduler.DeleteTaskSchedule(this.ObjectID);
                            break;
                    }
                }
                else
                {
                    // Supplying no schedule at all removes any schedule stored for this task.
                    TaskScheduler.DeleteTaskSchedule(this.ObjectID);
                }

                // Reached only when the row write and the schedule step throw nothing; otherwise
                // the scope is disposed uncommitted.
                transaction.Complete();
                taskid = this.ObjectID;
            }
            return taskid;
        }

        private void add(FullTextIndexInfo FullTextIndexTask)
        {
            // A fresh ID and an initial Rowver are set on the base object, so Set returns this ID
            // afterwards.
            this.ObjectID = Guid.NewGuid();
            this.ObjectTimestamp = new Rowver();
            this.ObjectName = FullTextIndexTask.FullTextIndexName;
            this.ObjectDateCreated = DateTime.UtcNow;
            this.ObjectDateModified = DateTime.UtcNow;
            // This also writes the current time into the caller's FullTextIndexInfo, so the caller
            // sees the change.
            FullTextIndexTask.DateLastRun = DateTime.UtcNow;

            // Clearing leaves the new row as the only row, so the insert writes just this task.
            _objFullTextIndexTaskDS.Clear();
            FullTextIndexTaskDS.FTBFullTextIndexTaskRow newRow = _objFullTextIndexTaskDS.FTBFullTextIndexTask.NewFTBFullTextIndexTaskRow();
            // Values are placed by position and must follow the table's column order, the same
            // order as the column arrays in the queries.
            newRow.ItemArray = new object[]
                {
                    this.ObjectID,
                    this.ObjectName,
                    (byte[])this.ObjectTimestamp,
                    this.ObjectDateCreated,
                    this.ObjectDateModified,
                    FullTextIndexTask.DatabaseID,
                    FullTextIndexTask.TypeID,
                    FullTextIndexTask.DeleteExistingIndex,
                    FullTextIndexTask.DoIncrementalCrawl,
                    FullTextIndexTask.DateLastRun
                };
            _objFullTextIndexTaskDS.FTBFullTextIndexTask.AddFTBFullTextIndexTaskRow(newRow);
            int[] rowsDone = InsertDataTableRecords(new DataTable[] { _objFullTextIndexTaskDS.FTBFullTextIndexTask});
            // Any insert count other than exactly 1 is an error.
            if (rowsDone[0] != 1) { throw new OALException("FullText Index Task insert error."); }
        }

        private void update(FullTextIndexInfo FullTextIndexTask)
        {
            // Optimistic concurrency: the stored timestamp must equal the one the caller read.
            // Otherwise the caller's copy is stale and nothing is written.
            if (this.GetTimestamp() != (Rowver)FullTextIndexTask.TimeStamp)
            {
                throw new OALSafeException("FullText Index Task not current.");
            }

            _objFullTextIndexTaskDS.FTBFullTextIndexTask.NewFTBFullTextIndexTaskRow();
            _objFullTextIndexTaskDS.FTBFullTextIndexTask.AddFTBFullTextIndexTaskRow(
                FullTextIndexTask.TaskID, FullTextIndexTask.FullTextIndexName, (byte[])this.ObjectTimestamp,
                this.ObjectDateCreated, this.ObjectDateModified, FullTextIndexTask.DatabaseID, 
                FullTextIndexTask.TypeID, FullTextIndexTask.DeleteExistingIndex, 
                FullTextIndexTask.DoIncrementalCrawl, FullTextIndexTask.DateLastRun);
            // Accepting makes the row count as unchanged. The assignments below then mark it
            // modified, and only the columns collected in the list are written.
            _objFullTextIndexTaskDS.FTBFullTextIndexTask.AcceptChanges();

            ArrayList columns = new ArrayList();
            // The name and task ID columns are included only when they differ. The later columns
            // are always written, and DateModified is always set to now.
            if (this.ObjectName != FullTextIndexTask.FullTextIndexName)
            {
                columns.Add(_objFullTextIndexTaskDS.FTBFullTextIndexTask.NameColumn);
                _objFullTextIndexTaskDS.FTBFullTextIndexTask[0].Name = FullTextIndexTask.FullTextIndexName;
            }

            if (taskID != FullTextIndexTask.TaskID)
            {
                columns.Add(_objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn);
                _objFullTextIndexTaskDS.FTBFullTextIndexTask[0].TaskID = FullTextIndexTask.TaskID;
            }
            columns.Add(_objFullTextIndexTaskDS.FTBFullTextIndexTask.DeleteExistingIndexColumn);
            _objFullTextIndexTaskDS.FTBFullTextIndexTask[0].DeleteExistingIndex = FullTextIndexTask.DeleteExistingIndex;
            columns.Add(_objFullTextIndexTaskDS.FTBFullTextIndexTask.IncrementalCrawlColumn);
            _objFullTextIndexTaskDS.FTBFullTextIndexTask[0].IncrementalCrawl = FullTextIndexTask.DoIncrementalCrawl;
            columns.Add(_objFullTextIndexTaskDS.FTBFullTextIndexTask.DateLastPerformedColumn);
            _objFullTextIndexTaskDS.FTBFullTextIndexTask[0].DateLastPerformed = FullTextIndexTask.DateLastRun;
            columns.Add(_objFullTextIndexTaskDS.FTBFullTextIndexTask.DatabaseIDColumn);
            _objFullTextIndexTaskDS.FTBFullTextIndexTask[0].DatabaseID = FullTextIndexTask.DatabaseID;
            columns.Add(_objFullTextIndexTaskDS.FTBFullTextIndexTask.DocumentTypeIDColumn);
            _objFullTextIndexTaskDS.FTBFullTextIndexTask[0].DocumentTypeID = FullTextIndexTask.TypeID;
            columns.Add(_objFullTextIndexTaskDS.FTBFullTextIndexTask.DateModifiedColumn);
            _objFullTextIndexTaskDS.FTBFullTextIndexTask[0].DateModified = DateTime.UtcNow;
            DataColumn[] cols = (DataColumn[])columns.ToArray(typeof(DataColumn));

            // Rows are matched on the task ID column; the returned counts are not checked here.
            UpdateDataTableRecords(
                            new DataTable[] { _objFullTextIndexTaskDS.FTBFullTextIndexTask}, 
                            new string[] { _objFullTextIndexTaskDS.FTBFullTextIndexTask.TableName}, 
                            cols,
                            new DataColumn[] { _objFullTextIndexTaskDS.FTBFullTextIndexTask.TaskIDColumn}
                        );
        }
        /// <summary>
        /// Updates Fulltext Index Task's date last run to now
        /// </summary>
        public void UpdateRunTime()
        {
            // Get supplies the current timestamp, so Set goes through update and its version check
            // normally passes unless the row changes in between.
            FullTextIndexInfo fullTextIndexTask = Get();
            fullTextIndexTask.DateLastRun = DateTime.UtcNow;
            Set(fullTextIndexTask);
        }
        #endregion
    }
}

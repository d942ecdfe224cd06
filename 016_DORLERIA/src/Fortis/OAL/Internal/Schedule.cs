/*
 * Manages schedule rows, each tied to a saved setting. The rows are loaded, listed, created,
 * updated, switched between active and inactive, and deleted through one typed dataset that every
 * method reuses as scratch space. EstablishObject fills the cached fields from the row matching
 * ObjectID, and GetSchedule, UpdateSchedule, KillSchedule and RestartSchedule build their data
 * from those fields, so it must run first for an existing schedule. SetSchedule, DeleteSchedule
 * and DeleteSchedules wrap their writes in a transaction scope that commits only when Complete is
 * reached. The listing methods turn raw rows or a stored-procedure result into SchedulingField
 * objects and deserialize the stored schedule bytes.
 */
using System;
using System.Data;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Util;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Wraps one schedule row. ObjectID selects the row to load, update or toggle, and an empty
    /// ObjectID makes SetSchedule insert a new row.
    /// </summary>
    public class Schedule : ObjectBase
    {
        /// <summary>
        /// Typed dataset shared by every method. Each write clears the schedule table and builds
        /// the row it needs, so its contents are valid only during one call.
        /// </summary>
        private SavedSettingsDS _objTypedDS;
        /// <summary>
        /// Fields from here to _occurrences are set only by EstablishObject. Until it runs they
        /// hold default values, and those defaults would be written back by UpdateSchedule,
        /// KillSchedule and RestartSchedule.
        /// </summary>
        private Guid _settingsId;
        private byte[] _scheduleObject;
        private DateTime _nextDateTime;
        private Guid _runAs;
        private ScheduleStatus _status;
        private int _occurrences;

        /// <summary>
        /// The public path in: gives the object a fresh dataset and records the id, but reads
        /// nothing from the database.
        /// </summary>
        internal Schedule(Database db, Guid id) : this(db, new SavedSettingsDS())
        {
            ObjectID = id;
        }

        /// <summary>
        /// Points the base class at the system database and at the schedule table's timestamp and
        /// ID columns, which the base class uses to identify the row and its version.
        /// </summary>
        private Schedule(Database db, SavedSettingsDS SavedSettingsDS) : base(db, SavedSettingsDS)
        {
            this.UseSystemDatabase = true;
            this._objTypedDS = SavedSettingsDS;
            this.TimestampColumn = _objTypedDS.FTBSchedule.TimestampColumn;
            this.ObjectIDColumn = this._objTypedDS.FTBSchedule.IDColumn;
        }

        /// <summary>
        /// Loads the row whose ID equals ObjectID into the base properties and the cached fields.
        /// </summary>
        internal void EstablishObject()
        {
            // Any failure, including the not-found case below, is rethrown as an OALException with
            // the ADM:509 text and the original exception as its inner exception.
            try
            {
                object[] objTempSettingsRow = base.GetRow(_objTypedDS.FTBSchedule,
                                                                     null, _objTypedDS.FTBSchedule.IDColumn,
                                                                     FormatLiteral(ObjectID));
                // An empty result means no row has this ID.
                if (objTempSettingsRow.Length == 0)
                {
                    throw new OALException(rsMgr.GetText("ScheduleNotFound"));
                }
                // Row layout read here: 0 ID, 1 setting id, 2 serialized schedule, 3 next run
                // time, 4 run-as user, 5 status, 6 occurrences, 7 timestamp, 8 description, 9
                // created, 10 modified.
                ObjectID = (Guid)objTempSettingsRow[0];
                ObjectTimestamp = (Rowver)(byte[])objTempSettingsRow[7];
                ObjectDescription = objTempSettingsRow[8].ToString();
                ObjectDateCreated = (DateTime)objTempSettingsRow[9];
                ObjectDateModified = (DateTime)objTempSettingsRow[10];
                _settingsId = (Guid)objTempSettingsRow[1];
                _scheduleObject = (byte[])objTempSettingsRow[2];
                _nextDateTime = (DateTime)objTempSettingsRow[3];
                _runAs = (Guid)objTempSettingsRow[4];
                // Status and occurrences go through Convert.ToInt32, so any numeric column type
                // the provider returns is accepted.
                _status = (ScheduleStatus)Convert.ToInt32(objTempSettingsRow[5]);
                _occurrences = Convert.ToInt32(objTempSettingsRow[6]);
            }
            catch (Exception objEx)
            {
                throw new OALException(rsMgr.GetText("ADM:509"), objEx);
            }
        }

        // Returns the schedules together with the names of their saved settings
        public SchedulingField[] GetScheduleList()
        {
            // Stays null if GetRows throws, but in that case the catch below rethrows before the
            // array is used.
            object[][] tempRows = null;

            try
            {
                // Clear existing records
                _objTypedDS.FTBSchedule.Clear();

                // The query spans the schedule table and the setting table, so each result row can
                // carry the setting's name.
                DataTable[] dataTables =
                {
                    _objTypedDS.FTBSchedule,
                    _objTypedDS.FTBSetting
                };

                // This list fixes the index order of each result row: 8 is the setting name, 9 and
                // 10 are the created and modified dates, and 11 is the description.
                DataColumn[] columns = new DataColumn[]
                {
                    _objTypedDS.FTBSchedule.IDColumn,
                    _objTypedDS.FTBSchedule.SettingIdColumn,
                    _objTypedDS.FTBSchedule.ScheduleObjectColumn,
                    _objTypedDS.FTBSchedule.NextDateTimeColumn,
                    _objTypedDS.FTBSchedule.RunAsColumn,
                    _objTypedDS.FTBSchedule.StatusColumn,
                    _objTypedDS.FTBSchedule.OccurenceColumn,
                    _objTypedDS.FTBSchedule.TimestampColumn,
                    _objTypedDS.FTBSetting.NameColumn,
                    _objTypedDS.FTBSchedule.DateCreatedColumn,
                    _objTypedDS.FTBSchedule.DateModifiedColumn,
                    _objTypedDS.FTBSchedule.DescriptionColumn
                };

                // Administrators get every schedule. The join pair below links the schedule's
                // SettingId to the setting's ID, and no filter is applied.
                if (DB.User.IsAdministrator)
                {
                    tempRows = GetRows(dataTables, columns,
                                    (DataColumn[])null, (string[])null,
                                    (string)null, new DataColumn[] {
                        _objTypedDS.FTBSchedule.SettingIdColumn,
                        _objTypedDS.FTBSetting.IDColumn }, (string)null, false, Logical.And, (string[])null);
                }
                else
                {
                    // Other users get only schedules whose RunAs equals their own user id. The
                    // single "=" operator pairs with the single RunAs filter.
                    tempRows = GetRows(dataTables, columns,
                                    new DataColumn[] { _objTypedDS.FTBSchedule.RunAsColumn },
                                    new string[] { FormatLiteral(DB.User.ID) },
                                    (string)null, new DataColumn[] {
                        _objTypedDS.FTBSchedule.SettingIdColumn,
                        _objTypedDS.FTBSetting.IDColumn }, (string)null, false, Logical.And, new string[] { "=" });
                }

                // For a jagged array GetLength(0) is the number of rows, so an empty result gives
                // an empty array.
                SchedulingField[] objScheduleList = new SchedulingField[tempRows.GetLength(0)];
                for (int i = 0; i < tempRows.GetLength(0); i++)
                {
                    // The run-as name is looked up separately for each row, so a list of n
                    // schedules makes n name lookups.
                    objScheduleList[i] = new SchedulingField(
                                                                        (Guid)tempRows[i][0],
                                                                        (Guid)tempRows[i][1],
                                                                        Utils.Deserialize((byte[])tempRows[i][2]),
                                                                        (Guid)tempRows[i][4],
                                                                        UserGrp.GetUserNameFromID((Guid)tempRows[i][4]),
                                                                        (DateTime)tempRows[i][3],
                                                                        (ScheduleStatus)((int)tempRows[i][5]),
                                                                        (int)tempRows[i][6],
                                                                        (Rowver)(byte[])tempRows[i][7],
                                                                        0,
                                                                        (string)tempRows[i][8],
                                                                        null,
                                                                        (DateTime)tempRows[i][9],
                                                                        (DateTime)tempRows[i][10],
                                                                        (string)tempRows[i][11]
                                                                        );
                }
                return objScheduleList;
            }
            catch (Exception objEx)
            {
                // Any failure, including a cast that does not match the column type, surfaces as
                // ADM:507 with the cause as the inner exception.
                throw new OALException(rsMgr.GetText("ADM:507"), objEx);
            }
        }

        /// <summary>
        /// Returns the schedules of one saved setting, with the same admin versus own-RunAs rule as
        /// GetScheduleList but without the join. The setting name is therefore passed as null.
        /// </summary>
        public SchedulingField[] GetAllSchedule(Guid guidSetting)
        {
            try
            {
                object[][] tempRows = null;

                if (DB.User.IsAdministrator)
                {
                    // Column list null: each row is read with the layout EstablishObject uses, so
                    // index 8 here is the description, not a setting name.
                    tempRows = GetRows(
                        _objTypedDS.FTBSchedule, (DataColumn[])null,
                        _objTypedDS.FTBSchedule.SettingIdColumn,
                        FormatLiteral(guidSetting));
                }
                else
                {
                    // Two conditions joined by one "AND": the setting id matches and RunAs is the
                    // current user.
                    tempRows = GetRows(
                        _objTypedDS.FTBSchedule, (DataColumn[])null,
                        new DataColumn[]{_objTypedDS.FTBSchedule.SettingIdColumn,
                            _objTypedDS.FTBSchedule.RunAsColumn},
                        new string[] {FormatLiteral(guidSetting), FormatLiteral(DB.User.ID)},
                        new string[] { "AND" }, new string[] { "=", "=" }, (string)null);
                }
                // No match yields an empty array.
                SchedulingField[] objScheduleList = new SchedulingField[tempRows.Length];
                for (int i = 0; i < tempRows.Length; i++)
                {
                    objScheduleList[i] = new SchedulingField(
                                                                        (Guid)tempRows[i][0],
                                                                        (Guid)tempRows[i][1],
                                                                        Utils.Deserialize((byte[])tempRows[i][2]),
                                                                        (Guid)tempRows[i][4],
                                                                        UserGrp.GetUserNameFromID((Guid)tempRows[i][4]),
                                                                        (DateTime)tempRows[i][3],
                                                                        (ScheduleStatus)(int)tempRows[i][5],
                                                                        Convert.ToInt32(tempRows[i][6]),
                                                                        (Rowver)(byte[])tempRows[i][7],
                                                                        0,
                                                                        null,
                                                                        null,
                                                                        (DateTime)tempRows[i][9],
                                                                        (DateTime)tempRows[i][10],
                                                                        tempRows[i][8].ToString()
                                                                        );
                }
                return objScheduleList;
            }
            catch (Exception objEx)
            {
                throw new OALException(rsMgr.GetText("ADM:507"), objEx);
            }
        }

        /// <summary>
        /// Builds the result from the cached fields alone, with no database read. On a fresh object
        /// that skipped EstablishObject, it carries default values.
        /// </summary>
        public SchedulingField GetSchedule()
        {
            try
            {
                // The run-as user's name is looked up on each call, not cached.
                SchedulingField schedules = new SchedulingField(
                                        ObjectID,
                                        _settingsId,
                                        Utils.Deserialize(_scheduleObject),
                                        _runAs,
                                        UserGrp.GetUserNameFromID(_runAs),
                                        _nextDateTime,
                                        _status,
                                        _occurrences,
                                        ObjectTimestamp,
                                        0,
                                        null,
                                        null,
                                        ObjectDateCreated,
                                        ObjectDateModified,
                                        ObjectDescription);

                return schedules;
            }
            catch (Exception ex)
            {
                throw new OALException(rsMgr.GetText("ADM:509"), ex);
            }
        }

        /// <summary>
        /// Creates a schedule when ObjectID is empty and updates the loaded one otherwise. Either
        /// way the new or existing ID is returned.
        /// </summary>
        public Guid SetSchedule(SchedulingField schedule)
        {
            try
            {
                Guid retValue = Guid.Empty;

                // Complete is reached only if the add or update returns normally. An exception
                // leaves the scope without it, so disposal rolls the work back.
                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(scopeOption, options))
                {
                    if (ObjectID == Guid.Empty)
                    {
                        retValue = this.AddNewSchedule(schedule);
                    }
                    else
                    {
                        retValue = this.UpdateSchedule(schedule);
                    }

                    scope.Complete();
                }

                return retValue;
            }
            catch (Exception e)
            {
                // Any failure from either path, including a failed insert, is reported as ADM:508
                // with the cause as the inner exception.
                throw new OALException(rsMgr.GetText("ADM:508"), e);
            }
        }

        /// <summary>
        /// Inserts a new row and makes this object represent it: ObjectID, timestamp, dates and
        /// description are set before the row is built.
        /// </summary>
        private Guid AddNewSchedule(SchedulingField objSchedule)
        {
            // A new GUID is made here, so the ID passed in the SchedulingField is not used.
            ObjectID = Guid.NewGuid();
            ObjectTimestamp = new Rowver();
            ObjectDateCreated = DateTime.UtcNow;
            ObjectDateModified = DateTime.UtcNow;
            // A null description is stored as an empty string, so the row never gets a null
            // description from this path.
            if (objSchedule.Description != null)
            {
                ObjectDescription = objSchedule.Description;
            }
            else
            {
                ObjectDescription = string.Empty;
            }
            ObjectTimestamp = new Rowver();
            // Clearing and accepting leaves the table empty. The row added next is then its only
            // row, and the only one in the Added state for the insert.
            _objTypedDS.FTBSchedule.Rows.Clear();
            _objTypedDS.FTBSchedule.AcceptChanges();
            // RunAs is always the current user, and the requested time is stored in UTC. For
            // example, a Local 14:00 at UTC+2 is stored as 12:00.
            _objTypedDS.FTBSchedule.AddFTBScheduleRow(ObjectID, objSchedule.SettingsId,
                Utils.Serialize(objSchedule.Schedule), objSchedule.DateTime.ToUniversalTime(), DB.User.ID,
                (int)objSchedule.Status, objSchedule.Occurrences, (byte[])ObjectTimestamp,
                ObjectDescription, ObjectDateCreated, ObjectDateModified);
            // The first count must be exactly 1. A count of 0 (or anything else) throws, which
            // also stops SetSchedule from completing its transaction.
            int[] iRowsEffected = this.InsertDataTableRecords(new DataTable[] { _objTypedDS.FTBSchedule });
            if (iRowsEffected[0] != 1)
            {
                throw new OALException(rsMgr.GetText("ErrorInsertingSchedule"));
            }

            return ObjectID;
        }

        /// <summary>
        /// Updates the loaded schedule in place. The row is rebuilt from the cached fields and
        /// accepted, so its original values, including the loaded timestamp, stay as the baseline.
        /// Only the values assigned afterwards differ from it.
        /// </summary>
        private Guid UpdateSchedule(SchedulingField objSchedule)
        {
            _objTypedDS.FTBSchedule.Rows.Clear();
            // The next time is converted to UTC the same way the comparison below converts the
            // incoming time, so an unchanged time compares equal.
            _objTypedDS.FTBSchedule.AddFTBScheduleRow(ObjectID, _settingsId,
                _scheduleObject, _nextDateTime.ToUniversalTime(), _runAs, (int)_status, _occurrences,
                (byte[])ObjectTimestamp, ObjectDescription, ObjectDateCreated, ObjectDateModified);
            // AcceptChanges marks the rebuilt row Unchanged, so each assignment below marks it
            // Modified against the loaded values.
            _objTypedDS.FTBSchedule.AcceptChanges();

            // Each field is assigned only when it differs from the loaded value. RunAs and the
            // created date are never taken from the input.
            if (_objTypedDS.FTBSchedule[0].SettingId != objSchedule.SettingsId)
            {
                _objTypedDS.FTBSchedule[0].SettingId = objSchedule.SettingsId;
            }
            if (_objTypedDS.FTBSchedule[0].ScheduleObject != Utils.Serialize(objSchedule.Schedule))
            {
                _objTypedDS.FTBSchedule[0].ScheduleObject = Utils.Serialize(objSchedule.Schedule);
            }
            if (_objTypedDS.FTBSchedule[0].NextDateTime != objSchedule.DateTime.ToUniversalTime())
            {
                _objTypedDS.FTBSchedule[0].NextDateTime = objSchedule.DateTime.ToUniversalTime();
            }

            if (_objTypedDS.FTBSchedule[0].Status != (int)objSchedule.Status)
            {
                _objTypedDS.FTBSchedule[0].Status = (int)objSchedule.Status;
            }
            if (_objTypedDS.FTBSchedule[0].Occurence != objSchedule.Occurrences)
            {
                _objTypedDS.FTBSchedule[0].Occurence = objSchedule.Occurrences;
            }
            if (_objTypedDS.FTBSchedule[0].Description != objSchedule.Description)
            {
                _objTypedDS.FTBSchedule[0].Description = objSchedule.Description;
            }

            // DateModified is always set, so the row is always Modified and an update is always
            // sent, even when nothing else changed.
            _objTypedDS.FTBSchedule[0].DateModified = DateTime.UtcNow;

            // Columns passed to the base update. The ID column at the end of the call below is the
            // key that selects the row.
            DataColumn[] objColumnsToUpdate = {
                                                   _objTypedDS.FTBSchedule.IDColumn,
                                                   _objTypedDS.FTBSchedule.SettingIdColumn,
                                                   _objTypedDS.FTBSchedule.ScheduleObjectColumn,
                                                   _objTypedDS.FTBSchedule.NextDateTimeColumn,
                                                   _objTypedDS.FTBSchedule.RunAsColumn,
                                                   _objTypedDS.FTBSchedule.StatusColumn,
                                                   _objTypedDS.FTBSchedule.OccurenceColumn,
                                                   _objTypedDS.FTBSchedule.DescriptionColumn,
                                                   _objTypedDS.FTBSchedule.DateCreatedColumn,
                                                   _objTypedDS.FTBSchedule.DateModifiedColumn

                                               };

            UpdateDataTableRecords(
                           new DataTable[] { _objTypedDS.FTBSchedule },
                           new String[] { _objTypedDS.FTBSchedule.TableName },
                           objColumnsToUpdate,
                           new System.Data.DataColumn[] { _objTypedDS.FTBSchedule.IDColumn });

            return ObjectID;
        }
        /// <summary>
        /// Marks the loaded schedule inactive using the same rebuild, accept and modify steps as
        /// UpdateSchedule. Only status and DateModified change, and there is no transaction scope
        /// here.
        /// </summary>
        public void KillSchedule()
        {
            try
            {
                _objTypedDS.FTBSchedule.Rows.Clear();
                _objTypedDS.FTBSchedule.AddFTBScheduleRow(ObjectID, _settingsId,
                    _scheduleObject, _nextDateTime, _runAs, (int)_status, _occurrences,
                    (byte[])ObjectTimestamp, ObjectDescription, ObjectDateCreated, ObjectDateModified);
                _objTypedDS.FTBSchedule.AcceptChanges();
                // Setting the status after AcceptChanges is what makes the row Modified, so the
                // change is written.
                _objTypedDS.FTBSchedule[0].Status = (int)ScheduleStatus.Inactive;
                _objTypedDS.FTBSchedule[0].DateModified = DateTime.UtcNow;

                System.Data.DataColumn[] objColumnsToUpdate =
                                               {
                                                   _objTypedDS.FTBSchedule.IDColumn,
                                                   _objTypedDS.FTBSchedule.SettingIdColumn,
                                                   _objTypedDS.FTBSchedule.ScheduleObjectColumn,
                                                   _objTypedDS.FTBSchedule.NextDateTimeColumn,
                                                   _objTypedDS.FTBSchedule.RunAsColumn,
                                                   _objTypedDS.FTBSchedule.StatusColumn,
                                                   _objTypedDS.FTBSchedule.OccurenceColumn,
                                                   _objTypedDS.FTBSchedule.DescriptionColumn,
                                                   _objTypedDS.FTBSchedule.DateCreatedColumn,
                                                   _objTypedDS.FTBSchedule.DateModifiedColumn
                                               };
                UpdateDataTableRecords(
                    new DataTable[] { _objTypedDS.FTBSchedule },
                    new String[] { _objTypedDS.FTBSchedule.TableName },
                    objColumnsToUpdate,
                    new System.Data.DataColumn[] { _objTypedDS.FTBSchedule.IDColumn });

            }
            catch (Exception objEx)
            {
                // Any failure is rethrown as ADM:513 with the cause as the inner exception.
                throw new OALException(rsMgr.GetText("ADM:513"), objEx);
            }
        }

        /// <summary>
        /// Mirror of KillSchedule that sets the status to Active. All other columns are rewritten
        /// with the cached values, and the modified date is refreshed.
        /// </summary>
        public void RestartSchedule()
        {
            try
            {
                _objTypedDS.FTBSchedule.Rows.Clear();
                _objTypedDS.FTBSchedule.AddFTBScheduleRow(ObjectID, _settingsId,
                    _scheduleObject, _nextDateTime, _runAs, (int)_status, _occurrences,
                    (byte[])ObjectTimestamp, ObjectDescription, ObjectDateCreated, ObjectDateModified);
                _objTypedDS.FTBSchedule.AcceptChanges();
                _objTypedDS.FTBSchedule[0].Status = (int)ScheduleStatus.Active;
                _objTypedDS.FTBSchedule[0].DateModified = DateTime.UtcNow;

                DataColumn[] objColumnsToUpdate =
                                               {
                                                   _objTypedDS.FTBSchedule.IDColumn,
                                                   _objTypedDS.FTBSchedule.SettingIdColumn,
                                                   _objTypedDS.FTBSchedule.ScheduleObjectColumn,
                                                   _objTypedDS.FTBSchedule.NextDateTimeColumn,
                                                   _objTypedDS.FTBSchedule.RunAsColumn,
                                                   _objTypedDS.FTBSchedule.StatusColumn,
                                                   _objTypedDS.FTBSchedule.OccurenceColumn,
                                                   _objTypedDS.FTBSchedule.DescriptionColumn,
                                                   _objTypedDS.FTBSchedule.DateCreatedColumn,
                                                   _objTypedDS.FTBSchedule.DateModifiedColumn
                                               };
                UpdateDataTableRecords(
                    new DataTable[] { _objTypedDS.FTBSchedule },
                    new String[] { _objTypedDS.FTBSchedule.TableName },
                    objColumnsToUpdate,
                    new System.Data.DataColumn[] { _objTypedDS.FTBSchedule.IDColumn });
            }
            catch (Exception objEx)
            {
                // Any failure is rethrown as ADM:514 with the cause as the inner exception.
                throw new OALException(rsMgr.GetText("ADM:514"), objEx);
            }
        }

        /// <summary>
        /// Deletes one schedule by ID, whether or not this object has loaded it.
        /// </summary>
        public FortisReturnStatus DeleteSchedule(Guid scheduleID)
        {
            try
            {
                string[] objTableName = { _objTypedDS.FTBSchedule.TableName };
                int[] objDataList = null;

                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(scopeOption, options))
                {
                    objDataList = DeleteDataTableRecords(
                        objTableName,
                        new string[] { _objTypedDS.FTBSchedule.IDColumn.ColumnName },
                        new string[] { FormatLiteral(scheduleID) });
                    // Only a count of exactly 1 commits. Zero rows (an unknown ID) returns failure
                    // without Complete, so the scope rolls back when disposed.
                    if (objDataList[0] == 1)
                    {
                        scope.Complete();
                        return FortisReturnStatus.success;
                    }

                    return FortisReturnStatus.failure;
                }// scope
            }
            catch (Exception objEx)
            {
                throw new OALException(rsMgr.GetText("ADM:511"), objEx);
            }
        }// DeleteSchedule

        /// <summary>
        /// Deletes every schedule of one saved setting. It returns true whatever the count,
        /// including zero, and signals problems only by throwing.
        /// </summary>
        internal bool DeleteSchedules(Guid settingID)
        {
            try
            {
                string[] objTableName = { _objTypedDS.FTBSchedule.TableName };

                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(scopeOption, options))
                {
                    DeleteDataTableRecords(
                        objTableName,
                        new string[] { _objTypedDS.FTBSchedule.SettingIdColumn.ColumnName },
                        new string[] { FormatLiteral(settingID) });

                    // Completes unconditionally once the delete call returns without throwing.
                    scope.Complete();
                    return true;
                }// scope
            }
            catch (Exception objEx)
            {
                throw new OALException(rsMgr.GetText("ADM:511"), objEx);
            }
        }// DeleteSchedules

        /// <summary>
        /// Asks the stored procedure for schedules due at the given time. The Active status value
        /// is passed as a parameter, and only the first result table is read.
        /// </summary>
        public SchedulingField[] GetScheduleToExecute(DateTime objCurrentTime)
        {
            string strErrMessage = string.Empty;
            try
            {
                // Two parameters: the time as given (not converted to UTC here) and the Active
                // status as an int.
                IDataParameter[] paramArray = GetParameterArray(2);
                paramArray[0] = GetParameter("@Time", objCurrentTime);
                paramArray[1] = GetParameter("@Status", (int)ScheduleStatus.Active);

                DataSet tempDataSet = GetRecords("fsp_GetScheduleToExecute",
                                        new string[] { FormatTablename("Schedule") },
                                        paramArray, true);

                // This empty table is created only to supply schedule column names for reading the
                // result rows by name.
                SavedSettingsDS.FTBScheduleDataTable scheduleDT = new SavedSettingsDS.FTBScheduleDataTable();

                SchedulingField[] schedulingArray = new SchedulingField[tempDataSet.Tables[0].Rows.Count];

                for (int i = 0; i < tempDataSet.Tables[0].Rows.Count; i++)
                {
                    DataRow objRow = tempDataSet.Tables[0].Rows[i];
                    schedulingArray[i] = new SchedulingField();
                    schedulingArray[i].ScheduleId = new System.Guid(objRow[scheduleDT.IDColumn.ColumnName].ToString());
                    schedulingArray[i].SettingsId = new System.Guid(objRow[scheduleDT.SettingIdColumn.ColumnName].ToString());
                    // The saved setting object and the setting's sub-type and name come from
                    // setting columns, so the procedure's result must include them alongside the
                    // schedule columns.
                    schedulingArray[i].SavedSetting = Utils.Deserialize((byte[])objRow[_objTypedDS.FTBSetting.SettingObjectColumn.ColumnName]);
                    // RunAs is kept as the GUID's string form, not resolved to a user name as the
                    // list methods do.
                    schedulingArray[i].RunAs = objRow[scheduleDT.RunAsColumn.ColumnName].ToString();
                    // The date is turned into a string and parsed back, so it goes through the
                    // current culture's formatting both ways.
                    schedulingArray[i].DateTime = Convert.ToDateTime(objRow[scheduleDT.NextDateTimeColumn.ColumnName].ToString());
                    schedulingArray[i].Status = (ScheduleStatus)Convert.ToInt32(objRow[scheduleDT.StatusColumn.ColumnName].ToString());
                    schedulingArray[i].Occurrences = Convert.ToInt32(objRow[scheduleDT.OccurenceColumn.ColumnName].ToString());
                    schedulingArray[i].Description = objRow[scheduleDT.DescriptionColumn.ColumnName].ToString();
                    schedulingArray[i].SettingsSubType = Convert.ToInt32(objRow[_objTypedDS.FTBSetting.SettingSubTypeColumn.ColumnName].ToString());
                    schedulingArray[i].SettingName = Convert.ToString(objRow[_objTypedDS.FTBSetting.DescriptionColumn.ColumnName].ToString());
                    // A DB null schedule column gives null, which is rejected below. One such row
                    // fails the whole call.
                    schedulingArray[i].Schedule = objRow[scheduleDT.ScheduleObjectColumn.ColumnName] == DBNull.Value ? null : Utils.Deserialize((byte[])objRow[scheduleDT.ScheduleObjectColumn.ColumnName]);

                    if (schedulingArray[i].Schedule == null)
                    {
                        // Caught by the handler below and wrapped again with the same message
                        // text.
                        throw new OALException(rsMgr.GetText("ErrorGetScheduleToExecute"));
                    }

                    schedulingArray[i].TimeStamp = (Rowver)(byte[])objRow[scheduleDT.TimestampColumn.ColumnName];
                }

                return schedulingArray;
            }
            catch (Exception objEx)
            {
                strErrMessage = rsMgr.GetText("ErrorGetScheduleToExecute");
                throw new OALException(strErrMessage, objEx);
            }
        }

        /// <summary>
        /// Runs the reindex stored procedure, passing 30 for the threshold and 1 for the reorg
        /// flag. It has no try/catch, so failures reach the caller as raised, and it returns true
        /// whenever the call does not throw.
        /// </summary>
        public bool ReIndexTables()
        {
            IDataParameter[] paramArray = GetParameterArray(7);
            paramArray[0] = GetParameter("@iReIndexThreshold", 30);
            paramArray[1] = GetParameter("@bReOrg", 1);
            ExecuteStoredProc("fsp_ReindexTables", paramArray);
            return true;
        }
    }
}

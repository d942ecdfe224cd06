/*
 * Loads, lists, saves and deletes batch import task records in the FTBBatchImportTask table of the
 * system database, converting each row to and from a BatchImportInfo contract. A row holds plain
 * columns plus an ImportInfo column containing the whole BatchImportInfo as YAXLib XML, so every
 * read deserializes that XML and copies its settings back over the column values. Reads also
 * attach any task schedule held by TaskScheduler. Writes run inside a TransactionScope and write
 * an audit entry. Set chooses between an insert and an update with a timestamp check, and then
 * creates or deletes the matching schedule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using YAXLib;
using DORLERIA.FortisBlue.Server.DataContracts;
using System.Transactions;
using DORLERIA.FortisBlue;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Data-access object for one batch import task: the instance's ObjectID selects the row that
    /// Get, Set and EstablishObject work on, while GetBatchImportTasks and Delete take their keys
    /// as parameters.
    /// </summary>
    public class BatchImportTask : ObjectBase
    {
        #region Fields...


        /// <summary>
        /// Typed data set shared by every method here; its FTBBatchImportTask table supplies the
        /// column objects for queries and holds the rows built for inserts and updates.
        /// </summary>
        private BatchImportTaskDS _objBatchImportTaskDS;

        #endregion // Fields...

        #region Business Properties

        /// <summary>
        /// Task name read from the Name column by EstablishObject, or "" when that column is
        /// DBNull.
        /// </summary>
        private string name;
        /// <summary>
        /// Task id read by EstablishObject, or Guid.Empty when the column is DBNull; update
        /// compares it with the incoming TaskID to decide whether the TaskID column is written.
        /// </summary>
        private Guid taskID;

        #endregion

        #region Constructors...
        /// <summary>
        /// Binds the typed data set to the base object and tells the base which columns hold the
        /// row version and the object id, so base helpers such as GetTimestamp work against this
        /// table.
        /// </summary>
        private BatchImportTask(Database db, BatchImportTaskDS ds)
            : base(db, ds)
        {
            _objBatchImportTaskDS = ds;

            // Batch import tasks are stored in the system database rather than a per-user
            // database.
            UseSystemDatabase = true;

            TimestampColumn = _objBatchImportTaskDS.FTBBatchImportTask.TimestampColumn;
            ObjectIDColumn = _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn;
        }

        /// <summary>
        /// Creates an object keyed to an existing or intended task id; only ObjectID is set, so
        /// EstablishObject must run before update can compare the stored name, description and task
        /// id.
        /// </summary>
        internal BatchImportTask(Database db, Guid id)
            : this(db, new BatchImportTaskDS())
        {
            ObjectID = id;
        }

        #endregion // Constructors...
        /// <summary>
        /// Reads the row whose TaskID equals ObjectID into the base object properties and the name
        /// and taskID fields, and throws OALException when no row matches.
        /// </summary>
        internal void EstablishObject()
        {
            // The values in objRow follow the order of this column array: 0 is TaskID, 1 Name, 9
            // Timestamp, 10 DateCreated and 11 DateModified, because DeleteFilesOnImport appears
            // at both 6 and 8.
            object[] objRow =
                GetRow(
                    _objBatchImportTaskDS.FTBBatchImportTask,
                    new DataColumn[]
                            {
                                _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.NameColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DescriptionColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.IsPathColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.PathOrDataFileColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.SearchPatternColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DeleteFilesOnImportColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.ImportInfoColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DeleteFilesOnImportColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.TimestampColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DateCreatedColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DateModifiedColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.IsPlanetPressColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.BackupPathColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DeleteDataFileOnImportColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.IsDataFolderColumn
                            },
                    _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn,
                    FormatLiteral(ObjectID)
                    );


            // GetRow returns null when no row has the requested TaskID.
            if (objRow == null)
            {
                throw new OALException("Batch Import Task not found.");
            }

            // The id goes through ToString and the Guid constructor, so it is set from the stored
            // value even if it differs in form from the id used in the lookup.
            ObjectID = new Guid(objRow[0].ToString());
            ObjectName = (string)objRow[1];
            ObjectDescription = "";
            ObjectDateCreated = (DateTime)objRow[10];
            ObjectDateModified = (DateTime)objRow[11];
            // The row version bytes are converted to a Rowver so update can later compare them
            // with the caller's TimeStamp.
            ObjectTimestamp = objRow[9] != null ? (Rowver)(byte[])objRow[9] : new Rowver();

            // DBNull checks guard these two fields, whereas the casts above expect the Name and
            // date columns to be non-null.
            name = objRow[1] != DBNull.Value ? (string)objRow[1] : "";
            taskID = objRow[0] != DBNull.Value ? (Guid)objRow[0] : Guid.Empty;
        }

        /// <summary>
        /// Returns every task matching the optional filters, converting each row and merging its
        /// deserialized ImportInfo XML. Guid.Empty means "no filter" for either id, which gives
        /// four query shapes.
        /// </summary>
        public BatchImportInfo[] GetBatchImportTasks(Guid DatabaseID, Guid TypeID)
        {
            // License check runs before any database access in each public method.
            LicenseManager.HasBatchImport();

            object[][] objRows = null;
            // Both ids empty: every row is returned with no filter and no sort column passed; this
            // column list also stops at DeleteDataFileOnImport, so index 16 is not read in the
            // loop below.
            if (DatabaseID == Guid.Empty && TypeID == Guid.Empty)
            {
                objRows =
                    GetRows(
                        _objBatchImportTaskDS.FTBBatchImportTask,
                        new DataColumn[]
                        {
                            _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn, 
                            _objBatchImportTaskDS.FTBBatchImportTask.NameColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DescriptionColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.PathOrDataFileColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.SearchPatternColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteFilesOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.ImportInfoColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.TimestampColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateCreatedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateModifiedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPlanetPressColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.BackupPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteDataFileOnImportColumn
                        }
                    );
            }
            else if (DatabaseID != Guid.Empty && TypeID == Guid.Empty)
            {
                // Only DatabaseID given: rows whose DatabaseID equals it, ordered by the Name
                // column.
                objRows =
                    GetRows(
                        _objBatchImportTaskDS.FTBBatchImportTask,
                        new DataColumn[]
                        {
                            _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn, 
                            _objBatchImportTaskDS.FTBBatchImportTask.NameColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DescriptionColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.PathOrDataFileColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.SearchPatternColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteFilesOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.ImportInfoColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.TimestampColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateCreatedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateModifiedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPlanetPressColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.BackupPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteDataFileOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsDataFolderColumn
                        },
                        new DataColumn[] { _objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn },
                        new string[] { FormatLiteral(DatabaseID) },
                        _objBatchImportTaskDS.FTBBatchImportTask.NameColumn.ColumnName
                    );
            }
            else if (DatabaseID == Guid.Empty && TypeID != Guid.Empty)
            {
                // Only TypeID given: rows whose DocumentTypeID equals it, ordered by Name.
                objRows =
                    GetRows(
                        _objBatchImportTaskDS.FTBBatchImportTask,
                        new DataColumn[]
                        {
                            _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn, 
                            _objBatchImportTaskDS.FTBBatchImportTask.NameColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DescriptionColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.PathOrDataFileColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.SearchPatternColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteFilesOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.ImportInfoColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.TimestampColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateCreatedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateModifiedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPlanetPressColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.BackupPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteDataFileOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsDataFolderColumn
                        },
                        new DataColumn[] { _objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn },
                        new string[] { FormatLiteral(TypeID) },
                        _objBatchImportTaskDS.FTBBatchImportTask.NameColumn.ColumnName
                    );
            }
            else
            {
                // Both ids given: both column filters apply, pairing DatabaseID with the first
                // literal and DocumentTypeID with the second, for example database D and type T
                // returns only tasks with both D and T.
                objRows =
                    GetRows(
                        _objBatchImportTaskDS.FTBBatchImportTask,
                        new DataColumn[]
                        {
                            _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn, 
                            _objBatchImportTaskDS.FTBBatchImportTask.NameColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DescriptionColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.PathOrDataFileColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.SearchPatternColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteFilesOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.ImportInfoColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.TimestampColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateCreatedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateModifiedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPlanetPressColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.BackupPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteDataFileOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsDataFolderColumn
                        },
                        new DataColumn[]
                            {
                                _objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn,
                                _objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn
                            },
                        new string[] { FormatLiteral(DatabaseID), FormatLiteral(TypeID) },
                        _objBatchImportTaskDS.FTBBatchImportTask.NameColumn.ColumnName
                    );
            }

            // One contract per returned row; an empty result gives a zero-length array, not null.
            BatchImportInfo[] batchImportTasks = new BatchImportInfo[objRows.GetLength(0)];
            for (int index = 0; index < batchImportTasks.Length; index++)
            {
                object[] objRow = objRows[index];

                batchImportTasks[index] = new BatchImportInfo();

                batchImportTasks[index].TaskID = (Guid)objRow[0];
                batchImportTasks[index].BatchImportName = (string)objRow[1];
                batchImportTasks[index].BatchImportDescription = (string)objRow[2];
                batchImportTasks[index].IsPath = (bool)objRow[3];
                batchImportTasks[index].PathOrDataFile = (string)objRow[4];
                batchImportTasks[index].SearchPattern = (string)objRow[5];
                batchImportTasks[index].DeleteFilesOnImport = (bool)objRow[6];
                // Indexes from 8 on are one lower than in EstablishObject because this column list
                // names DeleteFilesOnImport only once.
                batchImportTasks[index].TimeStamp = (byte[])objRow[8];
                batchImportTasks[index].DateCreated = (DateTime)objRow[9];
                batchImportTasks[index].DateModified = (DateTime)objRow[10];
                batchImportTasks[index].DBID = (Guid)objRow[11];
                batchImportTasks[index].TypeID = (Guid)objRow[12];
                // The "as bool?" test turns DBNull or null into false, so only a stored true gives
                // true.
                batchImportTasks[index].IsPlanetPress = objRow[13] as Boolean? == true;
                // Anything that is not a string, such as DBNull, becomes an empty backup path.
                batchImportTasks[index].BackupPath = !(objRow[14] is string) ? "" : (string)objRow[14];
                // A DBNull flag reads as false; otherwise the stored bool is used.
                batchImportTasks[index].DeleteDataFileOnImport = !(objRow[15] is DBNull) && (bool)objRow[15];

                // The ImportInfo column holds the XML written by add or update; the serializer is
                // set not to throw, so bad XML yields null instead of an exception.
                string importInfo = (string)objRow[7];
                YAXExceptionTypes typesY = YAXExceptionTypes.Error;
                YAXExceptionHandlingPolicies handlY = YAXExceptionHandlingPolicies.DoNotThrow;
                YAXSerializationOptions optsY = YAXSerializationOptions.DontSerializeNullObjects;
                BatchImportInfo importDS_Temp = new BatchImportInfo();
                YAXSerializer serializer = new YAXSerializer(importDS_Temp.GetType(), handlY, typesY, optsY);

                // When deserialization returns null the row-built contract is used as the source,
                // so the copy lines below assign each value to itself and the column values stand.
                importDS_Temp = (BatchImportInfo)serializer.Deserialize(importInfo) ?? batchImportTasks[index];

                // Empty FieldData and FieldGroupData arrays are normalized to null, so callers see
                // null for both "absent" and "empty".
                batchImportTasks[index].FieldData = importDS_Temp.FieldData == null || ((object[])importDS_Temp.FieldData).Length == 0 ? null : (object[])importDS_Temp.FieldData;
                batchImportTasks[index].FieldGroupData = importDS_Temp.FieldGroupData == null || importDS_Temp.FieldGroupData.Length == 0 ? null : importDS_Temp.FieldGroupData;
                batchImportTasks[index].CaptureTemplateId = importDS_Temp.CaptureTemplateId;
                // DBID and TypeID from the XML overwrite the values read from the DatabaseID and
                // DocumentTypeID columns set above.
                batchImportTasks[index].DBID = importDS_Temp.DBID;
                batchImportTasks[index].DeleteBlankPage = importDS_Temp.DeleteBlankPage;
                batchImportTasks[index].Name = importDS_Temp.Name;
                batchImportTasks[index].Description = importDS_Temp.Description;
                batchImportTasks[index].TypeID = importDS_Temp.TypeID;
                batchImportTasks[index].DestinationFolderOrInboxID = importDS_Temp.DestinationFolderOrInboxID;
                batchImportTasks[index].ImageEnhancementSettings = importDS_Temp.ImageEnhancementSettings;
                batchImportTasks[index].ImportPageSeperation = importDS_Temp.ImportPageSeperation;
                batchImportTasks[index].BarcodeSeperationSettings = importDS_Temp.BarcodeSeperationSettings;
                batchImportTasks[index].PageCount = importDS_Temp.PageCount;

                // A schedule is attached only when TaskScheduler has one for this TaskID;
                // otherwise TaskSchedule keeps its default.
                TaskSchedule taskSched = TaskScheduler.GetTaskSchedule(batchImportTasks[index].TaskID);
                if (taskSched != null)
                {
                    batchImportTasks[index].TaskSchedule = taskSched;
                }
            }

            return batchImportTasks;
        }

        /// <summary>
        /// Returns the task whose TaskID equals ObjectID, merged with its ImportInfo XML and
        /// schedule. When no row matches it returns a new, empty BatchImportInfo rather than
        /// throwing.
        /// </summary>
        public BatchImportInfo Get()
        {
            LicenseManager.HasBatchImport();

            // This query uses the same seventeen columns as the filtered list queries, so indexes
            // match those reads, including IsDataFolder at 16.
            object[][] objRows =
                GetRows(
                    _objBatchImportTaskDS.FTBBatchImportTask,
                    new DataColumn[]
                        {
                            _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn, 
                            _objBatchImportTaskDS.FTBBatchImportTask.NameColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DescriptionColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.PathOrDataFileColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.SearchPatternColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteFilesOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.ImportInfoColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.TimestampColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateCreatedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DateModifiedColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsPlanetPressColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.BackupPathColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.DeleteDataFileOnImportColumn,
                            _objBatchImportTaskDS.FTBBatchImportTask.IsDataFolderColumn
                        },
                    _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn,
                    FormatLiteral(ObjectID)
                    );

            // The contract is created before the check so the no-row case still returns a non-null
            // object.
            BatchImportInfo batchImportTask = new BatchImportInfo();
            if (objRows.GetLength(0) > 0)
            {
                object[] objRow = objRows[0];
                batchImportTask = new BatchImportInfo();

                batchImportTask.TaskID = (Guid)objRow[0];
                batchImportTask.BatchImportName = (string)objRow[1];
                batchImportTask.BatchImportDescription = (string)objRow[2];
                batchImportTask.IsPath = (bool)objRow[3];
                batchImportTask.PathOrDataFile = (string)objRow[4];
                batchImportTask.SearchPattern = (string)objRow[5];
                batchImportTask.DeleteFilesOnImport = (bool)objRow[6];
                batchImportTask.TimeStamp = (byte[])objRow[8];
                batchImportTask.DateCreated = (DateTime)objRow[9];
                batchImportTask.DateModified = (DateTime)objRow[10];
                batchImportTask.DBID = (Guid)objRow[11];
                batchImportTask.TypeID = (Guid)objRow[12];
                batchImportTask.IsPlanetPress = objRow[13] as Boolean? == true;
                batchImportTask.BackupPath = !(objRow[14] is string) ? "" : (string)objRow[14];
                batchImportTask.DeleteDataFileOnImport = !(objRow[15] is DBNull) && (bool)objRow[15];
                // Unlike the DBNull-guarded flags above, this cast expects IsDataFolder to hold a
                // bool.
                batchImportTask.IsDataFolder = (bool)objRow[16];

                string importInfo = (string)objRow[7];
                YAXExceptionTypes typesY = YAXExceptionTypes.Error;
                YAXExceptionHandlingPolicies handlY = YAXExceptionHandlingPolicies.DoNotThrow;
                YAXSerializationOptions optsY = YAXSerializationOptions.DontSerializeNullObjects;
                BatchImportInfo importDS_Temp = new BatchImportInfo();
                YAXSerializer serializer = new YAXSerializer(importDS_Temp.GetType(), handlY, typesY, optsY);

                // As in the list method, a null deserialization result falls back to the row-built
                // contract, leaving column values unchanged.
                importDS_Temp = (BatchImportInfo)serializer.Deserialize(importInfo) ?? batchImportTask;

                batchImportTask.FieldData = importDS_Temp.FieldData == null || ((object[])importDS_Temp.FieldData).Length == 0 ? null : (object[])importDS_Temp.FieldData;
                batchImportTask.FieldGroupData = importDS_Temp.FieldGroupData == null || importDS_Temp.FieldGroupData.Length == 0 ? null : importDS_Temp.FieldGroupData;
                batchImportTask.CaptureTemplateId = importDS_Temp.CaptureTemplateId;
                batchImportTask.DBID = importDS_Temp.DBID;
                batchImportTask.DeleteBlankPage = importDS_Temp.DeleteBlankPage;
                batchImportTask.Name = importDS_Temp.Name;
                batchImportTask.Description = importDS_Temp.Description;
                batchImportTask.TypeID = importDS_Temp.TypeID;
                batchImportTask.DestinationFolderOrInboxID = importDS_Temp.DestinationFolderOrInboxID;
                batchImportTask.ImageEnhancementSettings = importDS_Temp.ImageEnhancementSettings;
                batchImportTask.ImportPageSeperation = importDS_Temp.ImportPageSeperation;
                batchImportTask.BarcodeSeperationSettings = importDS_Temp.BarcodeSeperationSettings;
                batchImportTask.PageCount = importDS_Temp.PageCount;
                // These three settings come only from the XML and are copied here but not in
                // GetBatchImportTasks.
                batchImportTask.ConvertToImage = importDS_Temp.ConvertToImage;
                batchImportTask.DecryptPassword = importDS_Temp.DecryptPassword;
                batchImportTask.AddToFTNow = importDS_Temp.AddToFTNow;

                // The schedule is looked up by the TaskID from the row.
                TaskSchedule taskSched = TaskScheduler.GetTaskSchedule(batchImportTask.TaskID);
                if (taskSched != null)
                {
                    batchImportTask.TaskSchedule = taskSched;
                }
            }

            return batchImportTask;
        }

        /// <summary>
        /// Deletes the row for the given id, which may differ from ObjectID, and audits the
        /// deletion; both run in one transaction scope.
        /// </summary>
        public void Delete(Guid taskid)
        {
            LicenseManager.HasBatchImport();

            // The delete and the audit commit together only when Complete is reached; a throw
            // before it leaves the scope uncompleted.
            using (TransactionScope tx = new TransactionScope(scopeOption, options))
            {
                string[] objTableNames;
                string[] objColumnNames;

                objTableNames = new string[] { _objBatchImportTaskDS.FTBBatchImportTask.TableName };
                objColumnNames = new string[] { _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn.ColumnName };

                // DeleteDataTableRecords returns one count per table name; ret[0] is the number of
                // rows removed from FTBBatchImportTask.
                int[] ret = DeleteDataTableRecords(objTableNames, objColumnNames, new string[] { FormatLiteral(taskid) });
                // Zero rows removed means no task had that id; the OALSafeException leaves the
                // scope before Complete.
                if (ret[0] == 0)
                {
                    throw new OALSafeException("Batch Import Task not found.");
                }

                // The audit entry records the value of Name and the current database user.
                Auditing.AuditEvent(DB.User, DB.User.ID, null, ObjectTypes.BatchImportTask, Name, FortisBlue.Server.DataContracts.AuditEvent.DeleteBatchImport);
                tx.Complete();
            }
        }

        /// <summary>
        /// Saves a task: Guid.Empty TaskID inserts a new row, any other id updates the row for
        /// ObjectID after a timestamp check. The write and audit share one transaction, after which
        /// the schedule is created or deleted. Returns ObjectID.
        /// </summary>
        public Guid Set(DORLERIA.FortisBlue.Server.DataContracts.BatchImportInfo BatchImportTask)
        {
            LicenseManager.HasBatchImport();

            using (TransactionScope tx = new TransactionScope(scopeOption, options))
            {
                List<string> paramColumns = new List<string>();
                List<string> paramNew = new List<string>();
                List<string> paramOld = new List<string>();

                // The audit always reports the "Import from" column with the new PathOrDataFile as
                // its value.
                paramColumns.Add("Import from");
                paramNew.Add(BatchImportTask.PathOrDataFile);

                // An empty TaskID marks a new task; add assigns a fresh ObjectID that later steps
                // use.
                if (BatchImportTask.TaskID == Guid.Empty)
                {
                    add(BatchImportTask);
                    Auditing.AuditEvent(DB.User, DB.User.ID, ObjectTypes.BatchImport, BatchImportTask.BatchImportName,
                        paramColumns.ToArray(), paramNew.ToArray(), paramOld.ToArray(), FortisBlue.Server.DataContracts.AuditEvent.CreateBatchImport);
                }
                else
                {
                    // Reads the stored task for ObjectID so the old path can be audited; if no row
                    // exists, temp is an empty contract.
                    DORLERIA.FortisBlue.Server.DataContracts.BatchImportInfo temp = this.Get();
                    // The old path is audited only when it changed, so the old-value array is
                    // either empty or one entry, for example new "B" and old "A" after a change
                    // from A to B.
                    if (BatchImportTask.PathOrDataFile != temp.PathOrDataFile)
                    {
                        paramOld.Add(temp.PathOrDataFile);
                    }
                    // update throws OALSafeException when the stored row version differs from the
                    // caller's TimeStamp, so the audit below is not written.
                    update(BatchImportTask);
                    Auditing.AuditEvent(DB.User, DB.User.ID, ObjectTypes.BatchImport, BatchImportTask.BatchImportName,
                        paramColumns.ToArray(), paramNew.ToArray(), paramOld.ToArray(), FortisBlue.Server.DataContracts.AuditEvent.ModifyBatchImport);
                }


                // Complete is called before the schedule calls, which then run after the row write
                // is marked for commit.
                tx.Complete();

                // A null schedule means the task should have none, so any existing schedule is
                // deleted.
                if (BatchImportTask.TaskSchedule != null)
                {
                    switch (BatchImportTask.TaskSchedule.Action)
                    {
                        // Allow fills in the schedule's task id, name, switch and type from this
                        // task and saves it through CreateTaskSchedule; for a new task this is the
                        // id just produced by add.
                        case enScheduleAction.Allow:
                            {
                                BatchImportTask.TaskSchedule.TaskID = this.ObjectID;
                                BatchImportTask.TaskSchedule.Name = BatchImportTask.BatchImportName;
                                BatchImportTask.TaskSchedule.CommandSwitch = enScheduleCommandSwitch.NONE;
                                BatchImportTask.TaskSchedule.TaskType = "Batch Import";
                                TaskScheduler.CreateTaskSchedule(BatchImportTask.TaskSchedule);
                                break;
                            }
                        // Delete removes the schedule for ObjectID; any other action leaves the
                        // schedule untouched.
                        case enScheduleAction.Delete:
                            {
                                TaskScheduler.DeleteTaskSchedule(this.ObjectID);
                                break;
                            }
                    }
                }
                else
                {
                    TaskScheduler.DeleteTaskSchedule(this.ObjectID);
                }

                // For an insert this is the newly generated id; for an update it is the id the
                // object was built with.
                return (this.ObjectID);
            }

        }

        /// <summary>
        /// Inserts a new row: assigns a fresh id, a new row version and UTC dates, serializes the
        /// whole contract into ImportInfo, and throws OALException unless exactly one row is
        /// inserted.
        /// </summary>
        private void add(DORLERIA.FortisBlue.Server.DataContracts.BatchImportInfo batchImportTask)
        {
            // The new id replaces ObjectID, so after add the object refers to the inserted task.
            ObjectID = Guid.NewGuid();
            ObjectTimestamp = new Rowver();
            ObjectName = batchImportTask.BatchImportName;
            ObjectDescription = batchImportTask.BatchImportDescription;
            ObjectDateCreated = DateTime.UtcNow;
            ObjectDateModified = DateTime.UtcNow;

            // Clearing the data set leaves the new row as the only row sent to
            // InsertDataTableRecords.
            _objBatchImportTaskDS.Clear();
            YAXExceptionTypes typesY = YAXExceptionTypes.Error;
            YAXExceptionHandlingPolicies handlY = YAXExceptionHandlingPolicies.DoNotThrow;
            YAXSerializationOptions optsY = YAXSerializationOptions.DontSerializeNullObjects;
            string returnString = "";
            YAXSerializer serializer = new YAXSerializer(batchImportTask.GetType(), handlY, typesY, optsY);
            // The serialized XML is stored in the ImportInfo column and read back by Get and
            // GetBatchImportTasks.
            returnString = serializer.Serialize(batchImportTask);

            BatchImportTaskDS.FTBBatchImportTaskRow templateRow = _objBatchImportTaskDS.FTBBatchImportTask.NewFTBBatchImportTaskRow();

            // ItemArray is positional, so this order must match the table's column order: id,
            // name, description, flags and paths, ImportInfo, timestamp, dates, database id, type
            // id and the remaining flags.
            templateRow.ItemArray =
                new object[]
                {
                    ObjectID, 
                    ObjectName, 
                    ObjectDescription, 
                    batchImportTask.IsPath, 
                    batchImportTask.PathOrDataFile,
                    batchImportTask.SearchPattern,
                    batchImportTask.DeleteFilesOnImport,
                    returnString, 
                    (byte[])ObjectTimestamp, 
                    ObjectDateCreated,
                    ObjectDateModified,
                    batchImportTask.DBID,
                    batchImportTask.TypeID,
                    batchImportTask.IsPlanetPress,
                    batchImportTask.BackupPath,
                    batchImportTask.DeleteDataFileOnImport,
                    batchImportTask.IsDataFolder
                };

            _objBatchImportTaskDS.FTBBatchImportTask.AddFTBBatchImportTaskRow(templateRow);

            // InsertDataTableRecords returns one count per table; anything other than 1 for this
            // table is treated as a failed insert.
            int[] ret = InsertDataTableRecords(new DataTable[] { _objBatchImportTaskDS.FTBBatchImportTask });
            if (ret[0] != 1)
            {
                throw new OALException("Batch Import Task insert error.");
            }
        }

        /// <summary>
        /// Writes the caller's values over the stored row after checking its row version. A row is
        /// added with the incoming values, accepted so it counts as unchanged, then edited so only
        /// the listed columns are sent to UpdateDataTableRecords, keyed by TaskID.
        /// </summary>
        private void update(DORLERIA.FortisBlue.Server.DataContracts.BatchImportInfo batchImportTask)
        {
            // Optimistic concurrency: the stored row version from GetTimestamp must equal the
            // TimeStamp the caller read earlier, otherwise OALSafeException "not current" is
            // thrown.
            if (GetTimestamp() != (Rowver)batchImportTask.TimeStamp)
            {
                throw new OALSafeException("Batch Import Task not current.");
            }
            BatchImportTaskDS.FTBBatchImportTaskRow templateRow = _objBatchImportTaskDS.FTBBatchImportTask.NewFTBBatchImportTaskRow();

            YAXExceptionTypes typesY = YAXExceptionTypes.Error;
            YAXExceptionHandlingPolicies handlY = YAXExceptionHandlingPolicies.DoNotThrow;
            YAXSerializationOptions optsY = YAXSerializationOptions.DontSerializeNullObjects;
            string returnString = "";
            YAXSerializer serializer = new YAXSerializer(batchImportTask.GetType(), handlY, typesY, optsY);
            returnString = serializer.Serialize(batchImportTask);

            // The row starts with the incoming values and the object's own timestamp and dates;
            // DateModified is replaced below.
            _objBatchImportTaskDS.FTBBatchImportTask.AddFTBBatchImportTaskRow(
                batchImportTask.TaskID, 
                batchImportTask.BatchImportName,
                batchImportTask.BatchImportDescription, 
                batchImportTask.IsPath,
                batchImportTask.PathOrDataFile,
                batchImportTask.SearchPattern, 
                batchImportTask.DeleteFilesOnImport,
                returnString, 
                (byte[])ObjectTimestamp,
                ObjectDateCreated, 
                ObjectDateModified, 
                batchImportTask.DBID,
                batchImportTask.TypeID,
                batchImportTask.IsPlanetPress,
                batchImportTask.BackupPath,
                batchImportTask.DeleteDataFileOnImport,
                batchImportTask.IsDataFolder);

            // AcceptChanges marks the new row unchanged, so the assignments below become the edits
            // that the update step sees.
            _objBatchImportTaskDS.FTBBatchImportTask.AcceptChanges();

            ArrayList assembler = new ArrayList();

            // Name and description are written only when they differ from the values
            // EstablishObject loaded into ObjectName and ObjectDescription.
            if (ObjectName != batchImportTask.BatchImportName)
            {
                assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.NameColumn);
                _objBatchImportTaskDS.FTBBatchImportTask[0].Name = batchImportTask.BatchImportName;
            }

            if (ObjectDescription != batchImportTask.BatchImportDescription)
            {
                assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.DescriptionColumn);

                _objBatchImportTaskDS.FTBBatchImportTask[0].Description = batchImportTask.BatchImportDescription;
            }

            // taskID is Guid.Empty unless EstablishObject ran, in which case any non-empty TaskID
            // adds this column.
            if (taskID != batchImportTask.TaskID)
            {
                assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn);

                _objBatchImportTaskDS.FTBBatchImportTask[0].TaskID = batchImportTask.TaskID;
            }

            // These columns are always included, whether or not their values changed.
            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.IsPathColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].IsPath = batchImportTask.IsPath;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.IsDataFolderColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].IsDataFolder = batchImportTask.IsDataFolder;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.PathOrDataFileColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].PathOrDataFile = batchImportTask.PathOrDataFile;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.SearchPatternColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].SearchPattern = batchImportTask.SearchPattern;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.DeleteFilesOnImportColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].DeleteFilesOnImport = batchImportTask.DeleteFilesOnImport;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.ImportInfoColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].ImportInfo = returnString;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.DatabaseIDColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].DatabaseID = batchImportTask.DBID;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.DocumentTypeIDColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].DocumentTypeID = batchImportTask.TypeID;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.IsPlanetPressColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].IsPlanetPress = batchImportTask.IsPlanetPress;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.BackupPathColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].BackupPath = batchImportTask.BackupPath;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.DeleteDataFileOnImportColumn);
            _objBatchImportTaskDS.FTBBatchImportTask[0].DeleteDataFileOnImport = batchImportTask.DeleteDataFileOnImport;

            assembler.Add(_objBatchImportTaskDS.FTBBatchImportTask.DateModifiedColumn);
            // The modification date is set to the current UTC time on every update.
            _objBatchImportTaskDS.FTBBatchImportTask[0].DateModified = DateTime.UtcNow;

            // The ArrayList of columns becomes the typed array naming which columns
            // UpdateDataTableRecords writes.
            DataColumn[] objDataColumns = (DataColumn[])assembler.ToArray(typeof(DataColumn));
            // The last argument names TaskID as the key column, so the update targets the row
            // whose TaskID equals the value in row 0.
            UpdateDataTableRecords(
                new DataTable[] { _objBatchImportTaskDS.FTBBatchImportTask },
                new string[] { _objBatchImportTaskDS.FTBBatchImportTask.TableName },
                objDataColumns,
                new DataColumn[] { _objBatchImportTaskDS.FTBBatchImportTask.TaskIDColumn }
                );
        }
    }
}

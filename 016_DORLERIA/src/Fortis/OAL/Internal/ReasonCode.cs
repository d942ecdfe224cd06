/*
 * Loads, lists, adds, updates and deletes reason-code records in the FTBReasonCode table of the
 * system database. Each record is a row of ID, code text and description. ReasonCodeFactory is a
 * lazily created shared instance whose CreateObject builds a ReasonCode and, for a non-empty id,
 * loads its row at once; an empty id gives a bare object used for lists, lookups by code and
 * inserts. A loaded ReasonCode caches its id, code and description, and GetSelectedReasonCode()
 * and UpdateReasonCode read that cache instead of the database. Writes run inside a
 * TransactionScope that is completed only after the expected row count comes back, and failures
 * inside the try blocks are rethrown as OALException with a localized message and the original as
 * inner exception.
 */
using System;
using System.Transactions;
using System.Data;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Builds and hands out ReasonCode instances; the private constructor makes GetFactory the only
    /// way to get a factory.
    /// </summary>
    public class ReasonCodeFactory : BaseFactory
    {
        /// <summary>
        /// volatile keeps the unlocked null check in GetFactory from seeing a reference before the
        /// constructed instance is published to other threads.
        /// </summary>
        static volatile ReasonCodeFactory _factory = null;
        static object syncRoot = new object();

        private ReasonCodeFactory()
        {
        }

        public static ReasonCodeFactory GetFactory()
        {
            // Double-checked locking: the outer check skips the lock once the instance exists, and
            // the inner check stops two threads that both passed the outer check from each
            // creating a factory.
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                        _factory = new ReasonCodeFactory();
                }
            }
            return _factory;
        }

        public ReasonCode GetReasonCode(Database objDatabase, System.Guid guidID)
        {


            // The cast throws InvalidCastException if GetObject yields anything other than a
            // ReasonCode.
            ReasonCode objReasonCode = (ReasonCode)GetObject(objDatabase, guidID);

            return objReasonCode;
        }

        protected override object CreateObject(Database objDatabase, System.Guid guidID)
        {
            ReasonCode reco = new ReasonCode(objDatabase, guidID);

            // An empty id returns an object with nothing loaded, which AddNewReasonCode and the
            // list and lookup methods need; any other id must match a row, or EstablishObject
            // throws.
            if (guidID != System.Guid.Empty)
            {
                reco.EstablishObject();
            }

            return reco;
        }
    }

    /// <summary>
    /// Wraps one FTBReasonCode row and the queries and writes on that table, using the ObjectBase
    /// data helpers.
    /// </summary>
    public class ReasonCode : DORLERIA.Fortis.OAL.Internal.ObjectBase
    {
        /// <summary>
        /// The typed dataset whose FTBReasonCode table supplies the schema for queries and holds
        /// the rows built for inserts and updates.
        /// </summary>
        private ObjectAccessLayer.ReasonCodeDS _objTypedDS;
        /// <summary>
        /// Holds the code text loaded by EstablishObject or last written by UpdateReasonCode;
        /// UpdateReasonCode uses it to rebuild the current row.
        /// </summary>
        public string _strReasonCode;

        #region BaseFactoy

        /// <summary>
        /// Used by ReasonCodeFactory.CreateObject; it chains to the private constructor with a
        /// fresh dataset, then records the requested id.
        /// </summary>
        internal ReasonCode(Database objDatabase, Guid guidID)
            : this(objDatabase, new ObjectAccessLayer.ReasonCodeDS())
        {
            ObjectID = guidID;
        }
        #endregion

        private ReasonCode(Database objDatabase, ObjectAccessLayer.ReasonCodeDS objReasonCodeDS)
            : base(objDatabase, (System.Data.DataSet)objReasonCodeDS)
        {
            UseSystemDatabase = true;
            _objTypedDS = objReasonCodeDS;

            // Registers the ID column as this object's key column with ObjectBase.
            ObjectIDColumn = _objTypedDS.FTBReasonCode.IDColumn;
        }


        internal void EstablishObject()
        {
            try
            {
                // The row is filtered on the ID column equal to the formatted id literal; an empty
                // array means no row matched.
                object[] objRow = GetRow(_objTypedDS.FTBReasonCode, null, _objTypedDS.FTBReasonCode.IDColumn, FormatLiteral(ObjectID));
                if (objRow.Length == 0)
                {
                    // This throw is caught below, so callers receive an EstablishObjectReasonCode
                    // error with this not-found error as inner exception.
                    throw new OALException(ResourceMgr.GetInstance().GetText("ReasonCodeNotFound"));
                }
                // Column order is 0 = ID, 1 = code text, 2 = description.
                ObjectID = new Guid(objRow[0].ToString());
                _strReasonCode = objRow[1].ToString();

                // A NULL description is stored as an empty string, so Description is never left
                // unset after a load.
                if (objRow[2] != System.DBNull.Value)
                {
                    ObjectDescription = objRow[2].ToString();
                }
                else
                {
                    ObjectDescription = string.Empty;
                }
            }

            catch (Exception ex)

            {
                throw new OALException(ResourceMgr.GetInstance().GetText("EstablishObjectReasonCode"), ex);
            }
        }

        /// <summary>
        /// Returns list of all reason codes in the database.
        /// </summary>
        /// <returns>Array of ReasonCodes. Returns an empty array if there are no reason codes.</returns>
        public ReasonCodeData[] GetReasonCodeList()
        {
            try
            {
                // No filter column or value, so every reason code is read.
                object[][] objRows = GetRows(_objTypedDS.FTBReasonCode, null, null, string.Empty);

                ReasonCodeData[] ListToReturn = new ReasonCodeData[objRows.GetLength(0)];

                for (int i = 0; i < objRows.GetLength(0); i++)
                {
                    // DBNull.ToString gives an empty string, so a NULL description arrives as "".
                    // No rows gives a zero-length array, not null.
                    ListToReturn[i] = new ReasonCodeData(new Guid(objRows[i][0].ToString()), objRows[i][1].ToString(),
                     objRows[i][2].ToString());
                }

                return ListToReturn;

            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("GetReasonCodeListError"), ex);
            }
        }

        public ReasonCodeData GetSelectedReasonCode()
        {

            try
            {
                ReasonCodeData reco = new ReasonCodeData();


                // Built from the cached fields with no database read; on an object never loaded or
                // added, the id is Guid.Empty and the code null.
                reco = new ReasonCodeData(ObjectID, _strReasonCode, Description);

                return reco;

            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("GetReasonCodeError"), ex);
            }

        }

        public ReasonCodeData GetSelectedReasonCode(string strCode)
        {
            try
            {
                // Looks the row up by code text rather than by id, and does not change this
                // object's cached state.
                object[] objRow = GetRow(_objTypedDS.FTBReasonCode, null, _objTypedDS.FTBReasonCode.ReasonCodeColumn, FormatLiteral(strCode));

                // Returns null when no row has that code, so callers must check before use.
                if (objRow != null && objRow.Length > 0)
                {
                    ReasonCodeData reco = new ReasonCodeData();
                    reco = new ReasonCodeData(new Guid(objRow[0].ToString()), objRow[1].ToString(), objRow[2].ToString());
                    return reco;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("GetReasonCodeError"), ex);
            }
        }


        /// <summary>
        /// Creates a new ReasonCode record.
        /// </summary>
        /// <param name="objReasonCode">the source ReasonCode object.</param>
        /// <returns>(Guid)Returns the ID of the created object.</returns>
        public Guid AddNewReasonCode(ReasonCodeData objReasonCode)
        {
            // The duplicate check and the insert share this try, so every failure, including a
            // duplicate, reaches callers as AddReasonCodeError.
            try
            {
                //Check if the name exists in the list
                if (GetCount(_objTypedDS.FTBReasonCode, _objTypedDS.FTBReasonCode.ReasonCodeColumn,
                                          FormatLiteral(objReasonCode.ReasonCode)) > 0)
                {
                    // In the localized template, {0} gets the localized object word and {1} the
                    // code. For code "RC7", the message names the object type and "RC7".
                    throw new OALException(ResourceMgr.GetInstance().GetText("DuplicateReasonCodeNameError").Replace("{0}",
                                                                             ResourceMgr.GetInstance().GetText("ReasonCodeObject")).
                                                                             Replace("{1}", objReasonCode.ReasonCode.ToString()));
                }

                // The new id becomes both the row key and the return value.
                ObjectID = Guid.NewGuid();

                using (TransactionScope scope = new TransactionScope(scopeOption, options))
                {
                    // The row is appended to the instance's table, which is not cleared first.
                    _objTypedDS.FTBReasonCode.AddFTBReasonCodeRow(ObjectID, objReasonCode.ReasonCode, objReasonCode.Description);
                    int[] result = InsertDataTableRecords(new System.Data.DataTable[] { _objTypedDS.FTBReasonCode});

                    // result[0] is the count for the single table passed in; anything other than
                    // one row aborts the insert.
                    if (result[0] != 1)
                    {
                        throw new OALException(ResourceMgr.GetInstance().GetText("AddReasonCodeError"));
                    }
                    // Complete is reached only after the count check; leaving the using block
                    // without it rolls the transaction back.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("AddReasonCodeError"), ex);
            }

            return ObjectID;
        }


        /// <summary>
        /// Updates the record with the same id as the source object.   
        /// </summary>
        /// <param name="objReasonCode">Source object.</param>
        /// <returns>Returns the id of the updated object.</returns>

        public Guid UpdateReasonCode(ReasonCodeData objReasonCode)
        {
            try
            {
                using (TransactionScope scope = new TransactionScope(scopeOption, options))
                {
                    // Clearing and re-adding leaves exactly one row at index 0, rebuilt from the
                    // cached code and Description.
                    _objTypedDS.FTBReasonCode.Clear();
                    ObjectTimestamp = new Rowver();
                    _objTypedDS.FTBReasonCode.AddFTBReasonCodeRow(ObjectID, _strReasonCode, Description);
                    // AcceptChanges makes the cached values the row's original values and marks it
                    // Unchanged. Example: cache "RC1", incoming "RC2" leaves the row Modified with
                    // original "RC1" and current "RC2". If code and description both match, no
                    // assignment runs and the row stays Unchanged.
                    _objTypedDS.FTBReasonCode.AcceptChanges();
                    if (_objTypedDS.FTBReasonCode[0].ReasonCode != objReasonCode.ReasonCode)
                    {
                        _objTypedDS.FTBReasonCode[0].ReasonCode = objReasonCode.ReasonCode;
                    }

                    if (_objTypedDS.FTBReasonCode[0].Description != objReasonCode.Description)
                    {
                        _objTypedDS.FTBReasonCode[0].Description = objReasonCode.Description;
                    }

                    System.Data.DataTable[] objResultsTable = new DataTable[1] { _objTypedDS.FTBReasonCode};

                    // The ID column is passed as the key that identifies the row to update.
                    UpdateDataTableRecords(objResultsTable, new DataColumn[] { _objTypedDS.FTBReasonCode.IDColumn });

                    scope.Complete();
                }
                // The cache is updated only after the scope is disposed without an exception, so a
                // failed update leaves the old code and description in place.
                _strReasonCode = objReasonCode.ReasonCode;
                ObjectDescription = objReasonCode.Description;
            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("UpdateReasonCodeError"), ex);
            }

            return ObjectID;
        }

        //Transaction enabled method to update all records within the given DataSet        
        public bool SetReasonCode(DataSet dsChanges)
        {
            // Applies a whole change set from the first table of dsChanges in one transaction.
            // Rows are sorted by RowState, then added rows are inserted, deleted rows removed and
            // modified rows updated, in that order. The Clone calls sit outside the try, so a
            // failure there is not rewrapped.
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                // Clone copies only the schema; ImportRow keeps each row's state and original
                // values, which the delete and update helpers then see.
                DataTable recordsAdded = dsChanges.Tables[0].Clone();
                DataTable recordsDeleted = dsChanges.Tables[0].Clone();
                DataTable recordsModified = dsChanges.Tables[0].Clone();

                DataRow row;

                int rowcount = 0;
                int recordcount = 0;
                int[] affectedrecords = new int[1];

                try
                {
                    rowcount = dsChanges.Tables[0].Rows.Count;

                    if (rowcount > 0)
                    {
                        for (int i = 0; i < rowcount; i++)
                        {
                            row = dsChanges.Tables[0].Rows[i];
                            // Unchanged and Detached rows match no case and are skipped.
                            switch (dsChanges.Tables[0].Rows[i].RowState)
                            {
                                case DataRowState.Added:
                                    recordsAdded.ImportRow(row);
                                    break;
                                case DataRowState.Deleted:
                                    recordsDeleted.ImportRow(row);
                                    break;
                                case DataRowState.Modified:
                                    recordsModified.ImportRow(row);
                                    break;
                            }
                        }

                        // Each batch must report exactly as many affected rows as it sent.
                        // Example: with 3 Added, 1 Deleted and 2 Modified rows, the counts must be
                        // 3, 1 and 2.
                        recordcount = recordsAdded.Rows.Count;
                        if (recordcount > 0)
                        {
                            affectedrecords = InsertDataTableRecords(new DataTable[] { recordsAdded });

                            if (affectedrecords[0] != recordcount)
                            {
                                throw new OALException("debugger: rows affected mismatch");
                            }
                        }

                        recordcount = recordsDeleted.Rows.Count;
                        if (recordcount > 0)
                        {
                            DataTable[] objDeleteRecords = new DataTable[]{recordsDeleted};
                            // Deletes and updates key on the first column of the table, so that
                            // column must hold the row id.
                            affectedrecords = DeleteDataTableRecords(objDeleteRecords,
                                                                    new DataColumn[] { recordsDeleted.Columns[0] });
                            if (affectedrecords[0] != recordcount)
                            {
                                throw new OALException("debugger: rows affected mismatch");
                            }
                        }

                        recordcount = recordsModified.Rows.Count;
                        if (recordcount > 0)
                        {
                            DataTable[] objAddModified = new DataTable[] { recordsModified };
                            affectedrecords = UpdateDataTableRecords(objAddModified,
                                              new DataColumn[] { recordsModified.Columns[0] });

                            if (affectedrecords[0] != recordcount)
                            {
                                throw new OALException("debugger: rows affected mismatch");
                            }
                        }
                    }
                    // An empty table also reaches here and returns true without touching the
                    // database.
                    scope.Complete();

                    return true;

                }
                catch (Exception ex)
                {
                    // Mismatches and other failures are rewrapped here, and because Complete was
                    // not called, the inserts, deletes and updates roll back together.
                    throw new OALException(ResourceMgr.GetInstance().GetText("UpdateReasonCodeError"), ex);
                }

            }


        }


        public void DeleteReasonCode()
        {
            try
            {
                // Only an object with an id can be deleted; this throw is rewrapped below as
                // DeleteReasonCodeError.
                if (ObjectID == System.Guid.Empty)
                {
                    throw new OALException(ResourceMgr.GetInstance().GetText("ReasonCodeNotFound"));
                }

                using (TransactionScope scope = new TransactionScope(scopeOption, options))
                {
                    string[] objTableNames = new String[] { _objTypedDS.FTBReasonCode.TableName };
                    string[] objIDColumns = new String[] { _objTypedDS.FTBReasonCode.IDColumn.ColumnName };
                    // The delete is expressed by table name, key column name and id literal, not
                    // by dataset rows.
                    int[] result = DeleteDataTableRecords(objTableNames, objIDColumns, new String[] { FormatLiteral(ObjectID) });
                    // Commits only when exactly one row was removed; zero or several rows throw
                    // and roll back.
                    if (result[0] == 1) scope.Complete();
                    else throw new OALException(ResourceMgr.GetInstance().GetText("DeleteReasonCodeError"));
                }
            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("DeleteReasonCodeError"), ex);
            }

        }



    }
}

/*
 * Builds text SQL commands against either the system database or the user database, chosen by
 * UseSystemDatabase, and runs them through the AdoHelper that GetAdoHelper returns for the
 * matching provider. Some methods read paged preview data or check whether a connection, object,
 * column or index exists, branching on whether the helper reports SQL Server or Oracle. The others
 * walk the tables of a DataSet and hand rows in a given state to InsertDataTableRecords,
 * UpdateDataTableRecords or DeleteTableRecords. Table names, column names and values go through
 * FormatTablename, FormatColumnname and FormatLiteral before they are spliced into the query text.
 */
namespace DORLERIA.Fortis.OAL.Internal
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;
    using System.Text;
    using System.Collections.Generic;

    public abstract partial class DataAccessBase
    {
        /// <summary>
        /// Pages with a TOP / NOT IN (TOP) pattern, limited to sourceObjectIDs: the ids of earlier
        /// pages are excluded, then the next pageSize rows are taken. For example, pageSize 20 and
        /// page 3 skip the first 40 matching ids and return up to 20 rows. Page 1 gives TOP 0 in
        /// the subquery, so nothing is skipped. sourceColumns and destColumns are paired by index,
        /// so destColumns needs at least as many entries as sourceColumns.
        /// </summary>
        protected DataSet GetPreviewIndexData(string objectIDColName, string sourceTableName, string destTableName, DataColumn[] sourceColumns, DataColumn[] destColumns, Guid[] sourceObjectIDs, int pageSize, int page)
        {
            // The connection string and the provider follow the same UseSystemDatabase flag, so
            // the helper matches the database being queried.
            string conStr = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
            string conProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;
            DORLERIA.Fortis.Data.DAL.AdoHelper DALHelper = GetAdoHelper(conProvider);

            DataSet ds = new DataSet();
            DataTable sourceTable = new DataTable("SourceTable");
            DataTable destTable = new DataTable("DestTable");

            // The count of source columns drives both select lists.
            int numColumns = sourceColumns.Length;
            int numCount = sourceObjectIDs.Length;

            StringBuilder query = new StringBuilder("SELECT TOP " + pageSize + " ");
            for (int i = 0; i < numColumns; i++)
            {
                query.Append(FormatColumnname(sourceColumns[i].ColumnName) + ",");
            }
            // Drops the trailing comma left by the loop; with no source columns the text ends with
            // the page size, so nothing is removed.
            if (query.ToString().Trim().EndsWith(","))
                query.Remove(query.ToString().Trim().LastIndexOf(","), 1);
            query.Append(" FROM " + FormatTablename(sourceTableName));
            // The NOT IN subquery opens a parenthesis here that stays open until the "))" appended
            // below.
            query.Append(" WHERE " + FormatColumnname(objectIDColName) +
                    " NOT IN (SELECT TOP " + pageSize * (page - 1) + " " + FormatColumnname(objectIDColName) +
                    " FROM " + FormatTablename(sourceTableName));
            query.Append(" WHERE " + FormatColumnname(objectIDColName) + " IN (");
            // With an empty sourceObjectIDs array this IN list stays empty.
            for (int i = 0; i < numCount; i++)
            {
                query.Append(FormatLiteral(sourceObjectIDs[i]) + ",");
            }
            if (query.ToString().Trim().EndsWith(","))
                query.Remove(query.ToString().Trim().LastIndexOf(","), 1);
            // The first closing parenthesis ends the inner IN list and the second ends the NOT IN
            // subquery; the outer query is then limited to the same ids.
            query.Append(")) AND " + FormatColumnname(objectIDColName) + " IN (" + string.Join(",", Array.ConvertAll(sourceObjectIDs, id => FormatLiteral(id))) + ")");
            // Rows land in a table named SourceTable inside ds; only the name of the local
            // DataTable is used, and the object itself is never added to ds.
            DALHelper.FillDataset(conStr, CommandType.Text, query.ToString(), ds, new string[] { sourceTable.TableName });

            // Repeats the same page selection, but projects each source column under its paired
            // destination name, with FormatColumnnameWithCastAsRequired adding a cast where the
            // pair needs one.
            query = new StringBuilder("SELECT TOP " + pageSize + " ");
            for (int i = 0; i < numColumns; i++)
            {
                query.Append(FormatColumnnameWithCastAsRequired(DALHelper, null, sourceColumns[i], destColumns[i]) + " AS " + FormatColumnname(destColumns[i].ColumnName) + ",");
            }
            if (query.ToString().Trim().EndsWith(","))
                query.Remove(query.ToString().Trim().LastIndexOf(","), 1);
            query.Append(" FROM " + FormatTablename(sourceTableName));
            query.Append(" WHERE " + FormatColumnname(objectIDColName) +
                    " NOT IN (SELECT TOP " + pageSize * (page - 1) + " " + FormatColumnname(objectIDColName) +
                    " FROM " + FormatTablename(sourceTableName));
            query.Append(" WHERE " + FormatColumnname(objectIDColName) + " IN (");
            foreach (Guid idGuidString in sourceObjectIDs)
            {
                query.Append(FormatLiteral(idGuidString) + ",");
            }
            if (query.ToString().Trim().EndsWith(","))
                query.Remove(query.ToString().Trim().LastIndexOf(","), 1);
            query.Append(")) AND " + FormatColumnname(objectIDColName) + " IN (" + string.Join(",", Array.ConvertAll(sourceObjectIDs, id => FormatLiteral(id))) + ")");
            // The second result fills DestTable in the same DataSet, so callers get both shapes of
            // the same page side by side.
            DALHelper.FillDataset(conStr, CommandType.Text, query.ToString(), ds, new string[] { destTable.TableName });

            return ds;
        }

        /// <summary>
        /// Tests the connection.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>0 for success non-zero otherwise.</returns>
        internal int TestConnection(string tableName)
        {
            // Declared outside the try block so the finally block can close it on every path.
            IDbConnection connection = null;

            try
            {

                if (this.database == null)
                {
                    // Thrown inside the try block, so it is caught below and reported as -1
                    // instead of reaching the caller.
                    throw new OALException(userDBObjectNull);
                }

                string conStr = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
                string conProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;
                DORLERIA.Fortis.Data.DAL.AdoHelper DALHelper = GetAdoHelper(conProvider);

                connection = DALHelper.GetConnection(conStr);
                connection.Open();

                StringBuilder query = new StringBuilder("SELECT Count(*) FROM ");
                query.Append(FormatTablename(tableName));

                // The count is run only for its side effect: success means the table could be read
                // without an exception, and the returned value is ignored.
                DALHelper.ExecuteNonQuery(connection, CommandType.Text, query.ToString());

                return 0;
            }
            catch (Exception)
            {
                // Any failure, whether opening the connection or querying a missing table, maps to
                // -1.
                return -1;
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
        }

        /// <summary>
        /// Objects the exists.
        /// </summary>
        /// <param name="objectName">Name of the object.</param>
        /// <returns>True if exists, false otherwise.</returns>
        internal bool ObjectExists(string objectName, bool useTransactionEnlistment = false)
        {
            // Only the provider is read here; the query itself runs through GetRecords, enlisted
            // in the current transaction when the flag is set.
            string conProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;
            DORLERIA.Fortis.Data.DAL.AdoHelper DALHelper = GetAdoHelper(conProvider);

            StringBuilder query = new StringBuilder("SELECT COUNT(*) FROM ");

            // Both provider branches build the same lookup by name against sysobjects.
            if (DALHelper.IsSQLServer)
            {
                query.Append("sysobjects WITH (NOLOCK) WHERE name = " + FormatLiteral(objectName));
            }
            else if (DALHelper.IsOracle)
            {
                query.Append("sysobjects WITH (NOLOCK) WHERE name = ");
                query.Append(FormatLiteral(objectName));
            }
            DataSet ds = GetRecords(query.ToString(), useTransactionEnlistment);


            // Reads the single count cell from the first row of the first result table and casts
            // it directly to int.
            int count = (int)ds.Tables[0].Rows[0][0];

            // Several objects with the same name still give true; only a count of zero gives
            // false.
            return (count == 0) ? false : true;
        }


        /// <summary>
        /// Columns the exists.
        /// </summary>
        /// <param name="tableOrViewname">The table orviewname.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        protected bool ColumnExists(string tableOrViewname, string columnName)
        {
            string conProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;
            DORLERIA.Fortis.Data.DAL.AdoHelper DALHelper = GetAdoHelper(conProvider);

            // On SQL Server the column is matched by name in sys.columns against the object id
            // resolved from the table or view name.
            if (DALHelper.IsSQLServer)
            {
                StringBuilder query = new StringBuilder("SELECT COUNT(*) FROM sys.columns WITH (NOLOCK) WHERE name = " + FormatLiteral(columnName));
                query.Append(" AND Object_ID = Object_ID(" + FormatLiteral(tableOrViewname) + ")");

                // The lookup always asks GetRecords to enlist in the current transaction.
                DataSet ds = GetRecords(query.ToString(), true);

                int count = (int)ds.Tables[0].Rows[0][0];
                return (count == 0) ? false : true;
            }
            else if (DALHelper.IsOracle)
            {
                // On Oracle every column is reported as existing without a query.
                return true;
            }

            // Providers that are neither SQL Server nor Oracle report false.
            return false;
        }

        /// <summary>
        /// Return the index names on table or view. Null when none are found.
        /// </summary>
        /// <param name="tableOrViewname">The table viewname.</param>
        /// <returns></returns>
        string[] IndexNames(DORLERIA.Fortis.Data.DAL.AdoHelper DALHelper, string tableOrViewname)
        {

            // Uses the helper passed in by the caller rather than resolving one from
            // UseSystemDatabase.
            if (DALHelper.IsSQLServer)
            {
                IDataParameter[] @params = GetParameterArray(1);
                // The name goes through FormatTablename and is sent as the @objname parameter of
                // the sp_helpindex procedure.
                @params[0] = GetParameter("@objname", FormatTablename(tableOrViewname));

                DataSet ds = new DataSet("IndexExists");
                GetRecords(ds, "sp_helpindex", new string[] { "IndexExists" }, @params);

                // sp_helpindex returns 0 rows if no indexes exist.
                if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    ArrayList indexList = new ArrayList(ds.Tables[0].Rows.Count);
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Column 0 of each sp_helpindex row holds the index name; names beginning
                        // with PK_ are left out of the result.
                        string index = row[0].ToString();
                        string desc = row[1].ToString();

                        // Make sure we don't return the PK has an index
                        if (!index.StartsWith("PK_"))
                            indexList.Add(index);
                    }


                    // If every index name begins with PK_, an empty array is returned, not null.
                    string[] indexArray = new string[indexList.Count];

                    for (int i = 0; i < indexList.Count; i++)
                        indexArray[i] = (string)indexList[i];

                    return indexArray;
                }
                else
                    return null;
            }
            else if (DALHelper.IsOracle)
                return null;

            // Returns null for any provider other than SQL Server.
            return null;
        }
        /// <summary>
        /// Determines whether the named index exists on the table or view.
        /// </summary>
        /// <param name="tableOrViewname">The table viewname.</param>
        /// <returns></returns>
        protected bool IndexExists(string tableOrViewname, string indexName)
        {
                string conProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;
                DORLERIA.Fortis.Data.DAL.AdoHelper DALHelper = GetAdoHelper(conProvider);

                if (DALHelper.IsSQLServer)
                {
                    IDataParameter[] @params = GetParameterArray(1);
                    // Unlike IndexNames, the name is passed as given, without FormatTablename.
                    @params[0] = GetParameter("@objname", tableOrViewname);

                    DataSet ds = new DataSet("IndexExists");
                    GetRecords(ds, "sp_helpindex", new string[] { "IndexExists" }, @params);
                    // sp_helpindex returns 0 rows if no indexes exist.
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // The comparison is case-insensitive because both sides are
                            // upper-cased.
                            if (row[0].ToString().ToUpper() == indexName.ToUpper())
                                return true;
                        }
                    }
                    else
                        return false;
                }
                else if (DALHelper.IsOracle)
                    return true;

            // Reached when no row matches or when the provider is neither SQL Server nor Oracle.
            return false;
        }

        /// <summary>
        /// Determines whether the specified STR is numeric.
        /// </summary>
        /// <param name="str">The STR.</param>
        /// <returns>
        /// 	<c>true</c> if the specified STR is numeric; otherwise, <c>false</c>.
        /// </returns>
        protected bool isNumeric(string str)
        {
            // An empty string returns true because the loop never runs. Signs and decimal points
            // fail, and Char.IsDigit also accepts non-ASCII decimal digits.
            foreach (char c in str.ToCharArray())
            {
                if (!Char.IsDigit(c))
                    return false;
            }
            return true;
        }

        #region Insertion

        /// <summary>
        /// Inserts the data set_ FTB table records only.
        /// </summary>
        /// <param name="ds">The ds.</param>
        protected void InsertDataSet_FTBTableRecordsOnly(DataSet ds)
        {
            if (ds == null) return;

            // GetChanges returns a copy holding only added rows, or null when there are none.
            DataSet deltaSet = ds.GetChanges(DataRowState.Added);
            if (deltaSet == null) return;
            // Turning off constraints on the copy lets it hold added rows without their related
            // rows failing constraint checks.
            deltaSet.EnforceConstraints = false;

            foreach (DataTable table in deltaSet.Tables)
            {
                if (table.Rows.Count == 0) continue;
                // Only tables whose names start with "FTB" (case-sensitive) are inserted; all
                // other tables are skipped.
                if (!(table.TableName.StartsWith("FTB"))) continue;
                // Each table is passed on its own as a one-element array.
                InsertDataTableRecords(new DataTable[] { table });
            }
        }
        /// <summary>
        /// Same as the FTB-only variant, but every table in the change copy is passed on, including
        /// tables with no rows.
        /// </summary>
        protected void InsertDataSet(DataSet ds)
        {
            if (ds == null) return;

            DataSet deltaSet = ds.GetChanges(DataRowState.Added);
            if (deltaSet == null) return;
            deltaSet.EnforceConstraints = false;

            foreach (DataTable table in deltaSet.Tables)
            {
                InsertDataTableRecords(new DataTable[] { table });
            }
        }

        #endregion Insertion

        #region Update

        /// <summary>
        /// Updates the dataset.
        /// </summary>
        /// <param name="ds">The dataset that the method operates on.</param>
        protected void UpdateDataSet(DataSet ds)
        {
            // Returns early when the set is null or has no pending changes of any kind.
            if (ds == null || !ds.HasChanges())
                return;

            foreach (DataTable table in ds.Tables)
            {
                // Each table is passed whole, with rows in every state, not a copy holding only
                // the changes.
                UpdateDataTableRecords(table);
            }
        }

        #endregion Update

        #region Deletion

        /// <summary>
        /// Deletes the dataset.
        /// </summary>
        /// <param name="ds">The ds.</param>
        protected void DeleteDataSet(DataSet ds)
        {
            if (ds == null) return;

            // The copy holds only deleted rows; it is null when nothing was deleted.
            DataSet deltaSet = ds.GetChanges(DataRowState.Deleted);
            if (deltaSet == null) return;

            foreach (DataTable table in deltaSet.Tables)
            {
                // Tables without deleted rows are skipped, so DeleteTableRecords sees only tables
                // that have rows to remove.
                if (table == null || table.Rows.Count <= 0) continue;
                DeleteTableRecords(table);
            }
        }
        #endregion Deletion
    }
}

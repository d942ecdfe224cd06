using System;
using System.Collections;
using System.Data;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// This abstract class has common code that the OAL needs to search/update/Insert
    /// records in the various tables.
    /// </summary>
    public abstract partial class DataAccessBase
    {
        /// <summary>
        /// This function creates a dataset using multiple dataTables
        ///
        /// </summary>
        /// <param name="tables">DataTables used in the Query</param>
        /// <param name="tableMappings">DataTable Mappings</param>
        /// <param name="selectColumns">Columns to be selected</param>
        /// <param name="matchColumns">Corresponding Match Conditions</param>
        /// <param name="matchValues">Corresponding Match Values</param>
        /// <param name="whereClause">WHERE Clause for the Query</param>
        /// <param name="joinColumn">Join Condition Columns</param>
        /// <param name="orderBy">CSV string of columns for ORDER BY Clause</param>
        /// <param name="distinct">whether or not to use DISTINCT keyword</param>
        /// <param name="whereConn">Use logical OR or logical AND connector</param>
        /// <param name="strOperators">Comparison operators for Match Column and Match Value</param>
        /// <returns>The dataSet Constructed from the Record Originally found in the
        /// Database</returns>
        protected DataSet GetRecords(DataTable[] tables, string[] tableMappings, DataColumn[] selectColumns,
            DataColumn[] matchColumns, string[] matchValues, string whereClause, DataColumn[] joinColumn,
            string orderBy, bool distinct, Logical whereConn, string[] strOperators)
        {
            //if database is null throw an exception
            if (database == null)
            {
                throw new OALException(userDBObjectNull);
            }
            var ds = new DataSet();
            var connString = UseSystemDatabase
                ? database.SysDBConnectString
                : database.ConnectString;
            var provider = UseSystemDatabase
                ? database.SysProvider
                : database.DbProvider;
            var helper = GetAdoHelper(provider);

            //create the select query
            var selectScript = createMultiTableSelectColumns(tables, selectColumns, distinct);

            //add the where and join conditions
            selectScript.Append(createWhereAndJoinCondition(tables, matchColumns,
                matchValues, joinColumn, whereClause, orderBy, whereConn, strOperators));

            // Execute SQL
            helper.FillDataset(connString, CommandType.Text, selectScript.ToString(), ds,
                tableMappings);
            return ds;
        }

        /// <summary>
        /// This function creates a dataset using multiple DataTables
        ///
        /// </summary>
        /// <param name="dataset">The Dataset where the Record is to be Stored</param>
        /// <param name="table">The Table to retrieve the Record from</param>
        /// <param name="selectColumns">Columns to be selected</param>
        /// <param name="matchColumns">Corresponding match columns</param>
        /// <param name="matchValues">Corresponding Match Values</param>
        /// <param name="tableMapping">DataTable Mapping</param>
        /// <param name="whereClause">WHERE Clause for the Query</param>
        /// <param name="orderBy">CSV string of columns for ORDER BY Clause</param>
        /// <param name="distinct">whether or not to use DISTINCT keyword</param>
        /// <param name="whereConn">Use logical OR or logical AND connector</param>
        /// <returns>The dataSet Constructed from the Record Originally found in the
        ///
        /// Database</returns>
        protected DataSet GetRecords(DataSet dataset, DataTable table, string tableMapping, DataColumn[] selectColumns,
            DataColumn[] matchColumns, string[] matchValues, string whereClause, string orderBy, bool distinct,
            Logical whereConn)
        {
            if (tableMapping == null)
                tableMapping = table.TableName;

            return GetRecords(dataset, new[] { table }, new[] { tableMapping }, selectColumns,
                matchColumns, matchValues, whereClause, null, orderBy, distinct, whereConn);
        }

        /// <summary>
        /// This function creates a dataset using multiple DataTables
        ///
        /// </summary>
        /// <param name="dataset">The DataSet where the Record is to be stored</param>
        /// <param name="table">Table where the record originally resides in</param>
        /// <param name="selectColumns">Columns to be selected</param>
        /// <param name="matchColumns">Corresponding match columns</param>
        /// <param name="matchValues">Corresponding Match Values</param>
        /// <param name="tableMapping">DataTable Mapping</param>
        /// <param name="whereClause">WHERE Clause for the Query</param>
        /// <param name="orderBy">CSV string of columns for ORDER BY Clause</param>
        /// <param name="distinct">whether or not to use DISTINCT keyword</param>
        /// <returns>The dataSet Constructed from the Record Originally found in the
        /// Database</returns>
        protected DataSet GetRecords(DataSet dataset, DataTable table, string tableMapping, DataColumn[] selectColumns,
            DataColumn[] matchColumns, string[] matchValues, string whereClause = null, string orderBy = null, bool distinct = false)
        {
            if (tableMapping == null)
                tableMapping = table.TableName;

            return GetRecords(dataset, new[] { table }, new[] { tableMapping }, selectColumns,
                matchColumns, matchValues, whereClause, null, orderBy, distinct, Logical.Or);
        }


        // same function as above, except created a new DataSet and returns it


        protected DataSet GetRecords(DataTable table, string tableMapping, DataColumn[] selectColumns, DataColumn[] matchColumns,
            string[] matchValues, string whereClause, string orderBy, bool distinct)
        {
            var dataset = new DataSet();

            if (tableMapping == null)
                tableMapping = table.TableName;

            return GetRecords(dataset, new[] { table }, new[] { tableMapping }, selectColumns,
                matchColumns, matchValues, whereClause, null, orderBy, distinct, Logical.Or);
        }

        /// <summary>
        /// get records from tables and puts in dataset
        /// </summary>
        /// <param name="table"> table</param>
        /// <param name="selectColumns">columns to retrieve</param>
        /// <param name="matchColumn">column to search for</param>
        /// <param name="matchValue">value of search for </param>
        /// <returns></returns>
        protected DataSet GetRecords(DataTable table, DataColumn[] selectColumns, DataColumn matchColumn = null, string matchValue = null)
        {
            return GetRecords(new[] { table }, null, selectColumns, new[] { matchColumn },
                new[] { matchValue }, null, null, null, false);
        }


        /// <summary>
        /// Gets a DataSet of Records from the Database.
        /// Queries are DataTable[] Driven
        /// </summary>
        /// <param name="ds">The dataset to put the records in</param>
        /// <param name="tables">DataTables used in the Query</param>
        /// <param name="columns">Columns to select</param>
        /// <param name="matchColumns">Corresponding match columns</param>
        /// <param name="matchValues">Corresponding Match Values</param>
        /// <param name="whereClause">WHERE Clause for the Query</param>
        /// <param name="dataParams">IDataParameters used in the query</param>
        /// <param name="sortColumns">sort by the specified columns if specified</param>
        /// <returns>The dataSet Constructed from the Record Originally found in the
        ///
        /// Database</returns>
        protected DataSet GetDataSetRecords(DataSet ds, DataTable[] tables, DataColumn[] columns, DataColumn[] matchColumns, string[] matchValues,
            string whereClause = null, IDataParameter[] dataParams = null, DataColumn[] sortColumns = null)
        {
            if (database == null)
            {
                throw new OALException(userDBObjectNull);
            }

            if (ds == null)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("DataSetNull"));
            }

            string connString = UseSystemDatabase
                ? database.SysDBConnectString
                : database.ConnectString;
            string provider = UseSystemDatabase
                ? database.SysProvider
                : database.DbProvider;

            var helper = GetAdoHelper(provider);

            StringBuilder selectScript;

            foreach (DataTable tbl in tables)
            {
                //create the select query
                selectScript = createSingleTableSelectColumns(tbl, columns);
                //add the where condition
                selectScript.Append(createMultipleWhereCondition(tbl, matchColumns,
                    matchValues));

                if (whereClause != null)
                {
                    selectScript.Append(whereClause);
                }

                // sort by the specified columns if specified
                if (sortColumns != null && sortColumns.Length > 0)
                {
                    selectScript.Append(" ORDER BY ");
                    for (int idx = 0; idx < sortColumns.Length; idx++)
                    {
                        selectScript.Append(sortColumns[idx].ColumnName + ",");
                    }
                    selectScript.Remove(selectScript.Length - 1, 1);
                }

                //execute the Query
                helper.FillDataset(connString, CommandType.Text, selectScript.ToString(), ds,
                    new[] { tbl.TableName }, dataParams);
            }
            return ds;
        }

        /// <summary>
        /// Gets a DataSet of Records from the Database.
        /// Queries are DataTable[] Driven
        /// </summary>
        /// <param name="ds">The dataset to put the records in</param>
        /// <param name="tables">DataTables used in the Query</param>
        /// <param name="columns">Columns to select</param>
        /// <param name="matchColumn">Match LockColumns</param>
        /// <param name="matchValue">Match Values</param>
        /// <param name="whereClause">WHERE Clause for the Query</param>
        /// <param name="dataParams">IDataParameters used in the query</param>
        /// <returns>The dataSet Constructed from the Record Originally found in the
        ///
        /// Database</returns>
        protected DataSet GetDataSetRecords(DataSet ds, DataTable[] tables, DataColumn[] columns, DataColumn matchColumn, string matchValue,
            string whereClause = null, IDataParameter[] dataParams = null)
        {
            return GetDataSetRecords(ds, tables, columns, new[] { matchColumn },
                new[] { matchValue }, whereClause, dataParams, null);
        }

        /// <summary>
        /// Gets a DataSet of Records from the Database.
        /// Queries are DataTable[] Driven
        /// </summary>
        /// <param name="ds">The dataset to put the records in</param>
        /// <param name="table">DataTable used in the Query</param>
        /// <param name="columns">Columns to select</param>
        /// <param name="matchColumn">Match LockColumns</param>
        /// <param name="matchValue">Match Values</param>
        /// <param name="whereClause">WHERE Clause for the Query</param>
        /// <param name="dataParams">IDataParameters used in the query</param>
        /// <param name="sortColumns">sort by the specified columns if specified</param>
        /// <returns>The dataSet Constructed from the Record Originally found in the
        ///
        /// Database</returns>
        protected DataSet GetDataSetRecords(DataSet ds, DataTable table, DataColumn[] columns, DataColumn matchColumn, string matchValue,
            string whereClause, IDataParameter[] dataParams, DataColumn[] sortColumns)
        {
            return GetDataSetRecords(ds, new[] { table }, columns, new[] { matchColumn },
                new[] { matchValue }, whereClause, dataParams, sortColumns);
        }


        /// <summary>
        /// Gets dataset of records WHERE the specied column is "IN" the specified DataRowCollection
        /// </summary>
        /// <param name="ds"> DataSet the results should be added to</param>
        /// <param name="table">table to "SELECT" from</param>
        /// <param name="inColumn"> column for "FROM" clause</param>
        /// <param name="inRows"> DataRowCollection to use for "IN" clause</param>
        /// <param name="index"> index of rows for "SELECT"ing values that are used in "WHERE" clause</param>
        /// <returns> resultant dataset</returns>
        protected DataSet GetDataSetRecords(DataSet ds, DataTable table, DataColumn inColumn, DataRowCollection inRows, int index)
        {
            //indicates whether or not to append quotes fot string

            bool containsGuid = false;
            bool containsInt = false;

            if (inRows != null && inRows.Count > 0)
            {
                if (inRows[0][index].GetType() == typeof(Guid))
                    containsGuid = true;
                else if (inRows[0][index].GetType() == typeof(int))
                    containsInt = true;
            }

            StringBuilder inClause = new StringBuilder("");


            // add items to "FROM"
            // add to string
            if (inRows != null)
            {
                for (int i = 0; i < inRows.Count; i++)
                {
                    if (containsGuid)
                        inClause.Append(FormatLiteral((Guid)inRows[i][index]) + ",");
                    else if (containsInt)
                        inClause.Append(FormatLiteral((int)inRows[i][index]) + ",");
                    else
                        inClause.Append(FormatLiteral((string)inRows[i][index]) + ",");
                }
            }

            string whereClause;
            if (inClause.Length > 1)	//if arraylist(s) are not empty
            {
                inClause.Remove(inClause.Length - 1, 1);
                whereClause = " WHERE " + FormatColumnname(table.TableName, inColumn.ColumnName)
                            + " IN " + "(" + inClause + ")";
            }
            else
            {
                whereClause = null;
            }

            return GetDataSetRecords(ds, new[] { table }, null,
                null, null, whereClause, null);
        }
        /// <summary>
        /// Gets a DataSet of Records from the Database.
        /// Queries are DataTable[] Driven
        /// </summary>
        /// <param name="ds">The dataset to put the records in</param>
        /// <param name="tables">DataTables used in the Query</param>
        /// <param name="matchColumn">Match LockColumns</param>
        /// <param name="matchValue">Match Values</param>
        /// <returns>The dataSet Constructed from the Record Originally found in the
        /// Database</returns>
        protected DataSet GetDataSetRecords(DataSet ds, DataTable[] tables, DataColumn matchColumn, string matchValue)
        {
            return GetDataSetRecords(ds, tables, null, matchColumn,
                matchValue, null, null);
        }

        /// <summary>
        /// Gets a DataSet of Records from the Database.
        /// Queries are DataTable[] Driven
        /// </summary>
        /// <param name="ds">The dataset to put the records in</param>
        /// <param name="tables">DataTables used in the Query</param>
        /// <param name="columns">Columns to select</param>
        /// <param name="whereClause">WHERE Clause for the Query</param>
        /// <param name="dataParams">IDataParameters used in the query</param>
        /// <returns>The dataSet Constructed from the Record Originally found in the
        ///
        /// Database</returns>
        protected DataSet GetDataSetRecords(DataSet ds, DataTable[] tables, DataColumn[] columns = null,
            string whereClause = null, IDataParameter[] dataParams = null)
        {
            return GetDataSetRecords(ds, tables, columns, null, null, whereClause,
                dataParams);
        }


        /// <summary>
        /// Gets the Count of number of records returned by the Query
        ///
        /// </summary>
        /// <param name="table">The Table where the record is to be found</param>
        /// <param name="matchColumn">The Match LockColumns</param>
        /// <param name="matchValue">The Match Value</param>
        /// <returns>the Count of the records returned by the Specified Query</returns>
        protected int GetCount(DataTable table, DataColumn matchColumn, string matchValue)
        {

            IDataReader dataReader = null;
            IDbConnection conn = null;

            try
            {
                var tableName = table.TableName;
                var selectScript = new StringBuilder("SELECT Count(*) FROM ");
                selectScript.Append(FormatTablename(tableName));

                if (matchColumn != null && matchValue != null)
                {
                    selectScript.Append(" WHERE " + FormatColumnname(matchColumn.ColumnName) + " = " + matchValue);
                }

                conn = getConnFromHelper(false);
                dataReader = ExecuteReader(conn, selectScript.ToString());

                return dataReader != null && dataReader.Read() && dataReader.FieldCount == 1 && !dataReader.IsDBNull(0)
                    ? (int)dataReader[0]
                    : -1;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Gets the Count of number of records returned by the Query
        ///
        /// </summary>
        /// <param name="table">The Table where the record is to be found</param>
        /// <param name="matchColumns">The Match LockColumns</param>
        /// <param name="matchValues">The Match Values</param>
        /// <param name="logicalOptions">And / or, plus initial with array length = matchColumns.length</param>
        /// <param name="operators">Comparison operator of column</param>
        /// <returns>the Count of the records returned by the Specified Query</returns>
        protected int GetCount(DataTable table, DataColumn[] matchColumns, string[] matchValues, string[] logicalOptions, string[] operators)
        {
            IDataReader dataReader = null;
            var conn = getConnFromHelper(false);

            try
            {
                var selectScript = new StringBuilder("SELECT Count(*) FROM ");
                selectScript.Append(FormatTablename(table.TableName));
                selectScript.Append(createMultipleWhereCondition(table, matchColumns,
                    matchValues, logicalOptions, operators));

                dataReader = ExecuteReader(conn, selectScript.ToString());

                return dataReader != null && dataReader.Read() && dataReader.FieldCount == 1 && !dataReader.IsDBNull(0)
                    ? (int)dataReader[0]
                    : -1;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Returns the record requested as an Object[]
        /// </summary>
        /// <param name="sqlStmt">The Sql Statement For the Record(s) to be retrieved</param>
        /// <returns>An Object[] Reference to the Found Record</returns>
        protected object[] GetRow(string sqlStmt)
        {
            IDataReader dataReader = null;
            var connHolder = getConnFromHelper(false);

            try
            {
                dataReader = ExecuteReader(connHolder, sqlStmt);

                if (!dataReader.Read())
                {
                    return null;
                }
                var record = new object[dataReader.FieldCount];
                for (var i = 0; i < dataReader.FieldCount; i++)
                {
                    record[i] = new object();
                    record[i] = dataReader[i];
                }

                return record;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                connHolder.Close();
            }
        }

        /// <summary>
        /// Gets a Row from the database
        ///
        /// </summary>
        /// <param name="table">The DataTable under consideration</param>
        /// <param name="matchValue">Value of the Search Condition</param>
        /// <returns>The Retrieved Record</returns>
        protected object[] GetRow(DataTable table, string matchValue)
        {
            return GetRow(table, null, null, matchValue);
        }


        /// <summary>
        /// Gets a Row from the database
        /// </summary>
        /// <param name="table">The Table where the record is to be found</param>
        /// <param name="columns">The LockColumns to be selected</param>
        /// <param name="matchColumn">The Match LockColumns</param>
        /// <param name="matchValue">The Match Values</param>
        /// <returns>the Record Requested in the form of an object[]</returns>
        protected object[] GetRow(DataTable table, DataColumn[] columns, DataColumn matchColumn, string matchValue)
        {
            return GetRow(table, columns, new[] { matchColumn }, new[] { matchValue });
        }

        /// <summary>
        /// Gets a Row from the database
        /// </summary>
        /// <param name="table">The Table the Record(s) belong in</param>
        /// <param name="columns">The LockColumns to select from the Database</param>
        /// <param name="matchColumns">The Match LockColumns</param>
        /// <param name="matchValues">The Match Values</param>
        /// <returns>An Object[] Representing the Record (returns At max 1 record)</returns>
        protected object[] GetRow(DataTable table, DataColumn[] columns, DataColumn[] matchColumns,
            string[] matchValues)
        {
            //create the reader Interface
            IDataReader dataReader = null;
            //create the connection
            IDbConnection conn = getConnFromHelper(false);

            try
            {
                // if matchColumns are not defined use the primary key columns of the table
                if (matchColumns == null || matchColumns[0] == null)
                {
                    matchColumns = table.PrimaryKey;
                }
                dataReader = ExecuteReader(conn, table, columns, matchColumns, matchValues, null);

                if (!dataReader.Read())
                {
                    return null;
                }

                //put the record into the object array
                var record = new object[dataReader.FieldCount];
                for (var i = 0; i < dataReader.FieldCount; i++)
                {
                    record[i] = new object();
                    record[i] = dataReader[i];
                }

                return record;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        protected object[] GetRow(DataTable table, DataColumn[] selectColumns, string[] aggFunctions,
            DataColumn[] matchColumns, string[] matchValues)
        {
            IDataReader dataReader = null;
            var conn = getConnFromHelper(false);
            object[] record;
            try
            {
                dataReader = ExecuteReader(conn, table, selectColumns, aggFunctions, matchColumns, matchValues,
                    null);
                if (!dataReader.Read())
                {
                    record = null;
                }
                else
                {
                    record = new object[dataReader.FieldCount];
                    for (int i = 0; i < dataReader.FieldCount; i++)
                    {
                        record[i] = new object();
                        record[i] = dataReader[i];
                    }
                }
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
            return record;
        }


        // Gets the row from the database using the specified stored procedure and the parameters passed
        protected object[] GetRow(String storedProc, IDataParameter[] dataParams)
        {
            IDataReader dataReader = null;
            IDbConnection conn = getConnFromHelper(false);
            object[] record = null;
            try
            {
                dataReader = ExecuteReader(conn, storedProc, dataParams);

                if (!dataReader.Read())
                {
                    record = null;
                }
                else
                {
                    record = new object[dataReader.FieldCount];
                    for (int i = 0; i < dataReader.FieldCount; i++)
                    {
                        record[i] = new object();
                        record[i] = dataReader[i];
                    }
                }
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
            return record;
        }

        /// <summary>
        /// Gets the Maximum Row from a given Condition
        /// </summary>
        /// <param name="table">DataBase Table under Interest</param>
        /// <param name="column"> The Column on the table whose value is to be found</param>
        /// <param name="matchColumns">The Match Condition LockColumns</param>
        /// <param name="matchValues">Corresponding Match Values</param>
        /// <param name="logicalOptions"></param>
        /// <param name="operators"></param>
        /// <returns>The Maximum Row</returns>
        protected object[] GetMaxRow(DataTable table, DataColumn column, DataColumn[] matchColumns, string[] matchValues, string[] logicalOptions, string[] operators)
        {
            IDataReader dataReader = null;
            var conn = getConnFromHelper(false);

            try
            {
                string[] temp = { "max" };
                StringBuilder selectScript = createSingleTableSelectColumns(table, new[] { column },
                    temp);
                selectScript.Append(createMultipleWhereCondition(table, matchColumns,
                    matchValues, logicalOptions, operators));
                dataReader = ExecuteReader(conn, selectScript.ToString());

                if (!dataReader.Read())
                {
                    return null;
                }

                //put the record into the object array
                var record = new object[dataReader.FieldCount];
                for (var i = 0; i < dataReader.FieldCount; i++)
                {
                    record[i] = new object();
                    record[i] = dataReader[i];
                }

                return record;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }


        /// <summary>
        /// Return a group of records as an Object[][]
        /// </summary>
        /// <param name="table">The Table whose Records are to be returned</param>
        /// <param name="columns">the LockColumns to Select</param>
        /// <param name="matchColumn">The Match LockColumns</param>
        /// <param name="matchValue">The Match Values</param>
        /// <param name="orderBy">order by columns</param>
        /// <returns>An JaggedArray representation of the records returned by the Query</returns>
        protected object[][] GetRows(DataTable table, DataColumn[] columns, DataColumn matchColumn, string matchValue, string orderBy)
        {
            IDataReader dataReader = null;
            var connHolder = getConnFromHelper(false);

            try
            {
                //stores records as an ArrayList of object[] where each object[]
                //is a record
                var recordList = new ArrayList();
                var fieldCount = 0;
                dataReader = ExecuteReader(connHolder, table, columns, matchColumn, matchValue,
                    orderBy);
                while (dataReader.Read())
                {
                    if (fieldCount == 0)
                    {
                        fieldCount = dataReader.FieldCount;
                    }

                    // every Field has to be used while (otherwise give an error)
                    var record = new object[fieldCount];
                    for (var i = 0; i < dataReader.FieldCount; i++)
                    {
                        record[i] = new object();
                        record[i] = dataReader[i];
                    }
                    recordList.Add(record);
                }

                //convert the ArrayList of object[] to object[][]
                var records = new object[recordList.Count][];
                for (var i = 0; i < recordList.Count; i++)
                {
                    records[i] = (object[])recordList[i];
                }
                return records;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                connHolder.Close();
            }
        }

        /// <summary>
        /// Return a group of records as an Object[][]
        /// </summary>
        /// <param name="table">The Table whose Records are to be returned</param>
        /// <param name="columns">the LockColumns to Select</param>
        /// <param name="matchColumns">The Match LockColumns</param>
        /// <param name="matchValues">The Match Values</param>
        /// <param name="orderBy">order by columns</param>
        /// <returns>An JaggedArray representation of the records returned by the Query</returns>
        protected object[][] GetRows(DataTable table, DataColumn[] columns, DataColumn[] matchColumns, string[] matchValues, string orderBy)
        {
            IDataReader dataReader = null;
            var connHolder = getConnFromHelper(false);

            try
            {
                //stores records as an ArrayList of object[] where each object[]
                //is a record
                var recordList = new ArrayList();
                var fieldCount = 0;
                dataReader = ExecuteReader(connHolder, table, columns, matchColumns, matchValues, orderBy);
                while (dataReader.Read())
                {
                    if (fieldCount == 0)
                    {
                        fieldCount = dataReader.FieldCount;
                    }

                    // every Field has to be used while (otherwise give an error)
                    var record = new object[fieldCount];
                    for (var i = 0; i < dataReader.FieldCount; i++)
                    {
                        record[i] = new object();
                        record[i] = dataReader[i];
                    }
                    recordList.Add(record);
                }

                //convert the ArrayList of object[] to object[][]
                var records = new object[recordList.Count][];
                for (var i = 0; i < recordList.Count; i++)
                {
                    records[i] = (object[])recordList[i];
                }
                return records;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                connHolder.Close();
            }
        }

        /// <summary>
        /// Return a group of records as an Object[][]
        /// </summary>
        /// <param name="table">The Table whose Records are to be returned</param>
        /// <param name="columns">the LockColumns to Select</param>
        /// <param name="matchColumn">The Match LockColumns</param>
        /// <param name="matchValue">The Match Values</param>
        /// <returns>An JaggedArray representation of the records returned by the Query</returns>
        protected object[][] GetRows(DataTable table, DataColumn[] columns = null, DataColumn matchColumn = null, string matchValue = null)
        {
            return GetRows(table, columns, matchColumn, matchValue, null);
        }

        /// <summary>
        /// Return a group of records from the specified stored procedure with the given parameters as an Object[][]
        /// </summary>
        /// <param name="strStoredProc">The stored procedure to execute</param>
        /// <param name="dataParams">The dataParameters required to execute the stored procedure</param>
        /// <returns>An JaggedArray representation of the records returned by the Query</returns>
        protected object[][] GetRows(String strStoredProc, IDataParameter[] dataParams)
        {
            if (database == null)
            {
                throw new OALException(userDBObjectNull);
            }
            string provider = UseSystemDatabase
                ? database.SysProvider
                : database.DbProvider;

            var helper = GetAdoHelper(provider);

            IDbConnection conn = getConnFromHelper(false);
            IDataReader dataReader = null;

            try
            {
                //stores records as an ArrayList of object[] where each object[]
                //is a record
                var recordList = new ArrayList();
                int fieldCount = 0;


                dataReader = helper.ExecuteReader(conn, strStoredProc, dataParams);

                while (dataReader.Read())
                {
                    if (fieldCount == 0)
                    {
                        fieldCount = dataReader.FieldCount;
                    }

                    // every Field has to be used while (otherwise give an error)
                    var record = new object[fieldCount];
                    for (var i = 0; i < dataReader.FieldCount; i++)
                    {
                        record[i] = new object();
                        record[i] = dataReader[i];
                    }
                    recordList.Add(record);
                }

                //convert the ArrayList of object[] to object[][]
                var records = new object[recordList.Count][];
                for (var i = 0; i < recordList.Count; i++)
                {
                    records[i] = (object[])recordList[i];
                }
                return records;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Gets a Group of Records for multiple Tables
        /// </summary>
        /// <param name="tables">The List of Tables to retrieve the Data from</param>
        /// <param name="selectColumns">The Columns to retrieve from the Tables</param>
        /// <param name="matchColumns">Match Conditions columns</param>
        /// <param name="matchValues">Values against which to match the columns</param>
        /// <param name="whereClause">The WHERE Clause for the Query</param>
        /// <param name="joinColumn">The Columns on which the tables are joined</param>
        /// <param name="orderBy"> Order By columns</param>
        /// <param name="distinct">whether of not to use DISTINCT keyword</param>
        /// <param name="whereConn">Use logical OR or logical AND connector</param>
        /// <returns>An object[][] representation of the resultant Record Set</returns>
        protected object[][] GetRows(DataTable[] tables, DataColumn[] selectColumns, DataColumn[] matchColumns,
            string[] matchValues, string whereClause, DataColumn joinColumn, string orderBy, bool distinct, Logical whereConn)
        {
            IDataReader dataReader = null;
            IDbConnection conn = getConnFromHelper(false);

            try
            {
                var recordList = new ArrayList();
                var fieldCount = 0;

                //execute the Query
                dataReader = ExecuteReader(conn, tables, selectColumns, matchColumns, matchValues, whereClause,
                                           joinColumn, orderBy, distinct, whereConn);
                while (dataReader.Read())
                {
                    if (fieldCount == 0)
                    {
                        fieldCount = dataReader.FieldCount;
                    }

                    var record = new object[fieldCount];
                    for (var i = 0; i < dataReader.FieldCount; i++)
                    {
                        //check if field in NULL
                        if (!dataReader.IsDBNull(i))
                        {
                            record[i] = new object();
                            record[i] = dataReader[i];
                        }
                    }
                    recordList.Add(record);
                }

                //convert the ArrayList of object[] to object[][]
                var records = new object[recordList.Count][];
                for (var i = 0; i < recordList.Count; i++)
                {
                    records[i] = (object[])recordList[i];
                }
                return records;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Gets a Group of Records for multiple Tables
        /// </summary>
        /// <param name="tables">The List of Tables to retrieve the Data from</param>
        /// <param name="selectColumns">The Columns to retrieve from the Tables</param>
        /// <param name="matchColumns">The LockColumns used to Match</param>
        /// <param name="matchValues">The values to be Matched</param>
        /// <param name="whereClause">The WHERE Clause for the Query</param>
        /// <param name="joinColumn">The Columns on which the tables are joined</param>
        /// <param name="orderBy">Order By columns</param>
        /// <param name="distinct">whether or not to use DISTINCT keyword</param>
        /// <param name="whereConn">Use logical OR or logical AND connector</param>
        /// <param name="strOperators"> Comparison operators for Match Column and Match Value</param>
        /// <returns>An object[][] representation of the resultant Record Set</returns>
        protected object[][] GetRows(DataTable[] tables, DataColumn[] selectColumns, DataColumn[] matchColumns,
            string[] matchValues, string whereClause, DataColumn[] joinColumn, string orderBy, bool distinct, Logical whereConn,
            string[] strOperators)
        {
            IDataReader dataReader = null;
            IDbConnection conn = getConnFromHelper(false);

            try
            {
                var listRecords = new ArrayList();
                var fieldCount = 0;

                //execute query
                dataReader = ExecuteReader(conn, tables, selectColumns, matchColumns, matchValues, whereClause,
                    joinColumn, orderBy, distinct, whereConn, strOperators);

                while (dataReader.Read())
                {
                    if (fieldCount == 0)
                    {
                        fieldCount = dataReader.FieldCount;
                    }
                    var record = new object[fieldCount];
                    for (var i = 0; i < dataReader.FieldCount; i++)
                    {
                        /* Check if field is NULL */
                        if (!dataReader.IsDBNull(i))
                        {
                            record[i] = new object();
                            record[i] = dataReader[i];
                        }
                    }
                    listRecords.Add(record);
                }

                //convert the ArrayList of object[] to object[][]
                var records = new object[listRecords.Count][];
                for (var i = 0; i < listRecords.Count; i++)
                {
                    records[i] = (object[])listRecords[i];
                }
                return records;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Executes the Query in the Database and returns a DataReader for accessing the
        /// results of the Query.
        /// </summary>
        /// <param name="conn">The Connection to use for accessing the Database</param>
        /// <param name="table">The Table to select the Record form</param>
        /// <param name="columns">Columns to be selected</param>
        /// <param name="matchColumns">Columns on which matching needs to be done</param>
        /// <param name="matchValues">Corresponding values for matching</param>
        /// <param name="strLogicalOperators">logical Operator is 'AND', 'OR'</param>
        /// <param name="strArithematicOperators">Arithematic operator is >, <, =,
        /// >=,   <=, <>,  !=, !>,  !<</param>
        /// <param name="orderBy">The Column by which to sort the Query</param>
        /// <param name="distinct">Whether of not to use DISTINCT keyword</param>
        /// <returns>An IDataReader object to read the result of the Query</returns>
        protected IDataReader ExecuteReader(IDbConnection conn, DataTable table, DataColumn[] columns,
            DataColumn[] matchColumns, string[] matchValues, string[] strLogicalOperators,
            string[] strArithematicOperators, string orderBy, bool distinct)
        {
            try
            {
                //if Database is null throw an exception
                if (database == null)
                {
                    throw new OALException(userDBObjectNull);
                }
                string type = UseSystemDatabase ? database.SysProvider : database.DbProvider;

                var helper = GetAdoHelper(type);

                //create the select query
                StringBuilder selectScript = createSingleTableSelectColumns(table, columns, distinct);
                selectScript.Append(createMultipleWhereCondition(table, matchColumns,
                    matchValues, strLogicalOperators, strArithematicOperators));

                //add the order by columns if present
                if (orderBy != null && orderBy != "")
                {
                    selectScript.Append(" ORDER BY " + orderBy);
                }
                return helper.ExecuteReader(conn, CommandType.Text, selectScript.ToString());
            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("ExeReader"), ex);
            }
        }

        /// <summary>
        /// Executes the Query in the Database and returns a DataReader for accessing the
        /// results of the Query.
        /// </summary>
        /// <param name="conn">The Connection to use for accessing the Database</param>
        /// <param name="table">The Table to select the Record form</param>
        /// <param name="columns">Columns to be selected</param>
        /// <param name="matchColumn">Column on which matching needs to be done</param>
        /// <param name="matchValues">Corresponding values for matching</param>
        /// <param name="strLogicalOperators">logical Operator is 'AND', 'OR'</param>
        /// <param name="orderBy">The Column by which to sort the Query</param>
        /// <param name="distinct">Whether of not to use DISTINCT keyword</param>
        /// <returns>An IDataReader object to read the result of the Query</returns>
        protected IDataReader ExecuteReader(IDbConnection conn, DataTable table, DataColumn[] columns,
            DataColumn matchColumn, string[] matchValues, string strLogicalOperators, string orderBy, bool distinct)
        {
            try
            {
                //if Database is null throw an exception
                if (database == null)
                {
                    throw new OALException(userDBObjectNull);
                }
                string type = UseSystemDatabase ? database.SysProvider : database.DbProvider;

                var helper = GetAdoHelper(type);

                //create the select query
                StringBuilder selectScript = createSingleTableSelectColumns(table, columns, distinct);
                selectScript.Append(createMultipleWhereCondition(table, matchColumn,
                    matchValues, strLogicalOperators));

                //add the order by columns if present
                if (orderBy != null && orderBy != "")
                {
                    selectScript.Append(" ORDER BY " + orderBy);
                }
                return helper.ExecuteReader(conn, CommandType.Text, selectScript.ToString());
            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("ExeReader"), ex);
            }
        }

        /// <summary>
        /// Returns the requested Records in the Form of an object[][]
        /// </summary>
        /// <param name="table">The Table to retrieve the Records from</param>
        /// <param name="columns">The LockColumns to retrieve</param>
        /// <param name="matchColumn">the LockColumns to match the condition</param>
        /// <param name="matchValue">The Value of the Search Condition</param>
        /// <param name="strLogicalOperator">logical operator 'AND', 'OR'.</param>
        /// <param name="strArithematicOperator">Arithematic operator is >, <, =, >=, <=, <>, !=, !>, !<</param>
        /// <param name="orderBy">The LockColumns on which to sort the Data</param>
        /// <returns>An object[][] representation of the requested Records</returns>
        protected object[][] GetRows(DataTable table, DataColumn[] columns, DataColumn[] matchColumn, string[] matchValue,
            string[] strLogicalOperator, string[] strArithematicOperator, string orderBy)
        {
            IDataReader dataReader = null;
            IDbConnection conn = getConnFromHelper(false);

            try
            {
                var recordList = new ArrayList();
                var cols = 0;
                if (strLogicalOperator == null || strArithematicOperator == null)
                {
                    dataReader = ExecuteReader(conn, table, columns, matchColumn, matchValue, orderBy);
                }
                else
                {
                    dataReader = ExecuteReader(conn, table, columns, matchColumn, matchValue, strLogicalOperator,
                        strArithematicOperator, orderBy, 0);
                }
                while (dataReader.Read())
                {
                    if (cols == 0)
                    {
                        cols = dataReader.FieldCount;
                    }
                    /* every Field has to be used while (otherwise give an error) */
                    var record = new object[cols];
                    for (var i = 0; i < dataReader.FieldCount; i++)
                    {
                        record[i] = new object();
                        record[i] = dataReader[i];
                    }

                    recordList.Add(record);
                }

                //convert the ArrayList of object[] to object[][]
                var records = new object[recordList.Count][];
                for (var i = 0; i < recordList.Count; i++)
                {
                    records[i] = (object[])recordList[i];
                }
                return records;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        protected object[][] GetRows(DataTable table, DataColumn[] columns, DataColumn[] matchColumn, string[] matchValue,
            string[] strLogicalOperator, string[] strArithematicOperator, string orderBy, int iRowStart, int iRowEnd,
            ref int iTotalRecordCount)
        {
            IDataReader dataReader = null;
            var conn = getConnFromHelper(false);
            try
            {
                var listRecords = new ArrayList();
                var cols = 0;
                if (strLogicalOperator == null || strArithematicOperator == null)
                {
                    dataReader = ExecuteReader(conn, table, columns, matchColumn, matchValue, orderBy);
                }
                else
                {
                    dataReader = ExecuteReader(conn, table, columns, matchColumn, matchValue, strLogicalOperator,
                        strArithematicOperator, orderBy, 0);
                }

                iTotalRecordCount = 0;

                while (dataReader.Read())
                {
                    if (iRowStart <= iTotalRecordCount && iRowEnd > iTotalRecordCount)
                    {
                        if (cols == 0)
                        {
                            cols = dataReader.FieldCount;
                        }
                        /* every Field has to be used while (otherwise give an error) */
                        var record = new object[cols];
                        for (var i = 0; i < dataReader.FieldCount; i++)
                        {
                            record[i] = new object();
                            record[i] = dataReader[i];
                        }

                        listRecords.Add(record);

                    }
                    iTotalRecordCount++;
                }

                //convert the ArrayList of object[] to object[][]
                var records = new object[listRecords.Count][];
                for (var i = 0; i < listRecords.Count; i++)
                {
                    records[i] = (object[])listRecords[i];
                }
                return records;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        protected IDataReader ExecuteReader(IDbConnection conn, DataTable table, DataColumn[] columns,
            DataColumn[] matchColumns, string[] matchValues, string[] strLogicalOperators,
            string[] strArithematicOperators, string orderBy, int iRowCount = 0)
        {
            try
            {
                //if Database is null throw an exception
                if (database == null)
                {
                    throw new OALException(userDBObjectNull);
                }
                string type = UseSystemDatabase ? database.SysProvider : database.DbProvider;
                var helper = GetAdoHelper(type);

                //create the select query
                StringBuilder selectScript = createSingleTableSelectColumns(table, columns);

                //create the where clause
                selectScript.Append(createMultipleWhereCondition(table, matchColumns,
                    matchValues, strLogicalOperators, strArithematicOperators));

                if (iRowCount > 0)
                {
                    selectScript = handleRowLimit(helper, selectScript, iRowCount, false);
                }

                //add the order by columns if present
                if (orderBy != null && orderBy != "")
                {
                    selectScript.Append(" ORDER BY " + orderBy);
                }
                //create the reader Interface
                return helper.ExecuteReader(conn, CommandType.Text, selectScript.ToString());
            }
            catch (Exception ex)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("ExeReader"), ex);
            }
        }


        /// <summary>
        /// This method returns an array of ids
        /// </summary>
        /// <param name="table">The Table whose Record Id's are to be requested</param>
        /// <param name="selectColumn">The LockColumns to retrieve</param>
        /// <returns>An array of Id's from the database</returns>
        protected Guid[] GetIDs(DataTable table, DataColumn selectColumn)
        {
            IDataReader dataReader = null;
            IDbConnection conn = getConnFromHelper(false);

            try
            {
                var tempArrayList = new ArrayList();
                dataReader = ExecuteReader(conn, table, new[] { selectColumn }, (DataColumn)null, null, null);

                while (dataReader.Read())
                {
                    tempArrayList.Add(dataReader.GetGuid(0));
                }

                var Ids = new Guid[tempArrayList.Count];
                for (var i = 0; i < tempArrayList.Count; i++)
                {
                    Ids[i] = (Guid)tempArrayList[i];
                }

                return Ids;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// This method returns an array of id's
        ///
        /// </summary>
        /// <param name="table">The Table whose requested Record id's are to be requested</param>
        /// <param name="selectColumn">The Table whose Record Id's are to be
        /// Requested</param>
        /// <param name="matchColumn">The columns to be selected</param>
        /// <param name="matchValue">The Match LockColumn</param>
        /// <returns></returns>
        protected Guid[] GetIDs(DataTable table, DataColumn selectColumn, DataColumn matchColumn, string matchValue)
        {
            IDataReader dataReader = null;
            IDbConnection conn = getConnFromHelper(false);

            try
            {
                var tempArrayList = new ArrayList();
                dataReader = ExecuteReader(conn, table, new[] { selectColumn }, matchColumn,
                    matchValue, null);

                while (dataReader.Read())
                {
                    tempArrayList.Add(dataReader.GetGuid(0));
                }

                var Ids = new Guid[tempArrayList.Count];
                for (var i = 0; i < tempArrayList.Count; i++)
                {
                    Ids[i] = (Guid)tempArrayList[i];
                }

                return Ids;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// This method returns an array of ids
        /// </summary>
        /// <param name="tables">The Table whose requested Record id's are to be requested</param>
        /// <param name="selectColumn">The Table whose Record Id's are to be Requested</param>
        /// <param name="joinColumn">The Match LockColumn</param>
        /// <param name="matchColumns">The columns to be selected</param>
        /// <param name="matchValues">The Match LockColumn</param>
        /// <param name="sortBy">The Match LockColumn</param>
        /// <param name="distinct">whether or not to use DISTINCT keyword</param>
        /// <returns></returns>
        protected Guid[] GetIDs(DataTable[] tables, DataColumn selectColumn, DataColumn joinColumn,
            DataColumn[] matchColumns, string[] matchValues, string sortBy, bool distinct)
        {
            IDataReader dataReader = null;
            IDbConnection conn = getConnFromHelper(false);

            try
            {
                var tempArrayList = new ArrayList();
                var selectScript = distinct
                    ? new StringBuilder("SELECT DISTINCT " + FormatColumnname(selectColumn.Table.TableName, selectColumn.ColumnName) + " FROM ")
                    : new StringBuilder("SELECT " + FormatColumnname(selectColumn.Table.TableName, selectColumn.ColumnName) + " FROM ");
                foreach (DataTable table in tables)
                {
                    selectScript.Append(" " + table.TableName + ", ");
                }

                if (selectScript.ToString().Trim().EndsWith(","))
                {
                    selectScript.Remove(selectScript.ToString().Trim().LastIndexOf(","), 1);
                }

                selectScript.Append(createWhereAndJoinCondition(tables, matchColumns,
                    matchValues, joinColumn, null, sortBy, Logical.And));

                dataReader = ExecuteReader(conn, selectScript.ToString());

                while (dataReader.Read())
                {
                    tempArrayList.Add(dataReader.GetGuid(0));
                }

                var Ids = new Guid[tempArrayList.Count];
                for (int i = 0; i < tempArrayList.Count; i++)
                {
                    Ids[i] = (Guid)tempArrayList[i];
                }

                return Ids;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }

        /// <summary>
        /// This method returns an array of id's
        ///
        /// </summary>
        /// <param name="table">The Table whose requested Record id's are to be requested</param>
        /// <param name="selectColumn">The Table whose Record Id's are to be
        /// Requested</param>
        /// <param name="matchColumns">The columns to be selected</param>
        /// <param name="matchValues">The Match LockColumn</param>
        /// <param name="sortBy">The Match LockColumn</param>
        /// <returns></returns>
        protected Guid[] GetIDs(DataTable table, DataColumn selectColumn, DataColumn[] matchColumns, string[] matchValues,
            string sortBy)
        {
            IDataReader dataReader = null;
            IDbConnection conn = getConnFromHelper(false);

            try
            {
                var tempArrayList = new ArrayList();
                dataReader = ExecuteReader(conn, table, new[] { selectColumn }, matchColumns,
                    matchValues, sortBy);

                while (dataReader.Read())
                {
                    tempArrayList.Add(dataReader.GetGuid(0));
                }

                var Ids = new Guid[tempArrayList.Count];
                for (var i = 0; i < tempArrayList.Count; i++)
                {
                    Ids[i] = (Guid)tempArrayList[i];
                }

                return Ids;
            }
            finally
            {
                //close the Reader and Connection
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                conn.Close();
            }
        }
    }
}

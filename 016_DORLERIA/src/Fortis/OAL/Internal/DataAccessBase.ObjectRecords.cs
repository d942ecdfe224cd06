using System;
using System.Data;
using System.Text;
using DORLERIA.Fortis.Data.DAL;


namespace DORLERIA.Fortis.OAL.Internal
{
   public abstract partial class DataAccessBase
   {
      #region accessors

      #region sql helper methods

      /// <summary>
      /// Gets input IDataParameter.
      /// </summary>
      /// <param name="parameterName">Name.</param>
      /// <param name="parameterValue">Value.</param>
      /// <returns>IDataParameter.</returns>
      protected IDataParameter GetParameter(string parameterName,
                                            object parameterValue)
      {
         return SQLHelper.GetParameter(database, UseSystemDatabase,
                                       parameterName, parameterValue);
      }

      /// <summary>
      /// Gets output IDataParameter.
      /// </summary>
      /// <param name="parameterName">Name.</param>
      /// <param name="dbType">Type.</param>
      /// <returns>IDataParameter.</returns>
      protected IDataParameter GetOutputParameter(string parameterName,
                                                  DbType dbType)
      {
         return SQLHelper.GetOutputParameter(database, UseSystemDatabase,
                                             parameterName, dbType);
      }

      /// <summary>
      /// Gets output IDataParameter.
      /// </summary>
      /// <param name="parameterName">Name.</param>
      /// <param name="dbType">Type.</param>
      /// <param name="size">Size.</param>
      /// <returns>IDataParameter.</returns>
      protected IDataParameter GetOutputParameter(string parameterName,
                                                  DbType dbType, int size)
      {
         return SQLHelper.GetOutputParameter(database, UseSystemDatabase,
                                             parameterName, dbType, size);
      }

      /// <summary>
      /// Initializes an array for use as parameters.
      /// </summary>
      /// <param name="count">Number of IDataParameters in the array.</param>
      /// <returns>Array.</returns>
      protected IDataParameter[] GetParameterArray(int count)
      {
         return SQLHelper.GetParameterArray(database, UseSystemDatabase,
                                            count);
      }

      /// <summary>
      /// Get document view security SQL.
      /// </summary>
      /// <param name="dataColumn">Security column.</param>
      /// <returns>Security WHERE clause.</returns>
      protected string GetDocumentViewSecuritySQL(DataColumn dataColumn)
      {
         return SQLHelper.GetDocumentViewSecuritySQL(database, dataColumn);
      }

      /// <summary>
      /// Get document view security SQL.
      /// </summary>
      /// <returns>Security WHERE clause.</returns>
      protected string GetDocumentViewSecuritySQL()
      {
         return SQLHelper.GetDocumentViewSecuritySQL(database);
      }

      /// <summary>
      /// Get folder view security SQL.
      /// </summary>
      /// <param name="dataColumn">Security column.</param>
      /// <returns>Security WHERE clause.</returns>
      protected string GetFolderViewSecuritySQL(DataColumn dataColumn)
      {
         return SQLHelper.GetFolderViewSecuritySQL(database, dataColumn);
      }

      /// <summary>
      /// Get folder view security SQL.
      /// </summary>
      /// <returns>Security WHERE clause.</returns>
      protected string GetFolderViewSecuritySQL()
      {
         return SQLHelper.GetFolderViewSecuritySQL(database);
      }

      /// <summary>
      /// Get type view security SQL.
      /// </summary>
      /// <param name="dataColumn">Security column.</param>
      /// <returns>Security WHERE clause.</returns>
      protected string GetTypeViewSecuritySQL(DataColumn dataColumn)
      {
         return SQLHelper.GetTypeViewSecuritySQL(database, dataColumn);
      }

      /// <summary>
      /// Get type view security SQL.
      /// </summary>
      /// <returns>Security WHERE clause.</returns>
      protected string GetTypeViewSecuritySQL()
      {
         return SQLHelper.GetTypeViewSecuritySQL(database);
      }

      /// <summary>
      /// Get query view security SQL.
      /// </summary>
      /// <param name="dataColumn">Security column.</param>
      /// <returns>Security WHERE clause.</returns>
      protected string GetQueryViewSecuritySQL(DataColumn dataColumn)
      {
         return SQLHelper.GetQueryViewSecuritySQL(database, dataColumn);
      }

      /// <summary>
      /// Get query view security SQL.
      /// </summary>
      /// <returns>Security WHERE clause.</returns>
      protected string GetQueryViewSecuritySQL()
      {
         return SQLHelper.GetQueryViewSecuritySQL(database);
      }

      #endregion

      #region distinct object record retrieval methods

      /// <summary>
      /// This method builds a dataset (distinct) of objects from a table.
      /// </summary>
      /// <param name="table">Table/view.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <param name="orderby">Order by clause.</param>
      /// <returns>DataSet</returns>
      protected DataSet GetDistinctObjectRecords(DataTable table,
                                                 DataColumn[] selectColumns,
                                                 DataColumn[] matchColumns,
                                                 string[] matchValues,
                                                 string orderby)
      {
         return _getObjRecords(table, selectColumns, matchColumns,
                               matchValues, orderby, true);
      }

      /// <summary>
      /// This method builds a dataset (distinct) of objects from a table.
      /// </summary>
      /// <param name="table">Table/view.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <param name="orderby">Order by clause.</param>
      /// <param name="whereClause">Where clause addition.</param>
      /// <returns>DataSet</returns>
      protected DataSet GetDistinctObjectRecords(DataTable table,
                                                 DataColumn[] selectColumns,
                                                 DataColumn matchColumn,
                                                 string matchValue,
                                                 string orderby,
                                                 string whereClause)
      {
         return _getObjRecords(table, selectColumns, matchColumn,
                               matchValue, orderby, true, whereClause);
      }

      /// <summary>
      /// This method builds a dataset (not distinct) of objects from a table.
      /// </summary>
      /// <param name="table">Table/view.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <param name="orderby">Order by clause.</param>
      /// <returns>DataSet</returns>
      protected DataSet GetObjectRecords(DataTable table,
                                         DataColumn[] selectColumns,
                                         DataColumn[] matchColumns,
                                         string[] matchValues,
                                         string orderby)
      {
         return _getObjRecords(table, selectColumns, matchColumns, matchValues, orderby, false);
      }

      /// <summary>
      /// This method builds a dataset (not distinct) of objects from a table.
      /// </summary>
      /// <param name="table">Table/view.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <param name="orderby">Order by clause.</param>
      /// <param name="whereClause">Where clause addition.</param>
      /// <returns>DataSet</returns>
      protected DataSet GetObjectRecords(DataTable table,
                                         DataColumn[] selectColumns,
                                         DataColumn matchColumn,
                                         string matchValue,
                                         string orderby = null, string whereClause = null)
      {
         return _getObjRecords(table, selectColumns, matchColumn,
                               matchValue, orderby, false, whereClause);
      }

      /// <summary>
      /// This method gets a distinct dataset of objects from a view.
      /// </summary>
      /// <param name="dataSet">DataSet.</param>
      /// <param name="viewName">Name to be used as view.</param>
      /// <param name="tableMapping">Table mapping name.</param>
      /// <param name="selectColumns">Column set to select.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <param name="distinct">True for return of distinct values.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetObjectRecords(DataSet dataSet, string viewName, string tableMapping,
                                         DataColumn[] selectColumns, DataColumn matchColumn,
                                         string matchValue, bool distinct)
      {
         return GetRecords(dataSet, viewName, tableMapping, selectColumns,
                           matchColumn, matchValue,
                           distinct, null, null);
      }

      /// <summary>
      /// This method builds a dataset of objects from a table.
      /// </summary>
      /// <param name="dataSet">DataSet.</param>
      /// <param name="table">Table.</param>
      /// <param name="tableMapping">Table mapping name.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <param name="distinct">True for return of distinct values.</param>
      /// <returns>DataSet</returns>
      protected DataSet GetObjectRecords(DataSet dataSet,
                                        DataTable table,
                                        string tableMapping,
                                        DataColumn[] selectColumns,
                                        DataColumn[] matchColumns,
                                        string[] matchValues,
                                        bool distinct)
      {
         return GetRecords(dataSet, table, tableMapping,
                           selectColumns, matchColumns, matchValues,
                           null, null, distinct, Logical.And);
      }

      #endregion

      #region data set by view methods

      /// <summary>
      /// This method builds a dataset of records in a table/view using a stored procedure.
      /// </summary>
      /// <param name="dataSet">DataSet.</param>
      /// <param name="tableOrViewName">Table or view name.</param>
      /// <param name="tableMapping">Table mapping name.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Values to test for.</param>
      /// <param name="distinct">True for return of distinct values.</param>
      /// <param name="whereClauseAddition">Where clause addition. Must be SQL code
      /// referencing columns in the table/view. e.g. "column2 IS NOT NULL AND column3 = 1"</param>
      /// <param name="orderBy">Order by clause.</param>
      /// <param name="securityColumn">Security column.</param>
      /// <param name="reqPerm">Required permissions level.</param>
      /// <param name="objectType">The scoring subject object type.</param>
      /// <param name="doCheckoutFiltering">Whether to do collection level checkout filtering.</param>
      /// <param name="getCount">Whether to get count of the table contents.</param>
      /// <param name="count">Count of the table contents.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecordsViaStoredProc(DataSet dataSet, string tableOrViewName,
                                                string tableMapping,
                                                DataColumn[] selectColumns,
                                                DataColumn matchColumn, string matchValue,
                                                bool distinct, string whereClauseAddition,
                                                string orderBy, DataColumn securityColumn, ACL.Permission reqPerm,
                                                DORLERIAObjectType objectType, bool doCheckoutFiltering,
                                                bool getCount, out long count)
      {
         // intialize output params
         count = 0;

         // SQL and Connection strings.
         if (database == null)
         {
            throw (new OALException(userDBObjectNull));
         }

         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper db = GetAdoHelper(dbProvider);

         // select
         StringBuilder dbSelect = createViewSelectColumns(tableOrViewName, selectColumns, distinct);

         // row limit
         dbSelect = handleRowLimit(db, dbSelect, RowLimit, distinct);

         // where
         StringBuilder dbWhere = new StringBuilder(" ");
         if (matchColumn != null && matchValue != null && matchValue != "")
         {
            dbWhere.Append(" WHERE (");
            dbWhere.Append(FormatColumnname(matchColumn.ColumnName) + " = " + matchValue + ")");
            if (whereClauseAddition != null && whereClauseAddition != "")
            {
               dbWhere.Append(" AND (" + whereClauseAddition + ")");
            }
         }
         else if (whereClauseAddition != null && whereClauseAddition != "")
         {
            dbWhere.Append(" WHERE (" + whereClauseAddition + ")");
         }
         else
         {
            dbWhere.Append(" WHERE (1 = 1)");
         }
         dbWhere.Append(" ");

         // order by
         StringBuilder dbSuffix = new StringBuilder("ORDER BY ");
         if (orderBy != null && orderBy != "")
         {
            dbSuffix.Append(orderBy);
         }
         else
         {
            dbSuffix = new StringBuilder("");
         }

         IDataParameter[] parms = GetParameterArray(11);
         parms[0] = GetParameter("@select", dbSelect.ToString());
         parms[1] = GetParameter("@where", dbWhere.ToString());
         parms[2] = GetParameter("@suffix", dbSuffix.ToString());
         parms[3] = GetParameter("@securityColumn", FormatColumnname(securityColumn.ColumnName));
         parms[4] = GetParameter("@reqPerm", FormatLiteral((int)reqPerm));
         parms[5] = GetParameter("@type", FormatLiteral((int)objectType));
         parms[6] = GetParameter("@userID", FormatLiteral(DB.User.ID));
         parms[7] = GetParameter("@systemOwnerID", FormatLiteral(UserGrp.SystemObjectOwnerID));
         parms[8] = GetParameter("@checkoutFilter", doCheckoutFiltering ? 1 : 0);
         parms[9] = GetParameter("@countViewName", getCount ? FormatViewname(tableOrViewName) : "");
         parms[10] = GetOutputParameter("@docCount", DbType.Int64);

         DataSet outputSet = GetRecords(dataSet, "fsp_GetRecords",
                                        new string[] { tableMapping }, parms, false);
         if (parms[10].Value != DBNull.Value)
         {
            count = (long)parms[10].Value;
         }
         return outputSet;
      }

      /// <summary>
      /// This method gets the count of records in a table or view with multiple conditions using a stored procedure.
      /// </summary>
      /// <param name="tableOrView">Table or view.</param>
      /// <param name="matchColumns">Columns to test for a match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <param name="logicalOptions">Logical option.</param>
      /// <param name="operators">Search operator option.</param>
      /// <param name="securityColumn">Security column.</param>
      /// <param name="reqPerm">Required permissions level.</param>
      /// <param name="objectType">The scoring subject object type.</param>
      /// <param name="doCheckoutFiltering">Whether to do collection level checkout filtering.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetCountViaStoredProc(DataTable tableOrView,
                                              DataColumn[] matchColumns,
                                              string[] matchValues,
                                              string[] logicalOptions,
                                              string[] operators, DataColumn securityColumn,
                                              ACL.Permission reqPerm, DORLERIAObjectType objectType,
                                              bool doCheckoutFiltering)
      {
         // SQL and Connection strings.
         if (database == null)
         {
            throw (new OALException(userDBObjectNull));
         }
         DataSet dsOutput = new DataSet();
         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper db = GetAdoHelper(dbProvider);

         // select
         StringBuilder dbSelect = new StringBuilder("SELECT Count(*) FROM ");
         dbSelect.Append(FormatTablename(tableOrView.TableName));
         dbSelect.Append(" WITH (NOLOCK)");

         StringBuilder dbWhere = createMultipleWhereCondition(tableOrView,
                                                               matchColumns, matchValues, logicalOptions,
                                                               operators);

         IDataParameter[] parms = GetParameterArray(11);
         parms[0] = GetParameter("@select", dbSelect.ToString());
         parms[1] = GetParameter("@where", dbWhere.ToString());
         parms[2] = GetParameter("@suffix", "");
         parms[3] = GetParameter("@securityColumn", FormatColumnname(securityColumn.ColumnName));
         parms[4] = GetParameter("@reqPerm", FormatLiteral((int)reqPerm));
         parms[5] = GetParameter("@type", FormatLiteral((int)objectType));
         parms[6] = GetParameter("@userID", FormatLiteral(DB.User.ID));
         parms[7] = GetParameter("@systemOwnerID", FormatLiteral(UserGrp.SystemObjectOwnerID));
         parms[8] = GetParameter("@checkoutFilter", doCheckoutFiltering ? 1 : 0);
         parms[9] = GetParameter("@countViewName", "");
         parms[10] = GetOutputParameter("@docCount", DbType.Int64);

         return GetRecords(dsOutput, "fsp_GetRecords",
                           new string[] { "TABLE" }, parms, false);
      }

      /// <summary>
      /// This method builds a dataset of unmapped records from a table/view using a stored procedure.
      /// </summary>
      /// <param name="tableMapping">Table mapping name.</param>
      /// <param name="tableOrViewName">Table or view name.</param>
      /// <param name="selectSQL">Select SQL.</param>
      /// <param name="whereSQL">Where SQL.</param>
      /// <param name="sortSQL">Sort by SQL.</param>
      /// <param name="folderID">Folder ID.</param>
      /// <param name="securityColumn">Security column.</param>
      /// <param name="searchSubFolders">Whether to search in sub folders.</param>
      /// <param name="inboxDB">Whether DB is inbox DB.</param>
      /// <param name="checkOutFilter">Whether to do collection level checkout filtering.</param>
      /// <param name="getCount">Whether to get count of the table contents.</param>
      /// <param name="count">Count of the table contents.</param>
      /// <param name="outputSQL">Full SQL statement.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetQueryRecordsViaStoredProc(string tableMapping, string tableOrViewName,
                                                     string selectSQL, string whereSQL,
                                                     string sortSQL, string folderID,
                                                     string securityColumn, bool searchSubFolders,
                                                     bool inboxDB, bool checkOutFilter,
                                                     bool getCount, out long count,
                                                     out string outputSQL)
      {
         IDataParameter[] parms = GetParameterArray(14); //add OUTPUT SQL parameter 
         parms[0] = GetParameter("@select", selectSQL);
         parms[1] = GetParameter("@where", whereSQL);
         parms[2] = GetParameter("@sort", sortSQL);
         parms[3] = GetParameter("@folderID", folderID);
         parms[4] = GetParameter("@searchSubFolders", searchSubFolders ? "1" : "0");
         //no permission requirement if user is full admin, or dbadmin
         parms[5] = GetParameter("@reqPerm", DB.User.IsAdministrator || DB.IsUserDBAdmin ? "0" : "1");
         parms[6] = GetParameter("@securityColumn", securityColumn);
         parms[7] = GetParameter("@objectType", inboxDB ? "9" : "3");
         parms[8] = GetParameter("@userID", FormatLiteral(DB.User.ID));
         parms[9] = GetParameter("@systemOwnerID", FormatLiteral(UserGrp.SystemObjectOwnerID));
         parms[10] = GetParameter("@checkoutFilter", checkOutFilter ? "1" : "0");
         parms[11] = GetParameter("@countViewName", getCount ? FormatViewname(tableOrViewName) : "");
         parms[12] = GetOutputParameter("@docCount", DbType.Int64);
         parms[13] = GetOutputParameter("@outputSQL", DbType.String, int.MaxValue);

         var tableMappings = tableMapping != null ? new string[] { tableMapping } : null;

         DataSet dsOutput = GetRecords("fsp_GetQueryTypeRecords",
                                       tableMappings, parms, false);
         if (parms[12].Value != DBNull.Value)
         {
            count = (long)parms[12].Value;
         }
         else
         {
            count = 0;
         }

         if (parms[13].Value != DBNull.Value)
         {
            outputSQL = parms[13].Value.ToString();
         }
         else
         {
            outputSQL = "";
         }

         return dsOutput;
      }

      #endregion


      #region private methods

      private DataSet _getObjRecords(DataTable table,
                                     DataColumn[] selectColumns,
                                     DataColumn[] matchColumns,
                                     string[] matchValues,
                                     string orderby, bool distinct)
      {
         DataSet ds = new DataSet();
         return GetRecords(ds, table, null,
                           selectColumns, matchColumns, matchValues,
                           null, orderby, distinct, Logical.And);
      }

      private DataSet _getObjRecords(DataTable table,
                                     DataColumn[] selectColumns,
                                     DataColumn matchColumn,
                                     string matchValue,
                                     string orderby, bool distinct,
                                     string whereClause)
      {
         string whereClauseAddition;
         if (whereClause == null || whereClause == "")
         {
            whereClauseAddition = null;
         }
         else
         {
            whereClauseAddition = " AND (" + whereClause + ")";
         }
         return GetRecords(new DataTable[] { table }, null,
                           selectColumns, new DataColumn[] { matchColumn },
                           new string[] { matchValue }, whereClauseAddition,
                           null, orderby, distinct);
      }

      protected DataSet GetUDFRecords(string UDFName, params string[] argList)
      {
         if (database == null)
         {
            throw (new OALException(userDBObjectNull));
         }

         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         if (!connectionString.ToUpper().Contains("ENLIST=FALSE;"))
         {
            if (!connectionString.EndsWith(";")) { connectionString += ";"; }
            connectionString += "Enlist=False;";
         }
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper db = GetAdoHelper(dbProvider);

         StringBuilder dbSelect = new StringBuilder("SELECT * FROM " + UDFName + "(");

         for (int i = 0; i < argList.Length; i++)
         {
            dbSelect.Append(argList[i] + ",");
         }

         dbSelect.Remove(dbSelect.Length - 1, 1);

         if (argList.Length > 0)
         {
            dbSelect.Append(")");
         }
         else
         {
            dbSelect.Append("()");
         }

         DataSet resultSet = db.ExecuteDataset(connectionString,
                                               CommandType.Text,
                                               dbSelect.ToString());


         return resultSet;
      }

      /// <summary>
      /// This method gets the timestamp of an object.
      /// </summary>
      /// <param name="timestampColumn">Time stamp.</param>
      /// <param name="objectIDColumn">ID column.</param>
      /// <param name="objectID">ID of the object.</param>
      protected Rowver GetTimestamp(DataColumn timestampColumn, DataColumn objectIDColumn, Guid objectID)
      {
         Rowver timeStamp = new Rowver();
         string selectStmt = "SELECT " + FormatColumnname(timestampColumn.Table.TableName, timestampColumn.ColumnName) +
                             " FROM " + FormatTablename(timestampColumn.Table.TableName) +
                             " WITH (NOLOCK) WHERE " + FormatColumnname(objectIDColumn.Table.TableName, objectIDColumn.ColumnName) +
                             " = " + FormatLiteral(objectID);

         object[] data = GetRow(selectStmt);

         if (data != null && data.Length == 1)
         {
            try
            {
               timeStamp = data[0] != DBNull.Value ? (Rowver)((byte[])data[0]) : new Rowver();
            }
            catch (InvalidCastException)
            {
               timeStamp = new Rowver();
            }
         }

         return timeStamp;
      }

      /// <summary>
      /// This method gets the timestamp of an object.
      /// </summary>
      /// <param name="timestampColumn">Time stamp.</param>
      /// <param name="objectIDColumn">ID column.</param>
      /// <param name="objectID">ID of the object.</param>
      protected Rowver GetTimestamp(DataColumn timestampColumn, DataColumn objectIDColumn, int objectID)
      {
         Rowver timeStamp = new Rowver();
         string selectStmt = "SELECT " + FormatColumnname(timestampColumn.Table.TableName, timestampColumn.ColumnName) +
                             " FROM " + FormatTablename(timestampColumn.Table.TableName) +
                             " WITH (NOLOCK) WHERE " + FormatColumnname(objectIDColumn.Table.TableName, objectIDColumn.ColumnName) +
                             " = " + FormatLiteral(objectID);

         object[] data = GetRow(selectStmt);

         if (data != null && data.Length == 1)
         {
            try
            {
               timeStamp = data[0] != DBNull.Value ? (Rowver)((byte[])data[0]) : new Rowver();
            }
            catch (InvalidCastException)
            {
               timeStamp = new Rowver();
            }
         }

         return timeStamp;
      }

      /// <summary>
      /// This method gets the ID of an object.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="idColumn">ID column.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <returns>Guid</returns>
      protected Guid GetID(DataTable table, DataColumn idColumn,
                           DataColumn matchColumn, string matchValue)
      {
         Guid id = Guid.Empty;

         object[] data = GetRow(table, new DataColumn[] { idColumn }, matchColumn, matchValue);

         if (data != null && data.Length == 1)
         {
            try
            {
               id = data[0] != DBNull.Value ? (Guid)data[0] : Guid.Empty;
            }
            catch (InvalidCastException)
            {
               id = Guid.Empty;
            }
         }

         return id;
      }

      /// <summary>
      /// This method gets the ID of an object.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="idColumn">ID column.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <returns>Guid</returns>
      protected Guid GetID(DataTable table, DataColumn idColumn,
                           DataColumn[] matchColumns, params string[] matchValues)
      {
         Guid id = Guid.Empty;

         object[] data = GetRow(table, new DataColumn[] { idColumn }, matchColumns, matchValues);

         if (data != null && data.Length == 1)
         {
            try
            {
               id = data[0] != DBNull.Value ? (Guid)data[0] : Guid.Empty;
            }
            catch (InvalidCastException)
            {
               id = Guid.Empty;
            }
         }

         return id;
      }

      /// <summary>
      /// This method gets the string of an object.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="stringColumn">String column.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <returns>String</returns>
      protected string GetString(DataTable table, DataColumn stringColumn,
                                 DataColumn matchColumn, string matchValue)
      {
         string theString = "";

         object[] data = GetRow(table, new DataColumn[] { stringColumn },
                              matchColumn, matchValue);

         if (data != null && data.Length == 1)
         {
            try
            {
               theString = data[0] != DBNull.Value ? (string)data[0] : "";
            }
            catch (InvalidCastException)
            {
               theString = "";
            }
         }

         return theString;
      }

      /// <summary>
      /// This method gets the string of an object.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="stringColumn">String column.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <returns>String</returns>
      protected string GetString(DataTable table, DataColumn stringColumn,
                           DataColumn[] matchColumns, string[] matchValues)
      {
         string theString = "";

         object[] data = GetRow(table, new DataColumn[] { stringColumn },
                              matchColumns, matchValues);

         if (data != null && data.Length == 1)
         {
            try
            {
               theString = data[0] != DBNull.Value ? (string)data[0] : "";
            }
            catch (InvalidCastException)
            {
               theString = "";
            }
         }

         return theString;
      }

      /// <summary>
      /// This method gets the string of an object.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="stringColumn">String column.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <param name="logicalOptions">Logical option.</param>
      /// <param name="operators">Search operator options.</param>
      /// <returns>String</returns>
      protected string GetMaxString(DataTable table, DataColumn stringColumn,
                                    DataColumn[] matchColumns, string[] matchValues,
                                    string[] logicalOptions, string[] operators)
      {
         string theString = "";

         object[] data = GetMaxRow(table, stringColumn,
                                   matchColumns, matchValues,
                                   logicalOptions, operators);

         if (data != null && data.Length == 1)
         {
            try
            {
               theString = data[0] != DBNull.Value ? (string)data[0] : "";
            }
            catch (InvalidCastException)
            {
               theString = "";
            }
         }

         return theString;
      }

      /// <summary>
      /// This method gets the short of an object.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="intColumn">Integer column.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <returns>Short</returns>
      protected short GetShort(DataTable table, DataColumn intColumn, DataColumn matchColumn,
                               string matchValue)
      {
         short num = 0;

         object[] data = GetRow(table, new DataColumn[] { intColumn },
                              matchColumn, matchValue);

         if (data != null && data.Length == 1)
         {
            try
            {
               num = (short)(data[0] != DBNull.Value ? (short)data[0] : (short)0);
            }
            catch (InvalidCastException)
            {
               num = 0;
            }
         }

         return num;
      }

      /// <summary>
      /// This method gets the int of an object.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="intColumn">Integer column.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <returns>int</returns>
      protected int GetInt(DataTable table, DataColumn intColumn, DataColumn matchColumn,
                               string matchValue)
      {
         int num = 0;

         object[] data = GetRow(table, new DataColumn[] { intColumn },
                              matchColumn, matchValue);

         if (data != null && data.Length == 1)
         {
            try
            {
               num = data[0] != DBNull.Value ? (int)data[0] : 0;
            }
            catch (InvalidCastException)
            {
               num = 0;
            }
         }

         return num;
      }

      /// <summary>
      /// This method gets the int of an object.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="intColumn">Integer column.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <returns>int</returns>
      protected int GetInt(DataTable table, DataColumn intColumn,
                           DataColumn[] matchColumns, params string[] matchValues)
      {
         int num = 0;

         object[] data = GetRow(table, new DataColumn[] { intColumn },
                              matchColumns, matchValues);

         if (data != null && data.Length == 1)
         {
            try
            {
               num = data[0] != DBNull.Value ? (int)data[0] : 0;
            }
            catch (InvalidCastException)
            {
               num = 0;
            }
         }

         return num;
      }

      /// <summary>
      /// This method gets the generic object from a table/view.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="objColumn">Object column.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <returns>Object</returns>
      protected object GetObject(DataTable table, DataColumn objColumn, DataColumn matchColumn,
                               string matchValue)
      {
         object[] data = GetRow(table, new DataColumn[] { objColumn },
                              new DataColumn[] { matchColumn }, new string[] { matchValue });

         if (data != null && data.Length == 1)
         {
            return data[0];
         }
         else
         {
            return null;
         }
      }

      /// <summary>
      /// This method gets the generic object from a table/view.
      /// </summary>
      /// <param name="table">Table.</param>
      /// <param name="objColumn">Object column.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <returns>Object</returns>
      protected object GetObject(DataTable table, DataColumn objColumn,
                           DataColumn[] matchColumns, string[] matchValues)
      {
         object[] data = GetRow(table, new DataColumn[] { objColumn },
                              matchColumns, matchValues);

         if (data != null && data.Length == 1)
         {
            return data[0];
         }
         else
         {
            return null;
         }
      }
      #endregion

      #region update methods

      /// <summary>
      /// This method to update timestamp (rowver) individually.
      /// </summary>
      /// <param name="timestampColumn">Time stamp column.</param>
      /// <param name="objectIDColumn">ID column.</param>
      /// <param name="objectID">ID of the object to query on.</param>
      protected int UpdateTimestamp(DataColumn timestampColumn,
                                    DataColumn objectIDColumn, Guid objectID)
      {
         string updateStmt = "UPDATE " + FormatTablename(timestampColumn.Table.TableName) +
                             " SET " + FormatColumnname(objectIDColumn.ColumnName) + " = " +
                             FormatColumnname(objectIDColumn.ColumnName) +
                             " WHERE " + FormatColumnname(objectIDColumn.ColumnName) + " = "
                             + FormatLiteral(objectID);
         return ExecuteNonQueryStatement(updateStmt);
      }

      /// <summary>
      /// This method to update timestamp (rowver) individually.
      /// </summary>
      /// <param name="timestampColumn">Time stamp column.</param>
      /// <param name="objectIDColumn">ID column.</param>
      /// <param name="objectID">ID of the object to query on.</param>
      protected int UpdateTimestamp(DataColumn timestampColumn,
                                    DataColumn objectIDColumn, int objectID)
      {
         string updateStmt = "UPDATE " + FormatTablename(timestampColumn.Table.TableName) +
                             " SET " + FormatColumnname(objectIDColumn.ColumnName) + " = " +
                             FormatColumnname(objectIDColumn.ColumnName) +
                             " WHERE " + FormatColumnname(objectIDColumn.ColumnName) + " = "
                             + FormatLiteral(objectID);
         return ExecuteNonQueryStatement(updateStmt);
      }

      /// <summary>
      /// This method to update timestamps (rowver) in batch.
      /// </summary>
      /// <param name="timestampColumn">Time stamp column.</param>
      /// <param name="objectIDColumn">ID column.</param>
      /// <param name="objectIDs">IDs of the objects to query on.</param>
      protected int UpdateTimestamp(DataColumn timestampColumn,
                                    DataColumn objectIDColumn, Guid[] objectIDs)
      {
         return BatchTableUpdate(timestampColumn.Table, objectIDColumn,
                                 objectIDColumn, objectIDs,
                                 FormatColumnname(objectIDColumn.ColumnName));
      }

      #endregion

      #region generic select methods

      protected DataSet GetRecords(string selectStmt, bool useTransactionEnlistment = false)
      {
         if (database == null)
         {
            throw (new OALException(userDBObjectNull));
         }

         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper db = GetAdoHelper(dbProvider);

         if (!useTransactionEnlistment && !connectionString.ToUpper().Contains("ENLIST=FALSE;"))
         {
            if (!connectionString.EndsWith(";")) { connectionString += ";"; }
            connectionString += "Enlist=False;";
         }
         DataSet resultSet = db.ExecuteDataset(connectionString,
                                               CommandType.Text,
                                               selectStmt);

         return resultSet;
      }

      /// <summary>
      /// This method gets records from a dataset using a stored procedure.
      /// </summary>
      /// <param name="dataset">DataSet.</param>
      /// <param name="storedProc">Stored procedure.</param>
      /// <param name="tableMappings">Table mapping name.</param>
      /// <param name="dataParams">Data parameters.</param>
      /// <param name="enforceConstraints">Whether to enforce DataSet constraints.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(DataSet dataset, string storedProc,
                                   string[] tableMappings, IDataParameter[] dataParams, bool enforceConstraints)
      {
         if (database == null)
         {
            throw (new OALException(userDBObjectNull));
         }

         dataset.EnforceConstraints = enforceConstraints;

         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper db = GetAdoHelper(dbProvider);

         db.FillDataset(connectionString, CommandType.StoredProcedure, storedProc, dataset,
                        tableMappings, dataParams);
         return dataset;
         
      }

      /// <summary>
      /// This method gets records from a dataset using a stored procedure.
      /// </summary>
      /// <param name="storedProc">Stored procedure.</param>
      /// <param name="tableMappings">Table mapping name.</param>
      /// <param name="dataParams">Data parameters.</param>
      /// <param name="enforceConstraints">Whether to enforce DataSet constraints.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(string storedProc, string[] tableMappings,
                                   IDataParameter[] dataParams, bool enforceConstraints)
      {
         DataSet dataset = new DataSet();
         return GetRecords(dataset, storedProc, tableMappings, dataParams, enforceConstraints);
      }

      /// <summary>
      /// This method gets records from a dataset using a stored procedure.
      /// Uses type based on parameter.
      /// NOTE: If user's type is not derived from DataSet, exception will be thrown.
      /// </summary>
      /// <param name="storedProc">Stored procedure.</param>
      /// <param name="tableMappings">Table mapping name.</param>
      /// <param name="dataParams">Data parameters.</param>
      /// <param name="enforceConstraints">Whether to enforce DataSet constraints.</param>
      /// <param name="type">DataSet type.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(string storedProc, string[] tableMappings,
                                   IDataParameter[] dataParams,
                                   bool enforceConstraints, Type type)
      {
         DataSet dataset = null;

         if (type.BaseType == typeof(DataSet))
         {
            dataset = (DataSet)Activator.CreateInstance(type);
         }
         else
         {
            throw (new OALException(typeNotDerivedFromDataSet));
         }

         return GetRecords(dataset, storedProc, tableMappings, dataParams, enforceConstraints);
      }

      /// <summary>
      /// This method gets records from a dataset using a stored procedure.
      /// </summary>
      /// <param name="dataset">DataSet.</param>
      /// <param name="storedProc">Stored procedure.</param>
      /// <param name="tableMappings">Table mapping name.</param>
      /// <param name="dataParams">Data parameters.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(DataSet dataset, string storedProc, string[] tableMappings,
                                   IDataParameter[] dataParams)
      {
         return GetRecords(dataset, storedProc, tableMappings, dataParams, false);
      }

      /// <summary>
      /// This method gets records from a dataset using the specified sql.
      /// </summary>
      /// <param name="dataSet">DataSet.</param>
      /// <param name="sql">Sql Statement</param>
      /// <param name="tableMappings">Table mapping name.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(DataSet dataSet, string sql, string[] tableMappings)
      {
         if (database == null)
         {
            throw new OALException(userDBObjectNull);
         }

         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper adoHelper = GetAdoHelper(dbProvider);

         adoHelper.FillDataset(connectionString, CommandType.Text, sql, dataSet,
                        tableMappings);
         return dataSet;
      }

      protected DataSet GetRecords(DataSet ds, DataTable[] tables,
                              DataColumn[] columns,  DataColumn[] matchColumns, string[] matchValues,
                              string whereClause, IDataParameter[] dataParams, DataColumn[] sortColumns)
      {
         if (database == null)
         {
            throw (new OALException(userDBObjectNull));
         }

         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper db = GetAdoHelper(dbProvider);

         StringBuilder dbSelect;
         foreach (DataTable table in tables)
         {
            dbSelect = createSingleTableSelectColumns(table, columns);
            dbSelect.Append(createMultipleWhereCondition(table,
                                                         matchColumns, matchValues));
            if (whereClause != null)
            {
               dbSelect.Append(whereClause);
            }

            if (sortColumns != null && sortColumns.Length > 0)
            {
               dbSelect.Append(" ORDER BY ");
               for (int i = 0; i < sortColumns.Length; i++)
               {
                  dbSelect.Append(sortColumns[i].ColumnName + ",");
               }
               dbSelect.Remove(dbSelect.Length - 1, 1);
            }

            db.FillDataset(connectionString, CommandType.Text, dbSelect.ToString(), ds,
                        new string[] { table.TableName }, dataParams);
         }
         return ds;
      }

      #endregion

      #region get data set by view methods

      /// <summary>
      /// This method builds a dataset of rows from a view.
      /// </summary>
      /// <param name="dataSet">DataSet.</param>
      /// <param name="viewName">Name to be used as view.</param>
      /// <param name="tableMapping">Table mapping name.</param>
      /// <param name="selectColumns">Column set to select.</param>
      /// <param name="matchColumn">Column to test for a match.</param>
      /// <param name="matchValue">Value to test for.</param>
      /// <param name="distinct">True for return of distinct values.</param>
      /// <param name="whereClause">Where clause addition. Must be SQL code
      /// referencing columns in the view. e.g. "column2 IS NOT NULL AND column3 = 1"</param>
      /// <param name="orderBy">Order by clause.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(DataSet dataSet, string viewName, string tableMapping, DataColumn[] selectColumns,
                                    DataColumn matchColumn, string matchValue, bool distinct,
                                    string whereClause, string orderBy)
      {
         return GetRecords(dataSet, viewName, tableMapping, selectColumns,
                           new DataColumn[] { matchColumn }, new string[] { matchValue },
                           distinct, whereClause, orderBy);
      }

      /// <summary>
      /// This method builds a dataset of rows from a view.
      /// </summary>
      /// <param name="dataSet">DataSet.</param>
      /// <param name="viewName">Name to be used as view.</param>
      /// <param name="tableMapping">Table mapping name.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <param name="distinct">True for return of distinct values.</param>
      /// <param name="whereClause">Where clause addition. Must be SQL code
      /// referencing columns in the view. e.g. "column2 IS NOT NULL AND column3 = 1"</param>
      /// <param name="orderBy">Order by clause.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(DataSet dataSet, string viewName, string tableMapping, DataColumn[] selectColumns,
                                    DataColumn[] matchColumns, string[] matchValues, bool distinct,
                                    string whereClause, string orderBy)
      {
         if (database == null)
         {
            throw (new OALException(userDBObjectNull));
         }

         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper db = GetAdoHelper(dbProvider);

         StringBuilder dbSelect = createViewSelectColumns(viewName, selectColumns, distinct);
         if (matchColumns != null && matchValues != null && matchColumns.Length > 0
              && matchValues.Length > 0 && matchColumns[0] != null && matchValues[0] != null)
         {
            dbSelect.Append(" WHERE (");
            for (int i = 0; i < matchColumns.Length; i++)
            {
               dbSelect.Append(FormatColumnname(matchColumns[i].ColumnName) + " = " + matchValues[i]);
               if (i < matchColumns.Length - 1)
               {
                  dbSelect.Append(" AND ");
               }
            }
            dbSelect.Append(")");
            if (whereClause != null && whereClause != "")
            {
               dbSelect.Append(" AND (" + whereClause + ")");
            }
         }
         else if (whereClause != null && whereClause != "")
         {
            dbSelect.Append(" WHERE (" + whereClause + ")");
         }
         if (orderBy != null && orderBy != "")
         {
            dbSelect.Append(" ORDER BY " + orderBy);
         }

         db.FillDataset(connectionString, CommandType.Text, dbSelect.ToString(), dataSet,
                        tableMapping != null ? new string[] { tableMapping } : null);
         return dataSet;
      }

      /// <summary>
      /// This method builds a dataset of rows from multiple tables/views.
      /// </summary>
      /// <param name="dataSet">DataSet.</param>
      /// <param name="tables">Table/view names used.</param>
      /// <param name="tableMappings">Table mappings.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <param name="whereClause">Where clause addition. Must be SQL code
      /// referencing columns in both tables. e.g. " AND table1.column2 IS NOT NULL AND table2.column3 = true"</param>
      /// <param name="joinColumn">Column to join tables.</param>
      /// <param name="orderBy">Order by clause.</param>
      /// <param name="distinct">True for return of distinct values.</param>
      /// <param name="whereConn">Conjunction operator between where clauses.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(DataSet dataSet, DataTable[] tables, string[] tableMappings,
                                   DataColumn[] selectColumns,
                                   DataColumn[] matchColumns, string[] matchValues,
                                   string whereClause, DataColumn joinColumn, string orderBy,
                                   bool distinct, Logical whereConn)
      {
         if (database == null)
         {
            throw (new OALException(userDBObjectNull));
         }

         string connectionString = UseSystemDatabase ? database.SysDBConnectString : database.ConnectString;
         string dbProvider = UseSystemDatabase ? database.SysProvider : database.DbProvider;

         AdoHelper db = GetAdoHelper(dbProvider);

         StringBuilder dbSelect = createMultiTableSelectColumns(tables, selectColumns, distinct);
         dbSelect.Append(createWhereAndJoinCondition(tables, matchColumns, matchValues,
                                                      joinColumn, whereClause, orderBy, whereConn));

         db.FillDataset(connectionString, CommandType.Text, dbSelect.ToString(),
                        dataSet, tableMappings);

         return dataSet;
      }

      /// <summary>
      /// This method builds a dataset of rows from a table/view, given a set of join ids.
      ///  </summary>
      /// <param name="dataset">DataSet.</param>
      /// <param name="table">Table.</param>
      /// <param name="tableMapping">Table mapping name.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="orderBy">Order by clause.</param>
      /// <param name="distinct">True for return of distinct values.</param>
      /// <param name="inColumn">Column name of the potentially constained values.</param>
      /// <param name="inRows">The set of rows to constrain the output dataset.</param>
      /// <param name="index">The selectColumn to get the ids to constrain the output dataset.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(DataSet dataset, DataTable table, string tableMapping, DataColumn[] selectColumns,
                                   string orderBy, bool distinct, DataColumn inColumn,
                                   DataRowCollection inRows, int index)
      {
         bool inRowIsGuid = false;
         bool inRowIsInt = false;
         if (inRows != null)
         {
            if (inRows.Count > 0)
            {
               if (inRows[0][index].GetType() == typeof(Guid))
               {
                  inRowIsGuid = true;
               }
               else if (inRows[0][index].GetType() == typeof(int))
               {
                  inRowIsInt = true;
               }
            }
         }

         StringBuilder idsToRetrieve = new StringBuilder("");

         if (inRows != null)
         {
            for (int i = 0; i < inRows.Count; i++)
            {
               if (inRowIsGuid)
               {
                  idsToRetrieve.Append(FormatLiteral((Guid)inRows[i][index]) + ",");
               }
               else if (inRowIsInt)
               {
                  idsToRetrieve.Append(FormatLiteral((int)inRows[i][index]) + ",");
               }
               else
               {
                  idsToRetrieve.Append(FormatLiteral((string)inRows[i][index]) + ",");
               }
            }
         }

         string whereClauseAddition;
         if (idsToRetrieve.Length > 1)
         {
            idsToRetrieve.Remove(idsToRetrieve.Length - 1, 1);

            whereClauseAddition = " WHERE " + FormatColumnname(table.TableName, inColumn.ColumnName)
                                + " IN (" + idsToRetrieve + ")";
         }
         else
         {
            whereClauseAddition = null;
         }

         return GetRecords(dataset, table, tableMapping, selectColumns,
                           null, null,
                           whereClauseAddition, orderBy, distinct);
      }

      /// <summary>
      /// This method builds a dataset of rows from multiple tables/views.
      /// NOTE: The Dataset column mapping doesn't work well with way we are using the dataset (requires an outer join,
      /// missing some of the necessary information to build the dataset and its relationships).
      /// </summary>
      /// <param name="tables">Table/view names used.</param>
      /// <param name="tableMappings">Table mappings.</param>
      /// <param name="selectColumns">Columns to select.</param>
      /// <param name="matchColumns">Columns to make match.</param>
      /// <param name="matchValues">Values to test for.</param>
      /// <param name="whereClause">Where clause addition. Must be SQL code
      /// referencing columns in both tables. e.g. " AND table1.column2 IS NOT NULL AND table2.column3 = true"</param>
      /// <param name="joinColumn">Column to join tables.</param>
      /// <param name="orderBy">Order by clause.</param>
      /// <param name="distinct">True for return of distinct values.</param>
      /// <returns>DataSet.</returns>
      protected DataSet GetRecords(DataTable[] tables, string[] tableMappings, DataColumn[] selectColumns,
                                    DataColumn[] matchColumns, string[] matchValues,
                                    string whereClause, DataColumn joinColumn, string orderBy, bool distinct)
      {
         DataSet dataSet = new DataSet();
         return GetRecords(dataSet, tables, tableMappings, selectColumns, matchColumns, matchValues,
                            whereClause, joinColumn, orderBy, distinct, Logical.Or);
      }

      #endregion

      #endregion
   }
}

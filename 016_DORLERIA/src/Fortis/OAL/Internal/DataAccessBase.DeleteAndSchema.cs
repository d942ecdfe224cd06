using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// This class provides methods for performing operations on a database.  This includes abilty to load, update, and delete data. Also inlcudes methods for create and alter tables and views.
	/// </summary>
	public abstract partial class DataAccessBase
	{
		/// <summary>
		/// This method updates multiple <see cref="DataTable">DataTable</see> objects from a single database connection.  
		/// Would like to have this as public, but could not because isSolution, and other modules are not set up to support the 
		/// metadata database.  Can not changed their classes.
		/// </summary>
		/// <param name="tables">Multiple <see cref="DataTable">DataTable</see> objects to be updated.</param>
		/// <returns>Number of rows affected.</returns>
		/// <exception cref="OALException">Thrown when unable to update loaded data.</exception>
		protected int[] UpdateDataTableRecords(DataTable[] tables)
		{
			// The open connection is shared by every table in the array and is closed in the
			// finally block whether or not an update failed.
			IDbConnection dbConnection = null;
			// One count per input table, in the same order; a null or empty table keeps its entry
			// at 0.
			int[] rowsAffected = new int[tables.Length];

			try
			{
				if (this.database == null)
					throw new OALException(userDBObjectNull);

				string DBConStr = (this.UseSystemDatabase) ? this.database.SysDBConnectString : this.database.ConnectString;
				string DbProvider = (this.UseSystemDatabase == true) ? this.database.SysProvider : this.database.DbProvider;
				AdoHelper adoHelper = GetAdoHelper(DbProvider);

				dbConnection = adoHelper.GetConnection(DBConStr);
				dbConnection.Open();

				// tableCount must advance on every path, the skip included, so each count stays at
				// the index of its own table.
				int tableCount = 0;
				foreach (DataTable dt in tables)
				{
					rowsAffected[tableCount] = 0;
					if (dt == null || dt.Rows.Count == 0)
					{
						tableCount++;
						continue;
					}

					int count = 0;
					// The key column names feed the WHERE part of the generated UPDATE. A table
					// with no primary key gives an empty array here.
					string[] keyColumnNames = new string[dt.PrimaryKey.Length];
					foreach (DataColumn col in dt.PrimaryKey)
						keyColumnNames[count++] = col.ColumnName;

					StringBuilder ablStringBuilder = this.createUpdateParameterizedStmt(dt, keyColumnNames);
					// The array has room for every column plus every key column. Read-only and
					// auto-increment columns are skipped below, so with those present the last
					// slots stay unset.
					IDataParameter[] paramCollection = adoHelper.GetParameter((dt.Columns.Count + dt.PrimaryKey.Length));

					// set the paramaters
					int paramCount = 0;
					foreach (DataColumn col in dt.Columns)
					{
						// Read-only and auto-increment columns get no parameter and are never
						// written.
						if (col.ReadOnly || col.AutoIncrement)
							continue;
						paramCollection[paramCount] = this.GetParameter(adoHelper, "@p" + paramCount.ToString(), col.DataType);
						paramCollection[paramCount].Direction = ParameterDirection.Input;
						paramCount++;
					}

					foreach (DataColumn col in dt.PrimaryKey)
					{
						paramCollection[paramCount] = this.GetParameter(adoHelper, "@p" + paramCount.ToString(), col.DataType);
						paramCollection[paramCount].Direction = ParameterDirection.Input;
						paramCount++;
					}

					// set the update statement with all the param
					DataRowCollection drCollection = dt.Rows;
					// The same parameter objects are reused for every row, with only their values
					// replaced before each call.
					for (int i = 0; i < drCollection.Count; i++)
					{
						// Only Modified rows are sent. Added, Deleted and Unchanged rows are
						// passed over, so this method never inserts or deletes.
						if (drCollection[i].RowState == DataRowState.Modified)
						{
							int j = 0;
							// now set all the params values
							foreach (DataColumn col in dt.Columns)
							{
								// if the column is read only or autoincrement then do not update
								if (col.ReadOnly || col.AutoIncrement)
									continue;

								// The new values come from the Current version of the row.
								paramCollection[j++].Value = drCollection[i][col.ColumnName, DataRowVersion.Current];
							}

							// Key values come from the Original version, so a row whose key was
							// edited is still found by its old key.
							foreach (DataColumn col in dt.PrimaryKey)
								paramCollection[j++].Value = drCollection[i][col.ColumnName, DataRowVersion.Original];

							// now call the update method
							rowsAffected[tableCount] += adoHelper.ExecuteNonQuery(dbConnection, CommandType.Text, ablStringBuilder.ToString(), paramCollection);
						}
					}
					tableCount++;
				}
				return rowsAffected;
			}
			catch (Exception ex)
			{
				// Every failure, including a null database object, is rethrown wrapped in an
				// OALException with the original as the inner exception.
				throw new OALException(ResourceMgr.GetInstance().GetText("UpdDtTblRec"), ex);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();
			}
		}
		
		/// <summary>
		/// This method updates the <see cref="DataTable">DataTable</see> object from database connection.
		/// </summary>
		/// <param name="table">The <see cref="DataTable">DataTable</see> object to be updated.</param>
		/// <returns>Number of rows affected.</returns>
		protected int UpdateDataTableRecords(DataTable table)
		{
			// Wraps one table in an array and returns the single count.
			return this.UpdateDataTableRecords(new DataTable[] { table })[0];
		}

		/// <summary>
		/// This method deletes the <see cref="DataTable">DataTable</see> object from a database.
		/// </summary>
		/// <param name="table">The <see cref="DataTable">DataTable</see> object to be deleted.</param>
		/// <returns>Number of rows affected.</returns>
		protected int DeleteTableRecords(DataTable table)
		{
			// Wraps one table in an array and returns the single count.
			return this.DeleteDataTableRecords(new DataTable[] { table })[0];
		}

		/// <summary>
		/// This method deletes multiple <see cref="DataTable">DataTable</see> objects from a database connection.
		/// </summary>
		/// <param name="tables">Multiple <see cref="DataTable">DataTable</see> objects to be deleted.</param>
		/// <returns>Number of rows affected.</returns>
		/// <exception cref="OALException">Thrown when unable to delete loaded data.</exception>
		protected int[] DeleteDataTableRecords(DataTable[] tables)
		{
			IDbConnection dbConnection = null;
			int[] rowsAffected;

			try
			{
				// One count per input table, in the same order.
				rowsAffected = new int[tables.Length];

				if (this.database == null)
					throw new OALException(userDBObjectNull);

				string DBConStr = (this.UseSystemDatabase) ? database.SysDBConnectString : database.ConnectString;
				string DbProvider = (this.UseSystemDatabase == true) ? database.SysProvider : database.DbProvider;
				AdoHelper adoHelper = GetAdoHelper(DbProvider);

				dbConnection = adoHelper.GetConnection(DBConStr);
				dbConnection.Open();

				int tableCount = 0;
				foreach (DataTable dt in tables)
				{
					rowsAffected[tableCount] = 0;
					if (dt == null || dt.Rows.Count == 0)
					{
						tableCount++;
						continue;
					}

					int count = 0;
					string[] keyColumnNames = new string[dt.PrimaryKey.Length];
					foreach (DataColumn col in dt.PrimaryKey)
						keyColumnNames[count++] = col.ColumnName;

					StringBuilder ablStringBuilder = this.createDeleteParameterizedStmt(dt, keyColumnNames);
					// A delete needs one parameter per key column only, numbered @p0 upward in key
					// order.
					IDataParameter[] paramCollection = adoHelper.GetParameter(keyColumnNames.Length);

					// set the paramaters
					int paramCount = 0;
					foreach (DataColumn col in dt.PrimaryKey)
					{
						paramCollection[paramCount] = this.GetParameter(adoHelper, "@p" + paramCount.ToString(), col.DataType);
						paramCollection[paramCount].Direction = ParameterDirection.Input;
						paramCount++;
					}

					// set the update statement with all the param
					DataRowCollection drCollection = dt.Rows;
					for (int i = 0; i < drCollection.Count; i++)
					{
						// Only rows marked Deleted are sent to the database. Other row states are
						// left alone.
						if (drCollection[i].RowState == DataRowState.Deleted)
						{
							int j = 0;
							// now set all the params values
							foreach (DataColumn col in dt.PrimaryKey)
								paramCollection[j++].Value = drCollection[i][col.ColumnName, DataRowVersion.Original];

							// now call the update method
							rowsAffected[tableCount] += adoHelper.ExecuteNonQuery(dbConnection, CommandType.Text, ablStringBuilder.ToString(), paramCollection);
						}
					}
					tableCount++;
				}
				return rowsAffected;
			}
			catch (Exception ex)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("DelDtTblRec"), ex);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();
			}
		}

		/// <summary>
		/// This method deletes <see cref="DataTable">DataTable</see> object from database.
		/// </summary>
		/// <param name="tableName">Table name of the <see cref="DataTable">DataTable</see> object to be deleted.</param>
		/// <param name="whereColumnName">Column name of the <see cref="DataTable">DataTable</see> object to be deleted.</param>
		/// <param name="whereColumnValue">Column value of the <see cref="DataTable">DataTable</see> object to be deleted.</param>
		/// <returns>Number of rows affected.</returns>
		/// <exception cref="OALException">Thrown when unable to delete loaded data.</exception>
		protected int DeleteDataTableRecords(string tableName, string whereColumnName, string whereColumnValue)
		{
			// Wraps the single table, column and value in arrays and returns the first count.
			return DeleteDataTableRecords(new string[] { tableName }, new string[] { whereColumnName }, new string[] { whereColumnValue })[0];
		}

		/// <summary>
		/// This method deletes multiple <see cref="DataTable">DataTable</see> objects from database.
		/// </summary>
		/// <param name="tableNames">Multiple <see cref="DataTable">DataTable</see> objects to be deleted.</param>
		/// <param name="whereColumnNames">Multiple <see cref="DataTable">DataTable</see> objects, mathcing <see cref="DataColumn">DataColumn</see> objects to be deleted.</param>
		/// <param name="whereColumnValues">Multiple <see cref="DataTable">DataTable</see> objects, mathcing <see cref="DataColumn">DataColumn</see> values to be deleted.</param>
		/// <returns>Number of rows affected.</returns>
		/// <exception cref="OALException">Thrown when unable to delete loaded data.</exception>
		protected int[] DeleteDataTableRecords(string[] tableNames, string[] whereColumnNames, params string[] whereColumnValues)
		{
			IDbConnection dbConnection = null;
			int[] rowsAffected;

			try
			{
				// One count per table name, in the same order.
				rowsAffected = new int[tableNames.Length];

				if (this.database == null)
					throw new OALException(userDBObjectNull);

				string DBConStr = (this.UseSystemDatabase) ? database.SysDBConnectString : database.ConnectString;
				string DbProvider = (this.UseSystemDatabase == true) ? database.SysProvider : database.DbProvider;
				AdoHelper adoHelper = this.GetAdoHelper(DbProvider);

				dbConnection = adoHelper.GetConnection(DBConStr);
				dbConnection.Open();

				int tableCount = 0;
				foreach (string name in tableNames)
				{
					rowsAffected[tableCount] = 0;

					// The same where column names and values are applied to every table in the
					// list.
					StringBuilder ablStringBuilder = this.createDeleteStmt(name, whereColumnNames, whereColumnValues);

					rowsAffected[tableCount] = adoHelper.ExecuteNonQuery(dbConnection, CommandType.Text, ablStringBuilder.ToString());

					// A result of -1 stops the loop at once. The first entry is then set to -1 as
					// the signal, and tables after this one are not touched.
					if (rowsAffected[tableCount] == -1)
					{
						if (rowsAffected != null && rowsAffected.Length > 0)
							rowsAffected[0] = -1;
						return rowsAffected;
					}

					tableCount++;
				}

				return rowsAffected;
			}
			catch (Exception ex)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("DelDtTblRec"), ex);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();
			}
		}

		/// <summary>
		/// This method deletes multiple <see cref="DataTable">DataTable</see> objects from database.
		/// </summary>
		/// <param name="tables">Multiple <see cref="DataTable">DataTable</see> objects to be deleted.</param>
		/// <param name="whereColumns">Multiple <see cref="DataTable">DataTable</see> objects, mathcing <see cref="DataColumn">DataColumn</see> objects to be deleted.</param>
		/// <returns>Number of rows affected.</returns>
		/// <exception cref="OALException">Thrown when unable to delete loaded data.</exception>
		protected int[] DeleteDataTableRecords(DataTable[] tables, DataColumn[] whereColumns)
		{
			IDbConnection dbConnection = null;
			int[] rowsAffected;

			try
			{
				// One count per input table, in the same order.
				rowsAffected = new int[tables.Length];

				if (this.database == null)
					throw new OALException(userDBObjectNull);

				int count = 0;
				// These column names are used for the WHERE part for every table, so each table
				// must have columns with these names.
				string[] keyColumnNames = new string[whereColumns.Length];
				foreach (DataColumn col in whereColumns)
					keyColumnNames[count++] = col.ColumnName;

				string DBConStr = (this.UseSystemDatabase) ? database.SysDBConnectString : database.ConnectString;
				string DbProvider = (this.UseSystemDatabase == true) ? database.SysProvider : database.DbProvider;
				AdoHelper adoHelper = this.GetAdoHelper(DbProvider);

				dbConnection = adoHelper.GetConnection(DBConStr);
				dbConnection.Open();

				int tableCount = 0;
				// Unlike the primary key overload, no table here is checked for null or for having
				// rows.
				foreach (DataTable dt in tables)
				{
					StringBuilder ablStringBuilder = this.createDeleteParameterizedStmt(dt, keyColumnNames);
					IDataParameter[] paramCollection = adoHelper.GetParameter(whereColumns.Length);

					// set the paramaters
					int paramCount = 0;
					foreach (DataColumn col in whereColumns)
					{
						paramCollection[paramCount] = this.GetParameter(adoHelper, "@p" + paramCount.ToString(), col.DataType);
						paramCollection[paramCount].Direction = ParameterDirection.Input;
						paramCount++;
					}

					// set the update statement with all the param
					DataRowCollection drCollection = dt.Rows;
					rowsAffected[tableCount] = 0;
					for (int i = 0; i < drCollection.Count; i++)
					{
						if (drCollection[i].RowState == DataRowState.Deleted)
						{
							int j = 0;
							// now set all the params values
							foreach (DataColumn col in whereColumns)
								paramCollection[j++].Value = drCollection[i][col.ColumnName, DataRowVersion.Original];

							// now call the update method
							rowsAffected[tableCount] += adoHelper.ExecuteNonQuery(dbConnection, CommandType.Text, ablStringBuilder.ToString(), paramCollection);
						}
					}
					tableCount++;
				}
				return rowsAffected;
			}
			catch (Exception ex)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("DelDtTblRec"), ex);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();
			}
		}

		/// <summary>
		/// This method deletes multiple <see cref="DataTable">DataTable</see> objects and matching from multiple <see cref="DataTable">DataTable</see> objects .
		/// </summary>
		/// <param name="tables">Multiple <see cref="DataTable">DataTable</see> objects to be deleted.</param>
		/// <param name="matchColumn">Matching <see cref="DataColumn">DataColumn</see> object to be deleted from multiple <see cref="DataTable">DataTable</see> objects.</param>
		/// <param name="inTable"> <see cref="DataTable">DataTable</see> objects to be deleted from.</param>
		/// <param name="inSelectColumn"> <see cref="DataColumn">DataColumn</see> objects to be deleted from.</param>
		/// <param name="inMatchColumns">Multiple <see cref="DataTable">DataTable</see> objects match columns.</param>
		/// <param name="inMatchValues">Multiple <see cref="DataTable">DataTable</see> objects match values.</param>
		/// <param name="inLogicalOperators">Multiple <see cref="DataTable">DataTable</see> objects logical operators.</param>
		/// <param name="inArithOperators">Multiple <see cref="DataTable">DataTable</see> objects arithmetic operators.</param>
		/// <returns>Number of rows affected.</returns>
		/// <exception cref="OALException">Thrown when unable to delete loaded data.</exception>
		protected int[] DeleteDataTableRecords(DataTable[] tables,
			DataColumn matchColumn,
			DataTable inTable,
			DataColumn inSelectColumn,
			DataColumn[] inMatchColumns,
			string[] inMatchValues,
			string[] inLogicalOperators,
			string[] inArithOperators)
		{
			IDbConnection dbConnection = null;
			int[] rowsAffected;

			try
			{
				rowsAffected = new int[tables.Length];

				if (this.database == null)
					throw new OALException(userDBObjectNull);

				string DBConStr = (this.UseSystemDatabase) ? database.SysDBConnectString : database.ConnectString;
				string DbProvider = (this.UseSystemDatabase == true) ? database.SysProvider : database.DbProvider;
				AdoHelper adoHelper = this.GetAdoHelper(DbProvider);

				// The sub-select is built once from inTable and reused for every table in the
				// loop.
				StringBuilder ablStringBuilder = this.createSingleTableSelectColumns(inTable, new DataColumn[] { inSelectColumn });

				ablStringBuilder.Append(this.createMultipleWhereCondition(inTable, inMatchColumns, inMatchValues, inLogicalOperators, inArithOperators));

				StringBuilder deleteAbl;

				// make the connection to the database
				dbConnection = adoHelper.GetConnection(DBConStr);
				dbConnection.Open();

				int count = 0;
				// Each table gets its own DELETE ... WHERE column IN (sub-select), run on the one
				// shared connection.
				foreach (DataTable dt1 in tables)
				{

					// create the delete statement
					deleteAbl = new StringBuilder("DELETE FROM " + this.FormatTablename(dt1.TableName) + " WHERE" + this.FormatColumnname(matchColumn.ColumnName) + " IN " + "(" + ablStringBuilder.ToString() + ")");

					// delete the data now
					rowsAffected[count] += adoHelper.ExecuteNonQuery(dbConnection, CommandType.Text, deleteAbl.ToString());
					count++;
				}
				return rowsAffected;
			}
			catch (Exception ex)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("DelDtTblRec"), ex);
			}
			finally
			{
				if (dbConnection != null)
					dbConnection.Close();
			}
		}

		/// <summary>
		/// This method creates table indices.
		/// </summary>
		/// <param name="tableName">Table to put the index in.</param>
		/// <param name="columns">.<see cref="DataColumn">DataColumn</see> objects for the table that is being indexed.</param>
		/// <exception cref="OALException">Thrown when unable to create table indices.</exception>
		protected void CreateTableIndices(string tableName, params DataColumn[] columns)
		{
			try
			{
				if (this.database == null)
					throw new OALException(userDBObjectNull);

				string DbProvider = (this.UseSystemDatabase == true) ? database.SysProvider : database.DbProvider;
				string DBConStr = (this.UseSystemDatabase) ? database.SysDBConnectString : database.ConnectString;
				AdoHelper adoHelper = GetAdoHelper(DbProvider);

				// Null or empty columns make this a no-op.
				if (columns != null && columns.Length > 0)
				{
					StringBuilder strBuilder;
					foreach (DataColumn column in columns)
					{
						// The index is named after the column. Quotes in the name are doubled so
						// it fits inside the string literal. Any old index of that name is dropped
						// before it is created again, so running this twice does not fail on a
						// duplicate.
						strBuilder = new StringBuilder("IF EXISTS (SELECT indid FROM sysindexes WHERE name = '" + column.ColumnName.Replace("'", "''") + "' and id = OBJECT_ID('" + tableName.Replace("'", "''") + "')) DROP INDEX " + this.FormatColumnname(tableName, column.ColumnName));
						// FOR SQL Server
						strBuilder.Append("Create INDEX " + this.FormatColumnname(column.ColumnName) + " ON ");
						strBuilder.Append(this.FormatTablename(tableName) + " (" + FormatColumnname(column.ColumnName) + ")");
						adoHelper.ExecuteNonQuery(DBConStr, CommandType.Text, strBuilder.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are wrapped in OALSafeException, not in the OALException the other
				// methods use.
				throw new OALSafeException(ResourceMgr.GetInstance().GetText("CreateTypeIndexFailure"), ex);
			}
		}

		/// <summary>
		/// This method drops the indices on a specific table/
		/// </summary>
		/// <param name="tableName">Table to put the index in.</param>
		/// <param name="columns">.<see cref="DataColumn">DataColumn</see> objects for the table that is being indexed.</param>
		/// <exception cref="OALException">Thrown when unable to drop table indexes.</exception>
		protected void DropTableIndices(string tableName, params DataColumn[] columns)
		{
			// Unlike CreateTableIndices, errors here are not wrapped and reach the caller as
			// thrown.
			if (this.database == null)
				throw new OALException(userDBObjectNull);
			string DbProvider = (this.UseSystemDatabase == true) ? this.database.SysProvider : this.database.DbProvider;
			string DBConStr = (this.UseSystemDatabase) ? this.database.SysDBConnectString : this.database.ConnectString;
			AdoHelper adoHelper = GetAdoHelper(DbProvider);
			if (columns != null && columns.Length > 0)
			{
				StringBuilder strBuilder;
				foreach (DataColumn column in columns)
				{
					// FOR SQL Server
					strBuilder = new StringBuilder("IF EXISTS (SELECT indid FROM sysindexes WITH (NOLOCK) WHERE name = '" + column.ColumnName.Replace("'", "''") + "' and id = OBJECT_ID('" + tableName.Replace("'", "''") + "')) DROP INDEX " + this.FormatColumnname(tableName, column.ColumnName));
					adoHelper.ExecuteNonQuery(DBConStr, CommandType.Text, strBuilder.ToString());
				}
			}
		}
		
		/// <summary>
		/// This method create database objects from a sql script.
		/// </summary>
		/// <param name="script">Name of sql file to create objects from.</param>
		/// <param name="dbConnectString">Database connecttion string used to create objects.</param>
		/// <exception cref="OALException">Thrown when error encountered while creating database object script.</exception>
		protected void CreateDatabaseObjectsFromScript(string script, string dbConnectString)
		{
			IDbConnection databaseConnection = null;
			StreamReader sr = null;
			try
			{
				string fileName = "";
				string resName = "";
				// Get the assembly information
				Assembly a = Assembly.GetExecutingAssembly();

				// Get the assembly info
				string[] rName = a.GetManifestResourceNames();

				// Resource names are matched case-insensitively by substring, and the first match
				// wins. A short script name can therefore match a longer resource name.
				for (int i = 0; i < rName.Length; i++)
				{
					string temp = rName[i].ToUpper();
					if (temp.IndexOf(script.ToUpper()) != -1)
					{
						resName = rName[i];
						break;
					}
				}

				// With no embedded match, the script is looked up in the directory of the
				// executing assembly. If it is not there either, the method throws DBScrNotFound.
				if (resName == "")
				{
					string path = a.Location;
					path = path.Substring(0, path.LastIndexOf("\\") + 1);
					fileName = path + script;
					// make sure the script exists on this machine
					if (!File.Exists(fileName))
						throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("DBScrNotFound"), script));
				}

				// if the file is inside of this DLL, read it from there
				if (resName != "")
					sr = new StreamReader(a.GetManifestResourceStream(resName));
				else
					sr = new StreamReader(fileName);

				// get the connection to the database
				databaseConnection = GetConnection(dbConnectString);

				string line;
				StringBuilder strBuilder = new StringBuilder();

				// All batches run inside one TransactionScope. Complete is reached only after
				// every batch has run, so a failing batch leaves the scope uncompleted.
				using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
				{
					// read the file and create database objects
					while ((line = sr.ReadLine()) != null)
					{
						// A batch ends only at a line that is exactly "GO", matched
						// case-sensitively with no surrounding spaces. Text after the last GO line
						// is never executed.
						if (line == "GO")
						{
							// Tabs become spaces before each batch is run.
							strBuilder.Replace('\t', ' ');
							this.ExecuteNonQueryStatement(databaseConnection, strBuilder.ToString());
							// The builder is cleared so the next batch starts empty.
							strBuilder.Remove(0, strBuilder.Length);
						}
						else
							strBuilder.Append(line + Environment.NewLine);
					}

					scope.Complete();
				}
			}
			catch (Exception ex)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("CrtDBObjScript"), ex);
			}
			finally
			{
				// The reader and the connection are closed here on both success and failure.
				if (sr != null)
					sr.Close();
				if (databaseConnection != null)
					databaseConnection.Close();
			}
		}

		/// <summary>
		/// This method returns the DBMX Type for a specific column.
		/// </summary>
		/// <param name="dalHelper"><see cref="AdoHelper">AdoHelper</see> object.</param>
		/// <param name="column"><see cref="DataColumn">DataColumn</see> object to retrieve the DBMX type from.</param>
		/// <returns>DBMX type (string).</returns>
		private string addDBMSType(AdoHelper dalHelper, DataColumn column)
		{
			//column data type - "Character" or "Integer" or "Real Number" or "Short Integer" or "Date" / "Date/Time" or "Currency" or "ID" or "Unicode Character or Unicode String" or "Decimal"
			string columnType = column.ExtendedProperties["DataType"].ToString();
			// Identity counts only when the extended property equals boolean true; a missing
			// property means no identity.
			bool identity;
			if (column.ExtendedProperties.Contains("Identity"))
				identity = column.ExtendedProperties["Identity"].Equals(true);
			else
				identity = false;
			// Each result has a leading and a trailing space, so it can be appended straight after
			// a column name. Example: a Character column with MaxLength 50 gives " varchar(50) ".
			if (dalHelper.IsSQLServer)
			{
				switch (columnType)
				{
					case "Character":
						return " varchar(" + column.MaxLength + ") ";
					case "Currency":
						return " money ";
					case "Date":
					case "Date/Time":
						return " datetime ";
					case "Decimal":
						{
							// Decimal columns must also carry "Precision" and "Scale" extended
							// properties. For precision 18 and scale 2 the result is "
							// decimal(18,2) ".
							string precision = column.ExtendedProperties["Precision"].ToString();
							string scale = column.ExtendedProperties["Scale"].ToString();
							return " decimal(" + precision + "," + scale + ") ";
						}
					case "ID":
						return " uniqueidentifier ";
					case "Integer":
						if (identity)
							return " int IDENTITY ";
						else
							return " int ";
					case "Real Number":
						return " real ";
					case "Short Integer":
						if (identity)
							return " smallint IDENTITY ";
						else
							return " smallint ";
					case "Unicode Character":
						return " nvarchar(" + column.MaxLength + ") ";
				}
			}
			else if (dalHelper.IsOracle)
			{
				switch (columnType)
				{
					case "Character":
						return " varchar(" + column.MaxLength + ") ";
					case "Currency":
						return " money ";
					case "Date":
					case "Date/Time":
						return " datetime ";
					case "Decimal":
						{
							string precision = column.ExtendedProperties["Precision"].ToString();
							string scale = column.ExtendedProperties["Scale"].ToString();
							return " decimal(" + precision + "," + scale + ") ";
						}
					case "ID":
						return " uniqueidentifier ";
					case "Integer":
						return " int ";
					case "Real Number":
						return " real ";
					case "Short Integer":
						return " smallint ";
					case "Unicode Character":
						return " nvarchar(" + column.MaxLength + ") ";
				}
			}
			// An unknown type, or a provider that is neither SQL Server nor Oracle, gives an empty
			// string. The column name is then left with no type.
			return "";
		}

		/// <summary>
		/// This method creates a database table with the specified columns.
		/// </summary>
		/// <param name="tableName">Name of the table to be created.</param>
		/// <param name="columns">Column objects to add to the table.  The columns are created in the order of addition</param>
		/// <param name="primaryKeyColumn"><see cref="DataColumn">DataColumn</see> object that is the primary key of the table.</param>
		/// <exception cref="OALException">Thrown when unable to create table.</exception>
		protected void CreateTable(string tableName, DataColumn[] columns, DataColumn primaryKeyColumn)
		{
			// UseSpecificDBName is forced to true while the SQL is built and restored in the
			// finally block, even when creation fails.
			bool tempUseSpecific = this.UseSpecificDBName;
			try
			{
				using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
				{
					if (this.database == null)
						throw new OALException(userDBObjectNull);

					this.UseSpecificDBName = true;

					string DbProvider = (this.UseSystemDatabase == true) ? database.SysProvider : database.DbProvider;
					string DBConStr = (this.UseSystemDatabase) ? database.SysDBConnectString : database.ConnectString;
					// "Enlist=False;" is appended so this connection does not join the ambient
					// transaction. The check is case-insensitive but looks for the trailing
					// semicolon. Example: "Server=s;Database=d" becomes
					// "Server=s;Database=d;Enlist=False;".
					if (!DBConStr.ToUpper().Contains("ENLIST=FALSE;"))
					{
						if (!DBConStr.EndsWith(";"))
						{
							DBConStr += ";";
						}
						DBConStr += "Enlist=False;";
					}
					AdoHelper adoHelper = GetAdoHelper(DbProvider);

					StringBuilder strBuilder = new StringBuilder("CREATE TABLE " + this.FormatTablename(tableName) + " ( ");

					// The columns are created in array order. Each column adds a trailing comma.
					foreach (DataColumn column in columns)
					{
						strBuilder.Append(FormatColumnname(column.ColumnName) + addDBMSType(adoHelper, column));
						if (!column.AllowDBNull)
							strBuilder.Append(" NOT NULL,");
						else
							strBuilder.Append(",");
					}

					// without a primary key drop the trailing comma
					if (primaryKeyColumn == null)
						strBuilder.Remove(strBuilder.Length - 1, 1);
					else
						strBuilder.Append(" PRIMARY KEY (" + FormatColumnname(primaryKeyColumn.ColumnName) + ")");

					strBuilder.Append(")");

					adoHelper.ExecuteNonQuery(DBConStr, CommandType.Text, strBuilder.ToString());
					scope.Complete();
				}
			}
			catch (Exception ex)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("CreateTypeTableFailure"), ex);
			}
			finally
			{
				this.UseSpecificDBName = tempUseSpecific;
			}
		}

		/// <summary>
		/// This method add and/or drops table columns. To use to alter the database table.
		/// </summary>
		/// <param name="tableName">Name of the table to be altered.</param>
		/// <param name="addColumns">Column objects to add to the table.</param>
		/// <param name="deleteColumns">Column objects to delete from the table.</param>
		/// <exception cref="OALException">Thrown when unable to add and/or drop table columns.</exception>
		protected void AddDropTableColumns(string tableName, DataColumn[] addColumns, DataColumn[] deleteColumns)
		{
			try
			{
				if (this.database == null)
					throw new OALException(userDBObjectNull);

				string DbProvider = (this.UseSystemDatabase == true) ? this.database.SysProvider : this.database.DbProvider;
				string DBConStr = (this.UseSystemDatabase) ? this.database.SysDBConnectString : this.database.ConnectString;
				AdoHelper adoHelper = GetAdoHelper(DbProvider);

				// The flags record whether any column actually passed the existence check, so no
				// empty ALTER statement is sent.
				bool isAddValid = false;
				bool isDeleteValid = false;
				StringBuilder addStringBuilder = null, deleteStringBuilder = null;

				// if columns need to be added then create the ALTER ADD statement
				if (addColumns != null && addColumns.Length > 0)
				{
					addStringBuilder = new StringBuilder("ALTER TABLE " + FormatTablename(tableName) + " ADD ");
					foreach (DataColumn column in addColumns)
					{
						// make sure that the column does not already exist					
						if (!ColumnExists(tableName, column.ColumnName))
						{
							addStringBuilder.Append(FormatColumnname(column.ColumnName) + addDBMSType(adoHelper, column) + ",");
							isAddValid = true;
						}
					}
				}

				// if columns is to be deleted then create the ALTER DROP statement
				if (deleteColumns != null && deleteColumns.Length > 0)
				{
					deleteStringBuilder = new StringBuilder("ALTER TABLE " + FormatTablename(tableName) + " DROP ");
					foreach (DataColumn column in deleteColumns)
					{
						// Only columns that still exist are dropped, so repeated drops do not
						// fail.
						if (ColumnExists(tableName, column.ColumnName))
						{
							deleteStringBuilder.Append(" COLUMN " + FormatColumnname(column.ColumnName) + ",");
							isDeleteValid = true;
						}
					}
				}

				// Adds run before drops, as two separate statements. If the drop fails, the add
				// has already been applied.
				if (isAddValid == true)
				{
					// Drops the trailing comma. Example: "ALTER TABLE t ADD a int ,b int ,"
					// becomes "... b int ".
					addStringBuilder.Remove(addStringBuilder.Length - 1, 1);
					adoHelper.ExecuteNonQuery(DBConStr, CommandType.Text, addStringBuilder.ToString());
				}

				if (isDeleteValid == true)
				{
					deleteStringBuilder.Remove(deleteStringBuilder.Length - 1, 1);
					adoHelper.ExecuteNonQuery(DBConStr, CommandType.Text, deleteStringBuilder.ToString());
				}
			}
			catch (Exception ex)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("ExeNoQryStt"), ex);
			}
		}

		/// <summary>
		/// This method modifys <see cref="DataColumn">DataColumn</see> objects.
		/// </summary>
		/// <param name="tableName">Name of the Table to be Altered.</param>
		/// <param name="modColumns"><see cref="DataColumn">DataColumn</see> objects that are to be modified.</param>
		/// <exception cref="OALException">Thrown when unable to modify dataColumns.</exception>
		protected void AlterColumns(string tableName, DataColumn[] modColumns)
		{
			if (this.database == null)
				throw new OALException(userDBObjectNull);

			string DbProvider = (this.UseSystemDatabase == true) ? database.SysProvider : database.DbProvider;
			string DBConStr = (this.UseSystemDatabase) ? database.SysDBConnectString : database.ConnectString;
			AdoHelper adoHelper = GetAdoHelper(DbProvider);

			// Each column is altered in its own statement. If one fails, the earlier ones stay
			// altered.
			if (modColumns != null && modColumns.Length > 0)
			{
				StringBuilder strBuilder;
				foreach (DataColumn column in modColumns)
				{
					strBuilder = new StringBuilder("ALTER TABLE " + FormatTablename(tableName) + " ALTER COLUMN ");
					strBuilder.Append(FormatColumnname(column.ColumnName) + addDBMSType(adoHelper, column));
					if (!column.AllowDBNull)
						strBuilder.Append(" NOT NULL");
					try
					{
						adoHelper.ExecuteNonQuery(DBConStr, CommandType.Text, strBuilder.ToString());
					}
					catch (Exception sqlEx)
					{
						// The message is kept, but the inner exception passed on is the inner one
						// of the caught exception.
						throw new OALException(sqlEx.Message, sqlEx.InnerException);
					}
				}
			}
		}

		/// <summary>
		/// This method modifys <see cref="DataColumn">DataColumn</see> objects size.
		/// </summary>
		/// <param name="tableName">Table that column is in.</param>
		/// <param name="columnName">Column to be modified.</param>
		/// <param name="dbmsType">Type in DBMS format.</param>
		protected void AlterColumnSize(string tableName, string columnName, string dbmsType)
		{
			if (this.database == null)
				throw new OALException(userDBObjectNull);
			string DbProvider = (this.UseSystemDatabase == true) ? this.database.SysProvider : this.database.DbProvider;
			string DBConStr = (this.UseSystemDatabase) ? this.database.SysDBConnectString : this.database.ConnectString;
			AdoHelper adoHelper = GetAdoHelper(DbProvider);
			StringBuilder strBuilder = new StringBuilder("ALTER TABLE " + FormatTablename(tableName) + " ALTER COLUMN ");
			// dbmsType is appended right after the name, so it must begin with a space, as the
			// values from addDBMSType do.
			strBuilder.Append(FormatColumnname(columnName) + dbmsType);
			adoHelper.ExecuteNonQuery(DBConStr, CommandType.Text, strBuilder.ToString());
		}
		
		#region Create View in Database

		/// <summary>
		/// This method Creates a view in the database.
		/// </summary>
		/// <param name="viewName">Name of the view.</param>
		/// <param name="selectColumns">Array of <see cref="DataColumn">DataColumn</see> objects that will populate the view.DataColumn objects must have a Table defined not null.  In addition they must have the TableName property populated to known the table they are in.</param>
		/// <param name="fromTables">Array of <see cref="DataTable">DataTable</see> objects that will be used in the FROM clause of the select statement.</param>
		/// <param name="joinTable1">First <see cref="DataTable">DataTable</see> object to join with (INNER JOIN statement).  Can be null.</param>
		/// <param name="matchColumn1_1">First matching <see cref="DataColumn">DataColumn</see> object used in the INNER JOIN statement.  Join uses the "=" operation.  Can be null.</param>
		/// <param name="matchColumn1_2">Second matching <see cref="DataColumn">DataColumn</see> object used in the INNER JOIN statement.  Join uses the "=" operation. Can be null.</param>
		/// <param name="joinTable2">Second <see cref="DataTable">DataTable</see> object to join with (INNER JOIN statement).  Can be null.</param>
		/// <param name="matchColumn2_1">First matching <see cref="DataColumn">DataColumn</see> object used in the INNER JOIN statement.  Join uses the "=" operation. Can be null.</param>
		/// <param name="matchColumn2_2">Second matching <see cref="DataColumn">DataColumn</see> object used in the INNER JOIN statement.  Join uses the "=" operation. Can be null.</param>
		/// <param name="leftJoinTable1">First <see cref="DataTable">DataTable</see> object to left outer join with. Can be null.</param>
		/// <param name="matchColumn3_1">First matching <see cref="DataColumn">DataColumn</see> object used in the LEFT OUTER JOIN statement.  Join uses the "=" operation.  Can be null.</param>
		/// <param name="matchColumn3_2">Second matching <see cref="DataColumn">DataColumn</see> object used in the LEFT OUTER JOIN statement.  Join uses the "=" operation. Can be null.</param>
		/// <param name="leftJoinTable2">Second  <see cref="DataTable">DataTable</see> object to left outer join with. Can be null.</param>
		/// <param name="matchColumn4_1">First matching <see cref="DataColumn">DataColumn</see> object used in the LEFT OUTER JOIN statement.  Join uses the "=" operation. Can be null.</param>
		/// <param name="matchColumn4_2">Second matching <see cref="DataColumn">DataColumn</see> object used in the LEFT OUTER JOIN statement.  Join uses the "=" operation. Can be null.</param>
		/// <param name="leftJoinTable3">Third  <see cref="DataTable">DataTable</see> object to left outer join with. Can be null.</param>
		/// <param name="matchColumn5_1">First matching <see cref="DataColumn">DataColumn</see> object used in the LEFT OUTER JOIN statement.  Join uses the "=" operation. Can be null.</param>
		/// <param name="matchColumn5_2">Second matching <see cref="DataColumn">DataColumn</see> object used in the LEFT OUTER JOIN statement.  Join uses the "=" operation. Can be null.</param>
		/// <exception cref="OALException">Thrown when cannot create view.</exception>
		protected void CreateView(string viewName,
			DataColumn[] selectColumns, DataTable[] fromTables,
			DataTable joinTable1, DataColumn matchColumn1_1, DataColumn matchColumn1_2,
			DataTable joinTable2, DataColumn matchColumn2_1, DataColumn matchColumn2_2,
			DataTable leftJoinTable1, DataColumn matchColumn3_1, DataColumn matchColumn3_2,
			DataTable leftJoinTable2, DataColumn matchColumn4_1, DataColumn matchColumn4_2,
			DataTable leftJoinTable3, DataColumn matchColumn5_1, DataColumn matchColumn5_2)
		{
			// UseSpecificDBName is forced to true for the build and restored in the finally block.
			bool tempUseSpecific = this.UseSpecificDBName;
			try
			{
				using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
				{
					if (this.database == null)
						throw new OALException(userDBObjectNull);

					this.UseSpecificDBName = true;

					string DbProvider = (this.UseSystemDatabase == true) ? this.database.SysProvider : this.database.DbProvider;
					string DBConStr = (this.UseSystemDatabase) ? this.database.SysDBConnectString : this.database.ConnectString;
					// The connection is kept out of the ambient transaction, the same way as in
					// CreateTable.
					if (!DBConStr.ToUpper().Contains("ENLIST=FALSE;"))
					{
						if (!DBConStr.EndsWith(";"))
						{
							DBConStr += ";";
						}
						DBConStr += "Enlist=False;";
					}
					AdoHelper adoHelper = GetAdoHelper(DbProvider);

					StringBuilder ablStringBuilder = new StringBuilder("CREATE VIEW " + FormatViewname(viewName) + " AS SELECT ");
					// now add all the parameter names
					foreach (DataColumn column in selectColumns)
					{
						ablStringBuilder.Append(FormatColumnname(column.Table.Prefix, column.Table.TableName, column.ColumnName));
						// A non-empty Caption becomes the column alias in the view.
						if (column.Caption != null && column.Caption != "")
							ablStringBuilder.Append(" AS " + FormatColumnname(column.Caption));
						ablStringBuilder.Append(", ");
					}

					// Removes the final ", ". The same is done after the FROM list.
					ablStringBuilder.Remove(ablStringBuilder.Length - 2, 2);

					// now add the from clause
					ablStringBuilder.Append(" FROM ");
					foreach (DataTable dt in fromTables)
						ablStringBuilder.Append(FormatTablename(dt.TableName) + ", ");

					ablStringBuilder.Remove(ablStringBuilder.Length - 2, 2);

					// now add the inner join clause
					if (joinTable1 != null && matchColumn1_1 != null && matchColumn1_2 != null)
						ablStringBuilder.Append(" INNER JOIN " + FormatTablename(joinTable1.TableName) + " ON " + FormatColumnname(matchColumn1_1.Table.TableName, matchColumn1_1.ColumnName) + " = " + FormatColumnname(matchColumn1_2.Table.TableName, matchColumn1_2.ColumnName));

					if (joinTable2 != null && matchColumn2_1 != null && matchColumn2_2 != null)
						ablStringBuilder.Append(" INNER JOIN " + FormatTablename(joinTable2.TableName) + " ON " + FormatColumnname(matchColumn2_1.Table.TableName, matchColumn2_1.ColumnName) + " = " + FormatColumnname(matchColumn2_2.Table.TableName, matchColumn2_2.ColumnName));

					// now add the left outer join clause
					if (leftJoinTable1 != null && matchColumn3_1 != null && matchColumn3_2 != null)
						ablStringBuilder.Append(" LEFT OUTER JOIN " + FormatTablename(leftJoinTable1.Prefix, leftJoinTable1.TableName) + " ON " + FormatColumnname(matchColumn3_1.Table.Prefix, matchColumn3_1.Table.TableName, matchColumn3_1.ColumnName) + " = " + FormatColumnname(matchColumn3_2.Table.Prefix, matchColumn3_2.Table.TableName, matchColumn3_2.ColumnName));

					if (leftJoinTable2 != null && matchColumn4_1 != null && matchColumn4_2 != null)
						ablStringBuilder.Append(" LEFT OUTER JOIN " + FormatTablename(leftJoinTable2.Prefix, leftJoinTable2.TableName) + " ON " + FormatColumnname(matchColumn4_1.Table.Prefix, matchColumn4_1.Table.TableName, matchColumn4_1.ColumnName) + " = " + FormatColumnname(matchColumn4_2.Table.Prefix, matchColumn4_2.Table.TableName, matchColumn4_2.ColumnName));

					if (leftJoinTable3 != null && matchColumn5_1 != null && matchColumn5_2 != null)
						ablStringBuilder.Append(" LEFT OUTER JOIN " + FormatTablename(leftJoinTable3.Prefix, leftJoinTable3.TableName) + " ON " + FormatColumnname(matchColumn5_1.Table.Prefix, matchColumn5_1.Table.TableName, matchColumn5_1.ColumnName) + " = " + FormatColumnname(matchColumn5_2.Table.Prefix, matchColumn5_2.Table.TableName, matchColumn5_2.ColumnName));

					adoHelper.ExecuteNonQuery(DBConStr, CommandType.Text, ablStringBuilder.ToString());

					scope.Complete();
				}
			}
			catch (Exception ex)
			{
				// an existing view of that name is left as it is
				if (ex is SqlException && (ex as SqlException).Number == 2714)
					return;

				throw new OALException(ResourceMgr.GetInstance().GetText("CreateTypeViewFailure"), ex);
			}
			finally
			{
				this.UseSpecificDBName = tempUseSpecific;
			}
		}

		/// <summary>
		/// Builds a CAST expression that converts a column to the given DBMS type.
		/// </summary>
		/// <param name="type">Type of the column</param>
		/// <param name="formattedColumnname">Column name </param>
		/// <param name="column"><see cref="DataColumn">DataColumn</see> object to cast.</param>
		/// <returns>CAST expression (string) with the new DBMS type.</returns>
		/// <exception cref="OALException">Thrown when cannot cast column.</exception>
		private string CastColumnName(string type, string formattedColumnname, DataColumn column)
		{
			// Only the listed types are accepted. "ID" and any other value throw CastTypeErr.
			switch (type)
			{
				case "Character":
					return "CAST(" + formattedColumnname + " AS varchar(" + column.MaxLength + "))";
				case "Currency":
					return "CAST(" + formattedColumnname + " AS money)";
				case "Date":
				case "Date/Time":
					return "CAST(" + formattedColumnname + " AS datetime)";
				case "Decimal":
					{
						// Decimal needs "Precision" and "Scale" extended properties. For 10 and 4
						// this gives "CAST(x AS decimal(10,4))".
						string precision = column.ExtendedProperties["Precision"].ToString();
						string scale = column.ExtendedProperties["Scale"].ToString();
						return "CAST(" + formattedColumnname + " AS decimal(" + precision + "," + scale + "))";
					}
				case "Integer":
					return "CAST(" + formattedColumnname + " AS int)";
				case "Real Number":
					return "CAST(" + formattedColumnname + " AS real)";
				case "Short Integer":
					return "CAST(" + formattedColumnname + " AS smallint)";
				case "Unicode Character":
					return "CAST(" + formattedColumnname + " AS nvarchar(" + column.MaxLength + "))";
				default:
					throw new OALException(ResourceMgr.GetInstance().GetText("CastTypeErr"));
			}
		}

		#endregion
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// This is a base class for Data Access Layer. All consumers of DAL
	/// are expected to inherit this class.
	/// </summary>
	/// <remarks>
	/// This class provides a set of methods, which primarily simplifies 
	/// database access for its 
	/// base classes. Consumers who instantiate class do not have to 
	/// access methods of this class. At the same time, consumers are expected
	/// to wrap the public methods they have defined in one try catch block and log
	/// the exception, if exception occurs.
	/// </remarks>
	public abstract partial class DataAccessBase
	{
		/// <summary>
		/// This method inserts collection of data tables in to corresponding 
		/// database tables.
		/// </summary>
		/// <param name="tables"></param>
		/// <returns></returns>
		protected int[] InsertDataTableRecords(params DataTable[] tables )
		{
			IDbConnection dbConn = null;
			int[] rowsAffected=null;
			IDataParameter[] insertParameters=null;
			StringBuilder insertStmt;
			
			try
			{
				rowsAffected = new int[tables.Length];
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}	

				// Get Connection String

				string ConnectString = UseSystemDatabase
					? database.SysDBConnectString
					: database.ConnectString;
				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);
				
				if( _dbConn == null )
				{
					dbConn = dbProvider.GetConnection ( ConnectString );
					dbConn.Open();
				}
				else
				{
					dbConn = _dbConn;
				}
				// Create return value array to store number of rows affected by each 
				// insert.
				
				int i=0;
				
				// For each data table, construct parameterized insert statement for 
				// all columns.  
				// On the data rows, set the parameters for insert and call the 
				// execute nonquery method to perform database write.
				foreach( DataTable table in tables)
				{
					if(table != null)
					{
						// build parameterized insert statement
						insertStmt = createInsertParameterizedStmt( table );

						// create parameter array and populate parameters. 
						insertParameters = dbProvider.GetParameter( table.Columns.Count );
						int j=0;
						foreach(DataColumn column in table.Columns)
						{
							// don't include readonly or auto-increment columns
							if( !column.ReadOnly && !column.AutoIncrement ) 
							{
								insertParameters[j] = GetParameter ( dbProvider, "@p" + j.ToString(),column.DataType);
								insertParameters[j].Direction = ParameterDirection.Input;
								j++;
							}
						}

						// Get rows in the data table object.
						DataRowCollection rows = table.Rows;
						rowsAffected[i]=0;
						for(int l =0;l<rows.Count;++l)
						{
							if(rows[l].RowState == DataRowState.Added)
							{
                                int m=0;
								foreach(DataColumn column in table.Columns)
								{
									// don't include readonly or auto-increment columns
									if( (!column.ReadOnly) 
										&& (!column.AutoIncrement) ) 
									{
										insertParameters[m++].Value = rows[l][column];
									}
								}
							
								if (_trans == null)
								rowsAffected[i] += dbProvider.ExecuteNonQuery(dbConn,
									CommandType.Text, 
									insertStmt.ToString(), 
									insertParameters);
								else
								rowsAffected[i] += dbProvider.ExecuteNonQuery(_trans,
									CommandType.Text, 
									insertStmt.ToString(), 
									insertParameters);
							}
						}
						i++;
					}
				}
				return rowsAffected;
			}
            catch( Exception dbExc)
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("InsDtTblRec"), dbExc);
            }
			finally
			{
				if(_dbConn == null && dbConn != null)
					dbConn.Close();
			}
		}

		protected int InsertDataTableRecords(DataTable table, DataColumn[] insertColumns )
		{
			int rowsAffected=0;
			IDbConnection dbConn = null;
			
			
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}

				// Get Connection String				
				string ConnectString = UseSystemDatabase
					? database.SysDBConnectString
					: database.ConnectString;
				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);


				dbConn = dbProvider.GetConnection ( ConnectString );
                dbConn.Open();

				// build parameterized insert statement
				StringBuilder insertStmt = createInsertParameterizedStmt( table,insertColumns );

				// create parameter array and populate parameters. 
				IDataParameter[] insertParameters = dbProvider.GetParameter( insertColumns.Length );
				int j=0;
				foreach(DataColumn column in insertColumns)
				{
					// don't include readonly or auto-increment columns
					if( !column.ReadOnly && !column.AutoIncrement ) 
					{
						insertParameters[j] = GetParameter ( dbProvider, "@p" + j.ToString(),column.DataType);
						insertParameters[j].Direction = ParameterDirection.Input;
						j++;
					}
				}

				// Get rows in the data table object.
				DataRowCollection rows = table.Rows;
				rowsAffected=0;
				for(int l =0;l<rows.Count;++l)
				{
					if(rows[l].RowState == DataRowState.Added)
					{
						int m=0;
						foreach(DataColumn column in insertColumns)
						{
							// don't include readonly or auto-increment columns
							if( (!column.ReadOnly) 
								&& (!column.AutoIncrement) ) 
							{
								insertParameters[m++].Value = rows[l][column];
							}
						}
							
						rowsAffected += dbProvider.ExecuteNonQuery(dbConn,
							CommandType.Text, 
							insertStmt.ToString(), 
							insertParameters);
					}
				}
				
				return rowsAffected;
			}
            catch( Exception dbExc)
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("InsDtTblRec"), dbExc);
            }
			finally
			{
				if(dbConn != null)
					dbConn.Close();
			}
		}
		
		/// <summary>
		/// This method updates the records of a data table.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="setColumnsNames"></param>
		/// <param name="setValues"></param>
		/// <param name="whereColumnNames"></param>
		/// <param name="whereColumnValues"></param>
		/// <returns></returns>
		protected int UpdateDataTableRecords(DataTable table,string[] setColumnsNames,
							string[] setValues,string[] whereColumnNames,
							string[] whereColumnValues)
		{
			int rowsAffected;
			
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}	


				// Get Connection String
				string ConnectString = UseSystemDatabase
					? database.SysDBConnectString
					: database.ConnectString;
				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);
				
				// Construct update statement with the column names and values

				StringBuilder updateStmt=createUpdateStmt(table,
					setColumnsNames,setValues);

				if( whereColumnNames != null && whereColumnNames[0] != null && whereColumnNames[0] != "" )
				{
					updateStmt.Append(" WHERE ");
					int index=0;
					foreach( string columnName in whereColumnNames)
					{
						if (whereColumnValues.Length > index &&
							whereColumnValues[index] != null && whereColumnValues[index] != "" )
						{
							updateStmt.Append(FormatColumnname(columnName) + "=");
							updateStmt.Append(whereColumnValues[index] + " AND ");
						}
						index++;
					}

					// Remove the trailing " AND "
					updateStmt.Remove( updateStmt.Length - 5 , 5 );

				}

				// perform database operation.
				if (DbConn != null && Trans != null)
				{
					rowsAffected = dbProvider.ExecuteNonQuery(
						Trans ,	CommandType.Text,updateStmt.ToString() );
				}
				else
				{
					rowsAffected = dbProvider.ExecuteNonQuery(
						ConnectString,	CommandType.Text,updateStmt.ToString() );
						
				}

				return rowsAffected;

			}
            catch( Exception dbExc)
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("UpdDtTblRec"), dbExc);
            }
			
		}

		/// <summary>
		/// This method updates the records of given set of tables.
		/// </summary>
		/// <param name="tables"></param>
		/// <param name="whereColumns"></param>
		/// <returns></returns>
		protected int[] UpdateDataTableRecords(DataTable[] tables, 
			DataColumn[] whereColumns)
		{
			IDbConnection dbConn = null;
			int[] rowsEffected= null;
			string[] whereColumnNames;
			IDataParameter[] parameters = null;
			
			try
			{
				rowsEffected = new int[tables.Length];
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}	
				
				// Get the name of the where columns
				int index =0;
				whereColumnNames = new string[ whereColumns.Length ]; 
				foreach(DataColumn column in whereColumns)
				{
					whereColumnNames[index++] = column.ColumnName;
				}

				// Get Connection String

				string ConnectString = UseSystemDatabase
					? database.SysDBConnectString
					: database.ConnectString;
				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				dbConn = dbProvider.GetConnection ( ConnectString ); 
				
				// create a new connection	
				dbConn.Open();


				// Iterate through all the tables in the DataSet
				int k=0;
				foreach(DataTable table in tables)
				{
					// construct an update statement with the column names and values

					StringBuilder updateStmt= createUpdateParameterizedStmt(table,
						whereColumnNames);

					// add sql parameters for update and where clause.
					parameters = dbProvider.GetParameter(table.Columns.Count 
						+ whereColumns.Length);
					int j =0;
					foreach(DataColumn column in table.Columns)
					{
						// don't include readonly or auto-increment columns
						if( !column.ReadOnly && !column.AutoIncrement ) 
						{
							parameters[j] = GetParameter(dbProvider, "@p" + j.ToString(),column.DataType);
							parameters[j].Direction = ParameterDirection.Input;
							j++;
						}
					}
					foreach(DataColumn column in whereColumns)
					{
						parameters[j] = GetParameter(dbProvider,"@p" + j.ToString(),column.DataType);
						parameters[j].Direction = ParameterDirection.Input;
						j++;
					}


					// get rows
					DataRowCollection rows = table.Rows;
					rowsEffected[k]=0;
					for(int i =0;i<rows.Count;++i)
					{
						if(rows[i].RowState == DataRowState.Modified)
						{
							int l=0;
							
							foreach(DataColumn column in table.Columns)
							{
								// don't include readonly or auto-increment columns
								if( !column.ReadOnly && !column.AutoIncrement ) 
								{
									parameters[l++].Value = rows[i][column.ColumnName,DataRowVersion.Current];
								}
							}

							foreach(DataColumn column in whereColumns)
							{
								parameters[l++].Value = rows[i][column.ColumnName,DataRowVersion.Original];
							}

							// perform database operation.
							rowsEffected[k] += dbProvider.ExecuteNonQuery(
								dbConn,
								CommandType.Text,
								updateStmt.ToString(),
								parameters);
						}
					}
					k++;
				}
				return rowsEffected;
			}
            catch( Exception dbExc)
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("UpdDtTblRec"), dbExc);
            }
            finally
            {
                if( dbConn != null ) dbConn.Close();
            }
		}

		/// <summary>
		/// This method updates the records of given set of tables.
		/// </summary>
		/// <param name="tables"></param>
		/// <param name="whereColumns"></param>
		/// <returns></returns>
		protected int[] UpdateDataTableRecords(DataTable[] tables, string[] tableNames, 
			DataColumn[] columns, DataColumn[] whereColumns)
		{
			IDbConnection dbConn = null;
			int[] rowsEffected= null;
			string[] colNames;
			string[] whereColumnNames;
			IDataParameter[] parameters = null;
			
			try
			{
				rowsEffected = new int[tables.Length];
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}	
				
				// Get the name of the columns
				int index = 0;
				colNames = new string[ columns.Length ]; 
				foreach(DataColumn column in columns)
				{
					colNames[index++] = column.ColumnName;
				}

				// Get the name of the where columns
				index = 0;
				whereColumnNames = new string[ whereColumns.Length ]; 
				foreach(DataColumn column in whereColumns)
				{
					whereColumnNames[index++] = column.ColumnName;
				}

				string ConnectString = UseSystemDatabase
					? database.SysDBConnectString
					: database.ConnectString;
				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				dbConn = dbProvider.GetConnection ( ConnectString );
				
				// create a new connection	
				dbConn.Open();


				// Iterate through all the tables in the DataSet
				int k=0;
				int m=0;
				foreach(DataTable table in tables)
				{
					string tableName;
					if (tableNames != null && tableNames[k] != null && tableNames[k] != "")
					{
						tableName = tableNames[k];
					}
					else
					{
						tableName = table.TableName;
					}
					// construct an update statement with the column names and values
					StringBuilder updateStmt= createUpdateParameterizedStmt( tableName ,colNames,
						whereColumnNames);

					// add sql parameters for update and where clause.
					parameters = dbProvider.GetParameter(columns.Length + whereColumns.Length);
					index = 0;
					foreach(DataColumn column in columns)
					{
						parameters[index] = GetParameter(dbProvider,"@p" + index.ToString(),column.DataType);
						parameters[index].Direction = ParameterDirection.Input;
						index++;
					}
					foreach(DataColumn column in whereColumns)
					{
						parameters[index] = GetParameter(dbProvider,"@p" + index.ToString(),column.DataType);
						parameters[index].Direction = ParameterDirection.Input;
						index++;
					}


					// get rows
					DataRowCollection rows = table.Rows;
					rowsEffected[m]=0;
					for(int i =0;i<rows.Count;++i)
					{
						if(rows[i].RowState == DataRowState.Modified)
						{
							int l=0;
							
							foreach(DataColumn column in columns)
							{
								parameters[l++].Value = rows[i][column.ColumnName,DataRowVersion.Current];
							}

							foreach(DataColumn column in whereColumns)
							{
								parameters[l++].Value = rows[i][column.ColumnName,DataRowVersion.Original];
							}
							
							// perform database operation.
							rowsEffected[m] += dbProvider.ExecuteNonQuery(
								dbConn,
								CommandType.Text,
								updateStmt.ToString(),
								parameters);
						}
					}
					m++;
					k++;
				}
				
				return rowsEffected;
			}
            catch( Exception dbExc)
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("UpdateTableError"), dbExc);
            }
            finally
            {
                if( dbConn != null ) dbConn.Close();
            }
		}

		/// <summary>
		/// This method updates the records of given set of tables.
		/// </summary>
		/// <param name="tables"></param>
		/// <param name="whereColumns"></param>
		/// <returns></returns>
		protected int[] UpdateDataTableRecords(DataTable[] tables, string[] tableNames, 
			DataColumn[] columns, DataColumn[] whereColumns, bool modifiedColumn)
		{
			IDbConnection dbConn = null;
			int[] rowsEffected= null;
			string[] colNames;
			string[] whereColumnNames;
			IDataParameter[] parameters = null;
			
			try
			{
				rowsEffected = new int[tables.Length];
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}	
				
				// Get the name of the columns
				int index = 0;
				colNames = new string[ columns.Length ]; 
				foreach(DataColumn column in columns)
				{
					colNames[index++] = column.ColumnName;
				}

				// Get the name of the where columns
				index = 0;
				whereColumnNames = new string[ whereColumns.Length ]; 
				foreach(DataColumn column in whereColumns)
				{
					whereColumnNames[index++] = column.ColumnName;
				}

				// Get Connection String
				string ConnectString = UseSystemDatabase
					? database.SysDBConnectString
					: database.ConnectString;
				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				dbConn = dbProvider.GetConnection ( ConnectString );
				
				// create a new connection	
				dbConn.Open();


				// Iterate through all the tables in the DataSet
				int k=0;
				int m=0;
				foreach(DataTable table in tables)
				{
					string tableName;
					if (tableNames != null && tableNames[k] != null && tableNames[k] != "")
					{
						tableName = tableNames[k];
					}
					else
					{
						tableName = table.TableName;
					}
					// construct an update statement with the column names and values
					StringBuilder updateStmt= createUpdateParameterizedStmt( tableName ,colNames,
						whereColumnNames);

					// add sql parameters for update and where clause.
					parameters = dbProvider.GetParameter(columns.Length + whereColumns.Length);
					index = 0;
					foreach(DataColumn column in columns)
					{
						parameters[index] = GetParameter(dbProvider,"@p" + index.ToString(),column.DataType);
						parameters[index].Direction = ParameterDirection.Input;
						index++;
					}
					foreach(DataColumn column in whereColumns)
					{
						parameters[index] = GetParameter(dbProvider,"@p" + index.ToString(),column.DataType);
						parameters[index].Direction = ParameterDirection.Input;
						index++;
					}


					// get rows
					DataRowCollection rows = table.Rows;
					rowsEffected[m]=0;
					for(int i =0;i<rows.Count;++i)
					{
						if(rows[i].RowState == DataRowState.Modified)
						{
							int l=0;
							
							foreach(DataColumn column in columns)
							{
								parameters[l++].Value = rows[i][column.ColumnName,DataRowVersion.Current];
							}

							foreach(DataColumn column in whereColumns)
							{
								if (modifiedColumn)
								{
									parameters[l++].Value = rows[i][column.ColumnName,DataRowVersion.Current];
								}
								else
								{
									parameters[l++].Value = rows[i][column.ColumnName,DataRowVersion.Original];
								}
							}
							
							// perform database operation.
							rowsEffected[m] += dbProvider.ExecuteNonQuery(
								dbConn,
								CommandType.Text,
								updateStmt.ToString(),
								parameters);
						}
					}
					m++;
					k++;
				}
				
				return rowsEffected;
			}
            catch( Exception dbExc)
            {
                throw new OALException( ResourceMgr.GetInstance().GetText("UpdateTableError"), dbExc);
            }
            finally
            {
                if( dbConn != null ) dbConn.Close();
            }
		}

		/// <summary>
		/// This method returns list of Guids (Records ID) stored in the 
		/// given pair of table and column name.
		/// </summary>
		/// <param name="tableName">Table Name in the Where clause</param>
		/// <param name="columnName">Column Name in the Select Clause</param>
		/// <returns>List of Guids stored in the given column</returns>
		protected System.Guid[] GetIDs( DataTable table, DataColumn selectColumn, 
			DataColumn[] matchColumns, string[] matchValues, string[] strLogicalOptions,
			string[] strOperators, string sortBy, bool distinct)
		{
			IDataReader dataReader = null;
			IDbConnection conn =  getConnFromHelper( false );
			
			try
			{
				
				// Get a List of Guids and send back to the caller.
				ArrayList list = new ArrayList();

				dataReader = ExecuteReader( conn, table, 
					new DataColumn[]{selectColumn},
					matchColumns, matchValues,strLogicalOptions, strOperators,
					sortBy, distinct);
				while(dataReader.Read())
				{
					list.Add(dataReader.GetGuid(0));
				}
				
				// Convert ArrayList to Guid Array and send it
				Guid[] result = new Guid[list.Count];
				for( int i=0; i<list.Count; ++i)
				{
					result[i] = (Guid)list[i];
				}

				return result;
			}
			finally
			{
				if(dataReader!=null) dataReader.Close();
				conn.Close();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="table"></param>
		/// <param name="selectColumn"></param>
		/// <param name="matchColumn"></param>
		/// <param name="matchValues"></param>
		/// <param name="strLogicalOption"></param>
		/// <param name="sortBy"></param>
		/// <param name="distinct"></param>
		/// <returns></returns>
		protected System.Guid[] GetIDs(DataTable table, DataColumn selectColumn, 
			DataColumn matchColumn, string[] matchValues, string strLogicalOption,
			string sortBy, bool distinct)
		{
			IDataReader dataReader = null;
			IDbConnection conn =  getConnFromHelper( false );
			try
			{
				
				// Get a List of Guids and send back to the caller.
				ArrayList list = new ArrayList();

				dataReader = ExecuteReader( conn, table, 
					new DataColumn[]{selectColumn},
					matchColumn, matchValues,strLogicalOption, 
					sortBy, distinct);
				while(dataReader.Read())
				{
					list.Add(dataReader.GetGuid(0));
				}
				
				// Convert ArrayList to Guid Array and send it
				Guid[] result = new Guid[list.Count];
				for( int i=0; i<list.Count; ++i)
				{
					result[i] = (Guid)list[i];
				}

				return result;
			}
			finally
			{
				if(dataReader!=null) dataReader.Close();
				conn.Close();
			}
		}

		

		/// <summary>
		/// This method returns list of Guids (Records ID) stored in a function that
		/// takes parameters as input.
		/// </summary>
		/// <param name="functionName">Name of the database function</param>
		/// <param name="fieldOffset">field offset of the field returned by
		/// the function that needs to be read.</param>
		/// <param name="functionParams">Parameters to pass to the function</param>
		/// <returns>List of Guids stored in the given column</returns>
		protected System.Guid[] GetIDs( string functionName, int fieldOffset, string[] functionParams)
		{
			IDataReader dataReader = null;
			IDbConnection conn = getConnFromHelper( false );
			try
			{
				
				// Get a List of Guids and send back to the caller.
				ArrayList list = new ArrayList();

				StringBuilder selectStmt = 
					new StringBuilder( "SELECT * FROM " + functionName + "(");
				foreach(string functionParam in functionParams)
				{
					selectStmt.Append(functionParam + ",");
				}

				//Chop off last comma and append ")"
				selectStmt.Remove(selectStmt.Length -1 ,1);
				selectStmt.Append( ")" ); 

				dataReader = ExecuteReader( conn, selectStmt.ToString() );
				while(dataReader.Read())
				{
					list.Add(dataReader.GetGuid(fieldOffset));
				}
				
				// Convert ArrayList to Guid Array and send it
				Guid[] result = new Guid[list.Count];
				for( int i=0; i<list.Count; ++i)
				{
					result[i] = (Guid)list[i];
				}
				
				return result;
			}
			finally
			{
				if(dataReader!=null) dataReader.Close();
				conn.Close();
			}
		}
		/// <summary>
		/// This method returns list of Guids (Records ID) stored in a Stored Procedure that
		/// takes 1 parameter as Guid and returns a list of guids.
		/// </summary>
		/// <param name="storedProcedureName">Name of the database Stored Procedure</param>
		/// <param name="parameter">Parameter to pass to the Stored Procedure</param>
		/// <returns>List of Guids stored in the given column</returns>
		protected System.Guid[] GetIDs( string storedProcedureName, Guid parameter)
		{
			IDataReader dataReader = null;
			IDbConnection conn = getConnFromHelper( false );
			try
			{
				List<Guid> list = new List<Guid>();

				// Use the dataReader built by executeReader
				dataReader = ExecuteReader( conn, storedProcedureName, parameter);
				while(dataReader.Read())
				{
					list.Add(dataReader.GetGuid(0));
					
				}
				Guid[] result = new Guid[list.Count];
				list.CopyTo(result);

				return result;
			}
			finally
			{
				if(dataReader!=null) dataReader.Close();
				conn.Close();
			}
		}

		/// <summary>
		/// This method returns list of strings stored in the 
		/// given pair of table and column name.
		/// </summary>
		/// <param name="table">table to get the records from</param>
		/// <param name="selectColumn">column in the Select Stmt</param>
		/// <param name="matchColumn">column in the where clause</param>
		/// <param name="matchValue"> match value in the where clause</param>
		/// <param name="sortBy">list of column names seperated by comma, 
		/// that should be  used to sort the results</param>
		/// <returns>List of strings stored in the given column</returns>
		protected string[] GetStrings( DataTable table, DataColumn selectColumn , 
			DataColumn matchColumn, string matchValue , string sortBy = null)
		{
			IDataReader dataReader = null;
			IDbConnection conn =  getConnFromHelper( false );
			
			try
			{
				
				// Get a List of strings and send back to the caller.
				ArrayList list = new ArrayList();

				dataReader = ExecuteReader( conn, table, 
					new DataColumn[]{selectColumn},
					matchColumn, matchValue, sortBy);
				while(dataReader.Read())
				{
					list.Add(dataReader.GetString(0));
				}
				
				// Convert ArrayList to String Array and send it
				string[] result = new string[list.Count];
				for( int i=0; i<list.Count; ++i)
				{
					result[i] = (string)list[i];
				}

				return result;
			}
			finally
			{
				if(dataReader!=null) dataReader.Close();
				conn.Close();
			}
		}

		/// <summary>
		/// This method returns list of strings stored in a table valued function
		/// function that takes parameters as input.
		/// </summary>
		/// <param name="functionName">Name of the database function</param>
		/// <param name="fieldOffset">field offset of the field returned by the
		/// function that needs to be read.</param>
		/// <param name="functionParams">Parameters to pass to the function</param>
		/// <returns>List of strings stored in the given column</returns>
		protected string[] GetStrings( string functionName, int fieldOffset, params string[] functionParams)
		{
			IDataReader dataReader = null;
			IDbConnection conn = getConnFromHelper( false );
			try
			{
				
				// Get a List of strings and send back to the caller.
				ArrayList list = new ArrayList();

				StringBuilder selectStmt = 
					new StringBuilder( "SELECT * FROM " + functionName + "(");
				foreach(string functionParam in functionParams)
				{
					selectStmt.Append(functionParam + ",");
				}
				//Chop off last comma and append ")"
				selectStmt.Remove(selectStmt.Length -1 ,1);
				selectStmt.Append( ")" ); 

				dataReader = ExecuteReader( conn, selectStmt.ToString() );
				while(dataReader.Read())
				{
					list.Add(dataReader.GetString(fieldOffset));
				}
				
				// Convert ArrayList to String Array and send it
				string[] result = new string[list.Count];
				for( int i=0; i<list.Count; ++i)
				{
					result[i] = (string)list[i];
				}
				
				return result;
			}
			finally
			{
				if(dataReader!=null) dataReader.Close();
				conn.Close();
			}
		}

		/// <summary>
		/// This method returns list of ints stored in the given pair of 
		/// table and columns
		/// </summary>
		/// <param name="tableName">Table Name in the Where clause</param>
		/// <param name="columnName">Column Name in the Select Clause</param>
		/// <returns>List of ints stored in the given table</returns>
		protected int[] GetInts(DataTable table, DataColumn selectColumn,
								DataColumn matchColumn, string matchValue , 
								string sortBy)
		{
			IDataReader dataReader = null;
			IDbConnection conn = getConnFromHelper( false );
			
			try
			{
				// Get a List of ints and send back to the caller.
				ArrayList list = new ArrayList();
				dataReader = ExecuteReader( conn, table, 
					new DataColumn[]{selectColumn},matchColumn, matchValue , sortBy );
				while(dataReader.Read())
				{
					list.Add(dataReader.GetInt32(0));
				}
				
				// Convert ArrayList to int Array and send it
				int[] result = new int[list.Count];
				for( int i=0; i<list.Count; ++i)
				{
					result[i] = (int)list[i];
				}

				return result;
			}
			finally
			{
				if(dataReader!=null) dataReader.Close();
				conn.Close();
			}
		}

		/// <summary>
		/// This method executes a sql string on a given Database and 
		/// generates a single table and returns it.
		/// </summary>
		/// <param name="table">Table to be matched in the query</param>
		/// <param name="columns">Columns to select</param>
		/// <param name="matchColumn">Column to match</param>
		/// <param name="matchValue">Value to be matched</param>
		/// <param name="orderBy">Order by</param>
		/// <returns></returns>
		protected IDataReader ExecuteReader(IDbConnection conn,DataTable table, DataColumn[] columns, 
									DataColumn matchColumn , string matchValue, string orderBy)
		{
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}

				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				// Construct DB query
				StringBuilder selectStmt = createSingleTableSelectColumns( table ,columns );
				selectStmt.Append(
					createSingleWhereCondition(table, matchColumn, matchValue));
				
				if( orderBy != null && orderBy != "" ) 
				{
					selectStmt.Append(" ORDER BY " + orderBy);
				}

				// Execute query and get results
				return dbProvider.ExecuteReader( conn , CommandType.Text,
					selectStmt.ToString() );

			}
			catch(Exception ex)
			{
				throw new OALException( ResourceMgr.GetInstance().GetText("ExeReader"), ex);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="conn"></param>
		/// <param name="tables"></param>
		/// <param name="selectColumns"></param>
		/// <param name="matchColumns"></param>
		/// <param name="matchValues"></param>
		/// <param name="whereClause"></param>
		/// <param name="joinColumn"></param>
		/// <param name="orderBy"></param>
		/// <param name="distinct"></param>
		/// <param name="whereConn"></param>
		/// <returns></returns>
		protected IDataReader ExecuteReader(IDbConnection conn,DataTable[] tables, DataColumn[] selectColumns, 
			DataColumn[] matchColumns, string[] matchValues, string whereClause, DataColumn joinColumn , 
			string orderBy , bool distinct, Logical whereConn)
		{
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}

				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				// Construct DB query
				StringBuilder selectStmt = createMultiTableSelectColumns(tables, 
					selectColumns, distinct);
				selectStmt.Append(
					createWhereAndJoinCondition(tables,
							matchColumns,
							matchValues, joinColumn, 
							whereClause, 
							orderBy, 
							whereConn));
				
				if( orderBy != null && orderBy != "" ) 
				{
					selectStmt.Append(" ORDER BY " + orderBy);
				}

				// Execute query and get results
				return dbProvider.ExecuteReader( conn, CommandType.Text,
					selectStmt.ToString() );

			}
			catch(Exception ex)
			{
				throw new OALException( ResourceMgr.GetInstance().GetText("ExeReader"), ex);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="conn"></param>
		/// <param name="tables"></param>
		/// <param name="selectColumns"></param>
		/// <param name="matchColumns"></param>
		/// <param name="matchValues"></param>
		/// <param name="whereClause"></param>
		/// <param name="joinColumn"></param>
		/// <param name="orderBy"></param>
		/// <param name="distinct"></param>
		/// <param name="whereConn"></param>
		/// <returns></returns>
		protected IDataReader ExecuteReader(IDbConnection conn,DataTable[] tables, DataColumn[] selectColumns, 
			DataColumn[] matchColumns, string[] matchValues, string whereClause, DataColumn[] joinColumn , 
			string orderBy , bool distinct, Logical whereConn, string[] strOperators)
		{
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}

				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				// Construct DB query
				StringBuilder selectStmt = createMultiTableSelectColumns(tables, 
					selectColumns, distinct);
				selectStmt.Append(
					createWhereAndJoinCondition(tables,
					matchColumns,
					matchValues, joinColumn, 
					whereClause, 
					orderBy, 
					whereConn, strOperators));
				
				if( orderBy != null && orderBy != "" ) 
				{
					selectStmt.Append(" ORDER BY " + orderBy);
				}

				// Execute query and get results
				return dbProvider.ExecuteReader( conn, CommandType.Text,
					selectStmt.ToString() );

			}
			catch(Exception ex)
			{
				throw new OALException( ResourceMgr.GetInstance().GetText("ExeReader"), ex);
			}
		}

		/// <summary>
		/// This method executes a sql string on a given Database and 
		/// generates a single table and returns it.
		/// </summary>
		/// <param name="table">Table to be matched in the query</param>
		/// <param name="columns">Columns to select</param>
		/// <param name="matchColumn">Column to match</param>
		/// <param name="matchValue">Value to be matched</param>
		/// <param name="orderBy">Order by</param>
		/// <returns></returns>
		protected IDataReader ExecuteReader(IDbConnection conn, DataTable table, DataColumn[] columns, 
			DataColumn matchColumn , string matchValue, string orderBy, bool distinct)
		{
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}


				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				// Construct DB query
				StringBuilder selectStmt = createSingleTableSelectColumns( table, 
					columns, distinct );
				selectStmt.Append(
					createSingleWhereCondition(table, matchColumn, matchValue));
				
				if( orderBy != null && orderBy != "" ) 
				{
					selectStmt.Append(" ORDER BY " + orderBy);
				}

				// Execute query and get results
				return dbProvider.ExecuteReader( conn , CommandType.Text,
					selectStmt.ToString() );

			}
			catch(Exception ex)
			{
				throw new OALException( ResourceMgr.GetInstance().GetText("ExeReader"), ex);
			}
		}
		/// <summary>
		/// This method executes a sql string on a given Database and 
		/// generates a single table and returns it.
		/// </summary>
		/// <param name="conn"></param>
		/// <param name="table">Table to be matched in the query</param>
		/// <param name="selectColumns">Columns to aggregate</param>
		/// <param name="aggFunctions">Aggregation Functions</param>
		/// <param name="matchColumns">Colums to match</param>
		/// <param name="matchValues">Values to be matched</param>
		/// <param name="orderBy">Order by</param>
		/// <returns></returns>
		protected IDataReader ExecuteReader(IDbConnection conn,
			DataTable table, 
			DataColumn[] selectColumns,
			string [] aggFunctions, 
			DataColumn[] matchColumns, 
			string[] matchValues, 
			string orderBy)
		{
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}

				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				// Construct DB query
				StringBuilder selectStmt = createSingleTableSelectColumns( table ,
					selectColumns, aggFunctions );
				selectStmt.Append(
					createMultipleWhereCondition(table, matchColumns, matchValues));
				
				if( orderBy != null && orderBy != "" ) 
				{
					selectStmt.Append(" ORDER BY " + orderBy);
				}

				// Execute query and get results
				return dbProvider.ExecuteReader( conn , CommandType.Text,
					selectStmt.ToString() );

			}
			catch(Exception ex)
			{
				throw new OALException( ResourceMgr.GetInstance().GetText("ExeReader"), ex);
			}
		}


		/// <summary>
		/// This method executes a sql string on a given Database and 
		/// generates a single table and returns it.
		/// </summary>
		/// <param name="conn"></param>
		/// <param name="table">Table to be matched in the query</param>
		/// <param name="columns">Columns to select</param>
		/// <param name="matchColumns">Colums to match</param>
		/// <param name="matchValues">Values to be matched</param>
		/// <param name="orderBy">Order by</param>
		/// <returns></returns>
		protected IDataReader ExecuteReader(IDbConnection conn, DataTable table, DataColumn[] columns, 
			DataColumn[] matchColumns, string[] matchValues, string orderBy)
		{
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}

				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				// Construct DB query
				StringBuilder selectStmt = createSingleTableSelectColumns( table ,columns );
				selectStmt.Append(
					createMultipleWhereCondition(table, matchColumns, matchValues));
				
				if( orderBy != null && orderBy != "" ) 
				{
					selectStmt.Append(" ORDER BY " + orderBy);
				}

				// Execute query and get results
				return dbProvider.ExecuteReader( conn , CommandType.Text,
					selectStmt.ToString() );

			}
			catch(Exception ex)
			{
				throw new OALException( ResourceMgr.GetInstance().GetText("ExeReader"), ex);
			}
		}

		/// <summary>
		/// This method gets a connection from the AdoHelper and returns it to the consumer.
		/// </summary>
		/// <param name="useTransactionEnlistment">False to set Enlist=False in the connection string</param>
		/// <returns>IDbConnection</returns>
		protected IDbConnection getConnFromHelper( bool useTransactionEnlistment )
		{
			string ConnectString = UseSystemDatabase
				? database.SysDBConnectString
				: database.ConnectString;

			string DbProvider = UseSystemDatabase
				? database.SysProvider
				: database.DbProvider;

			AdoHelper dbProvider = GetAdoHelper(DbProvider);

			if ( useTransactionEnlistment == false && ConnectString.ToUpper().Contains("ENLIST=FALSE;") == false )
			{
				if( ! ConnectString.EndsWith( ";" ) )
				{
					ConnectString += ";";
				}
				ConnectString += "Enlist=False;";
			}

			IDbConnection conn = dbProvider.GetConnection ( ConnectString );
			conn.Open( );

			return conn;
		}

		protected IDataReader ExecuteReader(IDbConnection conn, String sqlStmt)
		{
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}

				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				// Execute query and get results
				return dbProvider.ExecuteReader( conn , CommandType.Text,sqlStmt );
			}
			catch(Exception ex)
			{
				throw new OALException( ResourceMgr.GetInstance().GetText("ExeReader"), ex);
			}

		}
		/// <summary>
		/// Calls a database stored procedure that returns a result set
		/// that can be read with a datareader.
		/// </summary>
		/// <param name="conn">A database hooked up connection</param>
		/// <param name="spName">the name of a stored procedure in the database</param>
		/// <param name="parameterValues">database operation parameters</param>
		/// <returns>IDataReader datareader containing results</returns>
		protected IDataReader ExecuteReader(IDbConnection conn, String spName, 
			params object [ ] parameterValues)
		{
			try
			{
				if(database == null)
				{
					throw new OALException( userDBObjectNull );
				}

				string DbProvider = UseSystemDatabase
					? database.SysProvider
					: database.DbProvider;

				AdoHelper dbProvider = GetAdoHelper(DbProvider);

				// Execute query and get results
				return dbProvider.ExecuteReader( conn , spName, parameterValues);
			}
			catch(Exception ex)
			{
				throw new OALException( ResourceMgr.GetInstance().GetText("ExeReader"), ex);
			}

		}
		/// <summary>
		/// This method converts the given Operator Array into a string array that contains
		/// appropriate operator for consumption by the SQL Queries
		/// </summary>
		/// <param name="objArrOperators">Array of Abstract Operators</param>
		/// <returns> Array of Strings</returns>
		protected string[] GetArithematicOpeators( Operators[] objArrOperators )
		{
			if(objArrOperators == null || objArrOperators.Length == 0) return null;

			string[] strOperators = new string[objArrOperators.Length];

			for(int i=0;i<objArrOperators.Length;++i)
			{
				switch (objArrOperators[i])
				{
					case Operators.Equal:
						strOperators[i] = "=";
						break;
					case Operators.GreaterThan:
						strOperators[i] = ">";
						break;
					case Operators.LessThan:
						strOperators[i] = "<";
						break;
					case Operators.GreaterThanEqual:
						strOperators[i] = ">=";
						break;
					case Operators.LessThanEqual:
						strOperators[i] = "<=";
						break;
					case Operators.Like:
						strOperators[i] = Operators.Like.ToString();
						break;

				}
			}
			return strOperators;
		}
	}
}

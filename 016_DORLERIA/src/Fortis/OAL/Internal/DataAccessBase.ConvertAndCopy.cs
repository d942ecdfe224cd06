/*
 * Builds SQL text and runs it through an AdoHelper to convert column data, copy and delete index
 * and field-group rows, drop indexes, tables, views and databases, and run statements or stored
 * procedures. Each method takes the provider and connection string from the database object, using
 * the system values when UseSystemDatabase is set, and gets a helper from GetAdoHelper.
 * FormatColumnnameWithCastAsRequired is the step the copy methods share. For each source and
 * destination column pair it returns the source name as is, the name wrapped by CastColumnName, or
 * null, and null drops the pair from both the column list and the select list.
 */
using System;
using System.Collections;
using System.Data;
using DORLERIA.Fortis.Data.DAL;

namespace DORLERIA.Fortis.OAL.Internal
{
	public abstract partial class DataAccessBase
	{
		/// <summary>
		/// Decides how a source column is written in a copy or conversion statement, going by the
		/// "DataType" extended property of both columns, which must be present because its ToString
		/// is called. On SQL Server a pair of the same type keeps the plain name. Any other pair
		/// whose source type is one of the nine listed names goes through CastColumnName with the
		/// destination type, and a source type outside that list gives null. Example: Character of
		/// MaxLength 50 into Character of MaxLength 20 fails the length test, reaches the final
		/// branch and is cast.
		/// </summary>
		private string FormatColumnnameWithCastAsRequired(AdoHelper dalHelper, string tablename, DataColumn srccolumn, DataColumn destcolumn)
		{
			string sourceoaldatatype = srccolumn.ExtendedProperties["DataType"].ToString();
			string destoaldatatype = destcolumn.ExtendedProperties["DataType"].ToString();
			// A null table name gives the bare column name. A table name gives a qualified one,
			// which the UPDATE with a joined primary table needs to show which table a value is
			// read from.
			string srccolumnname = tablename == null ? FormatColumnname(srccolumn.ColumnName) : FormatColumnname(tablename, srccolumn.ColumnName);
			if (dalHelper.IsSQLServer)
			{
				// An equal or larger destination length keeps the name; a shorter destination
				// falls through to the cast branch.
				if ((sourceoaldatatype == "Character" && destoaldatatype == "Character" && destcolumn.MaxLength >= srccolumn.MaxLength))
				{
					return srccolumnname;
				}
				else if (sourceoaldatatype == "Unicode Character" && destoaldatatype == "Unicode Character" && destcolumn.MaxLength >= srccolumn.MaxLength)
				{
					return srccolumnname;
				}
				else if ((sourceoaldatatype == "Currency" && destoaldatatype == "Currency"))
				{
					return srccolumnname;
				}
				else if ((sourceoaldatatype == "Date" || sourceoaldatatype == "Date/Time") && (destoaldatatype == "Date" || destoaldatatype == "Date/Time"))
				{
					return srccolumnname;
				}
				else if (sourceoaldatatype == "Decimal" && destoaldatatype == "Decimal")
				{
					// Precision and scale are compared as the strings stored in the extended
					// properties, so Decimal(10,2) into Decimal(12,2) differs in precision and is
					// cast.
					string srcprecision = srccolumn.ExtendedProperties["Precision"].ToString();
					string srcscale = srccolumn.ExtendedProperties["Scale"].ToString();
					string destprecision = destcolumn.ExtendedProperties["Precision"].ToString();
					string destscale = destcolumn.ExtendedProperties["Scale"].ToString();
					if (srcprecision == destprecision && srcscale == destscale)
					{
						return srccolumnname;
					}
					else
					{
						return CastColumnName(destoaldatatype, srccolumnname, destcolumn);
					}
				}
				else if (sourceoaldatatype == "Integer" && destoaldatatype == "Integer")
				{
					return srccolumnname;
				}
				else if (sourceoaldatatype == "Real Number" && destoaldatatype == "Real Number")
				{
					return srccolumnname;
				}
				else if (sourceoaldatatype == "Short Integer" && destoaldatatype == "Short Integer")
				{
					return srccolumnname;
				}
				else if (sourceoaldatatype == "Character" || sourceoaldatatype == "Unicode Character" ||
					sourceoaldatatype == "Currency" || sourceoaldatatype == "Date" || sourceoaldatatype == "Date/Time" ||
					sourceoaldatatype == "Decimal" || sourceoaldatatype == "Integer" ||
					sourceoaldatatype == "Real Number" || sourceoaldatatype == "Short Integer")
				{
					// Catch-all for mixed pairs whose source type is known, such as Integer into
					// Character; the cast target comes from the destination column.
					return CastColumnName(destoaldatatype, srccolumnname, destcolumn);
				}
			}
			else if (dalHelper.IsOracle)
			{
                // Oracle takes the bare or qualified name for every type pair, with no length or
                // type test.
                return srccolumnname;
			}
			// Reached on SQL Server for a source type outside the list, such as "Boolean", "ID" or
			// "Timestamp" from GetOALTypeFromSystemType, and for any provider other than SQL
			// Server and Oracle. Callers leave such a column out.
			return null;
		}

		/// <summary>
		/// Copies rows into the destination table with one INSERT ... SELECT. The CommonColumnNames
		/// are copied by name, and each srcColumns entry feeds the setColumns entry at the same
		/// index, so setColumns needs at least as many entries as srcColumns. With setColumns null
		/// or empty nothing runs, not even the common columns. Example: with common {ID}, set {A,
		/// B}, and a null result for B, the text is INSERT INTO dest (ID,A) SELECT ID,&lt;source of
		/// A&gt; FROM src, in formatted names.
		/// </summary>
		protected void InsertConvertFieldData(string destTablename, string srcTablename,
			string[] CommonColumnNames, DataColumn[] setColumns, DataColumn[] srcColumns)
		{
			if (database == null)
				throw new OALException(userDBObjectNull);
			string dbProvider = (UseSystemDatabase ?
				database.SysProvider : database.DbProvider);
			string dbConnString = (UseSystemDatabase ?
				database.SysDBConnectString : database.ConnectString);

			AdoHelper dalHelper = GetAdoHelper(dbProvider);

			if ((setColumns != null) && (setColumns.Length > 0))
			{
				ArrayList alSrcCols = new ArrayList();
				//Get the source column names and add the ones that
				//need to be cast to the 'alSrcCols' list
				for (int i = 0; i < srcColumns.Length; i++)
				{
					// A null result is stored as an empty string so alSrcCols keeps one slot per
					// source column and index i still matches setColumns[i] in the two loops
					// below, which both skip empty slots.
					string tmp = FormatColumnnameWithCastAsRequired(dalHelper, srcTablename, srcColumns[i], setColumns[i]);
					if (tmp == null)
						alSrcCols.Add("");
					else
						alSrcCols.Add(tmp);
				}

				System.Text.StringBuilder queryBuf = new System.Text.StringBuilder(
					"INSERT INTO " + FormatTablename(destTablename) + " (");
				// Common columns are formatted without a table name on both sides, so each must
				// exist under the same name in both tables.
				foreach (string cname in CommonColumnNames)
				{
					queryBuf.Append(FormatColumnname(cname) + ",");
				}
				
				//Get the setColumn names for all alSrcCols that are not ""
				for (int i = 0; i < alSrcCols.Count; i++)
				{
					if((i < setColumns.Length) && ((string)alSrcCols[i] != ""))
						queryBuf.Append(FormatColumnname(setColumns[i].ColumnName) + ",");
				}

				queryBuf.Remove(queryBuf.Length - 1, 1);//last comma
				queryBuf.Append(") SELECT ");
				foreach (string colname in CommonColumnNames)
				{
					queryBuf.Append(FormatColumnname(colname) + ",");
				}
				for (int i = 0; i < alSrcCols.Count; i++)
				{
					if ((string)alSrcCols[i] != "")
						queryBuf.Append((string)alSrcCols[i] + ",");
				}
				queryBuf.Remove(queryBuf.Length - 1, 1);//last comma
				queryBuf.Append(" FROM " + FormatTablename(srcTablename));

				// This call is outside any try block, so an exception from ExecuteNonQuery reaches
				// the caller as thrown.
				dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
			}
		}

		/// <summary>
		/// Updates columns from a joined primary table with UPDATE ... SET ... FROM tablename,
		/// primaryTablename WHERE the whereColumnname values of both tables are equal. Each
		/// setColumns entry reads the srcColumns entry at the same index, qualified by
		/// srcTablenames at that index or, when that entry is null, by primaryTablename. Returns 0
		/// on success or when no pair yields a source, and 1 when a provider error was logged.
		/// Example: set {X} from {Y} of the same type gives UPDATE T SET X = P.Y FROM T, P WHERE
		/// T.K = P.K, in formatted names.
		/// </summary>
		protected int UpdateConvertFieldData(string tablename, DataColumn[] setColumns, DataColumn[] srcColumns, string[] srcTablenames, string primaryTablename, string whereColumnname)
		{
			if (database == null)
				throw new OALException(userDBObjectNull);
			string dbProvider = (UseSystemDatabase ?
				database.SysProvider : database.DbProvider);
			string dbConnString = (UseSystemDatabase ?
				database.SysDBConnectString : database.ConnectString);

			AdoHelper dalHelper = GetAdoHelper(dbProvider);

			if ((setColumns != null) && (setColumns.Length > 0))
			{
				// Records whether any assignment was appended; with none, the text would end in
				// "SET " and is not run.
				bool bSetCol = false;
				System.Text.StringBuilder queryBuf = new System.Text.StringBuilder(
					"UPDATE " + FormatTablename(tablename) + " SET ");
				for (int i = 0; i < setColumns.Length; i++)
				{
					// The "col = " text is appended together with its source, so a column whose
					// source comes back null is left out of the text.
					string setText = FormatColumnname(setColumns[i].ColumnName) + " = ";
					if (srcTablenames[i] == null)
					{
						string tmp = FormatColumnnameWithCastAsRequired(dalHelper, primaryTablename, srcColumns[i], setColumns[i]);
						if (tmp != null)
						{
							queryBuf.Append(setText + tmp + ", ");
							bSetCol = true;
						}
					}
					else
					{
						string tmp = FormatColumnnameWithCastAsRequired(dalHelper, srcTablenames[i], srcColumns[i], setColumns[i]);
						if (tmp != null)
						{
							queryBuf.Append(setText + tmp + ", ");
							bSetCol = true;
						}	
					}
				}
				//No Set Column was of cast as required, return saying success
				if (!bSetCol)
					return 0;

				// Each assignment ends with ", ", so two characters are removed.
				queryBuf.Remove(queryBuf.Length - 2, 2);//last comma
				queryBuf.Append(" FROM " + FormatTablename(tablename) + ", " + FormatTablename(primaryTablename));
				queryBuf.Append(" WHERE " + FormatColumnname(tablename, whereColumnname) +
					" = " + FormatColumnname(primaryTablename, whereColumnname));
				try
				{
					dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
					return 0;
				}
				catch(Exception e)
				{
					// Only a SqlException on SQL Server or an OracleException on Oracle is logged
					// and reported as 1; every other exception is wrapped in OALException.
					if((dalHelper.IsSQLServer && e is System.Data.SqlClient.SqlException) || 
                        (dalHelper.IsOracle && e is System.Data.OracleClient.OracleException))
					{
						LogManager.LogError(e);
						return 1;
					}
					else
						throw new OALException(e);
				}
			}
			else
				return 0;
		}

		/// <summary>
		/// Builds the same assignments as the overload above, but with no table qualifier, FROM or
		/// WHERE. Every row of the table is therefore updated, each destination column computed
		/// from a source column of the same row. The return values follow the same rule.
		/// </summary>
		protected int UpdateConvertFieldData(string tablename, DataColumn[] setColumns, DataColumn[] srcColumns)
		{
			if (database == null)
				throw new OALException(userDBObjectNull);
			string dbProvider = (UseSystemDatabase ?
				database.SysProvider : database.DbProvider);
			string dbConnString = (UseSystemDatabase ?
				database.SysDBConnectString : database.ConnectString);

			AdoHelper dalHelper = GetAdoHelper(dbProvider);

			if ((setColumns != null) && (setColumns.Length > 0))
			{
				bool bSetCol = false;
				System.Text.StringBuilder queryBuf = new System.Text.StringBuilder(
					"UPDATE " + FormatTablename(tablename) + " SET ");
				for (int i = 0; i < setColumns.Length; i++)
				{
					string setText = FormatColumnname(setColumns[i].ColumnName) + " = ";
					string tmp = FormatColumnnameWithCastAsRequired(dalHelper, null, srcColumns[i], setColumns[i]);
					if (tmp != null)
					{
						queryBuf.Append(setText + tmp + ", ");
						bSetCol = true;
					}
				}
				//No Set Column was of cast as required, return saying success
				if (!bSetCol)
					return 0;

				queryBuf.Remove(queryBuf.Length - 2, 2);//last comma
				try
				{
					dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
					return 0;
				}
				catch(Exception e)
				{
					if((dalHelper.IsSQLServer && e is System.Data.SqlClient.SqlException) || 
                        (dalHelper.IsOracle && e is System.Data.OracleClient.OracleException))
					{
						LogManager.LogError(e);
						return 1;
					}
					else
						throw new OALException(e);
				}
			}
			else
				return 0;
		}

		/// <summary>
		/// Drop every index that IndexNames returns for the given table.
		/// </summary>
		private void DropAllTableIndices( AdoHelper DALHelper, string tableName )
		{
			// Looks up the table's indexes through IndexNames and drops each with its own
			// statement, naming it in table-qualified form through FormatColumnname. A null list
			// drops nothing. A failing drop stops the loop, and its exception goes to the caller.
			if ( database == null )
				throw new OALException( userDBObjectNull );
			string dbConnString = ( UseSystemDatabase ?
				database.SysDBConnectString : database.ConnectString );

			String[] indexLst = IndexNames( DALHelper, tableName );
			if ( indexLst != null )
			{
				System.Text.StringBuilder queryBuf;
				foreach ( String indexName in indexLst )
				{
					queryBuf = new System.Text.StringBuilder( "DROP INDEX " + FormatColumnname( tableName, indexName ) );
					DALHelper.ExecuteNonQuery( dbConnString, CommandType.Text, queryBuf.ToString() );
				}
			}
		}

		/// <summary>
		/// Does nothing when ObjectExists reports no such table, and drops the indexes before the
		/// table. Any exception is wrapped in a new OALException with a resource-manager message.
		/// That includes the OALException for a missing database object, which is thrown inside the
		/// try block.
		/// </summary>
		protected void DropTable(string tableName)
		{
			try
			{
				if (ObjectExists(tableName, false))
				{
					if (database == null)
						throw new OALException(userDBObjectNull);
					string dbProvider = (UseSystemDatabase ?
						database.SysProvider : database.DbProvider);
					string dbConnString = (UseSystemDatabase ?
						database.SysDBConnectString : database.ConnectString);

					AdoHelper dalHelper = GetAdoHelper(dbProvider);

					DropAllTableIndices(dalHelper, tableName);

					System.Text.StringBuilder queryBuf = new System.Text.StringBuilder(
						"DROP TABLE " + FormatTablename(tableName));
					dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
				}
			}
			catch (Exception e)
			{
				throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText(
					"ExeNoQryStt"), e);
			}
		}

		/// <summary>
		/// Follows the DropTable pattern for a view, without the index step, and formats the name
		/// with FormatViewname.
		/// </summary>
		protected void DropView(string viewName)
		{
			try
			{
				if (ObjectExists(viewName, false))
				{
					if (database == null)
						throw new OALException(userDBObjectNull);
					string dbProvider = (UseSystemDatabase ?
						database.SysProvider : database.DbProvider);
					string dbConnString = (UseSystemDatabase ?
						database.SysDBConnectString : database.ConnectString);

					AdoHelper dalHelper = GetAdoHelper(dbProvider);

					System.Text.StringBuilder queryBuf = new System.Text.StringBuilder(
						"DROP VIEW " + FormatViewname(viewName));
					dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
				}
			}
			catch (Exception e)
			{
				throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText(
					"ExeNoQryStt"), e);
			}
		}

		/// <summary>
		/// Acts only on SQL Server; other providers run nothing and get no error. The batch first
		/// sets single-user mode WITH ROLLBACK IMMEDIATE, which rolls back and closes other
		/// sessions so the DROP is not blocked by open connections.
		/// </summary>
		protected void DropDatabase(string databaseName)
		{
			try
			{
				if (database == null)
					throw new OALException(userDBObjectNull);
				string dbProvider = (UseSystemDatabase ?
					database.SysProvider : database.DbProvider);
				string dbConnString = (UseSystemDatabase ?
					database.SysDBConnectString : database.ConnectString);

				AdoHelper dalHelper = GetAdoHelper(dbProvider);

				if (dalHelper.IsSQLServer)
				{					
					string dropIndexCommand =
						"ALTER DATABASE " + SQLHelper.FormatIdentifier((string)null, databaseName) +
						" SET SINGLE_USER with ROLLBACK IMMEDIATE ; DROP Database " +
						SQLHelper.FormatIdentifier((string)null, databaseName);
					dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, dropIndexCommand);					
					// Clears the pool for database.ConnectString, whatever UseSystemDatabase says,
					// so pooled connections made with that string are discarded rather than
					// reused.
					System.Data.SqlClient.SqlConnection.ClearPool(new System.Data.SqlClient.SqlConnection(database.ConnectString));
				}
			}
			catch (Exception e)
			{
				throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText(
					"ExeNoQryStt"), e);
			}
		}

		/// <summary>
		/// Runs the statement on the connection the caller supplies; only the provider comes from
		/// the database object. Errors are wrapped in OALException.
		/// </summary>
		protected void ExecuteNonQueryStatement(IDbConnection dbConn, string statement)
		{
			try
			{
				if (database == null)
					throw new OALException(userDBObjectNull);
				string dbProvider = (UseSystemDatabase ?
					database.SysProvider : database.DbProvider);
				AdoHelper dalHelper = GetAdoHelper(dbProvider);
				dalHelper.Timeout = 3600; //increase the timeout to 60 mins.
				dalHelper.ExecuteNonQuery(dbConn, CommandType.Text, statement);
			}
			catch (Exception e)
			{
				throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText(
					"ExeNoQryStt"), e);
			}
		}

		/// <summary>
		/// Returns the count that ExecuteNonQuery gives for the statement, and wraps any error in
		/// OALException.
		/// </summary>
		protected int ExecuteNonQueryStatement(string statement)
		{
			try
			{
				if (database == null)
					throw new OALException(userDBObjectNull);
				string dbConnString = (UseSystemDatabase ?
					database.SysDBConnectString : database.ConnectString);
				string dbProvider = (UseSystemDatabase ?
					database.SysProvider : database.DbProvider);

				AdoHelper dalHelper = GetAdoHelper(dbProvider);
				dalHelper.Timeout = 3600; //increase the timeout to 60 mins.
				return dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, statement);
			}
			catch (Exception e)
			{
				throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText(
					"ExeNoQryStt"), e);
			}
		}

		/// <summary>
		/// Runs a stored procedure with the given parameters on the selected connection string.
		/// Errors are wrapped in OALException under a different message key from the statement
		/// methods.
		/// </summary>
		protected void ExecuteStoredProc(string storedProc, IDataParameter[] dataParams)
		{
			try
			{
				if (database == null)
					throw new OALException(userDBObjectNull);
				string dbConnString = (UseSystemDatabase ?
					database.SysDBConnectString : database.ConnectString);
				string dbProvider = (UseSystemDatabase ?
					database.SysProvider : database.DbProvider);

				AdoHelper dalHelper = GetAdoHelper(dbProvider);
				dalHelper.Timeout = 3600; //increase the timeout to 60 mins.
				dalHelper.ExecuteNonQuery(dbConnString, CommandType.StoredProcedure,
					storedProc, dataParams);
			}
			catch (Exception e)
			{
				throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText(
					"ExeStrPrc"), e);
			}
		}

        /// <summary>
        /// Works like ExecuteStoredProc, except that the connection string gets Enlist=False. That
        /// keeps ADO.NET from enlisting the connection in an ambient System.Transactions
        /// transaction, so the procedure's work is not tied to that transaction.
        /// </summary>
        protected void ExecuteStoredProcWithoutTrans(string storedProc, IDataParameter[] dataParams)
        {
            try
            {
                if (database == null)
                    throw new OALException(userDBObjectNull);
                string dbConnString = (UseSystemDatabase ?
                    database.SysDBConnectString : database.ConnectString);
                string dbProvider = (UseSystemDatabase ?
                    database.SysProvider : database.DbProvider);

                // Additional parameter to connection string
                if (!dbConnString.ToUpper().Contains("ENLIST=FALSE;"))
                {
                    // The test above runs on the upper-cased string and includes the semicolon, so
                    // an existing "enlist=false;" in any case is left alone. Example: "Data
                    // Source=s;Initial Catalog=d" becomes "Data Source=s;Initial
                    // Catalog=d;Enlist=False;".
                    if (!dbConnString.EndsWith(";"))
                    {
                        dbConnString = dbConnString + ";";
                    }
                    dbConnString = dbConnString + "Enlist=False;";
                }

                AdoHelper dalHelper = GetAdoHelper(dbProvider);
                dalHelper.Timeout = 3600; //increase the timeout to 60 mins.
                dalHelper.ExecuteNonQuery(dbConnString, CommandType.StoredProcedure,
                    storedProc, dataParams);
            }
            catch (Exception e)
            {
                throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText(
                    "ExeStrPrc"), e);
            }
        }

		/// <summary>
		/// Maps a CLR type to the name used in the "DataType" property. int and uint both give
		/// "Integer", short and ushort "Short Integer", float and double "Real Number", and bool
		/// its type name "Boolean". Any type not tested, such as string, long or byte, gives
		/// "Character". "ID", "Timestamp" and "Boolean" are outside the list that
		/// FormatColumnnameWithCastAsRequired handles, so on SQL Server such columns get null
		/// there.
		/// </summary>
		public string GetOALTypeFromSystemType(Type type)
		{
			if (type == typeof(Guid))
				return "ID";
			if (type == typeof(byte[]))
				return "Timestamp";

			if (type == typeof(int) || type == typeof(uint))
				return "Integer";
			if (type == typeof(short) || type == typeof(ushort))
				return "Short Integer";

			if (type == typeof(DateTime))
				return "Date/Time";
			if (type == typeof(decimal))
				return "Decimal";
			if (type == typeof(float) || type == typeof(double))
				return "Real Number";
			if (type == typeof(Boolean))
				return type.Name;

			return "Character";
		}

		/// <summary>
		/// Sets one column to updateValue for the rows whose inListColumn value is in inListIDs,
		/// and returns the affected-row count. updateValue goes into the SQL text as it stands, so
		/// it must already be a valid literal or expression. An empty inListIDs adds no WHERE, so
		/// every row is updated. Example: two IDs give UPDATE T SET C = v WHERE K IN (g1,g2), with
		/// each ID formatted by FormatLiteral.
		/// </summary>
		protected int BatchTableUpdate(DataTable updateTable, DataColumn inListColumn, DataColumn updateColumn, Guid[] inListIDs, string updateValue)
		{
            string dbProvider = (UseSystemDatabase ? database.SysProvider : database.DbProvider);
            string dbConnString = (UseSystemDatabase ? database.SysDBConnectString : database.ConnectString);

			AdoHelper dalHelper = GetAdoHelper(dbProvider);
			
			System.Text.StringBuilder queryBuf = new System.Text.StringBuilder(
				"UPDATE " + FormatTablename(updateTable.TableName));
			queryBuf.Append(" SET " + FormatColumnname(updateColumn.ColumnName) + " = " + updateValue);

			if (inListIDs.Length > 0)
			{
				queryBuf.Append(" WHERE " + FormatColumnname(inListColumn.ColumnName));
				queryBuf.Append(" IN (");
				foreach (Guid gd in inListIDs)
				{
					queryBuf.Append(FormatLiteral(gd) + ",");
				}
                // The buffer has no leading or trailing whitespace here, so the comma's index in
                // the trimmed text is also its index in the buffer.
                if (queryBuf.ToString().Trim().EndsWith(","))
                {
                    queryBuf = queryBuf.Remove(queryBuf.ToString().Trim().LastIndexOf(","), 1);
                }
				queryBuf.Append(")");
			}
			return dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
		}

		/// <summary>
		/// For each index i, builds INSERT INTO destIndexTableName (columns) (SELECT
		/// destObjectIDs[i], columns FROM sourceIndexTableName WHERE objectColumnName =
		/// sourceObjectIDs[i]); and runs all of them as one batch. Column 0 is always listed and
		/// receives the destination ID literal. destObjectIDs must be at least as long as
		/// sourceObjectIDs, and destColumns as long as sourceColumns. Example: sources {s1, s2} and
		/// destinations {d1, d2} give two statements, copying s1's rows as d1's and s2's as d2's.
		/// </summary>
		protected void CopyIndexData(string objectTableName, string objectColumnName,
			string sourceIndexTableName, string destIndexTableName,
			DataColumn[] sourceColumns, DataColumn[] destColumns,
			Guid[] sourceObjectIDs, Guid[] destObjectIDs)
		{
			string dbProvider = (UseSystemDatabase ?
				database.SysProvider : database.DbProvider);
			string dbConnString = (UseSystemDatabase ?
				database.SysDBConnectString : database.ConnectString);
			AdoHelper dalHelper = GetAdoHelper(dbProvider);

			System.Text.StringBuilder queryBuf = new System.Text.StringBuilder("");
			int numTObjects = sourceObjectIDs.Length;
			for(int tContr=0;tContr<numTObjects;tContr++)
			{
				queryBuf.Append(" INSERT INTO " + FormatTablename(destIndexTableName));
				queryBuf.Append("(");
				int numIndices = sourceColumns.Length;
				for(int iContr=0;iContr<numIndices;iContr++)
				{
					// The column list uses the same null test as the select list below, so names
					// and values stay in step.
					if (iContr == 0 || FormatColumnnameWithCastAsRequired(dalHelper, null,
						sourceColumns[iContr], destColumns[iContr]) != null)
						queryBuf.Append(FormatColumnname(destColumns[iContr].ColumnName) + ",");
				}
				// The buffer also holds earlier statements, but only the current list's trailing
				// comma sits at the end, so LastIndexOf finds it.
				if(queryBuf.ToString().EndsWith( ","))
				{
					queryBuf.Remove(queryBuf.ToString().LastIndexOf(","),1);
				}
                queryBuf.Append(")");
				// Column 0 takes the destination object ID literal, not a value from the source
				// row.
				queryBuf.Append(" (SELECT " + FormatLiteral(destObjectIDs[tContr]) + ",");
				for(int iContr=1 ; iContr<numIndices ; iContr++)
				{
					// A null from the cast helper leaves the column out, as in the column list.
					string srcCol = FormatColumnnameWithCastAsRequired(dalHelper, null,
						sourceColumns[iContr], destColumns[iContr]);
					if (srcCol != null)
						queryBuf.Append(srcCol + ",");
				}
                if (queryBuf.ToString().Trim().EndsWith(","))
                {
                    queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                }
				queryBuf.Append(" FROM " + FormatTablename(sourceIndexTableName));
				queryBuf.Append(" WHERE " + FormatColumnname(objectColumnName) +
					" = " + FormatLiteral(sourceObjectIDs[tContr]));
				// Each statement ends with ";" so the batch holds one per object.
				queryBuf.Append(");");
			}
			dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
		}

        // Same as the overload above, except that the source ID column is copied as it is
        // (for example a document or a session ID column), while the destination column
        // is always the document ID column.
       protected void CopyIndexData(string objectTableName, string objectIDColName, string sourceIndexTableName, string destIndexTableName,
		    DataColumn[] sourceColumns, DataColumn[] destColumns, Guid[] objectIDs, bool copy, bool allDBObjects )
		    {
			    // Builds one INSERT ... (SELECT ...) for all objects and copies column 0 by name
			    // from the source rows. With allDBObjects set, the SELECT has no WHERE and every
			    // row of sourceIndexTableName is copied; otherwise only rows whose objectIDColName
			    // is in objectIDs are copied. Example: two IDs end the text with WHERE col IN
			    // (g1,g2)).
			    string dbProvider = (UseSystemDatabase ?
				    database.SysProvider : database.DbProvider);
			    string dbConnString = (UseSystemDatabase ?
				    database.SysDBConnectString : database.ConnectString);
			    AdoHelper dalHelper = GetAdoHelper(dbProvider);

			    System.Text.StringBuilder queryBuf = new System.Text.StringBuilder(" INSERT INTO " + FormatTablename(destIndexTableName));
			    queryBuf.Append("(");
			    int numIndices = sourceColumns.Length;
			    for(int iContr=0;iContr<numIndices;iContr++)
			    {
				    if (iContr == 0 || FormatColumnnameWithCastAsRequired(dalHelper, null,
					    sourceColumns[iContr], destColumns[iContr]) != null)
					    queryBuf.Append(FormatColumnname(destColumns[iContr].ColumnName) + ",");
			    }
			    if(queryBuf.ToString().EndsWith( ","))
			    {
				    queryBuf.Remove(queryBuf.ToString().LastIndexOf(","),1);
			    }
                queryBuf.Append(")");
			    queryBuf.Append(" (SELECT " + FormatColumnname(sourceColumns[0].ColumnName) + ",");
			    for(int iContr=1 ; iContr<numIndices ; iContr++)
			    {
				    string srcCol = FormatColumnnameWithCastAsRequired(dalHelper, null,
					    sourceColumns[iContr], destColumns[iContr]);
				    if (srcCol != null)
					    queryBuf.Append(srcCol + ",");
			    }
                if (queryBuf.ToString().Trim().EndsWith(","))
                {
                    queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                }
			    queryBuf.Append(" FROM " + FormatTablename(sourceIndexTableName));
			    // Closes the parenthesized SELECT opened above.
			    if( allDBObjects )
				    queryBuf.Append(")");
			    else
			    {
				    queryBuf.Append(" WHERE " + FormatColumnname(objectIDColName) +
					    " IN "  );
				    queryBuf.Append("(");
				    foreach( Guid id in objectIDs)
				    {
					    queryBuf.Append(FormatLiteral(id) + ",");
				    }
                    if (queryBuf.ToString().Trim().EndsWith(","))
                    {
                        queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                    }
				    // The first parenthesis ends the ID list, the second the SELECT.
				    queryBuf.Append("))");
			    }
			    dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
		    }

        /// <summary>
        /// Copies the index rows of the given objects, or of all objects, into the destination index table.
        /// </summary>
        protected void CopyIndexData(string objectTableName, string objectIDColName, string objectDocColName, string sourceIndexTableName, string destIndexTableName,
            DataColumn[] sourceColumns, DataColumn[] destColumns, Guid[] objectIDs, bool copy, bool allDBObjects)
        {
            // Works like the overload above, except when objectDocColName is given. The filter
            // then becomes objectIDColName IN (SELECT <column 0 name> FROM objectTableName WHERE
            // objectDocColName IN (ids)), so the IDs select rows of objectTableName and the copied
            // rows are those matching those rows' column 0 values. With objectDocColName null or
            // empty, the text matches the other overload.
            string dbProvider = (UseSystemDatabase ?
                database.SysProvider : database.DbProvider);
            string dbConnString = (UseSystemDatabase ?
                database.SysDBConnectString : database.ConnectString);
            AdoHelper dalHelper = GetAdoHelper(dbProvider);

            System.Text.StringBuilder queryBuf = new System.Text.StringBuilder(" INSERT INTO " + FormatTablename(destIndexTableName));
            queryBuf.Append("(");
            int numIndices = sourceColumns.Length;
            for (int iContr = 0; iContr < numIndices; iContr++)
            {
                if (iContr == 0 || FormatColumnnameWithCastAsRequired(dalHelper,
                    null, sourceColumns[iContr], destColumns[iContr]) != null)
                    queryBuf.Append(FormatColumnname(destColumns[iContr].ColumnName) + ",");
            }
            if (queryBuf.ToString().EndsWith(","))
            {
                queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
            }
            queryBuf.Append(")");
            queryBuf.Append(" (SELECT " + FormatColumnname(sourceColumns[0].ColumnName) + ",");
            for (int iContr = 1; iContr < numIndices; iContr++)
            {
                string srcCol = FormatColumnnameWithCastAsRequired(dalHelper, null,
                    sourceColumns[iContr], destColumns[iContr]);
                if (srcCol != null)
                    queryBuf.Append(srcCol + ",");
            }
            if (queryBuf.ToString().Trim().EndsWith(","))
            {
                queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
            }
            queryBuf.Append(" FROM " + FormatTablename(sourceIndexTableName));
            if (allDBObjects)
                queryBuf.Append(")");
            else
            {
                queryBuf.Append(" WHERE " + FormatColumnname(objectIDColName) +
                    " IN ");
                queryBuf.Append("(");
                //If document_fk_id==null,Document indices will not be stored and only session_indices will store the indices, so in this case we will insert records
                //into document_indices using session id's(session_index table) and doc_id's (document table) are from corresponding session_fk_id, not byusing 
                //document_fk_ids directly
                if (!string.IsNullOrEmpty(objectDocColName))
                {
                    queryBuf.Append(" SELECT " + FormatColumnname(sourceColumns[0].ColumnName) + " FROM " + FormatTablename(objectTableName));
                    queryBuf.Append(" WHERE " + FormatColumnname(objectDocColName) + " IN(");
                }
                foreach (Guid id in objectIDs)
                {
                    queryBuf.Append(FormatLiteral(id) + ",");
                }
                if (queryBuf.ToString().Trim().EndsWith(","))
                {
                    queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                }
                if (!string.IsNullOrEmpty(objectDocColName))
                {
                    // Closes the ID list, the outer IN and the SELECT.
                    queryBuf.Append(")))");// for session_ids scenario.
                }
                else
                {
                    queryBuf.Append("))");
                }
            }
            dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
        }

		/// <summary>
		/// Copies field-group rows for each pair of tables and each object, in the per-object
		/// INSERT shape of the first CopyIndexData. The two Hashtables are walked side by side, so
		/// a source entry is paired with the destination entry at the same enumeration position,
		/// not by key. Keys are table names, and all statements run in one batch.
		/// </summary>
		protected void CopyFieldGroupData(string objectTableName, string objectIDColName,
			Hashtable htSrcFieldGroups, Hashtable htDestFieldGroups,
			Guid[] sourceObjectIDs, Guid[] destObjectIDs)
		{
			string dbProvider = (UseSystemDatabase ?
				database.SysProvider : database.DbProvider);
			string dbConnString = (UseSystemDatabase ?
				database.SysDBConnectString : database.ConnectString);
			AdoHelper dalHelper = GetAdoHelper(dbProvider);

			IDictionaryEnumerator srcEnum = htSrcFieldGroups.GetEnumerator();
			IDictionaryEnumerator destEnum = htDestFieldGroups.GetEnumerator();

			System.Text.StringBuilder queryBuf = new System.Text.StringBuilder("");
			int numTObjects = sourceObjectIDs.Length;
			while (srcEnum.MoveNext())
			{
				destEnum.MoveNext();
				for (int tContr = 0; tContr < numTObjects; tContr++)
				{
					queryBuf.Append(" INSERT INTO " + FormatTablename(destEnum.Key.ToString()));
					DataColumn[] sourceColumns;
					// A source value may be an ArrayList, whose second element then holds the
					// column array.
					if (srcEnum.Value is ArrayList)
						sourceColumns =	(DataColumn[])((ArrayList)srcEnum.Value)[1];
					else
						sourceColumns = (DataColumn[])srcEnum.Value;
					DataColumn[] destColumns = (DataColumn[])destEnum.Value;
					queryBuf.Append("(");
					int numIndices = sourceColumns.Length;
					for (int iContr = 0; iContr < numIndices; iContr++)
					{
						if (iContr == 0 || FormatColumnnameWithCastAsRequired(dalHelper,
							null, sourceColumns[iContr], destColumns[iContr]) != null)
							queryBuf.Append(FormatColumnname(destColumns[iContr].ColumnName) + ",");
					}
					if (queryBuf.ToString().Trim().EndsWith(","))
					{
						queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
					}
                    queryBuf.Append(")");
					queryBuf.Append(" (SELECT " + FormatLiteral(destObjectIDs[tContr]) + ",");
					for (int iContr = 1; iContr < numIndices; iContr++)
					{
						string srcCol = FormatColumnnameWithCastAsRequired(dalHelper,
							null, sourceColumns[iContr], destColumns[iContr]);
						if (srcCol != null)
							queryBuf.Append(srcCol + ",");
					}
					if (queryBuf.ToString().Trim().EndsWith(","))
					{
						queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
					}
					queryBuf.Append(" FROM " + FormatTablename(srcEnum.Key.ToString()));
					queryBuf.Append(" WHERE " + FormatColumnname(objectIDColName) +
						" = " + FormatLiteral(sourceObjectIDs[tContr]));
					queryBuf.Append(");");
				}
			}
			dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
		}

        /// <summary>
        /// Copy field Group
        /// </summary>
        protected void CopyFieldGroupData(string objectTableName, string objectIDColName, string objectDocColName,
            Hashtable htSrcFieldGroups, Hashtable htDestFieldGroups,
            Guid[] objectIDs, bool copy, bool allDBObjects)
        {
            // Each source value must be an ArrayList with a bool overwrite flag at index 0 and the
            // column array at index 1. One INSERT is built per field group for all objects,
            // copying column 0 by name. The ID filter is added when allDBObjects is false or the
            // group's flag is true, so a flagged group copies only the listed objects even when
            // all are requested. A non-empty objectDocColName matches the IDs through
            // objectTableName, as in the third CopyIndexData.
            string dbProvider = (UseSystemDatabase ?
                database.SysProvider : database.DbProvider);
            string dbConnString = (UseSystemDatabase ?
                database.SysDBConnectString : database.ConnectString);
            AdoHelper dalHelper = GetAdoHelper(dbProvider);
            IDictionaryEnumerator srcEnum = htSrcFieldGroups.GetEnumerator();
            IDictionaryEnumerator destEnum = htDestFieldGroups.GetEnumerator();

            System.Text.StringBuilder queryBuf = new System.Text.StringBuilder("");

            while (srcEnum.MoveNext())
            {
                destEnum.MoveNext();
                queryBuf.Append(" INSERT INTO " + FormatTablename(destEnum.Key.ToString()));
                ArrayList alSourceColumns = (ArrayList)srcEnum.Value;
                bool bOverWriteData = (bool)alSourceColumns[0];
                DataColumn[] sourceColumns = (DataColumn[])alSourceColumns[1];
                DataColumn[] destColumns = (DataColumn[])destEnum.Value;
                queryBuf.Append("(");
                int numIndices = sourceColumns.Length;
                for (int iContr = 0; iContr < numIndices; iContr++)
                {
                    if (iContr == 0 || FormatColumnnameWithCastAsRequired(dalHelper,
                        null, sourceColumns[iContr], destColumns[iContr]) != null)
                        queryBuf.Append(FormatColumnname(destColumns[iContr].ColumnName) + ",");
                }
                if (queryBuf.ToString().EndsWith(","))
                {
                    queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                }
                queryBuf.Append(")");
                queryBuf.Append(" (SELECT " + FormatColumnname(sourceColumns[0].ColumnName) + ",");
                for (int iContr = 1; iContr < numIndices; iContr++)
                {
                    string srcCol = FormatColumnnameWithCastAsRequired(dalHelper,
                        null, sourceColumns[iContr], destColumns[iContr]);
                    if (srcCol != null)
                        queryBuf.Append(srcCol + ",");
                }
                if (queryBuf.ToString().EndsWith(","))
                {
                    queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                }
                queryBuf.Append(" FROM " + FormatTablename(srcEnum.Key.ToString()));
                // Filtered statements end with ";", unfiltered ones with ")" only.
                if (allDBObjects == false || bOverWriteData == true)
                {
                    queryBuf.Append(" WHERE " + FormatColumnname(objectIDColName) +
                        " IN ");
                    queryBuf.Append("(");
                    //If document_fk_id==null,Document FieldGroup will not be stored and only session_FG will store the FieldGroup, so in this case we will insert records
                    //into document_FieldGroup using session id's(session_FG table) and doc_id's (document table) are from corresponding session_fk_id, not byusing 
                    //document_fk_ids directly
                    if (!string.IsNullOrEmpty(objectDocColName))
                    {
                        queryBuf.Append(" SELECT " + FormatColumnname(sourceColumns[0].ColumnName) + " FROM " + FormatTablename(objectTableName));
                        queryBuf.Append(" WHERE " + FormatColumnname(objectDocColName) + " IN ");
                        queryBuf.Append("(");
                    }
                    foreach (Guid id in objectIDs)
                    {
                        queryBuf.Append(FormatLiteral(id) + ",");
                    }
                    if (queryBuf.ToString().EndsWith(","))
                    {
                        queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                    }
                if (!string.IsNullOrEmpty(objectDocColName))
                {
                    // Closes the ID list, the outer IN and the SELECT.
                    queryBuf.Append(")));");// for session_ids scenario.
                }
                else
                {
                    queryBuf.Append("));");
                }
                }
                else
                    queryBuf.Append(")");
            }
            dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());
        }

        /// <summary>
        /// Database indices are updated in multiple tables. 1. session_field DB 2. session_index DB 3. Document_Fields DB 4. Document_Index DB
        /// </summary>
protected void DeleteFieldGroupData(Hashtable htSrcFieldGroups, string objectTableName, 
            string objectIDColumnName,string objectDocColName, Guid[] objectIDs, bool allDBObjects)
        {
            // Deletes rows from each field-group table named by the Hashtable keys; each value
            // carries the overwrite flag at index 0. The filter is added under the same test as
            // the second CopyFieldGroupData. When the test fails, the DELETE has no WHERE and
            // removes every row. With objectDocColName, the filter is objectIDColumnName IN
            // (SELECT objectIDColumnName FROM objectTableName WHERE objectDocColName IN (ids)).
            // All deletes run in one batch.
            string dbProvider = (UseSystemDatabase ?
                database.SysProvider : database.DbProvider);
            string dbConnString = (UseSystemDatabase ?
                database.SysDBConnectString : database.ConnectString);
            AdoHelper dalHelper = GetAdoHelper(dbProvider);

            IDictionaryEnumerator srcEnum = htSrcFieldGroups.GetEnumerator();

            System.Text.StringBuilder queryBuf = new System.Text.StringBuilder("");

            while (srcEnum.MoveNext())
            {
                ArrayList alSourceColumns = (ArrayList)srcEnum.Value;
                bool bOverWriteData = (bool)alSourceColumns[0];
                queryBuf.Append(" DELETE FROM " + FormatTablename(srcEnum.Key.ToString()));
                if (allDBObjects == false || bOverWriteData == true)
                {
                    queryBuf.Append(" WHERE " + FormatColumnname(objectIDColumnName) + " IN ");
						if( !string.IsNullOrEmpty(objectDocColName))// exclusively for session_fields data
						{
							queryBuf.Append(" (SELECT " + FormatColumnname(objectIDColumnName) + " FROM " + FormatTablename(objectTableName));
							queryBuf.Append(" WHERE " + FormatColumnname(objectDocColName) + " IN ");
						}
						queryBuf.Append("(");
                    foreach (Guid id in objectIDs)
                    {
                        queryBuf.Append(FormatLiteral(id) + ",");
                    }
                    if (queryBuf.ToString().Trim().EndsWith(","))
                    {
                        queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                    }
						if( !string.IsNullOrEmpty(objectDocColName))// exclusively for session_fields data
						{
							// The first parenthesis closes the ID list, the second the subquery.
							queryBuf.Append("));");// for session_ids scenario.
						}
						else
						{
							queryBuf.Append(");");
						}
                }
            }
            dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());

        }
        /// <summary>
        /// Deletes the index rows of the given objects, or all rows when allDBObjects is set.
        /// </summary>
protected void DeleteIndexData(string objectTableName, string objectIDColumnName, string objectColumnName, string sourceIndexTableName,
            DataColumn[] sourceColumns, Guid[] objectIDs,bool allDBObjects)
        {
            // Runs one DELETE on sourceIndexTableName. With allDBObjects set there is no WHERE and
            // every row is removed. Otherwise the deleted rows are those whose objectIDColumnName
            // is in objectIDs. When objectColumnName is given, they are instead rows matching a
            // row of objectTableName whose objectColumnName is in objectIDs.
            string dbProvider = (UseSystemDatabase ?
                database.SysProvider : database.DbProvider);
            string dbConnString = (UseSystemDatabase ?
                database.SysDBConnectString : database.ConnectString);
            AdoHelper dalHelper = GetAdoHelper(dbProvider);

            System.Text.StringBuilder queryBuf = new System.Text.StringBuilder("DELETE FROM " + FormatTablename(sourceIndexTableName));
            if (allDBObjects == false)
            {
                queryBuf.Append(" WHERE " + FormatColumnname(objectIDColumnName) +
                        " IN (");
					if( !string.IsNullOrEmpty(objectColumnName))// exclusively for document_index DB data
					{
						queryBuf.Append(" SELECT " + FormatColumnname(objectIDColumnName) + " FROM " + FormatTablename(objectTableName));
						queryBuf.Append(" WHERE " + FormatColumnname(objectColumnName) + " IN (");
					}
				foreach (Guid id in objectIDs)
                {
                    queryBuf.Append(FormatLiteral(id) + ",");
                }
                if (queryBuf.ToString().Trim().EndsWith(","))
                {
                    queryBuf.Remove(queryBuf.ToString().LastIndexOf(","), 1);
                }
					if( !string.IsNullOrEmpty(objectColumnName))// exclusively for document_index DB data
					{
						// Closes the ID list and the subquery.
						queryBuf.Append("))");
					}
					else
					{
						queryBuf.Append(")");
					}
            }
            dalHelper.ExecuteNonQuery(dbConnString, CommandType.Text, queryBuf.ToString());

        }
	}
}

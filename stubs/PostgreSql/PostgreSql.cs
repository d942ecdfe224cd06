// Stand-in for Microsoft SQL Server: an AdoHelper provider that runs the SQL the code writes for
// SQL Server on PostgreSQL, through Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace DORLERIA.Fortis.Data.DAL
{
	/// <summary>
	/// The T-SQL the code sends is adapted here, in PrepareCommand, and nowhere else:
	/// - [name] and "name" become lower-case quoted names. The schema's names are unquoted, which
	///   PostgreSQL folds to lower case, so names match without regard to case, as in SQL Server.
	///   The owner dbo, SQL Server's default schema, is PostgreSQL's public.
	/// - SELECT [DISTINCT] TOP n ... becomes SELECT ... LIMIT n; table hints WITH (NOLOCK) are dropped;
	///   COUNT(*) is an integer, as in SQL Server; a table definition's SQL Server column types
	///   become PostgreSQL's; the columns INSERT and UPDATE ... SET write lose
	///   their table name. ALTER TABLE t ADD a type, b type and DROP COLUMN a, COLUMN b, SQL Server's
	///   forms of several columns, name ADD or DROP before each column; a dropped column takes the
	///   views that read it along (CASCADE), where SQL Server drops it from under them: the code
	///   then creates the type's view anew.
	/// - GETDATE(), GETUTCDATE(), ISNULL( and DATEDIFF(unit, become PostgreSQL's forms (datediff is
	///   a function of the schema); IDENT_CURRENT('table') reads the sequence of its serial column.
	/// - ALTER DATABASE x SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE x becomes
	///   DROP DATABASE x WITH (FORCE), which likewise ends the other sessions of x and drops it.
	/// - A stored procedure call becomes SELECT * FROM procedure("name" => @name, ...), and its output
	///   parameters are read from the first row the function returns. A procedure with several
	///   result sets is a function that returns a refcursor for each; Fill fetches them in order.
	///   The SQL fragments a procedure runs (the parameters named in fragments) are adapted too.
	/// String literals are left as they are.
	/// </summary>
	public class PostgreSql : AdoHelper
	{
		static readonly Regex top = new Regex(@"^(\s*SELECT\s+(DISTINCT\s+)?)TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
		static readonly Regex functions = new Regex(@"\bGETUTCDATE\s*\(\s*\)|\bGETDATE\s*\(\s*\)|\bISNULL\s*\(|\bDATEDIFF\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase);
		static readonly Regex nolock = new Regex(@"\s+WITH\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase);
		static readonly Regex count = new Regex(@"\bCOUNT\s*\(\s*\*\s*\)", RegexOptions.IgnoreCase);
		static readonly Regex insertColumns = new Regex(@"^(\s*INSERT\s+INTO\s+[^(]+\()([^)]*)\)", RegexOptions.IgnoreCase);
		static readonly Regex updateSet = new Regex(@"^(\s*UPDATE\s.*?\sSET\b)(.*?)(\sWHERE\s.*)?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex qualifiedTarget = new Regex(@"(""[^""]*""\.)+(""[^""]*""\s*=)");
		static readonly Regex qualifier = new Regex(@"(""[^""]*""\.)+(?="")");
		static readonly Regex tableDefinition = new Regex(@"^\s*(CREATE|ALTER)\s+TABLE\s", RegexOptions.IgnoreCase);
		static readonly Regex alterColumns = new Regex(@"^\s*ALTER\s+TABLE\s+(""[^""]*""|[^\s""])+\s+(ADD|DROP)\s", RegexOptions.IgnoreCase);
		static readonly Regex nextColumn = new Regex(@",(?=\s*(COLUMN\s+)?"")", RegexOptions.IgnoreCase);
		static readonly Regex droppedColumn = new Regex(@"\bCOLUMN\s+""[^""]*""", RegexOptions.IgnoreCase);
		static readonly Regex columnTypes = new Regex(@"(?<=\s)(uniqueidentifier|datetime|money|nvarchar|(small)?int\s+IDENTITY)(?=[\s(])", RegexOptions.IgnoreCase);
		static readonly Regex identCurrent = new Regex(@"\bIDENT_CURRENT\s*\(\s*('[^']*')\s*\)", RegexOptions.IgnoreCase);
		static readonly Regex singleUserDrop = new Regex(@"^\s*ALTER\s+DATABASE\s.*?\sSET\s+SINGLE_USER\s+WITH\s+ROLLBACK\s+IMMEDIATE\s*;\s*(DROP\s+DATABASE\s.*?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex tableIndex = new Regex(@"^\s*IF\s+EXISTS\s*\(\s*SELECT\s+indid\s+FROM\s+sysindexes\b.*?\)\s*\)\s*DROP\s+INDEX\s+((""[^""]*""\.)*)""([^""]*)""\.""([^""]*)""\s*(CREATE\s+INDEX\s+""[^""]*""\s+ON\s+(\S+)\s*\(\s*(""[^""]*"")\s*\))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex noEnlist = new Regex(@"Enlist\s*=\s*False;?", RegexOptions.IgnoreCase);
		static readonly Regex databaseQualifier = new Regex(@"""([^""]*)""\.""public""\.(?="")");
		static readonly Regex identifier = new Regex(@"\[([^\]]+)\]|""([^""]+)""|\b([A-Za-z_][A-Za-z0-9_]*)\b");
		// The names as the code wrote them in each command, by their lower-case form.
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IDbCommand, Dictionary<string, string>> writtenNames =
			new System.Runtime.CompilerServices.ConditionalWeakTable<IDbCommand, Dictionary<string, string>>();
		static readonly string[] fragments = { "@select", "@where", "@suffix", "@sort", "@securityColumn", "@countViewName" };

		// SQL Server's client reads the connection strings the code hands it (to clear its pool of a
		// dropped database), and knows only its own keywords; it learns those of the strings opened here.
		static readonly System.Collections.IDictionary sqlClientKeywords = (System.Collections.IDictionary)typeof(System.Data.SqlClient.SqlConnection).Assembly
			.GetType("System.Data.SqlClient.SqlConnectionString").GetMethod("GetParseSynonyms", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);

		/// <summary>
		/// SQL Server lets a connection that does not enlist read the rows of the running
		/// transaction (the code reads them WITH (NOLOCK)); PostgreSQL has no such reads, so such a
		/// connection joins the ambient transaction, where the rows are seen.
		/// </summary>
		public override IDbConnection GetConnection(string connectionString)
		{
			if (System.Transactions.Transaction.Current != null)
				connectionString = noEnlist.Replace(connectionString, "");
			lock (sqlClientKeywords)
			{
				foreach (string keyword in new DbConnectionStringBuilder { ConnectionString = connectionString }.Keys)
				{
					if (!sqlClientKeywords.Contains(keyword.ToLowerInvariant()))
						sqlClientKeywords.Add(keyword.ToLowerInvariant(), keyword.ToLowerInvariant());
				}
			}
			return new NpgsqlConnection(connectionString);
		}

		public override IDataParameter GetParameter()
		{
			return new NpgsqlParameter();
		}

		protected override IDbDataAdapter GetDataAdapter()
		{
			return new NpgsqlDataAdapter();
		}

		/// <summary>
		/// PostgreSQL keeps unquoted function names in lower case.
		/// </summary>
		protected override void DeriveParameters(IDbCommand command)
		{
			command.CommandText = command.CommandText.ToLowerInvariant();
			NpgsqlCommandBuilder.DeriveParameters((NpgsqlCommand)command);
		}

		// The transaction this thread runs on a connection of each database (host:port/name).
		[ThreadStatic]
		static Dictionary<string, NpgsqlTransaction> openTransactions;

		/// <summary>
		/// Likewise a command on another connection of a database in which this thread runs a
		/// transaction of its own (IDbConnection.BeginTransaction) runs in that transaction.
		/// </summary>
		private static void joinOpenTransaction(IDbCommand command)
		{
			NpgsqlConnection connection = (NpgsqlConnection)command.Connection;
			string database = connection.Host + ":" + connection.Port + "/" + connection.Database;
			if (openTransactions == null)
				openTransactions = new Dictionary<string, NpgsqlTransaction>();
			NpgsqlTransaction open;
			if (command.Transaction != null)
				openTransactions[database] = (NpgsqlTransaction)command.Transaction;
			else if (openTransactions.TryGetValue(database, out open) && open.Connection != null && open.Connection != connection
				&& open.Connection.State == ConnectionState.Open)
			{
				command.Connection = open.Connection;
				command.Transaction = open;
			}
		}

		protected override void PrepareCommand(IDbCommand command)
		{
			joinOpenTransaction(command);
			Dictionary<string, string> names = new Dictionary<string, string>();
			addNames(names, command.CommandText);
			foreach (IDataParameter parameter in command.Parameters)
			{
				if (parameter.Value is string && Array.IndexOf(fragments, parameter.ParameterName) >= 0)
					addNames(names, (string)parameter.Value);
			}
			writtenNames.Remove(command);
			writtenNames.Add(command, names);
			if (command.CommandType != CommandType.StoredProcedure)
			{
				command.CommandText = adaptForDatabase(command.CommandText, command.Connection.Database);
				return;
			}
			StringBuilder call = new StringBuilder("SELECT * FROM " + command.CommandText + "(");
			string separator = "";
			foreach (IDataParameter parameter in command.Parameters)
			{
				if (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput)
				{
					if (parameter.Value is string && Array.IndexOf(fragments, parameter.ParameterName) >= 0)
						parameter.Value = adaptForDatabase((string)parameter.Value, command.Connection.Database);
					// Quoted, so that names such as Time, which PostgreSQL reserves, can be used.
					string name = parameter.ParameterName.TrimStart('@');
					call.Append(separator).Append('"').Append(name.ToLowerInvariant()).Append("\" => @").Append(name);
					separator = ", ";
				}
			}
			command.CommandText = call.Append(")").ToString();
			command.CommandType = CommandType.Text;
		}

		/// <summary>
		/// A table of another database is read from the schema named after that database, where
		/// the database script keeps views of its tables over dblink.
		/// </summary>
		private static string adaptForDatabase(string sql, string database)
		{
			return databaseQualifier.Replace(AdaptSql(sql), m =>
				string.Equals(m.Groups[1].Value, database, StringComparison.OrdinalIgnoreCase) ? m.Value : "\"" + m.Groups[1].Value + "\".");
		}

		/// <summary>
		/// Inside a transaction SQL Server undoes only a statement that fails, and the code goes on
		/// where it catches the error (a duplicate key, say); PostgreSQL would fail the rest of the
		/// transaction. A savepoint around the statement does as SQL Server does.
		/// </summary>
		protected override int ExecuteCommand(IDbCommand command)
		{
			NpgsqlConnection connection = (NpgsqlConnection)command.Connection;
			if (command.Transaction == null && (System.Transactions.Transaction.Current == null || !new NpgsqlConnectionStringBuilder(connection.ConnectionString).Enlist))
				return executeStatement(command);
			new NpgsqlCommand("SAVEPOINT statement", connection).ExecuteNonQuery();
			try
			{
				int rows = executeStatement(command);
				new NpgsqlCommand("RELEASE SAVEPOINT statement", connection).ExecuteNonQuery();
				return rows;
			}
			catch (PostgresException)
			{
				new NpgsqlCommand("ROLLBACK TO SAVEPOINT statement", connection).ExecuteNonQuery();
				throw;
			}
		}

		private int executeStatement(IDbCommand command)
		{
			bool hasOutput = false;
			foreach (IDataParameter parameter in command.Parameters)
			{
				if (parameter.Direction != ParameterDirection.Input)
					hasOutput = true;
			}
			if (!hasOutput)
				return base.ExecuteCommand(command);

			using (IDataReader reader = command.ExecuteReader())
			{
				if (reader.Read())
				{
					for (int i = 0; i < reader.FieldCount; i++)
						setOutput(command, reader.GetName(i), reader.GetValue(i));
				}
				return reader.RecordsAffected;
			}
		}

		private static void setOutput(IDbCommand command, string name, object value)
		{
			foreach (IDataParameter parameter in command.Parameters)
			{
				if (parameter.Direction != ParameterDirection.Input
					&& string.Equals(parameter.ParameterName.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase))
					parameter.Value = value;
			}
		}

		/// <summary>
		/// Fills from the command's result sets; when the command returns refcursors, from the rows
		/// of those cursors instead, fetched in the same transaction, and the other columns of the
		/// first row are the output parameters.
		/// </summary>
		private static void addNames(Dictionary<string, string> names, string sql)
		{
			foreach (Match m in identifier.Matches(sql))
			{
				string name = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
				if (!names.ContainsKey(name.ToLowerInvariant()))
					names.Add(name.ToLowerInvariant(), name);
			}
		}

		/// <summary>
		/// PostgreSQL names result columns in lower case; SQL Server as the command wrote them,
		/// which the code compares with case. Columns of the filled tables get the written names.
		/// </summary>
		protected override void Fill(IDbDataAdapter adapter, DataSet dataSet)
		{
			fill(adapter, dataSet);
			Dictionary<string, string> names;
			if (!writtenNames.TryGetValue(adapter.SelectCommand, out names))
				return;
			foreach (DataTable table in dataSet.Tables)
			{
				foreach (DataColumn column in table.Columns)
				{
					string name;
					if (column.ColumnName == column.ColumnName.ToLowerInvariant() && names.TryGetValue(column.ColumnName, out name))
						column.ColumnName = name;
				}
			}
		}

		private void fill(IDbDataAdapter adapter, DataSet dataSet)
		{
			NpgsqlCommand command = (NpgsqlCommand)adapter.SelectCommand;
			// a transaction of its own when the command runs in none
			NpgsqlTransaction own = System.Transactions.Transaction.Current == null && command.Transaction == null ? command.Connection.BeginTransaction() : null;
			if (own != null)
				command.Transaction = own;
			NpgsqlTransaction transaction = command.Transaction;
			List<string> cursors = new List<string>();
			using (NpgsqlDataReader reader = command.ExecuteReader())
			{
				int cursorColumn = -1;
				for (int i = 0; i < reader.FieldCount; i++)
				{
					if (reader.GetDataTypeName(i) == "refcursor")
						cursorColumn = i;
				}
				if (cursorColumn >= 0)
				{
					while (reader.Read())
					{
						cursors.Add(reader.GetString(cursorColumn));
						for (int i = 0; i < reader.FieldCount; i++)
						{
							if (i != cursorColumn && cursors.Count == 1)
								setOutput(command, reader.GetName(i), reader.GetValue(i));
						}
					}
				}
				else
					new ReaderAdapter(adapter.TableMappings).Fill(dataSet, reader);
			}
			if (cursors.Count > 0)
			{
				StringBuilder fetch = new StringBuilder();
				foreach (string cursor in cursors)
					fetch.Append("FETCH ALL FROM \"").Append(cursor.Replace("\"", "\"\"")).Append("\";");
				using (NpgsqlCommand fetchCommand = new NpgsqlCommand(fetch.ToString(), command.Connection, transaction))
				using (NpgsqlDataReader reader = fetchCommand.ExecuteReader())
					new ReaderAdapter(adapter.TableMappings).Fill(dataSet, reader);
			}
			if (own != null)
				own.Commit();
		}

		/// <summary>
		/// Fills a DataSet from an open reader with the table mappings of the caller's adapter.
		/// </summary>
		class ReaderAdapter : DbDataAdapter
		{
			public ReaderAdapter(ITableMappingCollection mappings)
			{
				foreach (DataTableMapping mapping in mappings)
					TableMappings.Add(mapping.SourceTable, mapping.DataSetTable);
			}

			public void Fill(DataSet dataSet, IDataReader reader)
			{
				Fill(dataSet, "Table", reader, 0, 0);
			}
		}

		/// <summary>
		/// Rewrites a T-SQL statement as PostgreSQL runs it.
		/// </summary>
		public static string AdaptSql(string sql)
		{
			StringBuilder adapted = new StringBuilder(sql.Length);
			int start = 0;
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
				{
					// A comment runs to the end of its line, quotes in it included.
					adapted.Append(adaptCode(sql.Substring(start, i - start)));
					int lineEnd = sql.IndexOf('\n', i);
					if (lineEnd < 0)
						lineEnd = sql.Length - 1;
					adapted.Append(sql, i, lineEnd - i + 1);
					i = lineEnd;
					start = lineEnd + 1;
					continue;
				}
				if (c != '\'' && c != '"' && c != '[')
					continue;
				adapted.Append(adaptCode(sql.Substring(start, i - start)));
				int end = closingQuote(sql, i, c == '[' ? ']' : c);
				string quoted = sql.Substring(i + 1, end - i - 1);
				if (c == '\'')
					adapted.Append('\'').Append(quoted).Append('\'');
				else if (quoted.Equals("dbo", StringComparison.OrdinalIgnoreCase) && end + 1 < sql.Length && sql[end + 1] == '.')
					adapted.Append("\"public\"");
				else
					adapted.Append('"').Append((c == '[' ? quoted.Replace("\"", "\"\"") : quoted).ToLowerInvariant()).Append('"');
				i = end;
				start = end + 1;
			}
			if (start < sql.Length)
				adapted.Append(adaptCode(sql.Substring(start)));

			string result = adapted.ToString();
			// The columns an INSERT or UPDATE writes are named without their table.
			result = insertColumns.Replace(result, m => m.Groups[1].Value + qualifier.Replace(m.Groups[2].Value, "") + ")");
			result = updateSet.Replace(result, m => m.Groups[1].Value + qualifiedTarget.Replace(m.Groups[2].Value, "$2") + m.Groups[3].Value);
			// The last value given to the table's identity column (a serial) in any session.
			result = identCurrent.Replace(result, "(SELECT pg_sequence_last_value(s.oid::regclass) FROM pg_class s JOIN pg_depend d ON d.objid = s.oid" +
				" WHERE s.relkind = 'S' AND d.refobjid = $1::regclass)");
			// The column types of a table the code defines.
			if (tableDefinition.IsMatch(result))
				result = columnTypes.Replace(result, m =>
				{
					string type = m.Value.ToLowerInvariant();
					if (type.EndsWith("identity"))
						return type.Substring(0, type.IndexOf("int") + 3) + " GENERATED BY DEFAULT AS IDENTITY";
					return type == "uniqueidentifier" ? "uuid" : type == "datetime" ? "timestamp" : type == "money" ? "numeric(19,4)" : "varchar";
				});
			Match alter = alterColumns.Match(result);
			if (alter.Success && alter.Groups[2].Value.ToUpperInvariant() == "DROP")
				result = droppedColumn.Replace(result, "$0 CASCADE");
			if (alter.Success)
				result = nextColumn.Replace(result, ", " + alter.Groups[2].Value.ToUpperInvariant() + " ");
			result = singleUserDrop.Replace(result, "$1 WITH (FORCE)");
			// An index named after its column, dropped if it exists and made again: SQL Server keeps index
			// names per table, PostgreSQL per schema, so the index is named after its table and column.
			result = tableIndex.Replace(result, m => "DROP INDEX IF EXISTS " + m.Groups[1].Value + "\"" + m.Groups[3].Value + "_" + m.Groups[4].Value + "\"" +
				(m.Groups[5].Success ? "; CREATE INDEX \"" + m.Groups[3].Value + "_" + m.Groups[4].Value + "\" ON " + m.Groups[6].Value + " (" + m.Groups[7].Value + ")" : ""));
			Match match = top.Match(result);
			if (match.Success)
				result = match.Groups[1].Value + result.Substring(match.Length).TrimEnd(' ', '\t', '\r', '\n', ';') + " LIMIT " + match.Groups[3].Value;
			return result;
		}

		/// <summary>
		/// Index of the quote that closes the one at start; a doubled quote stands for itself.
		/// </summary>
		private static int closingQuote(string sql, int start, char quote)
		{
			int end = start + 1;
			while (end < sql.Length)
			{
				if (sql[end] == quote)
				{
					if (quote == ']' || end + 1 >= sql.Length || sql[end + 1] != quote)
						return end;
					end++;
				}
				end++;
			}
			return sql.Length;
		}

		private static string adaptCode(string code)
		{
			code = count.Replace(nolock.Replace(code, ""), "CAST(COUNT(*) AS integer)");
			return functions.Replace(code, m =>
			{
				string name = m.Value.ToUpperInvariant();
				if (name.StartsWith("GETUTCDATE"))
					return "(now() AT TIME ZONE 'utc')";
				if (name.StartsWith("GETDATE"))
					return "LOCALTIMESTAMP";
				if (name.StartsWith("ISNULL"))
					return "COALESCE(";
				return "datediff('" + m.Groups[1].Value.ToLowerInvariant() + "',";
			});
		}
	}
}

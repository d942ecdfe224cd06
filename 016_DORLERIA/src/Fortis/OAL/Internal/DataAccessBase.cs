using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Reflection;
using System.IO;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// This base class should be inherited by every type of data access
	/// class.
	/// <para>Responsibilities:</para>
	/// <list type="bullet">
	/// <item><description>Handle the creation and management of database connections for all data access classes,
	/// using configurable settings and centrally-managed logic.</description></item>
	/// <item><description>Provide common methods for generating SQL code to perform common operations.</description></item>
	/// </list>
	/// </summary>
	/// <remarks>
	/// Please see the documentation for each class in the OAL framework for more
	/// information.
	/// </remarks>
	public abstract partial class DataAccessBase
	{
		#region Private Constant Variables
		/// <summary>
		/// Resource texts are looked up once, when the type is first used, not on each error.
		/// </summary>
		private static readonly String userDBObjectNull = Server.ResourceMgr.ResourceMgr.GetInstance().GetText("UserDBObjNull");
		private static readonly String typeNotDerivedFromDataSet = Server.ResourceMgr.ResourceMgr.GetInstance().GetText("TypDrvDS");
		
		protected static System.Collections.Specialized.NameValueCollection settings = ConfigurationManager.Items(FortisConstants.CONFIG_SECTION_OAL_SETTINGS);

		#endregion
		#region Public Constant Variables
		/// <summary>
		/// Marker prefix that tells FormatQueryLiteral to compute a date relative to now instead of
		/// parsing the literal.
		/// </summary>
		protected static readonly string systemDateString = "**System Date**";
		#endregion

		// Table lookup is maintained for improved translation performance
		private static System.Collections.Hashtable  dbTypeTable;

		private Database database;
        private bool useSystemDatabase, useSpecificDBName;
        private string specificDBName;
		private int rowLimit;
		private int timeout = 3600;
        private DORLERIA.Fortis.Data.DAL.AdoHelper _adoHelper;
        private IDbConnection _dbConn;
        private IDbTransaction _trans;
        private string _provider = "";

		//Transaction settings, configured in the constructor with the
		//Repeatable Read isolation level and a one hour timeout.
		protected System.Transactions.TransactionOptions options;
		protected System.Transactions.TransactionScopeOption scopeOption;

        public IDbConnection DbConn
        {
            get { return _dbConn; }
            set { _dbConn = value; }
        }

        public IDbTransaction Trans
        {
            get { return _trans; }
            set { _trans = value; }
        }
		
		#region Constructors

		static DataAccessBase() {
			dbTypeTable = new System.Collections.Hashtable();
			// Keys are exact System.Type objects, so only these types translate. float is mapped
			// to Double, not Single.
			dbTypeTable.Add(typeof(bool),       DbType.Boolean);
			dbTypeTable.Add(typeof(short),      DbType.Int16);
			dbTypeTable.Add(typeof(int),		DbType.Int32);
			dbTypeTable.Add(typeof(long),       DbType.Int64);
			dbTypeTable.Add(typeof(float),      DbType.Double);
			dbTypeTable.Add(typeof(double),     DbType.Double);
			dbTypeTable.Add(typeof(decimal),    DbType.Decimal);
			dbTypeTable.Add(typeof(string),     DbType.String);
			dbTypeTable.Add(typeof(DateTime),   DbType.DateTime);
			dbTypeTable.Add(typeof(byte[]),     DbType.Binary);
			dbTypeTable.Add(typeof(byte),       DbType.Byte);
			dbTypeTable.Add(typeof(Guid),       DbType.Guid);
		}

		/// <summary>
		/// Constructor, which initializes connection and row limit
		/// settings based upon a passed Database object.
		/// </summary>
        /// <param name="db">A Database object that specifies the connection 
		/// type, provider type and connection string for the data access instance.</param>
        protected DataAccessBase( Database db )
		{
			// A null Database is allowed. Timeout then stays at 3600 seconds and RowLimit at zero,
			// which handleRowLimit treats as unlimited.
			database = db;
            if (database != null) {
                timeout = database.Timeout;
                rowLimit = database.RowLimit;
            }

			//Repeatable-Read isolation level and 1 hour timeout
			options = new System.Transactions.TransactionOptions();
			// Every transaction scope built from these options runs under Repeatable Read and may
			// last up to one hour.
			options.IsolationLevel = System.Transactions.IsolationLevel.RepeatableRead;
			options.Timeout = TimeSpan.FromHours(1);
		}

		/// <summary>
		/// Constructor, which initializes connection and row limit
		/// settings based upon a passed Database object and DataSet
		/// object.
		/// </summary>
        /// <param name="db">A Database object that specifies the connection 
        /// type, provider type and connection string for the data access instance.</param>
		/// <param name="dataSet">DataSet that will be populated with results of a 
		/// query/stored procedure call.</param>
		protected DataAccessBase( Database db, DataSet dataSet ) : this(db)
		{
		}
		#endregion
		
		#region Public and Internal Properties

		internal Database DB {
			get { return database; }
			set { database = value; }
		}

		protected bool UseSystemDatabase {
			get { return useSystemDatabase; }
			set { useSystemDatabase = value; }
		}

		protected bool UseSpecificDBName {
			get { return useSpecificDBName; }
			set { useSpecificDBName = value; }
		}

		protected string SpecificDBName {
			get { return specificDBName; }
			set { specificDBName = value; }
		}

		/// <summary>
		/// The Timeout property returns the SQL query timeout in seconds connection 
        /// attribute being used by the data access instance.  This property is obtained from
		/// the database.config configuration file unless otherwise specified by the user
		/// by assignment to the property.
		/// </summary>
		public int Timeout
		{
			get { return timeout; }
			set { timeout = value; }
		}

		/// <summary>
		/// The CurrentRowLimit property returns the current row limit connection 
		/// attribute being used by the data access instance.  This property is obtained from
		/// the database.config configuration file unless otherwise specified by the user
		/// by assignment to the property.
		/// </summary>
		public int RowLimit
		{
			get { return rowLimit; }
			set { rowLimit = value; }
		}
		#endregion
		#region Internal Methods

		/// <summary>
		/// The log file sits beside the calling assembly, with its .dll extension replaced by .log.
		/// The CodeBase URL is turned into a Windows path.
		/// </summary>
		protected void WriteLogEntry(string text)
		{
			StreamWriter sw = null;
			try 
			{
				string fileName = System.Reflection.Assembly.GetCallingAssembly().CodeBase;
				// The calling assembly's path must contain ".dll" in some case. Otherwise IndexOf
				// returns -1 and Substring throws.
				string extension = fileName.Substring(fileName.ToUpper().IndexOf(".DLL", 0, fileName.Length), 4);
				fileName = fileName.Replace(extension, ".log");
				fileName = fileName.Replace("file:///", "");
				fileName = fileName.Replace("/", "\\");
				// Opens in append mode. A null text still creates or opens the file but writes
				// nothing.
				sw = new StreamWriter(fileName, true); 	  
				if(text != null)
				{
					sw.WriteLine(text);	
				}
			}	
			finally 
			{
				if (sw != null) 
					sw.Close();
			}
		}

		#endregion

		#region SQL formatting methods

		/// <summary>
		/// Formats a table name based on whether the passed identifier is for an
		/// object in the system or user database as well as whether we want to use
		/// object name qualifying based on the database owner defined in the
		/// database.config file.
		/// </summary>
		/// <param name="databaseName">The name of the database, referenced as
		/// the left-most portion of the table name (for cross-database queries)</param>
		/// <param name="identifier">Table name</param>
		/// <returns>The table name (optionally prefixed with the database owner
		/// name, if so defined in the database.config file)</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatTablename(string databaseName, string identifier) {
			// database must be set, through the constructor or DB, before any Format method is
			// called, because these methods read it without a null check.
			string dbOwner;
			bool dbUsesSchemaName = UseSystemDatabase ? database.SysDbUsesSchemaName :
                database.DbUsesSchemaName;

			// The owner is included when the active database uses schema names or a specific
			// database name is in use. A supplied databaseName produces a three-part name.
			if (dbUsesSchemaName || UseSpecificDBName)
				dbOwner = database.DbOwner;
			else
				dbOwner = null;

			if ((databaseName != null) && (databaseName != "")) {
				return SQLHelper.FormatIdentifier(databaseName, dbOwner, identifier);
			} else {
				return SQLHelper.FormatIdentifier(dbOwner, identifier);
			}
		}

		/// <summary>
		/// Formats a table name based on whether the passed identifier is for an
		/// object in the system or user database as well as whether we want to use
		/// object name qualifying based on the database owner defined in the
		/// database.config file.
		/// </summary>
		/// <param name="identifier">Table name</param>
		/// <returns>The table name (optionally prefixed with the database owner
		/// name, if so defined in the database.config file)</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatTablename(string identifier)
		{
			string dbOwner;
            bool dbUsesSchemaName = UseSystemDatabase ? database.SysDbUsesSchemaName :
                database.DbUsesSchemaName;

            if (dbUsesSchemaName || UseSpecificDBName)
                dbOwner = database.DbOwner;
			else
				dbOwner = null;
		
			// specificDBName is used only when UseSpecificDBName is set and the name is non-empty.
			// Otherwise the name is at most owner-qualified.
			if (UseSpecificDBName) {
				if ( (specificDBName != null) && (specificDBName != "") ){
					return SQLHelper.FormatIdentifier(specificDBName, dbOwner, identifier);
				} else {
					return SQLHelper.FormatIdentifier(dbOwner, identifier);
				}			
			} else {
				return SQLHelper.FormatIdentifier(dbOwner, identifier);
			}
		}

		/// <summary>
		/// Formats a view name based on whether the passed identifier is for an
		/// object in the system or user database as well as whether we want to use
		/// object name qualifying based on the database owner defined in the
		/// database.config file.
		/// </summary>
		/// <param name="identifier">The object name.</param>
		/// <returns>The object name (optionally prefixed with the database owner
		/// name, if so defined in the database.config file)</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatViewname(string identifier)
		{
			string dbOwner;
            bool dbUsesSchemaName = UseSystemDatabase ? database.SysDbUsesSchemaName :
                database.DbUsesSchemaName;

            if (dbUsesSchemaName || UseSpecificDBName)
                dbOwner = database.DbOwner;
			else
				dbOwner = null;

			if (UseSpecificDBName) {
				if ( (specificDBName != null) && (specificDBName != "") ){
					return SQLHelper.FormatIdentifier(specificDBName, dbOwner, identifier);
				} else {
					return SQLHelper.FormatIdentifier(dbOwner, identifier);
				}			
			} else {
				return SQLHelper.FormatIdentifier(dbOwner, identifier);
			}
		}

		/// <summary>
		/// Formats a column name based on whether the passed identifier is for an
		/// object in the system or user database as well as whether we want to use
		/// object name qualifying based on the database owner defined in the
		/// database.config file.
		/// </summary>
		/// <param name="databaseName">The name of the database, referenced as
		/// the left-most portion of the table name (for cross-database queries)</param>
		/// <param name="tableName">Table name</param>
		/// <param name="columnName">Column name</param>
		/// <returns>The column name (optionally prefixed with the database owner
		/// name, if so defined in the database.config file)</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatColumnname(string databaseName, string tableName, string columnName) {
			string dbOwner;
            bool dbUsesSchemaName = UseSystemDatabase ? database.SysDbUsesSchemaName :
                database.DbUsesSchemaName;

            // Unlike the other overloads, a cross-database name forces the owner in, even when
            // schema names are off.
            if (dbUsesSchemaName || (databaseName != null) && (databaseName != ""))
				dbOwner = database.DbOwner;
			else
				dbOwner = null;

			if ((databaseName != null) && (databaseName != "")) {
				return SQLHelper.FormatIdentifiers(databaseName, dbOwner, tableName, columnName);
			} else {
				return SQLHelper.FormatIdentifiers(dbOwner, tableName, columnName);
			}
		}

		/// <summary>
		/// Formats a column name based on whether the passed identifier is for an
		/// object in the system or user database as well as whether we want to use
		/// object name qualifying based on the database owner defined in the
		/// database.config file.
		/// </summary>
		/// <param name="tableName">Table name</param>
		/// <param name="columnName">Column name</param>
		/// <returns>The column name (optionally prefixed with the database owner
		/// name, if so defined in the database.config file)</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatColumnname(string tableName, string columnName)
		{
			string dbOwner;
			bool dbUsesSchemaName = UseSystemDatabase ? database.SysDbUsesSchemaName : 
                database.DbUsesSchemaName;

			if (dbUsesSchemaName || UseSpecificDBName)
				dbOwner = database.DbOwner;
			else
				dbOwner = null;
		
			if (UseSpecificDBName) {
				if ( (specificDBName != null) && (specificDBName != "") ){
					return SQLHelper.FormatIdentifiers(specificDBName, dbOwner, tableName, columnName);
				} else {
					return SQLHelper.FormatIdentifiers(dbOwner, tableName, columnName);
				}			
			} else {
				return SQLHelper.FormatIdentifiers(dbOwner, tableName, columnName);
			}
		}

		/// <summary>
		/// Formats a column name by surrounding it in brackets ([])
		/// </summary>
		/// <param name="identifier">Column name</param>
		/// <returns>The column name (optionally surrounded in brackets)</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatColumnname(string identifier) {
			return SQLHelper.FormatIdentifier(null, identifier);
		}

		/// <summary>
		/// Formats a column name by surrounding it in brackets ([]),
		/// except that internal closing brackets are doubled.
		/// 
		/// This method should be used for formatting output columns
		/// from dynamic queries.
		/// </summary>
		/// <param name="identifier">Column name</param>
		/// <returns>The column name (optionally surrounded in brackets)</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatSelectColumnname(string identifier) {
			// Closing brackets are doubled so the name cannot end the quoted identifier early; for
			// example, "a]b" becomes "[a]]b]". A null identifier throws.
			return "[" + identifier.Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Formats a literal as specified by the SQL Literal Format specification.
		/// </summary>
		/// <param name="literal">The literal string, which does not yet have SQL formatting
		/// applied.</param>
		/// <returns>A string containing the literal, properly formatted to the SQL Literal
		/// Format.</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
        protected string FormatLiteral(DORLERIAObjectType literal) {
			return SQLHelper.FormatLiteral(literal);
		}

        protected string FormatLiteral(Guid literal)
        {
            return SQLHelper.FormatLiteral(literal);
        }

		/// <summary>
		/// Formats a literal as specified by the SQL Literal Format specification.
		/// </summary>
		/// <param name="literal">The literal string, which does not yet have SQL formatting
		/// applied.</param>
		/// <returns>A string containing the literal, properly formatted to the SQL Literal
		/// Format.</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatLiteral(int literal) {
			return SQLHelper.FormatLiteral(literal);
		}

		/// <summary>
		/// Formats a literal as specified by the SQL Literal Format specification.
		/// </summary>
		/// <param name="literal">The literal string, which does not yet have SQL formatting
		/// applied.</param>
		/// <returns>A string containing the literal, properly formatted to the SQL Literal
		/// Format.</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatLiteral(string literal) {
			return SQLHelper.FormatLiteral(literal);
		}

		/// <summary>
		/// Formats a literal as specified by the SQL Literal Format specification.
		/// </summary>
		/// <param name="literal">The literal string, which does not yet have SQL formatting
		/// applied.</param>
		/// <returns>A string containing the literal, properly formatted to the SQL Literal
		/// Format.</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatLiteral(bool literal) {
			return SQLHelper.FormatLiteral(literal);
		}

		/// <summary>
		/// Formats a literal as specified by the SQL Literal Format specification.
		/// </summary>
		/// <param name="literal">The literal string, which does not yet have SQL formatting
		/// applied.</param>
		/// <returns>A string containing the literal, properly formatted to the SQL Literal
		/// Format.</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
		protected string FormatLiteral(DateTime literal) {
			// The sortable pattern is the same for every culture. With invariant formatting it
			// gives year-month-day, 'T', then hours:minutes:seconds, with no fractional seconds or
			// offset.
			System.Globalization.DateTimeFormatInfo info = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			string sortableDateTimePattern = info.SortableDateTimePattern;

			return SQLHelper.FormatLiteral(literal.ToString(sortableDateTimePattern, System.Globalization.DateTimeFormatInfo.InvariantInfo));
		}

        /// <summary>
        /// Formats a literal as specified by the SQL Literal Format specification.
        /// </summary>
        /// <param name="literal">The literal string, which does not yet have SQL formatting
        /// applied.</param>
        /// <param name="includeMilliseconds">Whether or not to include milliseconds.</param>
        /// <returns>A string containing the literal, properly formatted to the SQL Literal
        /// Format.</returns>
        /// <remarks>Internal method for use by OAL collaborators only.</remarks>
        protected string FormatLiteral(DateTime literal, bool includeMilliseconds)
        {
			System.Globalization.DateTimeFormatInfo info = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
			string sortableDateTimePattern = info.SortableDateTimePattern;

			return SQLHelper.FormatLiteral(literal.ToString(sortableDateTimePattern, System.Globalization.DateTimeFormatInfo.InvariantInfo));
        }

		/// <summary>
		/// Formats a literal for use in a SQL LIKE expression as specified by the 
		/// SQL Literal Format specification.
		/// </summary>
		/// <param name="literal">The literal string, which does not yet have SQL formatting
		/// applied.</param>
		/// <returns>A string containing the literal, properly formatted to the SQL Literal
		/// Format.</returns>
		/// <remarks>Internal method for use by OAL collaborators only.</remarks>
        public static string FormatLiteralForLike(string literal) {
			return SQLHelper.FormatLiteralForLike(literal);
		}

        /// <summary>
        /// Turns a user or stored value into SQL text according to a data type name. Numbers come
        /// back unquoted in invariant culture. Dates and characters come back single-quoted with
        /// embedded quotes doubled. Unknown type names are returned exactly as given, with no
        /// quoting or escaping.
        /// </summary>
        public static string FormatQueryLiteral(string literal, string dataType, bool userProvided)
        {
            switch (dataType)
            {
                case "Integer":
                case "Short Integer":
                    if (literal == null)
                        throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("InvalidNumericLiteral"));
                    else
                    {
                        int value;
                        // Parsing uses the current culture (null provider) after RemoveDecorations
                        // has stripped symbols. For example, "$1,234" in en-US becomes "1,234" and
                        // then 1234.
                        if (!int.TryParse(RemoveDecorations(literal), System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite, null, out value))
                            throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("InvalidNumericLiteral"));
                        else
                        {
                            return value.ToString((System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                case "Decimal":
                case "Currency":
                case "Real Number":
                    if (literal == null)
                        throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("InvalidNumericLiteral"));
                    else
                    {
                        double value;
                        // NumberStyles.Any accepts group separators and exponents. Output in
                        // invariant culture always uses '.' as the decimal point, whatever the
                        // input culture was.
                        if (!double.TryParse(RemoveDecorations(literal), System.Globalization.NumberStyles.Any, null, out value))
                            throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("InvalidNumericLiteral"));
                        else
                            return value.ToString((System.Globalization.CultureInfo.InvariantCulture));
                    }
                case "Date":
                case "Date/Time":
                    if (literal == null)
                        throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("InvalidDateTimeLiteral"));
                    else
                    {
                        // Values starting with the system date marker are computed at call time
                        // instead of being parsed.
                        if (literal.StartsWith(systemDateString))
                            return formatDateMath(literal, userProvided);
                        else
                        {
                            DateTime value;
                            // TryParse only validates the value. The original text, not the parsed
                            // DateTime, is what gets quoted and emitted.
                            if (!DateTime.TryParse(literal, out value))
                                throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("InvalidDateTimeLiteral"));
                            else
                                return "'" + literal.Replace( "'", "''" ) + "'";
                        }
                    }
                case "Character":
                case "Unicode Character":
                    if (literal == null)
                        return "''";
                    else
                        return "'" + literal.Replace( "'", "''" ) + "'";
                default:
                    return literal;
            }
        }

        /// <summary>
        /// Evaluates date arithmetic appended to the system date marker. Each term is a
        /// parenthesised unit, sign and whole number. For "**System Date**(D-7)(h+2)" the marker is
        /// removed, the loop takes "(D-7)", and the trailing "(h+2)" is picked up by the
        /// five-character check below. The result is seven days back and two hours forward.
        /// </summary>
        private static string formatDateMath(string literal, bool userProvided)
        {
            // remove the prefix *system date*
            literal = literal.Remove(0, systemDateString.Length);

            ArrayList mathStmtList = new ArrayList();
            // Chunks are cut at each ')' while more than five characters remain. A final chunk of
            // exactly five characters, such as "(M+1)", is left for the check after the loop. Any
            // leftover text of another length is dropped.
            while ((literal.Length > 5) && (literal.IndexOf(')') != -1))
            {
                mathStmtList.Add(literal.Substring(0, literal.IndexOf(')') + 1));
                literal = literal.Remove(0, literal.IndexOf(')')  + 1);
            }
            // last one
            if (literal.Length == 5)
                mathStmtList.Add(literal);

            // The base time is UTC. It is converted to local time only for user-entered values, so
            // stored and typed date math can differ by the server's offset.
            DateTime retVal = DateTime.UtcNow;
            if (userProvided)
                retVal = retVal.ToLocalTime();

            for (int index=0; index < mathStmtList.Count; index++)
            {
                string stmt = mathStmtList[index] as string;
                stmt = stmt.Substring(1, stmt.Length - 2);
                // The operator defaults to minus and becomes plus only when a '+' is present. A
                // term must therefore split into exactly a unit and a number.
                char opSymbol = '-';
                if (stmt.Contains("+"))
                    opSymbol = '+';

                string[] parts = stmt.Split(opSymbol);
                if (parts.Length != 2)
                        return "";

                int mathMod = int.Parse(parts[1]);
                int mathResult;
                if (opSymbol == '-')
                    mathResult = -mathMod;
                else
                    mathResult  = mathMod;

                // Units are case-sensitive: "M" is months and "m" is minutes. An unrecognised unit
                // leaves the date unchanged without any error.
                switch (parts[0]) {
                    case "M":
                        retVal = retVal.AddMonths(mathResult);
                        break;
                    case "D":
                        double tmp = mathResult;
                        retVal = retVal.AddDays(tmp);
                        break;
                    case "Y":
                        retVal = retVal.AddYears(mathResult);
                        break;
                    case "m":
                        double tmp1 = mathResult;
                        retVal = retVal.AddMinutes(tmp1);
                        break;
                    case "h":
                        double tmp2 = mathResult;
                        retVal = retVal.AddHours(tmp2);
                        break;
                    case "s":
                        double tmp3  = mathResult;
                        retVal = retVal.AddSeconds(tmp3);
                        break;
                };
            }

            // This uses the current culture's default date format, so the quoted text depends on
            // the thread culture.
            return "'" + retVal.ToString() + "'";
        }

        private static string RemoveDecorations(string orig)
        {
            // Keeps only digits, E/e, '+', and the current culture's negative sign, decimal
            // separator and group separator. Currency symbols, spaces and other decoration are
            // deleted before parsing.
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"[^0-9Ee+\"+System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign+@"\"+System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator+@"\"+System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator+"]");
            return rgx.Replace(orig, "");
        }

		#endregion


		#region SQL Statement Generation Utility Methods

		/// <summary>
		/// At least one column and one table must be emitted. The trailing ", " removal otherwise
		/// cuts into the SELECT or FROM text.
		/// </summary>
		private StringBuilder createMultiTableSelectColumns(DataTable[] tables, DataColumn[]	columns, bool distinct)
		{
			System.Text.StringBuilder sb= new StringBuilder("SELECT ");

			if (distinct)
				sb.Append("DISTINCT ");

			if (columns == null) {//all columns must be created.
				foreach(DataTable curTable in tables) {
					foreach(DataColumn	curColumn in curTable.Columns) {
						sb.Append(FormatColumnname(curColumn.Table.TableName, curColumn.ColumnName) + ", ");
					}
				}
			} else {
				foreach(DataColumn	curColumn in columns) {
					sb.Append(FormatColumnname(curColumn.Table.TableName, curColumn.ColumnName) + ", ");
				}
			}
			sb.Remove(sb.Length-2, 2);
		
		
			sb.Append(" FROM ");
		
			foreach(DataTable	table in tables) {
				sb.Append(FormatTablename(table.TableName) + ", ");
			}
			sb.Remove(sb.Length-2, 2);
		
			// This patch is placed here to temporarily fix insurance searches
			// until the redesign of the DataAccessBase properties commences.
			// This does not adversely affect any processes that are not specific
			// to insurance searches.  Be careful when removing this patch from the 
			// code.
		
			sb.Append(" WITH (NOLOCK) ");
		
			return sb;
		}

	
		private StringBuilder createSingleTableSelectColumns(	DataTable		table, 
																DataColumn[]	columns)
		{
			System.Text.StringBuilder sb= new StringBuilder("SELECT ");

			if (columns == null) {//all columns must be created.
				foreach(DataColumn curColumn in table.Columns) {
					sb.Append(FormatColumnname(table.TableName, curColumn.ColumnName) + ", ");
				}
			} else {
				foreach(DataColumn curColumn in columns) {
					sb.Append(FormatColumnname(table.TableName, curColumn.ColumnName) + ", ");
				}
			}
			sb.Remove(sb.Length-2, 2);


			sb.Append(" FROM ");
            sb.Append(FormatTablename(table.TableName) + " WITH (NOLOCK) ");
			return sb;
		}


		private StringBuilder createSingleTableSelectColumns(	DataTable		table, 
																DataColumn[]	columns,
																bool			distinct)
		{
			System.Text.StringBuilder sb= new StringBuilder("SELECT DISTINCT ");

			if (columns == null) {//all columns must be created.
				foreach(DataColumn curColumn in table.Columns) {
					sb.Append(FormatColumnname(table.TableName, curColumn.ColumnName) + ", ");
				}
			} else {
				foreach(DataColumn curColumn in columns) {
					sb.Append(FormatColumnname(table.TableName, curColumn.ColumnName) + ", ");
				}
			}
			sb.Remove(sb.Length-2, 2);


			sb.Append(" FROM ");
			sb.Append(FormatTablename(table.TableName) + " ");
			return sb;
		}

		/// <summary>
		/// aggFunctions is indexed in step with columns and must be at least as long. A null entry
		/// emits the plain column, while "COUNT" emits COUNT(column).
		/// </summary>
		private StringBuilder createSingleTableSelectColumns(	DataTable		table, 
																DataColumn[]	columns,
																string[] aggFunctions)
		{
			System.Text.StringBuilder sb= new StringBuilder("SELECT ");

			if (columns == null) {
				throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SQLStmtError"));
			}
			else
			{
				int count = columns.Length;
				for (int i = 0; i < count; i++)
				{
					DataColumn curColumn = columns[i];
					if (aggFunctions[i]!=null)
						sb.Append(aggFunctions[i] + "(" + FormatColumnname(table.TableName, curColumn.ColumnName) + "), ");
					else
						sb.Append(FormatColumnname(table.TableName, curColumn.ColumnName) + ", ");
				}

				sb.Remove(sb.Length-2, 2);


				sb.Append(" FROM ");
				sb.Append(FormatTablename(table.TableName) + " WITH (NOLOCK) ");
			}
			return sb;
		}

		private StringBuilder createViewSelectColumns(		string viewName, 
															DataColumn[] columns,
															bool	distinct)
		{
			System.Text.StringBuilder sb= new StringBuilder("SELECT ");
			if (distinct)
				sb.Append("DISTINCT ");

			// A null or empty column list selects "*". Named columns are emitted unqualified
			// because a view is the only source.
			if ((columns == null) || (columns.Length == 0)) {//we want 'em all
				sb.Append("*");
			} else {
				foreach(DataColumn curColumn in columns) {
					sb.Append(FormatColumnname(curColumn.ColumnName) + ", ");
				}
				sb.Remove(sb.Length-2, 2);
			}
		
            sb.Append(" FROM ");
            sb.Append(FormatViewname(viewName) + " WITH (NOLOCK) ");
			return sb;
		}


		private StringBuilder createInsertParameterizedStmt(DataTable table)
		{
			if (table == null)
				return null;

			StringBuilder retVal = new StringBuilder("INSERT INTO ");

			retVal.Append(FormatTablename(table.TableName) + " (");
			foreach (DataColumn dc in table.Columns)
			{
				if ((!dc.ReadOnly) && (!dc.AutoIncrement))
					retVal.Append( FormatColumnname(table.TableName, dc.ColumnName) + ", ");
			}
			retVal.Remove( retVal.Length - 2, 2);
			retVal.Append(") VALUES (");
			int argNum = 0;
			foreach (DataColumn dc in table.Columns)
			{
				if ((!dc.ReadOnly) && (!dc.AutoIncrement)) {
					retVal.Append("@p" + argNum.ToString() + ", ");
					argNum++;
				}
			}
			retVal.Remove(retVal.Length - 2, 2);
			retVal.Append(")");
			return retVal;
		}

		private StringBuilder createInsertParameterizedStmt(DataTable table, DataColumn[] columns)
		{
			StringBuilder retVal = new StringBuilder("INSERT INTO ");

			retVal.Append(FormatTablename(table.TableName) + " (");
			foreach (DataColumn dc in columns)
			{
				if ((!dc.ReadOnly) && (!dc.AutoIncrement))
					retVal.Append( FormatColumnname(table.TableName, dc.ColumnName) + ", ");
			}
			retVal.Remove( retVal.Length - 2, 2);
			retVal.Append(") VALUES (");
			int argNum = 0;
			foreach (DataColumn dc in columns)
			{
				if ((!dc.ReadOnly) && (!dc.AutoIncrement)) {
					retVal.Append("@p" + argNum.ToString() + ", ");
					argNum++;
				}
			}
			retVal.Remove(retVal.Length - 2, 2);
			retVal.Append(")");
			return retVal;
		}


		private StringBuilder createUpdateParameterizedStmt(DataTable table, string[] whereColumnNames)
		{
			// Create the SQL string of the update statement followed
			// by a SPACE.
			StringBuilder retVal = new StringBuilder("UPDATE ");

			// SET parameters are numbered from @p0 over writable, non-autoincrement columns in
			// table order. WHERE parameters continue that numbering. With three writable columns
			// and one key, SET uses @p0 to @p2 and WHERE uses @p3. Parameters must be added in the
			// same order.
			retVal.Append(FormatTablename(table.TableName) + " SET");

			try {
				int argNum = 0;
				//Append the parameter placeholders to the SQL string and
				// the parameter raw data array object.
				foreach (DataColumn dc in table.Columns) {
					if ((!dc.ReadOnly) && (!dc.AutoIncrement))	{
						//Store the name of each column (name format depends on data provider)
						//in a string in the format:
						//	@p0=col0,@p1=col1,...
						retVal.Append(FormatColumnname(table.TableName, dc.ColumnName) + "=");

						// Store the name of each parameter (name format depends on data provider)
						// to a string of the format:
						//	@p0,@p1,...
						retVal.Append("@p" + argNum.ToString() + ", ");
						argNum++;
					}
				}
				// Remove the last trailing SPACE and comma from the
				//	SET string.
				retVal.Remove( retVal.Length - 2, 2);

				// Build the WHERE clause from the user-specified columns.
				if ((whereColumnNames != null) && (whereColumnNames.Length > 0) &&
					(whereColumnNames[0] != null) && (whereColumnNames[0] != ""))
				{
					retVal.Append(" WHERE ");
					foreach(string curColumn in whereColumnNames) {
						retVal.Append(FormatColumnname(table.TableName, curColumn) + "=");
						retVal.Append("@p" + argNum.ToString() + " AND ");
						argNum++;
					}

					// Remove the last trailing " AND "
					//	WHERE string.
					retVal.Remove( retVal.Length - 5, 5);
				}
			} catch(System.Exception ex) {
				LogManager.LogInformation(retVal.ToString());
				LogManager.LogError(ex);
			}

			return retVal;
		}

		private StringBuilder createUpdateParameterizedStmt(string tableName, string[] columnNames, 
																string[] whereColumnNames)
		{
			// Create the SQL string of the update statement followed
			// by a SPACE.
			StringBuilder retVal = new StringBuilder("UPDATE ");

			retVal.Append(FormatTablename(tableName) + " SET ");

			int argNum = 0;
			//Append the parameter placeholders to the SQL string and
			// the parameter raw data array object.
			foreach(string curColumn in columnNames) {
				//Store the name of each column (name format depends on data provider)
				//in a string in the format:
				//	@p0=col0,@p1=col1,...
				retVal.Append(FormatColumnname(tableName, curColumn) + "=");

				// Store the name of each parameter (name format depends on data provider)
				// to a string of the format:
				//	@p0,@p1,...
				retVal.Append("@p" + argNum.ToString() + ", ");
				argNum++;
			}
			// Remove the last trailing SPACE and comma from the
			//	SET string.
			retVal.Remove( retVal.Length - 2, 2);

			// Build the WHERE clause from the user-specified columns.
			if ((whereColumnNames != null) && (whereColumnNames[0] != null) && (whereColumnNames[0] != "")) {
				retVal.Append(" WHERE ");
				foreach(string curColumn in whereColumnNames) {
					retVal.Append(FormatColumnname(tableName, curColumn) + "=");
					retVal.Append("@p" + argNum.ToString() + " AND ");
					argNum++;
				}

				// Remove the last trailing " AND "
				//	WHERE string.
				retVal.Remove( retVal.Length - 5, 5);
			}
			return retVal;
		}

		/// <summary>
		/// Values are inserted verbatim, so they must already be SQL literals, for example from
		/// FormatLiteral or FormatQueryLiteral. A null or empty value skips its column, but the
		/// index still advances so names and values stay paired by position.
		/// </summary>
		private StringBuilder createUpdateStmt(DataTable table, string[] setColumnNames,
												string[] setColumnValues)
		{
			// Create the SQL string of the update statement followed
			// by a SPACE.
			StringBuilder retVal = new StringBuilder("UPDATE ");

			retVal.Append(FormatTablename(table.TableName) + " SET ");

			if (setColumnNames != null && setColumnValues != null && setColumnNames[0] != null && setColumnNames[0] != "") {
				int index = 0;
				foreach(string curColumn in setColumnNames) {
					if (setColumnValues.Length > index && setColumnValues[index] != null && setColumnValues[index] != "" ) {
						//Store the name of each column (name format depends on data provider)
						//in a string in the format:
						//	@p0=col0,@p1=col1,...
						retVal.Append(FormatColumnname(table.TableName, curColumn) + "=");

						// Store the name of each parameter (name format depends on data provider)
						// to a string of the format:
						//	@p0,@p1,...
						retVal.Append(setColumnValues[index] + ", ");
					}
					index++;
				}
				// Remove the last trailing SPACE and comma from the
				//	SET string.
				retVal.Remove( retVal.Length - 2, 2);
			}
			return retVal;
		}
		
		/// <summary>
		/// Values are inserted verbatim, and column names are bracketed without a table prefix.
		/// Null or empty values skip their condition while the index keeps names and values
		/// aligned.
		/// </summary>
		private StringBuilder createDeleteStmt(string tableName, string[] whereColumnNames, string[] whereColumnValues)
		{
			// Create the SQL string of the update statement followed
			// by a SPACE.
			StringBuilder retVal = new StringBuilder("DELETE FROM ");

			retVal.Append(FormatTablename(tableName));

			if ((whereColumnNames != null) && (whereColumnNames[0] != null) && (whereColumnNames[0] != "")) {
				retVal.Append(" WHERE ");
				int index = 0;
				
				foreach(string curColumn in whereColumnNames) {
					if (whereColumnValues.Length > index && whereColumnValues[index] != null && whereColumnValues[index] != "") {
						retVal.Append(FormatColumnname(curColumn) + "=");
						retVal.Append(whereColumnValues[index] + " AND ");
						
					}
					index++;
				}
				retVal.Remove( retVal.Length - 5, 5);
			}
			return retVal;
		}

		private StringBuilder createDeleteParameterizedStmt(	DataTable	table, 
																string[] whereColumnNames)
		{
			StringBuilder retVal = new StringBuilder("DELETE FROM ");

			retVal.Append(FormatTablename(table.TableName));

			if ((whereColumnNames != null) && (whereColumnNames[0] != null) && (whereColumnNames[0] != "")) {
				int argNum = 0;
				retVal.Append(" WHERE ");
				foreach(string curColumn in whereColumnNames) {
					retVal.Append(FormatColumnname(table.TableName, curColumn) + "=");
					retVal.Append("@p" + argNum.ToString() + " AND ");
					argNum++;
				}

				retVal.Remove(retVal.Length-5, 5);
			}
			return retVal;
		}

		/// <summary>
		/// The output is a fragment that starts with " WHERE(" or is empty, so it can be appended
		/// straight after a FROM clause. Match values are inserted verbatim and must already be
		/// literals.
		/// </summary>
		private StringBuilder createWhereAndJoinCondition(DataTable[] tables, DataColumn[] matchColumns, string[] matchValues, 
															DataColumn joinColumn, string extraWhereStmt, 
															string orderBy, Logical whereConn)
		{
			StringBuilder retVal;
			bool whereInserted;
		
			if ((joinColumn != null) && (tables.GetLength(0) > 1)) {
				retVal = new StringBuilder(" WHERE(");
				foreach (DataTable dt in tables)
					retVal.Append(FormatColumnname(dt.TableName, joinColumn.ColumnName) + " = ");

				retVal.Remove(retVal.Length-3, 3);
				retVal.Append(")");
				whereInserted = true;
			} else {
				retVal = new StringBuilder("");
				whereInserted = false;
			}

			if ((matchColumns != null) && (matchColumns[0] != null) && 
				(matchValues != null) && (matchValues[0] != null) &&
				(matchColumns.Length == matchValues.Length))
			{
				// If we are processing a where condition, we will
				// wrap the condition in parenthesis.  However, we must
				// NOT wrap the condition if we have already processed
				// and inserted a join condition (conditions can be
				// chained together; paren wrapping is handled below).
				if (! whereInserted)
					retVal.Append(" WHERE(");
				else
					retVal.Append(" " + whereConn.ToString() + " (");

				int dtIndex = 0;
				foreach (DataColumn dc in matchColumns) {
					retVal.Append(FormatColumnname ( dc.Table.TableName, dc.ColumnName ) + " = " +
						matchValues[dtIndex] + ")");
				
					retVal.Append(" " + whereConn.ToString() + " (");
					dtIndex++;
				}

				// Removes the final " <connector> (" that the loop leaves behind. The length is
				// the connector plus a space on each side plus "(", so six characters for AND.
				int tmpLen = whereConn.ToString().Length + 3;
				retVal.Remove((retVal.Length - tmpLen), tmpLen);
			}
		
			if ((extraWhereStmt != null) && (extraWhereStmt != "")) {
				// Appended raw, so this text must carry its own leading connector or WHERE
				// keyword.
				retVal.Append(extraWhereStmt);
			}
		
			if ((orderBy != null) && (orderBy != "")) {
				retVal.Append(" ORDER BY " + orderBy);
			}
		
			return retVal;
		}

		/// <summary>
		/// An empty builder is returned for any missing input, so the result can always be
		/// appended.
		/// </summary>
		private StringBuilder createSingleWhereCondition(DataTable table, 
															DataColumn whereColumn, 
															string		matchValue)
		{
			if ((table == null) || (whereColumn == null) || (matchValue == null) || (matchValue == ""))
				return new StringBuilder("");

			StringBuilder retVal = new StringBuilder(" WHERE(");
			retVal.Append(FormatColumnname( table.TableName, whereColumn.ColumnName ) + " = " +
			matchValue + ")");
			return retVal;
		}

		/// <summary>
		/// Pairs tables[i] with joinColumns[i], so joinColumns needs at least as many entries as
		/// tables. strOperators[i] is placed between column and value with no added spaces, so each
		/// operator must include any spacing it needs.
		/// </summary>
		private StringBuilder createWhereAndJoinCondition(DataTable[] tables, DataColumn[] matchColumns, 
			string[] matchValues, DataColumn[] joinColumns, string extraWhereStmt, string orderBy, 
			Logical whereConn, string[] strOperators)
		{
			StringBuilder sb;
			bool whereInserted=false;

			if (joinColumns != null && tables.GetLength(0) > 1) 
			{
				sb = new StringBuilder(" WHERE(");
				for (int i = 0; i < tables.Length; i++)
					sb.Append(FormatColumnname(tables[i].TableName, joinColumns[i].ColumnName)+" = ");

				sb.Remove(sb.Length-3,3);
				sb.Append(")");
				whereInserted = true;
			} 
			else 
			{
				sb = new StringBuilder("");
				whereInserted = false;
			}

			if (matchColumns!= null && matchColumns[0]!=null && 
				matchValues!= null && matchValues[0]!=null &&
				matchColumns.Length == matchValues.Length) 
			{
				if (!whereInserted) 
					sb.Append(" WHERE(");
				else 
					sb.Append(" " + whereConn.ToString() + " (");

				int dataColumnsIndex=0;

				foreach (DataColumn dc in matchColumns) 
				{
					sb.Append(FormatColumnname(dc.Table.TableName, dc.ColumnName)+strOperators[dataColumnsIndex]+
						matchValues[dataColumnsIndex]+")");
					sb.Append(" "+whereConn.ToString()+" (");
					dataColumnsIndex++;
				}
				Int32 n = whereConn.ToString().Length+3;

				sb.Remove(sb.Length - n,n);
			}

			if (extraWhereStmt != null && extraWhereStmt != "")
				sb.Append(extraWhereStmt);

			if (orderBy != null && orderBy != "") 
			{
				sb.Append(" ORDER BY "+orderBy);
			}

			return sb;
		}

		/// <summary>
		/// Returns an empty builder when there is nothing to match, so callers can append the
		/// result unconditionally. Values are matched to columns by index and joined with AND.
		/// </summary>
		private StringBuilder createMultipleWhereCondition(DataTable table, 
															DataColumn[] whereColumns, 
															string[] matchValues)
		{
			if((table == null) || (whereColumns == null) || (matchValues == null) || 
                (matchValues[0] == null) || (whereColumns.Length == 0) ||
				((whereColumns.Length > 0) && (whereColumns[0] == null)))
				return new StringBuilder("");

			StringBuilder retVal = new StringBuilder(" WHERE(");
			int numValues = whereColumns.Length;
			for(int index=0; index < numValues; index++) {
				retVal.Append(FormatColumnname(table.TableName, whereColumns[index].ColumnName) + " = " +
					matchValues[index] );
				if (index < numValues-1)
					retVal.Append(" AND ");
			}
			retVal.Append(")");
			return retVal;
		}
		/// <summary>
		/// Compares one column against each value in turn, joined by the given logical keyword, for
		/// example "col = 1 OR col = 2".
		/// </summary>
		private StringBuilder createMultipleWhereCondition(DataTable table, 
			DataColumn whereColumn, 
			string[] matchValues, string strLogicalOption)
		{
			if((table == null) || (whereColumn == null) || (matchValues == null) || 
				(matchValues.Length == 0) ||
				((matchValues.Length > 0) && (matchValues[0] == null)))
				return new StringBuilder("");

			StringBuilder sb = new StringBuilder(" WHERE(");
			int numValues = matchValues.Length;
			for(int i=0; i < numValues; i++) 
			{
				sb.Append(FormatColumnname(table.TableName, whereColumn.ColumnName) + " = " +matchValues[i] );
				if (i< numValues-1)
					sb.Append(" "+strLogicalOption+" ");
			}

			sb.Append(")");
			return sb;
		}

        /// <summary>
        /// A row limit of zero means no limit, and the SQL is returned untouched. SQL Server gets
        /// TOP inserted after the leading SELECT. Oracle gets the whole statement wrapped in a
        /// ROWNUM filter. Other providers are returned unchanged.
        /// </summary>
        private StringBuilder handleRowLimit(DORLERIA.Fortis.Data.DAL.AdoHelper adoHelper, StringBuilder sql, int rowlimit, bool distinct)
        {

            if (rowlimit == 0)
                return sql;

            if (adoHelper.IsSQLServer) {
                string select;
                // The distinct flag must match how the statement was built, so that TOP lands
                // after DISTINCT, as in "SELECT DISTINCT TOP 50 ...".
                if (distinct)
                    select = "SELECT DISTINCT ";
                else
                    select = "SELECT ";
                int index = sql.ToString().ToUpper().IndexOf(select);
                return sql.Insert(select.Length + index, "TOP " + rowlimit + " ");
            }
            else if (adoHelper.IsOracle)
                return new StringBuilder("SELECT * FROM ( " + sql + " ) WHERE ROWNUM <= " + rowlimit);

            return sql;
        }

		/// <summary>
		/// strOperators needs one entry per column. strLogicalOption[i] joins condition i to
		/// condition i+1, so it needs at least one fewer entry than there are columns.
		/// </summary>
		private StringBuilder createMultipleWhereCondition(DataTable table, 
															DataColumn[] whereColumns, 
															string[] matchValues,
															string[] strLogicalOption, string[] strOperators)
		{
			if((table == null) || (whereColumns == null) || (matchValues == null) ||
				(whereColumns.Length < 1)||	(matchValues.Length < 1) || 
                (whereColumns[0] == null) || (matchValues[0] == null))
				return new StringBuilder("");

			StringBuilder retVal = new StringBuilder(" WHERE(");
			int numValues = whereColumns.Length;

			for(int index = 0; index < numValues; index++) 
			{
				retVal.Append(FormatColumnname(table.TableName, whereColumns[index].ColumnName) + 
					" " + strOperators[index] + " " + matchValues[index] );
                
				// LIKE conditions get an explicit backslash escape, matching the escaping done by
				// FormatLiteralForLike callers.
				if (strOperators[index] == Operators.Like.ToString())
					retVal.Append(" ESCAPE " + FormatLiteral(@"\"));

				if (index < numValues-1)
					retVal.Append(" " + strLogicalOption[index] + " ");
			}
			retVal.Append(")");
			return retVal;
		}                               

		protected System.Data.DbType ConvertToDbType(System.Type t) 
		{
			try{
				// A type missing from the table makes the indexer return null. Unboxing that null
				// throws, and the catch maps it to DbType.Object. This also covers nullable types
				// such as int?, which are not keys.
				return (DbType)dbTypeTable[t];
			} 
			catch {
				return DbType.Object;
			}				
		}
        protected DORLERIA.Fortis.Data.DAL.AdoHelper GetAdoHelper(string provider)
        {
            // One helper is cached per instance. Asking for a different provider replaces it.
            if (provider != _provider)
            {
                _adoHelper = SQLHelper.GetAdoHelper(provider);
                _provider = provider;
            }
            // The timeout is reapplied on every call, so a change to Timeout after the helper was
            // cached still takes effect.
            _adoHelper.Timeout = this.timeout;
            return _adoHelper;
        }

		protected IDbConnection GetConnection(string connString) 
		{
            return SQLHelper.GetConnection(database, UseSystemDatabase, connString);
        }

        protected IDataParameter GetParameter()
        {
            return SQLHelper.GetParameter(database, UseSystemDatabase);
        }

        protected IDataParameter GetParameter(DORLERIA.Fortis.Data.DAL.AdoHelper DALHelper, String name, Type parameterType)
        {
            // The DbType comes from ConvertToDbType, so unmapped types are sent as DbType.Object.
            IDataParameter param = DALHelper.GetParameter();
            param.ParameterName = name;
            param.DbType = ConvertToDbType(parameterType);
            return param;
        }
		#endregion
	}
}

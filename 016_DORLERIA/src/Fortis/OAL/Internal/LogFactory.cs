/*
 * Reads and deletes system log entries through one lazily created LogFactory and the Logger
 * objects it builds. GetLogger goes through the base GetObject, which comes back to CreateObject
 * to build a Logger and, for a non-empty ID, check that the log row exists. GetSystemLogs turns a
 * SystemLogFilter into parallel arrays of columns, operators and literals. It asks the base
 * GetRows for the matching rows, newest first unless a sort is given, and maps each row to a
 * SystemLog. DeleteSystemLogs removes rows by ID inside one transaction scope.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using System.Transactions;

using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class LogFactory : BaseFactory
	{
		#region Singleton model
		/// <summary>
		/// This constructor referenced by GetFactory to create a single instance of LogFactory.  
		/// Private so it can't be directly called.
		/// </summary>
		private LogFactory() {}

		// *USE _factory NOT BaseFactory._factory*
		private static volatile LogFactory _factory = null;
		/// <summary>
		/// Lock object for the double-checked creation in GetFactory; _factory is volatile so a
		/// thread reading it outside the lock does not see a half-built instance.
		/// </summary>
		private static Object syncRoot = new Object();

		/// <summary>
		/// Instantiates or returns an instance of the LogFactory for ease of use with 
		/// the singleton pattern.
		/// </summary>
		/// <returns>The singleton LogFactory for the DLL.</returns>
		public static LogFactory GetFactory()
		{
			//Note how there isn't a call to _factory's GetFactory - we can't have that...
			if(_factory == null)
			{
				lock(syncRoot)
				{
					// Checked again inside the lock because another thread may have created the
					// instance while this one waited; without it two factories could be built.
					if(_factory == null)
					{
						_factory = new LogFactory();
					}
				}
			}
			return _factory;
		}
		#endregion

	
		public Logger GetLogger(Database db, Guid id)
		{
			// The cast relies on CreateObject below returning a Logger.
			Logger file = (Logger) GetObject(db, id);
			return file;
		}

		protected override object CreateObject(Database db, Guid id)
		{
			Logger log = new Logger(db);
			// An empty ID skips the lookup, so the Logger is not tied to any log row; any other ID
			// must match a row or EstablishObject throws.
			if(id != Guid.Empty)
				log.EstablishObject(id);
			return log;
		}
	}

	public class Logger : ObjectBase
	{
		#region Private Members
		LogDataSet typedDS;

		/// <summary>
		/// Builds four parallel arrays with one entry per filter condition present: the column, the
		/// comparison operator, the formatted literal and the And that joins it. Null or empty text
		/// and MinValue dates are skipped, so an empty filter gives four empty arrays. For example,
		/// Source "db" plus a StartDate gives Source like %db% and CreatedDateTime &gt;= StartDate.
		/// </summary>
		void getFilterMatchInfo( SystemLogFilter reportFilter, out DataColumn[] outMatchColumns, out string[] outMatchValues,
								out string[] outLogicalOps, out string[] outArithOps )
		{
			ArrayList matchColumns = new ArrayList();
			ArrayList matchVals = new ArrayList();
			ArrayList logicOps = new ArrayList();
			ArrayList arithOps = new ArrayList();

			if( reportFilter.Category != null && reportFilter.Category != "" )
			{
				matchColumns.Add( typedDS.FTBLog.CategoryColumn );
				arithOps.Add( "=" );
				matchVals.Add( FormatLiteral( reportFilter.Category ) );
				logicOps.Add( Logical.And.ToString() );

			}

			if( reportFilter.Source != null && reportFilter.Source != "" )
			{
				matchColumns.Add( typedDS.FTBLog.SourceColumn );
				arithOps.Add( "like" );
				// The text is wrapped in % so like matches it anywhere in the column, not only at
				// the start.
				matchVals.Add( FormatLiteral( '%' + reportFilter.Source + '%') );
				logicOps.Add( Logical.And.ToString() );
			}

			if( reportFilter.Keyword != null && reportFilter.Keyword != "" )
			{
				matchColumns.Add( typedDS.FTBLog.MessageColumn );
				arithOps.Add( "like" );
				matchVals.Add( FormatLiteral( '%' + reportFilter.Keyword + '%') );
				logicOps.Add( Logical.And.ToString() );
			}

			DateTime testDate = reportFilter.StartDate;

			if( testDate != DateTime.MinValue )
			{
				matchColumns.Add( typedDS.FTBLog.CreatedDateTimeColumn );
				arithOps.Add( ">=" );
				matchVals.Add( FormatLiteral( reportFilter.StartDate ) );
				logicOps.Add( Logical.And.ToString() );			
			}

			testDate = reportFilter.EndDate;

			if( testDate != DateTime.MinValue )
			{
				// When both dates are set, the same column appears twice, giving the inclusive
				// range StartDate <= CreatedDateTime <= EndDate.
				matchColumns.Add( typedDS.FTBLog.CreatedDateTimeColumn );
				arithOps.Add( "<=" );
				matchVals.Add( FormatLiteral( reportFilter.EndDate ) );
				logicOps.Add( Logical.And.ToString() );			
			}
						

			outMatchColumns = (DataColumn[]) matchColumns.ToArray( typeof(DataColumn) );
			outMatchValues = (string[]) matchVals.ToArray( typeof(string) );
			outLogicalOps = (string[]) logicOps.ToArray( typeof(string) );
			outArithOps = (string[]) arithOps.ToArray( typeof(string) );
		
		}
	
		object[][] getFilteredRows( SystemLogFilter filter, string sortInfo )
		{
			int iTotalCount = 0;
			return getFilteredRows( filter, sortInfo, 0, 0, ref iTotalCount );
		}

		/// <summary>
		/// A start and end of 0 both mean no paging: the unpaged GetRows is used and
		/// iTotalRecordCount is left as passed.
		/// </summary>
		object[][] getFilteredRows( SystemLogFilter filter, string sortInfo , int iRowStart, int iRowEnd, ref int iTotalRecordCount)
        {
			// This order fixes the indexes GetSystemLogs reads: 0 ID, 1 date, 2 category, 3
			// source, 4 message.
			DataColumn[] getColumns = new DataColumn[] { typedDS.FTBLog.LogIdColumn, typedDS.FTBLog.CreatedDateTimeColumn,
															typedDS.FTBLog.CategoryColumn, typedDS.FTBLog.SourceColumn,
															typedDS.FTBLog.MessageColumn };
			string order = FormatColumnname( typedDS.FTBLog.TableName, typedDS.FTBLog.CreatedDateTimeColumn.ColumnName ) + " DESC";
			if( sortInfo != null && sortInfo != "")
			{	//sortInfo will be in the form of "ColumnName SortOrder")
				// Only the first word names a column and the second the direction. "DateCreated
				// asc" becomes CreatedDateTime ASC, "Message" alone gives Message DESC, and an
				// unknown column keeps the default newest-first order.
				string[] info = sortInfo.Split(new string[] { " " }, StringSplitOptions.None);
				// DateCreated is the SystemLog property name; it is renamed to the table column
				// that holds it.
				if( info[0] == "DateCreated" )
					info[0] = "CreatedDateTime";
				if( typedDS.FTBLog.Columns.Contains( info[0] ) )
				{
					// Any direction other than ASC, or none, gives DESC.
					string direction = ( info.Length > 1 && info[1].Trim().ToUpper() == "ASC" ) ? "ASC" : "DESC";
					order = FormatColumnname( typedDS.FTBLog.TableName, typedDS.FTBLog.Columns[info[0]].ColumnName ) + " " + direction;
				}
			}

			DataColumn[] matchColumns;
			string[] matchVals;
			string[] logicOps;
			string[] arithOps;
			getFilterMatchInfo( filter, out matchColumns, out matchVals, out logicOps, out arithOps );
			object[][] rows;
			if (iRowStart == 0 && iRowEnd == 0)
				rows = GetRows(typedDS.FTBLog, getColumns, matchColumns, matchVals, logicOps, arithOps, order);
			else
				rows = GetRows(typedDS.FTBLog, getColumns, matchColumns, matchVals, logicOps, arithOps, order, iRowStart, iRowEnd, ref iTotalRecordCount);
			return rows;
		}
		#endregion

		#region Public
		public SystemLog[] GetSystemLogs( SystemLogFilter filter, string sortInfo )
		{
			int iTotalCount = 0;
			return GetSystemLogs(filter, sortInfo, 0, 0, ref iTotalCount);
		}

		public SystemLog[] GetSystemLogs( SystemLogFilter filter, string sortInfo, int iRowStart, int iRowEnd, ref int iTotalRecordCount )
		{
			object[][] rows;
			if ( (iRowStart == 0) && (iRowEnd == 0) )
				rows = getFilteredRows( filter, sortInfo );
			else
				rows = getFilteredRows( filter, sortInfo, iRowStart, iRowEnd, ref iTotalRecordCount );

			// A null result gives an empty array rather than null.
			int rowCount = (rows != null) ? rows.Length : 0;
			SystemLog[] logs = new SystemLog[rowCount];

			for( int i = 0; i < rowCount; i++ )
			{
				logs[i] = new SystemLog();
				logs[i].ID = (Guid) rows[i][0];
				logs[i].DateCreated = (DateTime) rows[i][1];
				logs[i].Category = (string) rows[i][2];
				logs[i].Source = (string) rows[i][3];
				logs[i].Message = (string) rows[i][4];
			}

			return logs;
		}

		public void DeleteSystemLogs( Guid[] ids )
		{
			// Complete is reached only after every delete has run; an exception before it leaves
			// the scope uncompleted, so the deletes are not committed.
			using (TransactionScope scope = new TransactionScope(scopeOption, options))
			{
				for( int i = 0; i < ids.Length; i++ )
				{
					string[] tableClause = new string[] { typedDS.FTBLog.TableName };
					string[] matchCols = new string[] { typedDS.FTBLog.LogIdColumn.ColumnName };
					DeleteDataTableRecords( tableClause, matchCols, FormatLiteral( ids[i] ) );
				}

				scope.Complete();
			}
		}
		#endregion Public

		#region Constructors
		public Logger(Database db, LogDataSet ds) : base(db, ds)
		{
			UseSystemDatabase = true;
			typedDS = new LogDataSet();
		}

		public Logger(Database db) : this( db, new LogDataSet() )
		{
		}
		#endregion Constructors

		#region Internal Methods
		/// <summary>
		/// Fetches the row whose LogId equals id, throws OALSafeException with the LogNotFound text
		/// when there is none, and binds this Logger to it.
		/// </summary>
		internal void EstablishObject(Guid id)
		{
			object[] resultValues = GetRow(typedDS.FTBLog, null, 
					typedDS.FTBLog.LogIdColumn, FormatLiteral(id));

			if(resultValues == null || resultValues.Length == 0)
				throw new OALSafeException(rsMgr.GetText("LogNotFound"));
			
            // Going through a string lets the first value be either a Guid or its text form.
            ObjectID = new Guid( Convert.ToString( resultValues[0] ) );
		}
		#endregion
	}
}

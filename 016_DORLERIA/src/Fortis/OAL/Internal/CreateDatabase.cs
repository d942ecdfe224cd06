/*
 * Creates a new SQL Server database by connecting to master, building a CREATE DATABASE statement
 * and then setting a fixed list of database options. CreateDBMS opens the connection and passes it
 * to getCreateStmt. That method checks sysdatabases through dbmsNameExists, then either renames
 * the target or reports a conflict, and asks getDBPath for a default file folder. The chosen name
 * flows back to the caller through the ref parameter. A provider that is not SQL Server makes
 * every method return early.
 */
namespace DORLERIA.Fortis.OAL.Internal
{
	using System;
	using System.Data;
	using DORLERIA.Fortis.Data.DAL;

	public class CreateDatabase : DataAccessBase
	{
		#region Constructor

		internal CreateDatabase(string domainUsername)
			: base((Database)null)
		{
			UseSystemDatabase = true;
			userDomainName = domainUsername;
		}

		#endregion
		#region Method

		private bool dbmsNameExists(IDbConnection dbConn, AdoHelper adoHelper, string dbmsName)
		{
			if (!adoHelper.IsSQLServer)
			{
				return false;
			}

			IDataReader reader = null;
			try
			{
				// The name goes in as a formatted literal, and the single COUNT value is read as
				// an int, so any matching row gives true.
				string sql = "SELECT COUNT(*) FROM [sysdatabases] WHERE [name] = " + SQLHelper.FormatLiteral(dbmsName);
				reader = adoHelper.ExecuteReader(dbConn, CommandType.Text, sql);
				// A missing row, an unexpected column count or a NULL count all count as "not
				// found".
				if (reader == null || !reader.Read() || reader.FieldCount != 1 || reader.IsDBNull(0))
				{
					return false;
				}
				return (int)reader[0] > 0;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}

		private string getDBPath(IDbConnection dbConn, AdoHelper adoHelper)
		{
			if (!adoHelper.IsSQLServer)
			{
				return "";
			}

			IDataReader reader = null;
			try
			{
				// The model database's file location becomes the default folder for new data and
				// log files.
				string sql = "SELECT [filename] FROM [sysdatabases] WHERE [name] = " + SQLHelper.FormatLiteral("model");
				reader = adoHelper.ExecuteReader(dbConn, CommandType.Text, sql);
				if (reader == null || !reader.Read() || reader.FieldCount != 1 || reader.IsDBNull(0))
				{
					return "";
				}
				string fileName = reader[0].ToString();
				// For example, "C:\SQL\Data\model.mdf" yields "C:\SQL\Data\", with the trailing
				// backslash kept. A file name with no backslash yields an empty folder, so the new
				// files get bare names.
				int index = fileName.LastIndexOf("\\");
				if (index == -1)
				{
					return "";
				}
				return fileName.Substring(0, index + 1);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}

		private string getCreateStmt(IDbConnection dbConn, AdoHelper adoHelper, string dbmsFilePath, bool renameDBMSIfExists, ref string dbmsName, ref int nErr)
		{
			if (!adoHelper.IsSQLServer)
			{
				return null;
			}

			// With renaming on, numeric suffixes are added to the original name until a free one
			// is found. If "Sales" and "Sales1" exist, dbmsName ends as "Sales2". The
			// found-database message is logged only once.
			if (renameDBMSIfExists)
			{
				bool firstFound = true;
				int suffix = 1;
				string baseName = dbmsName;
				while (dbmsNameExists(dbConn, adoHelper, dbmsName))
				{
					if (firstFound)
					{
						LogManager.LogInformation(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("FoundDatabase"), dbmsName));
						firstFound = false;
					}
					dbmsName = baseName + suffix.ToString();
					suffix++;
				}
			}
			else if (dbmsNameExists(dbConn, adoHelper, dbmsName))
			{
				// Without renaming, an existing name stops creation. The match trims and
				// upper-cases the name, so " fortisinbox" sets nErr to -2, and any other name sets
				// -99 and is logged.
				switch (dbmsName.Trim().ToUpper())
				{
					case "FORTISSYSTEM":
						nErr = -1;
						break;
					case "FORTISINBOX":
						nErr = -2;
						break;
					case "FORTISAUDITING":
						nErr = -3;
						break;
					default:
						nErr = -99;
						LogManager.LogInformation(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("FoundDatabase"), dbmsName));
						break;
				}
				return null;
			}

			LogManager.LogInformation(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("CreatingDatabase"), dbmsName));

			string dataName = dbmsName + "_data";
			string logName = dbmsName + "_log";

			// A null or empty path falls back to the model folder, and a given path gets a
			// trailing backslash so the file names join correctly.
			if (dbmsFilePath == null || dbmsFilePath == "")
			{
				dbmsFilePath = getDBPath(dbConn, adoHelper);
			}
			else if (!dbmsFilePath.EndsWith("\\"))
			{
				dbmsFilePath += "\\";
			}

			string dataFile = dbmsFilePath + dataName + ".MDF";
			string logFile = dbmsFilePath + logName + ".LDF";

			// The logical names are the database name plus "_data" and "_log". The files are
			// "<path><name>_data.MDF" and "<path><name>_log.LDF".
			return "CREATE DATABASE " + SQLHelper.FormatIdentifier(null, dbmsName)
				+ " ON (NAME = " + SQLHelper.FormatIdentifier(null, dataName) + ", FILENAME = " + SQLHelper.FormatLiteral(dataFile) + ")"
				+ " LOG ON (NAME = " + SQLHelper.FormatIdentifier(null, logName) + ", FILENAME = " + SQLHelper.FormatLiteral(logFile) + ")";
		}

		internal bool CreateDBMS(string provider, string server, string dbmsFilePath, string connOptions, bool renameDBMSIfExists, ref string dbmsName, ref int nErr)
		{
			AdoHelper adoHelper = SQLHelper.GetAdoHelper(provider);
			if (!adoHelper.IsSQLServer)
			{
				return false;
			}

			// This connects to master because the target database does not exist yet, and
			// connOptions is appended unchanged.
			string connString = "Server=" + server + ";Database=master;" + connOptions + ";";
			IDbConnection dbConn = null;
			try
			{
				dbConn = adoHelper.GetConnection(connString);
				string createStmt = getCreateStmt(dbConn, adoHelper, dbmsFilePath, renameDBMSIfExists, ref dbmsName, ref nErr);
				// A null statement means either a provider that is not SQL Server or a name
				// conflict, and only a conflict sets nErr.
				if (createStmt == null)
				{
					return false;
				}

				adoHelper.ExecuteNonQuery(dbConn, CommandType.Text, createStmt);

				string[,] options =
				{
					{ "autoclose", "false" },
					{ "bulkcopy", "false" },
					{ "trunc. log", "false" },
					{ "torn page detection", "true" },
					{ "read only", "false" },
					{ "dbo use", "false" },
					{ "single", "false" },
					{ "autoshrink", "false" },
					{ "ANSI null default", "false" },
					{ "recursive triggers", "false" },
					{ "ANSI nulls", "false" },
					{ "concat null yields null", "false" },
					{ "cursor close on commit", "false" },
					{ "default to local cursor", "false" },
					{ "ANSI warnings", "false" },
					{ "auto create statistics", "true" },
					{ "auto update statistics", "true" }
				};

				// Each option pair is sent as its own sp_dboption call with the database name, the
				// option name and the value.
				for (int i = 0; i < options.GetLength(0); i++)
				{
					IDataParameter[] parameters = adoHelper.GetParameter(3);
					parameters[0] = adoHelper.GetParameter("@dbname", dbmsName);
					parameters[1] = adoHelper.GetParameter("@optname", options[i, 0]);
					parameters[2] = adoHelper.GetParameter("@optvalue", options[i, 1]);
					adoHelper.ExecuteNonQuery(dbConn, CommandType.StoredProcedure, "sp_dboption", parameters);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
		}

		#endregion
		#region Field

		private string userDomainName;

		#endregion
	}
}

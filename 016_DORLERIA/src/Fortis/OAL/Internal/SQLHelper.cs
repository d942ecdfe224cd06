/*
 * Builds SQL text fragments and ADO provider objects for the data layer. Identifier formatters
 * wrap names in double quotes, and literal formatters render values as SQL literals. The security
 * helpers combine these into calls to the ffn_Viewable*IDs and ffn_AddableTypeIDs functions,
 * filtered by the current user. Provider objects come from GetAdoHelper, which maps a provider
 * name to a new AdoHelper. Each connection and parameter helper takes that name from the Database
 * object, choosing SysProvider or DbProvider by useSysDB.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class SQLHelper
	{
        /// <summary>
        /// Resolved once, when the type is first used, and shared by every null-database check
        /// below.
        /// </summary>
        static readonly string userDBObjectNull = ResourceMgr.GetInstance().GetText("UsrDBObjNull");

        public SQLHelper()
        {
        }

        /// <summary>
        /// Wraps each part in double quotes and doubles any double quote inside the table and
        /// column names. Example: table My"T, column C, schema S and database D give
        /// "D"."S"."My""T"."C"; a null or empty schema or database is left out.
        /// </summary>
        public static string FormatIdentifiers(string dbname, string schemaName, string tableName, string columnName)
        {
            tableName = tableName.Replace(@"""", @"""""");
            columnName = columnName.Replace(@"""", @"""""");
            // Each optional part is prepended by building a new StringBuilder around the previous
            // text, so the database ends up first and the column last.
            StringBuilder susp = new StringBuilder($"\"{tableName}\".\"{columnName}\"");
            if (schemaName != null && schemaName != "")
                susp = new StringBuilder($"\"{schemaName}\".{susp}");
            if (dbname != null && dbname != "")
                susp = new StringBuilder($"\"{dbname}\".{susp}");
            return susp.ToString();
        }
        /// <summary>
        /// Same result as the four-argument form without a database part. Example: schema S, table
        /// T and column C give "S"."T"."C"; a null table or column throws from Replace.
        /// </summary>
        public static string FormatIdentifiers(string schemaName, string tableName, string columnName)
        {
            tableName = tableName.Replace(@"""", @"""""");
            columnName = columnName.Replace(@"""", @"""""");
            if (schemaName != null && schemaName != "")
                return $"\"{schemaName}\".\"{tableName}\".\"{columnName}\"";
            return $"\"{tableName}\".\"{columnName}\"";
        }

        /// <summary>
        /// Table-only variant. Example: schema S and table T give "S"."T", and a non-empty database
        /// name adds one more leading part.
        /// </summary>
        public static string FormatIdentifier(string dbname, string schemaName, string tableName)
        {
            tableName = tableName.Replace(@"""", @"""""");
            StringBuilder susp = new StringBuilder($"\"{tableName}\"");
            if (schemaName != null && schemaName != "")
                susp = new StringBuilder($"\"{schemaName}\".{susp}");
            if (dbname != null && dbname != "")
                susp = new StringBuilder($"\"{dbname}\".{susp}");
            return susp.ToString();
        }

        /// <summary>
        /// Quotes a single name with an optional schema prefix. The security SQL below passes a
        /// null schema, so only the quoted column appears, for example "DocumentID".
        /// </summary>
        public static string FormatIdentifier(string schemaName, string identifier)
        {
            identifier = identifier.Replace(@"""", @"""""");
            if (schemaName != null && schemaName != "")
                return $"\"{schemaName}\".\"{identifier}\"";
            return $"\"{identifier}\"";
        }

        /// <summary>
        /// Writes the enum as its integer value with no quotes, which is how the security functions
        /// receive the object type.
        /// </summary>
        public static string FormatLiteral(DORLERIAObjectType literal)
        {
            return $"{((int)literal).ToString("D")}";
        }

        /// <summary>
        /// The "D" format gives the 36-character hyphenated form, wrapped in single quotes.
        /// </summary>
        public static string FormatLiteral(Guid literal)
        {
            return $"'{literal.ToString("D")}'";
        }

        public static string FormatLiteral(int literal)
        {
            return literal.ToString();
        }
        /// <summary>
        /// Null becomes the unquoted keyword null. Otherwise embedded single quotes are doubled, so
        /// it's becomes 'it''s'.
        /// </summary>
        public static string FormatLiteral(string literal)
        {
            if (literal == null)
                return "null";
            return "'" + literal.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Booleans are written as 1 and 0 rather than as TRUE or FALSE keywords.
        /// </summary>
        public static string FormatLiteral(bool literal)
        {
            return literal ? "1" : "0";
        }

        /// <summary>
        /// Wraps the text in % wildcards for a contains match and doubles single quotes. Null is
        /// treated as empty, giving '%%', and ab gives '%ab%'.
        /// </summary>
        public static string FormatLiteralForLike(string literal)
        {
            return $"'%{(literal ?? "").Replace("'", "''")}%'";
        }

        /// <summary>
        /// Only "SqlServer", "Oracle" and "PostgreSql" are accepted, matched case-sensitively. Null has its own
        /// error message. A new helper is created on every call.
        /// </summary>
        public static AdoHelper GetAdoHelper(string provider)
        {
            string adoProvider = null;
            AdoHelper helper;
            switch (provider)
            {
                // IsSQLServer is set for both SqlServer and PostgreSql, and IsOracle only for
                // Oracle.
                case "SqlServer":

                    adoProvider = @"DORLERIA.Fortis.Data.DAL.SqlServer";
                    helper = AdoHelper.CreateHelper("DataAccessLayer", adoProvider);
                    helper.IsSQLServer = true;
                    break;

                case "Oracle":

                    adoProvider = @"DORLERIA.Fortis.Data.DAL.Oracle";
                    helper = AdoHelper.CreateHelper("DataAccessLayer", adoProvider);
                    helper.IsOracle = true;
                    break;

                // The stand-in for SQL Server (stubs/PostgreSql) runs the SQL Server forms.
                case "PostgreSql":
                    // Unlike the other two cases, the first argument here is "PostgreSql" rather
                    // than "DataAccessLayer".
                    helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
                    helper.IsSQLServer = true;
                    break;

                // A null string in the switch reaches this case and gets its own message instead
                // of falling into default.
                case null:
                    throw new OALException(ResourceMgr.GetInstance().GetText("NullDataProvider"));

                default:
                    throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("InvalidDataProvider"), provider));
            }

            return helper;
        }

        /// <summary>
        /// See if this provider uses Schemas like the tableName.columnName is really owner.tableName.columnName.
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public static bool ProviderUsesSchemaName(string provider)
        {
            // Only Oracle answers true. Null or any other name, including a differently cased one,
            // throws with the InvDtPrvd text.
            bool shouldUse;
            switch (provider)
            {
                case "SqlServer":
                    shouldUse = false;
                    break;

                case "Oracle":
                    shouldUse = true;
                    break;

                case "PostgreSql":
                    shouldUse = false;
                    break;

                default:
                    throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("InvDtPrvd"), provider));
            }
            return shouldUse;
        }

        public static IDbConnection GetConnection(Database database, bool useSysDB, string connString)
        {
            // A null Database is rejected before any provider lookup, using the message resolved
            // at type load.
            if (database == null)
                throw new OALException(userDBObjectNull);

            // useSysDB picks the system provider name, otherwise the document database provider.
            // The chosen name goes through GetAdoHelper, so an unknown or null provider throws
            // here.
            string provider = useSysDB ? database.SysProvider : database.DbProvider;
            AdoHelper helper = GetAdoHelper(provider);
            return helper.GetConnection(connString);
        }

        public static IDataParameter GetParameter(Database database, bool useSysDB)
        {
            if (database == null)
                throw new OALException(userDBObjectNull);

            // Provider resolution is repeated per call, so each parameter comes from a freshly
            // created helper.
            string provider = useSysDB ? database.SysProvider : database.DbProvider;
            AdoHelper helper = GetAdoHelper(provider);
            return helper.GetParameter();
        }

        public static IDataParameter GetParameter(Database database, bool useSysDB, string parameterName, object parameterValue)
        {
            if (database == null)
                throw new OALException(userDBObjectNull);

            string provider = useSysDB ? database.SysProvider : database.DbProvider;
            AdoHelper helper = GetAdoHelper(provider);
            return helper.GetParameter(parameterName, parameterValue);
        }

        public static IDataParameter GetOutputParameter(Database database, bool useSysDB, string parameterName, DbType dbType)
        {
            if (database == null)
                throw new OALException(userDBObjectNull);

            string provider = useSysDB ? database.SysProvider : database.DbProvider;
            AdoHelper helper = GetAdoHelper(provider);
            // Output parameters from this overload get size 0; the next overload forwards the
            // caller's size.
            return helper.GetParameter(parameterName, dbType, 0, ParameterDirection.Output);
        }

        public static IDataParameter GetOutputParameter(Database database, bool useSysDB, string parameterName, DbType dbType, int size)
        {
            if (database == null)
                throw new OALException(userDBObjectNull);

            string provider = useSysDB ? database.SysProvider : database.DbProvider;
            AdoHelper helper = GetAdoHelper(provider);
            return helper.GetParameter(parameterName, dbType, size, ParameterDirection.Output);
        }

        public static IDataParameter[] GetParameterArray(Database database, bool useSysDB, int count)
        {
            if (database == null)
                throw new OALException(userDBObjectNull);

            string provider = useSysDB ? database.SysProvider : database.DbProvider;
            AdoHelper helper = GetAdoHelper(provider);
            // Returns count parameters from the provider helper for the caller to fill by index.
            return helper.GetParameter(count);
        }

        /// <summary>
        /// Creates a "securityColumn IN (SELECT ...)" clause to implement object security.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="dataColumn"></param>
        /// <returns></returns>
        public static string GetDocumentViewSecuritySQL(Database database, DataColumn dataColumn)
        {
            // Each public wrapper fixes the object type, the permission and the flag. Overloads
            // taking a DataColumn yield an IN predicate on that column, and the others yield only
            // the SELECT subquery.
            return CreateSecuritySQL(database, dataColumn, DORLERIAObjectType.Document, ACL.Permission.View, false);
        }

        public static string GetDocumentViewSecuritySQL(Database database)
        {
            return CreateSecuritySQL(database, DORLERIAObjectType.Document, ACL.Permission.View, false);
        }

        public static string GetFolderViewSecuritySQL(Database database, DataColumn dataColumn)
        {
            return CreateSecuritySQL(database, dataColumn, DORLERIAObjectType.Folder, ACL.Permission.View, false);
        }

        public static string GetFolderViewSecuritySQL(Database database)
        {
            return CreateSecuritySQL(database, DORLERIAObjectType.Folder, ACL.Permission.View, false);
        }

        public static string GetTypeViewSecuritySQL(Database database, DataColumn dataColumn)
        {
            return CreateSecuritySQL(database, dataColumn, DORLERIAObjectType.Type, ACL.Permission.View, true);
        }

        public static string GetTypeViewSecuritySQL(Database database)
        {
            return CreateSecuritySQL(database, DORLERIAObjectType.Type, ACL.Permission.View, true);
        }

        /// <summary>
        /// Types are the only object type with an Add filter, served by ffn_AddableTypeIDs.
        /// </summary>
        public static string GetTypeAddSecuritySQL(Database database, DataColumn dataColumn)
        {
            return CreateSecuritySQL(database, dataColumn, DORLERIAObjectType.Type, ACL.Permission.Add, true);
        }

        public static string GetTypeAddSecuritySQL(Database database)
        {
            return CreateSecuritySQL(database, DORLERIAObjectType.Type, ACL.Permission.Add, true);
        }

        public static string GetQueryViewSecuritySQL(Database database, DataColumn dataColumn)
        {
            return CreateSecuritySQL(database, dataColumn, DORLERIAObjectType.Query, ACL.Permission.View, false);
        }

        public static string GetQueryViewSecuritySQL(Database database)
        {
            return CreateSecuritySQL(database, DORLERIAObjectType.Query, ACL.Permission.View, false);
        }

        /// <summary>
        /// Returns column IN (SELECT * FROM fn(type,user,owner)), where fn depends on object type
        /// and permission. Folders, documents and queries accept only View, and types accept View
        /// or Add; any other combination throws a localized OALException. Example: Document View on
        /// column DocumentID gives "DocumentID" IN (SELECT * FROM ffn_ViewableDocumentIDs(n,'user
        /// guid','owner guid')).
        /// </summary>
        private static string CreateSecuritySQL(
            Database database,
            DataColumn securityColumn,
            DORLERIAObjectType objectType,
            ACL.Permission desiredPermission,
            bool useSystemDB)
        {
            switch (objectType)
            {
                case DORLERIAObjectType.Folder:
                    if (desiredPermission == ACL.Permission.View)
                    {
                        // The three arguments are the object type as an integer, the current
                        // user's ID and UserGrp.SystemObjectOwnerID, each formatted as a literal.
                        return FormatIdentifier(null, securityColumn.ColumnName) + " IN (SELECT * FROM ffn_ViewableFolderIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + "))";
                    }
                    throw new OALException(ResourceMgr.GetInstance().GetText("ViewPermInlFldrs"));

                case DORLERIAObjectType.Document:
                    if (desiredPermission == ACL.Permission.View)
                    {
                        return FormatIdentifier(null, securityColumn.ColumnName) + " IN (SELECT * FROM ffn_ViewableDocumentIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + "))";
                    }
                    throw new OALException(ResourceMgr.GetInstance().GetText("ViewPermInlDocs"));

                case DORLERIAObjectType.Query:
                    if (desiredPermission == ACL.Permission.View)
                    {
                        return FormatIdentifier(null, securityColumn.ColumnName) + " IN (SELECT * FROM ffn_ViewableQueryIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + "))";
                    }
                    throw new OALException(ResourceMgr.GetInstance().GetText("ViewPermInlQrys"));

                case DORLERIAObjectType.Type:
                    if (desiredPermission == ACL.Permission.View)
                    {
                        return FormatIdentifier(null, securityColumn.ColumnName) + " IN (SELECT * FROM ffn_ViewableTypeIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + "))";
                    }
                    else if (desiredPermission == ACL.Permission.Add)
                    {
                        // The Add branch differs from View only in the function name.
                        return FormatIdentifier(null, securityColumn.ColumnName) + " IN (SELECT * FROM ffn_AddableTypeIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + "))";
                    }
                    throw new OALException(ResourceMgr.GetInstance().GetText("ViewAddPermInlTypys"));
            }
            // Object types with no case in the switch end here with the InvObjTypeCrtSecSQL
            // message.
            throw new OALException(ResourceMgr.GetInstance().GetText("InvObjTypeCrtSecSQL"));
        }

        /// <summary>
        /// Same dispatch and errors as the column overload, but it returns the bare SELECT with no
        /// IN and no outer parentheses, for callers that place the subquery themselves.
        /// </summary>
        private static string CreateSecuritySQL(
            Database database,
            DORLERIAObjectType objectType,
            ACL.Permission desiredPermission,
            bool useSystemDB)
        {
            switch (objectType)
            {
                case DORLERIAObjectType.Folder:
                    if (desiredPermission == ACL.Permission.View)
                    {
                        return "SELECT * FROM ffn_ViewableFolderIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + ")";
                    }
                    throw new OALException(ResourceMgr.GetInstance().GetText("ViewPermInlFldrs"));

                case DORLERIAObjectType.Document:
                    if (desiredPermission == ACL.Permission.View)
                    {
                        return "SELECT * FROM ffn_ViewableDocumentIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + ")";
                    }
                    throw new OALException(ResourceMgr.GetInstance().GetText("ViewPermInlDocs"));

                case DORLERIAObjectType.Query:
                    if (desiredPermission == ACL.Permission.View)
                    {
                        return "SELECT * FROM ffn_ViewableQueryIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + ")";
                    }
                    throw new OALException(ResourceMgr.GetInstance().GetText("ViewPermInlQrys"));

                case DORLERIAObjectType.Type:
                    if (desiredPermission == ACL.Permission.View)
                    {
                        return "SELECT * FROM ffn_ViewableTypeIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + ")";
                    }
                    else if (desiredPermission == ACL.Permission.Add)
                    {
                        // Add permission is accepted only for types. Any other permission on a
                        // type falls through to the throw below.
                        return "SELECT * FROM ffn_AddableTypeIDs(" +
                               FormatLiteral(objectType) + "," +
                               FormatLiteral(database.User.ID) + "," +
                               FormatLiteral(UserGrp.SystemObjectOwnerID) + ")";
                    }
                    throw new OALException(ResourceMgr.GetInstance().GetText("ViewAddPermInlTypys"));
            }
            throw new OALException(ResourceMgr.GetInstance().GetText("InvObjTypeCrtSecSQL"));
        }
    }
}

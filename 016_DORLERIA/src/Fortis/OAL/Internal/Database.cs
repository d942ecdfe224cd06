/*
 * Loads and describes the databases listed in a system database catalog, and works out what a
 * given user may do in each one. DatabaseFactory is a lazily created singleton that caches
 * read-only Database objects by id and evicts an entry that was cached for a different user. A
 * Database with an empty id stands for the system database itself. Any other Database reads its
 * catalog row through EstablishObject, builds a connection string, checks the target database's
 * own identity row against that row and computes the user's authorization flags. The listing
 * methods then query the catalog or database functions and return ids, names and property
 * snapshots, filtered by status, license and role.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Transactions;
using System.Collections.Generic;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{

	#region Implement Child Classes

    /// <summary>
    /// Summary description for Database.
    /// </summary>
    public class DatabaseFactory : BaseFactory
    {
        /// <summary>
        /// Created on the first GetFactory call and marked volatile, so other threads see the
        /// published instance.
        /// </summary>
        static volatile DatabaseFactory _factory = null;
        static object syncRoot = new object();
        /// <summary>
        /// Read from configuration together with the cache size, and stays 0 if that read fails.
        /// GetDatabase passes it on every cached lookup.
        /// </summary>
        static int maxTimeBetweenTimestampChecksInSeconds;

        public static DatabaseFactory GetFactory()
        {
            if (_factory == null)
            {
                // The caller holding the lock reads configuration. A failure is logged, not
                // thrown, so the factory is still built with whatever cacheSize holds, starting
                // from 0.
                lock (syncRoot)
                {
                    int cacheSize = 0;
                    try
                    {
                        GetCacheEntries("DatabaseCacheSize", "DatabaseCacheMaxTimeBetweenTimestampChecksInSeconds",out cacheSize, out maxTimeBetweenTimestampChecksInSeconds);
                    }
                    catch(Exception e)
                    {
                        LogManager.LogError(e);
                    }

                    _factory = new DatabaseFactory(cacheSize);
                }
            }

            return _factory;
        }

        /// <summary>
        /// Builds a Database for BaseFactory. An empty id gives the system database, which needs no
        /// catalog lookup.
        /// </summary>
        protected override object CreateObject(UserGrp user, Guid id)
        {
            Database Database = new Database(id, user);
            if (id != Guid.Empty) Database.EstablishObject();
            return Database;
        }

        public Database GetDatabase (Guid id, UserGrp usr)
        {
            // The authorization flags inside a Database are computed for the user it was loaded
            // with, so a cached instance only fits that same user.
            Database Database = (Database)GetReadOnlyCachedObject(usr, id, maxTimeBetweenTimestampChecksInSeconds, true);

            // A cached object that belongs to another user is evicted and loaded again, so
            // EstablishObject recomputes the admin and access flags for usr.
            if (Database.User.ID != usr.ID)
            {
                DeleteObjectFromCache(id);
                Database = (Database)GetReadOnlyCachedObject(usr, id, maxTimeBetweenTimestampChecksInSeconds, true);
            }
            return Database;
        }

        /// <summary>
        /// Returns a new, uncached system database object for usr.
        /// </summary>
        public Database GetDatabase(UserGrp usr)
        {
            Database Database = new Database(usr);
            return Database;
        }
        #region Protected/Private Methods

        DatabaseFactory(int cacheSize) : base(cacheSize)
        {
        }

        #endregion Protected/Private Methods

    }

    /// <summary>
    /// Summary description for Database.
    /// </summary>
    public class Database : ObjectBase
    { 
        /// <summary>
        /// Static, so the temporary switch of UseSystemDatabase in EstablishObject is serialized
        /// across every Database instance.
        /// </summary>
        protected static object useDatabaseLock = new object(); 
        /// <summary>
        /// Connection-string keys that SetSystemConnectString and SetConnectionDatabase append.
        /// </summary>
        protected readonly string svrConnItem = "Server="; 
        protected readonly string dbConnItem = "Database="; 
        readonly string sysDBName; 
        string sysConnString; 
        /// <summary>
        /// Connection options from the catalog row. When empty, the DefaultConnectString setting is
        /// used as the base instead.
        /// </summary>
        string connOptions = ""; 
        /// <summary>
        /// Empty until a catalog row supplies it, or until SetConnectionDatabase falls back to the
        /// DefaultDBServer setting.
        /// </summary>
        protected string serverName = ""; 
        protected string dbName; 
        protected string dbConnString; 
        string dbVersion; 
        int dbFlags; 
        string dbOwner;
        Guid dbUserID; 
        Guid dbAdminID; 
        bool isSystemDatabase; 
        protected readonly string sysProvider; 
        protected string dbProvider; 
        bool hasPermissions; 
        UserGrp user; 
        bool isUserDatabaseAdministrator; 
        bool isUserAuthorized; 
        bool isUserDB; 
        /// <summary>
        /// Taken from the catalog Online column: 1 becomes Online, 0 becomes Offline, and any other
        /// value SingleUser.
        /// </summary>
        DatabaseStatus OnlineStatus; 
        /// <summary>
        /// Set only while the database is in single-user mode, otherwise Guid.Empty.
        /// </summary>
        Guid _singleUserID; 

        /// <summary>
        /// The object acts as its own DB context (DB = this) and starts pointed at the system
        /// database, so the catalog read in EstablishObject goes there.
        /// </summary>
        internal Database(Guid id, UserGrp usr) : base(null) 
        { 
            UseSystemDatabase = true; 
            DB = this; 
            user = usr; 
            sysProvider = settings["SystemDBProvider"]; 
            sysDBName = settings["SystemDBName"];
            ObjectID = id;

            // An empty id means the system database. It takes its provider and name from settings
            // and needs no catalog row.
            if (id == Guid.Empty) 
            { 
                dbProvider = sysProvider; 
                ObjectName = sysDBName; 
                isSystemDatabase = true; 
                SetSystemConnectString(); 
                SetConnectionDatabase(ObjectName); 
            } 
            else 
            { 
                isSystemDatabase = false; 
                EstablishObject(); 
            } 
        } 

        internal Database(UserGrp usr) : this(Guid.Empty, usr) 
        { } 

        #region Properties 
        /// <summary>
        /// Builds dbConnString from a base string followed by Server= and Database= items. The
        /// parameter shadows the dbName field: callers pass ObjectName, the DBMS name, not the
        /// display name. Example: options "Integrated Security=SSPI", serverName "S1" and name "D1"
        /// give "Integrated Security=SSPI;Server=S1;Database=D1;".
        /// </summary>
        private void SetConnectionDatabase(string dbName)
        { 
            if (connOptions != "") 
            { 
                dbConnString = connOptions; 
            } 
            else 
            { 
                dbConnString = settings["DefaultConnectString"]; 
            }

            // Reading the last character needs a non-empty base string; an empty one throws
            // IndexOutOfRangeException.
            if (dbConnString[dbConnString.Length - 1] != ';')
            {
                dbConnString += ";";
            }

            dbConnString += svrConnItem; 

            if (serverName != "") 
            { 
                dbConnString += serverName + ";" + dbConnItem + dbName + ";"; 
            } 
            else 
            { 
                // The fallback server is stored in the field, so ServerName reports it afterwards.
                // A trailing ';' in the setting is dropped so it is not doubled.
                serverName = settings["DefaultDBServer"];

                if (serverName.EndsWith(";"))
                {
                    serverName = serverName.Substring(0, serverName.Length - 1);
                }

                dbConnString += serverName + ";"; 

                if (dbConnString[dbConnString.Length - 1] != ';')
                {
                    dbConnString += ";" + dbConnItem + dbName + ";";
                }
                else 
                { 
                    dbConnString += dbConnItem + dbName + ";"; 
                } 
            } 
        } 

        /// <summary>
        /// Builds the system connection string from DefaultConnectString, SystemDBServer and
        /// sysDBName, adding a ';' before each key only when the text before it lacks one. Example:
        /// "Trusted_Connection=yes", server "H" and name "SYS" give
        /// "Trusted_Connection=yes;Server=H;Database=SYS", with no trailing separator.
        /// </summary>
        private void SetSystemConnectString() 
        { 
            sysConnString = settings["DefaultConnectString"]; 

            if (sysConnString[sysConnString.Length - 1] != ';') 
            { 
                sysConnString = sysConnString + ";" + svrConnItem + settings["SystemDBServer"];
            }
            else 
            { 
                sysConnString = sysConnString + svrConnItem + settings["SystemDBServer"]; 
            } 

            if (sysConnString[sysConnString.Length - 1] != ';') 
            {
                sysConnString = sysConnString + ";" + dbConnItem + sysDBName; 
            } 
            else 
            {
                sysConnString = sysConnString + dbConnItem + sysDBName; 
            } 
        } 

        /// <summary>
        /// The setter only works while no user is set. Later assignments are ignored, which keeps
        /// the user the flags were computed for.
        /// </summary>
        public UserGrp User 
        { 
            set 
            { 
                if (user == null) 
                { 
                    user = value; 
                } 
            } 

            get 
            { 
                return user; 
            } 
        }

        public bool IsUserDBAdmin 
        { 
            get 
            { 
                return isUserDatabaseAdministrator;
            } 
        }

        public bool IsUserAuthorized 
        { 
            get 
            { 
                return isUserAuthorized; 
            } 
        }

        public string ConnectString 
        { 
            get 
            { 
                return dbConnString;
            } 
        }

        public string SysDBConnectString 
        { 
            get 
            { 
                return sysConnString; 
            } 
        }

        public string SysProvider 
        { 
            get 
            { 
                return sysProvider;
            } 
        }

        public string DbProvider 
        { 
            set 
            { 
                dbProvider = value; 
            } 

            get 
            { 
                return dbProvider; 
            } 
        } 

        public bool IsSystemDatabase 
        { 
            get 
            { 
                return isSystemDatabase; 
            } 
        }

        public bool IsInboxDatabase 
        { 
            get 
            { 
                return this.ID == InboxFactory.GetInboxDatabaseID();
            } 
        }

        /// <summary>
        /// A null or empty owner from the catalog is reported as "dbo".
        /// </summary>
        public string DbOwner 
        { 
            get 
            { 
                return (dbOwner != null && !dbOwner.Equals("")) ? dbOwner : "dbo"; 
            } 
        }

        public string DisplayName
        {
            get
            {
                return dbName;
            }
        }

        public bool SysDbUsesSchemaName 
        { 
            get 
            { 
                return SQLHelper.ProviderUsesSchemaName(SysProvider); 
            } 
        }

        public bool DbUsesSchemaName 
        { 
            get 
            { 
                return SQLHelper.ProviderUsesSchemaName(DbProvider); 
            } 
        }

        public string SystemDBName 
        { 
            get 
            { 
                return sysDBName;
            } 
        }

        public string ServerName 
        { 
            get 
            { 
                return serverName; 
            } 
        }

        public Guid DBUserID 
        { 
            get 
            { 
                return dbUserID; 
            } 
        }

        public Guid AdminUserID 
        { 
            get 
            { 
                return dbAdminID; 
            } 
        }

        public bool HasPermissions 
        { 
            get 
            { 
                return hasPermissions; 
            } 
        }

        public Guid SingleUserID
        {
            get
            {
                return _singleUserID;
            }
            set
            {
                _singleUserID = value;
            }
        }

        public bool UserDB 
        { 
            get 
            { 
                return isUserDB; 
            } 
        }

        public DatabaseStatus Online 
        { 
            get 
            { 
                return OnlineStatus; 
            } 
        }

        /// <summary>
        /// ObjectName holds the catalog DBMSName, which is also the name used in the connection
        /// string.
        /// </summary>
        public string DBMSName 
        { 
            get 
            { 
                return ObjectName; 
            } 
        } 
        #endregion Properties 

        /// <summary>
        /// Needs ObjectID and user set and UseSystemDatabase true. The order matters: catalog row
        /// first, then the connection string built from it, then the target database's own row,
        /// then authorization. Any failure, including the validation exceptions below, is rethrown
        /// as OALSafeException with the DBOpenError text.
        /// </summary>
        internal void EstablishObject() 
        { 
            try 
            {
                DatabaseDS tempDS = new DatabaseDS();
                // Built here because the constructor path for a non-empty id calls this method
                // without having set the system connection string.
                SetSystemConnectString(); 

                // Reads the catalog row whose DbID equals ObjectID. With no match the database is
                // unknown and DBObjNotFound is thrown.
                GetDataSetRecords(tempDS, new DataTable[] { tempDS.FTBSysDatabase }, tempDS.FTBSysDatabase.DbIDColumn, FormatLiteral(ObjectID)); 
                DatabaseDS.FTBSysDatabaseRow tempRow;

                if (tempDS.FTBSysDatabase.Rows.Count > 0)
                {
                    tempRow = tempDS.FTBSysDatabase[0];
                }
                else
                {
                    throw new OALException(rsMgr.GetText("DBObjNotFound"));
                }

                ObjectName = tempRow.DBMSName;
                dbVersion = tempRow.Version;
                dbName = tempRow.Name;
                serverName = tempRow.SvrName;
                dbProvider = tempRow.Provider;
                dbUserID = tempRow.DBUser;
                dbAdminID = tempRow.DBAdmin;
                ObjectDateCreated = tempRow.DateCreated;
                ObjectDateModified = tempRow.DateModified;
                // Nullable catalog columns become empty strings. These later select defaults, such
                // as the dbo owner and DefaultConnectString.
                ObjectDescription = tempRow.IsDescriptionNull() ? "" : tempRow.Description;
                dbOwner = tempRow.IsOwnerNull() ? "" : tempRow.Owner;
                connOptions = tempRow.IsConnectionOptionsNull() ? "" : tempRow.ConnectionOptions;

                // User databases always carry permissions. Among the others, only the audit
                // database is marked without them.
                if (tempRow.UserDB == 1)
                {
                    isUserDB = true;
                    hasPermissions = true;
                }
                else
                {
                    isUserDB = false;

                    if (ObjectID == Auditing.GetAuditDatabaseID())
                    {
                        hasPermissions = false;
                    }
                    else
                    {
                        hasPermissions = true;
                    }
                }

                if (tempRow.Online == 1)
                {
                    OnlineStatus = DatabaseStatus.Online;
                }
                else if (tempRow.Online == 0)
                {
                    OnlineStatus = DatabaseStatus.Offline;
                }
                else
                {
                    OnlineStatus = DatabaseStatus.SingleUser;
                }

                // A stored SingleUserID is ignored unless the status is SingleUser.
                if ((tempRow.IsSingleUserIDNull() == true) || (OnlineStatus != DatabaseStatus.SingleUser))
                {
                    _singleUserID = Guid.Empty;
                }
                else
                {
                    _singleUserID = tempRow.SingleUserID;
                }

                // Must come after the catalog copy, because it needs serverName and connOptions
                // from the row.
                SetConnectionDatabase(ObjectName);

                // Points reads at the target database itself for a moment. The finally block
                // restores the previous flag even if the read fails.
                lock (useDatabaseLock)
                {
                    bool curUseSysDatabase = UseSystemDatabase;

                    try
                    {
                        UseSystemDatabase = false;
                        // No filter is given, so the whole FTBDatabase table is read. Only its
                        // first row is used below, and an empty table makes that index throw.
                        GetDataSetRecords(tempDS, new DataTable[] { tempDS.FTBDatabase }, null, "");
                    }
                    finally
                    {
                        UseSystemDatabase = curUseSysDatabase;
                    }
                }


                // The target database must report the same id, name and version as the catalog
                // row. Otherwise the catalog points at a different or changed database.
                if (ObjectID != tempDS.FTBDatabase[0].DbID)
                {
                    throw new OALException(rsMgr.GetText("DBID"));
                }

                if (tempDS.FTBDatabase[0].Name != dbName)
                {
                    throw new OALException(rsMgr.GetText("InvDBObj"));
                }

                if (dbVersion != tempDS.FTBDatabase[0].Version)
                {
                    throw new OALException(rsMgr.GetText("DBVer"));
                }

                if (ObjectID != tempDS.FTBDatabase[0].DbID)
                {
                    throw new OALException(rsMgr.GetText("DBID"));
                }

                ObjectTimestamp = tempDS.FTBDatabase[0].Timestamp;
                dbFlags = tempDS.FTBDatabase[0].Flags;

                // When the system object owner opens the audit database, the authorization check
                // is skipped and the admin and authorized flags stay false.
                if (user.ID == UserGrp.SystemObjectOwnerID && ObjectID == Auditing.GetAuditDatabaseID())
                    return;

                isUserDatabaseAdministrator = false; 
                bool isGrantedDBMembership = false; 
                ArrayList groupList = user.MembershipList; 
                // Null when the access-list function returns no rows. The checks below test for
                // null before searching it.
                Guid[] groupsWithAccess = GetDatabaseUserList(); 

                // An exact type check: only a SuperUser instance, not a subtype, gets full access.
                if (user.GetType() == typeof (SuperUser)) 
                { 
                    isUserAuthorized = true; 
                    isUserDatabaseAdministrator = true; 
                    isGrantedDBMembership = true; 
                } 
                else 
                { 
                    // Scans the user's groups. Membership in the admin group grants admin and
                    // access and ends the scan; otherwise any group on the access list grants
                    // membership. Example: groups {G1, G2}, admin G2, list {G1}: G1 sets
                    // membership, then G2 sets admin and stops the scan.
                    foreach(Guid grpID in groupList) 
                    { 
                        if (grpID == dbAdminID) 
                        { 
                            isUserDatabaseAdministrator = true; 
                            isUserAuthorized = true; 
                            isGrantedDBMembership = true; 
                            break; 
                        } 
                        else if (!isGrantedDBMembership)
                        { 
                            if (groupsWithAccess != null) 
                            {
                                isGrantedDBMembership = IdInArray(grpID, groupsWithAccess);
                            } 
                        } 
                    } 

                    // With no group membership, the user's own id on the access list still grants
                    // access, but not admin rights.
                    if (!isGrantedDBMembership) 
                    { 
                        if (groupsWithAccess != null && IdInArray(User.ID, groupsWithAccess)) 
                        {
                            isUserAuthorized = true;
                        } 
                    } 
                    else 
                    { 
                        isUserAuthorized = true; 
                    } 
                } 
            } 
            catch (System.Exception err) 
            { 
                throw new OALSafeException(rsMgr.GetText("DBOpenError"), err); 
            } 
        }

        /// <summary>
        /// A linear search; callers check that idArray is not null first.
        /// </summary>
        private bool IdInArray(Guid testID, Guid[] idArray) 
        { 
            foreach (Guid inListID in idArray) 
            { 
                if (inListID == testID) 
                { 
                    return true; 
                } 
            }
            return false;
        } 

        /// <summary>
        /// Super users get every user database they can open plus the inbox, with only ID filled
        /// in. Other users get ID, Name and Status from the ffn_DatabaseGroupAccess function for
        /// their user id. A missing or empty result returns an empty array.
        /// </summary>
        public DatabaseInfo[] GetDatabases() 
        { 
            Guid[] tempAccessArray; 
            DatabaseInfo[] tempDBArray; 
                 
            SuperUser superUser = user as SuperUser; 
            if (superUser != null)
            {
                tempAccessArray = GetUserAndInboxDatabaseIDs();
                tempDBArray = new DatabaseInfo[tempAccessArray.Length];
                for (int i = 0; i < tempAccessArray.Length; i++)
                {
                    tempDBArray[i] = new DatabaseInfo();
                    tempDBArray[i].ID = tempAccessArray[i];
                }
            }
            else 
            { 
                DatabaseDS tempDS = new DatabaseDS(); 
                DataSet dbGrpAccessFuncData = GetUDFRecords("ffn_DatabaseGroupAccess", new string[] { FormatLiteral(user.ID) });

                if (dbGrpAccessFuncData != null && dbGrpAccessFuncData.Tables.Count > 0) 
                { 
                    int i = 0; 
                    tempDBArray = new DatabaseInfo[dbGrpAccessFuncData.Tables[0].Rows.Count];
                    foreach (DataRow row in dbGrpAccessFuncData.Tables[0].Rows)
                    {
                        tempDBArray[i] = new DatabaseInfo();
                        tempDBArray[i].ID = (Guid)row[tempDS.FTBSysDatabase.DbIDColumn.ColumnName];
                        tempDBArray[i].Name = (string)row[tempDS.FTBSysDatabase.NameColumn.ColumnName];
                        tempDBArray[i].Status = (int)row["Status"];
                        i++;
                    }
                }
                else 
                { 
                    return new DatabaseInfo[0]; 
                } 
            }

            // Any exception from the license check is swallowed and treated as a non-express
            // install, so no databases are filtered out.
            bool isExpressInstall = false;

            try
            {
                isExpressInstall = DORLERIA.FortisBlue.LicenseManager.IsExpressInstall;
            }
            catch
            {
            }

            // Express installs drop the sample database from the list.
            if (isExpressInstall)
            {
                List<DatabaseInfo> resultList = new List<DatabaseInfo>();
                foreach (var studioDatabaseId in tempDBArray)
                {
                    if (!Utils.IsSampleDatabase(studioDatabaseId.ID))
                    {
                        resultList.Add(studioDatabaseId);
                    }
                }
                return resultList.ToArray();
            }
            else
            {
                return tempDBArray;
            }
        }

        /// <summary>
        /// Returns property snapshots for every catalogued database except the audit database, and
        /// except the sample database on express installs. Each one is loaded through
        /// DatabaseFactory as the current user, so it shares the per-user cache.
        /// </summary>
        public DatabaseProperties[] GetAdminDatabases()
        {
            DatabaseDS tempDS = new DatabaseDS();
            UserGrp user = DB.user;
            Guid[] dbIDs = GetIDs(tempDS.FTBSysDatabase, tempDS.FTBSysDatabase.DbIDColumn, null, null, tempDS.FTBSysDatabase.NameColumn.ColumnName); 
            // Set to 1 when the sample database is present on an express install, which shrinks
            // the result by one.
            int skipExpressSampleFlag = 0;

            if (DORLERIA.FortisBlue.LicenseManager.IsExpressInstall)
            {
                foreach (var dbId in dbIDs)
                {
                    if (dbId.ToString() == "2fefc927-da4d-45a1-b3eb-e5be981f7403") //id of studio sample db
                    {
                        skipExpressSampleFlag = 1;
                        break;
                    }
                }
            }

            // Sized as all ids, minus the audit database, minus the sample flag. Example: 5 ids
            // including audit and sample on express give 3 entries, which i fills in order.
            DatabaseProperties[] dbPropsArray = new DatabaseProperties[dbIDs.Length - 1 - skipExpressSampleFlag]; // leave the Audit database out

            int i = 0; 
            for (int j = 0; j < dbIDs.Length; j++) 
            { 
                Guid id = dbIDs[j]; 
                if (id != Auditing.GetAuditDatabaseID())
                {
                    // The sample database is not shown in express installs
                    if (!DORLERIA.FortisBlue.LicenseManager.IsExpressInstall || !Utils.IsSampleDatabase(id))
                    {
                        Database TheDB = DatabaseFactory.GetFactory().GetDatabase(id, user);
                        dbPropsArray[i++] = TheDB.Get();
                    }
                }
            } 
            return dbPropsArray;
        } 

        /// <summary>
        /// Lists the inbox first, then each catalog row with UserDB = 1 in the order the query
        /// returns them. Example: two user databases give three entries. A null query result
        /// returns an empty array, with no inbox entry.
        /// </summary>
        internal DatabaseUsers[] GetUserAndInboxDatabaseNamesAndIDs()
        {
            DatabaseDS tempDS = new DatabaseDS();
            string nameCol = tempDS.FTBSysDatabase.NameColumn.ColumnName;
            object[][] reqRows = GetRows(tempDS.FTBSysDatabase, new DataColumn[] { tempDS.FTBSysDatabase.DbIDColumn, tempDS.FTBSysDatabase.NameColumn }, tempDS.FTBSysDatabase.UserDBColumn, FormatLiteral(1), nameCol);

            if (reqRows != null)
            {
                DatabaseUsers[] databaseUsers = new DatabaseUsers[reqRows.Length + 1];

                databaseUsers[0] = new DatabaseUsers();
                databaseUsers[0].DBID = InboxFactory.GetInboxDatabaseID();
                databaseUsers[0].DBName = InboxFactory.GetInboxDatabaseName();

                int j = 1;
                foreach (object[] curRow in reqRows)
                {
                    databaseUsers[j] = new DatabaseUsers();
                    databaseUsers[j].DBID = (Guid)curRow[0];
                    databaseUsers[j].DBName = (string)curRow[1];
                    j++;
                }
                return databaseUsers;
            }

            return new DatabaseUsers[0];
        }

        /// <summary>
        /// Takes a snapshot of this database's properties. The root folder's archive path and
        /// security policy come from the inbox root for the inbox database and from the root folder
        /// otherwise; for the audit database they are blank.
        /// </summary>
        public DatabaseProperties Get() 
        { 
            DatabaseProperties databaseProperties  = new DatabaseProperties();
            databaseProperties.ID = this.ID;

            if (this.ID == Auditing.GetAuditDatabaseID()) 
            { 
                databaseProperties.RootFolderArchivePath = ""; 
                databaseProperties.RootFolderSecurityPolicyID = Guid.Empty;
            } 
            else if (this.ID == InboxFactory.GetInboxDatabaseID()) 
            { 
                Inboxes inbox = InboxFactory.GetFactory().GetInbox(this, Guid.Empty);
                databaseProperties.RootFolderArchivePath = inbox.ArchivalPath;
                databaseProperties.RootFolderSecurityPolicyID = inbox.ACL_ID;
            } 
            else 
            { 
                Folder rootFolder = FolderFactory.GetFactory().GetFolder (this, Guid.Empty); 
                databaseProperties.RootFolderArchivePath = rootFolder.ArchivalPath; 
                databaseProperties.RootFolderSecurityPolicyID = rootFolder.ACL_ID; 
            } 

            databaseProperties.DateCreated = this.DateCreated; 
            databaseProperties.DateModified = this.DateModified; 
            databaseProperties.DbAdminID = this.AdminUserID;
            // Admin and user ids are turned into display names here.
            databaseProperties.DbAdminName = UserGrp.GetUserNameFromID(AdminUserID); 
            databaseProperties.DBMSName = this.DBMSName; 
            databaseProperties.DbUserID = this.DBUserID; 
            databaseProperties.DbUserName = UserGrp.GetUserNameFromID(DBUserID); 
            databaseProperties.Description = this.Description; 
            databaseProperties.Name = dbName; 
            databaseProperties.Owner = OwnerName; 
            databaseProperties.Provider = DbProvider; 
            databaseProperties.ServerName = ServerName; 
            databaseProperties.Timestamp = this.Timestamp;
            databaseProperties.Version = dbVersion;
            databaseProperties.ConnectionOptions = connOptions;
            databaseProperties.Status = this.Online; 
 
            return databaseProperties;
         } 

        internal Guid[] GetDatabaseIDs() 
        { 
            DatabaseDS tempDS = new DatabaseDS(); 
            return GetIDs(tempDS.FTBSysDatabase, tempDS.FTBSysDatabase.DbIDColumn); 
        }

        /// <summary>
        /// Returns the ids of user databases the current user can open: online ones, plus
        /// single-user ones held by DB.User; offline ones are skipped. Example: a SingleUser
        /// database whose SingleUserID equals the user's id is included, and one held by another id
        /// is not.
        /// </summary>
        internal Guid[] GetUserDatabaseIDs() 
        { 
            DatabaseDS tempDS = new DatabaseDS(); 
            object[][] dbRows = GetRows(tempDS.FTBSysDatabase, new DataColumn[] { tempDS.FTBSysDatabase.DbIDColumn, tempDS.FTBSysDatabase.OnlineColumn, tempDS.FTBSysDatabase.SingleUserIDColumn }, new DataColumn[] { tempDS.FTBSysDatabase.UserDBColumn }, new string[] { FormatLiteral(1) }, null); 
            ArrayList dbIDs = new ArrayList(); 

            for (int i = 0; i < dbRows.GetLength(0); i++) 
            { 
                if (Convert.ToInt32(dbRows[i][1]) != (int) DatabaseStatus.Offline) 
                {
                    if ((Convert.ToInt32(dbRows[i][1]) == (int) DatabaseStatus.Online) || 
                        ((Guid)dbRows[i][2] == DB.User.ID)) 
                        dbIDs.Add((Guid)dbRows[i][0]); 
                }
            }

            // An empty list gives an empty array without calling the converter.
            if (dbIDs.Count == 0)
            { 
                return new Guid[0];
            }

            return Utils.convertArrayListToGuidArray(dbIDs);
        }
        
        /// <summary>
        /// Adds the inbox id after the user databases, unless the inbox is offline or in
        /// single-user mode for someone else.
        /// </summary>
        internal Guid[] GetUserAndInboxDatabaseIDs()
        {
            Guid[] baseDBIDs = GetUserDatabaseIDs();
            DatabaseDS tempDS = new DatabaseDS();
            Guid inboxDBID = InboxFactory.GetInboxDatabaseID();

            object[] inboxRow = GetRow(tempDS.FTBSysDatabase, new DataColumn[] { tempDS.FTBSysDatabase.OnlineColumn, tempDS.FTBSysDatabase.SingleUserIDColumn }, tempDS.FTBSysDatabase.DbIDColumn, FormatLiteral(inboxDBID));

            if (Convert.ToInt32(inboxRow[0]) == (int)DatabaseStatus.Offline || (Convert.ToInt32(inboxRow[0]) == (int)DatabaseStatus.SingleUser && 
                ((Guid)inboxRow[1] != DB.User.ID)))
            { 
                return baseDBIDs; 
            } 
            else
            { 
                Guid[] updatedDBIDs = new Guid[baseDBIDs.Length + 1]; 
                baseDBIDs.CopyTo(updatedDBIDs, 0);
                updatedDBIDs[baseDBIDs.Length] = InboxFactory.GetInboxDatabaseID();
                return updatedDBIDs;
            }
        }

        /// <summary>
        /// Ids of the databases the current user administers, taken from column 0 of
        /// ffn_DatabaseAdminGroupAccess.
        /// </summary>
        internal Guid[] GetAdminDatabaseIDs() 
        { 
            string[] parList = new string[] { FormatLiteral(DB.User.ID) }; 
            return GetIDs("ffn_DatabaseAdminGroupAccess", 0, parList); 
        } 

        /// <summary>
        /// Asks ffn_DatabaseAccessList, given the database user and admin ids, for the ids that
        /// have access. Returns null, not an empty array, when there are no rows.
        /// </summary>
        internal Guid[] GetDatabaseUserList()
        {
            DataSet databaseAccess;
            databaseAccess = GetUDFRecords("ffn_DatabaseAccessList", new string[] { FormatLiteral(dbUserID), FormatLiteral(dbAdminID) }); 
 
            if (databaseAccess.Tables[0].Rows.Count > 0) 
            { 
                int listSize = databaseAccess.Tables[0].Rows.Count; 
                Guid[] usersAccess = new Guid[listSize]; 
                int i = 0;

                foreach(DataRow row in databaseAccess.Tables[0].Rows) 
                { 
                    // A value that cannot be parsed becomes Guid.Empty, so array positions still
                    // line up with rows.
                    try
                    {
                        usersAccess[i] = new Guid(row[0].ToString());
                    }
                    catch
                    {
                        usersAccess[i] = Guid.Empty;
                    }
                    i++; 
                } 
                return usersAccess; 
            } 
            else
            {
                return null;
            } 
        }

        public User[] GetUserAndGroupNames() 
        { 
            return User.GetUserGroupNames(); 
        }

        public User[] GetGroupNamesOfUser(Guid userId) 
        { 
            return User.GetGroupNamesOfUser(userId); 
        }

        public User[] GetDeletedUsers() 
        { 
            return User.GetDeletedUsers(); 
        } 

        /// <summary>
        /// Looks up the catalog id by exact name. isDocumentDB is false only when that id is the
        /// inbox database.
        /// </summary>
        public Guid GetIDByName(string objectName, out bool isDocumentDB) 
        { 
            DatabaseDS tempDS = new DatabaseDS(); 
            Guid id = GetID(tempDS.FTBSysDatabase, tempDS.FTBSysDatabase.DbIDColumn, tempDS.FTBSysDatabase.NameColumn, FormatLiteral(objectName)); 
            isDocumentDB = id != InboxFactory.GetInboxDatabaseID();
            return id;
        } 
    }
	#endregion Implement Child Classes
}

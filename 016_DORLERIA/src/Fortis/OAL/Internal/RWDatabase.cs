/*
 * Adds the write side of a database object: creating a document database, updating and deleting
 * its registration, and filling in default values in the system database table. Creation first
 * provisions the DBMS and runs the schema script. It then writes the header rows, storage, root
 * folder and security records, audits the result and schedules a weekly full-text index task. The
 * methods share the typedDS dataset and the inherited UseSystemDatabase flag, which decides
 * whether queries go to the shared system database or to this database. Each method that changes
 * the flag saves it first and restores it in a finally block.
 */
using System;
using System.Collections;
using System.Data;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis.OAL.Internal;
using enDORLERIAObjectType = DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes;
using enumAuditEvent = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Read Write Database
	/// </summary>
	public class RWDatabase: Database 
	{
		/// <summary>
		/// Reused across calls: UpdateProperties clears and reloads FTBSysDatabase before use, and
		/// Delete takes only table and column names from it, so its rows are valid only within one
		/// call.
		/// </summary>
		private DatabaseDS typedDS = new DatabaseDS();

		/// <summary>
		/// Overloaded constructor that takes a DB GUID.
		/// </summary>
		/// <param name="id">Database GUID.</param>
		/// <param name="usr">The user group.</param>
		internal RWDatabase(Guid id, UserGrp usr) : base(id, usr) {}

		/// <summary>
		/// Sets up the context for a database by providing user and connection information.
		/// </summary>
		/// <param name="usr">The user group.</param>
		internal RWDatabase(UserGrp usr) : base(usr) {}

		/// <summary>
		/// Creates a document database.
		/// </summary>
		/// <param name="dbProps">The database properties.</param>
		public Guid CreateDocumentDatabase(DatabaseProperties dbProps)
		{
			string provider = dbProps.Provider;
			string server = dbProps.ServerName;
			string name = dbProps.Name;
			Guid userGroupID = dbProps.DbUserID;			
			Guid adminGroupID = dbProps.DbAdminID;
			string description = dbProps.Description;
			string archivePath = dbProps.RootFolderArchivePath;
			Guid rootFolderSecurityPolicyID = dbProps.RootFolderSecurityPolicyID;
			string ownerName = "";				
			Guid globalVariableID = Guid.Empty;
			string connectOptions = dbProps.ConnectionOptions;
			string dbmsName = dbProps.DBMSName;
			// Passed by ref to CreateDBMS together with dbmsName, so the provisioning call may
			// change both values.
			int devicesize = int.MinValue;

			// CleanName runs before the emptiness check, so a name that cleans down to nothing is
			// rejected with NameNotProvided.
			if(name != null)
				name = CleanName(name, true);

			if((name == null) || (name == ""))
				throw new OALException(rsMgr.GetText("NameNotProvided")); 

			// The physical name defaults to the cleaned display name without spaces, e.g. "Legal
			// Docs" becomes "LegalDocs"; CreateDBMS may still change it through ref.
			if((dbmsName == null) || (dbmsName == ""))
				dbmsName = name.Replace(" ", "");

			// Missing provider or server fall back to the inherited sysProvider and serverName
			// values.
			if((provider == null) || (provider == ""))
				provider  = sysProvider;
			if((server == null) || (server == ""))
				server = serverName;

			if(connectOptions == null)
				connectOptions = "";

			// The configured default is appended after the caller's options, and this combined
			// string is what gets stored in the header record below.
			connectOptions += settings["DefaultConnectString"];

			CreateDatabase cd = new CreateDatabase(DB.User.DomainUsername);
			cd.CreateDBMS(provider, server, ownerName, connectOptions, true, ref dbmsName, ref devicesize);

			// These inherited fields now point at the new database, so the script run and the
			// later non-system queries on this instance use its connection.
			dbConnString = connectOptions;
			dbProvider = provider;

			// Appends server and database items, e.g. connectOptions + svrConnItem + "SRV1;" +
			// dbConnItem + "LegalDocs;".
			dbConnString += svrConnItem + server + ";" + dbConnItem + dbmsName + ";";		

			this.CreateDatabaseObjectsFromScript("DOCUMENTDBSCRIPT.SQL", dbConnString);		
			// Guid.Empty asks for a fresh ID, and both flags are true, so the per-database row,
			// storage location, root folder and security records are created as well.
			Guid newDbID = this.insertDatabaseData(Guid.Empty, provider, server, dbmsName, connectOptions, name, archivePath, userGroupID, adminGroupID, description, globalVariableID, true, true, rootFolderSecurityPolicyID);

			//write records for the database and root folders.
			this.auditCreateDocumentDatabase(newDbID, name, adminGroupID, userGroupID, archivePath);

			//clear the user cache so previously cached data is refreshed (in case they've updated the security data)
			UserFactory.GetFactory().ClearCache();

			// Every new database gets a default incremental crawl covering all types (TypeID
			// Guid.Empty), named after the database.
			FullTextIndexInfo fti = new FullTextIndexInfo();
			fti.DatabaseID = newDbID;
			fti.FullTextIndexName = "Default Incremental Crawl - All Types - " + name;
			fti.DoIncrementalCrawl = true;
			fti.TypeID = Guid.Empty;

			fti.TaskSchedule = new TaskSchedule();
			fti.TaskSchedule.Enabled = true;
			fti.TaskSchedule.Action = enScheduleAction.StartTask;
			fti.TaskSchedule.Name = fti.FullTextIndexName;
			fti.TaskSchedule.TaskType = "full text index";
			fti.TaskSchedule.NextRunTime = "";

			fti.TaskSchedule.Triggers = new DORLERIA.FortisBlue.Server.DataContracts.TaskTrigger[1];
			fti.TaskSchedule.Triggers[0] = new DORLERIA.FortisBlue.Server.DataContracts.TaskTrigger();
			// Today's date has a midnight time, so the start boundary is midnight written in the
			// current culture's short time format.
			fti.TaskSchedule.Triggers[0].StartBoundary = System.DateTime.Today.ToShortTimeString();	//start at the beginning of the day
			fti.TaskSchedule.Triggers[0].EndBoundary = "";
			// Runs weekly on Saturday; DayOfMonth and Interval are set but do not select the
			// weekly schedule.
			fti.TaskSchedule.Triggers[0].TriggerType = enTriggerType.WEEKLY;
			fti.TaskSchedule.Triggers[0].DayOfMonth = 1;
			fti.TaskSchedule.Triggers[0].DaysOfWeek = enDaysOfTheWeek.Saturday;
			fti.TaskSchedule.Triggers[0].Interval = 0;

			// Storing the definition through a task with an empty ID registers it against the
			// current context database.
			FullTextIndexTaskFactory.GetFactory().GetFullTextIndexTask(this.DB, Guid.Empty).Set(fti);

			return newDbID;
		}

		/// <summary>
		/// Writes the CreateDatabaseAudit event, with the three localized labels in locs matching
		/// the three entries of values by index.
		/// </summary>
		private void auditCreateDocumentDatabase(Guid dbID, string name, Guid adminID, Guid userID, string archivePath)
		{
			string adminName = DORLERIA.Fortis.OAL.Internal.UserGrp.GetUserNameFromID(adminID);
			string userName = DORLERIA.Fortis.OAL.Internal.UserGrp.GetUserNameFromID(userID);
			string[] locs = new string[]{rsMgr.GetText("AdminUserGroup"), rsMgr.GetText("UserGroup"), rsMgr.GetText("ArchivePath")};
			string[] values = new string[]{adminName, userName, archivePath};

			Database db = new Database(dbID, this.User);	//cannot use the context DB because the new database isn't data system enabled yet!

			//get the location of the audit folder.
			Folder root = new Folder(db, Guid.Empty);

			// The database argument is null and the new ID is passed on its own, and the ACL name
			// comes from the new database's root folder.
			Auditing.AuditEvent(User, (Database)null, dbID, root.ACLName, enDORLERIAObjectType.Database, name, (string)null, locs, values, (string[])null, enumAuditEvent.CreateDatabaseAudit, (string)null, true, (string)null);
		}

		/// <summary>
		/// Registers a database: an empty dbID gives a new Guid with doInsert 1, any other ID is
		/// kept with doInsert 0. Returns the ID, or Guid.Empty when a row count is not exactly one,
		/// in which case the scope is left without Complete and rolls back.
		/// </summary>
		private Guid insertDatabaseData(Guid dbID, string provider, string server, 
			string dbmsName, string connectOptions, string displayName, string archivePath, 
			Guid UserGroupID, Guid AdminGroupID, string description, Guid globalVariableID, bool createDBEntries, bool createRootFolder, 
			Guid rootFolderSecurityPolicyID)
		{
			// Flipped below to route each write to the system or the document database, and always
			// restored in finally.
			bool hold = UseSystemDatabase;

			try
			{
				DatabaseDS tempDS = new DatabaseDS();

				Guid id;
				int doInsert;

				if(dbID == Guid.Empty)
				{
					id = Guid.NewGuid();
					doInsert = 1;
				}
				else
				{
					id = dbID;
					doInsert = 0;
				}

				string ownerName = "";

				// Only Oracle providers record an owner, which is the current user's name.
				if(GetAdoHelper(provider).IsOracle)	//add support for oracle
					ownerName = this.User.Name;

				// The executing assembly version is stored as the schema version in both header
				// rows.
				string ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

				int dbBlobSize = 0;

				tempDS.Clear();
				tempDS.FTBSysDatabase.AddFTBSysDatabaseRow(id, dbmsName, ver, displayName, 
					UserGroupID, AdminGroupID, DateTime.UtcNow, DateTime.UtcNow, server, provider, ownerName, connectOptions, description, doInsert, 1, System.Guid.Empty);

				// Counts existing system rows with this ID to choose between insert and update.
				int existingRecords = this.GetCount(tempDS.FTBSysDatabase, tempDS.FTBSysDatabase.DbIDColumn, this.FormatLiteral(id));

				using(TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
				{
					int records;

					if(existingRecords == 0)
					{
						//this primary key doesn't exist use system database.
						//only the header record is shared a document
						UseSystemDatabase = true;

						records = this.InsertDataTableRecords(new DataTable[]{tempDS.FTBSysDatabase})[0];
					}
					else
					{
						// AcceptChanges turns the added row into an unchanged one, and the
						// DateModified edit then marks it Modified, so the update path issues an
						// UPDATE rather than an INSERT.
						tempDS.FTBSysDatabase.AcceptChanges();
						tempDS.FTBSysDatabase[0].DateModified = DateTime.UtcNow;

						records = this.UpdateDataTableRecords(tempDS.FTBSysDatabase);
					}

					if(records != 1)
						return Guid.Empty;

					if(createDBEntries)
					{
						// System-level types are read before the flag is switched off.
						TypeInfo [] sys = TypeFactory.GetFactory().GetType(this.DB).GetSystemLevelTypes();

						// From here on, writes go to the document database's own tables rather
						// than the shared system database.
						UseSystemDatabase = false;

						// A new Rowver is cast to bytes and used as the initial row version of the
						// per-database header.
						Rowver rowver = new Rowver();

						tempDS.FTBDatabase.AddFTBDatabaseRow(id, displayName,
							ver, dbBlobSize, (byte[])rowver);
									
						if(this.InsertDataTableRecords(new DataTable[]{tempDS.FTBDatabase})[0] != 1)
							return Guid.Empty;

						if(createRootFolder)
						{							

							// A separate context for the new ID is used for storage, folder and
							// security records, because they belong to the new database.
							Database newGuyDB = new Database (id, this.User);
							Storage st = new Storage(newGuyDB, Guid.Empty);
							// The storage location is created first because the root container is
							// created on the storage ID it returns.
							Guid newGuyStoreId = st.CreateStorageLocation(archivePath);

							ContainerProperties cont = new ContainerProperties();
							cont.ContainerName = displayName;
							cont.InitialStorageLocation = archivePath;
							cont.TypeID = Guid.Empty;
							cont.ContainerClose = false;
							cont.ProjectContainer = false;
							cont.InheritACL = true;
							cont.GlobalVariableID = globalVariableID;

							Folder root = new Folder(newGuyDB);
							Guid newGuyFold = root.CreateContainer(cont, newGuyStoreId, Guid.Empty);

							ObjectSecurity sec = new ObjectSecurity(newGuyDB);
							// The root folder takes the requested security policy, and each
							// system-level type gets ACL.DefaultACL.
							sec.AddSecurityRecord(newGuyFold, rootFolderSecurityPolicyID, Guid.Empty, DORLERIAObjectType.Folder, false);

							for(int i = 0; i < sys.Length; i++)
								sec.AddSecurityRecord(sys[i].ID, ACL.DefaultACL, Guid.Empty, DORLERIAObjectType.Type, false);
						}		
					}

					// Reached only when every row count above matched, so all records commit
					// together.
					scope.Complete();	
				}

				return id;
			}
			finally
			{
				UseSystemDatabase = hold;
			}
		}		

		/// <summary>
		/// Sets the database properies in the system database.
		/// </summary>
		/// <param name="dbProps">The database properties.</param>
		public void UpdateProperties(DatabaseProperties dbProps)
		{
			// Parallel lists of label, new value and old value, one entry per changed field at the
			// same index, converted to arrays for the audit event.
			ArrayList locs = new ArrayList(); ArrayList values = new ArrayList(); ArrayList oldVals = new ArrayList();

			//uses shared (DB) and cannot change the DB context.
			bool userDBContext = this.UseSystemDatabase;

			try
			{
				// The system database's own record cannot be edited, and a stale Timestamp rejects
				// the update before any query runs.
				if(this.IsSystemDatabase)
					throw new OALException(rsMgr.GetText("DBPropUpdateError"));

				//check time stamps.
				if((Rowver)dbProps.Timestamp != Timestamp)
					throw new OALException(rsMgr.GetText("NoUpdDB"));

				//only admins or database admin can update the database record.
				if(!this.User.IsAdministrator && !this.IsUserDBAdmin)			
					throw new OALException(rsMgr.GetText("DBAdmPerm"));

				// The header row lives in the system database, so it is loaded and updated there.
				this.UseSystemDatabase = true;

				//load the record before we update.
				this.typedDS.FTBSysDatabase.Clear();
				// Loads the header row by ObjectID; the code below indexes row 0 and expects it to
				// exist.
				this.GetDataSetRecords(typedDS, new DataTable[]{this.typedDS.FTBSysDatabase}, this.typedDS.FTBSysDatabase.DbIDColumn, this.FormatLiteral(this.ObjectID));

				ArrayList dbCols = new ArrayList();

				if(dbProps.Name != null)
					dbProps.Name = CleanName(dbProps.Name, true);

				if((dbProps.Name == null) || (dbProps.Name == ""))
					throw new OALException(rsMgr.GetText("NameNotProvided"));

				// A name change must also be written to FTBDatabase and the root folder name, so
				// it is tracked here; the name is compared only when UserDB is true.
				bool updDBRecs = false;
				if(this.UserDB && (this.typedDS.FTBSysDatabase[0].Name != dbProps.Name))
				{
					locs.Add(rsMgr.GetText("Name")); values.Add(dbProps.Name); oldVals.Add(typedDS.FTBSysDatabase[0].Name);

					this.typedDS.FTBSysDatabase[0].Name = dbProps.Name;
					dbCols.Add(typedDS.FTBSysDatabase.NameColumn);

					updDBRecs = true;
				}
					
				if(this.typedDS.FTBSysDatabase[0].SvrName != dbProps.ServerName)
				{
					locs.Add(rsMgr.GetText("Server")); values.Add(dbProps.ServerName); oldVals.Add(typedDS.FTBSysDatabase[0].SvrName);

					this.typedDS.FTBSysDatabase[0].SvrName = dbProps.ServerName;
					dbCols.Add(typedDS.FTBSysDatabase.SvrNameColumn);
				}

				// Counts as changed when a stored null gets a non-empty value, or a stored value
				// differs; null stored and null or "" given means no change. Nulls are audited as
				// "".
				if((typedDS.FTBSysDatabase[0].IsDescriptionNull() && (dbProps.Description != null) && (dbProps.Description != "")) ||
					(!typedDS.FTBSysDatabase[0].IsDescriptionNull() && (this.typedDS.FTBSysDatabase[0].Description != dbProps.Description)))
				{
					locs.Add(rsMgr.GetText("Description")); values.Add(dbProps.Description == null ? "" : dbProps.Description);
					oldVals.Add(typedDS.FTBSysDatabase[0].IsDescriptionNull() ? "" : typedDS.FTBSysDatabase[0].Description);

					this.typedDS.FTBSysDatabase[0].Description = dbProps.Description;
					dbCols.Add(typedDS.FTBSysDatabase.DescriptionColumn);
				}

				if(this.typedDS.FTBSysDatabase[0].DBAdmin != dbProps.DbAdminID)
				{
					locs.Add(rsMgr.GetText("AdminGroup")); values.Add(UserGrp.GetUserNameFromID(dbProps.DbAdminID)); 
					oldVals.Add(DORLERIA.Fortis.OAL.Internal.UserGrp.GetUserNameFromID(typedDS.FTBSysDatabase[0].DBAdmin));

					this.typedDS.FTBSysDatabase[0].DBAdmin = dbProps.DbAdminID;
					dbCols.Add(typedDS.FTBSysDatabase.DBAdminColumn);
				}

				if(this.typedDS.FTBSysDatabase[0].DBUser != dbProps.DbUserID)
				{
					locs.Add(rsMgr.GetText("UserGroup")); values.Add(DORLERIA.Fortis.OAL.Internal.UserGrp.GetUserNameFromID(dbProps.DbUserID)); 
					oldVals.Add(DORLERIA.Fortis.OAL.Internal.UserGrp.GetUserNameFromID(typedDS.FTBSysDatabase[0].DBUser));

					this.typedDS.FTBSysDatabase[0].DBUser = dbProps.DbUserID;
					dbCols.Add(typedDS.FTBSysDatabase.DBUserColumn);
				}

				//connection options might be single spaces.
				if((dbProps.ConnectionOptions != null) && (dbProps.ConnectionOptions != ""))
				{
					// Reached only for non-empty input, so null or "" leaves the stored connection
					// options unchanged.
					if((typedDS.FTBSysDatabase[0].IsConnectionOptionsNull() && (dbProps.ConnectionOptions != null) && (dbProps.ConnectionOptions != "")) ||
						(!typedDS.FTBSysDatabase[0].IsConnectionOptionsNull() && (this.typedDS.FTBSysDatabase[0].ConnectionOptions != dbProps.ConnectionOptions)))
					{
						locs.Add(rsMgr.GetText("ConnectionOptions")); values.Add(dbProps.ConnectionOptions == null ? "" : dbProps.ConnectionOptions);
						oldVals.Add(typedDS.FTBSysDatabase[0].IsConnectionOptionsNull() ? "" : typedDS.FTBSysDatabase[0].ConnectionOptions);

						this.typedDS.FTBSysDatabase[0].ConnectionOptions = dbProps.ConnectionOptions;
						dbCols.Add(typedDS.FTBSysDatabase.ConnectionOptionsColumn);
					}
				}

				// DateModified is always written, so the update touches at least one column and
				// the audit event fires even when no field changed.
				this.typedDS.FTBSysDatabase[0].DateModified = DateTime.UtcNow;
				dbCols.Add(this.typedDS.FTBSysDatabase.DateModifiedColumn);

				// Only the columns collected above are written, keyed on DbID.
				DataColumn [] cols = convertArrayList(dbCols);
				int records;

				using(TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
				{
					records = this.UpdateDataTableRecords(new DataTable[]{this.typedDS.FTBSysDatabase}, new string[]{this.typedDS.FTBSysDatabase.TableName},
						cols, new DataColumn[]{this.typedDS.FTBSysDatabase.DbIDColumn})[0];

					// Anything other than one updated row throws, which disposes the scope without
					// Complete and rolls back.
					if(records != 1)
						throw new OALException(string.Format(rsMgr.GetText("DBUpdateError"), this.Name));

					string aclName = "";
					Folder root = null;

					if(updDBRecs)
					{
						// Stays switched off until finally, so the name update and root folder
						// calls use this database's context.
						this.UseSystemDatabase = false;

						records = this.UpdateDataTableRecords(typedDS.FTBDatabase, new string[]{typedDS.FTBDatabase.NameColumn.ColumnName}, 
							new string[]{this.FormatLiteral(typedDS.FTBSysDatabase[0].Name)}, new string[]{typedDS.FTBDatabase.DbIDColumn.ColumnName}, 
							new string[]{FormatLiteral(this.ObjectID)});

						if(records != 1)
							throw new OALException(string.Format(rsMgr.GetText("DBUpdateError"), this.Name));

						root = FolderFactory.GetFactory().GetFolder(this.DB, Guid.Empty);
						records = root.UpdateName(typedDS.FTBSysDatabase[0].Name);

						if(records != 1)
							throw new OALException(string.Format(rsMgr.GetText("DBUpdateError"), this.Name));
					}

					//don't update folders in audit db.
					if(this.DB.ID != Auditing.GetAuditDatabaseID())
					{
						// Reuses the root folder loaded for the rename when there was one.
						if(root == null)
							root = FolderFactory.GetFactory().GetFolder(this.DB, Guid.Empty);

						//update any record that has changed.			
						if(dbProps.RootFolderArchivePath != root.ArchivalPath)
						{
							locs.Add(rsMgr.GetText("ArchiveLocation")); values.Add(dbProps.RootFolderArchivePath); oldVals.Add(root.ArchivalPath);

							root.UpdateArchive(dbProps.RootFolderArchivePath);
						}

						// Passed by ref; UpdateSecurityPolicy returns true when it applied a
						// policy change, and only then is the change audited.
						Guid policyID = dbProps.RootFolderSecurityPolicyID;

						//see if the policy has changed
						if(root.UpdateSecurityPolicy(ref policyID))
						{
							locs.Add(rsMgr.GetText("SecurityPolicy"));
							values.Add(GetACLName(policyID));
							oldVals.Add(GetACLName(root.ACL_ID));

							aclName = GetACLName(policyID);
						}
						else
						{
							aclName = root.ACLName;
						}
					}					

					// Raised inside the scope, after all updates, with labels, new values and old
					// values aligned by index.
					this.AuditEvent(enDORLERIAObjectType.Database, dbProps.Name, aclName, "", this.convertArrayListToStringArray(locs), this.convertArrayListToStringArray(values), this.convertArrayListToStringArray(oldVals), enumAuditEvent.UpdateDatabaseAudit);

					scope.Complete();
				}
			}
			finally
			{
				// Runs on success and on failure, so cached database objects are reloaded on next
				// access.
				DatabaseFactory.GetFactory().ClearCache();

				//restore the db context.
				this.UseSystemDatabase = userDBContext;
			}
		}

		/// <summary>
		/// Deletes a database from the system.
		/// </summary>
		public bool Delete()
		{
			// Permission and emptiness are checked before any change is made.
			if(!this.IsUserDBAdmin)
				throw new OALSafeException(rsMgr.GetText("NoDeleteDBPerm"));

			if(new Document(this).GetDocumentCountInDB() > 0)
				throw new OALSafeException(rsMgr.GetText("DBNotEmpty"));
		
			bool hold = UseSystemDatabase;

			try
			{
				UseSystemDatabase = true;

				using(TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
				{
					// The system row delete and the audit event share one scope and commit
					// together.
					this.DeleteDataTableRecords(new string[]{this.typedDS.FTBSysDatabase.TableName}, 
						new string[]{this.typedDS.FTBSysDatabase.DbIDColumn.ColumnName}, 
						new string[]{this.FormatLiteral(this.ID)});

					Folder root = FolderFactory.GetFactory().GetFolder(this.DB, Guid.Empty);
					this.AuditEvent(enDORLERIAObjectType.Database, this.dbName, root.ACLName, "", null, null, null, enumAuditEvent.DeleteDatabaseAudit);

					scope.Complete();
				}

				// The physical database is dropped only after the scope has completed, outside the
				// transaction.
				this.DropDatabase(this.Name);

				return true;
			}
			finally
			{
				UseSystemDatabase = hold;
			}
		}	

		/// <summary>
		/// Refreshes all the user and group pds/ids for the database from the repository
		/// </summary>
		public void RefreshUsersAndGroups()
		{
			// Delegates entirely to the current user group object.
			this.User.RefreshUsersAndGroups();
		}

		/// <summary>
		/// Ensures that specific columns have default values only in the ftbsysdatabase table.
		/// </summary>
		internal void SetupSysDatabaseTable()
		{			
			// Backfills empty admin, user and server values in every system database row with
			// installation defaults.
			Guid defaultAdminID = UserGrp.AdminID; 
			Guid defaultUserID = UserGrp.GetUserID();
			// A trailing semicolon is stripped, e.g. "SRV1;" becomes "SRV1".
			string defaultServer = settings["DefaultDBServer"];
			
			//strip off the last argument
			if(defaultServer.EndsWith(";"))
				defaultServer = defaultServer.Remove(defaultServer.Length-1, 1);

			DataSet madeChanges;
			
			// Columns are selected in the order DbID, DBAdmin, DBUser, SvrName, so row[1] to
			// row[3] below address them by position.
			DataSet ds = this.GetRecords(typedDS.FTBSysDatabase, typedDS.FTBSysDatabase.TableName, new DataColumn[]{typedDS.FTBSysDatabase.DbIDColumn, 
															typedDS.FTBSysDatabase.DBAdminColumn, typedDS.FTBSysDatabase.DBUserColumn, 
															typedDS.FTBSysDatabase.SvrNameColumn}, (DataColumn[])null, (string[])null, (string)null, (string)null, false);
 
			if(ds.Tables.Count == 1)
			{
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					// Guid.Empty marks an unset group and is replaced; rows that already hold a
					// value are left alone.
					if((Guid)row[1] == Guid.Empty)
						row[1] = defaultAdminID;

					if((Guid)row[2] == Guid.Empty)
						row[2] = defaultUserID;

					if((string)row[3] == "")
						row[3] = defaultServer;
				}

				// GetChanges returns null when no row was edited, which skips the write.
				madeChanges = ds.GetChanges();

				//save the changes if needed.
				if(madeChanges != null)
				{
					if((madeChanges.Tables.Count == 1) && (madeChanges.Tables[0].Rows.Count > 0))
					{
						// Writes only the three default columns, keyed on column 0 (DbID).
						this.UpdateDataTableRecords(new System.Data.DataTable[]{madeChanges.Tables[0]}, 
							new string[]{madeChanges.Tables[0].TableName}, 
							new DataColumn[]{madeChanges.Tables[0].Columns[1], madeChanges.Tables[0].Columns[2], madeChanges.Tables[0].Columns[3]}, 
							new DataColumn[]{madeChanges.Tables[0].Columns[0]});
					}
				}
			}
		}
	}
}

/*
 * Runs, copies, moves, soft-deletes, restores and purges stored queries, and lists, counts and
 * locates them inside folders. Per-query state lives in the typedDS dataset and in fields such as
 * parentFolderID, markedAsDeleted and isFederated. EstablishObject fills that state and must run
 * before MoveQuery or DeleteUndelete, because both edit typedDS.FTBQuery[0]. Writes check the
 * query's or folder's permission first, then run inside a TransactionScope and commit only when
 * Complete is reached. Deletes and purges also evict the query from the QueryFactory cache.
 */
using System;
using System.Web;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Runtime.Remoting;
using System.Threading;
using System.Transactions;

using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;


namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for Query.
	/// </summary>
	public partial class Query : ObjectBase
	{
		#region Constructors
		#endregion

		#region PROPERTIES
		#region Public
		
		/// <summary>
		/// Runs an ad hoc definition supplied by the caller rather than the stored one. ObjectID is
		/// reset to Guid.Empty, and the name and parent folder are taken from the definition.
		/// </summary>
		public FortisBlue.Server.DataContracts.QueryResults Run(FortisBlue.Server.DataContracts.Query queryDefinition, FortisBlue.Server.DataContracts.QueryPromptFields[] promptFields, string typeName, string sortOverride, int startRow, int endRow, bool getCount, out long count, bool skipCheckedOutDocs)
		{
			if (typeName == null || typeName == "")
			{
				throw new OALSafeException(rsMgr.GetText("TypeNotFound"));
			}

			// this Query is a new query as defined in the query definition argument
			this.ObjectID = Guid.Empty;
			if (queryDefinition.Name != null)
			{
				this.ObjectName = queryDefinition.Name;
			}
			else
			{
				this.ObjectName = "";
			}
			this.parentFolderID = queryDefinition.ParentFolderID;

			
			// Only when both bounds are zero does the page default to row 1 through the user's
			// ResultPaneCount. For example, a ResultPaneCount of 50 gives rows 1–50. A call with 0
			// and 20 passes through unchanged.
			if(startRow == 0 && endRow == 0)
			{
				startRow = 1;
				// GetDB with Guid.Empty resolves the user's default database, not a specific one.
				UsersPreferences UsrPref = UsersPreferencesFactory.GetFactory().GetUsersPreferences(GetDB(Guid.Empty), this.DB.User.ID);
				FortisBlue.Server.DataContracts.UserPreferences userPref = UsrPref.GetUserPreferences();
				endRow = userPref.ResultPaneCount;
			}
			// A plain definition runs with an empty path string. A FederatedQuery runs against its
			// own Locations list instead.
			if (!(queryDefinition is FortisBlue.Server.DataContracts.FederatedQuery))
			{
				return this.run(queryDefinition.ResultTypes, promptFields, typeName, sortOverride, startRow, endRow, "", getCount, out count, skipCheckedOutDocs);
			}
			else
			{
				// isFederated is true only when there are two or more locations. A FederatedQuery
				// with one location, or with null Locations, still takes the location-based run
				// but is flagged as not federated.
				this.isFederated = ((FortisBlue.Server.DataContracts.FederatedQuery)queryDefinition).Locations != null && ((FortisBlue.Server.DataContracts.FederatedQuery)queryDefinition).Locations.Length > 1;
				FortisBlue.Server.DataContracts.QueryResults FedResults = this.run(((FortisBlue.Server.DataContracts.FederatedQuery)queryDefinition).Locations, queryDefinition.ResultTypes, promptFields, typeName, sortOverride, startRow, endRow, "", getCount, out count,skipCheckedOutDocs);

				return FedResults;
			}
		}

		/// <summary>
		/// Runs the stored definition. View permission is checked before the type name, and its
		/// result types and path come from this object. Unlike the other Run overload, zero row
		/// bounds are passed on as given.
		/// </summary>
		public FortisBlue.Server.DataContracts.QueryResults Run(FortisBlue.Server.DataContracts.QueryPromptFields[] promptFields, string typeName, string sortOverride, int startRow, int endRow, bool getCount, out long count, bool skipCheckedOutDocs)
		{
			if (!this.HasPermission(ACL.Permission.View))
			{
				throw new OALSafeException(rsMgr.GetText("NoViewPerm"));
			}

			if (typeName == null || typeName == "")
			{
				throw new OALSafeException(rsMgr.GetText("TypeNotFound"));
			}

			FortisBlue.Server.DataContracts.QueryResults results = this.run(this.getResultTypes(), promptFields, typeName, sortOverride, startRow, endRow, this.GetPath(), getCount, out count, skipCheckedOutDocs);
            return results;
		}

        /// <summary>
        /// The event is recorded as a process-rule run when the parent folder is a process-rule
        /// folder, and as a query run otherwise.
        /// </summary>
        private void auditQueryRun(string path, ArrayList attributeNames, ArrayList attributeValues)
        {
            string[] names = convertArrayListToStringArray(attributeNames);
            string[] values = convertArrayListToStringArray(attributeValues);

            if (this.IsProcessRule(this.ParentFolderID))
            {
                Auditing.AuditEvent(DB.User, DB, ID, ACLName, ObjectTypes.ProcessRule, Name, path, names, values, null, FortisBlue.Server.DataContracts.AuditEvent.ProcessRuleRun, null, true, null);
            }
            else
            {
                Auditing.AuditEvent(DB.User, DB, ID, ACLName, ObjectTypes.Query, Name, path, names, values, null, FortisBlue.Server.DataContracts.AuditEvent.QueryRun, null, true, null);
            }
        }
		#endregion

		#region Internal

        internal void Move(Guid[] queryIDs, Guid destFolderID, Database destDB)
		{
		}

        internal void Copy(Guid[] queryIDs, Guid destFolderID, Database destDB)
		{
		}
		#endregion
        #region Public
        /// <summary>
        /// Turns this object into a copy of itself in the destination folder. It first captures its
        /// current values in a FederatedQuery snapshot, then gives itself a new name, ID, owner and
        /// dataset rows, and inserts them in one transaction. Failures throw, so the method returns
        /// true only on success.
        /// </summary>
        public bool CopyQuery(Guid DestDbID, Guid DestParentFldrID)
        {
            FortisBlue.Server.DataContracts.FederatedQuery DCLocation = new FederatedQuery();
            DCLocation.ID = this.ID;
            DCLocation.Name = this.Name;
            DCLocation.DateCreated = this.DateCreated;
            DCLocation.DateModified = this.DateModified;
            DCLocation.Description = this.Description;
            DCLocation.MarkedAsDeleted = this.MarkedAsDeleted;
            if (this.markedAsDeleted)
            {
                DCLocation.DateDeleted = this.dateDeleted;
            }
            DCLocation.ParentFolderID =  DestParentFldrID;
            DCLocation.SecurityPolicyID = this.ACL_ID;
            DCLocation.SecurityPolicyName = this.ACLName;
            DCLocation.Timestamp = (byte[])this.Timestamp;
            DCLocation.UsersEffPerms = GetUsersPermissions(this.Permissions);
            
            // GetPath throws when the parent folder cannot be viewed. In that case the snapshot's
            // location falls back to an empty string instead of aborting the copy.
            try
            {
                DCLocation.Location = this.GetPath();
            }
            catch
            {
                DCLocation.Location = "";
            }
            
            DCLocation.ResultTypes = getResultTypes();

            DCLocation.Locations = getLocations();
            // Switching parentFolderID here makes ParentFolder, the Add permission check and
            // GetUniqueName all refer to the destination folder.
            this.parentFolderID = DCLocation.ParentFolderID;
            
            if (!this.ParentFolder.HasPermission(ACL.Permission.Add))
            {
                throw new OALSafeException(String.Format(rsMgr.GetText("NoAddPerm"), rsMgr.GetText("FolderObject"), rsMgr.GetText("QueryObject")));
            }

            // get a unique name for this new object
            this.ObjectName = GetUniqueName(this.ParentFolder, DCLocation.Name);
            // A fresh ID keeps the copy from colliding with the source query's rows and security
            // record.
            this.ObjectID = System.Guid.NewGuid();

            // set owner to SYSTEM
            this.OwnerID = UserGrp.SystemObjectOwnerID;

            // link to an ACL
            this.ObjectACL = DCLocation.SecurityPolicyID;

            // load dataset
            this.ObjectType = DORLERIAObjectType.Query;

            // The source rows are discarded. The copy is rebuilt from the DCLocation snapshot,
            // which was captured before this Clear, using the new ObjectID and UTC timestamps for
            // creation and modification.
            this.typedDS.Clear();
            QueryDS.FTBQueryRow rowQuery = typedDS.FTBQuery.AddFTBQueryRow(base.ObjectID, this.Name, new Rowver(), this.parentFolderID, this.OwnerID, System.DateTime.UtcNow, System.DateTime.UtcNow, true, false, DateTime.MinValue, DCLocation.Description, DCLocation.StopOnError);
            // A new copy is never deleted, so DateDeleted is stored as null.
            rowQuery.SetDateDeletedNull();
            addResultTypes(DCLocation, rowQuery);
            addSearchLocations(DCLocation, typedDS.FTBQuerySearchLocations, rowQuery);
            // The path already reflects the new name and destination folder, and is used by the
            // audit record below.
            string strPath = GetPath();
            										
            using(TransactionScope transScope = new TransactionScope(scopeOption, options))
            {
                // The query table is listed first, ahead of the child tables that carry its ID.
                DataTable[] rowFill = new DataTable[]
						{
							typedDS.FTBQuery,
							typedDS.FTBQueryResultType,
							typedDS.FTBQuerySelectFields,
							typedDS.FTBQueryCriteriaFields,
							typedDS.FTBQuerySortFields,
							typedDS.FTBQueryActions,
							typedDS.FTBQuerySearchLocations
						};
                InsertDataTableRecords(rowFill);
                ObjectSecurity Obj = new ObjectSecurity(this.DB);
                // The security record links the new ID to the copied ACL and the system owner.
                Obj.AddSecurityRecord(this.ObjectID, this.ObjectACL, this.OwnerID, DORLERIAObjectType.Query, this.UseSystemDatabase);
                base.SetName(this, this.parentFolderID);

                // The audit type depends on whether the destination folder is a process-rule
                // folder.
                if (this.IsProcessRule(DestParentFldrID))
                {
                    this.AuditDBEvent(ObjectTypes.ProcessRule, strPath, FortisBlue.Server.DataContracts.AuditEvent.ProcessRuleCopy);
                }
                else
                {
                    this.AuditDBEvent(ObjectTypes.Query, strPath, FortisBlue.Server.DataContracts.AuditEvent.QueryCopy);
                }

                // If any earlier step throws, the scope is disposed without Complete and the
                // inserts are rolled back.
                transScope.Complete();
            }
            return true;
        }
        /// <summary>
        /// Requires ManagePermissions on the query and Add on the destination folder. The name may
        /// be changed to stay unique there. Only the ParentFolderID of the already loaded row is
        /// changed in the dataset, so EstablishObject must have filled typedDS first.
        /// </summary>
        public bool MoveQuery(Guid SourceDbID, Guid DestDbID, Guid QueryID, Guid DestParentFldrID)
        {
            if (!this.HasPermission(ACL.Permission.ManagePermissions))
            {
                throw new OALSafeException(rsMgr.GetText("NoManagePerm"));
            }

            Folder folder = FolderFactory.GetFactory().GetFolder(this.DB, DestParentFldrID);
            if (!folder.HasPermission(ACL.Permission.Add))
            {
                throw new OALSafeException(String.Format(rsMgr.GetText("NoAddPerm"), rsMgr.GetText("FolderObject"), rsMgr.GetText("QueryObject")));
            }
            this.ObjectName = this.TestUniquenessAndCleanName(folder, this.ObjectName, false);
			typedDS.FTBQuery[0].ParentFolderID = DestParentFldrID;
            using(TransactionScope transScope = new TransactionScope(scopeOption, options))
            {
                DataTable[] dataTables = new DataTable[]
                {					
                    typedDS.FTBQuery
                };
                string[] tableNames = new string[]
                {
                    typedDS.FTBQuery.TableName
                };
                DataColumn[] parentColumns = new DataColumn[]
                {
                    typedDS.FTBQuery.ParentFolderIDColumn
                };
                DataColumn[] identColumn = new DataColumn[] 
                {
                    typedDS.FTBQuery.QueryIDColumn
                };

                // Only the FTBQuery table is written. Its ParentFolderID and QueryID columns are
                // passed as the column arrays.
                base.UpdateDataTableRecords(dataTables, tableNames, parentColumns, identColumn);
                // The stored location and name are reset to the destination folder and the
                // possibly renamed query, inside the same transaction as the row update.
                base.ResetLocation(this.ObjectID, DestParentFldrID, DORLERIAObjectType.Query, this.ObjectName);

                transScope.Complete();				
            }
            return true;
        }
		#endregion
        #region Public
        public Guid ParentFolderID
        {
            get
            {
                return this.parentFolderID;
            }
        }
        
        
        /// <summary>
        /// A new Folder is fetched through the factory on every access. Null means the query sits
        /// directly under the database, with no parent folder.
        /// </summary>
        internal Folder ParentFolder
        {
            get
            {
                if (this.parentFolderID != Guid.Empty)
                {
                    return FolderFactory.GetFactory().GetFolder(this.DB, this.parentFolderID);
                }
                else
                {
                    return null;
                }
            }
        }

        public bool MarkedAsDeleted
        {
            get
            {
                return this.markedAsDeleted;
            }
        }

        public DateTime DateDeleted
        {
            get
            {
                return this.dateDeleted;
            }
        }

        public bool IsFederated
        {
            get
            {
                return this.isFederated;
            }
        }
		#endregion
		#endregion

		#region Methods
        #region Internal
        
        /// <summary>
        /// Loads the query row and its search locations by query ID. A second call then loads the
        /// five child tables filtered on the same ID literal, with the Actions Position column
        /// passed as the last argument.
        /// </summary>
        internal void EstablishObject(Guid id)
        {
            DataTable[] filltables = new DataTable[]
                {
                    typedDS.FTBQuery,
                    typedDS.FTBQuerySearchLocations
                };
            DataTable[] filltables2 = new DataTable[]
                {
                    typedDS.FTBQueryResultType,
                    typedDS.FTBQuerySelectFields,
                    typedDS.FTBQueryCriteriaFields,
                    typedDS.FTBQuerySortFields,
                    typedDS.FTBQueryActions
                };
            this.GetDataSetRecords(typedDS, filltables, typedDS.FTBQuery.QueryIDColumn, this.FormatLiteral(id));

            this.GetDataSetRecords(typedDS, filltables2, null, new DataColumn[] { typedDS.FTBQuery.QueryIDColumn }, new string[] { this.FormatLiteral(id) }, null, null, new DataColumn[] { typedDS.FTBQueryActions.PositionColumn});

            // The row count is checked only after both loads. An unknown ID (zero rows), or more
            // than one row, throws QueryNotFound.
            if (typedDS.FTBQuery.Rows.Count != 1) {
                throw new OALSafeException(rsMgr.GetText("QueryNotFound"));
            }

            this.ObjectID						= id;
            this.ObjectName						= typedDS.FTBQuery[0].Name;
            // The owner is not read from the row and is left as Guid.Empty.
            this.OwnerID						= Guid.Empty;
            this.ObjectTimestamp				= (Rowver)typedDS.FTBQuery[0].Timestamp;
            this.ObjectDateCreated				= typedDS.FTBQuery[0].DateCreated;
            this.ObjectDateModified				= typedDS.FTBQuery[0].DateModified;
            if (typedDS.FTBQuery[0].IsDescriptionNull()) {
                this.ObjectDescription				= "";
            } else {
                this.ObjectDescription				= typedDS.FTBQuery[0].Description;
            }
            this.parentFolderID					= typedDS.FTBQuery[0].ParentFolderID;
            this.markedAsDeleted				= typedDS.FTBQuery[0].MarkedAsDeleted;

            // A null StopOnError is treated as false.
            if(typedDS.FTBQuery[0].IsStopOnErrorNull())
            {
                this.stopOnError = false;
            }else
            {
                this.stopOnError = typedDS.FTBQuery[0].StopOnError;
            }
            
            // Unless the query is marked deleted, dateDeleted is MinValue, whatever the column
            // holds.
            if (!this.markedAsDeleted) {
                this.dateDeleted				= DateTime.MinValue;
            } else {
                this.dateDeleted				= typedDS.FTBQuery[0].DateDeleted;
            }
            this.isValid						= typedDS.FTBQuery[0].IsValid;
            // Two or more search-location rows mark the query as federated, even when they point
            // at the same database.
            if (typedDS.FTBQuerySearchLocations.Count > 1)
            {
                this.isFederated = true;
            }

            // Permissions are set up last, after ObjectID has been assigned.
            this.InitObjectPermissions();
        }

        /// <summary>
        /// Returns true only when the search locations span two or more distinct DatabaseIDs. Rows
        /// with IDs A, A, B give true, and A, A gives false. No rows give false. A row whose
        /// DatabaseID is Guid.Empty never counts as a distinct database.
        /// </summary>
        private bool checkFederated()
        {
            bool fed = false;
            Guid guidDB = Guid.Empty;
            foreach (QueryDS.FTBQuerySearchLocationsRow locationRow in typedDS.FTBQuerySearchLocations)
            {
                if (guidDB == Guid.Empty)
                {
                    guidDB = locationRow.DatabaseID;
                }

                if (guidDB != locationRow.DatabaseID)
                {
                    fed = true;
                }
            }
            return fed;
        }
                
        /// <summary>
        /// Lists the viewable queries in the folder, passing the MarkedAsDeleted column and the
        /// Name column to GetViewableRecords. AddColumnData then appends the hidden type, database
        /// and prompted columns.
        /// </summary>
        public DataSet GetQueries(Guid folderID)
        {
            DataSet ds = GetViewableRecords(typedDS.FTBQuery.TableName, typedDS.FTBQuery.TableName, null, typedDS.FTBQuery.ParentFolderIDColumn, this.FormatLiteral(folderID), typedDS.FTBQuery.MarkedAsDeletedColumn, typedDS.FTBQuery.NameColumn.ColumnName);
            this.AddColumnData(ds, typedDS.FTBQuery.TableName, FortisObjectType.Query);
            return ds;
        }

        /// <summary>
        /// Counterpart of GetQueries for queries marked as deleted, with the same extra columns
        /// appended.
        /// </summary>
        public DataSet GetMarkedAsDeletedQueries(Guid folderID)
        {
            DataSet ds = this.GetViewableMarkedAsDeletedRecords(typedDS.FTBQuery.TableName, typedDS.FTBQuery.TableName, null, typedDS.FTBQuery.ParentFolderIDColumn, this.FormatLiteral(folderID), typedDS.FTBQuery.MarkedAsDeletedColumn, null);			
            this.AddColumnData(ds, typedDS.FTBQuery.TableName, FortisObjectType.Query);
            return ds;
        }

        /// <summary>
        /// Matches on name and parent folder together, so the same name in two folders resolves to
        /// two different IDs.
        /// </summary>
        public Guid GetIDByName(string name, Guid parentFolderID)
        {
            DataColumn[] filter = new DataColumn[]
                {
                    typedDS.FTBQuery.NameColumn,
                    typedDS.FTBQuery.ParentFolderIDColumn
                };
            string[] qualifier = new string[]
                {
                    this.FormatLiteral(name),
                    this.FormatLiteral(parentFolderID)
                };

            return this.GetID(typedDS.FTBQuery, typedDS.FTBQuery.QueryIDColumn, filter, qualifier);
        }

        /// <summary>
        /// Builds the path recursively from the parent folder's own path. For example, query
        /// Invoices in a folder whose path is DB/Finance gives DB/Finance/Invoices. With no parent,
        /// the database display name is the prefix. Throws OALException when the parent exists but
        /// cannot be viewed.
        /// </summary>
        public override string GetPath()
        {
            Folder parentFolder = this.ParentFolder;
            if (parentFolder != null && !parentFolder.HasPermission(ACL.Permission.View))
            {
                throw new OALException(rsMgr.GetText("NoViewPerm"));
            }

            if (this.parentFolderID != Guid.Empty)
            {
                Folder folder = FolderFactory.GetFactory().GetFolder(this.DB, this.parentFolderID);
                string parentPath = folder.GetPath();
                return parentPath + "/" + this.Name;
            }
            else
            {
                return this.DB.DisplayName + "/" + this.Name;
            }

        }

        /// <summary>
        /// Re-indexes full text for every document that the query returns. The calling thread's
        /// priority is lowered first.
        /// </summary>
        public void FTReindexQuery(QueryPromptFields[] promptFields)
        {
            Thread currentThread = Thread.CurrentThread;
            currentThread.Priority = ThreadPriority.BelowNormal;

            if (promptFields == null)
            {
                // With no prompt values supplied, the query's own stored prompts are used.
                promptFields = this.GetQueryPrompts().PromptFields;
            }

            QueryResults results = this.Run(promptFields);
            int cnt = 0;
            int calls = 0;
            try
            {
                foreach (DocumentResults docs in results.ResultTypes)
                {
                    FortisType currentType = TypeFactory.GetFactory().GetType(this.DB, docs.TypeID);
                    // Only result types whose FortisType has Fulltext set are re-indexed. The rest
                    // are skipped.
                    if (currentType.Fulltext)
                    {
                        foreach (FortisBlue.Server.DataContracts.Document doc in docs.Documents)
                        {
                            // The counter is bumped before indexing, so a document whose indexing
                            // throws is still included in the logged total.
                            ++cnt;
                            ++calls;
                            Document CurrentDocument = DocumentFactory.GetFactory().GetDocument(this.DB, doc.ID);
                            CurrentDocument.FullTextIndexClear();
                            CurrentDocument.FullTextIndex();
                            // calls exceeds 2000 on the 2001st document since the last reset. A
                            // collection then runs and the counter restarts at zero.
                            if (calls > 2000)
                            {
                                System.GC.Collect();
                                calls = 0;
                            }
                        }
                    }
                }
            }catch(Exception ex){
                // The first failure is logged and ends the whole loop. The finally block still
                // logs how many documents were reached.
                LogManager.LogError(ex);
            }
            finally
            {
                LogManager.LogInformation("Full Text Re-Index: " + Name + "-" + cnt.ToString() + " documents re-indexed");
            }
        }

		#endregion		
		#region Public
		
        /// <summary>
        /// Soft-deletes the query when delete is true and restores it when false. Both directions
        /// require ManagePermissions. Returns 0 when exactly one row was updated and the
        /// transaction committed, and -1 otherwise.
        /// </summary>
        public int DeleteUndelete(bool delete)
        {
            if (!this.HasPermission(ACL.Permission.ManagePermissions))
            {
                throw new OALSafeException(rsMgr.GetText("NoManagePerm"));
            }

            if (!delete)
            {
                // immediate parent folder must be present
                Folder parentFolder = FolderFactory.GetFactory().GetFolder(this.DB, this.parentFolderID);
                if (parentFolder.MarkedAsDeleted)
                {
                    throw new OALException(rsMgr.GetText("QryMstFrtUndeleteFolder"));
                }
                
                // resolve potential name conflict
                this.ObjectName = this.TestUniquenessAndCleanName(parentFolder, this.ObjectName, false);
            }

            // The expression 1 > 0 is true, so the flag is simply set to the value of delete.
            typedDS.FTBQuery[0].MarkedAsDeleted = delete ?  1 > 0 : false ;
            if(delete)
            {
                // Deleting stamps the current UTC time. Restoring stores DBNull in DateDeleted.
                typedDS.FTBQuery.Rows[0][typedDS.FTBQuery.DateDeletedColumn.Ordinal] = DateTime.UtcNow;
            }else
            {
                typedDS.FTBQuery.Rows[0][typedDS.FTBQuery.DateDeletedColumn.Ordinal] = DBNull.Value;
            }
            
            // update database
            using (TransactionScope trans = new TransactionScope(scopeOption, options))
            {
                int result = base.UpdateDataTableRecords(typedDS.FTBQuery);

                if (result == 1)
                {
                    if (!delete)
                    {
                        // A restore re-registers the name under the parent folder. A delete only
                        // removes it.
                        this.RemoveName(this.ObjectID);
                        SetName(this, this.parentFolderID);
                    }
                    else
                    {
                        this.RemoveName(this.ObjectID);
                    }
                    // In both directions, the cached copy is evicted and any scheduled task for
                    // this query is deleted before the commit.
                    QueryFactory.GetFactory().DeleteObjectFromCache(ID);

                    // delete any associated scheduled task
                    TaskScheduler.DeleteTaskSchedule(this.ID);

                    trans.Complete();
                    return 0;
                }
                else
                {
                    // Without Complete the scope rolls back. The in-memory row keeps the changed
                    // flag and date.
                    return -1;
                }
            }			
        }

		/// <summary>
		/// Permanently removes the query's rows and security record and records a purge audit
		/// event. Returns 0 on success. OALException passes through unchanged, and any other
		/// exception is wrapped in a PurgeQryErr OALException.
		/// </summary>
		public int Purge()
		{
			if (!this.HasPermission(ACL.Permission.ManagePermissions))
			{
				throw new OALSafeException(rsMgr.GetText("NoManagePerm"));
			}

			try
			{
				// The path is taken before the rows are deleted, because the audit record needs
				// it.
				string strPath = this.GetPath();
                using(TransactionScope transScope = new TransactionScope(scopeOption, options))
                {
                    // The child tables come first and FTBQuery last. Each table is deleted by its
                    // QueryID column.
                    string[] TableNames = new string[]
						{
							typedDS.FTBQueryActions.TableName,
							typedDS.FTBQuerySelectFields.TableName,
							typedDS.FTBQueryCriteriaFields.TableName,
							typedDS.FTBQuerySortFields.TableName,
							typedDS.FTBQueryResultType.TableName,
							typedDS.FTBQuerySearchLocations.TableName,							
							typedDS.FTBQuery.TableName							
						};

                    int[] ResultsSet = this.DeleteDataTableRecords(TableNames, new string[] { typedDS.FTBQuery.QueryIDColumn.ColumnName }, new string[] { this.FormatLiteral(this.ObjectID) });

                    // The results follow the TableNames order, so index 4 is the
                    // FTBQueryResultType deletion. A -1 there throws, and the scope rolls back.
                    if (ResultsSet[4] == -1)
                    {
                        throw new OALException(rsMgr.GetText("PurgeQryErr"));
                    }
                    else
                    {
                        // delete Attribute security record
                        ObjectSecurity obj = new ObjectSecurity(this.DB);
                        obj.DeleteSecurityRecord(this.ObjectID, this.UseSystemDatabase);

                        if (this.IsProcessRule(this.ParentFolderID))
                        {
                            this.AuditDBEvent(ObjectTypes.ProcessRule, strPath, FortisBlue.Server.DataContracts.AuditEvent.ProcessRulePurge);
                        }
                        else
                        {
                            this.AuditDBEvent(ObjectTypes.Query, strPath, FortisBlue.Server.DataContracts.AuditEvent.QueryPurge);
                        }

                        transScope.Complete();
                        // The cache is evicted after Complete, and only on the success path.
                        QueryFactory.GetFactory().DeleteObjectFromCache(ID);
                        return 0;
                    }
                }
			}
			catch (OALException)
			{
				throw;
			}
			catch (System.Exception ex)
			{
				throw new OALException(rsMgr.GetText("PurgeQryErr"), ex);
			}
		}
				
		
        
        /// <summary>
        /// Adds three hidden, read-only columns: object type, database ID, and Prompted. Prompted
        /// is true when the query has at least one criteria field with HasPrompt true. The prompt
        /// count runs one GetCount query per row. If the table is absent, nothing happens.
        /// </summary>
        protected override void AddColumnData(DataSet dataSet, string tablename, FortisObjectType objectType)
        {
            if (dataSet.Tables.Contains(tablename))
            {
                DataTable table = dataSet.Tables[tablename];
                DataColumn objectTypeColumn = table.Columns.Add(Query.objectTypeColumnName, System.Type.GetType("System.Int32"));
                DataColumn objectDBColumn = table.Columns.Add(Query.objectDBColumnName, System.Type.GetType("System.Guid"));
                DataColumn objectPromptColumn = table.Columns.Add(Query.objectPromptedColumnName, System.Type.GetType("System.Boolean"));

                foreach (DataRow row in table.Rows)
                {
                    row[objectTypeColumn] = objectType;
                    row[objectDBColumn] = this.DB.ID;
                    Guid queryID = (Guid)row[this.typedDS.FTBQuery.QueryIDColumn.ColumnName];

                    int promptCount = this.GetCount(this.typedDS.FTBQueryCriteriaFields, new DataColumn[] { this.typedDS.FTBQueryCriteriaFields.QueryIDColumn, this.typedDS.FTBQueryCriteriaFields.HasPromptColumn}, new string[] { this.FormatLiteral((Guid)row[this.typedDS.FTBQuery.QueryIDColumn.ColumnName]), this.FormatLiteral(true)}, new string[] { Logical.And.ToString()}, new string[] {"=","="});
                    row[objectPromptColumn] = promptCount > 0;
                }

                // ReadOnly is set only after every row has been filled, since assigning to a
                // read-only column would throw.
                objectTypeColumn.ReadOnly = true;
                objectTypeColumn.ExtendedProperties.Add("Hidden", true);
                objectDBColumn.ReadOnly = true;
                objectDBColumn.ExtendedProperties.Add("Hidden", true);
                objectPromptColumn.ReadOnly = true;
                objectPromptColumn.ExtendedProperties.Add("Hidden", true);

                // Accepting the changes stops the added values from showing as pending row
                // modifications.
                dataSet.AcceptChanges();
            }
        }

        internal Guid[] GetQueryIDs(Guid folderID)
        {
            // Filters only on the parent folder. The overload below also filters on the deleted
            // flag.
            return this.GetIDs(typedDS.FTBQuery, typedDS.FTBQuery.QueryIDColumn, typedDS.FTBQuery.ParentFolderIDColumn, this.FormatLiteral(folderID));
        }

        internal Guid[] GetQueryIDs(Guid folderID, bool markedAsDeleted)
        {
            DataColumn[] dataColumns = new DataColumn[]
                {
                    typedDS.FTBQuery.ParentFolderIDColumn,
                    typedDS.FTBQuery.MarkedAsDeletedColumn
                };
            string[] dataQualifiers = new string[]
                {
                    this.FormatLiteral(folderID),
                    this.FormatLiteral(markedAsDeleted)
                };
            return this.GetIDs(typedDS.FTBQuery, typedDS.FTBQuery.QueryIDColumn, dataColumns, dataQualifiers, null);
        }

        internal int GetNumberInContainer(Guid id)
        {
            // Counts the viewable queries in folder id whose MarkedAsDeleted equals false.
            return this.GetViewableCount(typedDS.FTBQuery, new DataColumn[] { typedDS.FTBQuery.ParentFolderIDColumn, typedDS.FTBQuery.MarkedAsDeletedColumn }, new string[] { this.FormatLiteral(id), this.FormatLiteral(false) }, new string[] { Logical.And.ToString() }, new string[] { "=", "=" }, false);
        }

        /// <summary>
        /// Database admins pass every check. Each listed permission maps to its query-specific ACL
        /// test. Any other permission, such as Add, returns false.
        /// </summary>
        internal override bool HasPermission(ACL.Permission permission)
        {
            if (this.DB.IsUserDBAdmin)
            {
                return true;
            }
            switch (permission)
            {
            case ACL.Permission.Run:
                return ACL.HasQueryRun(Permissions);
            case ACL.Permission.Modify:
                return ACL.HasQueryModify(Permissions);
            case ACL.Permission.Delete:
                return ACL.HasQueryDelete(Permissions);
            case ACL.Permission.View:
                return ACL.HasQueryView(Permissions);
            case ACL.Permission.ManagePermissions:
                return ACL.HasQueryManagePermissions(Permissions);
            default:
                return false;
            }
        }

        internal void SetFieldGroupTables(DataTable dtResult, string parentTypeName)
        {
            // Empty tables are left untouched. Otherwise the Type and DisplayName properties are
            // added or overwritten, and DisplayName is set to the table name.
            if (dtResult.Rows.Count > 0)
            {
                if (dtResult.ExtendedProperties.Contains("Type"))
                {
                    dtResult.ExtendedProperties["Type"] = parentTypeName;
                }
                else
                {
                    dtResult.ExtendedProperties.Add("Type", parentTypeName);
                }
                if (dtResult.ExtendedProperties.Contains("DisplayName"))
                {
                    dtResult.ExtendedProperties["DisplayName"] = dtResult.TableName;
                }
                else
                {
                    dtResult.ExtendedProperties.Add("DisplayName", dtResult.TableName);
                }

            }
        }

        /// <summary>
        /// Finds queries whose result types include typeID by joining FTBQuery with
        /// FTBQueryResultType on QueryID, and returns one Usage per query. GetPath throws when a
        /// query's parent folder cannot be viewed, which aborts the whole list.
        /// </summary>
        internal ArrayList GetTypeUsage(Guid typeID)
        {
            Guid[] IDs = this.GetIDs(new DataTable[] { typedDS.FTBQuery, typedDS.FTBQueryResultType }, typedDS.FTBQuery.QueryIDColumn, typedDS.FTBQuery.QueryIDColumn, new DataColumn[] { typedDS.FTBQueryResultType.TypeIDColumn }, new string[] { this.FormatLiteral(typeID) }, null, true);
            ArrayList returnList = new ArrayList();
            foreach (Guid id in IDs)
            {
                Usage u = new Usage();
                
                Query query = QueryFactory.GetFactory().GetQuery(this.DB, id);

                u.ObjectID = id;
                u.ObjectName = query.Name;
                u.ObjectType = rsMgr.GetText("QueryObject");
                u.ObjectPath = query.GetPath();
                u.objDataBaseID = this.DB.ID;
                returnList.Add(u);
            }
            return returnList;
        }
        #endregion
        #region Private
        /// <summary>
        /// Guid.Empty selects the user's default database. Any other ID selects that database for
        /// the same user.
        /// </summary>
        private Database GetDB(Guid dbID)
        {
            if (dbID == Guid.Empty)
            {
                return DatabaseFactory.GetFactory().GetDatabase(this.DB.User);
            }
            else
            {
                return DatabaseFactory.GetFactory().GetDatabase(dbID, this.DB.User);
            }
        }

        /// <summary>
        /// Maps a field type name to a zero value of the matching CLR type. For example, "Short
        /// Integer" gives Int16 0 and "Real Number" gives double 0.0. Any unknown name gives an
        /// empty string.
        /// </summary>
        private object setFieldType(string dataType)
        {
            switch (dataType)
            {
                case "Currency":
                case "Decimal":
                    return new System.Decimal(0);

                case "Date":
                case "Date/Time":
                    return System.DateTime.MinValue;

                case "Integer":
                    return (Int32)0;

                case "Short Integer":
                    return (Int16)0;

                case "Real Number":
                    return 0.00;

                default:
                    return "";
            }
            
        }
        #endregion
        /// <summary>
        /// Name of the Boolean column that AddColumnData appends to mark queries that have prompted
        /// criteria.
        /// </summary>
        protected static string objectPromptedColumnName = "Prompted";
        #endregion
    }
}

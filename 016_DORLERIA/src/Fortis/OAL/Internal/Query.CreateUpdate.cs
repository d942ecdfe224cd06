/*
 * Saves, renames, validates, reads and runs stored queries and federated queries as data-contract
 * objects. Get and GetFederated check View permission and copy this object's fields into a new
 * contract. Create, Update and Rename check permission and stage rows in the shared typedDS
 * dataset. They then write those rows, the security record, the name entry, any task schedule and
 * the audit event inside one TransactionScope that is completed last. A query whose parent folder
 * is a process sitting directly under the process root counts as a process rule: it gets
 * task-schedule handling and is audited as a process rule. run walks the selected result types,
 * sends each one to a federated or a local type query, and collects the results and their SQL for
 * the audit.
 */
using System;
using System.Collections;
using System.Data;
using System.Transactions;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
	public partial class Query : ObjectBase
	{
		/// <summary>
		/// Queries the selected result types in turn and packs the non-null results into a
		/// QueryResults carrying this query's ID and Name. endRow and destinationRow are passed to
		/// the type queries by reference, so a row window used by one type carries on into the
		/// next. count holds the out value of the last type query run, or stays 0 if none runs.
		/// auditQueryRun is called even when nothing was found.
		/// </summary>
		private QueryResults run(SearchLocation[] locations, QueryType[] resultTypes, QueryPromptFields[] promptFields, string typeName, string sortOverride, int startRow, int endRow, string path, bool getCount, out long count, bool skipCheckedOutDocs)
		{
			var results = new ArrayList() ;
			var attNames = new ArrayList();
			var attValues = new ArrayList();
			count = 0;
			var typeID = GetTypeID(typeName);
			//Call is being made without endRow;
			if (startRow < 1) startRow = 1;
			// After these clamps startRow is at least 1 and endRow is 0 or more. For example,
			// startRow 0 and endRow -5 become 1 and 0, so destinationRow below starts at index 0.
			if (endRow < 0) endRow = 0;
			// retrieveAllRows ends up true only when a positive endRow came in; with endRow 0 it
			// is false and the early break in the loop cannot fire.
			var retrieveAllRows = false;
			if (endRow == 0) retrieveAllRows = false;
            else retrieveAllRows = true;

            // indexes are zero based.
            var destinationRow = startRow - 1;
            // gets all db instances known
            DB.GetDatabases();
            // Sql from the last type queried.
            string sql;
			// Result types are visited in array order, so with a row window the earlier types fill
			// it before later ones.
			foreach( var queryType in resultTypes )
			{
				// A Guid.Empty typeID lets every result type through; otherwise only the type
				// whose TypeID matches is queried.
				if (typeID == Guid.Empty || typeID == queryType.TypeID)
				{
					DocumentResults result = null;
					if ( isFederated )
                    {
						// When no locations are passed, the query's stored search locations are
						// used instead.
						result = runTypeQueryFederated( ( locations == null? getLocations() : locations ), queryType, sortOverride, promptFields, ref endRow, ref destinationRow, getCount, out count, out sql , skipCheckedOutDocs);
					} else 
					{
						result = runTypeQuery(queryType, sortOverride, promptFields, ref endRow, ref destinationRow, getCount, out count, out sql, skipCheckedOutDocs);
					}

					if ( result != null )
					{
						// Each kept result adds one Type pair and one SQL pair to the audit lists,
						// so attNames and attValues stay the same length.
						results.Add( result );
						attNames.Add(rsMgr.GetText("Type"));
						attValues.Add(result.TypeName);
						attNames.Add(rsMgr.GetText("SQL"));
						// A null SQL is stored as an empty string, so the audit value list never
						// holds null.
						if (sql == null)
							sql = "";
						attValues.Add(sql);
					}

					// A positive endRow that a type query has brought down to 0 ends the loop,
					// leaving later matching types unqueried.
					if (endRow == 0 && retrieveAllRows)
						break; // count the results only from the first type for which the user has view rights.
				}
			}


			// Copies the ArrayList into a typed array, keeping the order in which results were
			// added.
			var results_A = new QueryResults { ID = ID, Name = Name, ResultTypes = new DocumentResults[results.Count] };
			for (var i = 0; i < results.Count; i++)
				results_A.ResultTypes[i] = (DocumentResults)results[i];

			auditQueryRun(path, attNames, attValues);
			
			return results_A;
		}

		/// <summary>
		/// Get a Query.
		/// </summary>
		/// <param name="includeResultTypes"></param>
		/// <returns></returns>
		public FortisBlue.Server.DataContracts.Query Get(bool includeResultTypes)
		{
			// View permission is required before any field is read; without it OALSafeException is
			// thrown with the NoViewPerm text.
			if (!HasPermission(ACL.Permission.View))
				throw new OALSafeException(rsMgr.GetText("NoViewPerm"));

			var queryDefinition = new FortisBlue.Server.DataContracts.Query
			{
				ID = ID,
				Name = Name,
				DateCreated = DateCreated,
				DateModified = DateModified,
				Description = Description,
				MarkedAsDeleted = MarkedAsDeleted
			};
			// DateDeleted is filled only for a query marked as deleted; otherwise the contract
			// keeps its default.
			if (markedAsDeleted)
				queryDefinition.DateDeleted = dateDeleted;
			queryDefinition.ParentFolderID = parentFolderID;
			queryDefinition.SecurityPolicyID = ACL_ID;
			queryDefinition.SecurityPolicyName = ACLName;
			queryDefinition.Timestamp = (byte[])Timestamp;
			queryDefinition.UsersEffPerms = GetUsersPermissions(Permissions);
			queryDefinition.StopOnError = stopOnError;
			// For a process rule the schedule registered under the query's own ID wins; when none
			// exists, the parent folder's schedule is used instead.
			if (IsProcessRule(parentFolderID))
			{
				queryDefinition.TaskSchedule = TaskScheduler.GetTaskSchedule(ID);
				if (queryDefinition.TaskSchedule == null)
				{
					queryDefinition.TaskSchedule = TaskScheduler.GetTaskSchedule(parentFolderID);
				}
			}

			//Get the path of the record.
			//For records that are deleted. It will return null, so set it to "";
			try
			{
				queryDefinition.Location = GetPath();
			}
			catch
			{
				queryDefinition.Location = "";
			}
			// Result types are loaded only on request, since they are the costly part of the
			// contract.
			if (includeResultTypes)
				queryDefinition.ResultTypes = getResultTypes();

			return queryDefinition;
		}

		/// <summary>
		/// Get a FederatedQuery.
		/// </summary>
		/// <param name="includeResultTypes"></param>
		/// <returns></returns>
		public FederatedQuery GetFederated(bool includeResultTypes)
		{
			if (!HasPermission(ACL.Permission.View))
				throw new OALSafeException(rsMgr.GetText("NoViewPerm"));

			var queryDefinition = new FederatedQuery
			{
				ID = ID,
				Name = Name,
				DateCreated = DateCreated,
				DateModified = DateModified,
				Description = Description,
				MarkedAsDeleted = MarkedAsDeleted
			};
			if (markedAsDeleted)
				queryDefinition.DateDeleted = dateDeleted;
			queryDefinition.ParentFolderID = parentFolderID;
			queryDefinition.SecurityPolicyID = ACL_ID;
			queryDefinition.SecurityPolicyName = ACLName;
			queryDefinition.Timestamp = (byte[])Timestamp;
			queryDefinition.UsersEffPerms = GetUsersPermissions(Permissions);
			queryDefinition.StopOnError = stopOnError;
			// Unlike Get, this also copies the federated flag and loads the search locations
			// whatever includeResultTypes says.
			queryDefinition.IsFederated = isFederated;
			if (IsProcessRule(parentFolderID))
			{
				queryDefinition.TaskSchedule = TaskScheduler.GetTaskSchedule(ID);
				if (queryDefinition.TaskSchedule == null)
				{
					queryDefinition.TaskSchedule = TaskScheduler.GetTaskSchedule(parentFolderID);
				}
			}

			//Get the path of the record.
			//For records that are deleted. It will return null, so set it to "";
			try
			{
				queryDefinition.Location = GetPath();
			}
			catch
			{
				queryDefinition.Location = "";
			}
			if (includeResultTypes)
				queryDefinition.ResultTypes = getResultTypes();

			queryDefinition.Locations = getLocations();
			return queryDefinition;
		}
		/// <summary>
		/// Loads the process for the given folder ID and reports a process rule when that process's
		/// own ParentFolderID equals Process.rootID. Each call fetches the process again.
		/// </summary>
		private bool IsProcessRule(Guid parentFolderID)
		{
			var process = ProcessFactory.GetFactory().GetProcess(GetDB(DB.ID), parentFolderID);
			return process.ParentFolderID == Process.rootID;
		}

		/// <summary>
		/// Create a Query.
		/// </summary>
		/// <param name="queryDefinition"></param>
		/// <returns></returns>
		public Guid Create(FortisBlue.Server.DataContracts.Query queryDefinition)
		{
			// Set up variables for the Add Query method.
			parentFolderID = queryDefinition.ParentFolderID;
			// Add permission is tested on the target folder; failure throws with the folder and
			// query object names in the message.
			if (!ParentFolder.HasPermission(ACL.Permission.Add))
			{
				throw new OALSafeException(string.Format(rsMgr.GetText("NoAddPerm"), rsMgr.GetText("FolderObject"), rsMgr.GetText("QueryObject")));
			}

			// The cleaned, uniqueness-tested name becomes ObjectName. validateCriteria then
			// rejects unbalanced bracket counts before typedDS is cleared or any row is staged.
			ObjectName = TestUniquenessAndCleanName(ParentFolder, queryDefinition.Name, false);
			validateCriteria(queryDefinition);
			// A fresh GUID is assigned and the system owner becomes the owner, whatever the caller
			// supplied.
			ObjectID = Guid.NewGuid();
			OwnerID = UserGrp.SystemObjectOwnerID;
			ObjectACL = queryDefinition.SecurityPolicyID;
			ObjectType = DORLERIAObjectType.Query;

			// Clearing the shared dataset first means only rows staged by this call are inserted
			// below.
			typedDS.Clear();

			var row = typedDS.FTBQuery.AddFTBQueryRow(ObjectID, Name, new Rowver(), parentFolderID, OwnerID,
				DateTime.UtcNow, DateTime.UtcNow, true, false, DateTime.MinValue, queryDefinition.Description, queryDefinition.StopOnError);
			// The new row's date-deleted column is stored as null, so the query starts out not
			// deleted.
			row.SetDateDeletedNull();
			// Stages the result-type rows and their child rows against the new query row.
			addResultTypes(queryDefinition, row);

			//Get the path to be used by the audit records.
			var fullPath = GetPath();

			// Add the Query.
			using (var transaction = new TransactionScope(scopeOption, options))
			{
				// Insert QueryDS to the FTBData table.
				DataTable[] tables = { typedDS.FTBQuery, typedDS.FTBQueryResultType, typedDS.FTBQuerySelectFields,
												typedDS.FTBQueryCriteriaFields, typedDS.FTBQuerySortFields, typedDS.FTBQueryActions };
				// The query table is inserted before its child tables. Every write below shares
				// the one transaction; if any step throws before Complete, disposing the scope
				// rolls all of them back.
				InsertDataTableRecords(tables);

				// Update the Security Policy.
				var acl = new ObjectSecurity(DB);
				acl.AddSecurityRecord(ObjectID, ObjectACL, OwnerID, DORLERIAObjectType.Query, UseSystemDatabase);

				SetName(this, parentFolderID);

				// Process-rule queries get their task schedule created or deleted and are audited
				// as a task-schedule creation; other queries get a plain CreateQuery audit event.
				if (IsProcessRule(parentFolderID))
				{
					var parent = ProcessFactory.GetFactory().GetProcess(GetDB(DB.ID), parentFolderID);
					addTaskSchedule(queryDefinition, DB.ID, parent);

					AuditDBEvent(FortisBlue.Server.DataContracts.ObjectTypes.ProcessRule, fullPath, FortisBlue.Server.DataContracts.AuditEvent.CreateQueryTaskSchedule);
				}
				else
				{
					// Add to the Audit Record.
					AuditDBEvent(FortisBlue.Server.DataContracts.ObjectTypes.Query, fullPath, FortisBlue.Server.DataContracts.AuditEvent.CreateQuery);
				}

				transaction.Complete();
			}

			// The new ID is returned only after the transaction has been completed.
			return ObjectID;
		}

		/// <summary>
		/// Does nothing when the definition carries no schedule. An Update action points the
		/// schedule at this query before CreateTaskSchedule stores it: its enabled state follows
		/// the process's ActiveProcess flag, its task ID is ObjectID and its command switch is
		/// Query. A Delete action removes the schedule keyed by ObjectID, and any other action is
		/// ignored. ObjectID must already hold this query's ID.
		/// </summary>
		private void addTaskSchedule(FortisBlue.Server.DataContracts.Query queryDefinition, Guid? databaseID, Process process)
		{
			var taskschedule = queryDefinition.TaskSchedule;
			if (taskschedule != null)
			{
				switch (taskschedule.Action)
				{
					case enScheduleAction.Update:
						taskschedule.Enabled = process.ActiveProcess;
						taskschedule.TaskID = ObjectID;
						taskschedule.TaskType = "Process Rule";
						taskschedule.Name = queryDefinition.Name;
						taskschedule.CommandSwitch = enScheduleCommandSwitch.Query;
						TaskScheduler.CreateTaskSchedule(taskschedule, databaseID);
						break;
					case enScheduleAction.Delete:
						TaskScheduler.DeleteTaskSchedule(ObjectID);
						break;
				}
			}
		}

		/// <summary>
		/// Create a FederatedQuery.
		/// </summary>
		/// <param name="queryDefinition"></param>
		/// <returns></returns>
		public Guid Create(FederatedQuery queryDefinition)
		{
			// Set up variables for the Add Query method.
			parentFolderID = queryDefinition.ParentFolderID;
			if (!ParentFolder.HasPermission(ACL.Permission.Add))
			{
				throw new OALSafeException(string.Format(rsMgr.GetText("NoAddPerm"), rsMgr.GetText("FolderObject"), rsMgr.GetText("QueryObject")));
			}

			ObjectName = TestUniquenessAndCleanName(ParentFolder, queryDefinition.Name, false);
			validateCriteria(queryDefinition);
			ObjectID = Guid.NewGuid();
			OwnerID = UserGrp.SystemObjectOwnerID;
			ObjectACL = queryDefinition.SecurityPolicyID;
			ObjectType = DORLERIAObjectType.Query;

			typedDS.Clear();

			var row = typedDS.FTBQuery.AddFTBQueryRow(ObjectID, Name, new Rowver(), parentFolderID, OwnerID,
				DateTime.UtcNow, DateTime.UtcNow, true, false, DateTime.MinValue, queryDefinition.Description, queryDefinition.StopOnError);
			row.SetDateDeletedNull();
			addResultTypes(queryDefinition, row);
			// Same sequence as the plain Create, plus the search-location rows, which are staged
			// after the result types and inserted last.
			addSearchLocations(queryDefinition, typedDS.FTBQuerySearchLocations, row);

			//Get the path to be used by the audit records.
			var fullPath = GetPath();

			// Add the Query.
			using (var transaction = new TransactionScope(scopeOption, options))
			{
				// Insert QueryDS to the FTBData table.
				DataTable[] tables =  { typedDS.FTBQuery, typedDS.FTBQueryResultType, typedDS.FTBQuerySelectFields, typedDS.FTBQueryCriteriaFields,
										typedDS.FTBQuerySortFields, typedDS.FTBQueryActions, typedDS.FTBQuerySearchLocations };
				InsertDataTableRecords(tables);

				// Update the Security Policy.
				var acl = new ObjectSecurity(DB);
				acl.AddSecurityRecord(ObjectID, ObjectACL, OwnerID, DORLERIAObjectType.Query, UseSystemDatabase);

				SetName(this, parentFolderID);

				if (IsProcessRule(parentFolderID))
				{
					var parent = ProcessFactory.GetFactory().GetProcess(GetDB(DB.ID), parentFolderID);
					addTaskSchedule(queryDefinition, DB.ID, parent);


					// Add to the Audit Record.
					AuditDBEvent(FortisBlue.Server.DataContracts.ObjectTypes.ProcessRule, fullPath, FortisBlue.Server.DataContracts.AuditEvent.CreateQueryTaskSchedule);
				}
				else
				{
					// Add to the Audit Record.
					AuditDBEvent(FortisBlue.Server.DataContracts.ObjectTypes.Query, fullPath, FortisBlue.Server.DataContracts.AuditEvent.CreateQuery);
				}

				transaction.Complete();
			}

			return ObjectID;
		}

		/// <summary>
		/// Rename a Query. 
		/// </summary>
		/// <param name="newQueryName">New name for the Query to be renamed.</param>
		public void Rename(string newQueryName)
		{
			// Check the Permission.
			if (!HasPermission(ACL.Permission.ManagePermissions))
			{
				throw new OALSafeException(rsMgr.GetText("NoManagePerm"));
			}
			// The raw new name is compared with the current name before cleaning. An identical
			// name makes the call do nothing, leaving DateModified untouched, and a null name
			// throws NullReferenceException here.
			var nameChanged = !newQueryName.Equals(ObjectName);

			if (nameChanged)
			{
				string cleanNewQueryName;
				// A deleted query's name is only cleaned, not checked for uniqueness in its
				// folder, and its name entry is not reset below.
				if (!markedAsDeleted)
				{
					cleanNewQueryName = TestUniquenessAndCleanName(ParentFolder, newQueryName, false);
				}
				else cleanNewQueryName = CleanName(newQueryName, false);

				// Set the data in the Data Set.
				typedDS.FTBQuery[0].Name = cleanNewQueryName;
				// Writes go to the first FTBQuery row, so the dataset must already hold this
				// query's row at index 0.
				typedDS.FTBQuery[0].DateModified = DateTime.UtcNow;

				// Update the Query in the FTBData table.
				using (var transaction = new TransactionScope(scopeOption, options))
				{
					// Update the Query.
					UpdateDataTableRecords(typedDS.FTBQuery);
					if (!markedAsDeleted)
						ResetName(ObjectID, cleanNewQueryName, DORLERIAObjectType.Query, parentFolderID);

					transaction.Complete();
				}
			}
		}
		/// <summary>
		/// Counts '(' when leftParens is true, otherwise ')'. Null or empty input counts 0, and
		/// every character must be that bracket. For example, "((" with leftParens gives 2, while
		/// "( " or "()" throws OALSafeException naming LeftBracket or RightBracket.
		/// </summary>
		private int countParens(string input, bool leftParens)
		{
			var parenChar = '(';
			if (!leftParens)
				parenChar = ')';

			var parencount = 0;

			if (!String.IsNullOrEmpty(input))
			{
				for (var i = 0; i < input.Length; i++)
				{
					if (input[i] == parenChar)
					{
						parencount++;
					}
					else
					{
						throw new OALSafeException(String.Format("Invalid character encountered in {0}",leftParens ? "LeftBracket" : "RightBracket"));
					}
				}
			}

			return parencount;
		}

		/// <summary>
		/// For each result type with criteria fields, the opening brackets summed over all
		/// LeftBracket values must equal the closing brackets summed over all RightBracket values,
		/// or OALSafeException is thrown. Only the totals are compared: one field with LeftBracket
		/// "((" and a later one with RightBracket "))" pass with 2 and 2. Result types without
		/// criteria, and a definition without result types, pass.
		/// </summary>
		private void validateCriteria(FortisBlue.Server.DataContracts.Query queryDefinition)
		{
			if (queryDefinition.ResultTypes != null)
			{
				foreach (var resultType in queryDefinition.ResultTypes)
				{
					if (resultType.CriteriaFields != null)
					{
						var resultTypeLeftParens = 0;
						var resultTypeRightParens = 0;
						foreach (var fld in resultType.CriteriaFields)
						{
							resultTypeLeftParens += countParens(fld.LeftBracket, true);
							resultTypeRightParens += countParens(fld.RightBracket, false);
						}
						if (resultTypeLeftParens != resultTypeRightParens)
						{
							throw new OALSafeException("Number of opening and closing parenthesis do not match.");
						}
					}
				}
			}
		}
		/// <summary>
		/// Update a Query.
		/// </summary>
		/// <param name="queryDefinition"></param>
		public void Update(FortisBlue.Server.DataContracts.Query queryDefinition)
		{
			// Check the Permission.
			if (!HasPermission(ACL.Permission.ManagePermissions))
			{
				throw new OALSafeException(rsMgr.GetText("NoManagePerm"));
			}
			//If the passed in timestamp is less than the timestamp for the current object, then the object is out of date and cannot be updated.
			if ((Rowver)queryDefinition.Timestamp != GetTimestamp())
			{
				// The check uses inequality, so any timestamp other than the stored one is refused
				// with QueryNotCurrent.
				throw new OALSafeException(string.Format(rsMgr.GetText("QueryNotCurrent"), Name));
			}

			// These three lists grow in step, one entry each per changed attribute, holding its
			// name, new value and old value at the same index for auditQueryUpdate.
			var attributeChanges = new ArrayList();
			var attributeValues = new ArrayList();
			var previousValues = new ArrayList();
			//Check into to see if there are any differences between the FortisBlue.Server.DataContracts.Query and the table record.
			var nameChanged = !queryDefinition.Name.Equals(ObjectName);
			string newCleanName;
			if (nameChanged)
			{
				// A live query's name is uniqueness-tested unless IsSameObject returns true for
				// the folder, name and ID, in which case it is only cleaned; a deleted query's
				// name is only cleaned.
				if (!markedAsDeleted)
				{
					if (!IsSameObject( ParentFolder, queryDefinition.Name, queryDefinition.ID))
					{
						newCleanName = TestUniquenessAndCleanName(ParentFolder, queryDefinition.Name, false);
					}
					else newCleanName = CleanName(queryDefinition.Name, false);
				}
				else
				{
					newCleanName = CleanName(queryDefinition.Name, false);
				}
				attributeChanges.Add(rsMgr.GetText("Name"));
				attributeValues.Add(newCleanName);
				previousValues.Add(typedDS.FTBQuery[0].Name);
				// The new name is staged in the row now but written only inside the transaction.
				typedDS.FTBQuery[0].Name = newCleanName;
			}
			else newCleanName = ObjectName;
			
			validateCriteria(queryDefinition);
			// DateModified is refreshed on every update, even when no attribute changed.
			typedDS.FTBQuery[0].DateModified = DateTime.UtcNow;

			// A description change is recorded when the stored value is null and the new one is
			// non-empty, or when the stored value is non-null and differs. Stored null with
			// incoming "" records nothing, while stored "a" with incoming null records new "" and
			// previous "a".
			if ((typedDS.FTBQuery[0].IsDescriptionNull()
				 && ((queryDefinition.Description != null) && (queryDefinition.Description != "")))
				|| ((!typedDS.FTBQuery[0].IsDescriptionNull()) && (typedDS.FTBQuery[0].Description != queryDefinition.Description)))
			{
				attributeChanges.Add(rsMgr.GetText("Description"));
				attributeValues.Add(queryDefinition.Description == null ? "" : queryDefinition.Description);
				previousValues.Add(typedDS.FTBQuery[0].IsDescriptionNull() ? "" : typedDS.FTBQuery[0].Description);
				typedDS.FTBQuery[0].Description = queryDefinition.Description;
			}
			// A null stored StopOnError always counts as a change, with "" as its previous value.
			if (typedDS.FTBQuery[0].IsStopOnErrorNull() || (typedDS.FTBQuery[0].StopOnError != queryDefinition.StopOnError))
			{
				attributeChanges.Add(rsMgr.GetText("StopOnError"));
				attributeValues.Add(queryDefinition.StopOnError.ToString());
				previousValues.Add(typedDS.FTBQuery[0].IsStopOnErrorNull() ? "" : typedDS.FTBQuery[0].StopOnError.ToString());
				typedDS.FTBQuery[0].StopOnError = queryDefinition.StopOnError;
			}

			// Restages the result-type rows and their children in the dataset before the
			// transaction writes them.
			updateResultTypes(queryDefinition);

			// Update the Query in the FTBData table.
			using (var transaction = new TransactionScope(scopeOption, options))
			{
				// Insert QueryDS to the FTBData table.
				DataTable[] deleteTables = { typedDS.FTBQueryActions, typedDS.FTBQuerySelectFields, typedDS.FTBQueryCriteriaFields,
												typedDS.FTBQuerySortFields, typedDS.FTBQueryResultType };
				DataTable[] insertTables = { typedDS.FTBQueryResultType, typedDS.FTBQuerySelectFields, typedDS.FTBQueryCriteriaFields,
												typedDS.FTBQuerySortFields, typedDS.FTBQueryActions };
				// Update the Query.
				UpdateDataTableRecords(typedDS.FTBQuery);
				// The result-type data is replaced rather than merged: deletion runs the child
				// tables first and FTBQueryResultType last, and insertion runs the reverse order,
				// parent first.
				DeleteDataTableRecords(deleteTables);
				InsertDataTableRecords(insertTables);

				var newSecurityPolicyID = queryDefinition.SecurityPolicyID;
				// UpdateSecurityPolicyID may adjust newSecurityPolicyID through ref and reports
				// whether the policy changed. ACLName is read as the previous value before
				// ObjectACL is replaced, and the stored policy name is then marked not set.
				var attributeChanged = UpdateSecurityPolicyID(ref newSecurityPolicyID);
				if (attributeChanged)
				{
					attributeChanges.Add(rsMgr.GetText("SecurityPolicy"));
					attributeValues.Add(GetACLName(newSecurityPolicyID));
					previousValues.Add(ACLName);
					ObjectACL = newSecurityPolicyID;
					ObjectACLName = ObjectBase.NOTSETINDICATOR;
				}
				// The name entry is reset only for a query that is not deleted, as in Rename.
				if (nameChanged)
				{
					if (!markedAsDeleted)
						ResetName(ObjectID, newCleanName, DORLERIAObjectType.Query, parentFolderID);
				}
				ObjectName = newCleanName;

				//Record the change in the audit record
				auditQueryUpdate(Name, GetPath(), attributeChanges, attributeValues, previousValues);
				
				transaction.Complete();

				// Drops this query's entry from the QueryFactory cache once the transaction has
				// been marked complete.
				QueryFactory.GetFactory().DeleteObjectFromCache(ID);
			}
		}
		/// <summary>
		/// Update a FederatedQuery.
		/// </summary>
		/// <param name="queryDefinition"></param>
		public void Update(FederatedQuery queryDefinition)
		{
			// Check the Permission.
			if (!HasPermission(ACL.Permission.ManagePermissions))
			{
				throw new OALSafeException(rsMgr.GetText("NoManagePerm"));
			}
			//If the passed in timestamp is less than the timestamp for the current object, then the object is out of date and cannot be updated.
			if ((Rowver)queryDefinition.Timestamp != GetTimestamp())
			{
				throw new OALSafeException(string.Format(rsMgr.GetText("QueryNotCurrent"), Name));
			}

			var attributeChanges = new ArrayList();
			var attributeValues = new ArrayList();
			var previousValues = new ArrayList();
			//Check into to see if there are any differences between the FortisBlue.Server.DataContracts.Query and the table record.
			var nameChanged = !queryDefinition.Name.Equals(ObjectName);
			string newCleanName;
			if (nameChanged)
			{
				if (!markedAsDeleted)
				{
					if (!IsSameObject(ParentFolder, queryDefinition.Name, queryDefinition.ID))
					{
						newCleanName = TestUniquenessAndCleanName(ParentFolder, queryDefinition.Name, false);
					}
					else newCleanName = CleanName(queryDefinition.Name, false);
				}
				else
				{
					newCleanName = CleanName(queryDefinition.Name, false);
				}
				attributeChanges.Add(rsMgr.GetText("Name"));
				attributeValues.Add(newCleanName);
				previousValues.Add(typedDS.FTBQuery[0].Name);
				typedDS.FTBQuery[0].Name = newCleanName;
			}
			else newCleanName = ObjectName;

			validateCriteria(queryDefinition);
			typedDS.FTBQuery[0].DateModified = DateTime.UtcNow;

			if ((typedDS.FTBQuery[0].IsDescriptionNull()
				 && ((queryDefinition.Description != null) && (queryDefinition.Description != "")))
				|| ((!typedDS.FTBQuery[0].IsDescriptionNull()) && (typedDS.FTBQuery[0].Description != queryDefinition.Description)))
			{
				attributeChanges.Add(rsMgr.GetText("Description"));
				attributeValues.Add(queryDefinition.Description == null ? "" : queryDefinition.Description);
				previousValues.Add(typedDS.FTBQuery[0].IsDescriptionNull() ? "" : typedDS.FTBQuery[0].Description);
				typedDS.FTBQuery[0].Description = queryDefinition.Description;
			}
			if (typedDS.FTBQuery[0].IsStopOnErrorNull() || (typedDS.FTBQuery[0].StopOnError != queryDefinition.StopOnError))
			{
				attributeChanges.Add(rsMgr.GetText("StopOnError"));
				attributeValues.Add(queryDefinition.StopOnError.ToString());
				previousValues.Add(typedDS.FTBQuery[0].IsStopOnErrorNull() ? "" : typedDS.FTBQuery[0].StopOnError.ToString());
				typedDS.FTBQuery[0].StopOnError = queryDefinition.StopOnError;
			}

			updateResultTypes(queryDefinition);

			// Update the Query in the FTBData table.
			using (var transaction = new TransactionScope(scopeOption, options))
			{
				// Insert QueryDS to the FTBData table.
				DataTable[] deleteTables = { typedDS.FTBQueryActions, typedDS.FTBQuerySelectFields, typedDS.FTBQueryCriteriaFields,
												typedDS.FTBQuerySortFields, typedDS.FTBQueryResultType, typedDS.FTBQuerySearchLocations };
				// Search-location rows are also replaced, last in both the delete and the insert
				// lists.
				DataTable[] insertTables = { typedDS.FTBQueryResultType, typedDS.FTBQuerySelectFields, typedDS.FTBQueryCriteriaFields,
												typedDS.FTBQuerySortFields, typedDS.FTBQueryActions, typedDS.FTBQuerySearchLocations };
				// Update the Query.
				UpdateDataTableRecords(typedDS.FTBQuery);
				DeleteDataTableRecords(deleteTables);
				InsertDataTableRecords(insertTables);

				var newSecurityPolicyID = queryDefinition.SecurityPolicyID;
				var attributeChanged = UpdateSecurityPolicyID(ref newSecurityPolicyID);
				if (attributeChanged)
				{
					attributeChanges.Add(rsMgr.GetText("SecurityPolicy"));
					attributeValues.Add(GetACLName(newSecurityPolicyID));
					previousValues.Add(ACLName);
					ObjectACL = newSecurityPolicyID;
					ObjectACLName = ObjectBase.NOTSETINDICATOR;
				}
				if (nameChanged)
				{
					if (!markedAsDeleted)
						ResetName(ObjectID, newCleanName, DORLERIAObjectType.Query, parentFolderID);
				}
				ObjectName = newCleanName;

				// Unlike the plain Update, this one also applies the definition's task schedule
				// when the query is a process rule, inside the transaction and before the audit
				// event.
				if (IsProcessRule(parentFolderID))
				{
					var parent = ProcessFactory.GetFactory().GetProcess(GetDB(DB.ID), parentFolderID);
					addTaskSchedule(queryDefinition, DB.ID, parent);
				}

				//Record the change in the audit record
				auditQueryUpdate(Name, GetPath(), attributeChanges, attributeValues, previousValues);

				transaction.Complete();

				QueryFactory.GetFactory().DeleteObjectFromCache(ID);
			}
		}
		/// <summary>
		/// Writes one audit event, turning the three parallel lists into string arrays.
		/// Process-rule queries log UpdateQueryTaskSchedule against a ProcessRule target; all
		/// others log UpdateQuery against a Query target.
		/// </summary>
		private void auditQueryUpdate(string name, string path, ArrayList attributeNames, ArrayList attributeValues, ArrayList attributePreviousValues)
		{
			if (IsProcessRule(ParentFolderID))
			{
				Auditing.AuditEvent(DB.User, DB, ID, ACLName,
									FortisBlue.Server.DataContracts.ObjectTypes.ProcessRule, name, //targetType, targetName
									path,
									convertArrayListToStringArray(attributeNames),
									convertArrayListToStringArray(attributeValues),
									convertArrayListToStringArray(attributePreviousValues),
									FortisBlue.Server.DataContracts.AuditEvent.UpdateQueryTaskSchedule,
									null, true, null);
			}
			else
			{
				Auditing.AuditEvent(DB.User, DB, ID, ACLName,
									FortisBlue.Server.DataContracts.ObjectTypes.Query, name, //targetType, targetName
									path,
									convertArrayListToStringArray(attributeNames),
									convertArrayListToStringArray(attributeValues),
									convertArrayListToStringArray(attributePreviousValues),
									FortisBlue.Server.DataContracts.AuditEvent.UpdateQuery,
									null, true, null);
			}

		}

		/// <summary>
		/// Returns the names of the result types the current user may view, in input order. Types
		/// without View permission are dropped, so the array can be shorter than resultTypes.
		/// </summary>
		private string[] getTypes( QueryType[] resultTypes )
		{
			var foundTypes = new ArrayList();
			foreach(var resultType in resultTypes )
			{
				var FT = TypeFactory.GetFactory().GetType(DB, resultType.TypeID);
				if ( FT.HasPermission(ACL.Permission.View))
					foundTypes.Add( FT.Name );
			}

			return convertArrayListToStringArray(foundTypes);
		}

		/// <summary>
		/// Names of the viewable types among this query's stored result types.
		/// </summary>
		public string[] GetTypes()
		{
			var attNames = new ArrayList();
			var attValues = new ArrayList();
			attNames.Add( rsMgr.GetText("QueryAction"));
			attValues.Add( rsMgr.GetText("GetAllTypes"));

			return getTypes( getResultTypes() );
		}

		/// <summary>
		/// Works on an unsaved definition's result types instead of the stored ones.
		/// </summary>
		public string[] GetTypes( FortisBlue.Server.DataContracts.Query queryDefinition )
		{
			return getTypes( queryDefinition.ResultTypes );
		}

		/// <summary>
		/// Runs a definition without saving it: ObjectID becomes Guid.Empty and a null name becomes
		/// "". The parent folder is taken from the definition before GetPath builds the path passed
		/// to run, and the out count is discarded.
		/// </summary>
		public QueryResults Run(FortisBlue.Server.DataContracts.Query queryDefinition, QueryPromptFields[] promptFields, bool skipCheckedOutDocs)
		{
			ObjectID = Guid.Empty;
			if (queryDefinition.Name != null)
				ObjectName = queryDefinition.Name;
			else
				ObjectName = "";

			parentFolderID = queryDefinition.ParentFolderID;

			long count;
			var results = run(queryDefinition.ResultTypes, promptFields, null, null, 0, 0, GetPath(), false, out count, skipCheckedOutDocs);
			return results;
		}

		public QueryResults Run(QueryPromptFields[] promptFields)
		{
			// View permission is checked before the stored result types are run, with
			// skipCheckedOutDocs false and the count discarded.
			if ( !HasPermission(ACL.Permission.View))
				throw new OALSafeException(rsMgr.GetText("NoViewPerm"));

			//Get the passed in query
			var resultTypes = getResultTypes();

			long count;
			var results = run(resultTypes, promptFields, null, null, 0, 0, GetPath(), false, out count, false);
			return results;
		}
	}
}

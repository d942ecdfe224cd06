/*
 * Guards document operations with permission tests, posts full-text indexing work to a message
 * queue, and shapes the DataTable columns used to list documents. HasPermission maps each
 * requested permission to one ACL check on the document's Permissions, with database admins
 * passing every check. The Test* methods build on it and throw OALSafeException with a localized
 * message when a rule fails. Three queue methods each open a short-lived MSMQ channel, send one
 * FortisQueueItem inside a transaction and close it again. The column methods pick system columns
 * and field columns, and AddColumnData fills and then trims derived columns in a table that has
 * already been loaded.
 */
using System;
using System.Data;
using System.Collections;
using System.Transactions;
using DORLERIA.FortisBlue.DataContracts;
using System.ServiceModel;
using System.ServiceModel.MsmqIntegration;
using System.ServiceModel.Channels;
using DORLERIA.FortisBlue.Server.DataContracts;
using Type = System.Type;

namespace DORLERIA.Fortis.OAL.Internal
{
	public partial class Document : TypedObjectBase
	{
		/// <summary>
		/// Queues a full-text item for one document version as part of a batch activity; itemNumber
		/// and totalCount are copied onto the message unchanged so the receiver can place it in the
		/// batch.
		/// </summary>
		private void AddItemToFullTextQueue(Guid verId, Guid activityID, int itemNumber, int totalCount)
		{
			FortisQueueItem queueItem = new FortisQueueItem();
			// EnsureFTQueue runs before any binding or channel is built, so its work is done
			// before the send.
			EnsureFTQueue();

			var inputBinding1 = new MsmqIntegrationBinding();
			inputBinding1.Security.Mode = MsmqIntegrationSecurityMode.None;
			// With ExactlyOnce on, MSMQ sends must run inside a transaction, which the
			// TransactionScope below provides.
			inputBinding1.ExactlyOnce = true;
			// TimeSpan.MaxValue keeps the queued message from expiring while it waits.
			inputBinding1.TimeToLive = TimeSpan.MaxValue;
			inputBinding1.ReceiveRetryCount = 0;
			inputBinding1.MaxRetryCycles = 0;
			var inputAddress1 = new EndpointAddress("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlue");
			ChannelFactory<IFortisQueueProcessing> inputFactory1 = new ChannelFactory<IFortisQueueProcessing>(inputBinding1, inputAddress1);
			inputFactory1.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
			var inputProxy1 = inputFactory1.CreateChannel();
			
			queueItem.ActivityID = activityID;
			queueItem.DatabaseID = DB.ID;
			queueItem.ObjectID = verId;
			queueItem.ItemNumber = itemNumber;
			queueItem.TotalCount = totalCount;
			queueItem.ItemType = DORLERIA.FortisBlue.DataContracts.QueueItemType.FullText;

			MsmqMessage<FortisQueueItem> msg1 = new MsmqMessage<FortisQueueItem>(queueItem);
			// The send only commits when Complete is reached; if ProcessFortisItem throws, the
			// scope is disposed without Complete and the enqueue is rolled back.
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required))
			{
				inputProxy1.ProcessFortisItem(msg1);
				ts.Complete();
			}
			((IClientChannel)inputProxy1).Close();
			inputFactory1.Close();
		}

		/// <summary>
		/// Same send as AddItemToFullTextQueue, but for a single version outside any batch: the
		/// caller supplies the database ID, and the activity and counters are left empty.
		/// </summary>
		private void AddItemToFullTextQueueNoActivity(Guid databaseID, Guid verId)
		{
			FortisQueueItem queueItem = new FortisQueueItem();
			EnsureFTQueue();

			var inputBinding1 = new MsmqIntegrationBinding();
			inputBinding1.Security.Mode = MsmqIntegrationSecurityMode.None;
			inputBinding1.ExactlyOnce = true;
			inputBinding1.TimeToLive = TimeSpan.MaxValue;
			inputBinding1.ReceiveRetryCount = 0;
			inputBinding1.MaxRetryCycles = 0;
			var inputAddress1 = new EndpointAddress("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlue");
			ChannelFactory<IFortisQueueProcessing> inputFactory1 = new ChannelFactory<IFortisQueueProcessing>(inputBinding1, inputAddress1);
			inputFactory1.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
			var inputProxy1 = inputFactory1.CreateChannel();
			
			// Guid.Empty and the zero counters mark the item as not belonging to a batch activity.
			queueItem.ActivityID = Guid.Empty;
			queueItem.DatabaseID = databaseID;
			queueItem.ObjectID = verId;
			queueItem.ItemNumber = 0;
			queueItem.TotalCount = 0;
			queueItem.ItemType = DORLERIA.FortisBlue.DataContracts.QueueItemType.FullText;

			MsmqMessage<FortisQueueItem> msg1 = new MsmqMessage<FortisQueueItem>(queueItem);
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required))
			{
				inputProxy1.ProcessFortisItem(msg1);
				ts.Complete();
			}
			((IClientChannel)inputProxy1).Close();
			inputFactory1.Close();
		}

		/// <summary>
		/// Queues a full-text delete request for a whole document type rather than a single
		/// version.
		/// </summary>
		private void AddItemToDeleteIndex(Guid dbID, Guid typeId)
		{
			FortisQueueItem queueItem = new FortisQueueItem();
			EnsureFTQueue();

			var inputBinding1 = new MsmqIntegrationBinding();
			inputBinding1.Security.Mode = MsmqIntegrationSecurityMode.None;
			inputBinding1.ExactlyOnce = true;
			inputBinding1.TimeToLive = TimeSpan.MaxValue;
			inputBinding1.ReceiveRetryCount = 0;
			inputBinding1.MaxRetryCycles = 0;
			var inputAddress1 = new EndpointAddress("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlue");
			ChannelFactory<IFortisQueueProcessing> inputFactory1 = new ChannelFactory<IFortisQueueProcessing>(inputBinding1, inputAddress1);
			inputFactory1.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
			var inputProxy1 = inputFactory1.CreateChannel();

			queueItem.ActivityID = Guid.Empty;
			queueItem.DatabaseID = dbID;
			// In this message ObjectID carries the type ID, not a version ID; the
			// FullTextDeleteType item type tells the two cases apart.
			queueItem.ObjectID = typeId;
			queueItem.ItemNumber = 0;
			queueItem.TotalCount = 0;
			queueItem.ItemType = DORLERIA.FortisBlue.DataContracts.QueueItemType.FullTextDeleteType;
			
			MsmqMessage<FortisQueueItem> msg1 = new MsmqMessage<FortisQueueItem>(queueItem);
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required))
			{
				inputProxy1.ProcessFortisItem(msg1);
				ts.Complete();
			}
			((IClientChannel)inputProxy1).Close();
			inputFactory1.Close();
		}

		/// <summary>
		/// Answers a permission question for this document; unless the caller is a database admin,
		/// each case maps to exactly one ACL check on Permissions.
		/// </summary>
		internal override bool HasPermission(ACL.Permission permission)
		{
			// Admin status short-circuits every check below, including permissions that have no
			// case.
			if (DB.IsUserDBAdmin)
				return true;
			switch (permission)
			{
				case ACL.Permission.View:
					if (ACL.HasMasterDataView(Permissions))
						return true;
					break;
				// Modify and Move share one ACL check, and Delete and Purge share another, so
				// granting one of a pair grants both.
				case ACL.Permission.Modify:
				case ACL.Permission.Move:
					if (ACL.HasMasterDataModify(Permissions))
						return true;
					break;
				case ACL.Permission.Delete:
				case ACL.Permission.Purge:
					if (ACL.HasMasterDeleteDocumentAndData(Permissions))
						return true;
					break;
				case ACL.Permission.Checkout:
					if (ACL.HasMasterDocumentCheckOut(Permissions))
						return true;
					break;
				case ACL.Permission.ManageVersions:
					if (ACL.HasDocumentHistory(Permissions))
						return true;
					break;
				case ACL.Permission.ManagePermissions:
					if (ACL.HasMasterDocumentManagePermissions(Permissions))
						return true;
					break;
				case ACL.Permission.ModifyData:
					if (ACL.HasDocumentModifyData(Permissions))
						return true;
					break;
				// Any permission value without a case returns false for non-admins.
				default:
					break;
			}
			return false;
		}
		
		/// <summary>
		/// Viewing needs permission on three levels, checked in order: the document, its type, then
		/// the container's type when the container has one; each failure gives the same message.
		/// </summary>
		private void TestDocumentView()
		{
			if (!HasPermission(ACL.Permission.View))
				throw new OALSafeException(rsMgr.GetText("NoDocViewPerm"));
			if (!this.FortisTYPE.HasPermission(ACL.Permission.View))
				throw new OALSafeException(rsMgr.GetText("NoDocViewPerm"));
			// The null test lets documents whose container has no type pass on the first two
			// checks alone.
			if ((this.Container.FortisTYPE != null) && (!this.Container.FortisTYPE.HasPermission(ACL.Permission.View)))
				throw new OALSafeException(rsMgr.GetText("NoDocViewPerm"));
			var acfields = this.fortisType.HasAccessControlFields;
			var aclfields = this.fortisType.HasAccessControlFieldGroupFields;
		}

		/// <summary>
		/// Runs the view test first, so output is refused whenever view is refused, whatever the
		/// output permission.
		/// </summary>
		private void TestDocumentOutput()
		{
			TestDocumentView();
			if (!HasPermission(ACL.Permission.Output))
				throw new OALException(rsMgr.GetText("NoOutputDocPerm"));
		}

		/// <summary>
		/// Checks that a document may be filed into the given container; closed is tested before
		/// deleted, which is tested before permission, so the first failing rule decides the
		/// message.
		/// </summary>
		private void TestFolderAdd(ContainerBase container)
		{
			if (container.IsClosed)
				throw new OALSafeException(string.Format(rsMgr.GetText("NoClosedFolderIndex"), container.Name));
			else if (container.MarkedAsDeleted)
				throw new OALSafeException(string.Format(rsMgr.GetText("NoDeletedFolderIndex"), container.Name));
			else if (!container.HasPermission(ACL.Permission.Add))
				throw new OALSafeException(rsMgr.GetText("NoDocFldrAddPerm"));
		}

		/// <summary>
		/// Walks every field of the type, both top-level fields and fields nested in field groups,
		/// and throws on the first one lacking Set permission; a type with no fields passes.
		/// </summary>
		private void TestSetFieldsInDocType(FortisType type)
		{
			// Entries that are not Field instances are skipped by the as-cast and null test
			// instead of throwing.
			ArrayList fields = type.AllFields;
			for (int index = 0; index < fields.Count; index++)
			{
				Field field = fields[index] as Field;
				if (field != null)
				{
					if (!field.HasPermission(ACL.Permission.Set))
						throw new OALSafeException(rsMgr.GetText("NoFieldSetPermission"));
				}
			}

			// Field groups are scanned in a second pass, so a failing top-level field is reported
			// before any grouped field.
			ArrayList fieldGroups = type.AllFieldGroups;
			for (int index = 0; index < fieldGroups.Count; index++)
			{
				FieldGroup entry = fieldGroups[index] as FieldGroup;
				if (entry != null)
				{
					for (int j = 0; j < entry.Fields.Length; j++)
					{
						Field field = entry.Fields[j];
						if (field != null)
						{
							if (!field.HasPermission(ACL.Permission.Set))
								throw new OALSafeException(rsMgr.GetText("NoFieldSetPermission"));
						}
					}
				}
			}
		}
		/// <summary>
		/// Same traversal and Set permission test as TestSetFieldsInDocType; only the message key
		/// differs.
		/// </summary>
		private void TestModifyFieldsInDocType(FortisType type)
		{
			ArrayList fields = type.AllFields;
			for (int index = 0; index < fields.Count; index++)
			{
				Field field = fields[index] as Field;
				if (field != null)
				{
					if (!field.HasPermission(ACL.Permission.Set))
						throw new OALSafeException(rsMgr.GetText("NoFieldModifyPermission"));
				}
			}

			ArrayList fieldGroups = type.AllFieldGroups;
			for (int index = 0; index < fieldGroups.Count; index++)
			{
				FieldGroup entry = fieldGroups[index] as FieldGroup;
				if (entry != null)
				{
					for (int j = 0; j < entry.Fields.Length; j++)
					{
						Field field = entry.Fields[j];
						if (field != null)
						{
							if (!field.HasPermission(ACL.Permission.Set))
								throw new OALSafeException(rsMgr.GetText("NoFieldModifyPermission"));
						}
					}
				}
			}
		}

		private void TestDocumentModify()
		{
			if (!HasPermission(ACL.Permission.Modify))
				throw new OALSafeException(rsMgr.GetText("NoModifyPerm"));
		}
		
		public void TestDocumentManage()
		{
			if (!HasPermission(ACL.Permission.ManagePermissions))
				throw new OALSafeException(rsMgr.GetText("NoManagePerm"));
		}

		private void TestDocumentExplicitCheckOut()
		{
			if (!HasPermission(ACL.Permission.Checkout))
				throw new OALSafeException(rsMgr.GetText("NoCheckOutPerm"));
		}

		private void TestDocumentVersionHistory()
		{
			if (!HasPermission(ACL.Permission.ManageVersions))
				throw new OALSafeException(rsMgr.GetText("NoVersionHistoryPerm"));
		}

		/// <summary>
		/// A legal hold blocks a move before permission is checked, so even a database admin cannot
		/// move a held document.
		/// </summary>
		private void TestDocumentMove()
		{
			if (OnLegalHold)
				throw new OALSafeException(rsMgr.GetText("DocOnHold"));
			if (HasPermission(ACL.Permission.Move))
				return;
			throw new OALSafeException(rsMgr.GetText("NoMoveObjPerm"));
		}

		/// <summary>
		/// Copy is allowed only when the document's current Container is not deleted and grants
		/// Add; no target container is considered.
		/// </summary>
		private void TestDocumentCopy()
		{
			if (Container.MarkedAsDeleted || !Container.HasPermission(ACL.Permission.Add))
				throw new OALSafeException(rsMgr.GetText("NoCopyDocPerm"));
		}

		/// <summary>
		/// The flag selects delete (true) or undelete (false); both need the Delete permission, and
		/// only the message key changes.
		/// </summary>
		private void TestDelete(bool delete)
		{
			// Legal hold and check-out block only a delete; an undelete skips both rules.
			if (delete && OnLegalHold)
				throw new OALSafeException(rsMgr.GetText("DocOnHold"));
			if (delete && IsCheckedOut)
				throw new OALSafeException(rsMgr.GetText("NoDeleteCheckedOut"));
			if (!HasPermission(ACL.Permission.Delete))
				throw new OALSafeException(rsMgr.GetText(delete ? "NoDocDelPerm" : "NoUnDocDelPerm"));
		}

		/// <summary>
		/// Same rules as TestDelete with delete set to true, but with purge-specific messages.
		/// </summary>
		private void TestPurge()
		{
			if (OnLegalHold)
				throw new OALSafeException(rsMgr.GetText("DocOnHold"));
			if (IsCheckedOut)
				throw new OALSafeException(rsMgr.GetText("NoPurgeCheckedOut"));
			if (!HasPermission(ACL.Permission.Delete))
				throw new OALSafeException(rsMgr.GetText("NoDocPurgePerm"));
		}

		/// <summary>
		/// Returns 14 columns: the fixed system columns plus a new string column for the check-out
		/// user name.
		/// </summary>
		internal DataColumn[] GetRequiredSysColumns()
		{
			return new DataColumn[] { typedDS.fvw_DocumentSysColumns.VersionIDColumn, typedDS.fvw_DocumentSysColumns.DocumentIDColumn, 
				typedDS.fvw_DocumentSysColumns.FolderIDColumn, typedDS.fvw_DocumentSysColumns.MasterColumn, typedDS.fvw_DocumentSysColumns.PageCountColumn,
				typedDS.fvw_DocumentSysColumns.DateCreatedColumn, typedDS.fvw_DocumentSysColumns.DateModifiedColumn, typedDS.fvw_DocumentSysColumns.DateDeletedColumn,
				typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn, typedDS.fvw_DocumentSysColumns.NameColumn, typedDS.fvw_DocumentSysColumns.DescriptionColumn,
				typedDS.fvw_DocumentSysColumns.MajorVersionColumn, typedDS.fvw_DocumentSysColumns.MinorVersionColumn, new DataColumn(checkOutColumnName, Type.GetType("System.String")) 
			};
		}

		/// <summary>
		/// Same as GetRequiredSysColumns minus the major and minor version columns, giving 12
		/// columns.
		/// </summary>
		internal DataColumn[] GetSearchableSysColumns()
		{
			return new DataColumn[] { typedDS.fvw_DocumentSysColumns.VersionIDColumn, typedDS.fvw_DocumentSysColumns.DocumentIDColumn, 
				typedDS.fvw_DocumentSysColumns.FolderIDColumn, typedDS.fvw_DocumentSysColumns.MasterColumn, typedDS.fvw_DocumentSysColumns.PageCountColumn,
				typedDS.fvw_DocumentSysColumns.DateCreatedColumn, typedDS.fvw_DocumentSysColumns.DateModifiedColumn, typedDS.fvw_DocumentSysColumns.DateDeletedColumn,
				typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn, typedDS.fvw_DocumentSysColumns.NameColumn, typedDS.fvw_DocumentSysColumns.DescriptionColumn,
				new DataColumn(checkOutColumnName, Type.GetType("System.String"))
			};
		}
		/// <summary>
		/// Lists the five system columns that are kept on the server side only.
		/// </summary>
		protected override DataColumn[] ServerSideOnlySystemColumnArray()
		{
			return new DataColumn[] { typedDS.fvw_DocumentSysColumns.AttributesColumn, typedDS.fvw_DocumentSysColumns.SupersededColumn,
				typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalColumn, typedDS.fvw_DocumentSysColumns.DispositionChangedColumn, typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalRequiredColumn };
		}

		/// <summary>
		/// Builds the listing layout: every system column first, then one column per field the
		/// current user holds desiredPermission on, named by the field's view column and captioned
		/// with its display name.
		/// </summary>
		protected override DataColumn[] GetColumnArray(FortisType type, ACL.Permission desiredPermission)
		{
			DataColumn[] sysColumns = GetSysColumns();
			ArrayList fieldList = type.GetPermittedFields(DB, desiredPermission);
			// With the 25 system columns and, for example, 3 permitted fields, the array holds 28
			// slots and colCnt ends at 28.
			DataColumn[] columns = new DataColumn[sysColumns.Length + fieldList.Count];
			int colCnt = 0;
			foreach (DataColumn sysCol in sysColumns)
				columns[colCnt++] = sysCol;
			for (int i = 0; i < fieldList.Count; i++)
			{
				Field field = (Field)fieldList[i];
				DataColumn column = new DataColumn(field.ColumnViewName);
				column.Caption = field.Name;
				columns[colCnt++] = column;
			}
			return columns;
		}

		/// <summary>
		/// Returns 25 columns; all but the last belong to the typed dataset's tables, so a
		/// DataTable would refuse them as already owned elsewhere.
		/// </summary>
		internal override DataColumn[] GetSysColumns()
		{
			// The check-out column is created through this throwaway table, so it too is owned by
			// a table like the other 24.
			DataTable versionTable = new DataTable(typedDS.fvw_DocumentSysColumns.TableName);
			versionTable.Columns.Add(checkOutColumnName);

			DataColumn[] columns = new DataColumn[] { typedDS.fvw_DocumentSysColumns.VersionIDColumn, typedDS.fvw_DocumentSysColumns.DocumentIDColumn, 
				typedDS.fvw_DocumentSysColumns.FolderIDColumn, typedDS.fvw_DocumentSysColumns.TimestampColumn, typedDS.fvw_DocumentSysColumns.ArchiveIDColumn, 
				typedDS.fvw_DocumentSysColumns.OriginalOwnerColumn, typedDS.fvw_DocumentSysColumns.CaptureTemplateIDColumn, typedDS.fvw_DocumentSysColumns.MajorVersionColumn, 
				typedDS.fvw_DocumentSysColumns.MinorVersionColumn, typedDS.fvw_DocumentSysColumns.MasterColumn, typedDS.fvw_DocumentSysColumns.PageCountColumn,
				typedDS.fvw_DocumentSysColumns.DateCreatedColumn, typedDS.fvw_DocumentSysColumns.DateModifiedColumn, typedDS.fvw_DocumentSysColumns.DateDeletedColumn,
				typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn, typedDS.fvw_DocumentSysColumns.NameColumn, typedDS.fvw_DocumentSysColumns.DescriptionColumn, typedDS.fvw_DocumentSysColumns.AttributesColumn,
				typedDS.fvw_DocumentSysColumns.DispositionColumn, typedDS.fvw_DocumentSysColumns.SupersededColumn,typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalColumn, typedDS.fvw_DocumentSysColumns.DispositionChangedColumn,
				typedDS.fvw_DocumentSysColumns.NextDispositionChangeColumn, typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalRequiredColumn, versionTable.Columns[0]
			};

			return columns;
		}

		/// <summary>
		/// Takes the name column from the FTBDocument table rather than from the system-columns
		/// view used elsewhere in this file.
		/// </summary>
		internal override DataColumn GetNameColumn()
		{
			return typedDS.FTBDocument.NameColumn;
		}

		/// <summary>
		/// Returns true to hide a system column; disposition columns are shown only for
		/// record-series types, name, page count, dates and check-out are shown, and every other
		/// column is hidden.
		/// </summary>
		protected override bool HideSystemColumn(string colname)
		{
			// For example, a type without record series hides both disposition columns, while
			// DocumentID falls through to the final return and is hidden too.
			if (colname == typedDS.fvw_DocumentSysColumns.DispositionColumn.ColumnName || colname == typedDS.fvw_DocumentSysColumns.NextDispositionChangeColumn.ColumnName)
			{
				if (!this.fortisType.HasRecordSeries)
					return true;
				return false;
			}
			else if (colname == typedDS.fvw_DocumentSysColumns.MajorVersionColumn.ColumnName ||
					colname == typedDS.fvw_DocumentSysColumns.MinorVersionColumn.ColumnName ||
					colname == typedDS.fvw_DocumentSysColumns.MasterColumn.ColumnName)
				return true;
			
			else if (colname == typedDS.fvw_DocumentSysColumns.NameColumn.ColumnName ||
					colname == typedDS.fvw_DocumentSysColumns.PageCountColumn.ColumnName ||
					colname == typedDS.fvw_DocumentSysColumns.DateCreatedColumn.ColumnName ||
					colname == typedDS.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName ||
					colname == checkOutColumnName)
				return false;
			// Any column not matched above is hidden by default.
			return true;
		}
		/// <summary>
		/// Only the disposition column can be editable, and only when the type has record series
		/// and the user holds records-management Modify; every other system column is read-only.
		/// </summary>
		protected override bool SetSystemColumnReadOnly(string colname)
		{
			if (colname == typedDS.fvw_DocumentSysColumns.DispositionColumn.ColumnName)
			{
				if (fortisType.HasRecordSeries && fortisType.HasRMPermission(DB, ACL.Permission.Modify))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Adds a decimal version column filled from each row's major and minor numbers; the
		/// fortisType parameter shadows the field of the same name, so the caller's type decides
		/// whether versioning applies.
		/// </summary>
		internal void AddVersionColumnData(DataSet dataSet, string tablename, FortisType fortisType)
		{
			if (dataSet.Tables.Contains(tablename))
			{

				DataTable table = dataSet.Tables[tablename];
				if (fortisType.Versioning)
				{
					DataColumn versionColumn = table.Columns.Add(versionColumnName, Type.GetType("System.Decimal"));
					foreach (DataRow row in table.Rows)
					{
						row[versionColumn] = setVersionValue(row);
					}
				}
			}
		}
		/// <summary>
		/// Decorates a loaded table in place: hidden identity columns, an optional version column,
		/// optional record-series columns, the non-electronic child table and folder field-group
		/// data, then drops the raw record-series columns.
		/// </summary>
		protected override void AddColumnData(DataSet dataSet, string tablename, FortisObjectType objectType)
		{ 
			if (dataSet.Tables.Contains(tablename))
			{
				bool supportRecordSeries;
				string childTablename;
				DataTable table = dataSet.Tables[tablename];
				// These three columns carry the object type, database ID and type ID on every row
				// and are later marked read-only and Hidden.
				DataColumn objectTypeColumn = table.Columns.Add(ObjectBase.objectTypeColumnName, Type.GetType("System.Int32"));
				DataColumn objectIDColumn = table.Columns.Add(ObjectBase.objectDBColumnName, Type.GetType("System.Guid"));
				DataColumn fortisTypeIDColumn = table.Columns.Add(typedDS.FTBDocument.TypeIDColumn.ColumnName, Type.GetType("System.Guid"));
				DataColumn versionColumn	= null;
				bool supportVersioning;
				if (fortisType.Versioning)
				{
					versionColumn = table.Columns.Add(versionColumnName, Type.GetType("System.Decimal"));
					supportVersioning = true;
				}
				else
					supportVersioning = false;
				DataColumn onHoldColumn = null;
				DataColumn approvalColumn = null;
				DataColumn approvalRequiredColumn = null;
				if (fortisType.HasRecordSeries)
				{
					onHoldColumn = table.Columns.Add(legalHoldColumnName, Type.GetType("System.Boolean"));
					approvalColumn = table.Columns.Add(dispositionChangeApprovalColumnName, Type.GetType("System.Boolean"));
					approvalRequiredColumn = table.Columns.Add(dispositionChangeApprovalRequiredColumnName, Type.GetType("System.Boolean"));
					supportRecordSeries = true;
				}
				else
					supportRecordSeries = false;

				foreach (DataRow row in table.Rows)
				{
					row[objectTypeColumn] = objectType;
					row[objectIDColumn] = DB.ID;
					row[fortisTypeIDColumn] = typeID;
					if (supportVersioning)
					{
						row[versionColumn] = setVersionValue(row);
					}
					if (supportRecordSeries)
					{
						// The attributes and containerID fields are overwritten for each row
						// before OnLegalHold is read, so instance state ends up holding the last
						// row's values.
						attributes = 0;
						if (row[typedDS.FTBDocumentRecordSeries.AttributesColumn.ColumnName] != System.DBNull.Value)
							attributes = (int)row[typedDS.FTBDocumentRecordSeries.AttributesColumn.ColumnName];
						if (row[typedDS.fvw_DocumentSysColumns.FolderIDColumn.ColumnName] != DBNull.Value)
							containerID = (Guid)row[typedDS.fvw_DocumentSysColumns.FolderIDColumn.ColumnName];
						row[onHoldColumn] = OnLegalHold;
						// The approval flag is true whenever the raw approval value is present,
						// whatever that value is.
						if (row[typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalColumn.ColumnName] != System.DBNull.Value)
							row[approvalColumn] = true;
						else
							row[approvalColumn] = false;
						if (row[typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalRequiredColumn.ColumnName] != System.DBNull.Value)
							row[approvalRequiredColumn] = (bool)row[typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalRequiredColumn.ColumnName];
						else
							row[approvalRequiredColumn] = false;
					}
				}
				// Read-only is set only after all rows are filled, because writing to a read-only
				// column of an existing row throws.
				objectTypeColumn.ReadOnly = true;
				objectTypeColumn.ExtendedProperties.Add("Hidden", true);
				objectIDColumn.ReadOnly = true;
				objectIDColumn.ExtendedProperties.Add("Hidden", true);
				fortisTypeIDColumn.ReadOnly = true;
				fortisTypeIDColumn.ExtendedProperties.Add("Hidden", true);
				if (supportVersioning)
				{
					versionColumn.ReadOnly = true;
				}
				if (supportRecordSeries)
				{
					approvalColumn.ReadOnly = !fortisType.HasRMPermission(DB, ACL.Permission.Approve);
					onHoldColumn.ReadOnly = !fortisType.HasRMPermission(DB, ACL.Permission.Manage);
					approvalRequiredColumn.ReadOnly = true;
					
					//Load Non Electronic data into dataset
					if (!dataSet.Tables.Contains(NonElectronicTablename))
					{
						// The child table is named after both tables, for example
						// NonElectronicTablename plus "_Docs" for a table named Docs, and is
						// loaded only when no table named NonElectronicTablename exists yet.
						childTablename = NonElectronicTablename + "_" + tablename;
						GetRecords(dataSet, typedDS.FTBDocumentNonElectronic, childTablename, null, typedDS.FTBDocumentNonElectronic.VersionIDColumn.ColumnName, false, typedDS.FTBDocumentNonElectronic.VersionIDColumn, table.Rows, table.Columns.IndexOf(typedDS.FTBDocumentNonElectronic.VersionIDColumn.ColumnName));
						if (dataSet.Tables.Contains(childTablename))
						{
							DataTable childTable = dataSet.Tables[childTablename];
							childTable.Columns.Add(checkOutColumnName, Type.GetType("System.String"));
							UserHelper helper = new UserHelper();
							foreach (DataRow childRow in childTable.Rows)
							{
								// Each checked-out-by user ID becomes a user name, or an empty
								// string when nobody holds the item, before the ID column is
								// dropped.
								if (childRow[typedDS.FTBDocumentNonElectronic.CheckedOutByColumn.ColumnName] != DBNull.Value)
									childRow[checkOutColumnName] = helper.GetUserName((Guid)childRow[typedDS.FTBDocumentNonElectronic.CheckedOutByColumn.ColumnName]);
								else
									childRow[checkOutColumnName] = "";
							}
							childTable.Columns.Remove(typedDS.FTBDocumentNonElectronic.CheckedOutByColumn.ColumnName);
						}
					}
				}

				// Folder field-group data is loaded using the version ID column as the key for
				// each row.
				getFolderFieldGroupData(dataSet, table.Rows, table.Columns.IndexOf(typedDS.fvw_DocumentSysColumns.VersionIDColumn.ColumnName), null);

				//remove columns
				table.Columns.Remove(typedDS.FTBDocumentRecordSeries.AttributesColumn.ColumnName);
				// DataColumnCollection.Remove throws when a name is absent, so the loaded table
				// must contain all three raw record-series columns even for types without record
				// series.
				table.Columns.Remove(typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalColumn.ColumnName);
				table.Columns.Remove(typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalRequiredColumn.ColumnName);
				// Accepting changes marks every row in the dataset unchanged, so the values
				// written here are not taken for user edits.
				dataSet.AcceptChanges();
			}
		}
		/// <summary>
		/// Joins the major and minor numbers with a dot; major 2 and minor 5 give "2.5", which the
		/// decimal column converts on assignment.
		/// </summary>
		private string setVersionValue(DataRow row)
		{
			return row[typedDS.fvw_DocumentSysColumns.MajorVersionColumn.ColumnName].ToString() + '.' + row[typedDS.fvw_DocumentSysColumns.MinorVersionColumn.ColumnName].ToString();
		}

		/// <summary>
		/// Returns column templates for the derived columns: four for every type, plus three more
		/// for record-series types.
		/// </summary>
		protected override DataColumn[] GetColumnData(DataTable table)
		{
			DataColumn[] columns;
			if (fortisType.HasRecordSeries)
			{
				// Slots 4 to 6 are filled first and slots 0 to 3 below, so both array sizes share
				// the same first four columns.
				columns = new DataColumn[7];
				columns[4] = new DataColumn(legalHoldColumnName, Type.GetType("System.String"));
				columns[5] = new DataColumn(dispositionChangeApprovalColumnName, Type.GetType("System.Boolean"));
				columns[6] = new DataColumn(dispositionChangeApprovalRequiredColumnName, Type.GetType("System.Boolean"));
			}
			else
				columns = new DataColumn[4];

			columns[0] = new DataColumn(ObjectBase.objectTypeColumnName, Type.GetType("System.Int32"));
			columns[1] = new DataColumn(ObjectBase.objectDBColumnName, Type.GetType("System.Guid"));
			columns[2] = new DataColumn(typedDS.FTBDocument.TypeIDColumn.ColumnName, Type.GetType("System.Guid"));
			columns[3] = new DataColumn(versionColumnName, Type.GetType("System.Decimal"));
			
			return columns;
		}
	}
}

/*
 * Loads one document version from the database into this object and reports its properties, files
 * and related IDs. EstablishObject resolves the document type, fills objectData and the page
 * helper, and sets the version, checkout and record series fields. GetInfo, GetDocInfo, GetPath,
 * GetImageDocProperties and Checkout then read those fields. GetInfo puts storage paths into page
 * order with sortStoragePaths and normalizeSequenceOrder. The lookup methods build parallel column
 * and value arrays as filters and pass them to the base-class GetIDs, GetID and GetViewableCount
 * helpers.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Transactions;
using DORLERIA.FortisBlue.Util;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;
using FileInfo = System.IO.FileInfo;

namespace DORLERIA.Fortis.OAL.Internal
{
	public partial class Document : TypedObjectBase
	{
		#region Public Methods

		/// <summary>
		/// Fills this object from the version whose ID is given. The steps run in order: resolve
		/// the type, ensure its view exists, load the page rows, then read the single view row and
		/// copy its system columns into fields. After that it applies any record series data, loads
		/// field groups and the checkout state, and sets permissions last.
		/// </summary>
		internal void EstablishObject(Guid id)
		{
			IDataParameter[] ParmArray = GetParameterArray(2);
			ParmArray[0] = GetParameter("@versionID", id);
			// The stored procedure returns the type through this output parameter, and DBNull
			// there means no document has this version ID.
			ParmArray[1] = GetOutputParameter("@typeID", System.Data.DbType.Guid);
			ExecuteStoredProcWithoutTrans("fsp_GetDocumentTypeInfo", ParmArray);
			if (ParmArray[1].Value == System.DBNull.Value)
			{
				throw new OALSafeException(rsMgr.GetText("DocNotFound"));
			}
			typeID = (Guid) ParmArray[1].Value;
			fortisType = TypeFactory.GetFactory().GetType(DB, typeID);
			// The view is created only once for each type object, because the flag is set right
			// after creation; the object query below reads from that view.
			if (!fortisType.ViewExists )
			{
				CreateView(fortisType);
				fortisType.ViewExists = true;
			}

			page = new Page(DB, typeID, typedDS);
			page.GetPageRecords(id);
			
			DataColumn[] columns = GetColumnArray(fortisType, ACL.Permission.None);
			objectData = new DataSet(TypeName);
			// Filters the view on VersionID equal to id, so more than one row or no row at all is
			// treated as a missing document.
			GetObjectRecords(objectData, ViewName, TypeName, columns, typedDS.fvw_DocumentSysColumns.VersionIDColumn, FormatLiteral(id), false);

			if (objectData.Tables[0].Rows.Count != 1)
			{
				throw new OALException(rsMgr.GetText("DocNotFound"));
			}
		
			//save information
			ObjectID = versionID = id;
			DataRow row = objectData.Tables[0].Rows[0];
			ObjectTimestamp = (Rowver) (byte[]) row[typedDS.fvw_DocumentSysColumns.TimestampColumn.ColumnName];
			ObjectDateCreated = (DateTime) row[typedDS.fvw_DocumentSysColumns.DateCreatedColumn.ColumnName];
			ObjectDateModified = (DateTime) row[typedDS.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName];
			// Null name, description, capture template, deleted date and archive ID fall back to
			// "", Guid.Empty or DateTime.MinValue instead of being cast.
			if (row[typedDS.fvw_DocumentSysColumns.NameColumn.ColumnName] == System.DBNull.Value)
			{
				ObjectName = "";
			}
			else
			{
				ObjectName = (string) row[typedDS.fvw_DocumentSysColumns.NameColumn.ColumnName];
			}
			if (row[typedDS.fvw_DocumentSysColumns.DescriptionColumn.ColumnName] == System.DBNull.Value)
			{
				ObjectDescription = "";
			}
			else
			{
				ObjectDescription = row[typedDS.fvw_DocumentSysColumns.DescriptionColumn.ColumnName].ToString();
			}
			documentID = (Guid) row[typedDS.fvw_DocumentSysColumns.DocumentIDColumn.ColumnName];
			containerID = (Guid) row[typedDS.fvw_DocumentSysColumns.FolderIDColumn.ColumnName];
			majorVersion = (int) row[typedDS.fvw_DocumentSysColumns.MajorVersionColumn.ColumnName];
			minorVersion = (int) row[typedDS.fvw_DocumentSysColumns.MinorVersionColumn.ColumnName];
			master = (bool) row[typedDS.fvw_DocumentSysColumns.MasterColumn.ColumnName];
			markedAsDeleted = (bool) row[typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn.ColumnName];
			pagecount = (int) row[typedDS.fvw_DocumentSysColumns.PageCountColumn.ColumnName];
			originalOwnerID = (Guid) row[typedDS.fvw_DocumentSysColumns.OriginalOwnerColumn.ColumnName];
			if (row[typedDS.fvw_DocumentSysColumns.CaptureTemplateIDColumn.ColumnName] == System.DBNull.Value)
			{
				captureTemplate = Guid.Empty;
			}
			else
			{
				captureTemplate = (Guid) row[typedDS.fvw_DocumentSysColumns.CaptureTemplateIDColumn.ColumnName];
			}
			if (row[typedDS.fvw_DocumentSysColumns.DateDeletedColumn.ColumnName] == System.DBNull.Value)
			{
				dateDeleted = DateTime.MinValue;
			}
			else
			{
				dateDeleted = (DateTime) row[typedDS.fvw_DocumentSysColumns.DateDeletedColumn.ColumnName];
			}
			if (row[typedDS.fvw_DocumentSysColumns.ArchiveIDColumn.ColumnName] == System.DBNull.Value)
			{
				archiveID = Guid.Empty;
			}
			else
			{
				archiveID = (Guid) row[typedDS.fvw_DocumentSysColumns.ArchiveIDColumn.ColumnName];
			}

			//handle record series
			if (fortisType.HasRecordSeries)
			{
				// A row that already has a disposition only copies the next change date and
				// approval flag when they are present; otherwise those fields keep their current
				// values.
				if (row[typedDS.fvw_DocumentSysColumns.DispositionColumn.ColumnName] != System.DBNull.Value)
				{
					//have a valid Disposition, so query the next part info
					disposition = (string) row[typedDS.fvw_DocumentSysColumns.DispositionColumn.ColumnName];
					//if this field is not null, then there is a dispositionChangeString + some number of days, so set the next disp DT
					if (row[typedDS.fvw_DocumentSysColumns.NextDispositionChangeColumn.ColumnName] != System.DBNull.Value)
					{
						nextDispositionDT = (DateTime) row[typedDS.fvw_DocumentSysColumns.NextDispositionChangeColumn.ColumnName];
					}
					if (row[typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalRequiredColumn.ColumnName] != System.DBNull.Value)
					{
						nextDispositionApprovalRequired = (bool) row[typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalRequiredColumn.ColumnName];
					}
				}
				else
				{
					//no Disposition yet, so apply the initial record series information
					using (TransactionScope tran = new TransactionScope(scopeOption, options))
					{
						updateForRecordSeriesAddition(row);
						tran.Complete();
					}

				}
				//test for attributes
				if (row[typedDS.fvw_DocumentSysColumns.AttributesColumn.ColumnName] != System.DBNull.Value)
				{
					this.attributes = (int) row[typedDS.fvw_DocumentSysColumns.AttributesColumn.ColumnName];
				}
				recordSeriesDeletePurgeEnabled = true;
			}
			else
			{
				recordSeriesDeletePurgeEnabled = true;
				//no record series, so set flag to true always
			}

			if (row[typedDS.fvw_DocumentSysColumns.SupersededColumn.ColumnName] != System.DBNull.Value)
			{
				superseded = (DateTime) row[typedDS.fvw_DocumentSysColumns.SupersededColumn.ColumnName];
			}
			if (row[typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalColumn.ColumnName] != System.DBNull.Value)
			{
				dispositionChangeApproval = (DateTime) row[typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalColumn.ColumnName];
			}
			if (row[typedDS.fvw_DocumentSysColumns.DispositionChangedColumn.ColumnName] != System.DBNull.Value)
			{
				dispositionChanged = (DateTime) row[typedDS.fvw_DocumentSysColumns.DispositionChangedColumn.ColumnName];
			}

			if (fortisType.HasRecordSeries)
			{
				// Record series types also load the non-electronic table for this version into
				// objectData.
				GetRecords(objectData, typedDS.FTBDocumentNonElectronic, NonElectronicTablename, null, new DataColumn[]{ typedDS.FTBDocumentNonElectronic.VersionIDColumn }, new string[]{ FormatLiteral(this.ObjectID) }, null, null, false);
			}
			GetFieldGroupData(objectData);
			SetPrimaryField(row);

			// An empty user name from the checkout helper means nobody holds the document;
			// otherwise hasCheckedOut is true only when the holder's name equals the current
			// user's name.
			if ((checkedOutUsername = checkout.GetCheckedOutUserName(versionID)) != "")
			{
				checkedOut = true;
				if (DB.User.Name == checkedOutUsername)
					hasCheckedOut = true;
				else
					hasCheckedOut = false;
			}
			else
			{
				checkedOut = false;
				hasCheckedOut = false;
				checkedOutUsername = "";
			}

			delayedImportsExist = false;
			
			InitObjectPermissions();
		}
		
		//called ONLY when a Document already exists that needs Record Series information applied, but not already in place
		private void updateForRecordSeriesAddition(DataRow row)
		{
			// Builds the first record series row for this version and writes the same disposition
			// values into the in-memory view row, so fields and row agree.
			DocumentDS.FTBDocumentRecordSeriesRow aRow = this.typedDS.FTBDocumentRecordSeries.NewFTBDocumentRecordSeriesRow();
			//now get info on next Disposition
			getInitialDisposition(out disposition, out nextDispositionDT, out nextDispositionApprovalRequired); 
			row[typedDS.fvw_DocumentSysColumns.DispositionColumn.ColumnName] = this.disposition;
			row[typedDS.fvw_DocumentSysColumns.DispositionChangeApprovalRequiredColumn.ColumnName] = nextDispositionApprovalRequired;

			// DateTime.MinValue from getInitialDisposition means there is no trigger date, so the
			// next change column in the view row is left as it is and the stored value is null.
			if (nextDispositionDT == DateTime.MinValue)
			{
				//have a concrete Disposition, one with no Trigger dates
				aRow.ItemArray = new object[] { versionID, attributes, disposition, null, null, DateTime.UtcNow, null, nextDispositionApprovalRequired };
			}
			else
			{
				row[typedDS.fvw_DocumentSysColumns.NextDispositionChangeColumn.ColumnName] = nextDispositionDT; 
				aRow.ItemArray = new object[] { versionID, attributes, disposition, null, null, DateTime.UtcNow, nextDispositionDT, nextDispositionApprovalRequired };
			}

			// The delete before the insert replaces any existing record series row for this
			// version, so a repeated call leaves one row. Failures are logged and not rethrown, so
			// the caller's transaction still completes.
			typedDS.FTBDocumentRecordSeries.AddFTBDocumentRecordSeriesRow(aRow);
			try
			{
				this.DeleteDataTableRecords(typedDS.FTBDocumentRecordSeries.TableName, typedDS.FTBDocumentRecordSeries.VersionIDColumn.ColumnName, FormatLiteral(versionID));
				this.InsertDataTableRecords(new DataTable[] {typedDS.FTBDocumentRecordSeries});
				this.updateTimestamp();
				// Reads the timestamp back after updateTimestamp so ObjectTimestamp matches the
				// stored row.
				ObjectTimestamp = GetTimestamp(TimestampColumn, ObjectIDColumn, versionID);
			}
			catch(Exception e)
			{
				//Problem with updating system-entered fields so log the error
				LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError") + " " + e.Message);
			}
		}

		/// <summary>
		/// Loads one table per field group into the data set. Column 0 is the version ID and is
		/// used only as the filter, column 1 is the primary key, and the group's fields follow. For
		/// example, a group with two fields gives four columns, and the last three are selected
		/// where the version ID equals ObjectID.
		/// </summary>
		internal override void GetFieldGroupData(DataSet dataSet)
		{
			// A null type means no field groups can be known, so nothing is loaded.
			if (fortisType == null) return;
			ArrayList fieldGroups = fortisType.AllFieldGroups;
			for (int i = 0; i < fieldGroups.Count; i++)
			{
				FieldGroup fieldGroup = (FieldGroup) fieldGroups[i];
				DataTable dataTable = new DataTable(fieldGroup.TableName);
				dataTable.Columns.Add(typedDS.FLDGRPu.VersionIDColumn.ColumnName);
				dataTable.Columns.Add(typedDS.FLDGRPu.PrimaryKeyColumn.ColumnName);
				foreach (Field field in fieldGroup.Fields)
				{
					dataTable.Columns.Add(field.ColumnName);
				}
				DataColumn[] selectColumns = new DataColumn[dataTable.Columns.Count - 1];
				for (int j = 1; j < dataTable.Columns.Count; j++)
				{
					selectColumns[j - 1] = dataTable.Columns[j];
				}
				GetRecords(dataSet, dataTable, fieldGroup.TableName, selectColumns, new DataColumn[]{ dataTable.Columns[0] }, new string[]{ FormatLiteral(this.ObjectID) }, null, null, false);
			}
		}

		// GetDocInfo is used only to maintain Document Manager - it is not part of the DocumentViewer API (DocInfo would be used) 
		protected override DocumentInfo GetDocInfo()
		{
			DocumentInfo info = new DocumentInfo();

			info.isCheckedOut = IsCheckedOut;
			info.hasCheckedOut = hasCheckedOut;
			if (hasCheckedOut) 
			{
				// Asks for the max minor version among rows that have this document ID and major
				// version, so the check below sees every version and not only this one. For
				// example, a max of 9 makes canIncrementMinor false.
				object[] maxMinorVersion = GetRow(typedDS.FTBDocumentVersion, new DataColumn[] { typedDS.FTBDocumentVersion.MinorVersionColumn }, new string[] { "max" }, new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn, typedDS.FTBDocumentVersion.MajorVersionColumn }, new string[] { FormatLiteral(this.documentID), FormatLiteral(this.majorVersion) });
				info.canIncrementMinor = ((int) maxMinorVersion[0] < 9);
			}
			info.isMaster = IsMaster;
			info.majorVersion = this.majorVersion;
			info.minorVersion = this.minorVersion;
			
			// Called before PageCount is read, here and in GetInfo and GetImageDocProperties.
			handleDelayedImportsAndZeroPageCount();
			info.pageCount = PageCount;
			
			info.objectPath = GetPath();
			info.documentName = ObjectName;
			info.primaryFieldID = fortisType.PrimaryField.ID;
		
			// Undo is offered only for a checked-out document, and then only to administrators,
			// database admins or the user holding it.
			if (IsCheckedOut)
                info.canUndoCheckOut = DB.User.IsAdministrator || DB.IsUserDBAdmin || hasCheckedOut;
            else
                info.canUndoCheckOut = false;

            info.description = Description;
			info.captureTemplate = captureTemplate;
			info.dateCreated = ObjectDateCreated;
			info.dateModified = ObjectDateModified;
			info.versioning = fortisType.Versioning;
			info.onLegalHold = OnLegalHold;
	
			return info;
		}

		/// <summary>
		/// Builds the property set for this version. Storage paths are shown only to
		/// administrators, database admins, holders of ManagePermissions and the owner. Storage
		/// size uses -1 as "not yet computed". Once computed it is kept in storageSize and not
		/// computed again.
		/// </summary>
		public DocumentProperties GetInfo()
		{
  			DocumentProperties info = new DocumentProperties();
			
			info.aclID = ACL_ID;
			info.aclName = "";

			info.usersEffPerms = this.ACLPermissions;
			
			handleDelayedImportsAndZeroPageCount();
			info.pageCount = PageCount;
			
			info.majorVersion = this.majorVersion;
			info.minorVersion = this.minorVersion;
			info.isMaster = IsMaster;
			info.isCheckedOut = IsCheckedOut;
			info.Versioning = fortisType.Versioning;
			info.canIncrementMinor = (this.minorVersion < 9);
			if (IsCheckedOut)
			{
				info.canUndoCheckOut = DB.User.IsAdministrator || DB.IsUserDBAdmin || hasCheckedOut;
				info.hasCheckedOut = hasCheckedOut;
			}
			else
			{
				info.canUndoCheckOut = false;
				info.hasCheckedOut = false;
			}
			info.typeName = TypeName;
			info.objectPath = GetPath();
			info.documentName = ObjectName;
			info.description = Description;
			info.dateCreated = ObjectDateCreated;
			info.dateModified = ObjectDateModified;
			info.owner = OwnerName;
			info.timeStamp = Timestamp;

			bool canSeePath;
			if (DB.User.IsAdministrator || DB.IsUserDBAdmin || HasPermission(ACL.Permission.ManagePermissions) || (DB.User.ID == OwnerID))
				canSeePath = true;
			else
				canSeePath = false;

			if (canSeePath || storageSize == -1)
			{
				Guid[] fileIDs = page.GetFileIDs(versionID);
				string[] storagePaths;
				PageData data = new PageData();
				int fileLength = fileIDs.Length;
				// A version with no page files reports the container's archival path and a size of
				// 0.
				if (fileLength == 0)
				{
					storagePaths = new string[] {Container.ArchivalPath};
					storageSize = 0;
				}
				else
				{
					storagePaths = new string[fileIDs.Length];
					int[] pageFileOrder = new int[storagePaths.Length];
					for (int i = 0; i < fileLength; i++)
					{
						Guid fileID = fileIDs[i];
						string path = page.GetFile(versionID, fileID, data, false);
						storagePaths[i] = path;
						// sequentialPageNum of each file is recorded next to its path so the paths
						// can be put in page order.
						pageFileOrder[i] = data.sequentialPageNum;
					}
					sortStoragePaths(ref storagePaths, pageFileOrder);
				}
				// When the last slot is null it is filled from the one before it, if there is one.
				if (storagePaths.Length > 1 && storagePaths[storagePaths.Length-1] == null)
				{
					storagePaths[storagePaths.Length-1] = storagePaths[storagePaths.Length-2];
				}
				info.storagePath = storagePaths;
				if (storageSize == -1)
				{
					storageSize = 0L;
					for (int i = 0; i < storagePaths.Length; i++)
					{
						// Sums file lengths on disk for each path, and the total is cached in
						// storageSize.
						FileInfo file = new FileInfo(storagePaths[i]);
						storageSize += file.Length;
					}
				}
			}
			if (!canSeePath) info.storagePath = null;
			info.storageSize = storageSize;

			checkout.GetCheckOutInfo(documentID, out info.checkedOutUser, out info.checkedOutDate);
			
			info.deletePurgeEnabled = true;
			info.onLegalHold = false;
			info.cacheTime = this.TimeAdded;
			info.CaptureTemplateID = captureTemplate;

			return info;
		}
		
		// Create local copy of StoragePaths and re-order the local copy based on sequence array.
		// Return the local copy of StoragePaths
		protected void sortStoragePaths(ref string[] storagePaths, int[] pageFileOrder)
		{
			int i;
			string[] paths = new string[storagePaths.Length];
			normalizeSequenceOrder(ref pageFileOrder);
			// Now apply the normalized sequence which basically just re-orders 
			// the return array so it is sequenced with page 1 in element [0]
			for (i = 0; i < storagePaths.Length; i++)
			{
				// Ranks are 1 to n and distinct, so each path fills exactly one slot of the new
				// array.
				paths[pageFileOrder[i]-1] = storagePaths[i];
			}
			storagePaths = paths;
		}
		
		// Given an array where the contents is a sequence of numbers 1 to n, but not necessarily
		// in sequence order (say, [1,3,4,5,2]), then this method will change the array so that the
		// numbers are in sequence (in this same example, the returned array is [1,2,3,4,5]).
		protected void normalizeSequenceOrder(ref int[] pageFileOrder)
		{
			int i,j,idx;

			//create an ArrayList as original array - add to it
			ArrayList list = new ArrayList();
			for (i = 0; i<pageFileOrder.Length; i++)
			{
				list.Add(pageFileOrder[i]);
			}

			// Now go through items in original sequence (1,2,3,4,5) looking for a pageFileOrder item with the same value (1,2,3,4,5)
			// Arrange the ArrayList items so they are in the order [1,2,3,4,5]
			for (i = 1; i<=pageFileOrder.Length; i++)
			{
				// Values already replaced are at most i-1, so searching for i and higher never
				// matches an element that has already been ranked.
				idx = list.IndexOf(i);
				if (idx < 0) 
				{
					j = i+1;
					do{
						idx = list.IndexOf(j);
						if (idx >= 0)
							break;
						j++;
					} while (true);
				}
				list[idx] = i;
			}

			// Now copy ArrayList back to original array so it is sorted properly upon return
			for (i = 0; i<pageFileOrder.Length;i++)
			{
				pageFileOrder[i] = (int)list[i];
			}
		}


		/// <summary>
		/// Builds a path such as "containerPath/Name(1.2)" from the container path, the name and
		/// the version numbers. It returns "" when objectData does not hold exactly one row, and it
		/// throws when the user lacks View permission.
		/// </summary>
		public override String GetPath()
		{
			String path;

			if (objectData.Tables.Count > 0 && objectData.Tables[0].Rows.Count == 1)
			{
				if (!HasPermission(ACL.Permission.View))
					throw new OALException (rsMgr.GetText("NoViewPerm"));

				try
				{
					path = Container.GetPath() + "/" + ObjectName + "(" + majorVersion.ToString() + "." + minorVersion.ToString() + ")";
				}
				catch (Exception e)
				{
					// When building the container path fails, the exception message is returned in
					// place of the path.
					path = e.Message.ToString();
				}
			}
			else
			{
				return "";
			}
			
			return path;
		}

		#endregion

		#region Internal methods

		//only ever get called by archiving server and display viewer
		internal ImageDocProperties GetImageDocProperties(Guid fileID)
		{
			handleDelayedImportsAndZeroPageCount();
			ImageDocProperties imgDocProperties = new ImageDocProperties();
			imgDocProperties.modTimestamp = Timestamp;
			imgDocProperties.typeID = TypeID;
			if (FortisTYPE != null)
			{
				imgDocProperties.scrubSetting = FortisTYPE.FileScrubSetting;
			}
			else
				imgDocProperties.scrubSetting = FileScrubMode.None;

			Guid[] fileIDs = page.GetFileIDs(versionID);
			int fileLength = fileIDs.Length;
			// With no page files, a single placeholder slot is returned that holds the archival
			// path, zero counts and empty strings.
			if (fileLength == 0)
			{
				imgDocProperties.fileID = new Guid[] {Guid.Empty};
				imgDocProperties.storagePath = new string[] {Container.ArchivalPath};
				imgDocProperties.pageCount = new int[] {0};
				imgDocProperties.sequenceNum = new int[] {0};
				imgDocProperties.mimeType = new string[] {""};
				imgDocProperties.originalFileName = new string[] {""};
				imgDocProperties.fileLastModified = new DateTime[] {DateTime.MinValue};
				imgDocProperties.renderedFileType = new bool[] {true};
			}
			else
			{
				// A specific file ID gets one-element arrays. If no file of this version matches,
				// that slot keeps its default values.
				int length = fileID == Guid.Empty ? fileLength : 1;
				imgDocProperties.fileID = new Guid[length];
				imgDocProperties.mimeType = new string[length];
				imgDocProperties.storagePath = new string[length];
				imgDocProperties.pageCount = new int[length];
				imgDocProperties.sequenceNum = new int[length];
				imgDocProperties.originalFileName = new string[length];
				imgDocProperties.fileLastModified = new DateTime[length];
				imgDocProperties.renderedFileType = new bool[length];

				if (fileID == Guid.Empty)
				{
					for (int i = 0; i < fileLength; i++)
					{
						PageData pageData = new PageData();
						imgDocProperties.fileID[i] = fileIDs[i];
						imgDocProperties.storagePath[i] = page.GetFile(versionID, fileIDs[i], pageData, false);
						imgDocProperties.originalFileName[i] = pageData.originalFileName;
						imgDocProperties.fileLastModified[i] = pageData.lastModified;
						imgDocProperties.pageCount[i] = pageData.numOfPages;
						imgDocProperties.sequenceNum[i] = pageData.sequentialPageNum;
						imgDocProperties.mimeType[i] = pageData.mimeType;
						imgDocProperties.renderedFileType[i] = pageData.renderedFileType;
					}
				}
				else
				{
					for (int i = 0; i < fileLength; i++)
					{
						if (fileID == fileIDs[i])
						{
							PageData pageData = new PageData();
							imgDocProperties.fileID[0] = fileIDs[i];
							imgDocProperties.storagePath[0] = page.GetFile(versionID, fileIDs[i], pageData, false);
							imgDocProperties.originalFileName[0] = pageData.originalFileName;
							imgDocProperties.fileLastModified[0] = pageData.lastModified;
							imgDocProperties.pageCount[0] = pageData.numOfPages;
							imgDocProperties.sequenceNum[0] = pageData.sequentialPageNum;
							imgDocProperties.mimeType[0] = pageData.mimeType;
							break;
						}
					}
				}
			}

			return imgDocProperties;
		}

		/// <summary>
		/// Returns the count from the stored procedure's first column, and 0 when that value is
		/// DBNull.
		/// </summary>
		internal override int GetNumberInType(Guid typeID)
		{
			IDataParameter[] ParmArray = GetParameterArray(1);
			ParmArray[0] = GetParameter("@typeID", typeID);
			object val = GetRow("fsp_GetDocumentTypeCount", ParmArray)[0];
			if (val != System.DBNull.Value)
				return (int)val;
			else
				return 0;
		}

		internal Guid[] GetDocumentIDsInType(Guid typeID)
		{
			return GetIDs(typedDS.FTBDocument, typedDS.FTBDocument.DocumentIDColumn, new DataColumn[] { typedDS.FTBDocument.TypeIDColumn }, new string[] { FormatLiteral(typeID) }, null );
		}

		internal Guid[] GetVersionIDsInType(Guid guidTypeID)
		{
			return GetIDs(new DataTable[] {typedDS.FTBDocument, typedDS.FTBDocumentVersion}, typedDS.FTBDocumentVersion.VersionIDColumn, typedDS.FTBDocument.DocumentIDColumn, new DataColumn[] { typedDS.FTBDocument.TypeIDColumn}, new string[] { FormatLiteral(guidTypeID) }, null, false);
		}

		/// <summary>
		/// Flattens a list of Guid arrays in order. The first pass sums the lengths to size the
		/// result and the second copies the items. For example, [a,b] and [c] become [a,b,c].
		/// </summary>
		private Guid[] ConvertGuidArrayList(ArrayList GuidArrayList)
		{
			// first determine how many Guids total are in here
			int count = 0;
			int ind = 0;
			int k;
			for( k = 0; k < GuidArrayList.Count; k++ )
			{
				count += ((Guid[])GuidArrayList[k]).Length;
			}

			Guid[] retArray = new Guid[count];
			for (int i = 0; i < GuidArrayList.Count; i++)
			{
				Guid[] currArray = (Guid[])GuidArrayList[i];
				foreach (Guid g in currArray)
				{
					retArray[ind++] = g;
				}
			}
			return retArray;
		}

		/// <summary>
		/// First treats docID as a document ID and reads its VersionID from FTBDocument. If that
		/// gives Guid.Empty, it treats docID as a version ID, finds the document ID for it, and
		/// then returns the version row with Master equal to 1.
		/// </summary>
		public Guid GetMasterVersionID(Guid docID)
		{		
			Guid romanCandleChuteFourSantaThisIsKiller = GetID(typedDS.FTBDocument, typedDS.FTBDocument.VersionIDColumn, typedDS.FTBDocument.DocumentIDColumn, FormatLiteral(docID));
			if (romanCandleChuteFourSantaThisIsKiller != Guid.Empty)
			{
				return romanCandleChuteFourSantaThisIsKiller;
			}
			else
			{
				Guid firstRomanCandleChuteFourSantaTheSecondThisIsKiller = GetID(typedDS.FTBDocument, typedDS.FTBDocument.DocumentIDColumn, typedDS.FTBDocument.VersionIDColumn, FormatLiteral(docID));
				return GetID(typedDS.FTBDocumentVersion, typedDS.FTBDocumentVersion.VersionIDColumn, new DataColumn[]{typedDS.FTBDocumentVersion.DocumentIDColumn, typedDS.FTBDocumentVersion.MasterColumn}, new string[] {FormatLiteral(firstRomanCandleChuteFourSantaTheSecondThisIsKiller), FormatLiteral(1)});
			}
		}

		/// <summary>
		/// Matches document ID, major and minor version exactly, and the result depends on GetID
		/// when there is no match.
		/// </summary>
		public Guid GetVersionID(Guid docID, int major, int minor)
		{
			return GetID(typedDS.FTBDocumentVersion, typedDS.FTBDocumentVersion.VersionIDColumn, 
				new DataColumn[]{typedDS.FTBDocumentVersion.DocumentIDColumn, typedDS.FTBDocumentVersion.MajorVersionColumn, typedDS.FTBDocumentVersion.MinorVersionColumn}, 
				new string[] {FormatLiteral(docID), FormatLiteral(major), FormatLiteral(minor)});
		}

		internal Guid GetPageFileID(Guid verID, string filename)
		{
			return page.GetFileIDByCaptureName(verID, filename);
		}

		public Guid GetVersionIDFromFileName(string filename)
		{
			return page.GetVersionIDByFileName(filename);
		}

		/// <summary>
		/// Selects versions in the folder that are master, have a major version other than 0 and
		/// are not marked deleted, with all conditions joined by And.
		/// </summary>
		internal Guid[] GetMasterVersionIDsInFolder(Guid containerID)
		{
			//need to check container, markedAsDeleted, master
			return GetIDs(typedDS.fvw_Documents, typedDS.fvw_Documents.VersionIDColumn, 
				new DataColumn[] { typedDS.fvw_Documents.FolderIDColumn, typedDS.fvw_Documents.MasterColumn, typedDS.fvw_Documents.MajorVersionColumn, typedDS.fvw_Documents.MarkedAsDeletedColumn}, 
				new string[] {FormatLiteral(containerID), FormatLiteral(1), FormatLiteral(0), FormatLiteral(false)}, 
				new string[] {((Logical)Logical.And).ToString(), ((Logical)Logical.And).ToString(), ((Logical)Logical.And).ToString()},
				new string[] {"=", "=", "<>", "="},
				"", false);
		}
		
		internal Guid[] GetLatestVersionIDsInFolder(Guid containerID)
		{
			return GetIDs("fsp_GetLatestVersionIDs", containerID);
		}

		/// <summary>
		/// Counts with the same four conditions as GetMasterVersionIDsInFolder, written here as
		/// master equal to true and major version != 0.
		/// </summary>
		internal int GetNumberInContainer(Guid id) 
		{
			//need to check container, markedAsDeleted, master
			return GetViewableCount(typedDS.fvw_Documents, 
				new DataColumn[] { typedDS.fvw_Documents.FolderIDColumn, typedDS.fvw_Documents.MarkedAsDeletedColumn, typedDS.fvw_Documents.MasterColumn, typedDS.fvw_Documents.MajorVersionColumn}, 
				new string[] {FormatLiteral(id), FormatLiteral(false), FormatLiteral(true), FormatLiteral(0)}, 
				new string[] {((Logical)Logical.And).ToString(), ((Logical)Logical.And).ToString(), ((Logical)Logical.And).ToString()},
				new string[] { "=", "=", "=", "!=" }, true);

		}

		/// <summary>
		/// This overload also filters on the marked-as-deleted flag, while the overload below
		/// matches on folder only.
		/// </summary>
		internal Guid[] GetDocumentIDsInFolder(Guid containerID, bool markedAsDeleted)
		{
			return GetIDs(typedDS.fvw_Documents, typedDS.fvw_Documents.DocumentIDColumn, 
				new DataColumn[] {typedDS.fvw_Documents.FolderIDColumn, typedDS.fvw_Documents.MarkedAsDeletedColumn},
				new string[] {FormatLiteral(containerID), FormatLiteral(markedAsDeleted)},  null );
		}

		internal Guid[] GetDocumentIDsInFolder(Guid containerID)
		{
			return GetIDs(typedDS.fvw_Documents, typedDS.fvw_Documents.DocumentIDColumn, 
				typedDS.fvw_Documents.FolderIDColumn, FormatLiteral(containerID) ) ;
		}

		internal Guid[] GetVersionIDsInDocument(Guid docID, bool markedAsDeleted)
		{
			return GetIDs (typedDS.fvw_Documents, typedDS.fvw_Documents.VersionIDColumn,  
				new DataColumn[] {typedDS.fvw_Documents.DocumentIDColumn, typedDS.fvw_Documents.MarkedAsDeletedColumn},
				new string[] {FormatLiteral(docID), FormatLiteral(markedAsDeleted)}, typedDS.fvw_Documents.MasterColumn.ColumnName);
		}

		public Guid[] GetVersionIDsInDocument(Guid docID)
		{
			return GetIDs (typedDS.fvw_Documents, typedDS.fvw_Documents.VersionIDColumn, 
				typedDS.fvw_Documents.DocumentIDColumn, FormatLiteral(docID) ) ;
		}

		internal Guid[] GetVersionIDsInFolder(Guid containerID)
		{
			return GetIDs(typedDS.fvw_Documents, typedDS.fvw_Documents.VersionIDColumn, 
			typedDS.fvw_Documents.FolderIDColumn, FormatLiteral(containerID) ) ;
		}

		/// <summary>
		/// Runs the same folder query as GetVersionIDsInFolder.
		/// </summary>
		internal Guid[] GetVersionIDsInInbox(Guid containerID)
		{
			return GetIDs(typedDS.fvw_Documents, typedDS.fvw_Documents.VersionIDColumn, 
			typedDS.fvw_Documents.FolderIDColumn, FormatLiteral(containerID) );
		}

		/// <summary>
		/// The deleted and legal-hold checks always run. The permission tests run only for explicit
		/// checkouts. The in-memory checkout flags are set before the transaction. If the document
		/// is already held, the current user is marked as the holder only if the holder is he.
		/// </summary>
		public Guid[] Checkout(string location, out Guid checkedOutVersionID, bool isMinorVersionRevision, bool isExplicit)
		{
			if (MarkedAsDeleted)
			{
				throw new OALException(rsMgr.GetText("NoCheckoutMarkedAsDeleted"));
			}

			if (Container.OnLegalHold)
			{
				throw new OALException(string.Format(rsMgr.GetText("NoLegalFolderCheckout"), Container.Name));
			}

			if (isExplicit)
			{
				TestDocumentExplicitCheckOut();
				TestDocumentModify();
			}

			checkedOut = true;
			hasCheckedOut = true;
			// Reuses an existing working version when one is found. Guid.Empty means none exists,
			// and then one is created inside the transaction below.
			checkedOutVersionID = GetWorkingVersionID(documentID, true);
			using (TransactionScope tran = new TransactionScope(scopeOption, options))
			{
				if (checkedOutVersionID == Guid.Empty)
				{
					checkedOutVersionID = CreateWorkingVersion(isMinorVersionRevision);
				}
				// The checkout helper returns null when the checkout is recorded, and otherwise
				// the name of the user who already holds the document.
				string tmp = checkout.CheckOutDocument(documentID, this.ID, this.DB.User.ID, location, checkedOutVersionID);
				if (tmp == null)
				{
					Guid[] fileIDs = page.GetFileIDs(checkedOutVersionID);
					updateTimestamp();
					// Completes the transaction only on success, so the working version and
					// checkout record are committed together and the caller gets the working
					// version's file IDs.
					tran.Complete();
					return fileIDs;
				}
				else
				{
					hasCheckedOut = (DB.User.Name == tmp);
					// Throwing before Complete rolls back the transaction, including any working
					// version created above.
					throw new OALSafeException(String.Format(rsMgr.GetText("UsrChkOut"), tmp));
				}
			}
		}
		#endregion

	}// end class
}// end namespace

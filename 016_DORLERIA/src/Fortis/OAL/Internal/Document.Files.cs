/*
 * Reads and edits the files and pages that make up one document version, and lists documents of a
 * folder grouped by type. The read methods first run TestDocumentView, then
 * handleDelayedImportsAndZeroPageCount, before asking the page layer for file or page data. The
 * listing methods work per type. They set the shared fortisType field, create that type's view if
 * it is missing, pick a sort, and query through GetViewableRecords while RowLimit is changed for a
 * moment. Edit methods reload typedDS and rewrite page-info rows. Extracting content rebuilds a
 * document by inserting new files through ReplaceDocWithNewDoc and then deleting the old files one
 * by one through DeleteFilePage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using DORLERIA.FortisBlue.OAL.FullText;
using DORLERIA.RenditionEngine;
using ExcelLibrary.SpreadSheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.Util;
using Atalasoft.Annotate;
using System.Drawing.Imaging;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;
namespace DORLERIA.Fortis.OAL.Internal
{
	public partial class Document: TypedObjectBase
	{	
		public PageInfo[] GetPageData()
		{
			//Test to ensure the user has View access on document
			TestDocumentView();
			// Pending imports are settled before page rows are read, so the rows returned match
			// what is stored.
			handleDelayedImportsAndZeroPageCount();
			// The checked-out location is looked up once and copied into every PageInfo; it is the
			// same for all pages of the document.
			string checkedOutLocation = checkout.GetCheckedOutLocation(documentID);
			DataSet PageInfoDataSet = page.GetPageData(ID);
			// The result array has one slot per FTBPageInfo row, in the order the page layer
			// returned them.
			PageInfo[] pages = new PageInfo[PageInfoDataSet.Tables[typedDS.FTBPageInfo.TableName].Rows.Count];
				
			for(int i=0;i<PageInfoDataSet.Tables[typedDS.FTBPageInfo.TableName].Rows.Count;i++)
			{
				DocumentDS.FTBPageInfoRow row = (DocumentDS.FTBPageInfoRow)PageInfoDataSet.Tables[typedDS.FTBPageInfo.TableName].Rows[i];
				pages[i] = new PageInfo();
				pages[i].fileID = row.FileID;
				pages[i].FileName = row.CaptureFileName;
				pages[i].CheckedOutLocation = checkedOutLocation;
			}
			return pages;
		}

		public FileDataInfo[] GetFileDataInfo()
		{
			//Test to ensure the user has View access on document
			TestDocumentView();
			// Delayed imports are settled first, so numOfPages and sequentialPageNum reflect the
			// stored files.
			handleDelayedImportsAndZeroPageCount();
			FileDataInfo[] fileDataInfo = page.GetFileDataInfo(ID);
			foreach( FileDataInfo info in fileDataInfo)
			{
				// populate a list of the pages in this file
				int[] pageList = new int[info.numOfPages];
				for (int count = 0; count < info.numOfPages; count++ )
					pageList[count] = count + info.sequentialPageNum;

				info.isReadOnly = false;
				// objectPath joins the document's path and the file's original name with "/". For
				// example, a path "/Folder/Doc" and a file "a.pdf" give "/Folder/Doc/a.pdf".
				info.objectPath = GetPath() + "/" + info.originalFileName;
				if ( info.auxFiles != null )
				{
					foreach( AuxFileInfo auxInfo in  info.auxFiles)
					{
						// An aux file's path adds its relative folder between the document path
						// and its name, for example "/Folder/Doc/thumbs/a.png".
						auxInfo.objectPath = GetPath() + "/" + auxInfo.relativeFolder 
							+ "/" + auxInfo.originalFileName;
					}
				}
			}
			return fileDataInfo;
		}

		/// <summary>
		/// Returns the raw page DataSet rather than PageInfo objects, after the same view check and
		/// import handling as GetPageData.
		/// </summary>
		public DataSet PageDataSet()
		{
			//Test to ensure the user has View access on document
			TestDocumentView();
			handleDelayedImportsAndZeroPageCount();

			return page.GetPageData(ID);
		}

		public DataSet HistoryDataSet()
		{
			TestDocumentView();
			return checkout.GetHistoryData(this.DocumentID);
		}

		public DataSet PageAnnotationDataSet()
		{
			TestDocumentView();
			// Annotations come from a per-database factory object, not from this document's
			// typedDS.
			DocumentAnnotations annotationsDocument = AnnotationsFactory.GetFactory().GetDocumentAnnotations(DB, this.ID);
			return annotationsDocument.GetPageAnnotationData(ID); 
		}

		public Guid[] GetFileIDs() 
		{
			// File IDs are taken from GetFileDataInfo, so this call also does the view check and
			// the delayed-import handling.
			FileDataInfo[] fileInfo = GetFileDataInfo();
			ArrayList fileIDs = new ArrayList(fileInfo.Length);
			foreach ( FileDataInfo file in fileInfo)			
				// don't consider readonly files part of the doc
				if ( !file.isReadOnly )
			{
					fileIDs.Add(file.fileID);
			}

			// The ArrayList holds boxed Guids, and ToArray with typeof(Guid) turns them back into
			// a typed array.
			return (Guid[])fileIDs.ToArray(typeof(Guid));
		}

		public byte[] GetFile(Guid fileID, PageData pgData) 
		{
			handleDelayedImportsAndZeroPageCount();

			// The loop only stops or throws when it meets the requested ID. An ID that matches no
			// file falls through to the page layer unchecked.
			FileDataInfo[] fileInfo = GetFileDataInfo();
			// don't allow GetFile calls for readOnly files
			foreach ( FileDataInfo file in fileInfo)
				if ( fileID == file.fileID )
				{
					if ( !file.isReadOnly )
						break;
					throw new OALException(rsMgr.GetText("NoReadonlyOutput"));
				}

			// The page layer returns a path on disk, and the whole file is then read into memory
			// as bytes.
			string fileLocationPath = page.GetFile(ID, fileID, pgData, true);
			return StreamingUtils.GetFileBytes(fileLocationPath);
		}

		public byte[] GetAuxFile(Guid auxID, PageData pgData)
		{
			handleDelayedImportsAndZeroPageCount();
			FileDataInfo[] fileInfo = GetFileDataInfo();
			// only an aux file of one of this document's files
			bool found = false;
			// Every aux file of every file is scanned, with no early exit. The |= keeps found true
			// once any aux ID matches.
			foreach ( FileDataInfo file in fileInfo)
				if ( file.auxFiles != null )
					foreach ( AuxFileInfo auxInfo in file.auxFiles )
						found |= auxInfo.auxFileID == auxID;
			if ( !found )
				throw new OALException(rsMgr.GetText("AuxFileNotFound"));
			// The aux file is fetched only after it has been proven to belong to this document.
			String fileLocationPath = page.GetAuxFile(auxID, pgData);
			return StreamingUtils.GetFileBytes(fileLocationPath);
		} 

		public int PutFile(Guid fileID, byte[] file, bool overwrite) 
		{
			// Writing needs Modify permission, and that check comes before any import handling.
			TestDocumentModify();
			handleDelayedImportsAndZeroPageCount();
			return page.PutFile(ID, fileID, file, overwrite);
		}

		public byte[] GetPage(int pageNumber)
		{	
			// Any failure here, including a failed permission check, is rethrown as OALException
			// with the FileStmBff text, and the first exception is kept as the inner exception.
			try
			{
				TestDocumentView();
				handleDelayedImportsAndZeroPageCount();
				// Guid.Empty is passed as the file ID when the image properties are gathered.
				return page.GetPageStream(ID, pageNumber, GetImageDocProperties(Guid.Empty),null);
			}
			catch(Exception e)
			{
				throw new OALException(rsMgr.GetText("FileStmBff"),e);
			}

		}

		public byte[][] GetThumbnailPages(int startPageNumber, int endPageNumber, ThumbnailSize size)
		{	
			try
			{
				TestDocumentView();
				handleDelayedImportsAndZeroPageCount();
				// pageNumbers gets one slot per page in the inclusive range. For example, pages 3
				// to 5 give {3, 4, 5}.
				int[] pageNumbers = new int[endPageNumber - startPageNumber + 1];
				int lcv1 = startPageNumber;
				int lcv2 = 0;
				while (lcv1 <= endPageNumber)
				{
					pageNumbers[lcv2] = lcv1;
					lcv1++;
					lcv2++;
				}

                RenditionService ps = BaseFactory.GetRenditionService();
                // Rendering is done by the rendition service for this database and version, over
                // the start-to-end range, with the same image properties as GetPage.
                byte[][] result = ps.GetRenderedThumbnailPages(DB.ID, versionID, startPageNumber, endPageNumber, size, GetImageDocProperties(Guid.Empty), null);
				return result;
			}
			catch(Exception e)
			{
				// Rendering and permission failures alike surface as ThumbnailRenderError, with
				// the cause as the inner exception.
				throw new OALException(rsMgr.GetText("ThumbnailRenderError"), e);
			}
		}

		internal Guid[] GetMarkedAsDeletedDocumentIDs(Guid containerID)
		{
			DataColumn[] searchCols = {typedDS.fvw_Documents.FolderIDColumn,
									  typedDS.fvw_Documents.MarkedAsDeletedColumn};
			// Both filters are formatted literals and line up by position with searchCols. The
			// folder must match and MarkedAsDeleted must be true.
			string[] values = {FormatLiteral(containerID), FormatLiteral(true)};

			// The IDs returned are version IDs, one per matching row of fvw_Documents.
			return GetIDs((DataTable)typedDS.fvw_Documents, typedDS.fvw_Documents.VersionIDColumn, searchCols, values, null);
		}

		internal Guid[] GetMarkedAsDeletedDocumentIDsForDatabase()
		{

			DataColumn[] searchCols = { typedDS.fvw_Documents.MarkedAsDeletedColumn };
			// This is the same query as the per-folder one, without the folder filter, so it
			// covers the whole database.
			string[] values = { FormatLiteral(true) };

			return GetIDs((DataTable)typedDS.fvw_Documents, typedDS.fvw_Documents.VersionIDColumn, searchCols, values,
			              null);
		}

		internal DataSet GetDocuments(Guid containerID, string typeNameOrID, string sortField, int maxRowCount, bool allVersions, bool useSpecialVersionSort, bool getCount, out long count)
		{
			// RowLimit is instance state that this method changes. The finally block puts back the
			// caller's value even when an exception is thrown.
			int savedRowLimit = RowLimit;
			try
			{
				DataSet dataSet = new DataSet("GetDocuments");

				// The type can be given by name or by ID. An unknown one gives Guid.Empty, which
				// is reported as TypeNotFound.
				Guid typeIDSearch = GetTypeID(typeNameOrID);
				if ( typeIDSearch == Guid.Empty )
					throw new OALSafeException(rsMgr.GetText("TypeNotFound"));
				// fortisType is a shared field. validateSortField, AddColumnData and
				// SetColumnProperties run later against the type set here.
				fortisType = TypeFactory.GetFactory().GetType(this.DB, typeIDSearch);
				// Must have View permissions to get the data.
				if ( !fortisType.HasPermission(ACL.Permission.View) )
					throw new OALSafeException(rsMgr.GetText("NoViewPerm"));

				//if the type table doesn't exist, this isn't an error.  
				if ( !fortisType.TypeTableExists )
				{
					// A type with no table yet gives an empty table named after the type and a
					// count of 0, not an error.
					dataSet.Tables.Add(fortisType.Name);
					count = 0;
					return dataSet;
				}
				if ( !fortisType.ViewExists )
				{	// create the view if it isn't there
					// The view is created on first use and then flagged, so later calls skip
					// creating it.
					CreateView(fortisType);
					fortisType.ViewExists = true;
				}

				// get the array of columns to select
				DataColumn[] ColumnArray = GetColumnArray(fortisType, ACL.Permission.View);
				String sort;
				// Sort order goes in this priority: the version sort (document ID, then major and
				// minor version, newest first), then a caller field checked against the viewable
				// columns, then most recently modified first.
				if ( useSpecialVersionSort)
					sort = FormatColumnname(typedDS.fvw_DocumentSysColumns.DocumentIDColumn.ColumnName) + ", " +
						FormatColumnname(typedDS.fvw_DocumentSysColumns.MajorVersionColumn.ColumnName) + " DESC, " + 
							FormatColumnname(typedDS.fvw_DocumentSysColumns.MinorVersionColumn.ColumnName) + " DESC";
				else if ( sortField != null && sortField != "" )
					sort = validateSortField(sortField, ColumnArray);
				else
					sort = FormatColumnname(typedDS.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName) + " DESC";
					
				// maxRowCount applies only to the query below. The finally block restores the
				// earlier limit.
				RowLimit = maxRowCount;

				string queryString;
				// Without allVersions, only rows whose Master column is true are returned, which
				// gives one row per document.
				if ( !allVersions  )
					queryString = FormatColumnname(typedDS.fvw_DocumentSysColumns.MasterColumn.ColumnName) + " = " + FormatLiteral(true);
				else
					queryString = null;
										
				// Rows are limited to the folder, and the MarkedAsDeleted column is passed in as
				// well. When getCount is true, the total number of rows comes back through count.
				GetViewableRecords(dataSet, fortisType.ViewName, fortisType.Name, ColumnArray, typedDS.fvw_DocumentSysColumns.FolderIDColumn, FormatLiteral(containerID),
					typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn, sort, true, queryString, getCount, out count);
				if ( !dataSet.Tables.Contains(fortisType.Name) )
					throw new OALException(rsMgr.GetText("TypeNotFound"));

				// populate the checkedout field if filtered to ViewableCheckedOutByMe or ViewableCheckedOutToOthers
				dataSet.Tables[fortisType.Name].Select("["+checkOutColumnName+"] <> '' OR ["+checkOutColumnName+"] <> null");
				// The primary field is shown only if it is the name column or the user may view
				// it. Otherwise the property is set to an empty string so that clients get no
				// hidden column name.
				if ( fortisType.PrimaryField.ColumnViewName == GetNameColumn().ColumnName || fortisType.PrimaryField.HasPermission(ACL.Permission.View) )
					dataSet.Tables[fortisType.Name].ExtendedProperties.Add("PrimaryField", fortisType.PrimaryField.ColumnViewName);
				else
					dataSet.Tables[fortisType.Name].ExtendedProperties.Add("PrimaryField", "");

				typeID = fortisType.ID;
				AddColumnData(dataSet, fortisType.Name, FortisObjectType.DOCUMENT);
				SetColumnProperties(dataSet, fortisType);

				return dataSet;
			}
			finally
			{
				RowLimit = savedRowLimit;
			}
		}

		private string validateSortField(string sortField, DataColumn[] colArray)
		{
			// Matching ignores case because both the input and the captions are upper-cased. For
			// example, "Invoice.Amount desc" becomes "INVOICE.AMOUNT DESC".
			sortField = sortField.Trim().ToUpper();

			bool descending;
			int length = sortField.Length;
			// A trailing " ASC" or " DESC" sets the direction and is cut off. Without one, the
			// sort is ascending.
			if ( sortField.EndsWith(" ASC") )
			{
				descending = false;
				sortField = sortField.Substring(0, length - 4);
			}
			else if ( sortField.EndsWith(" DESC") )
			{
				descending = true;
				sortField = sortField.Substring(0, length - 5);
			}
			else
				descending = false;	// default is ascending

			bool hasTypeName;
			string typeName = fortisType.Name.ToUpper() + ".";
			// A leading "TypeName." prefix is removed, and the match is then limited to columns
			// whose name starts with the type's table name. For example, "INVOICE.AMOUNT" becomes
			// "AMOUNT".
			if ( sortField.StartsWith(typeName) )
			{	// verify the type name
				hasTypeName = true;
				sortField = sortField.Substring(typeName.Length);
			}
			else
				hasTypeName = false;

			bool newColFound = false;
			string typePrefix = fortisType.TableName.ToUpper() + ".";
			// VERSION does not match a single column. It becomes a sort on major and then minor
			// version, and both take the requested direction.
			if ( sortField == "VERSION" )
				return FormatColumnname(typedDS.fvw_DocumentSysColumns.MajorVersionColumn.ColumnName) +
					(descending?" DESC":"") + ", " +
					FormatColumnname(typedDS.fvw_DocumentSysColumns.MinorVersionColumn.ColumnName) + 
					(descending?" DESC":"");
			// Two friendly names are mapped to their real captions before the search: CHECKEDOUTBY
			// becomes "CHECKED OUT BY", and ID becomes VERSIONID.
			switch(sortField)
			{
				case "CHECKEDOUTBY":
					sortField = "CHECKED OUT BY";
					break;
				case "ID":
					sortField = "VERSIONID";
					break;
			}

			if ( hasTypeName )
			{
				foreach ( DataColumn col in colArray )
				{
					// A prefixed name must match both the table prefix and the caption, so a
					// caption shared by system and type columns picks the type's column.
					if ( col.ColumnName.ToUpper().StartsWith(typePrefix) && col.Caption.ToUpper() == sortField )
					{
						sortField = col.ColumnName;
						newColFound = true;
						break;
					}
				}
			}
			else
			{
				foreach ( DataColumn col in colArray )
				{
					if ( col.Caption.ToUpper() == sortField )
					{
						sortField = col.ColumnName;
						newColFound = true;
						break;
					}
				}
			}
			// Captions are turned back into real column names for the SQL sort. A field that
			// matches no viewable column falls back silently to most recently modified first, so
			// no caller text reaches the ORDER BY.
			if ( newColFound )
				return FormatColumnname(sortField) + (descending?" DESC":"");
			else
				return FormatColumnname(typedDS.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName) + " DESC";
		}

		internal DataSet GetDocuments(Guid containerID) 
		{						
			int savedRowLimit = RowLimit;
			try
			{
				// A row limit of 0 is used for this method's queries, while the finally block
				// restores the caller's limit afterwards.
				RowLimit = 0;
				DataSet dt = new DataSet("TypeIDs");
				DataColumn[] returnColumns = {typedDS.fvw_FolderTypes.TypeIDColumn};
				// The first query lists the type IDs linked to the folder. Each type then adds its
				// own table to dataSet.
				GetObjectRecords(dt, typedDS.fvw_FolderTypes, null, returnColumns,
					new DataColumn[] {typedDS.fvw_FolderTypes.FolderIDColumn},
					new string[] {FormatLiteral(containerID)}, true);

				// build a data set to hold the return values
				DataSet dataSet = new DataSet("GetDocuments");

				// add each type to the dataset
				foreach(DataRow dr in dt.Tables[0].Rows)
				{
					Guid typeIDSearch = (Guid)dr[typedDS.fvw_FolderTypes.TypeIDColumn.ColumnName];
					// Verify permissions
					fortisType = TypeFactory.GetFactory().GetType(this.DB, typeIDSearch);
					// Types the user cannot view are skipped, so they do not appear in the result.
					if ( !fortisType.HasPermission(ACL.Permission.View) )
						continue;

					// if the type table doesn't exist, this isn't a error
					if ( !fortisType.TypeTableExists )
						return null;

					if ( !fortisType.ViewExists )
					{	// create the view if it isn't there
						CreateView(fortisType);
						fortisType.ViewExists = true;
					}

					// get the array of columns to select
					DataColumn[] ColumnArray = GetColumnArray(fortisType, ACL.Permission.View);
					// Rows are grouped by document and ordered newest version first.
					String sort = FormatColumnname(typedDS.fvw_DocumentSysColumns.DocumentIDColumn.ColumnName) + ", " +
						FormatColumnname(typedDS.fvw_DocumentSysColumns.MajorVersionColumn.ColumnName) + " DESC, " + 
						FormatColumnname(typedDS.fvw_DocumentSysColumns.MinorVersionColumn.ColumnName) + " DESC";
					long dummyCount;
					GetViewableRecords(dataSet, fortisType.ViewName, fortisType.Name, ColumnArray, typedDS.fvw_DocumentSysColumns.FolderIDColumn, FormatLiteral(containerID),
						typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn, sort, true, null, false, out dummyCount);

					// Tables with no rows are removed, so the result holds only types that have
					// documents in the folder.
					if ( dataSet.Tables[fortisType.Name].Rows.Count == 0 )
					{
						dataSet.Tables.Remove(fortisType.Name);
						continue;
					}

					// populate the checkedout field if filtered to ViewableCheckedOutByMe or ViewableCheckedOutToOthers
					dataSet.Tables[fortisType.Name].Select("["+checkOutColumnName+"] <> '' OR ["+checkOutColumnName+"] <> null");

					if ( fortisType.PrimaryField.ColumnViewName == GetNameColumn().ColumnName
						|| fortisType.PrimaryField.HasPermission(ACL.Permission.View) )
						dataSet.Tables[fortisType.Name].ExtendedProperties.Add("PrimaryField", fortisType.PrimaryField.ColumnViewName);
					else
						dataSet.Tables[fortisType.Name].ExtendedProperties.Add("PrimaryField", "");

					typeID = fortisType.ID;
					AddColumnData(dataSet, fortisType.Name, FortisObjectType.DOCUMENT);
					SetColumnProperties(dataSet, fortisType);
				}
				return dataSet;
			}
			finally
			{
				RowLimit = savedRowLimit;
			}
		}

		public DataSet GetMarkedAsDeletedDocuments(Guid containerID)
		{
			int savedRowLimit = RowLimit;
			try
			{
				// A row limit of 0 is used for this method's queries, while the finally block
				// restores the caller's limit afterwards.
				RowLimit = 0;
				DataSet dt = new DataSet("TypeIDs");
				DataColumn[] returnColumns = { typedDS.fvw_FolderTypes.TypeIDColumn};
				GetObjectRecords(dt, typedDS.fvw_FolderTypes, null, returnColumns,
					new DataColumn[] { typedDS.fvw_FolderTypes.FolderIDColumn},
					new string[] { FormatLiteral(containerID)}, true);

				// build a data set to hold the return values
				DataSet dataSet = new DataSet("GetDocuments");

				// add each type to the dataset
				foreach (DataRow dr in dt.Tables[0].Rows)
				{
					Guid typeIDSearch = (Guid)dr[typedDS.fvw_FolderTypes.TypeIDColumn.ColumnName];
					// Verify permissions
					fortisType = TypeFactory.GetFactory().GetType(this.DB, typeIDSearch);
					if (!fortisType.HasPermission(ACL.Permission.View))
						continue;

					// Unlike GetDocuments(containerID), a type with no table is skipped here, and
					// the other types are still returned.
					if (!fortisType.TypeTableExists)
						continue;

					if (!fortisType.ViewExists)
					{	// create the view if it isn't there
						CreateView(fortisType);
						fortisType.ViewExists = true;
					}

					// get the array of columns to select
					DataColumn[] ColumnArray = GetColumnArray(fortisType, ACL.Permission.View);
					String sort = FormatColumnname(typedDS.fvw_DocumentSysColumns.DocumentIDColumn.ColumnName) + ", " +
									FormatColumnname(typedDS.fvw_DocumentSysColumns.MajorVersionColumn.ColumnName) + " DESC, " + 
									FormatColumnname(typedDS.fvw_DocumentSysColumns.MinorVersionColumn.ColumnName) + " DESC";

					RowLimit = 0;
					// This query selects the folder's rows that are marked as deleted.
					GetViewableMarkedAsDeletedRecords(dataSet, fortisType.ViewName, fortisType.Name, ColumnArray, typedDS.fvw_DocumentSysColumns.FolderIDColumn,
						FormatLiteral(containerID), typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn, sort);

					if (dataSet.Tables[fortisType.Name].Rows.Count == 0)
					{
						dataSet.Tables.Remove(fortisType.Name);
						continue;
					}

					if (fortisType.PrimaryField.ColumnViewName == GetNameColumn().ColumnName
						|| fortisType.PrimaryField.HasPermission(ACL.Permission.View))
						dataSet.Tables[fortisType.Name].ExtendedProperties.Add("PrimaryField", fortisType.PrimaryField.ColumnViewName);
					else
						dataSet.Tables[fortisType.Name].ExtendedProperties.Add("PrimaryField", "");

					SetColumnProperties(dataSet, fortisType);

					typeID = fortisType.ID;
					AddColumnData(dataSet, fortisType.Name, FortisObjectType.DOCUMENT);

					// This runs after SetColumnProperties and AddColumnData, so DateDeleted is
					// shown even if those calls hid it. The flag is changed only when a Hidden
					// entry already exists.
					foreach (DataColumn col in dataSet.Tables[fortisType.Name].Columns)
					{
						if (col.ColumnName == typedDS.fvw_DocumentSysColumns.DateDeletedColumn.ColumnName &&
								col.ExtendedProperties.Contains("Hidden"))
							col.ExtendedProperties["Hidden"] = false;
					}
				}
				return dataSet;
			}
			finally
			{
				RowLimit = savedRowLimit;
			}

		}

		public void PurgeDocumentsInDB()
		{
			// Every version marked as deleted in the database is collected and then purged with
			// the Everything option.
			Guid[] docIDs = GetMarkedAsDeletedDocumentIDsForDatabase();
			//No need to worry about it deleting native children, because those would return versions > 0
			Purge(docIDs, false, MultiSelectOptions.FilteredDB, null, PurgeOptions.Everything);
		}

		private void SetPrimaryField(DataRow row)
		{
			string newName = "";
			// The rule for showing the primary field is the same one the listing methods use.
			if (this.FortisTYPE.PrimaryField.ColumnViewName == this.GetNameColumn().ColumnName ||
				 this.FortisTYPE.PrimaryField.HasPermission(ACL.Permission.View))
			{
				newName = this.FortisTYPE.PrimaryField.ColumnViewName;
				// ObjectName is filled from the row only when it is still empty, the column is
				// present, and the value is not DBNull.
				if (this.objectData.Tables[0].Columns.Contains(newName) && this.ObjectName == "" &&
					 row[newName] != DBNull.Value)
				{
					this.ObjectName = row[newName].ToString();
				}
			}
			// ExtendedProperties.Add throws on a key that is already there, so an existing entry
			// is overwritten instead.
			if (this.objectData.Tables[0].ExtendedProperties.Contains("PrimaryField"))
				this.objectData.Tables[0].ExtendedProperties["PrimaryField"] = newName;
			else
				this.objectData.Tables[0].ExtendedProperties.Add("PrimaryField", newName);
		}

		internal void getQueryFieldGroupData(DataSet dataSet, FortisType type, ArrayList fieldSelectList)
		{
			// fortisType is set here because getFolderFieldGroupData reads the field, not a
			// parameter.
			fortisType = type;
			DataTable docTable = dataSet.Tables[type.Name];
			// The index of the VersionID column tells GetRecords where to find each document row's
			// version ID, and these IDs link field-group rows to documents.
			getFolderFieldGroupData(dataSet, docTable.Rows,
				docTable.Columns.IndexOf(typedDS.fvw_DocumentSysColumns.VersionIDColumn.ColumnName), fieldSelectList);
			SetColumnProperties(dataSet, type);
		}

		private bool fieldInSelectList(Guid fieldID, ArrayList fieldSelectList)
		{
			// A null select list means every field is selected.
			return fieldSelectList == null || fieldSelectList.Contains(fieldID);
		}

		private void getFolderFieldGroupData(DataSet dataSet, DataRowCollection inRows, int index, ArrayList fieldSelectList)
		{
			if ( fortisType == null )
				return;
			ArrayList fgs = fortisType.AllFieldGroups;
			for( int count = 0; count < fgs.Count; count++ )
			{
				FieldGroup fg = (FieldGroup)fgs[count];

				// add the PrimaryKey column
				System.Data.DataTable dt = new System.Data.DataTable(fg.TableName);
				// A field-group table already in dataSet is not queried again, but the code below
				// still tags it and hides its key columns.
				if (!dataSet.Tables.Contains(fg.TableName))
				{
					bool hasPermission = false;
					// The primary key and version ID columns come first. That makes dt.Columns[1]
					// the version ID column passed to GetRecords as the link.
					dt.Columns.Add(typedDS.FLDGRPu.PrimaryKeyColumn.ColumnName);
					dt.Columns.Add(typedDS.FLDGRPu.VersionIDColumn.ColumnName);
					// add the field columns
					foreach (Field field in fg.Fields)
					{
						if (field.HasPermission(ACL.Permission.View) && fieldInSelectList(field.ID, fieldSelectList))
						{
							dt.Columns.Add(field.ColumnName);
							hasPermission = true;
						}
					}

					// A group is queried only if at least one of its fields is both viewable and
					// selected. Otherwise no table is added for it.
					if (hasPermission)
					{
						string sortField = null;
						bool descending = false;

						DataColumn[] allColumns = new DataColumn[dt.Columns.Count];
						for (int i = 0; i < dt.Columns.Count; i++)
						{
							allColumns[i] = dt.Columns[i];
						}
						GetRecords(dataSet, dt, fg.TableName, allColumns, sortField, descending, dt.Columns[1], inRows, index);
					}
				}

				if (dataSet.Tables.Contains(fg.TableName))
				{
					DataTable runtimeDT = dataSet.Tables[fg.TableName];
					// Each table is tagged with its type and its group's display name, and
					// existing tags are overwritten so that no duplicate key is added.
					if (runtimeDT.ExtendedProperties.Contains("Type"))
						runtimeDT.ExtendedProperties["Type"] = this.fortisType.Name;
					else
						runtimeDT.ExtendedProperties.Add("Type", this.fortisType.Name);
					if (runtimeDT.ExtendedProperties.Contains("DisplayName"))
						runtimeDT.ExtendedProperties["DisplayName"] = fg.Name;
					else
						runtimeDT.ExtendedProperties.Add("DisplayName", fg.Name);

					if (runtimeDT.Columns.Contains(typedDS.FLDGRPu.VersionIDColumn.ColumnName))
					{
						DataColumn col = runtimeDT.Columns[typedDS.FLDGRPu.VersionIDColumn.ColumnName];
						// Both key columns are made read-only and hidden, because they only link
						// rows and are not user data.
						col.ReadOnly = true;
						if (col.ExtendedProperties.Contains("Hidden"))
							col.ExtendedProperties["Hidden"] = true;
						else
							col.ExtendedProperties.Add("Hidden", true);
					}
					if (runtimeDT.Columns.Contains(typedDS.FLDGRPu.PrimaryKeyColumn.ColumnName))
					{
						DataColumn col = runtimeDT.Columns[typedDS.FLDGRPu.PrimaryKeyColumn.ColumnName];
						col.ReadOnly = true;
						if (col.ExtendedProperties.Contains("Hidden"))
							col.ExtendedProperties["Hidden"] = true;
						else
							col.ExtendedProperties.Add("Hidden", true);
					}
				}
			}
		}

		public void DeleteFilePage(int pageNumber, bool isIndex, bool pageOperation)
		{
			TestDocumentModify();
			// make sure that both data tables are in the dataset. FTBPageInfo is needed by main rule
			typedDS.Clear();
			typedDS = (DocumentDS) GetDataSetRecords(typedDS, new System.Data.DataTable[] { typedDS.FTBDocumentVersion, typedDS.FTBPageInfo },
															typedDS.FTBDocumentVersion.VersionIDColumn,
															FormatLiteral(versionID));


			// When pageOperation is true, deleting the only remaining file is refused, so at least
			// one page-info row stays.
			if (typedDS.FTBPageInfo.Rows.Count == 1 && pageOperation)
				throw new OALSafeException(rsMgr.GetText("LastPageDeleteError"));

			// remove the date deleted
			DocumentDS.FTBDocumentVersionRow docVersionRow = typedDS.FTBDocumentVersion[0];
			// DateDeleted is cleared unless the document is itself marked as deleted.
			if ( !markedAsDeleted )
				docVersionRow[typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = DBNull.Value;

			// This selects the file whose page range holds pageNumber. For example, a file
			// starting at page 4 with 3 pages covers pages 4 to 6; for page 6, 4<=6 and 4+3=7>6,
			// so it matches. If no row matches, the [0] below throws.
			string querystring = typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName + "<=" + FormatLiteral(pageNumber) + " AND " +
				typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName + " + " + typedDS.FTBPageInfo.NumberOfPagesColumn.ColumnName + " > " +
				FormatLiteral(pageNumber);

			DocumentDS.FTBPageInfoRow pageRow = typedDS.FTBPageInfo.Select(querystring)[0] as DocumentDS.FTBPageInfoRow;

			ResetDeleteSeqPageNumbers(pageRow);

			// The page count drops by all pages of the file, not just one, because the whole file
			// is removed.
			docVersionRow.PageCount = docVersionRow.PageCount - pageRow.NumberOfPages;

			DocumentDS.FTBAuxFileRow[] auxFileRows =
				typedDS.FTBAuxFile.Select(typedDS.FTBPageInfo.FileIDColumn.ColumnName + "=" + FormatLiteral(pageRow.FileID)) as DocumentDS.FTBAuxFileRow[];
			foreach (DocumentDS.FTBAuxFileRow auxFileRow in auxFileRows)
				typedDS.FTBAuxFile.Rows.Remove(auxFileRow);

			string filePath = getFolderPathAndSetStorageID() + "\\" + pageRow.FileName;
			// a checked-out working version shares the stored files of the version it came from:
			// the file goes only when no other version's page names it
			if (File.Exists(filePath) && GetAdoHelper(DB.DbProvider).ExecuteDataset(DB.ConnectString, CommandType.Text, "SELECT FileID FROM FTBPageInfo WHERE FileName = @fileName", GetParameter("@fileName", pageRow.FileName)).Tables[0].Rows.Count < 2)
			{
				// The attributes are reset first because File.Delete fails on a read-only file.
				File.SetAttributes(filePath, FileAttributes.Normal);
				File.Delete(filePath);
			}

			if ( fortisType.Fulltext )
			{	// delete the FT records
				Guid fileID = pageRow.FileID;
				FullText ft = new FullText();
				string tempPath = FullTextEngine.GetWorkingPath();
				// The full-text working file for a page is named after its file ID with .txt,
				// inside the engine's working path.
				string fullText = tempPath + fileID.ToString() + ".txt";

				ft.RemoveFullTextIndex(fullText, this.DB.ID, this.FortisTYPE.ID, this.ID, fileID);
			}

			// Delete the aux-files, page-details, and page-info records
			if ( auxFileRows.Length > 0 )
				DeleteDataTableRecords(new System.Data.DataTable[] { typedDS.FTBAuxFile });
			AnnotationsDS annotationsDS = new AnnotationsDS();
			// Annotation, detail and aux records keyed by the file ID are deleted before the
			// page-info row they belong to.
			DeleteDataTableRecords(annotationsDS.FTBPageAnnotation.TableName, annotationsDS.FTBPageAnnotation.FileIDColumn.ColumnName, this.FormatLiteral(pageRow.FileID));
			DeleteDataTableRecords(typedDS.FTBPageDetails.TableName, typedDS.FTBPageDetails.FileIDColumn.ColumnName, this.FormatLiteral(pageRow.FileID));
			DeleteDataTableRecords(typedDS.FTBPageInfo.TableName, typedDS.FTBPageInfo.FileIDColumn.ColumnName, this.FormatLiteral(pageRow.FileID));
			// Update the DocVersion and PageInfo
			UpdateDataTableRecords(new System.Data.DataTable[] { typedDS.FTBDocumentVersion, typedDS.FTBPageInfo });
			// The local row is removed only after the database update, so the renumbered rows
			// saved above still include it during that update.
			typedDS.FTBPageInfo.Rows.Remove(pageRow);
			// remove the page from the local copy of the page info

			updateTimestamp();
		}

		private void DeleteFilePages(Guid[] fileIDs)
		{
			FileDataInfo[] fileDataInfo = this.GetFileDataInfo();
			// Files are handled in page order. Each deletion moves later files down, and pageCount
			// tracks how far.
			Array.Sort(fileDataInfo, (x, y) => x.sequentialPageNum.CompareTo(y.sequentialPageNum));
			int pageCount = 0;
			int seqPageNumber;
			foreach (FileDataInfo fileInfo in fileDataInfo)
			{
				foreach (Guid fileID in fileIDs)
				{
					if (fileInfo.FileID == fileID)
					{
						// This changes the original start page into its current one. For example,
						// with files at pages 1 (2 pages) and 4, after the first is deleted the
						// second is looked for at 4-2=2.
						seqPageNumber = fileInfo.sequentialPageNum - pageCount;
						// pageOperation is true, so deleting the last remaining file throws.
						// ReplaceDocWithNewDoc avoids this by inserting the new files before it
						// deletes.
						DeleteFilePage(seqPageNumber, true, true);
						pageCount = pageCount + fileInfo.numOfPages;
						break;
					}
				}
			}
		}
		///<summary>
		/// Extracts out the attachments on a PDF page and ads them to the end of the Document
		///</summary>
		/// <returns></returns>
		public Guid[] ExtractAttachmentsAndInsert(int pageNumber)
		{
			TestDocumentModify();
			// This uses the page-info rows already held in typedDS. The query selects the file
			// whose page range holds pageNumber, and the [0] throws if none does.
			string queryString = typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName + "<=" + FormatLiteral(pageNumber) + " AND " +
				typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName + " + " + typedDS.FTBPageInfo.NumberOfPagesColumn.ColumnName + " > " +
				FormatLiteral(pageNumber);
			DocumentDS.FTBPageInfoRow pageRow = typedDS.FTBPageInfo.Select(queryString)[0] as DocumentDS.FTBPageInfoRow;
			FileDataInfo[] fileDataInfoCollection = GetFileDataInfo();
			string[] fileDestination = new string[fileDataInfoCollection.Length];
			int pageRowIndex = -1;
			for (int fileIndex = 0; fileIndex < fileDestination.Length; fileIndex++)
			{
				// Each file's full storage path is built, and the index of the file holding the
				// page is noted by storage name. It stays -1 when no name matches.
				fileDestination[fileIndex] = fileDataInfoCollection[fileIndex].storagePath + "\\" + fileDataInfoCollection[fileIndex].storageName;
				if (pageRow.FileName == fileDataInfoCollection[fileIndex].storageName)
				{
					pageRowIndex = fileIndex;
				}
			}
			List<string> tempFiles = new List<string>();
			// The extraction returns the new ordered list of files for the document and adds any
			// scratch files it makes to tempFiles.
			fileDestination = extractAttachments(fileDestination, pageRowIndex, tempFiles);
			Guid[] newPagesInserted = ReplaceDocWithNewDoc(fileDestination);
			// Temporary files are deleted only after ReplaceDocWithNewDoc has read them into the
			// document.
			DeleteTempFiles(tempFiles);
			return newPagesInserted;
		}

		public Guid[] ExtractEmbeddedImagesAndInsert(int pageNumber)
		{
			TestDocumentModify();
			// This uses the page-info rows already held in typedDS. The query selects the file
			// whose page range holds pageNumber, and the [0] throws if none does.
			string queryString = typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName + "<=" + FormatLiteral(pageNumber) + " AND " +
				typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName + " + " + typedDS.FTBPageInfo.NumberOfPagesColumn.ColumnName + " > " +
				FormatLiteral(pageNumber);
			DocumentDS.FTBPageInfoRow pageRow = typedDS.FTBPageInfo.Select(queryString)[0] as DocumentDS.FTBPageInfoRow;
			FileDataInfo[] fileDataInfoCollection = GetFileDataInfo();
			string[] fileDestination = new string[fileDataInfoCollection.Length];
			int pageRowIndex = -1;
			for (int fileIndex = 0; fileIndex < fileDestination.Length; fileIndex++)
			{
				// Each file's full storage path is built, and the index of the file holding the
				// page is noted by storage name. It stays -1 when no name matches.
				fileDestination[fileIndex] = fileDataInfoCollection[fileIndex].storagePath + "\\" + fileDataInfoCollection[fileIndex].storageName;
				if (pageRow.FileName == fileDataInfoCollection[fileIndex].storageName)
				{
					pageRowIndex = fileIndex;
				}
			}
			List<string> tempFiles = new List<string>();
			// The extraction returns the new ordered list of files for the document and adds any
			// scratch files it makes to tempFiles.
			fileDestination = extractEmbeddedImages(fileDestination, pageRowIndex, tempFiles);
			Guid[] newPagesInserted = ReplaceDocWithNewDoc(fileDestination);
			// Temporary files are deleted only after ReplaceDocWithNewDoc has read them into the
			// document.
			DeleteTempFiles(tempFiles);
			return newPagesInserted;
		}

		private void DeleteTempFiles(List<string> tempFiles)
		{
			foreach (string tempFile in tempFiles)
			{
				File.Delete(tempFile);
			}
		}

		public Guid[] ReplaceDocWithNewDoc(string[] filePath)
		{
			PageLocation insertLocationToUse = PageLocation.Before;
			// The old file IDs are read before any insert, so that only the old files are deleted
			// at the end.
			Guid[] fileIDsToRemove = GetFileIDs();
			Guid[] newFilesInserted = new Guid[filePath.Length];
			int fileIndex = 0;
			// New files are inserted before the old content, starting at page 1, and each one
			// starts right after the pages of the file before it. For example, files with 3 and 2
			// pages start at pages 1 and 4.
			int newSeqPageNumber = 1;
			foreach (string filePathToUpload in filePath)
			{
				int numberOfPages = 0;
				byte[] fileContents = File.ReadAllBytes(filePathToUpload);
				// The returned file IDs are in the same order as filePath.
				newFilesInserted[fileIndex] = InsertFilePage(fileContents, Path.GetFileName(filePathToUpload), StorageType.FILESYSTEM, CaptureSource.TEXT, "", newSeqPageNumber, insertLocationToUse, out numberOfPages);
				newSeqPageNumber = newSeqPageNumber + numberOfPages;
				fileIndex++;
			}
			// The old files are deleted only after every new file is in, so the document keeps
			// pages throughout and the last-page check in DeleteFilePage does not trip.
			DeleteFilePages(fileIDsToRemove);
			return newFilesInserted;
		}
	}
}

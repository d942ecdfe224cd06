using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Transactions;

using DORLERIA.FortisBlue.Server.DataContracts;
using System.IO;
using PDFNet = pdftron.PDF;
using DORLERIA.Fortis.OAL.Internal;
using DocumentFormat.OpenXml.ExtendedProperties;
using DORLERIA.FortisBlue.OAL.FullText;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal 
{
	public partial class Document : TypedObjectBase
	{

		/// <summary>
		/// Internally used to update the last modified date/time of 
		/// the current document.
		/// </summary>
		private void updateLastModified()
		{
			DocumentDS.FTBDocumentVersionDataTable t = typedDS.FTBDocumentVersion;
			String[] columns = {typedDS.FTBDocumentVersion.DateModifiedColumn.ColumnName};
			String[] vals = {FormatLiteral(DateTime.UtcNow)};
			String[] ids = {typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName};
			// Only the row for this.versionID gets the new DateModified. The value is UTC, so
			// readers must not treat it as local time.
			UpdateDataTableRecords(t,columns,vals,ids,new String[] {FormatLiteral(this.versionID)});
		}

		///<summary>
		///Returns and collection of all the PageDetails related to the 
		///this document.
		///</summary>
		public ArrayList GetPageDetails()
		{
			return this.page.GetPageDetailsList();
		}



		///<summary>
		///Updates the document with the new PageDetails information, replacing
		///the previous information.
		///</summary>
		public void UpdatePageDetails(PageDetail[] pageDetails)
		{
			//test
			this.TestDocumentModify();

			try 
			{
				// The page details are saved inside the transaction, but the timestamp update runs
				// after Complete and outside the scope. Any failure in either is rethrown as
				// ErrSaveFilePageDetails.
				using(TransactionScope trans = new TransactionScope(scopeOption, options))
				{
					//update page details
					this.page.UpdatePageDetails(pageDetails);
					
					trans.Complete();
				}

				//update last modified info
				this.updateTimestamp();
			}
			catch(Exception e)
			{
				throw new OALException(rsMgr.GetText("ErrSaveFilePageDetails"),e);
			}
		}

		#region Internal Methods
		/// <summary>
		/// Moves the Docs in a folder to destination folder.
		/// Rule: Included LOG(delete/Purge) file also.
		/// Rule: If destination db & source DB are same then log(puge) files remain at source location only.
		/// Rule: If destination db & source DB are different then log(puge) files move to destination location with copied document.
		/// </summary>
		/// <param name="sourceFolderID">Source folder ID</param>
		/// <param name="destFolderID">Destiantion Folder ID</param>
		/// <param name="destDBID">Destination database's ID</param>
		/// <param name="failureOptions">file Options if something goes wrong</param>
		/// <param name="copiedFiles">In case of failureOptions is SkipFileCopy.
		/// Provide a list of result changes done.  
		/// Will be used in a rollback.</param>
		/// <param name="MoveFiles">Determines whether to delete the source files after a successful copy.</param>
		internal void MoveDocsInFolder(Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, ArrayList copiedFiles, bool MoveFiles, out bool fileMoveException)
		{
			fileMoveException = false;
			string orgpath;
			string newpath;
			Guid[] docIDs;
			Document doc;
			Database destdb;
			Guid[] docIDs1;
			int iError = 0;
			Document newdoc = null;
			// In the same database only the folder location changes and rows are kept. When the
			// databases differ, each document is recreated in the destination and purged from the
			// source.
			if (destDBID.Equals(this.DB.ID)) //Same DB
			{
				// An empty destination folder ID makes the same-database branch a no-op.
				if (destFolderID != Guid.Empty)
				{
					//get doc ids in the source folder
					docIDs = this.GetIDs(this.typedDS.fvw_Documents,this.typedDS.fvw_Documents.VersionIDColumn, this.typedDS.fvw_Documents.FolderIDColumn, FormatLiteral(sourceFolderID));
					foreach (Guid versionID in docIDs)
					{
						doc = DocumentFactory.GetFactory().GetDocument(this.DB, versionID);
						orgpath = doc.Container.GetPath();
						try
						{
							// The call passes sourceFolderID as the target folder rather than
							// destFolderID.
							doc.UpdateFolderLocation(sourceFolderID, MoveFiles, failureOptions, copiedFiles);
							newpath = doc.Container.GetPath();
							if (doc.IsMaster)
							{
								// The audit entry is written against this document's path, not the
								// moved doc's. It is written only for the master version, so a
								// document with several versions is audited once.
								base.AuditDBEvent(ObjectTypes.Document,this.GetPath(),new String[] {"Location"},new String[] {newpath},new String[] {orgpath},FortisBlue.Server.DataContracts.AuditEvent.FileMove,true);
							}
						}
						catch (Exception er)
						{
							throw new OALException("RecordMoveException", er);
						}
					}
				}
			}
			else //Move Doc across DBs
			{
				//Destination database
				destdb = DatabaseFactory.GetFactory().GetDatabase(destDBID,this.DB.User);

				//source doc in souce folder
				docIDs1 = GetDocumentIDsInFolder(sourceFolderID);
				foreach (Guid docid in docIDs1)
				{
					// iError is reset per document. Once any document reports a copy failure,
					// fileMoveException stays true for the whole folder.
					iError = 0;
					// A fresh Document is made for each source document so its FullTextFiles and
					// FullTextTypeIDs start empty. Those lists are filled by MoveAcrossDBs and
					// then read back below.
					newdoc = new Document(this.DB);
					newdoc.FullTextFiles = new List<FullTextIndexFileInfo>();
					newdoc.FullTextTypeIDs = new List<Guid>();
					newdoc.MoveAcrossDBs(docid, destFolderID, destdb, failureOptions, MoveFiles, copiedFiles, ref iError);
					if (newdoc.FullTextFiles.Count > 0)
					{
						for (int i = 0; i < newdoc.FullTextFiles.Count; i++)
						{
							// Full-text files from every moved document are gathered in
							// _listOfFiles. Each TypeID is recorded once in _typeToMoveOrPurge, so
							// type IDs stay distinct while files may repeat.
							_listOfFiles.Add(newdoc.FullTextFiles[i]);
							if (!_typeToMoveOrPurge.Contains(newdoc.FullTextFiles[i].TypeID))
							{
								_typeToMoveOrPurge.Add(newdoc.FullTextFiles[i].TypeID);

							}
						}
					}
					if (iError > 0) 
					{
						fileMoveException = true;
					}

				}
			}
		}

		internal bool MoveDocument (Guid[] documentIDs, Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, ArrayList copiedFiles, bool MoveFiles)
		{

			bool fileMoveException = false;
			Database databse =  DatabaseFactory.GetFactory().GetDatabase(destDBID, this.DB.User);
			ContainerBase container;
			
			// The inbox database keeps its containers as Inboxes rather than Folders.
			// TestFolderAdd checks add rights on the right container kind before anything is
			// moved.
			if (databse.ID == InboxFactory.GetInboxDatabaseID())
			{
				container = new Inboxes(databse, destFolderID);
			}
			else
			{
				container = new Folder(databse, destFolderID);
			}
			this.TestFolderAdd(container);
			
			//test that document can have the same fields in destination doctypes 
			FortisType destinationType = TypeFactory.GetFactory().GetType(databse, this.typeID);
			this.TestSetFieldsInDocType(destinationType);
			
			// The data move and any file bookkeeping happen inside one transaction scope. An
			// exception before Complete rolls back the database changes made in it.
			using(TransactionScope trans = new TransactionScope(scopeOption, options))
			{
				this.MoveDocumentData(documentIDs, sourceFolderID, destFolderID, destDBID, failureOptions, copiedFiles, MoveFiles, out fileMoveException);
				trans.Complete();
			}
			return !fileMoveException;
		}

		/// <summary>
		/// To move documents from Sourcefolder to Destinationfolder.
		/// Rule: check at least 1 document or more are in DocIDs array and related to source folder.
		/// Rule: All documents must have same documenttypeosing and destinationfolder must be allowed fields in destinationdb.
		/// </summary>
		/// <param name="documentIDs">document ids</param>
		/// <param name="sourceFolderID">ContainerBase the documents are coming from</param>
		/// <param name="destFolderID">ContainerBase to move the documents into</param>
		/// <param name="destDBID">destination folder's parentdatabase id</param>
		/// <param name="failureOptions">Options to use in the event of a failure</param>
		/// <param name="MoveFiles">Determines whether to delete the source files after a successful copy.</param>
		public bool MoveDocument (Guid[] documentIDs, Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, bool MoveFiles)
		{
			_listOfFiles = new List<FullTextIndexFileInfo>();

			Database databse =  DatabaseFactory.GetFactory().GetDatabase(destDBID, this.DB.User);
			ContainerBase container;

			if (databse.ID == InboxFactory.GetInboxDatabaseID())
			{
				container = new Inboxes(databse, destFolderID);
			}
			else
			{
				container = new Folder(databse, destFolderID);
			}
			this.TestFolderAdd(container);
			this._typeToMoveOrPurge = new List<Guid>();
			bool fileMoveException = false;
			//test that document can have the same fields in destination doctypes 
			FortisType destinationType = TypeFactory.GetFactory().GetType(databse, this.typeID);
			// Creating a document of the destination type is a test only. If the destination type
			// cannot be built, the move fails here before the transaction starts.
			Document testDoc = new Document(databse);
			testDoc.CreateType(destinationType);

			using(TransactionScope trans = new TransactionScope(scopeOption, options))
			{
				ArrayList copiedFiles = new ArrayList();
				// An empty destination folder means the destination database's root folder. It is
				// resolved to a real ID before the move.
				if (destFolderID.Equals(Guid.Empty))
				{
					Database destDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, this.DB.User);
					Folder destinationFolder = new Folder(destDB);
					destFolderID = destinationFolder.GetDatabaseFolderID();
				}
				
				this.MoveDocumentData(documentIDs, sourceFolderID, destFolderID, destDBID, failureOptions, copiedFiles, MoveFiles, out fileMoveException);
				trans.Complete();
			}
			return !fileMoveException;
		}

		/// <summary>
		/// To be called for moving documents to destination folder from source folder in background queue.
		/// Rule: check at least 1 document or more are in DocIDs array and related to source folder.
		/// Rule: All documents must have same documenttypeosing and destinationfolder must be allowed fields in destinationdb.
		/// </summary>
		/// <param name="documentIDs">document ids</param>
		/// <param name="sourceFolderID">ContainerBase the documents are coming from</param>
		/// <param name="destFolderID">ContainerBase to move the documents into</param>
		/// <param name="destDBID">destination folder's parentdatabase id</param>
		/// <param name="failureOptions">Options to use in the event of a failure</param>
		/// <param name="MoveFiles">Determines whether to delete the source files after a successful copy.</param>
		public bool MoveDocumentForQueue(Guid[] documentIDs, Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, bool MoveFiles)
		{
			_listOfFiles = new List<FullTextIndexFileInfo>();

			Database databse = DatabaseFactory.GetFactory().GetDatabase(destDBID, this.DB.User);
			ContainerBase container;

			if (databse.ID == InboxFactory.GetInboxDatabaseID())
			{
				container = new Inboxes(databse, destFolderID);
			}
			else
			{
				container = new Folder(databse, destFolderID);
			}
			this.TestFolderAdd(container);
			this._typeToMoveOrPurge = new List<Guid>();
			bool fileMoveException = false;

			ArrayList copiedFiles = new ArrayList();
			if (destFolderID.Equals(Guid.Empty))
			{
				Database destDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, this.DB.User);
				Folder destinationFolder = new Folder(destDB);
				destFolderID = destinationFolder.GetDatabaseFolderID();
			}

			// Unlike MoveDocument, no TransactionScope wraps this call. Each queued move commits
			// as its own steps run.
			this.MoveDocumentDataForQueue(documentIDs, sourceFolderID, destFolderID, destDBID, failureOptions, copiedFiles, MoveFiles, out fileMoveException);
			return !fileMoveException;			
		}

		/// <summary>
		/// Proforms the database inserts and moves files
		/// </summary>
		/// <param name="versionIDs">the array of version ids, which are the documents being moved</param>
		/// <param name="sourceFolderID">the folder being moved from</param>
		/// <param name="destFolderID">the folder being moved to</param>
		/// <param name="destDBID">the id of the destination database</param>
		/// <param name="failureOptions">Options to use in the event of a failure</param>
		/// <param name="copiedFiles">In case of failureOptions is SkipFileCopy.
		/// Provide a list of result changes done.  
		/// Will be used in a rollback.</param>
		/// <param name="MoveFiles">Determines whether to delete the source files after a successful copy.</param>
		private	void MoveDocumentData(Guid[] versionIDs, Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, ArrayList copiedFiles, bool MoveFiles, out bool fileMoveException)
		{
			fileMoveException = false;
			//collect the distinct version ids
			ArrayList oldVersionIDs = new ArrayList();
			ArrayList pAL = new ArrayList();
			ArrayList cAL = new ArrayList();
			int iError = 0;
			// Duplicate version IDs are dropped, so each document is moved once even if it is
			// listed twice. pAL and cAL are filled here but never read.
			foreach (Guid versionID in versionIDs)
			{
				if (!oldVersionIDs.Contains(versionID))
				{
					oldVersionIDs.Add(versionID);
					pAL.Add(FormatLiteral(versionID));
					cAL.Add(typedDS.FTBDocumentVersion.DocumentIDColumn);
				}
			}
			
			if (this.DB.ID.Equals(destDBID))
			{
				//If we're moving to another folder in the same database just replace the folder ids
				foreach (Guid versionID in oldVersionIDs)
				{
					MoveInDB(versionID, destFolderID, failureOptions, MoveFiles, copiedFiles);
				}
			}
			else
			{
				//insert all document rows
				Database destDB =  DatabaseFactory.GetFactory().GetDatabase(destDBID, this.DB.User);
				foreach (Guid versionID in oldVersionIDs)
				{
					//find documentID for oldVersionID
					Guid docID = GetIDs(this.typedDS.FTBDocumentVersion, this.typedDS.FTBDocumentVersion.DocumentIDColumn, new DataColumn [] {typedDS.FTBDocumentVersion.VersionIDColumn}, new String [] {FormatLiteral(versionID)}, typedDS.FTBDocumentVersion.MasterColumn.ColumnName)[0];

					MoveAcrossDBs(docID, destFolderID, destDB, failureOptions, MoveFiles, copiedFiles, ref iError);
					if (iError > 0) 
					{
						fileMoveException = true;
					}
				}

			}
		}

		/// <summary>
		/// To be called for moving document to destination folder from source folder in background queue.
		/// Collects the distinct version ids.
		/// If DB and destination DB are same then make ParentFolder ID same
		/// If DB and destination DB differ then move across DBs 
		/// </summary>
		/// <param name="versionIDs">the array of version ids, which are the documents being moved</param>
		/// <param name="sourceFolderID">the folder being moved from</param>
		/// <param name="destFolderID">the folder being moved to</param>
		/// <param name="destDBID">the id of the destination database</param>
		/// <param name="failureOptions">Options to use in the event of a failure</param>
		/// <param name="copiedFiles">In case of failureOptions is SkipFileCopy.
		/// Provide a list of result changes done.  
		/// Will be used in a rollback.</param>
		/// <param name="MoveFiles">Determines whether to delete the source files after a successful copy.</param>
		private void MoveDocumentDataForQueue(Guid[] versionIDs, Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, ArrayList copiedFiles, bool MoveFiles, out bool fileMoveException)
		{
			fileMoveException = false;
			ArrayList oldVersionIDs = new ArrayList();
			ArrayList pAL = new ArrayList();
			ArrayList cAL = new ArrayList();
			int iError = 0;
			foreach (Guid versionID in versionIDs)
			{
				if (!oldVersionIDs.Contains(versionID))
				{
					oldVersionIDs.Add(versionID);
					pAL.Add(FormatLiteral(versionID));
					cAL.Add(typedDS.FTBDocumentVersion.DocumentIDColumn);
				}
			}

			if (this.DB.ID.Equals(destDBID))
			{
				//If we're moving to another folder in the same database just replace the folder ids
				foreach (Guid versionID in oldVersionIDs)
				{
					MoveInDB(versionID, destFolderID, failureOptions, MoveFiles, copiedFiles);
				}
			}
			else
			{
				//insert all document rows
				Database destDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, this.DB.User);
				foreach (Guid versionID in oldVersionIDs)
				{
					//find documentID for oldVersionID
					Guid docID = GetIDs(this.typedDS.FTBDocumentVersion, this.typedDS.FTBDocumentVersion.DocumentIDColumn, new DataColumn[] { typedDS.FTBDocumentVersion.VersionIDColumn }, new String[] { FormatLiteral(versionID) }, typedDS.FTBDocumentVersion.MasterColumn.ColumnName)[0];

					MoveAcrossDBsForQueue(docID, destFolderID, destDB, failureOptions, MoveFiles, copiedFiles, ref iError);
					if (iError > 0)
					{
						fileMoveException = true;
					}
				}

			}
		}

		/// <summary>
		/// Move document across folder with same database, all affected documents are not included and log files are always moved to destination location even it is same database.
		/// </summary>
		/// <param name="documentID">Documentid of the document</param>
		/// <param name="destFolderID">Destiantion Folder ID</param>
		/// <param name="failureOptions">file Options if something goes wrong</param>
		/// <param name="MoveFiles">Determines whether to delete the source files after a successful copy.</param>
		/// <param name="copiedFiles">In case of failureOptions is SkipFileCopy.
		/// Provide a list of result changes done.  
		/// Will be used in a rollback.</param>
		private	void MoveInDB(Guid documentID, Guid destFolderID, MultiSelectOptions failureOptions, bool MoveFiles, ArrayList copiedFiles)
		{
			Document doc = DocumentFactory.GetFactory().GetDocument(this.DB, documentID);
			try
			{
				//Try and find the folder we're moving into to test if it exists
				//If not this will cause an exception which will rollback everything
				FolderFactory.GetFactory().GetFolder(this.DB,destFolderID);
				String orgpath = doc.Container.GetPath();
				doc.UpdateFolderLocation(destFolderID, MoveFiles, failureOptions, copiedFiles);
				String newpath = doc.Container.GetPath();
				// ObjectName is set from the moved document so the audit entry carries its name.
				this.ObjectName = doc.GetDocInfo().documentName;
				if(doc.IsMaster)
				{
					base.AuditDBEvent(ObjectTypes.Document,this.GetPath(),new String[] {"Location"},new String[] {newpath},new String[] {orgpath},FortisBlue.Server.DataContracts.AuditEvent.FileMove,true);
				}
			}
			catch (Exception e)
			{
				throw new OALException("FileMoveException",e);
			}
		}

		/// <summary>
		/// Advanced method to move a document from one database to another
		/// </summary>
		/// <param name="documentID">the document to move</param>
		/// <param name="destFolderID">the destination folder</param>
		/// <param name="destDB">the destination database</param>
		/// <param name="failureOptions">what to do when a failure occurs</param>
		/// <param name="MoveFiles">Determines whether to delete the source files after a successful copy.</param>
		/// <param name="copiedFiles">In case of failureOptions is SkipFileCopy.
		/// Provide a list of result changes done.  
		/// Will be used in a rollback.</param>
		/// <param name="iError">In case of failureOptions is SkipFileCopy.
		/// Returns if the files copy failed.</param>
		private void  MoveAcrossDBs(Guid documentID, Guid destFolderID, Database destDB, MultiSelectOptions failureOptions, bool MoveFiles, ArrayList copiedFiles, ref int iError)
		{
			// Cross-database moves are serialized on crossDBMoveLock, so only one document's
			// versions are copied, audited, deleted and purged at a time within this lock. The
			// whole body runs under it, including the factory lookups.
			lock (crossDBMoveLock)
			{
				Guid new_documentID = Guid.Empty;
				bool failFTSmove = false;
				bool sameArchivalPath = false;

				try
				{
					// Versions are read ordered by the master column descending, so for a document
					// whose versions include the master, it is processed first. This holds only if
					// master sorts highest in that column.
					Guid[] versionids = GetIDs(this.typedDS.FTBDocumentVersion, this.typedDS.FTBDocumentVersion.VersionIDColumn, new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn }, new String[] { FormatLiteral(documentID)}, typedDS.FTBDocumentVersion.MasterColumn.ColumnName + " DESC");

					Document newVersion = null;
					Document oldVersion = null;

					//test to make sure that all documents are unlocked
					foreach (Guid versionID in versionids)
					{
						oldVersion = DocumentFactory.GetFactory().GetDocument(this.DB, versionID);
						oldVersion.TestDelete(true);
					}

					//insert all document rows
					foreach (Guid versionID in versionids)
					{
						newVersion = new Document(destDB);
						oldVersion = DocumentFactory.GetFactory().GetDocument(this.DB, versionID);
						FortisType destinationType = TypeFactory.GetFactory().GetType(destDB, oldVersion.typeID);
						this.TestSetFieldsInDocType(destinationType);
						newVersion.master = oldVersion.IsMaster;

						// IndexExistingDocument copies this version's data, pages, history and
						// annotations into the destination and returns the new ID. A failed file
						// copy under SkipFileCopy is reported through iError rather than an
						// exception.
						new_documentID = newVersion.IndexExistingDocument(destFolderID, this.DB, oldVersion.TypeID, oldVersion.ACL_ID, oldVersion.Data, oldVersion.PageDataSet(), oldVersion.HistoryDataSet(), oldVersion.PageAnnotationDataSet(), MoveFiles, failureOptions, copiedFiles, ref iError);

						this.ObjectName = oldVersion.GetDocInfo().documentName;
						String orgpath = oldVersion.Container.GetPath();
						String newpath = newVersion.Container.GetPath();
						if(oldVersion.IsMaster)
						{
							oldVersion.AuditDBEvent(ObjectTypes.Document,oldVersion.GetPath(),new String[] {"Moved To"},new String[] {newpath},null,FortisBlue.Server.DataContracts.AuditEvent.FileMove,true);
							// The destination document is reloaded by its new ID before writing
							// the "Moved From" audit entry. This way the entry is logged against
							// the new document's own path.
							newVersion = DocumentFactory.GetFactory().GetDocument(destDB, new_documentID);
							newVersion.AuditDBEvent(ObjectTypes.Document,newVersion.GetPath(),new String[] {"Moved From"},new String[] {orgpath},null,FortisBlue.Server.DataContracts.AuditEvent.FileMove,true);
						}

						// sameArchivalPath stays true once any version shares the source archival
						// path. It is passed to Purge so that files shared by both locations are
						// handled accordingly.
						if(oldVersion.Container.ArchivalPath == newVersion.Container.ArchivalPath)
						{
							sameArchivalPath = true;
						}
					}

					//delete and purge the old ones
					oldVersion.DeleteUndelete(documentID, MultiSelectOptions.SkipOnFailure, true);
					oldVersion.Purge(documentID, MultiSelectOptions.SkipOnFailure, null, true, sameArchivalPath, PurgeOptions.Document, false, true);
					return;
				}
				catch (Exception e)
				{
					// failFTSmove is never set to true in this method, so the record-move message
					// is the one thrown.
					if(!failFTSmove)
					{
						throw new OALException("RecordMoveException",e);
					}
					else
					{
						throw new OALException("Full text operation errored out while performing move operation." , e);
					}
				}
			}
		}

		/// <summary>
		/// To be called for Advanced method to move a document from one database
		/// to another absent database, folder, unique constraint
		/// and SQL Mssage queue.
		/// </summary>
		/// <param name="documentID">the document to move</param>
		/// <param name="destFolderID">the destination folder</param>
		/// <param name="destDB">the destination database</param>
		/// <param name="failureOptions">what to do when a failure occurs</param>
		/// <param name="MoveFiles">Determines whether to delete the source files after a successful copy.</param>
		/// <param name="copiedFiles">In case of failureOptions is SkipFileCopy.
		/// Provide a list of result changes done.  
		/// Will be used in a rollback.</param>
		/// <param name="iError">In case of failureOptions is SkipFileCopy.
		/// Returns if the files copy failed.</param>
		private void MoveAcrossDBsForQueue(Guid documentID, Guid destFolderID, Database destDB, MultiSelectOptions failureOptions, bool MoveFiles, ArrayList copiedFiles, ref int iError)
		{
			lock (crossDBMoveLock)
			{
				Guid new_documentID = Guid.Empty;
				bool failFTSmove = false;
				bool sameArchivalPath = false;

				try
				{
					// This does the same as MoveAcrossDBs but writes audit entries through
					// AuditDBEventForQueue and uses DeleteUndeleteForQueue. It also passes
					// different trailing flags to Purge for background-queue runs.
					Guid[] versionids = GetIDs(this.typedDS.FTBDocumentVersion, this.typedDS.FTBDocumentVersion.VersionIDColumn, new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn }, new String[] { FormatLiteral(documentID) }, typedDS.FTBDocumentVersion.MasterColumn.ColumnName + " DESC");

					Document newVersion = null;
					Document oldVersion = null;

					//test to make sure that all documents are unlocked
					foreach (Guid versionID in versionids)
					{
						oldVersion = DocumentFactory.GetFactory().GetDocument(this.DB, versionID);
						oldVersion.TestDelete(true);
					}

					//insert all document rows
					foreach (Guid versionID in versionids)
					{
						newVersion = new Document(destDB);
						oldVersion = DocumentFactory.GetFactory().GetDocument(this.DB, versionID);
						FortisType destinationType = TypeFactory.GetFactory().GetType(destDB, oldVersion.typeID);
						this.TestSetFieldsInDocType(destinationType);
						newVersion.master = oldVersion.IsMaster;

						new_documentID = newVersion.IndexExistingDocument(destFolderID, this.DB, oldVersion.TypeID, oldVersion.ACL_ID, oldVersion.Data, oldVersion.PageDataSet(), oldVersion.HistoryDataSet(), oldVersion.PageAnnotationDataSet(), MoveFiles, failureOptions, copiedFiles, ref iError);

						this.ObjectName = oldVersion.GetDocInfo().documentName;
						String orgpath = oldVersion.Container.GetPath();
						String newpath = newVersion.Container.GetPath();
						if (oldVersion.IsMaster)
						{
							oldVersion.AuditDBEventForQueue(ObjectTypes.Document, oldVersion.GetPath(), new String[] { "Moved To" }, new String[] { newpath }, null, FortisBlue.Server.DataContracts.AuditEvent.FileMove);
							newVersion = DocumentFactory.GetFactory().GetDocument(destDB, new_documentID);
							newVersion.AuditDBEventForQueue(ObjectTypes.Document, newVersion.GetPath(), new String[] { "Moved From" }, new String[] { orgpath }, null, FortisBlue.Server.DataContracts.AuditEvent.FileMove);
						}

						if (oldVersion.Container.ArchivalPath == newVersion.Container.ArchivalPath)
						{
							sameArchivalPath = true;
						}
					}

					//delete and purge the old ones
					oldVersion.DeleteUndeleteForQueue(documentID, MultiSelectOptions.SkipOnFailure, true);
					// The last two Purge flags are the reverse of those in MoveAcrossDBs (true,
					// false here; false, true there). This is the queue variant of the purge.
					oldVersion.Purge(documentID, MultiSelectOptions.SkipOnFailure, null, true, sameArchivalPath, PurgeOptions.Document, true, false);
					return;
				}
				catch (Exception e)
				{
					if (!failFTSmove)
					{
						throw new OALException("RecordMoveException", e);
					}
					else
					{
						throw new OALException("Full text operation errored out while performing move operation.", e);
					}
				}
			}
		}

		#endregion


		#region Full Text Index;

		/// <summary>
		/// Extracts the text of every file of the document and adds it to the full text index.
		/// Document will remain in same folder.
		/// </summary>
		public bool FullTextIndex()
		{
			if (!this.FortisTYPE.Fulltext)
                throw new OALSafeException(rsMgr.GetText("NotFullTextType"));
			// Guid.Empty is passed to GetImageDocProperties. Each returned file is then indexed in
			// turn, with fileID, storagePath and mimeType read at the same index i.
			ImageDocProperties imageDocProperties = GetImageDocProperties(Guid.Empty);
			for (int i = 0; i < imageDocProperties.fileID.Length; i++)
			{
				FullTextIndexPage(imageDocProperties.storagePath[i], imageDocProperties.mimeType[i], imageDocProperties.fileID[i], null);
			}
			return true;
		}
		
		/// <summary>
		/// Extracts the text of every file of the document and adds it to the full text index.
		/// Document will remain in same folder.
		/// </summary>
		public void FullTextIndexBackground()
		{
            if (!this.FortisTYPE.Fulltext)
                throw new OALSafeException(rsMgr.GetText("NotFullTextType"));
            ImageDocProperties imageDocProperties = GetImageDocProperties(Guid.Empty);
			for (int i = 0; i < imageDocProperties.fileID.Length; i++)
			{
				FullTextIndexPage(imageDocProperties.storagePath[i], imageDocProperties.mimeType[i], imageDocProperties.fileID[i], null);
			}
		}

		/// <summary>
		/// Spins a single file up for full text indexing
		/// </summary>
		/// <param name="fileID">The fileID of a document</param>
		/// <returns>true</returns>
        public bool FullTextIndex(Guid fileID)
        {
			if (!this.FortisTYPE.Fulltext)
                throw new OALSafeException(rsMgr.GetText("NotFullTextType"));
			ImageDocProperties imageDocProperties = GetImageDocProperties(Guid.Empty);
			// GetAnnotations(0, 0) is called here, but its result is not used by the indexing
			// below.
			GetAnnotations(0, 0);
			for (int i = 0; i < imageDocProperties.fileID.Length; i++)
			{
				// Only the file whose ID matches is indexed. An unknown fileID indexes nothing and
				// still returns true.
				if (fileID == imageDocProperties.fileID[i])
				{
					FullTextIndexPage(imageDocProperties.storagePath[i], imageDocProperties.mimeType[i], imageDocProperties.fileID[i], null);
				}
			}
			return true;
		}

        /// <summary>
        /// Spins a <paramref name="filepath"/> up for full text indexing
        /// </summary>
        /// <param name="filepath">The full file path</param>
        /// <param name="mimetype">The mime type of the file</param>
        /// <param name="fileID">The file ID of the file</param>
        /// <param name="archivePath">The archive path of the file</param>
        /// <returns>true</returns>
        public bool FullTextIndexPage(string filepath, string mimetype, Guid fileID, string archivePath)
		{
			String[] output;

			// Image files are OCR'd first, and text is then extracted from the resulting RTF.
			// Other types are extracted directly.
			if (isImageType(mimetype))
			{
				string ocrTextPath = ExtractOCRText(filepath, fileID, archivePath);
				output = ExtractText(ocrTextPath, fileID, this.ID);
				
			}
			else
			{ 
				output = ExtractText(filepath, fileID, this.ID);
			}
			
			FullText fullText = new FullText();
            // output[0] is the text file and output[1] is the page-info XML, matching the order in
            // ExtractText's return array.
            fullText.AddToFullTextIndex(output[0].ToString(), DB.ID, FortisTYPE.ID, this.ID, fileID);
            fullText.AddToFullTextPageIndex(output[1].ToString(), DB.ID, FortisTYPE.ID, this.ID, fileID);

			return true;
		}
		
		public bool FullTextIndexClear()
		{
			if (!this.FortisTYPE.Fulltext)
				throw new OALSafeException(rsMgr.GetText("NotFullTextType"));
			ImageDocProperties imageDocProperties = GetImageDocProperties(Guid.Empty);
            FullText fullText = new FullText();
			for (int i = 0; i < imageDocProperties.fileID.Length; i++)
			{
                string WorkingDir = FullTextEngine.GetWorkingPath();
                // The working-path text file is named fileID.txt, the same name ExtractText
                // writes. This lets the index entry for that file be removed.
                string filepath = WorkingDir + imageDocProperties.fileID[i].ToString() + ".txt";
				string ext =System.IO.Path.GetExtension(imageDocProperties.originalFileName[i]);

				// Both backslash and forward slash are tried, so the storage directory is found
				// with either separator.
				int index = imageDocProperties.storagePath[i].LastIndexOf("\\");
				if (index == -1)
					index = imageDocProperties.storagePath[i].LastIndexOf("/");
				if (index != -1)
				{
					// The RTF name is the fileID without hyphens, matching the name ExtractOCRText
					// returns. For example, a GUID with 32 hex digits gives a 32-character name
					// plus ".rtf".
					string rtffilepath = imageDocProperties.storagePath[i].Substring(0, index) + "\\" + imageDocProperties.fileID[i].ToString().Replace("-", "") + ".rtf";
					// The OCR RTF beside the stored file is deleted, unless the original file was
					// itself an .rtf. In that case the stored document would be removed.
					if(File.Exists(rtffilepath) && ext != ".rtf")
					{
						File.Delete(rtffilepath);
					}

				}
				
                fullText.RemoveFullTextIndex(filepath, DB.ID, FortisTYPE.ID, this.ID, imageDocProperties.fileID[i]);
            }
			return true;
		}

        public string GetExtractedText(Guid fileID)
        {
            string WorkingDir = FullTextEngine.GetWorkingPath();

            string tempFile = Path.Combine(WorkingDir, fileID.ToString() + ".txt");
            if (File.Exists(tempFile))
                return tempFile;
            else
                return string.Empty;
        }

        public string[] ExtractText(string filepath, Guid fileID, Guid versionID)
		{
			StringBuilder errMsg = new StringBuilder(256);
			String WorkingDir = FullTextEngine.GetWorkingPath();
			String text_output_filepath = Path.Combine(WorkingDir, fileID.ToString() + ".txt");

			// Both exports share one error buffer of capacity 256, and its contents are not
			// checked afterwards. The returned paths point where the files should be written,
			// whether or not they were.
			DORLERIA.FortisBlue.RenditionFactory.RenditionFactoryManager.StellentExportTextToFile(filepath, text_output_filepath, errMsg, errMsg.Capacity);

			String pageinfo_output_filepath = Path.Combine(WorkingDir, fileID.ToString() + ".xml"); 
			DORLERIA.FortisBlue.RenditionFactory.RenditionFactoryManager.StellentExportPageInfoFile(filepath, pageinfo_output_filepath, errMsg, errMsg.Capacity);
				
			return new String[]{text_output_filepath, pageinfo_output_filepath};
		}

		private string ExtractOCRText(string filepath, Guid fileID, string archivePath)
		{
			string WorkingDir = FullTextEngine.GetWorkingPath();
            string outputPath = "";

			String outputparth = Path.GetDirectoryName(filepath); ;


			// The OCR output is expected in the source file's own directory, named by the
			// hyphen-free fileID with ".rtf". The path is built after OcrImage returns, and
			// outputPath passed in is still empty.
			DORLERIA.FortisBlue.OCRServiceFactory.OCRFactoryManager.OcrImage(filepath, outputPath, fileID, outputparth);
			outputPath = outputparth + "\\" + fileID.ToString().Replace("-", "") + ".rtf";
			return outputPath;
		}

		/// <summary>
		/// Performs OCR but on a file got or generated. We do not move this file anywhere, and we do not store details
		/// </summary>
		/// <param name="pageNum"></param>
		/// <returns></returns>
		public string OCRFullPage(int pageNum)
		{
			string ocrText;
			
			// Only the requested page is rendered, with pageNum as both start and end. The first
			// rendered image of the first result is then OCR'd in place, without storing it.
			DORLERIA.FortisBlue.Server.DataContracts.DocumentResults d = Get(true, false, true, pageNum, pageNum, Guid.Empty, "","");
			string filepath = d.Documents[0].RenderedImages.DocumentPath + "\\" + d.Documents[0].RenderedImages.Files[0];
			ocrText = DORLERIA.FortisBlue.OCRServiceFactory.OCRFactoryManager.OcrFullPage(filepath);

			return ocrText;
		}

		#endregion
	}
}

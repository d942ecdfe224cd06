using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using Permission = DORLERIA.Fortis.OAL.Internal.ACL.Permission;
using ObjectAccessLayer;



namespace DORLERIA.Fortis.OAL.Internal
{
    public partial class Document : TypedObjectBase
    {

        #region purge internal methods


        /// <summary>
        ///  Purge the document version records, files and security records.
        /// </summary>
        /// <returns></returns>
        internal int purgeDocVersionRecords(bool skipDocTablePurge, MultiSelectOptions failureOption, ArrayList deleteFilesList, PurgeOptions purgeOption, bool auditDelete = true)
        {
            // If we are not in a multi-select (which definitely will delete files for us)
            if (deleteFilesList == null)
            {
                // Without a caller's shared list, this purge owns its own list, and any failure
                // deleting page files must stop it rather than be skipped over.
                deleteFilesList = new ArrayList();
                // A lone purge has no further items to continue with, so the caller's failure
                // option is overridden here.
                failureOption = MultiSelectOptions.StopOnFailure;
            }

            // get the info for the version
            ImageDocProperties docInfo = GetImageDocProperties(Guid.Empty);
            // Prepare table list for purge
            string[] tableDeleteList = GetTablenameList(false, true, true);
            // Just in case - before we delete...
            GetPath();
            // delete the physical files
            if (page.DeletePageFiles(versionID, failureOption, deleteFilesList, (purgeOption != PurgeOptions.VersionOnly)) == -1)
            {
                return -1;
            }
            if (purgeOption != PurgeOptions.FileOnly)
            {
                // delete the Document version record
                int[] retVals = DeleteDataTableRecords(
                    tableDeleteList,
                    new string[] { typedDS.FTBDocument.VersionIDColumn.ColumnName },
                    new string[] { FormatLiteral(versionID) });
                // DeleteDataTableRecords returns one count per table, in the same order as
                // tableDeleteList, so the offsets are looked up by table name rather than assumed.
                int indexDocVer = FindOffset(fortisType.TableName, tableDeleteList);
                int indexDoc = FindOffset(typedDS.FTBDocumentVersion.TableName, tableDeleteList);
                // The follow-up deletes run only when exactly one row went from both the type
                // table and the version table. Zero or several rows means the version was not
                // removed as expected, and the follow-up deletes are skipped.
                if ((retVals.Length > 1) && (retVals[indexDocVer] == 1) && (retVals[indexDoc] == 1))
                {
                    // When other versions still exist, Purge sets skipDocTablePurge, so the shared
                    // document and check-in history rows are kept for them.
                    if (!skipDocTablePurge)
                    {
                        // Delete the history table and the document table because this is the
                        // only version/is master
                        // (no need to verify that this is the only version of the document because we did that in
                        // TestPurge already)
                        int[] retVal = DeleteDataTableRecords(
                                new string[] {
                                typedDS.FTBCheckinHistory.TableName,
                                typedDS.FTBDocument.TableName
                                },
                                new string[] { typedDS.FTBDocument.DocumentIDColumn.ColumnName },
                                new string[] { FormatLiteral(documentID) });
                        // Index 1 is the document table. The history table can hold any number of
                        // rows for the document, so only the document row count is checked and it
                        // must be exactly one.
                        if (retVal[1] != 1)
                        {
                            // The version, type and security records from the first delete are
                            // already gone when this returns -1.
                            return -1;
                        }
                    }
                    // Security records are removed only after the version rows are confirmed
                    // deleted, so a failed delete leaves the version with its security intact.
                    ObjectSecurity pagesec = new ObjectSecurity(DB);
                    // delete the table security records
                    pagesec.DeleteSecurityRecord(versionID, false);
                }
            }
            else
            {
                // update page count
                DocumentDS.FTBDocumentVersionDataTable docVer = typedDS.FTBDocumentVersion;
                // FileOnly keeps every record and only sets the page count to 0, because the page
                // files are gone but the version still exists.
                UpdateDataTableRecords(docVer,
                    new string[] { typedDS.FTBDocumentVersion.PageCountColumn.ColumnName },
                new string[] { FormatLiteral(0) },
                new string[] { typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName },
                new string[] { FormatLiteral(ObjectID) });
            }

            // The rendition cache is cleared only when the version has at least one file and the
            // first file ID is set. A version without files has nothing cached.
            if (docInfo.fileID.Length > 0 && docInfo.fileID[0] != Guid.Empty)
            {
                // Called after the records are deleted but using docInfo captured at the start,
                // because the properties can no longer be read once the rows are gone.
                removeCachedFiles(docInfo);
            }
            // Annotations are deleted for every purge option, including FileOnly.
            DocumentAnnotations docAnnotations;

            AnnotationsFactory annoFactory = AnnotationsFactory.GetFactory();
            // get this factory
            docAnnotations = annoFactory.GetDocumentAnnotations(DB, Guid.Empty);
            // do the delete
            docAnnotations.DeleteAll(this.versionID);

            // Only if FTB doc type has fulltext.
            if (fortisType.Fulltext)
            {
                // This entry is collected for the caller to process after the purge. No indexing
                // work happens here.
                FullTextIndexFileInfo listItem = new FullTextIndexFileInfo();
                // An empty destination database marks this entry as a removal from the full-text
                // index rather than a move.
                listItem.DestinationDB = Guid.Empty;
                listItem.SourceDB = DB.ID;
                listItem.TypeID = this.typeID;
                listItem.destinationTypeID = this.typeID;
                listItem.VersionID = new Guid[] { this.versionID };

                // This appends to _listOfFiles. The Purge overload that takes ID arrays with
                // reason codes resets that list before each batch.
                _listOfFiles.Add(listItem);
                // Each type ID is added at most once, so the caller processes each type's index
                // one time.
                if (!FullTextTypeIDs.Contains(this.typeID))
                    this._typeToMoveOrPurge.Add(typeID);

            }

            DocumentFactory fact = DocumentFactory.GetFactory();
            // The purged object is dropped from the factory cache so a later GetDocument for this
            // ID does not return the stale instance.
            fact.DeleteObjectFromCache(this.ID);
            return 0;
        }

        #endregion

        #region  purge APIs

        /// <summary>
        /// Purges this single version. Files are deleted here only when the caller passes no list
        /// and the option is not VersionOnly. With a shared list, the caller owning the list
        /// deletes the files once, after all items are processed.
        /// </summary>
        public int Purge(MultiSelectOptions failureOption, ArrayList deleteFilesList,
           bool skipPurgeTest, PurgeOptions purgeOption, bool auditDelete = true)
        {
            // determine if we should delete and clear files list
            bool deleteFiles;

            if (deleteFilesList == null)
            {
                deleteFilesList = new ArrayList();
                // VersionOnly keeps the files on disk, so nothing is collected for deletion.
                deleteFiles = (purgeOption == PurgeOptions.VersionOnly ? false : true);
            }
            else
            {
                deleteFiles = false;
            }
            if (!skipPurgeTest)
            {
                // TestPurge runs first so that its checks, including whether this is the only
                // version, come before anything is deleted.
                TestPurge();
            }
            // Only the version rows for this document are loaded, so this table must start empty
            // or the row count below would include stale rows.
            typedDS.FTBDocumentVersion.Clear();
            // Constraints are off while just the version table is filled, because its related
            // document rows are not loaded.
            typedDS.EnforceConstraints = false;
            this.GetDataSetRecords(
                 typedDS, new DataTable[] { typedDS.FTBDocumentVersion },
                 new DataColumn[] { typedDS.FTBDocumentVersion.VersionIDColumn },
                 typedDS.FTBDocumentVersion.DocumentIDColumn,
                 FormatLiteral(documentID),
                 null);
            bool skipDocTable;
            // More than one version row means other versions share the document record.
            if (typedDS.FTBDocumentVersion.Rows.Count > 1)
            {
                if (IsMaster)
                {
                    // The master cannot be purged while other versions exist, because they still
                    // depend on it.
                    throw new OALException(rsMgr.GetText("MstPurgeDocError"));
                }
                else
                {
                    // A non-master version can go alone, but the document and history rows must
                    // stay for the remaining versions.
                    skipDocTable = true;
                }
            }
            else
            {
                skipDocTable = false;
            }
            // The table is cleared before constraints are re-enabled, so constraint checks never
            // see the partially loaded rows.
            typedDS.FTBDocumentVersion.Clear();
            typedDS.EnforceConstraints = true;

            int result = purgeDocVersionRecords(skipDocTable, failureOption, deleteFilesList, purgeOption,
                auditDelete);
            if (result == 0)
            {
                if (deleteFiles)
                {
                    // Files are deleted only after the records are gone, so a failure deleting
                    // records leaves the files in place.
                    DeleteFiles(deleteFilesList);
                }
            }
            else
            {
                // A -1 from purgeDocVersionRecords is passed back to the caller.
                return result;
            }
            return 0;

        }
        /// <summary>
        /// Purges every version of the document docID. Each version is purged through the
        /// single-version overload with the shared file list, so files are deleted once, at the
        /// end.
        /// </summary>
        public int Purge(Guid docID, MultiSelectOptions failureOption, ArrayList deleteFileList,
            bool skipPurgeTest, bool skipFileDelete, PurgeOptions purgeOption, bool auditDelete = true, bool inTrans = true)
        {
            // determine if we should delete and clear file list
            bool deleteFilesFlaggedForDeletion;
            if (deleteFileList == null)
            {
                deleteFileList = new ArrayList();
                // For example, with option VersionAndFiles and no list supplied, all collected
                // files are deleted after the loop. With VersionOnly, none are.
                deleteFilesFlaggedForDeletion = (purgeOption == PurgeOptions.VersionOnly ? false : true);
            }
            else
            {
                deleteFilesFlaggedForDeletion = false;
            }

            int returnValue = 0;

            // get ALL of the version ids because we may miss some otherwise
            Guid[] verIds = GetVersionIDsInDocument(docID);
            //get the list of version strings... Will be used for audit trail deletion
            List<string> versionStrings = new List<string>();
            List<string> versionIds = new List<string>();
            // This stays empty when the master is not among the purged versions, and then no audit
            // entry is written.
            string MasterVersionID = ""; // Basically, this will remain an empty string if we do not delete the master
            Document CurrentDocument = null;
            foreach (Guid ver in verIds)
            {
                try
                {
                    Document doc = DocumentFactory.GetFactory().GetDocument(DB, ver);
                    // Fresh lists let the per-version full-text work be read back after its purge.
                    doc.FullTextFiles = new List<FullTextIndexFileInfo>();
                    doc.FullTextTypeIDs = new List<Guid>();

                    if (doc.IsMaster)
                    {
                        // Keeps the path text before the last "(". A path without "(" gives -1 to
                        // Substring, which throws, and the catch below handles it as a failed
                        // version.
                        MasterVersionID = doc.GetPath().Substring(0, doc.GetPath().LastIndexOf("("));
                        CurrentDocument = doc;
                    }

                    // The version strings and IDs are recorded before the purge, so the audit also
                    // lists versions whose purge then failed.
                    versionStrings.Add(rsMgr.GetText("VersionID") + " (" + doc.VersionString + ")");
                    versionIds.Add(doc.VersionID.ToString());
                    // A bitwise OR of 0 and -1 keeps -1 once any version fails, so a single
                    // failure is never masked by later successes.
                    returnValue |= doc.Purge(failureOption, deleteFileList, skipPurgeTest, purgeOption, auditDelete);
                    if (doc.FullTextFiles != null && doc.FullTextTypeIDs != null)
                    {
                        _listOfFiles.AddRange(doc.FullTextFiles);
                        if (!this._typeToMoveOrPurge.Contains(doc.typeID))
                            this._typeToMoveOrPurge.Add(doc.typeID);
                    }

                }
                catch (Exception e)
                {
                    // Set even under Continue, so the caller still learns that some version
                    // failed.
                    returnValue = -1;
                    if (failureOption == MultiSelectOptions.Continue ||
                        failureOption == MultiSelectOptions.StopOnFailure)
                    {
                        LogManager.LogError(e);
                    }
                    else
                    {
                        // Any other failure option aborts the remaining versions. Files collected
                        // so far are not deleted, because the delete step below is skipped.
                        throw new OALException(e);
                    }
                }
            }
            // skipFileDelete lets a caller that owns the file-deletion step keep the list even
            // when this call created it.
            if (deleteFilesFlaggedForDeletion && (skipFileDelete == false))
            {
                DeleteFiles(deleteFileList);
            }
            /*
           audit the deletion...
           */
            if (CurrentDocument != null)
            {
                // The audit entry is written on the master version's object, because the purged
                // versions' own records are gone.
                CurrentDocument.AuditDBEvent(ObjectTypes.DocumentObject, MasterVersionID, versionStrings.ToArray(), versionIds.ToArray(), null, FortisBlue.Server.DataContracts.AuditEvent.PurgingVersion, inTrans);
            }
            return returnValue;
        }
        /// <summary>
        /// Purges a batch of document IDs (docIDs true) or version IDs. All items share one file
        /// list, and those files are deleted once, at the end.
        /// </summary>
        public int Purge(Guid[] IDs, bool docIDs, MultiSelectOptions failureOption,
            ArrayList deleteFileList, PurgeOptions purgeOption)
        {
            // determine if we should delete
            bool deleteFiles;
            if (deleteFileList == null)
            {
                deleteFileList = new ArrayList();
                // Unlike the other overloads, this one deletes the collected files even for
                // VersionOnly when it creates the list.
                deleteFiles = true;
            }
            else
            {
                deleteFiles = false;
            }

            int returnValue = 0;
            foreach (Guid id in IDs)
            {

                try
                {
                    if (docIDs == true)
                    {
                        // skipPurgeTest and skipFileDelete are both false, so each document is
                        // tested, and its files are left to this batch's single delete.
                        returnValue |= Purge(id, failureOption, deleteFileList, false, false, purgeOption);
                    }
                    else
                    {
                        Document doc = DocumentFactory.GetFactory().GetDocument(DB, id);
                        returnValue |=
                            doc.Purge(failureOption, deleteFileList, false, purgeOption);
                    }
                }
                catch (Exception e)
                {
                    if (failureOption == MultiSelectOptions.Continue ||
                        failureOption == MultiSelectOptions.StopOnFailure)
                    {
                        LogManager.LogError(e);
                    }
                    else
                    {
                        // The collected full-text lists are cleared before rethrowing, so an
                        // aborted batch hands no partial index work to the caller.
                        FullTextTypeIDs = null;
                        FullTextFiles = null;
                        throw new OALException(e);
                    }
                }
            }

            // Under Continue or StopOnFailure the files of items that succeeded are still deleted.
            // Only an abort skips this step.
            if (deleteFiles)
            {
                DeleteFiles(deleteFileList);
            }

            return returnValue;
        }
        /// <summary>
        /// Same as the first single-version overload, except that a failed record delete throws
        /// RemDocDtRec instead of returning. strReasonCode and strClientIPAddress are accepted but
        /// are not used in this overload.
        /// </summary>
        public int Purge(MultiSelectOptions failureOption, ArrayList deleteFilesList,
                  bool skipPurgeTest, String strReasonCode, String strClientIPAddress, PurgeOptions purgeOption)
        {
            // determine if we should delete and clear files list
            bool deleteFiles;

            if (deleteFilesList == null)
            {
                deleteFilesList = new ArrayList();
                deleteFiles = (purgeOption == PurgeOptions.VersionOnly ? false : true);
            }
            else
            {
                deleteFiles = false;
            }

            if (!skipPurgeTest)
            {
                TestPurge();
            }

            typedDS.FTBDocumentVersion.Clear();
            typedDS.EnforceConstraints = false;
            this.GetDataSetRecords(
                 typedDS, new DataTable[] { typedDS.FTBDocumentVersion },
                 new DataColumn[] { typedDS.FTBDocumentVersion.VersionIDColumn },
                 typedDS.FTBDocumentVersion.DocumentIDColumn,
                 FormatLiteral(documentID),
                 null);

            bool skipDocTable;

            if (typedDS.FTBDocumentVersion.Rows.Count > 1)
            {
                if (IsMaster)
                {
                    throw new OALException(rsMgr.GetText("MstPurgeDocError"));
                }
                else
                {
                    skipDocTable = true;
                }
            }
            else
            {
                skipDocTable = false;
            }

            typedDS.FTBDocumentVersion.Clear();
            typedDS.EnforceConstraints = true;
            // No auditDelete argument is passed, so the default of true applies.
            int result = purgeDocVersionRecords(skipDocTable, failureOption, deleteFilesList, purgeOption);
            if (result == 0)
            {
                if (deleteFiles)
                {
                    DeleteFiles(deleteFilesList);
                }

                return 0;
            }
            else
            {
                // The error is thrown after the page files were already handled by
                // purgeDocVersionRecords.
                throw new OALException(rsMgr.GetText("RemDocDtRec"));
            }
        }
        /// <summary>
        /// Whole-document purge for the reason-code path. Unlike the other whole-document overload,
        /// it does not collect full-text work from each version, and it audits with the default
        /// transaction setting.
        /// </summary>
        public int Purge(Guid docID, MultiSelectOptions failureOption, ArrayList deleteFileList,
             bool skipPurgeTest, bool skipFileDelete, String strReasonCode, String strClientIPAddress, PurgeOptions purgeOption)
        {
            // determine if we should delete and clear file list
            bool deleteFilesFlaggedForDeletion;

            if (deleteFileList == null)
            {
                deleteFileList = new ArrayList();
                deleteFilesFlaggedForDeletion = (purgeOption == PurgeOptions.VersionOnly ? false : true);
            }
            else
            {
                deleteFilesFlaggedForDeletion = false;
            }

            int returnValue = 0;

            // get ALL of the version ids because we may miss some otherwise
            Guid[] verIds = GetVersionIDsInDocument(docID);

            //get the list of version strings... Will be used for audit trail deletion
            List<string> versionStrings = new List<string>();
            List<string> versionIds = new List<string>();

            string MasterVersionID = ""; // Basically, this will remain an empty string if we do not delete the master
            Document CurrentDocument = null;
            foreach (Guid ver in verIds)
            {
                try
                {
                    Document doc = DocumentFactory.GetFactory().GetDocument(DB, ver);


                    if (doc.IsMaster)
                    {
                        MasterVersionID = doc.GetPath().Substring(0, doc.GetPath().LastIndexOf("("));
                        CurrentDocument = doc;
                    }

                    versionStrings.Add(rsMgr.GetText("VersionID") + " (" + doc.VersionString + ")");
                    versionIds.Add(doc.VersionID.ToString());
                    // The per-version call throws on a failed record delete, so a failure reaches
                    // the catch below rather than the OR.
                    returnValue |= doc.Purge(failureOption, deleteFileList, skipPurgeTest, strReasonCode, strClientIPAddress, purgeOption);
                }
                catch (Exception e)
                {
                    returnValue = -1;
                    if (failureOption == MultiSelectOptions.Continue ||
                        failureOption == MultiSelectOptions.StopOnFailure)
                    {
                        LogManager.LogError(e);
                    }
                    else
                    {
                        throw new OALException(e);
                    }
                }
            }
            if (deleteFilesFlaggedForDeletion && (skipFileDelete == false))
            {
                DeleteFiles(deleteFileList);
            }
            /*
           audit the deletion...
           */
            if (CurrentDocument != null)
            {
                CurrentDocument.AuditDBEvent(ObjectTypes.DocumentObject, MasterVersionID, versionStrings.ToArray(), versionIds.ToArray(), null, FortisBlue.Server.DataContracts.AuditEvent.PurgingVersion);
            }

            return returnValue;

        }
        /// <summary>
        /// Batch purge for the reason-code path. The accumulation lists are reset first, so the
        /// full-text work returned covers only this batch.
        /// </summary>
        public int Purge(Guid[] IDs, bool docIDs, MultiSelectOptions failureOption, ArrayList deleteFileList,
            String strReasonCode, String strClientIPAddress, PurgeOptions purgeOption)
        {
            _typeToMoveOrPurge = new List<Guid>();
            _listOfFiles = new List<FullTextIndexFileInfo>();
            // determine if we should delete
            bool deleteFiles;

            if (deleteFileList == null)
            {
                deleteFileList = new ArrayList();
                deleteFiles = (purgeOption == PurgeOptions.VersionOnly ? false : true);
            }
            else
            {
                deleteFiles = false;
            }

            int returnValue = 0;
            foreach (Guid id in IDs)
            {

                try
                {
                    if (docIDs == true)
                    {

                        returnValue |= Purge(id, failureOption, deleteFileList, false, false, strReasonCode, strClientIPAddress, purgeOption);
                    }
                    else
                    {
                        Document doc = DocumentFactory.GetFactory().GetDocument(DB, id);
                        // Any option other than VersionAndFiles is allowed only on types that have
                        // a record series. This check applies only when version IDs are passed.
                        if (purgeOption != PurgeOptions.VersionAndFiles)
                        {
                            if (!doc.FortisTYPE.HasRecordSeries)
                            {
                                throw new OALException(rsMgr.GetText("RecordSeriesPurgeNotAllowed"));
                            }
                        }
                        // The full-text lists are created only for full-text types. For other
                        // types they stay as they were and are not merged below.
                        if (doc.fortisType.Fulltext)
                        {
                            doc.FullTextFiles = new List<FullTextIndexFileInfo>();
                            doc.FullTextTypeIDs = new List<Guid>();
                        }
                        returnValue |= doc.Purge(failureOption, deleteFileList, false, strReasonCode, strClientIPAddress, purgeOption);
                        if (doc.FullTextFiles != null && doc.FullTextTypeIDs != null)
                        {
                            _listOfFiles.AddRange(doc.FullTextFiles);
                            if (!this._typeToMoveOrPurge.Contains(doc.typeID))
                                this._typeToMoveOrPurge.Add(doc.typeID);
                        }

                    }
                }



                catch (Exception e)
                {
                    if (failureOption == MultiSelectOptions.Continue ||
                        failureOption == MultiSelectOptions.StopOnFailure)
                    {
                        LogManager.LogError(e);
                        // Under Continue, the remaining IDs are still processed, but the batch as
                        // a whole ends in the PurgeError throw below.
                        returnValue = -1;
                    }
                    else
                    {
                        // The accumulated lists are nulled on abort, so the caller cannot act on
                        // partial full-text work.
                        _listOfFiles = null;
                        _typeToMoveOrPurge = null;
                        throw new OALException(e);
                    }
                }
            }

            if (deleteFiles)
            {
                // Files are deleted before the failure check, so items that succeeded lose their
                // files even when the call then throws.
                DeleteFiles(deleteFileList);
            }

            if (returnValue == 0)
            {
                return returnValue;
            }

            // A nonzero result always ends in this exception. This overload returns only 0.
            throw new OALException(rsMgr.GetText("PurgeError"));

        }
        #endregion
        public void DeleteFiles(ArrayList deleteFilesList)
        {
            // Delete the files, with no preferences retained
            DeleteCopiedFiles(false, deleteFilesList);
        }
        #region Private functions
        /// <summary>
        /// Deletes the pages, then the version rows, then the security record, in that order. The
        /// security record goes only after both the type and version rows are confirmed removed.
        /// </summary>
        private void PurgeDocVersionPageAndSecurityRecords(ObjectSecurity sec, DocumentFactory df, bool includeDocTable)
        {
            // Finally we delete the page and security recoreds.
            page.DeletePageData(versionID);

            // Prepare table list for purge
            string[] tableDeleteList = GetTablenameList(includeDocTable, true, true);

            // delete the Document version record
            int[] retVals = DeleteDataTableRecords(
                tableDeleteList,
                new string[] { typedDS.FTBDocument.VersionIDColumn.ColumnName },
                new string[] { FormatLiteral(ObjectID) });
            int indexDocVer = FindOffset(fortisType.TableName, tableDeleteList);
            int indexDoc = FindOffset(typedDS.FTBDocumentVersion.TableName, tableDeleteList);

            // The same rule as in purgeDocVersionRecords applies: exactly one row from both the
            // type table and the version table.
            if ((retVals.Length > 1) && (retVals[indexDocVer] == 1) && (retVals[indexDoc] == 1))
            {
                sec.DeleteSecurityRecord(versionID, false);
            }
            else // failure - we should never get here!
            {
                throw new OALException(rsMgr.GetText("DocRecsNotDeleted"));
            }
        }
        /// <summary>
        /// Failures are logged and not thrown, so a rendition-service problem never aborts the
        /// operation that triggered the refresh.
        /// </summary>
        private void updateCachedFiles()
        {
            try
            {

                RenditionEngine.RenditionService service = BaseFactory.GetRenditionService();
                service.UpdateCachedFiles(DB.ID, this.VersionID, GetImageDocProperties(Guid.Empty));

            }
            catch (Exception e)
            {
                LogManager.LogError(e);
            }
        }
        /// <summary>
        /// Each version is loaded from the factory so its own properties are sent to the rendition
        /// service.
        /// </summary>
        private void updateCache(Guid[] versionIDs)
        {
            foreach (Guid guid in versionIDs)
            {
                Document doc = DocumentFactory.GetFactory().GetDocument(DB, guid);
                doc.updateCachedFiles();
            }
        }
        /// <summary>
        /// Returns one entry for each version ID, in input order. Each entry holds parallel arrays
        /// with one slot per file. For example, a version with 3 files gets length-3 arrays, and
        /// slot i describes file i in every array.
        /// </summary>
        private ImageDocProperties[] GetFileInformation(Guid[] versionInfo, Database dbID)
        {
            ImageDocProperties[] returnValue = new ImageDocProperties[versionInfo.Length];
            int numPages;
            for (int i1 = 0; i1 < versionInfo.Length; i1++)
            {
                Document doc = DocumentFactory.GetFactory().GetDocument(dbID, versionInfo[i1]);
                PageInfo[] pageInfo = doc.GetPageData();
                // Loads the document info before its files are read.
                doc.GetInfo();
                numPages = pageInfo.Length;
                returnValue[i1] = new ImageDocProperties();
                returnValue[i1].fileID = new Guid[numPages];
                returnValue[i1].mimeType = new string[numPages];
                returnValue[i1].storagePath = new string[numPages];
                returnValue[i1].pageCount = new int[numPages];
                returnValue[i1].sequenceNum = new int[numPages];
                returnValue[i1].fileLastModified = new DateTime[numPages];
                returnValue[i1].originalFileName = new string[numPages];
                for (int i2 = 0; i2 < pageInfo.Length; i2++)
                {
                    PageData pageData = new PageData();
                    Page page = new Page(dbID, doc.TypeID, doc.typedDS);
                    returnValue[i1].fileID[i2] = pageInfo[i2].fileID;
                    // GetFile fills pageData with the file's metadata, so the fields read below
                    // depend on this call coming first.
                    returnValue[i1].storagePath[i2] = page.GetFile(versionInfo[i1], pageInfo[i2].fileID, pageData, false);
                    returnValue[i1].fileLastModified[i2] = pageData.lastModified;
                    returnValue[i1].pageCount[i2] = pageData.numOfPages;
                    returnValue[i1].sequenceNum[i2] = pageData.sequentialPageNum;
                    returnValue[i1].mimeType[i2] = pageData.mimeType;
                    returnValue[i1].originalFileName[i2] = pageData.originalFileName;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Builds the full-text work for a type change. When both types are full-text, a single
        /// move entry is built. When only the destination is full-text, an add entry with an empty
        /// source type is built. When only the source is full-text, a removal entry with an empty
        /// destination type is built. When neither is full-text, both lists end up empty.
        /// </summary>
        private void FillFullTextIndexProcess(List<Guid> versionInfo, ChangeType changeType)
        {
            // Both lists are replaced, so work collected earlier on this object is discarded.
            this.FullTextFiles = new List<FullTextIndexFileInfo>();
            this.FullTextTypeIDs = new List<Guid>();
            FortisType type = TypeFactory.GetFactory().GetType(DB, changeType.destTypeID);
            FortisType existingType = TypeFactory.GetFactory().GetType(DB, changeType.sourceTypeID);
            if (existingType.Fulltext && type.Fulltext)
            {
                FullTextIndexFileInfo listItem = new FullTextIndexFileInfo();
                listItem.DestinationDB = DB.ID;
                listItem.SourceDB = DB.ID;
                listItem.TypeID = changeType.sourceTypeID;
                listItem.destinationTypeID = changeType.destTypeID;

                listItem.VersionID = versionInfo.ToArray();
                ImageDocProperties[] docprop = GetFileInformation(versionInfo.ToArray(), DB);
                // docText starts empty, and only the move case sets it.
                listItem.docText = "";
                listItem.documentProps = docprop;

                this.FullTextFiles.Add(listItem);
                if (!FullTextTypeIDs.Contains(changeType.destTypeID))
                    this.FullTextTypeIDs.Add(changeType.destTypeID);

            }
            else
            {
                if (type.Fulltext)
                {
                    FullTextIndexFileInfo listItem = new FullTextIndexFileInfo();
                    listItem.DestinationDB = DB.ID;
                    listItem.SourceDB = DB.ID;
                    // An empty source type means there is no existing index entry to move from.
                    listItem.TypeID = Guid.Empty;
                    listItem.destinationTypeID = changeType.destTypeID;

                    listItem.VersionID = versionInfo.ToArray();
                    ImageDocProperties[] docprop = GetFileInformation(versionInfo.ToArray(), DB);
                    listItem.documentProps = docprop;
                    this.FullTextFiles.Add(listItem);
                    if (!FullTextTypeIDs.Contains(changeType.destTypeID))
                        this.FullTextTypeIDs.Add(changeType.destTypeID);
                }
                else if (existingType.Fulltext)
                {
                    FullTextIndexFileInfo listItem = new FullTextIndexFileInfo();
                    listItem.DestinationDB = DB.ID;
                    listItem.SourceDB = DB.ID;
                    listItem.TypeID = changeType.sourceTypeID;
                    // An empty destination type means the entries only leave the index.
                    listItem.destinationTypeID = Guid.Empty;
                    listItem.VersionID = versionInfo.ToArray();
                    ImageDocProperties[] docprop = GetFileInformation(versionInfo.ToArray(), DB);
                    listItem.documentProps = docprop;
                    this.FullTextFiles.Add(listItem);
                    if (!FullTextTypeIDs.Contains(changeType.sourceTypeID))
                        this.FullTextTypeIDs.Add(changeType.sourceTypeID);
                }
                else
                {
                    this.FullTextFiles.Clear();
                    this.FullTextTypeIDs.Clear();
                }
            }

        }

        /// <summary>
        /// Column 0 is the version ID and columns 1..n follow fieldIDs in order. For example, 3
        /// field IDs give 4 columns, with fieldIDs[0] in column 1.
        /// </summary>
        private DataTable GetTypeTable(Guid typeID, Guid[] fieldIDs)
        {
            // create Datatable
            FortisType type = TypeFactory.GetFactory().GetType(DB, typeID);

            // The type's table is set up before its columns are copied.
            CreateType(type);
            DataTable typeTable = new DataTable(type.TableName);

            // Setup corresponding datatable for Object data
            int totalColumns = fieldIDs.Length + 1;   // +1 for version ID column

            // setup the version column for the type table.
            typeTable.Columns.Add(setupTypeColumn(true, false, null));

            // setup the additional columns based on the fields.
            for (int idx = 1; idx < totalColumns; idx++) //  Start at 1 because 0 is for version ID column
            {
                // Each field ID must exist on the type.
                typeTable.Columns.Add(type.FindField(fieldIDs[idx - 1]).SetupDataColumnFromField());
            }

            return typeTable;
        }

        #endregion
        #region general

        /** ************************************************************************
                 * This is for the Type Usage Report
                 * 
                 * Usage for a Document is determined by getting how many versions are the Particular
                 * type ID that is being passed in
                 * **************************************************************************/
        internal ArrayList GetDocTypeUsage(Guid guidTypeID)
        {
            // The list to be returned that contains information regarding the Document's
            // type usage
            ArrayList dtTypeUsageList = new ArrayList();

            // The data columns that we are filtering our records on
            DataColumn[] cols = new DataColumn[] { typedDS.FTBDocument.TypeIDColumn };

            // The values of the filtering columns. The TypeID
            string[] values = new string[] { FormatLiteral(guidTypeID) };

            // The tables involved in this query
            DataTable[] tables = new DataTable[2];

            // Table #1
            tables[0] = typedDS.FTBDocument;

            // Table #2
            tables[1] = typedDS.FTBDocumentVersion;

            // Get a list of the VersionIDs that contain the Particular TypeID
            Guid[] retArrayVersionIDs = GetIDs(tables,
                typedDS.FTBDocumentVersion.VersionIDColumn,
                typedDS.FTBDocument.DocumentIDColumn,
                cols,
                values,
                null,
                false);

            // Loop through the Version IDs
            foreach (Guid retGuid in retArrayVersionIDs)
            {
                // Get a Document object from the factor
                Document doc = DocumentFactory.GetFactory().GetDocument(DB, retGuid);

                // Create a usage object
                Usage usage = new Usage();

                // Set the objectID
                usage.ObjectID = retGuid;

                // Get the name of the document
                usage.ObjectName = doc.Name;

                // Get the path of the document
                usage.ObjectPath = doc.GetPath();

                // Set the type to "Document
                usage.ObjectType = rsMgr.GetText("DocumentObject");

                // Set the database ID
                usage.objDataBaseID = DB.ID;

                // Add the object to the collection
                dtTypeUsageList.Add(usage);
            }

            // Send back the list of objects that we have gathered to send back
            return dtTypeUsageList;
        }


        /******************************************************************************
         * Need to determine in what folders a certain type exists in... This information
         * will be used to recalc the object type file size in the ObjectTypeDocument...
         * ******************************************************************************/
        internal Guid[] GetDocumentFolderIdsInType(Guid guidTypeID)
        {
            // May return the same folder ID more than once if several documents of the type share
            // a folder.
            Guid[] retArray = GetIDs(typedDS.FTBDocument, typedDS.FTBDocument.FolderIDColumn,
                typedDS.FTBDocument.TypeIDColumn,
                FormatLiteral(guidTypeID));

            return retArray;
        }
        #endregion
        #region Non-Electronic doc support functions

        public NonElectronicDocs[] GetNonElectronicDocs()
        {
            NonElectronicDocument neDoc = new NonElectronicDocument(DB, this.typedDS);
            // Returns the physical copies for this version only.
            return neDoc.GetNonElectronicDocs(this.ObjectID);
        }

        /// <param name="nonElectronicDoc"></param>
        public void AddNonElectronicDoc(NonElectronicDocs nonElectronicDoc)
        {
            NonElectronicDocument neDoc = new NonElectronicDocument(DB, this.typedDS);

            // Each change to a physical copy needs the Manage records permission on the type. The
            // timestamp is updated only after the change succeeds.
            if (this.fortisType.HasRMPermission(DB, Permission.Manage))
            {
                neDoc.AddNonElectronicDoc(ObjectID, nonElectronicDoc);
                updateTimestamp();
            }
            else
                throw new OALException(rsMgr.GetText("NonElectronicManageMediaRequired"));
        }

        /// <param name="nonElectronicDoc"></param>
        public void UpdateNonElectronicDoc(NonElectronicDocs nonElectronicDoc)
        {
            NonElectronicDocument neDoc = new NonElectronicDocument(DB, this.typedDS);

            if (this.fortisType.HasRMPermission(DB, Permission.Manage))
            {
                neDoc.UpdateNonElectronicDoc(ObjectID, nonElectronicDoc);
                updateTimestamp();
            }
            else
                throw new OALException(rsMgr.GetText("NonElectronicManageMediaRequired"));
        }

        public void DeleteNonElectronicDoc(NonElectronicDocs nonElectronicDoc)
        {
            NonElectronicDocument neDoc = new NonElectronicDocument(DB, this.typedDS);

            if (this.fortisType.HasRMPermission(DB, Permission.Manage))
            {
                neDoc.DeleteNonElectronicDoc(ObjectID, nonElectronicDoc);
                updateTimestamp();
            }
            else
                throw new OALException(rsMgr.GetText("NonElectronicManageMediaRequired"));
        }

        public void DeleteAllNonElectronicDoc()
        {
            NonElectronicDocument neDoc = new NonElectronicDocument(DB, this.typedDS);

            if (this.fortisType.HasRMPermission(DB, Permission.Manage))
            {
                neDoc.DeleteAllNonElectronicDoc(ObjectID);
                updateTimestamp();
            }
            else
                throw new OALException(rsMgr.GetText("NonElectronicManageMediaRequired"));

        }

        /// <param name="nonElectronicDoc"></param>
        public void CheckoutNonElectronicDoc(NonElectronicDocs nonElectronicDoc)
        {
            NonElectronicDocument neDoc = new NonElectronicDocument(DB, this.typedDS);

            // Check-out and check-in need the Checkout permission rather than Manage.
            if (this.fortisType.HasRMPermission(DB, Permission.Checkout))
            {
                neDoc.CheckoutNonElectronicDoc(ObjectID, nonElectronicDoc);
                updateTimestamp();
            }
            else
                throw new OALException(rsMgr.GetText("NonElectronicCheckoutMediaRequired"));
        }

        /// <param name="nonElectronicDoc"></param>
        public void CheckinNonElectronicDoc(NonElectronicDocs nonElectronicDoc)
        {
            NonElectronicDocument neDoc = new NonElectronicDocument(DB, this.typedDS);

            if (this.fortisType.HasRMPermission(DB, Permission.Checkout))
            {
                neDoc.CheckinNonElectronicDoc(ObjectID, nonElectronicDoc);
                updateTimestamp();
            }
            else
                throw new OALException(rsMgr.GetText("NonElectronicCheckoutMediaRequired"));
        }
        #endregion

        #region Migration API
        /** ************************************************************************
         * Description : 
         * This method is used to merge the doc and folder data during a move operation.
         * This method will take any data from the document that can be used to populate
         * the new fold field IDs and visa verse.  In addition, this method will make sure
         * that the data between the two objects is the same if it has been enter. And it will
         * also make sure that "Should" matched "KeyFields" are matched.
         * **************************************************************************/
        private void MergeTypeObjectFields(
            FortisType docType,
            FortisType folderType,
            DataField[] docFields,
            DataField[] folderFields,
            DataFieldGroup[] docFieldGroups,
            object[] docFieldData,
            object[] folderFieldData,
            out bool folderUpdated,
            out bool docUpdated)
        {

            // Create Field Hashtables for lookup
            Hashtable htDocType = GetFieldsHashtable(docType, docFields);
            // Both tables map a data-dictionary field ID to its position in the field array, so a
            // document field and a folder field match by dictionary ID even when their positions
            // differ.
            Hashtable htFolderType = GetFieldsHashtable(folderType, folderFields);
            // Sequence field Group skipped in field group hash,because if returned will map
            //incorrectly
            Hashtable htFieldGroups = docFieldGroups.Length > 0 ?
                GetFieldGroupsHashtable(docType, docFieldGroups)
                : null;

            // Only folder fields are iterated. Document fields with no matching folder field are
            // left as they are.
            IDictionaryEnumerator docTypeFieldsEnum = htFolderType.GetEnumerator();

            // The outputs start false and turn true only when a value is actually copied, so the
            // caller saves only the side that changed.
            folderUpdated = false;
            docUpdated = false;

            while (docTypeFieldsEnum.MoveNext())
            {
                Guid docFieldDDFieldID = (Guid)docTypeFieldsEnum.Key;
                int folderFieldsIdx = (int)docTypeFieldsEnum.Value;

                // First we make sure that the field exists, if the Document field exists on the
                // folder, and vice versa...
                if (htDocType.Contains(docFieldDDFieldID))
                {

                    // This is the idx position in the document Fields array.
                    int docFieldsIdx = (int)htDocType[docFieldDDFieldID];

                    // Make sure that the moving object has no data and
                    // that the container has data too...
                    if (((docFieldData[docFieldsIdx] == null) ||
                        ((string)docFieldData[docFieldsIdx] == "")) &&
                        ((folderFieldData[folderFieldsIdx] != null) ||
                        ((string)docFieldData[docFieldsIdx] != "")))
                    {
                            // Populate the document will the data in the folder...
                            docFieldData[docFieldsIdx] = folderFieldData[folderFieldsIdx];
                            // An empty document field takes the folder's value. Null and "" both
                            // count as empty.
                            docUpdated = true;
                    }
                    else
                    {
                            // Make sure that the container has no data, or that it
                            // does not equal...
                            if ((docFieldData[docFieldsIdx] != null) ||
                                ((string)docFieldData[docFieldsIdx] != ""))
                            {
                                // if its not data or not equal
                                if ((folderFieldData[folderFieldsIdx] == null) ||
                                    ((string)folderFieldData[folderFieldsIdx] == ""))
                                {
                                    // Populate the document will the data in the folder...
                                    folderFieldData[folderFieldsIdx] = docFieldData[docFieldsIdx];
                                    // Otherwise an empty folder field takes the document's value.
                                    // When both sides hold values, neither is changed.
                                    folderUpdated = true;
                                }
                            }
                    }
                }

                // It seems confusing to do this twice, but this lookup is for direct field
                // to field equality. The hashtable is setup to return if the folder field exists IN the field groups...
                if (folderFieldData[folderFieldsIdx] != null && (string)folderFieldData[folderFieldsIdx] != "")
                {

                    // Field groups are checked separately from direct fields. A folder field with
                    // data is pushed into every document field-group row that uses the same
                    // dictionary field.
                    if (htFieldGroups != null && htFieldGroups.Contains(docFieldDDFieldID) == true)
                    {
                        // This is the fieldGroup for the key field ID we are on, from exampel it could be
                        // a 1,2 for keyField A. this structure will contain these IDX for field groups
                        // and field group fields...
                        Hashtable fieldGroup = (Hashtable)htFieldGroups[docFieldDDFieldID];
                        // Keys are field-group indexes and values are the field's position inside
                        // that group. For example, {0:2} means group 0, column 2.
                        IDictionaryEnumerator fieldGroupIdxs = fieldGroup.GetEnumerator();
                        while(fieldGroupIdxs.MoveNext())
                        {
                               int idx = (int)fieldGroupIdxs.Key;
                                int fieldIdx = (int)fieldGroupIdxs.Value;
                                // This is the Field defintion or type that we are looking at now,
                                // from the example it would be field group on KeyField A and the 
                                // field def at index  1 or 2 within the field group array.
                                DataFieldGroup docFieldGroupX = docFieldGroups[idx];

                                // Interate the folderObjects' field values and if the value is empty or not equal to 
                                // the field group data, then copy the folder's data to the field locations...
                                // In the example the container and the doc have ONE field group however,
                                // they could have 5 field groups on a particular container KeyFieldA, and only
                                // two of those field groups would have been setup on the document. In the example
                                // however, that is not the case and this code will fill all the data of both
                                // field groups with the existing folder data.
                                foreach (object[] objFieldValues in (object[][])docFieldGroupX.fieldGroupData)
                                {
                                    // make sure that the container has data too...
                                    if ((objFieldValues[fieldIdx] == null) ||
                                        ((string)objFieldValues[fieldIdx] == "") ||
                                        (objFieldValues[fieldIdx] != folderFieldData[folderFieldsIdx]))
                                    {
                                        // Populate the document will the data in the folder...
                                        objFieldValues[fieldIdx] = folderFieldData[folderFieldsIdx];
                                        // The comparison uses reference equality on objects, so
                                        // equal but separate values are still overwritten and
                                        // marked updated.
                                        docUpdated = true;
                                    }
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each settable, user-entered field's dictionary ID to its array index. Null entries
        /// and empty field IDs are skipped. Hashtable.Add throws if two fields share a dictionary
        /// ID.
        /// </summary>
        private Hashtable GetFieldsHashtable(FortisType type, DataField[] typeFields)
        {
            int totalFolderFields = typeFields.Length;

            Hashtable htFields = new Hashtable(totalFolderFields);

            for (int fieldIdx = 0; fieldIdx < totalFolderFields; fieldIdx++)
            {
                DataField item = typeFields[fieldIdx];

                if (item != null && item.fieldID != Guid.Empty)
                {
                    Field field = type.FindField(item.fieldID);

                    // System-entered fields and fields without the Set permission are left out, so
                    // a merge never writes to them.
                    if (!field.IsSystemEntered && field.HasPermission(Permission.Set))
                    {
                        htFields.Add(field.DDFieldID, fieldIdx);
                    }
                }
            }

            return htFields;
        }

        /// <summary>
        /// Maps a dictionary field ID to a table of group index and field index. One dictionary
        /// field can sit in several groups.
        /// </summary>
        private Hashtable GetFieldGroupsHashtable(FortisType type, DataFieldGroup[] fieldGroups)
        {
            Hashtable htFieldGroups = new Hashtable();

            int totalDocGroups = fieldGroups.Length;

            for (int groupIdx = 0; groupIdx < totalDocGroups; groupIdx++)
            {
                DataFieldGroup fieldGroup = fieldGroups[groupIdx];

                int totalFieldGroupFields = fieldGroup.fieldGroupFields.Length;

                for (int fieldIdx = 0; fieldIdx < totalFieldGroupFields; fieldIdx++)
                {
                    DataField item = fieldGroup.fieldGroupFields[fieldIdx];
                    if (item != null && item.fieldID != Guid.Empty)
                    {
                        // This is to get the field def from the TYPE, not from the fields array, clear?
                        Field field = type.FindFieldGroupField(fieldGroup.fieldGroupID, item.fieldID);
                        if (!field.IsSystemEntered && field.HasPermission(Permission.Set))
                        {
                            // A second group using the same dictionary field is added to the
                            // existing entry. The same group twice would make Add throw.
                            if (htFieldGroups.Contains(field.DDFieldID))
                            {
                                Hashtable htFieldGroupReference = (Hashtable)htFieldGroups[field.DDFieldID];
                                htFieldGroupReference.Add(groupIdx, fieldIdx);
                            }
                            else
                            {
                                Hashtable htFieldGroupReference = new Hashtable();
                                htFieldGroupReference.Add(groupIdx, fieldIdx);
                                htFieldGroups.Add(field.DDFieldID, htFieldGroupReference);

                            }
                        }
                    }
                }
            }

            return htFieldGroups;
        }
        #endregion

        #region Non Migration APIS
        /********************************************************************************
         * For importing image springs
         * This method will query for a document(s) based on the date that a doc/obj was
         * created and the parent container ID for the document
         * ********************************************************************************/
        public Guid GetIDByDate(DateTime objectDateCreated, Guid parentContainerID,
            out Guid documentID)
        {

            // The data columns that the search will be parsed on
            DataColumn[] cols = new DataColumn[2];

            // The data column for the object date created column on the view
            cols[0] = typedDS.fvw_Documents.DateCreatedColumn;

            // The data column for the folder that the document ID exists in
            cols[1] = typedDS.fvw_Documents.FolderIDColumn;

            // These are the corresponding value columns that values that must match the above value columns.
            string[] values = new string[2];

            // The data that must be in the date created column.
            values[0] = FormatLiteral(objectDateCreated, true);

            // The data that must be in the folder ID column
            values[1] = FormatLiteral(parentContainerID);

            // The columns to be returned where values match from above
            DataColumn[] retCols = new DataColumn[2];

            // Verion ID to be return
            retCols[0] = typedDS.fvw_Documents.VersionIDColumn;

            // Document ID to be return
            retCols[1] = typedDS.fvw_Documents.DocumentIDColumn;

            // Get the row(s) that relate to the data provided
            object[] retRow = GetRow(typedDS.fvw_Documents, retCols, cols, values);

            // Is there any valid results
            if (retRow != null)
            {
                // Get the DocumentID
                documentID = (Guid)retRow[1];
                 
                // Return the Version ID
                return (Guid)retRow[0];
            }

            // No results found, Return.
            documentID = Guid.Empty;
            // No match gives Guid.Empty for both outputs. With several matching rows, GetRow picks
            // which one is returned.
            return Guid.Empty;
        }

        /// <summary>
        /// Get the file id from the file name supplied...
        /// </summary>
        /// <param name="objectName">File name to get the file ID from</param>
        /// <returns></returns>
        public Guid GetFileIDByName(string objectName,Guid versionID )
        {
            // A Page with an empty type ID and a fresh data set is enough here, because the lookup
            // goes by version and file name.
            Page page = new Page(DB, Guid.Empty, new DocumentDS());
            return page.GetIDByName(objectName, versionID);
        }

        /// <summary>
        /// Get the file name...
        /// </summary>
        /// <param name="storageID">Primary key for the file</param>
        /// <returns>String containing the file name</returns>
        public string[] GetFileName(Guid storageID)
        {
            // The lookup is by storage ID alone, so no type or loaded data is needed.
            Page page = new Page(DB, Guid.Empty, new DocumentDS());
            return page.GetFileName(storageID);
        }
        #endregion
    }
}

/*
 * Handles a document's stored page files, its metadata and its annotations. Imported files are
 * moved into the storage folder and described by PageFileInfo entries. Those entries become
 * FTBPageInfo rows, and the running page total is saved to the version row. Burst moves chosen
 * page files, with their annotations and page details, into another document. Other methods read
 * results by container or document, update name, description, security policy and field data
 * (checking unique fields first), and read, write or rescale annotations. Most writes rebuild rows
 * in the shared typedDS dataset, and the pagecount field links addFilePages, updatePageCount and
 * GetAnnotations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security;
using System.Transactions;

using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.OCRServiceFactory;
using DORLERIA.FortisBlue.Annotations;
using ObjectAccessLayer;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;
using StorageType = DORLERIA.FortisBlue.DataContracts.StorageType;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Summary description for Document.
    /// </summary>
    public partial class Document : TypedObjectBase
    {
        /// <summary>
        /// Gives each copied file a new GUID, moves it into folderPath under that GUID name and
        /// fills one PageFileInfo per file. pgcount is a running, zero-based page offset: each
        /// entry's sequenceNumber is the value before its own pages are added. For example,
        /// starting at 0 with files of 3 and 2 pages gives sequence numbers 0 and 3, and pgcount
        /// ends at 5 for the caller.
        /// </summary>
        private void setupPageFileInfoData(FileImportInfo fileImportInfo, String folderPath, ref int pgcount)
        {
            // The finally block tries to remove the temp storage folder whether or not the loop
            // completed, but only when the folder holds no files.
            try
            {
                // We'll need a pagefile for every data file that is passed in.
                fileImportInfo.pageFileInfoArray =
                    new PageFileInfo[fileImportInfo.copiedFullPathnames.Length];

                // Index of the next free slot in pageFileInfoArray; it advances once per file, so
                // the array ends up in the same order as copiedFullPathnames.
                int filesIndex = 0;

                // Go through each of the pages and make a generate a uniqueID.
                // Then based on the container's storeid create folder paths and
                // move the data assigned to that pagefile to the new storage file.
                foreach (string f in fileImportInfo.copiedFullPathnames)
                {
                    string mimeType = string.Empty;

                    PageFileInfo pageFileInfo;
                    string docPath;

                    var fileID = Guid.NewGuid();
                    // The "N" format gives 32 hex digits with no hyphens, so the stored name is
                    // the GUID plus an extension.
                    var fileIDString = fileID.ToString("N");

                    string extension = Path.GetExtension(f);

                    // Path.GetExtension returns an empty string for a name with no extension, and
                    // such files are stored with ".tif" appended. Otherwise the extension,
                    // including its leading dot, is kept as is.
                    if (extension == string.Empty)
                    {
                        fileIDString += ".tif";
                        docPath = folderPath + "\\" + fileIDString;
                    }
                    else
                    {
                        fileIDString += extension;
                        docPath = folderPath + "\\" + fileIDString;
                    }

                    // Move the file to the new location
                    File.Move(f, docPath);

                    string origFilename;

                    // A non-empty originalFilename on the import info is used as the capture name
                    // for every file in the array. Only when it is null or empty does each file
                    // keep its own copied file name.
                    if (fileImportInfo.originalFilename != null && fileImportInfo.originalFilename != "")
                    {
                        origFilename = fileImportInfo.originalFilename;
                    }
                    else
                    {
                        origFilename = Path.GetFileName(f);
                    }

                    // Strip any characters that are invalid for URLs
                    origFilename = StringUtils.StripInvalidUrlCharacters(origFilename);

                    int numOfPages;
                    bool renderedFileType;

                    // Gets the page count and also the types
                    GetFilePageCountAndMimeType(docPath, fileID, pgcount + 1, out numOfPages, out mimeType, out renderedFileType);

                    // nativeType keeps the type reported by the page-count routine even when it is
                    // empty. Only fileType gets the fallback from StreamingUtils.CheckType below,
                    // so the two can differ.
                    string nativeType = mimeType;

                    // Would be rare to hit this condition, but just in case the mime type is not resolved get it another way
                    if (mimeType == "")
                    {
                        mimeType = StreamingUtils.CheckType(docPath);
                    }

                    // Setup the page file
                    pageFileInfo = fileImportInfo.pageFileInfoArray[filesIndex++] = new PageFileInfo();
                    pageFileInfo.fileID = fileID;
                    pageFileInfo.docPath = docPath;
                    // Zero-based start offset of this file within the document; addFilePages adds
                    // 1 to get the page number it stores.
                    pageFileInfo.sequenceNumber = pgcount;
                    pageFileInfo.numOfPages = numOfPages;
                    pageFileInfo.nativeType = nativeType;
                    pageFileInfo.fileType = mimeType;
                    pageFileInfo.captureFileName = origFilename;
                    pageFileInfo.renderedFileType = renderedFileType;

                    // Increment the page count
                    pgcount = pgcount + numOfPages;
                }
            }
            finally
            {
                // Any failure while removing the temp folder is swallowed, so cleanup never
                // replaces an exception from the loop or changes a normal return.
                try
                {
                    // Remove temp directory, only if it is empty of files
                    if (Directory.Exists(fileImportInfo.tempStorageLocation) &&
                        Directory.GetFiles(fileImportInfo.tempStorageLocation).Length == 0)
                    {
                        Directory.Delete(fileImportInfo.tempStorageLocation);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// This adds a file to the document.  It updates the page info table.  It creates and adds an file id as well.
        /// </summary>
        /// <param name="captureSource">FAX, EMAIL, SCAN, IMPORT, WWW, EFORMS, UNKNOWN</param>
        /// <param name="pageFileInfo"></param>
        /// <param name="appstoragetype"></param>
        /// <param name="relativeFolder"></param>
        /// <param name="indexContinuation"></param>
        /// <param name="originalFilename">Original Filename</param>
        /// <returns></returns>
        private void addFilePages(PageFileInfo pageFileInfo, String originalFilename, StorageType appstoragetype, string relativeFolder, CaptureSource captureSource, bool indexContinuation)
        {
            // Clear out DataSet
            typedDS.Clear();

            // Only FILESYSTEM storage is handled; any other type throws InvalidParameters. typedDS
            // has already been cleared at that point.
            if (appstoragetype == StorageType.FILESYSTEM)
            {
                // The storageType field records multiPage for a file with more than one page, and
                // singlePage for exactly one page or for zero pages.
                if (pageFileInfo.numOfPages > 1)
                {
                    storageType = (int)PageFile.StorageType.multiPage;
                }
                else
                {
                    storageType = (int)PageFile.StorageType.singlePage;
                }

                // During an index continuation the modified date is left alone, and the
                // system-entered field updates further down are skipped too.
                if (!indexContinuation)
                {
                    // Update DateModified with Current Time in UTC
                    ObjectDateModified = DateTime.UtcNow;
                }

                Guid fileID = pageFileInfo.fileID;
                // Converts the zero-based sequence number to a one-based page number, so a file
                // with sequenceNumber 3 is stored starting at page 4.
                Int32 pgnum = pageFileInfo.sequenceNumber + 1;
                // Only the file-name part of the stored path goes into the row; the folder part is
                // dropped.
                String docPath = Path.GetFileName(pageFileInfo.docPath);
                Int32 numOfPages = pageFileInfo.numOfPages;
                String captureFileName = pageFileInfo.captureFileName;
                string fileType2 = pageFileInfo.fileType;
                bool renderedFileType = pageFileInfo.renderedFileType;

                // Every file after the first page (sequenceNumber above 0) has its capture name
                // passed through adjustCaptureFilename first.
                if (pageFileInfo.sequenceNumber > 0)
                {
                    captureFileName = this.adjustCaptureFilename(captureFileName);
                }

                // The row uses this document's current storageID, versionID and storageType
                // fields. The capture source enum is cast through int to short to fit the column.
                typedDS.FTBPageInfo.AddFTBPageInfoRow(fileID, storageID, versionID, docPath, pgnum, numOfPages, storageType,
                                    (short)(int)captureSource, captureFileName, fileType2, renderedFileType);

                // ret[0] == 1 is taken as one inserted row. Only then is the in-memory pagecount
                // raised; on any other value nothing is counted and no error is raised here.
                int[] ret = InsertDataTableRecords(new DataTable[] { typedDS.FTBPageInfo });

                if (ret[0] == 1)
                {
                    // Increment Page Count
                    pagecount += numOfPages;

                    if (!indexContinuation)
                    {
                        // Go Ahead and update the system entered fields
                        int retval = UpdateSystemEnteredFields(FortisTYPE, versionID, false, true, true, null);
                        // Both updates run before either result is checked. A -1 from the
                        // document-level update logs an error and returns without looking at the
                        // group results. Each -1 in the group results is logged on its own and
                        // does not stop the loop.
                        int[] retvals = UpdateSystemEnteredFieldGroupFields(FortisTYPE, ObjectIDColumn, versionID, false, true, true);

                        if (retval == -1)
                        {
                            LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError"));
                            return;
                        }

                        foreach (int ret2 in retvals)
                        {
                            if (ret2 == -1)
                            {
                                LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError"));
                            }
                        }
                    }
                }
            }
            else
            {
                throw new OALException(rsMgr.GetText("InvalidParameters"));
            }
        }

        /// <summary>
        /// Rebuilds the version row from the in-memory fields with PageCount 0, then calls
        /// AcceptChanges so that row counts as the unchanged original. Setting PageCount to
        /// pagecount afterwards leaves the row modified, with the page count as its changed value
        /// (for example 0 to 5), and UpdateDataTableRecords writes it. The first element of that
        /// call's result is returned.
        /// </summary>
        private int updatePageCount(bool updateLastModified)
        {
            // Clear out DataSet
            typedDS.FTBDocumentVersion.Clear();

            // When updateLastModified is true, ObjectDateModified is set to the current UTC time.
            if (updateLastModified)
            {
                // Update DateModified with Current Time in UTC
                ObjectDateModified = DateTime.UtcNow;
            }

            // Update the version row to reflect the new page count
            DocumentDS.FTBDocumentVersionRow fdv =
                typedDS.FTBDocumentVersion.AddFTBDocumentVersionRow(versionID, documentID, majorVersion, minorVersion, master, markedAsDeleted,
                                                                    (byte[])ObjectTimestamp, 0, DateCreated, DateModified, dateDeleted, Description, Guid.Empty);

            // A version that is not marked deleted gets DBNull in DateDeleted rather than whatever
            // dateDeleted holds.
            if (!markedAsDeleted)
            {
                fdv[typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = DBNull.Value;
            }

            // AcceptChanges is called on the whole typedDS, so pending changes in its other tables
            // are accepted as well, not only the version row.
            typedDS.AcceptChanges();
            typedDS.FTBDocumentVersion[0].PageCount = pagecount;

            return UpdateDataTableRecords(new DataTable[] { typedDS.FTBDocumentVersion })[0];
        }

        /// <summary>
        /// Moves the page files listed in fileIDs out of this document into newDoc. Each file is
        /// imported again from its stored path, and its annotations and page details are carried
        /// over with page numbers shifted to the file's new position. The files are then deleted
        /// from this document. Returns the document IDs produced by the import.
        /// </summary>
        public Guid[] Burst(Guid[] fileIDs, ImportInfo importInfo, Document newDoc)
        {
            // The modify check runs before anything is read or built.
            TestDocumentModify();
            FileDataInfo[] fileDataInfo = GetFileDataInfo();
            ArrayList fileImportInfoArray = new ArrayList();
            ArrayList appendedAnnotations = new ArrayList();
            ArrayList indexFieldInfoArray = new ArrayList();
            // newStartPg is the first page the next burst file will take in the new document.
            // fileOrderID is that file's one-based position, used later to pair it with the new
            // file IDs.
            int newStartPg = 1;
            int fileOrderID = 1;

            ArrayList fileDetails = GetPageDetails();

            int fileno = 1;
            // The order of fileIDs sets the file order in newDoc. An ID with no matching file is
            // skipped silently. An ID listed twice is matched again and imported twice.
            foreach (Guid fileID in fileIDs)
            {
                foreach (FileDataInfo fdi in fileDataInfo)
                {
                    if (fdi.FileID == fileID)
                    {
                        FileImportInfo fileImportInfo = new FileImportInfo();
                        fileImportInfo.captureSource = CaptureSource.MANUAL;
                        fileImportInfo.originalFilename = fdi.originalFileName;
                        // The import reads the file from its current storage location, built from
                        // storagePath and storageName.
                        fileImportInfo.fullPathname = fdi.storagePath + "\\" + fdi.storageName;
                        fileImportInfo.typeID = importInfo.TypeID;
                        fileImportInfoArray.Add(fileImportInfo);

                        var oldPgAnnots = GetAnnotations(fdi.sequentialPageNum, fdi.sequentialPageNum + fdi.numOfPages - 1);
                        foreach (var oldPgAnnot in oldPgAnnots)
                        {
                            // Shifts a page from its old document numbering to its numbering in
                            // the new document. A file at old pages 4 to 6 with newStartPg 1 maps
                            // page 5 to 5 - 4 + 1 = 2.
                            oldPgAnnot.Page = oldPgAnnot.Page - fdi.sequentialPageNum + newStartPg;
                            foreach (var oldAnnot in oldPgAnnot.Annotations)
                            {
                                // Each copied annotation's ID is set to Guid.Empty, so the copies
                                // do not keep this document's annotation IDs.
                                oldAnnot.ID = Guid.Empty;
                            }
                            appendedAnnotations.Add(oldPgAnnot);
                        }

                        // Each fileDetails entry holds the file ID, a file page number and a
                        // rotation. They are stored under fileOrderID because the file gets a new
                        // ID on import.
                        foreach (ArrayList aitem in fileDetails)
                        {
                            if ((Guid)aitem[0] == fileID)
                            {
                                ArrayList indexFieldInfo = new ArrayList();
                                indexFieldInfo.Add(fileOrderID);
                                indexFieldInfo.Add(aitem[1]);
                                indexFieldInfo.Add(aitem[2]);
                                indexFieldInfoArray.Add(indexFieldInfo);
                            }
                        }

                        fileOrderID++;

                        newStartPg += fdi.numOfPages;
                        break;
                    }
                }
            }

            // When every file in the document was matched, the burst is refused before anything is
            // imported, so the source document is never left with no pages.
            if (fileDataInfo.Length == fileImportInfoArray.Count)
            {
                throw new OALSafeException(rsMgr.GetText("BurstAllPagefiles"));
            }

            // Use regular thread mechanism to insert the document and then get the annotation and other mods in place
            FileImportInfo[] fileImportInfoList = (FileImportInfo[])fileImportInfoArray.ToArray(typeof(FileImportInfo));

            // Setup capture base data for field information
            newDoc.setupCaptureBaseItems(importInfo);

            int totalPages;
            // The storage folder path, and with it the storage ID, is taken from newDoc before the
            // import starts.
            Guid[] validDocumentIDs = newDoc.importDocumentsThread(importInfo, fileImportInfoList, newDoc.getFolderPathAndSetStorageID(), false, out totalPages);

            // newDoc is reloaded from the factory by version ID so that the steps below work on
            // the imported state. Only this local reference changes; the caller's object is not
            // replaced.
            newDoc = DocumentFactory.GetFactory().GetDocument(newDoc.DB, newDoc.VersionID);
            newDoc.SetAnnotations((PageAnnotations[])appendedAnnotations.ToArray(typeof(PageAnnotations)));

            var fids = newDoc.GetFileIDs();

            fileOrderID = 1;

            // Files are paired by position: the nth ID in fids gets the page details recorded
            // under fileOrderID n.
            foreach (var fid in fids)
            {
                foreach (ArrayList aitem in indexFieldInfoArray)
                {
                    if ((int)aitem[0] == fileOrderID)
                    {
                        // Each detail is sent in its own single-element UpdatePageDetails call,
                        // with the rotation unboxed as short.
                        var pageDetails = new PageDetail[1];
                        pageDetails[0] = new PageDetail();
                        pageDetails[0].fileID = fid;
                        pageDetails[0].filePageNumber = (int)aitem[1];
                        pageDetails[0].rotationDegree = (short)aitem[2];
                        newDoc.UpdatePageDetails(pageDetails);
                    }
                }

                fileOrderID++;
            }

            // Sequence numbers changed, so update stuff appropriately
            newDoc.updateCachedFiles();

            // The pages are removed from this document only after newDoc has been built and
            // updated.
            DeleteFilePages(fileIDs);

            return validDocumentIDs;
        }

        /// <summary>
        /// containerID is overwritten with the destination folder before
        /// getFolderPathAndSetStorageID runs, so the folder path and storage ID come from that
        /// destination. The change stays on this object afterwards.
        /// </summary>
        public Guid PutFileBits(Guid destinationFolderID, byte[] fileBits, int sequenceNumber, string originalFilename, CaptureSource captureSource)
        {
            containerID = destinationFolderID;
            return page.PutFileBits(fileBits, sequenceNumber, originalFilename, captureSource, getFolderPathAndSetStorageID());
        }

        /// <summary>
        /// Makes two passes over the tables of the result set. The first counts the tables that
        /// have rows and either no "Type" extended property or the type "SamplePage", so the array
        /// can be sized exactly. The second fills it in the same order. A null DataSet gives an
        /// empty array.
        /// </summary>
        public DocumentResults[] GetContainerDocuments(Guid containerID)
        {
            DataSet results = GetDocuments(containerID);

            if (results != null)
            {
                int loopCtr = 0;

                foreach (DataTable dt in results.Tables)
                {
                    // Only take tables without a type or of the matching type
                    if (!dt.ExtendedProperties.Contains("Type") ||
                        ((string)dt.ExtendedProperties["Type"] == "SamplePage"))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            loopCtr++;
                        }
                    }
                }

                var dr = new DocumentResults[loopCtr];
                int resultIndex = 0;

                foreach (DataTable dt in results.Tables)
                {
                    // Only take tables without a type or of the matching type
                    if (!dt.ExtendedProperties.Contains("Type") ||
                        ((string)dt.ExtendedProperties["Type"] == "SamplePage"))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // Each result is copied starting at row 0 of its table.
                            dr[resultIndex] = copyResults(results, dt, 0);
                            resultIndex++;
                        }
                    }
                }

                return dr;
            }

            return new DocumentResults[0];
        }

        /// <summary>
        /// startRow is one-based and clamped to at least 1, and endRow is clamped to at least 0.
        /// Only endRow and the count flag go to the query. startRow is applied afterwards as a
        /// zero-based offset into the type's table, so startRow 11 starts copying at row 10. The
        /// result always has exactly one element.
        /// </summary>
        public DocumentResults[] GetContainerDocuments(Guid containerID, string typeNameOrID, string sortField, int startRow, int endRow, bool allVersions, bool useSpecialVersionSort, bool getCount, out long count)
        {
            DataSet results;

            if (startRow < 1)
            {
                startRow = 1;
            }

            if (endRow < 0)
            {
                endRow = 0;
            }

            results = GetDocuments(containerID, typeNameOrID, sortField, endRow, allVersions, useSpecialVersionSort, getCount, out count);
            var dr = new DocumentResults[1];

            // When the type's table has no rows, the single result carries only the database ID,
            // type ID and type name.
            if (results.Tables[fortisType.Name].Rows.Count > 0)
            {
                dr[0] = copyResults(results, results.Tables[fortisType.Name], startRow - 1);
            }
            else
            {
                dr[0] = new DocumentResults();
                dr[0].DatabaseID = DB.ID;
                dr[0].TypeID = fortisType.ID;
                dr[0].TypeName = fortisType.Name;
            }

            return dr;
        }

        /// <summary>
        /// Builds a DocumentResults for this document. It throws without View permission and
        /// returns null when Data is null or has no table for TypeName. Documents is always filled,
        /// while field and field-group metadata and values are added only when setFieldInfo is set.
        /// </summary>
        public DocumentResults Get(bool getFileInfo, bool setFieldInfo, bool renderPages, int startPage = 0, int endPage = 0, Guid queryID = default(Guid), string hhPath = "", string ftSearchText = "")
        {
            // Data is read before the permission check, so it is loaded even when the check then
            // throws.
            DataSet ds = Data;

            if (!HasPermission(ACL.Permission.View))
            {
                throw new OALSafeException(rsMgr.GetText("NoViewPerm"));
            }

            if (ds != null && ds.Tables.Contains(TypeName))
            {
                var dr = new DocumentResults();
                dr.DatabaseID = DB.ID;
                dr.TypeID = TypeID;
                dr.TypeName = TypeName;
                FortisType dt = FortisTYPE;
                ArrayList fields = dt.AllFields;
                ArrayList fieldGroups = dt.AllFieldGroups;
                DataTable td = ds.Tables[TypeName];

                if (setFieldInfo)
                {
                    dr.Fields = copyFieldInfo(td, fields, dt);
                    dr.FieldGroups = copyFieldGroupInfo(ds, fieldGroups, dt, false);
                }

                // File info and page rendering for the requested page range, query and search text
                // are all handled by copyDocumentSysDataAndRender.
                dr.Documents = copyDocumentSysDataAndRender(getFileInfo, renderPages, startPage, endPage, queryID, hhPath, ftSearchText);

                // Field values are copied only when the type table holds exactly one row, and they
                // are written into Documents[0].
                if (setFieldInfo && td.Rows.Count == 1)
                {
                    DataRow row = td.Rows[0];

                    // no need to get view data here
                    dr.Documents[0].FieldData = copyFieldData(td, row, fields, TypeTableName, false);

                    // Uses the group metadata already set on dr, and builds it again here only if
                    // that value is null.
                    DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] tmpFieldGroupData = dr.FieldGroups ?? copyFieldGroupInfo(ds, fieldGroups, dt, false);

                    //  Get any field group data
                    dr.Documents[0].FieldGroupData = copyFieldGroupData(ds, this.ID, true,
                        fieldGroups, tmpFieldGroupData, false);

                    dr.Documents[0].DatabaseID = DB.ID;
                }

                return dr;
            }

            return null;
        }

        /// <summary>
        /// THis method returns the DPI of the passed in document
        /// </summary>
        /// <param name="filePath">The path of the file</param>
        /// <param name="isImage">True if the page is an image</param>
        /// <returns></returns>
        public int GetDPI(string filePath, bool isImage, string mimeType = "")
        {
            // Returns 0 when the file does not exist or when reading it throws; the exception is
            // logged. Image files report their horizontal resolution cast to int. Any existing
            // non-image file returns the fixed value 200.
            int value = 0;

            try
            {
                // Make sure it exists
                if (File.Exists(filePath))
                {
                    if (isImage)
                    {
                        // Set the license code
                        AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();

                        using (var image = new Atalasoft.Imaging.AtalaImage(filePath))
                        {
                            // Get the resolution (should be the same for x and y
                            value = (int)image.Resolution.X;
                        }
                    }
                    else
                    {
                        value = 200;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }

            return value;
        }

        /// <summary>
        /// This check the Document Time Stamp in the passed in Document to see if it is the same as the current document.
        /// </summary>
        /// <param name="document">The Document to be checked.</param>
        public void CheckDocumentTimeStamp(Document document)
        {
            // Compares the passed document's Timestamp with the value GetTimestamp returns for
            // this one. A mismatch throws DocumentNotCurrent, formatted with this document's Name.
            if (document.Timestamp != GetTimestamp())
            {
                throw new OALSafeException(String.Format(rsMgr.GetText("DocumentNotCurrent"), Name));
            }
        }

        /// <summary>
        /// This method will retrieve any related documents a document
        /// </summary>
        /// <returns></returns>
        public RelatedDocument[] GetRelatedDocuments()
        {
            // For each related-document definition of this document's type, this document's value
            // for the key field is read. A non-empty value is used to query the target type and
            // field, and all matches are collected. Returns null when the type has no definitions,
            // and an empty array when there are definitions but nothing matched.
            var relateDocuments = new List<RelatedDocument>();

            FortisType type = TypeFactory.GetFactory().GetType(DB, typeID);
            DORLERIA.FortisBlue.Server.DataContracts.Type t = type.Get();

            if (t.RelatedDocumentDefinitions != null)
            {
                for (int loopCtr = 0; loopCtr < (t.RelatedDocumentDefinitions).Length; loopCtr++)
                {
                    // Get value for this field
                    string value = getDataByFieldID(t.RelatedDocumentDefinitions[loopCtr].KeyFieldID);

                    // Don't bother to query if the value is empty
                    if (!String.IsNullOrEmpty(value))
                    {
                        Query query = QueryFactory.GetFactory().GetQuery(DB, Guid.Empty);

                        RelatedDocument[] documents = query.GetRelatedDocs(t.RelatedDocumentDefinitions[loopCtr].TargetDocumentTypeID, t.RelatedDocumentDefinitions[loopCtr].TargetFieldID, value, t.RelatedDocumentDefinitions[loopCtr].Name);
                        
                        if (documents != null)
                        {
                            relateDocuments.AddRange(documents);
                        }
                    }
                }

                return relateDocuments.ToArray();
            }

            return null;
        }

        /// <summary>
        /// This method will update the document's metadata in all its versions.
        /// </summary>
        /// <param name="documentResults"></param>
        public void UpdateDocumentAllVersions(Database curDatabase, DocumentResults documentResults, Document document)
        {
            // bNameChanged and strOriginalName are passed by ref to every version's update, so
            // once one version reports a name change the flag stays true for the rest of the loop.
            bool bNameChanged = false;
            string strOriginalName = "";

            //Getting all the View all versions
            var allVersions = document.GetVersionIDsInDocument(document.DocumentID);

            foreach (var aVerId in allVersions)
            {
                // The document parameter is replaced by each loaded version in turn, and each is
                // read through curDatabase.
                document = DocumentFactory.GetFactory().GetDocument(curDatabase, aVerId);
                document.UpdateDocument(documentResults, ref bNameChanged, ref strOriginalName);
            }
        }

        /// <summary>
        /// This method updates the document with the passed in results.
        /// </summary>
        /// <param name="documentResults"></param>
        public void UpdateDocument(DocumentResults documentResults)
        {
            // Calls the full overload and discards the name-change flags it returns.
            bool bNameChanged = false;
            string strOriginalName = "";
            this.UpdateDocument(documentResults, ref bNameChanged, ref strOriginalName);
        }

        /// <summary>
        /// This method updates the document with the passed in results.
        /// </summary>
        /// <param name="documentResults"></param>
        public void UpdateDocument(DocumentResults documentResults, ref bool bNameChanged, ref string strOriginalName)
        {
            // Exactly one document is required in the results; a null, missing or longer array
            // throws InvalidParameters.
            if ((documentResults == null) || (documentResults.Documents == null) ||
                (documentResults.Documents.Length != 1))
            {
                throw new OALException(rsMgr.GetText("InvalidParameters"));
            }

            DORLERIA.FortisBlue.Server.DataContracts.Document doc = documentResults.Documents[0];

            // TestDocumentModify is called when a non-empty name differs from the current one or
            // the description differs. TestDocumentManage is called below when the security policy
            // ID differs.
            if (((doc.Name != null) && (doc.Name != "") && (Name != doc.Name))
                || (Description != doc.Description)) //DB case
            {
                TestDocumentModify();
            }

            if (doc.SecurityPolicyID != ACL_ID)
            {
                TestDocumentManage();
            }

            // Both rows are rebuilt from the in-memory state and accepted, so they act as
            // unchanged originals. Only the columns added to the two lists below are written by
            // the updates.
            typedDS.FTBDocument.Clear();
            typedDS.FTBDocumentVersion.Clear();

            DocumentDS.FTBDocumentRow fd =
                typedDS.FTBDocument.AddFTBDocumentRow(documentID, TypeID,
                                                      versionID, originalOwnerID, captureTemplate,
                                                      containerID, Name);

            DocumentDS.FTBDocumentVersionRow fdv =
                typedDS.FTBDocumentVersion.AddFTBDocumentVersionRow(versionID, documentID,
                    majorVersion, minorVersion, master, markedAsDeleted,
                    Timestamp, pagecount,
                    DateCreated, DateModified, dateDeleted, Description,
                    archiveID);

            typedDS.FTBDocument.AcceptChanges();
            typedDS.FTBDocumentVersion.AcceptChanges();

            var fieldsToUpdateDocTable = new ArrayList();
            var fieldsToUpdateDocVersionTable = new ArrayList();

            var fieldsChanged = new ArrayList();
            var currValues = new ArrayList();
            var originalValues = new ArrayList();

            // DateModified is always set and always listed, so the version-table column list is
            // never empty on this path.
            fdv.DateModified = DateTime.UtcNow;

            fieldsToUpdateDocVersionTable.Add(typedDS.FTBDocumentVersion.DateModifiedColumn);

            // A name change also needs Modify permission. The name actually stored is the one
            // GetVariableName returns for this container, which may differ from doc.Name. The flag
            // and the previous name are handed back to the caller.
            if ((doc.Name != null) && (doc.Name != "") && (fd.Name != doc.Name)
                && HasPermission(ACL.Permission.Modify))
            {
                string variableName = this.GetVariableName(doc.Name, containerID);

                bNameChanged = true;
                strOriginalName = fd.Name;
                fd.Name = variableName;

                fieldsToUpdateDocTable.Add(typedDS.FTBDocument.NameColumn);
            }

            // A description change is compared with the version row and needs Modify permission.
            // It is recorded under the localized "Description" label for the audit entry.
            if ((fdv.Description != doc.Description) && HasPermission(ACL.Permission.Modify))
            {
                fieldsChanged.Add(rsMgr.GetText("Description"));
                currValues.Add(doc.Description);
                originalValues.Add(fdv.Description);

                fdv.Description = doc.Description;
                fieldsToUpdateDocVersionTable.Add(typedDS.FTBDocumentVersion.DescriptionColumn);
            }

            // Update Tables and make event entry if appropriate
            DataColumn[] ntables = convertArrayList(fieldsToUpdateDocTable);
            DataColumn[] nverTables = convertArrayList(fieldsToUpdateDocVersionTable);

            // The version update, document update, security-policy change and audit entry all run
            // in one TransactionScope, so an exception before Complete leaves none of them
            // committed.
            using (TransactionScope scope2 = new TransactionScope(scopeOption, options))
            {
                if ((nverTables != null) && (nverTables.Length > 0))
                {
                    // The version row is matched on both VersionID and Timestamp. A result array
                    // with other than one element throws DocumentUpdateError.
                    int[] ret = UpdateDataTableRecords(new DataTable[] { typedDS.FTBDocumentVersion },
                                                       new string[] { typedDS.FTBDocumentVersion.TableName },
                                                       nverTables,
                                                       new DataColumn[] { typedDS.FTBDocumentVersion.VersionIDColumn, typedDS.FTBDocumentVersion.TimestampColumn });

                    if (ret.Length != 1)
                    {
                        throw new OALException(String.Format(rsMgr.GetText("DocumentUpdateError"), Name));
                    }
                }
                else
                {
                    throw new OALException(rsMgr.GetText("NoDateModifiedColumn"));
                }

                if ((ntables != null) && (ntables.Length > 0))
                {
                    // The document row is matched on DocumentID alone and is updated only when the
                    // name changed.
                    int[] ret =
                        UpdateDataTableRecords(new DataTable[] { typedDS.FTBDocument },
                                               new string[] { typedDS.FTBDocument.TableName },
                                               ntables,
                                               new DataColumn[] { typedDS.FTBDocument.DocumentIDColumn });

                    if (ret.Length != 1)
                    {
                        throw new OALSafeException(String.Format(rsMgr.GetText("DocumentUpdateError"), Name));
                    }
                }

                // A security-policy change is attempted only with ManagePermissions. It is audited
                // only for the master version. After it, ObjectACL takes tmpACLID and
                // ObjectACLName is reset to NOTSETINDICATOR.
                if (HasPermission(ACL.Permission.ManagePermissions))
                {
                    Guid tmpACLID = doc.SecurityPolicyID;

                    if (UpdateSecurityPolicyID(ref tmpACLID))
                    {
                        if (IsMaster)
                        {
                            string oldValue = GetACLName(tmpACLID);
                            AuditDBEvent(ObjectTypes.DOCUMENT, GetPath(), new[] { rsMgr.GetText("SecurityPolicy") }, new[] { oldValue }, new[] { ACLName }, FortisBlue.Server.DataContracts.AuditEvent.CHANGE_ACL, true);
                        }
                        ObjectACL = tmpACLID;
                        ObjectACLName = NOTSETINDICATOR;
                    }
                }

                // ObjectName takes the stored name, which is either the adjusted new name or the
                // unchanged current one.
                ObjectName = fd.Name;

                // The audit entry is written only for the master version. A name change is
                // appended after any description change, so the three arrays stay in parallel
                // order.
                if ((ntables != null && ntables.Length > 0) || (nverTables != null && nverTables.Length > 0))
                {
                    if (IsMaster)
                    {
                        if (bNameChanged)
                        {
                            fieldsChanged.Add(rsMgr.GetText("Name"));
                            currValues.Add(fd.Name);
                            originalValues.Add(strOriginalName);
                        }
                        AuditDBEvent(ObjectTypes.DOCUMENT, GetPath(), (string[])fieldsChanged.ToArray(typeof(string)),
                                     (string[])currValues.ToArray(typeof(string)), (string[])originalValues.ToArray(typeof(string)), FortisBlue.Server.DataContracts.AuditEvent.CHANGE_VALUES, true);
                    }
                }

                scope2.Complete();
            }

            // I have to flush the cache of this document
            DocumentFactory.GetFactory().DeleteObjectFromCache(this.ID);
        }

        /// <summary>
        /// This method updates the document with the passed in results and checks the document stamp.
        ///
        /// Acceptable orFldModify values
        ///  False - Check entire document and all objects underneath
        ///  True  - Check only document and exclude any modifications to Objects underneath
        ///
        /// </summary>
        /// <param name="documentResults">The document to be updated</param>
        /// <param name="orFldModify">See above for values</param>
        /// <returns>The number of records modified</returns>
        public int Update(DocumentResults documentResults, bool orFldModify, bool skipCheck = false)
        {
            // Checks unique fields and unique field-group fields before writing, then calls
            // testDataModify unless skipCheck is set. It then passes the write to the base Update
            // with this document's tables, key columns and file paths, and returns that call's
            // count.
            if ((documentResults == null) || (documentResults.Documents == null) ||
                (documentResults.Documents.Length != 1))
            {
                throw new OALException(rsMgr.GetText("InvalidParameters"));
            }

            var type = TypeFactory.GetFactory().GetType(DB, typeID);
            var fields = type.AllFields;
            var fieldGroups = type.AllFieldGroups;
            var dr = documentResults;
            var doc = documentResults.Documents[0];

            /** Unique Field Check **/
            foreach (Field fi in fields)
            {
                if (fi.Unique)
                {
                    // doc.FieldData is read at the same index as the matching entry in dr.Fields,
                    // so the two arrays have to be in parallel order.
                    for (int loopCtr = 0; loopCtr < dr.Fields.Length; loopCtr++)
                    {
                        if (fi.ID == dr.Fields[loopCtr].ID)
                        {
                            if (!checkUniqueField(fi, doc.FieldData[loopCtr], doc.DocumentID))
                            {
                                throw new OALSafeException(String.Format(" Field {0} must have a unique value.",
                                                                         fi.Name));
                            }
                        }
                    }
                }
            }

            // Submitted groups are keyed by name because their order may not match the type's
            // order. A name submitted twice throws "Invalid data".
            if (documentResults.Documents[0].FieldGroupData != null)
            {
                // Can't count on FieldGroups to be sent in same order
                var newFG = new Dictionary<string, FieldGroupData>();
                foreach (FieldGroupData fgd in documentResults.Documents[0].FieldGroupData)
                {
                    if (!newFG.ContainsKey(fgd.Name))
                    {
                        newFG.Add(fgd.Name, fgd);
                    }
                    else
                    {
                        throw new OALException("Invalid data");
                    }
                }

                foreach (FieldGroup fg in fieldGroups)
                {
                    foreach (Field fi in fg.Fields)
                    {
                        if (fi.Unique)
                        {
                            // For each unique field in a group, the field's position ix in the
                            // submitted group definition picks the column read from each submitted
                            // row.
                            for (int fieldIndex = 0; fieldIndex < dr.FieldGroups.Length; fieldIndex++)
                            {
                                if (dr.FieldGroups[fieldIndex].Name == fg.Name)
                                {
                                    for (int ix = 0; ix < dr.FieldGroups[fieldIndex].Fields.Length; ix++)
                                    {
                                        if (dr.FieldGroups[fieldIndex].Fields[ix].ID == fi.ID)
                                        {
                                            // If dr.FieldGroups names a group that FieldGroupData
                                            // does not contain, this dictionary lookup throws
                                            // KeyNotFoundException.
                                            var fgd = newFG[fg.Name];
                                            var data = new Dictionary<string, object>();

                                            for (int row = 0; row < fgd.FieldData.Length; row++)
                                            {
                                                // Duplicates within the submitted rows are found by
                                                // string form, with null treated as "". Values "A",
                                                // "B", "A" fail on the third row, and a null and an
                                                // empty string count as the same value.
                                                var val = (fgd.FieldData[row][ix] ?? "").ToString();

                                                if (!data.ContainsKey(val))
                                                {
                                                    data.Add(val, fgd.FieldData[row][ix]);
                                                }
                                                else
                                                {
                                                    throw new OALSafeException(
                                                        string.Format(
                                                            " Field {0} in Field Group {1} must have a unique value.",
                                                            fi.Name, fg.Name));
                                                }

                                                // Each value is also checked against stored data by
                                                // checkUniqueFieldGroupField.
                                                if (!checkUniqueFieldGroupField(fi, fgd.FieldData[row][ix], fg))
                                                {
                                                    throw new OALSafeException(
                                                        string.Format(
                                                            " Field {0} in Field Group {1} must have a unique value.",
                                                            fi.Name, fg.Name));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // skipCheck bypasses only testDataModify; the uniqueness checks above still run.
            if (!skipCheck)
            {
                testDataModify();
            }

            // The base Update is given this document's file paths as well as the version,
            // field-group and date-modified columns.
            int retCount = Update(null, documentResults, documentResults.Documents[0], typeID, objectData, ViewName, TypeName,
                                  ((DocumentDS) typedDS).FTBDocumentVersion.VersionIDColumn,
                                  ((DocumentDS) typedDS).FLDGRPu.PrimaryKeyColumn,
                                  ((DocumentDS) typedDS).FTBDocumentVersion.DateModifiedColumn, orFldModify,
                                  GetFilePaths());

            // I have to flush the cache of this document
            DocumentFactory.GetFactory().DeleteObjectFromCache(this.ID);

            return retCount;
        }

        /// <summary>
        /// Builds full paths by joining each file's storagePath and storageName with a backslash,
        /// in the order page.GetFileDataInfo returns them.
        /// </summary>
        private string[] GetFilePaths()
        {
            var fileInfo = page.GetFileDataInfo(ID);
            var fileList = new string[fileInfo.Length];

            for (int loopCtr = 0; loopCtr < fileInfo.Length; loopCtr++)
            {
                fileList[loopCtr] = fileInfo[loopCtr].storagePath + "\\" + fileInfo[loopCtr].storageName;
            }

            return fileList;
        }

        /// <summary>
        /// Returns null when the document has no pages. startPage is clamped to at least 1, and an
        /// endPage of zero, a negative value or a value beyond pagecount means the last page. With
        /// 10 pages, a request for 0 to 15 becomes 1 to 10. A startPage above endPage is passed
        /// through unchanged.
        /// </summary>
        public PageAnnotations[] GetAnnotations(int startPage, int endPage)
        {
            if (pagecount < 1)
            {
                return null;
            }

            if (startPage <= 0)
            {
                startPage = 1;
            }

            if (endPage > pagecount || endPage <= 0)
            {
                endPage = pagecount;
            }

            return page.GetAnnotations(startPage, endPage);
        }

        public PageAnnotations[] SetAnnotations(PageAnnotations[] pageAnnotations, bool skipCheck = false)
        {
            // skipCheck bypasses TestDocumentModify.
            if (!skipCheck)
            {
                TestDocumentModify();
            }

            page.SetAnnotations(this, pageAnnotations);
            // The connection and transaction are copied onto page after SetAnnotations has run, so
            // they apply only to later page operations.
            page.DbConn = this.DbConn;
            page.Trans = this.Trans;

            // Set the Timestamp
            updateLastModified();
            // After the write the last-modified value and the timestamp are updated, and the same
            // array that was passed in is returned.
            updateTimestamp();

            return pageAnnotations;
        }

        /// <summary>
        /// Scales the location and size of every annotation returned by the query, which selects on
        /// page info whose FileType equals filetype, by factor. With factor 0.5, location (200,
        /// 100) becomes (100, 50) and size 50 x 20 becomes 25 x 10. Only AnnotationData is written
        /// back, keyed by AnnotationID.
        /// </summary>
        public void ShiftAnnotations(float factor, string filetype)
        {
            var annDS = new AnnotationsDS();

            var ds = new System.Data.DataSet();

            var tables = new System.Data.DataTable[] { typedDS.FTBPageInfo, annDS.FTBPageAnnotation };

            var columns = new System.Data.DataColumn[] { annDS.FTBPageAnnotation.AnnotationIDColumn, annDS.FTBPageAnnotation.FileIDColumn, annDS.FTBPageAnnotation.AnnotationDataColumn, annDS.FTBPageAnnotation.VersionIDColumn };

            var condColumnNames = new System.Data.DataColumn[] { typedDS.FTBPageInfo.FileTypeColumn };

            // The file type is passed through FormatLiteral before it is used as the condition
            // value.
            var values = new string[] { FormatLiteral(filetype) };


            var resultDS = GetRecords(ds, tables, null, columns, condColumnNames, values, null, annDS.FTBPageAnnotation.FileIDColumn, null, false, Logical.And);

            byte[] ann;

            // Rows are changed in place in the result table, so that same table can be sent to the
            // update.
            foreach (var dr in resultDS.Tables[0].Rows.OfType<System.Data.DataRow>())
            {
                ann = (byte[])dr[annDS.FTBPageAnnotation.AnnotationDataColumn.ColumnName];
                var data = AnnotationInformation.GetAnnotationData(ann).Data;
                data.Location = new System.Drawing.PointF(data.Location.X * factor, data.Location.Y * factor);
                data.Size = new System.Drawing.SizeF(data.Size.Width * factor, data.Size.Height * factor);
                dr[annDS.FTBPageAnnotation.AnnotationDataColumn.ColumnName] = AnnotationInformation.Serialize(data);
            }

            // The update runs in its own TransactionScope with the object's scope options and
            // commits only if it returns without throwing.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(scopeOption, options))
            {
                UpdateDataTableRecords(new DataTable[] { resultDS.Tables[0] }, new string[] { annDS.FTBPageAnnotation.TableName }, new DataColumn[] { annDS.FTBPageAnnotation.AnnotationDataColumn }, new DataColumn[] { annDS.FTBPageAnnotation.AnnotationIDColumn });
                scope.Complete();
            }

        }
    }
}

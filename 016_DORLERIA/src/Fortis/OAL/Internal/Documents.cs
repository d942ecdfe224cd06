#undef CONCURRENT

using System;
using System.IO;
using System.Data;
using System.Transactions;
using System.Globalization;

using ExcelLibrary;
using YAXLib;



using DORLERIA.FortisBlue.DataContracts;
using Zone = DORLERIA.FortisBlue.Server.DataContracts.Zone;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;
using DORLERIA.FortisBlue.Annotations;

using Atalasoft.Imaging;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    #region Document

    public partial class Document : TypedObjectBase
    {
        #region File Operations
        /// <summary>
        /// Method to Reorder the Document pages based on fileID or page numbers.
        /// </summary>
        /// <param name="fileIDs">Input parameter with FileIDs specified in the order that needs to be reordered.if specified,
        ///  startPageToReorder, endPageToReorder, destPageLocation, reorderBefore are not required</param>
        /// <param name="startPageToReorder">Start Page number of the pages that need to be reordered</param>
        /// <param name="endPageToReorder">End Page number of the pages that need to be reordered</param>
        /// <param name="destPageLocation">Input page Number either as start or end page depending on reorderBefore</param>
        /// <param name="reorderBefore">Bool to specify if the pages need to placed before this page or after it
        /// true - before this page false - after this page</param>
        public void ReorderFilePages(Guid[] fileIDs, int startPageToReorder, int endPageToReorder,
                                int destPageLocation, bool reorderBefore)
        {
            // Fails before any change if the current user may not modify this document.
            TestDocumentModify();

            // Clearing first means the selects below see only this version's page rows and no rows
            // left from an earlier call.
            typedDS.Clear();

            typedDS = (DocumentDS)GetDataSetRecords(typedDS, new System.Data.DataTable[]
                        {typedDS.FTBDocumentVersion, typedDS.FTBPageInfo}, typedDS.FTBDocumentVersion.VersionIDColumn
                        , FormatLiteral(versionID));
                        
            // With file IDs the whole order is rebuilt from the array. Otherwise the page range
            // start..end is moved to a boundary beside the destination page.
            if (fileIDs != null)
            {
                // Every page row of the version must be named exactly once. A shorter or longer
                // array is rejected before any sequence number changes.
                DocumentDS.FTBPageInfoRow[] FTBPageInfos = typedDS.FTBPageInfo.Select() as DocumentDS.FTBPageInfoRow[];

                //validate the fileid length compared to the row count
                if (FTBPageInfos.Length != fileIDs.Length)
                {
                    //clear the DS	before throwing the error
                    typedDS.Clear();	
                    throw new OALException(rsMgr.GetText("InvalidFileGuids"));
                }

                // Sequence numbers run from 1, and each file takes as many numbers as it has
                // pages. For example, files of 3, 1 and 2 pages in the given order start at 1, 4
                // and 5.
                int iReorder = 1;
                foreach (Guid fileID in fileIDs)
                {
                    string SearchString = typedDS.FTBPageInfo.FileIDColumn.ColumnName + "=" + FormatLiteral(fileID);

                    //searchfileid obtain the row from the DS
                    System.Data.DataRow[] searchFileID = typedDS.FTBPageInfo.Select(SearchString);
                    // An ID that matches no row, or more than one row, rejects the whole call. The
                    // dataset is cleared so that no partly renumbered rows remain.
                    if (searchFileID.Length == 1)
                    {
                        DocumentDS.FTBPageInfoRow row = searchFileID[0] as DocumentDS.FTBPageInfoRow;

                        //reset the sequence page numbers
                        row.SeqPageNumber = iReorder;
                        iReorder += row.NumberOfPages;
                    }
                    else
                    {
                        //clear the DS before throwing the error
                        typedDS.Clear();
                        throw new OALException(rsMgr.GetText("InvalidFileGuids"));
                    }
                }

                // The database is written only once every ID has been matched, so a rejected array
                // leaves the stored order as it was.
                UpdateDataTableRecords(typedDS.FTBPageInfo);
            }
            else
            {   
                PageLocation pageLocation = reorderBefore ? PageLocation.Before : PageLocation.After;
                // The destination becomes the first page of its file (Before) or the last page of
                // its file (After), so moved files never land inside another file.
                int destBoundaryPgNumber = GetBoundaryPageNumber(destPageLocation, pageLocation);

                // This selects every file that overlaps the range, including partial overlap: its
                // first page is at or before endPage and its last page is at or after startPage.
                // For example, a file at 4 with 3 pages (4..6) matches a range of 6..8.
                string SearchString = typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName + "<=" +
                                    FormatLiteral(endPageToReorder) +
                                    " AND " + typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName +
                                    " + " + typedDS.FTBPageInfo.NumberOfPagesColumn.ColumnName +
                                    " > " + FormatLiteral(startPageToReorder);

                
                // Ascending order moves the files in their current order, so they keep their
                // relative order at the destination.
                DocumentDS.FTBPageInfoRow[] FTBPageInfos = typedDS.FTBPageInfo.Select(SearchString
                                        , typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName + " ASC") as DocumentDS.FTBPageInfoRow[];

                foreach (DocumentDS.FTBPageInfoRow rowinserted in FTBPageInfos)
                {
                    //here determine number of pages of the row being deleted
                    int iRowpagecount = rowinserted.NumberOfPages;

                    // When moving forward, taking the row out later shifts the destination down by
                    // the row's page count, so that count is subtracted in advance. When moving
                    // backward nothing shifts.
                    int iRowIndexFrom = rowinserted.SeqPageNumber < destBoundaryPgNumber ? rowinserted.NumberOfPages : 0;
                    //this is for File moving only 1
                    int intSequenceToUse = ResetInsertSeqPageNumbers(iRowpagecount, destBoundaryPgNumber, pageLocation) - iRowIndexFrom;

                    // Closes the gap left at the row's old position by moving every later file
                    // down by its page count. The row's own number is overwritten next.
                    ResetDeleteSeqPageNumbers(rowinserted);

                    //this is for File moving only 2
                    rowinserted.SeqPageNumber = intSequenceToUse;
                    // The next moved file must follow the one just placed. Moving backward, the
                    // boundary advances by the placed row's pages; moving forward, taking the row
                    // out has already brought the placed row back to the boundary.
                    destBoundaryPgNumber += iRowpagecount - iRowIndexFrom;
                }

                // One update writes all renumbered rows after the loop, not one database call per
                // row.
                UpdateDataTableRecords(typedDS.FTBPageInfo);
            }

            // Refreshes the row version so that concurrent modifications can be detected.
            updateTimestamp();
        }

        /// <summary>
        /// Method to Insert the full path of Files to this Document at iLocation
        /// </summary>
        /// <param name="filePath">An array of full paths to file that needs to be inserted</param>
        /// <param name="startPage">page number at which the insertion needs to be done</param>
        /// <param name="insertBefore">bool to specify if the files need to be inserted before insertPageLocation or after this page</param>
        /// <returns>Guid[] - the fileid of the document inserted</returns>
        public Guid[] InsertFilePages(string[] filePath, int startPage, bool insertBefore)
        {
            // The boundary is the first page of the file that holds startPage (Before) or its last
            // page (After). A page number that falls in no file throws.
            PageLocation pgLoc = insertBefore ? PageLocation.Before : PageLocation.After;

            int insertPageLocation = GetBoundaryPageNumber(startPage, pgLoc);

            // The returned IDs are in the same order as the paths. An empty array inserts nothing
            // and returns an empty array.
            Guid[] returnedGuids = new Guid[filePath.Length];
            int j = 0;

            foreach (string fullfpath in filePath)
            {
                int nopages = 0;
                //get the file bytes from the path
                byte[] fileArr = File.ReadAllBytes(fullfpath);

                // Each path is read in full into memory before it is stored as a new file.
                returnedGuids[j] = InsertFilePage(fileArr, Path.GetFileName(fullfpath), StorageType.Internal, CaptureSource.Files, "", insertPageLocation, pgLoc, out nopages);
                // Advancing by the pages just inserted puts the next file after the previous one,
                // so the files keep the order of the paths. For example, at 5 with files of 2 and
                // 3 pages they land at 5 and 7.
                insertPageLocation += nopages;
                ++j;
            }
            return returnedGuids;
        }

        /// <summary>
        /// Converts a set of files into an img/pdf and replaces the existing pages in the document with the newly created document
        /// </summary>
        /// <param name="filePath">String array containing the path to the replacement files.</param>
        /// <param name="startPage">The first page to replace</param>
        /// <returns>An array containing the guids of the new pages</returns>
        public Guid[] ReplaceFilePages(string[] filePath, int startPage)
        {
            //when replacing a page always use 'before' as the page must be inserted before the deletion page, then the page being replaced can be deleted 
            PageLocation pgLoc = PageLocation.Before;
            
            // Replacement starts at the first page of the file containing startPage, so the whole
            // file is replaced, not a single page inside it.
            int insertPageLocation = GetBoundaryPageNumber(startPage, pgLoc);

            Guid[] returnedGuids = new Guid[filePath.Length];
            int j = 0;

            foreach (string fullfpath in filePath)
            {
                int nopages = 0;
                //get the file bytes from the path
                byte[] fileArr = File.ReadAllBytes(fullfpath);

                // Each insert goes before the file being replaced, which pushes that file further
                // down by the pages inserted.
                returnedGuids[j] = InsertFilePage(fileArr, Path.GetFileName(fullfpath), StorageType.Internal, CaptureSource.Files, "", insertPageLocation, pgLoc, out nopages);
                // After the loop this points at the replaced file's new first page. For example, a
                // file at 5 with 3 inserted pages has moved to 8, and that is the page deleted
                // below.
                insertPageLocation += nopages;
                ++j;
            }

            //delete all pages that equal the insertPageLocation value (we are replacing that page with the newly inserted one)
            this.DeleteFilePage(insertPageLocation, true, false);

            return returnedGuids;
        }

        /// <summary>
        /// This function will replace one or more pages in a document with another page(s). The
        /// replacement page(s) will be placed before the original page, at which time the original
        /// page will be deleted.
        /// </summary>
        /// <param name="filePath">the path of the replacement file, this may contain more than one page</param>
        /// <param name="pageFileID">the fileID for the page that needs to be replaced, all pages within the same page</param>
        /// <returns>an array of guids corresponding to the fileID(s) of the replaced pages</returns>
        public Guid[] ReplaceFilePagesByID(string[] filePath, Guid pageFileID)
        {
            //when replacing a page always use 'before' as the page must be inserted before the deletion page, then the page being replaced can be deleted
            PageLocation pgLoc = PageLocation.Before;

            // The first page of the file with this ID. An unknown ID throws before any file is
            // read or stored.
            int insertPageLocation = GetFirstPageNumber(pageFileID);

            Guid[] returnedGuids = new Guid[filePath.Length];
            int j = 0;

            foreach (string fullfpath in filePath)
            {
                int nopages = 0;
                //get the file bytes from the path
                byte[] fileArr = File.ReadAllBytes(fullfpath);

                // Each insert goes before the file being replaced, so the replaced file moves down
                // by the pages added.
                returnedGuids[j] = InsertFilePage(fileArr, Path.GetFileName(fullfpath), StorageType.Internal, CaptureSource.Files, "", insertPageLocation, pgLoc, out nopages);
                // After the loop this points at the original file's shifted first page, and that
                // file is the one deleted below.
                insertPageLocation += nopages;
                ++j;
            }

            //delete all pages that equal the insertPageLocation value (we are replacing that page with the newly inserted one)
            this.DeleteFilePage(insertPageLocation, true, false);

            return returnedGuids;
        }

        /// <summary>
        /// Method to Insert the filebytes into Fortis Blue
        /// </summary>
        /// <param name="file">Input parameter with input file bytes</param>
        /// <param name="inFileName">Input parameter with file name with extension used to determine the mime type for the file. If the 
        /// filename has extension this function has to be used</param>
        /// <param name="appstoragetype">Storage type of the file being inserted TifImage or AuxFile</param>
        /// <param name="captureSource">source from which the file has been captured.Default is Unknown</param>
        /// <param name="relativeFolder">Relative Folder structure</param>
        /// <param name="insertPageLocation">Page number at which the insertion needs to be done</param>
        /// <param name="pageLocation">if Before, the file will be placed before the insertPageLocation page; if 
        /// After, the file will be place after the insertPageLocation page</param>
        /// <param name="numOfPages">output parameter that gets back the no of pages inserted for this file</param>
        /// <returns>FileID</returns>
        public Guid InsertFilePage(byte[] file, string inFileName, StorageType appstoragetype, CaptureSource captureSource,
                                   string relativeFolder, int insertPageLocation, PageLocation pageLocation,
                                   out int numOfPages)
        {
            // Fails before any file is written if the document may not be modified.
            TestDocumentModify();

            typedDS.Clear();

            // Reloads the version row and page rows. The page count and all renumbering below
            // depend on the stored state, not on what was cached earlier.
            typedDS = (DocumentDS)GetDataSetRecords(typedDS, new System.Data.DataTable[] { typedDS.FTBDocumentVersion, typedDS.FTBPageInfo }, typedDS.FTBDocumentVersion.VersionIDColumn, FormatLiteral(versionID));

            // A location past the last page means appending, so there is no existing page to check
            // against.
            if(pagecount >= insertPageLocation)
                ValidateDocumentFileInsert(insertPageLocation, pageLocation);
                
            // This also sets storageID, which the new page row or aux row stores.
            string folderPath = getFolderPathAndSetStorageID();
            
            // The page number the file will occupy: the given page for Before, the page after it
            // for After.
            int insertSequence = pageLocation == PageLocation.After ? insertPageLocation + 1 : insertPageLocation;
            
            Guid fileid = Guid.NewGuid();
            // Stored files are named by a new GUID without dashes, so two captures with the same
            // original name never collide on disk.
            string fghmx = fileid.ToString("N");
            Guid nativeDocFileID = Guid.Empty; //will contain the fileid of the native doc if this file is a pdf or native doc
            
            string fgh;
            string extension = Path.GetExtension(inFileName);
            // Files without an extension are stored as .tif.
            if(extension == string.Empty)//add default extension tiff here if no extension exists
            {
                fghmx += ".tif";
                fgh = folderPath + "\\" + fghmx;
            }
            else
            {
                fghmx += extension;
                fgh = folderPath + "\\" + fghmx;
            }

            //create the file using its actual extension
            StreamingUtils.SetFileBytes(fgh, file);
            
            //the file name to display in Fortis (ie: Title Image.tif)
            string captureFilename = Path.GetFileName(inFileName);

            //get the page count and mimetype
            string nativeType;
            bool renderedFileType;            

            GetFilePageCountAndMimeType(fgh, fileid, insertSequence, out numOfPages, out nativeType, out renderedFileType);

            // An empty type from the page-count probe falls back to checking the file content.
            if(nativeType == "")
            {                 
                nativeType = StreamingUtils.CheckType(fgh);
            }
            
            // Aux files are side files attached to the document. They add no pages and leave the
            // page numbering and page count alone.
            if (appstoragetype != StorageType.Aux)
            {
                #region Tiff File
                
                // 2 marks a multi-page file and 1 a single-page file. A page count of 0 is also
                // stored as 1.
                if (numOfPages > 1)
                    storageType = 2;
                else
                    storageType = 1;

                //get the system date
                ObjectDateModified = DateTime.UtcNow;

                DocumentDS.FTBDocumentVersionRow dr = (DocumentDS.FTBDocumentVersionRow)typedDS.FTBDocumentVersion.Rows[0];

                //reset the deleted date
                if (!markedAsDeleted)
                    dr[typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = System.DBNull.Value;

                // Uses the page count just loaded from the database, not the cached value, so the
                // new total is based on stored data.
                pagecount = (int)typedDS.FTBDocumentVersion.Rows[0][typedDS.FTBDocumentVersion.PageCountColumn];

                //reset the sequence page numbers
                int desiredSequence = ResetInsertSeqPageNumbers(numOfPages, insertPageLocation, pageLocation);

                //update the page info and document version table
                UpdateDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageInfo});

                // Updates the cached page count and the version row together. The version row is
                // written at the end of the method.
                typedDS.FTBDocumentVersion[0].PageCount = pagecount += numOfPages;

                #region Add image page info

                // For page files the returned ID is the new file's own ID.
                nativeDocFileID = fileid;

                typedDS.FTBPageInfo.AddFTBPageInfoRow(fileid, storageID,
                                      versionID , fghmx, desiredSequence, numOfPages,
                                      storageType, (short)captureSource, captureFilename, nativeType, renderedFileType);

                InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageInfo});

                if (fortisType.Fulltext)
                {
                    FullTextIndex(nativeDocFileID);
                }

                #endregion
      
                #endregion
            }
            else
            {
                #region Aux File

                if (relativeFolder == null)
                    relativeFolder = "";

                // An aux file is tied to the file on page 1 of this version, and that file's ID is
                // what this method returns for aux files.
                nativeDocFileID = page.GetFileID(versionID, 1);

                typedDS.FTBAuxFile.AddFTBAuxFileRow(fileid, storageID, nativeDocFileID,
                                                     fghmx, captureFilename, relativeFolder);

                InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBAuxFile});

                if (fortisType.Fulltext)
                {
                    FullTextIndex(nativeDocFileID);
                }
                #endregion
            }

            // Runs for both kinds of file. Only the page path changes the version row (page count,
            // deleted date).
            UpdateDataTableRecords(typedDS.FTBDocumentVersion);

            updateTimestamp();
            
            return nativeDocFileID;
        }

        /// <summary>
        /// Before requires a file that starts exactly at the page. After requires a file that ends
        /// exactly at the page. Insertion is therefore allowed only at file boundaries.
        /// </summary>
        private void ValidateDocumentFileInsert(int insertPageLocation, PageLocation pageLocation)
        {
            //validate the insert page page location to make sure it exists
            if (pageLocation == PageLocation.Before)
            {
                // The select filter is built with a quoted literal, while the other selects use
                // FormatLiteral.
                if (typedDS.FTBPageInfo.Select("SeqPageNumber='" + insertPageLocation + "'").Length == 0)
                    throw new OALException(rsMgr.GetText("InsertFileError"));
            }
            else
            {
                bool boolValid = false;
                
                foreach (DocumentDS.FTBPageInfoRow _row in typedDS.FTBPageInfo.Rows)
                {
                    // A file's last page is start + pages - 1. For example, a file at 4 with 3
                    // pages ends at 6.
                    boolValid = ((_row.SeqPageNumber + _row.NumberOfPages - 1) == insertPageLocation);
                    
                    if (boolValid)
                        break;
                }
                
                if (!boolValid)
                    throw new OALException(rsMgr.GetText("InsertFileError"));
            }
        }

        /// <summary>
        /// Maps any page to the edge of the file that contains it. For example, for a file covering
        /// 4..6 and page 5, Before or Replace gives 4 and After gives 6.
        /// </summary>
        private int GetBoundaryPageNumber(int insertPageNumber, PageLocation pageLocation)
        {
            int boundaryPgNumber;
            
            //insert the file before
            //or replace 
            if (pageLocation == PageLocation.Before || pageLocation == PageLocation.Replace)
            {
                foreach (DocumentDS.FTBPageInfoRow row in typedDS.FTBPageInfo.Rows)
                {
                    if(row.SeqPageNumber <= insertPageNumber
                        && (row.SeqPageNumber + row.NumberOfPages - 1) >= insertPageNumber)
                    {
                        boundaryPgNumber = row.SeqPageNumber;
                        return boundaryPgNumber;
                    }
                }
            }
            else //insert the file after
            {
                foreach (DocumentDS.FTBPageInfoRow row in typedDS.FTBPageInfo.Rows)
                {
                    if (row.SeqPageNumber <= insertPageNumber
                        && (row.SeqPageNumber + row.NumberOfPages - 1) >= insertPageNumber)
                    {
                        boundaryPgNumber = row.SeqPageNumber + row.NumberOfPages - 1;
                        return boundaryPgNumber;
                    }
                }
            }

			// Tracker ID:- 12202
			// When some page is deleted or any different operation, incorrect entries are made in database.
			// Hence added a check for incorrect entry of page
			throw new OALException(rsMgr.GetText("InvalidPageNumber"));
        }

        /// <summary>
        /// Returns the first page of the file with this ID. An ID that matches no row throws.
        /// </summary>
        private int GetFirstPageNumber(Guid fileID)
        {
            //get the page number of the first page of the file id
            foreach(DocumentDS.FTBPageInfoRow row in typedDS.FTBPageInfo.Rows)
            {
                if(row.FileID == fileID)
                {                    
                    return row.SeqPageNumber;
                }
            }

            throw new OALException(rsMgr.GetText("InvalidPageNumber"));
        }

        /// <summary>
        /// Moves every file at or after the insertion point down by numOfPages to open the gap, and
        /// returns the first page number the new file should take.
        /// </summary>
        private int ResetInsertSeqPageNumbers(int numOfPages, int insertPageLocation, PageLocation pageLocation)
        {            
            
            //if the location of the inert was Before, then we need to adjust the page numbers AFTER the page. Otherwise we are inserting after this page.
            int intPageNumberToInsert = -1;
            
            DocumentDS.FTBPageInfoRow[] rows = null;
            // Before: the file starting at the location moves down as well. After: the location is
            // the last page of a file, so only files starting after it move.
            if (pageLocation == PageLocation.Before)
            {                
                rows = (DocumentDS.FTBPageInfoRow[])
                    typedDS.FTBPageInfo.Select(typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName
                                            + ">=" + FormatLiteral(insertPageLocation));                
                intPageNumberToInsert = insertPageLocation;
            }
            else
            {
                rows = (DocumentDS.FTBPageInfoRow[])
                    typedDS.FTBPageInfo.Select(typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName
                                            + ">" + FormatLiteral(insertPageLocation));
                intPageNumberToInsert = insertPageLocation + 1;
            } 
            
            foreach (DocumentDS.FTBPageInfoRow row in rows)
            {
                row.SeqPageNumber = (row.SeqPageNumber + numOfPages);
            }
            return intPageNumberToInsert;
        }

        /// <summary>
        /// The counterpart of the insert shift. Every file after the removed one moves up by that
        /// file's page count, so numbering stays contiguous.
        /// </summary>
        private void ResetDeleteSeqPageNumbers(DocumentDS.FTBPageInfoRow deletedRow)
        {
            DocumentDS.FTBPageInfoRow[] rows = null;
            int pagecount = deletedRow.NumberOfPages;

            rows = (DocumentDS.FTBPageInfoRow[])
                typedDS.FTBPageInfo.Select(typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName
                                        + ">" + FormatLiteral(deletedRow.SeqPageNumber));

            //deleting the records before the file being moved
            foreach (DocumentDS.FTBPageInfoRow row in rows)
            {
                row.SeqPageNumber = (row.SeqPageNumber - pagecount);
            }
        }

        /// <summary>
        /// Side effect: storageID is set from the container's archival storage.
        /// </summary>
        private string getFolderPathAndSetStorageID()
        {
            ContainerBase container = Container;

            storageID = container.ArchivalStorageID;

            string folderPath = new Storage(this.DB, this.storageID).Path;

            // The storage root, and the optional variable subfolder below it, are created on
            // demand. A failure to create either throws before any file is written.
            if (!CreatePath(folderPath))
                throw new OALException(String.Format(rsMgr.GetText("StoPathCrtFailure"), folderPath));

            // The container's global variable is resolved against this document, so the subfolder
            // depends on the document's values.
            if (container.GlobalVariableID != Guid.Empty)
            {
                folderPath += "\\" + ResolveVariableFactory.GetFactory().GetResolveVariable(DB).ResolveQueryID(this, container.GlobalVariableID, 0);

                if (!CreatePath(folderPath))
                    throw new OALException(String.Format(rsMgr.GetText("StoPathCrtFailure"), folderPath));
            }

            return folderPath;
        }

        /// <summary>
        /// Numeric names get an "F_" prefix. Names that are not numeric are returned unchanged.
        /// </summary>
        private string adjustCaptureFilename(string captureFilename)
        {
            /* some documents uses filename as Fortis Number but filename can not be a number seeing beacause to make a filename as number we need high octal                                    
             * e.g. filename "3100588" may cause trouble when replacing this files using N-UP. "3100588" may replaced by "3" by 
             * PDFNet as like "3179326174.pdfxx000.tif" where "3" is replacing string for "3100588". Replaced string becomes ambigious
             * Actual Case: Bug id:14890
             */
            if (isNumeric(captureFilename))
            {
                captureFilename = "F_" + captureFilename;
            }
            return captureFilename;
        }

        /// <summary>
        /// Method to Insert the full path of Files to this Document
        /// </summary>
        /// <param name="inFileName">Input parameter with file path</param>
        /// <param name="captureSource">source from which the file has been captured.Default is Unknown</param>
        /// <param name="isMultiDoc">Indicates whether file will be a multi-doc, or will belong to the current document</param>
        /// <param name="relativeFolder">Relative Folder structure</param>
        public void AddDelayedFilePage(string inFileName, CaptureSource captureSource, bool isMultiDoc, 
                                        string relativeFolder, bool indexContinuation)
        {
            // With indexContinuation the permission check is skipped, as is the system field
            // update further down.
            if (!indexContinuation)
                TestDocumentModify();

            typedDS.Clear();

            int insertLocation;
            // The first queued file gets order 1. Later files take the current highest order + 1,
            // so queued files are imported in the order they were added.
            if (!delayedImportsExist)
            {
                insertLocation = 1;
            }
            else
            {
                int[] currPageOrder = GetInts(typedDS.FTBDelayedImport, typedDS.FTBDelayedImport.FileOrderColumn,
                        typedDS.FTBDelayedImport.VersionIDColumn, FormatLiteral(versionID), FormatColumnname(typedDS.FTBDelayedImport.FileOrderColumn.ColumnName));
                // The orders are read sorted by FileOrder, so the last element is the largest. For
                // example, orders 1, 2, 5 give 6.
                insertLocation = currPageOrder[currPageOrder.Length - 1] + 1;
            }

            int boolMultuDoc = isMultiDoc ? 1 : 0;
            typedDS.FTBDelayedImport.AddFTBDelayedImportRow(versionID, insertLocation,
                                    (short)captureSource, inFileName, boolMultuDoc, null);

            // RequiresNew commits the queue row independently of any surrounding transaction.
            using (TransactionScope FTE = new TransactionScope(TransactionScopeOption.RequiresNew, options))
            {
                int[] intAffectedRow = InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBDelayedImport });

                // Completes only when exactly one queue row was inserted. Otherwise the scope is
                // disposed without completing and the insert rolls back.
                if (intAffectedRow[0] == 1)
                {
                    if (!indexContinuation)
                    {
                        //Eventually we'll want to caluclate and store separate archive dates/approval required values
                        int intRetValue = UpdateSystemEnteredFields(FortisTYPE, versionID, false, true, true, null);
                        int[] intSEFGUpdates = UpdateSystemEnteredFieldGroupFields(FortisTYPE, ObjectIDColumn, versionID, false, true, true);
                        // Failed system field updates are logged rather than thrown, so the file
                        // is still queued.
                        if (intRetValue == -1)
                        {
                            LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError"));
                        }
                        else
                        {
                            //many fields
                            foreach (int iSEFGFieldUpdated in intSEFGUpdates)
                            {
                                if (iSEFGFieldUpdated == -1)
                                {
                                    LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError"));
                                }
                            }
                        }
                    }

                    this.updateTimestamp();

                    FTE.Complete();
                }
                else
                    throw new OALException(String.Format(rsMgr.GetText("AddDelayedFilePg"), inFileName));
            }
        }

        /// <summary>
        /// The schedule log helpers write nothing when scheduleID is empty, so they can be called
        /// for runs without a schedule.
        /// </summary>
        private void StartLog(Guid scheduleID, Guid settingID, ScheduleLog scheduleLog, SchedulerLogger scheduleLogger, string step)
        {
            if (scheduleID != System.Guid.Empty)
            {
                scheduleLog.ScheduleID = scheduleID;
                scheduleLog.SettingID = settingID;
                scheduleLog.LogMessage = rsMgr.GetText(step);
                scheduleLog.MessageType = ProcessStatus.Started.ToString();
                scheduleLog.Comments = rsMgr.GetText("NIL");
                scheduleLogger.WriteToLog(scheduleLog);
            }
        }

        private void EndLog(Guid scheduleID, Guid settingID, ScheduleLog scheduleLog, SchedulerLogger scheduleLogger, string step)
        {
            if (scheduleID != System.Guid.Empty)
            {
                scheduleLog.ScheduleID = scheduleID;
                scheduleLog.SettingID = settingID;
                scheduleLog.LogMessage = rsMgr.GetText(step);
                scheduleLog.MessageType = ProcessStatus.Completed.ToString();
                scheduleLog.Comments = rsMgr.GetText("NIL");
                scheduleLogger.WriteToLog(scheduleLog);
            }
        }

        private void FailureLog(Guid scheduleID, Guid settingID, ScheduleLog scheduleLog, SchedulerLogger scheduleLogger, string step, Exception exception)
        {
            if (scheduleID != System.Guid.Empty)
            {
                scheduleLog.ScheduleID = scheduleID;
                scheduleLog.SettingID = settingID;
                scheduleLog.LogMessage = rsMgr.GetText(step);
                scheduleLog.MessageType = ProcessStatus.Failed.ToString();
                scheduleLog.Comments = exception.Message;
                scheduleLogger.WriteToLog(scheduleLog);
            }
        }

        private OCRResult FindOCRResult(int intPageNumber, OCRResult[] Results)
        {
            foreach (OCRResult result in Results)
            {
                // Skips null results and results without a response. Returns the first match for
                // the page, or null.
                if (result != null && result.RecognitionResponse != null && result.RecognitionResponse.PageNumber == intPageNumber)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// A value is valid when it parses as the field's type. Any parse exception gives false,
        /// and so does an unknown data type.
        /// </summary>
        private bool IsValidFieldValue(DataField objField, object objValue, string fmtMask)
        {
            try
            {
                switch (objField.dataType)
                {
                    case "Integer":
                    case "Short Integer":
                        // The parsed results are discarded here; only whether parsing succeeds
                        // matters.
                        int result = int.Parse(objValue.ToString(), System.Globalization.NumberStyles.Integer);
                        break;
                    case "Decimal":
                    case "Currency":
                        decimal dResult = decimal.Parse(objValue.ToString(), System.Globalization.NumberStyles.Currency);
                        break;
                    case "Real Number":
                        double dret = double.Parse(objValue.ToString(), System.Globalization.NumberStyles.Float);
                        break;
                    case "Date":
                    case "Date/Time":
                        if (fmtMask == "")
                        {
                            fmtMask = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                            if (objField.dataType == "Date/Time")
                                fmtMask += " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                        }
                        else
                            fmtMask = StringUtils.ConvertPHPToNet(fmtMask);

                        //remove new lines from the input so it isn't read as invalid date
                        objValue = objValue.ToString().Replace("\r\n", "");

                        // The mask is tried first, then the current culture, as the caller
                        // parses the value.
                        System.DateTime currdt;
                        if (!DateTime.TryParseExact(objValue.ToString(), fmtMask, null, DateTimeStyles.None, out currdt))
                            currdt = DateTime.Parse(objValue.ToString());
                        break;
                    case "Character":
                    case "Unicode Character":
                        string currValue = objValue.ToString();

                        // The length limits apply only when useMinMax is set. Both bounds are
                        // inclusive.
                        if (objField.useMinMax)
                        {
                            if (currValue.Length < objField.minSize)
                                return false;
                            if (currValue.Length > objField.maxSize)
                                return false;
                        }
                        break;
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first zone with the number, or null when none matches.
        /// </summary>
        private Zone FindZoneWithSequenceNumber(int intSequenceNumber, Zone[] objArrZones)
        {
            foreach (Zone zone in objArrZones)
            {
                if (zone.SequenceNumber == intSequenceNumber)
                {
                    return zone;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Method to Insert the filebytes into Fortis Blue
        /// </summary>
        /// <param name="file">Input parameter with input file bytes</param>
        /// <param name="inFileName">Input parameter with file name with extension used to determine the mime type for the file. If the 
        /// filename has extension this function has to be used</param>
        /// <param name="appstoragetype">Storage type of the file being inserted TifImage or AuxFile</param>
        /// <param name="captureSource">source from which the file has been captured.Default is Unknown</param>
        /// <param name="relativeFolder">Relative Folder structure</param>
        /// <param name="indexContinuation">Doc is indexed immediately during multi-doc extraction, and continuation is run after extraction - don't fire events twice</param>
        public void AddFilePage(byte[] file, string inFileName, StorageType appstoragetype
                                , CaptureSource captureSource, string relativeFolder, bool indexContinuation
                                , string originalFilename, out string nativeType, out string docPath)
        {
            // Stays empty for MAG files and when type detection throws.
            nativeType = string.Empty;

            if (!indexContinuation)
                TestDocumentModify();
            
            string folderPath = getFolderPathAndSetStorageID();

            //create a unique file name
            Guid gResultFileID = Guid.NewGuid();
            // Stored files are named by a new GUID so that capture names never collide on disk.
            string fgh = gResultFileID.ToString("N");

            //the file name as it sits in the filesystem (ie: /scans/.../a4e342bd7ec94b7a929c2ec178e1e315.tif)
            string fullfpath2;
            string extension = Path.GetExtension(inFileName);
            if(extension == string.Empty) //if no extension then default to tif
            {
                fgh += ".tif";
                fullfpath2 = folderPath + "\\" + fgh;
            }
            else
            {
                fgh += extension;
                fullfpath2 = folderPath + "\\" + fgh;
            }
            
            //return the document path
            docPath = fullfpath2;
            
            //create the file using its actual extension
            StreamingUtils.SetFileBytes(fullfpath2, file);

            // A MAG file is imported through its own path, and the stored copy is then deleted.
            // Nothing below runs for it, so no page row or aux row is created from the MAG file
            // itself.
            if (MagConvert.IsMagFile(fullfpath2))
            {
                processNonDelayedMagImport(fullfpath2, captureSource, appstoragetype == StorageType.Aux);

                // we don't need to keep the MAG file. Text is extracted and inserted into DB as document fields,
                // and its image page is separated and inserted into DB as regular document image.
                File.Delete(fullfpath2);
                return;
            }

            //clear out any previous data from the DataSet
            typedDS.Clear();

            //the file name to display in Fortis (ie: Title Image.tif)
            string captureFilename;
            // An explicit original name wins over the name taken from the path.
            if (originalFilename != null && originalFilename != "")
                captureFilename = originalFilename;
            else
                captureFilename = Path.GetFileName(inFileName);

            //get the page count and mimetype
            int pageCount = 0;
            string nativeFileType = string.Empty;
            bool renderedFileType = true; 
            try
            {
                // The new file would take the page after the current last page. This method only
                // appends.
                GetFilePageCountAndMimeType(fullfpath2, gResultFileID, pagecount + 1, out pageCount, out nativeFileType, out renderedFileType);
                nativeType = nativeFileType;

                if (nativeFileType == "")
                {
                    nativeFileType = StreamingUtils.CheckType(fullfpath2);
                }
            }
            catch (Exception ex)
            {
                // Detection errors are logged and the import continues with a page count of 0 and
                // the defaults set above.
                LogManager.LogError(ex);
            }
            
            if (appstoragetype != StorageType.Aux)
            {
                #region Tiff File

                if (pageCount > 1)
                    storageType = 2;
                else
                    storageType = 1;

                if (!indexContinuation)
                {
                    //get the system date
                    ObjectDateModified = DateTime.UtcNow;
                }

                //create a new row in the working DataSet
                DocumentDS.FTBDocumentVersionRow dr = typedDS.FTBDocumentVersion.AddFTBDocumentVersionRow(versionID, documentID
                                            , majorVersion, minorVersion, master, markedAsDeleted, (byte[])ObjectTimestamp, pagecount, DateCreated
                                            , DateModified, dateDeleted, Description, Guid.Empty);

                //reset the deleted date
                if (!markedAsDeleted)
                    dr[typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = System.DBNull.Value;

                // Accepting changes turns the rebuilt version row into an unchanged existing row,
                // so the save below issues an UPDATE of the page count rather than an INSERT.
                typedDS.AcceptChanges();

                // The prefix applies only when pages already exist, so the first file keeps its
                // name.
                if (pagecount > 0)
                    captureFilename = adjustCaptureFilename(captureFilename);

                //create a new row for the page info DataSet
                int intSequenceToUse = pagecount + 1;
                // For example, a document with 4 pages and a 3-page file gets the new file at 5,
                // and the count becomes 7.
                typedDS.FTBDocumentVersion[0].PageCount = pagecount += pageCount;
                Guid fileid = gResultFileID;

                typedDS.FTBPageInfo.AddFTBPageInfoRow(fileid, storageID,
                        versionID , fgh,
                        intSequenceToUse, pageCount,
                        storageType, (short)captureSource, captureFilename,
                        nativeFileType, renderedFileType);
                
                using (TransactionScope FTE = new TransactionScope(scopeOption, options))
                {
                    //insert the records
                    int[] intAffectedRow = InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBPageInfo });

                    // The page count is updated only when exactly one page row was inserted. An
                    // insert failure throws inside the scope, so both writes roll back.
                    if (intAffectedRow[0] == 1)
                    {
                        //update the record count
                        intAffectedRow = UpdateDataTableRecords(new System.Data.DataTable[] { typedDS.FTBDocumentVersion});

                        // If the version update does not affect one row, the system fields are
                        // skipped but the page row is still committed.
                        if (intAffectedRow[0] == 1)
                        {
                            if (!indexContinuation)
                            {
                                //Eventually we'll want to caluclate and store separate archive dates/approval required values
                                int intRetValue = UpdateSystemEnteredFields(FortisTYPE, versionID, false, true, true, null);
                                int[] intSEFGUpdates = UpdateSystemEnteredFieldGroupFields(FortisTYPE, ObjectIDColumn, versionID, false, true, true);
                                if (intRetValue == -1)
                                {
                                    LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError"));
                                }
                                else
                                {
                                    //many fields
                                    foreach (int iSEFGFieldUpdated in intSEFGUpdates)
                                    {
                                        if (iSEFGFieldUpdated == -1)
                                        {
                                            LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError"));
                                        }
                                    }
                                }
                            }
                        }

                        FTE.Complete();
                    }
                    else
                        throw new OALException(String.Format(rsMgr.GetText("AddFilePg"), inFileName));
                }

                #endregion
            }
            else
            {
                #region Aux File

                //create the record and add it to the aux table
                Guid fileid = gResultFileID;

                if (relativeFolder == null)
                    relativeFolder = "";

                // The aux file is linked to the file on page 1 of this version.
                Guid nativeFileId = page.GetFileID(versionID, 1);

                typedDS.FTBAuxFile.AddFTBAuxFileRow(fileid, storageID, nativeFileId,
                    fgh, captureFilename, relativeFolder);

                using (TransactionScope FTE = new TransactionScope(scopeOption, options))
                {
                    //insert the records
                    int[] intAffectedRow = InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBAuxFile});

                    if (intAffectedRow[0] != 1)
                    {
                        throw new OALException(String.Format(rsMgr.GetText("AddFilePg"), inFileName));
                    }

                    FTE.Complete();
                }

                #endregion
            }

            // Runs for both page files and aux files once the records are saved. It is not reached
            // for MAG files.
            updateTimestamp();
        }

        /// <summary>
        /// Gets file's page count and file type
        /// </summary>
        /// <param name="fullFileName">full file path include file name, if absent provide ""</param>
        public void GetFilePageCountAndMimeType(string fullFileName, Guid fileID,int sequenceNumber, out int nativeCount, out string nativeType, out bool renderedFileType)
        {
            int nativeFilePageCount = 0;
            // The page module returns both the native page count and the type. This only reshapes
            // the count into an out parameter.
            page.GetPageCountAndType(versionID, fullFileName, fileID,  TypeID, sequenceNumber, ref nativeFilePageCount, out nativeType, out renderedFileType, false);
            nativeCount = nativeFilePageCount;
        }

        /// <summary>
        /// Method to create a folder path based on the global variable set on the autofoldercreate
        /// </summary>
        /// <returns>Guid value of  autofoldercreate global variable</returns>
        private Guid AutoFolderCreate(Guid autoFolderID, ContainerBase container)
        {
            Guid autoFolderid = Guid.Empty;

            IResolveVariable YV = ResolveVariableFactory.GetFactory().GetResolveVariable(DB);
            String directoryPath = YV.ResolveQueryID(this, autoFolderID, 0);

            if (directoryPath != String.Empty)
            {
                string[] folderPath = directoryPath.Split(new char[] { '\\' });
                Guid prevFolderID = container.ID;
                bool breakLoop = false;

                for (int folderLevel = 0; folderLevel < folderPath.Length; folderLevel++)
                {
                    string folderName = folderPath[folderLevel];

                    // Once a level is missing, every deeper level must be new, so lookups stop and
                    // each remaining level is created. For example, with "A\B\C" and B missing, B
                    // and C are created under A.
                    if (!breakLoop)
                    {
                        autoFolderid = container.GetIDByName(folderName, prevFolderID);

                        //not found in the folder heirarchy
                        if (autoFolderid == Guid.Empty)
                        {
                            breakLoop = true;
                            ContainerProperties props = new ContainerProperties();
                            props.ParentID = prevFolderID;
                            props.ContainerName = folderName;
                            Folder oFldr = FolderFactory.GetFactory().GetFolder(DB, prevFolderID);

                            autoFolderid = oFldr.CreateFolder(props, false);
                        }
                    }
                    else
                    {
                        ContainerProperties props = new ContainerProperties();
                        props.ParentID = prevFolderID;
                        props.ContainerName = folderName;
                        Folder oFldr = FolderFactory.GetFactory().GetFolder(DB, prevFolderID);

                        autoFolderid = oFldr.CreateFolder(props, false);
                    }

                    // Each level becomes the parent of the next.
                    prevFolderID = autoFolderid;
                }
            }

            return autoFolderid;
        }

        #endregion

        #region CRUD Operations

        /// <summary>		
        /// Create a new Document object within the specified container
        /// </summary>
        /// <param name="dataIndex">Data Index of the object to be created</param>
        /// <param name="overrideSEData">Override the datetime-specifier data</param>
        /// <param name="container">Container where object will be created</param>
        /// <returns>GUID of the object created</returns>
        public System.Guid New(DataIndex dataIndex, bool overrideSEData, ContainerBase container)
        {
            // Fails before anything is built if documents may not be added to the target
            // container.
            TestFolderAdd(container);

            typeID = dataIndex.typeID;
            fortisType = TypeFactory.GetFactory().GetType(DB, typeID);
            // Takes the ID from the loaded type object and stores it in place of the requested
            // one.
            typeID = fortisType.ID;

            // Requires Add permission on the document type, in addition to the folder check above.
            if (!fortisType.HasPermission(ACL.Permission.Add))
                throw new OALException(rsMgr.GetText("NoTypeDocAddPerm"));
            else
                CreateType(fortisType);

            Guid autoFolderid;
            if (dataIndex.autoFolderID != Guid.Empty)
            {
                // Set before AutoFolderCreate because resolving the path variables uses this
                // document.
                this.container = container;
                autoFolderid = AutoFolderCreate(dataIndex.autoFolderID, container);
                if (autoFolderid != Guid.Empty)
                {
                    // When auto-foldering produced a folder, the document is created there instead
                    // of in the container that was passed in.
                    container = FolderFactory.GetFactory().GetFolder(DB, autoFolderid);
                }
            }

            //set the UUID fields for the FortisBlue objects
            ObjectID = versionID = System.Guid.NewGuid();
            documentID = System.Guid.NewGuid();

            // A missing name defaults to the document ID.
            if (dataIndex.name == null || dataIndex.name == "")
                dataIndex.name = DocumentID.ToString();

            ObjectName = GetVariableName(dataIndex.name, container.ID);

            //assign some optional values
            if (dataIndex.description == null)
                dataIndex.description = "";

            ObjectDescription = ReplaceGlobalVariables(dataIndex.description);

            this.captureTemplate = dataIndex.captureTemplate;

            //Folder specific
            ObjectType = DORLERIAObjectType.Document;
            ObjectTimestamp = new Rowver(8);
            containerID = container.ID;
            storageID = container.ArchivalStorageID;
            originalOwnerID = OwnerID = DB.User.ID;
            majorVersion = 1;
            minorVersion = 0;
            master = true;
            overrideSystemEnteredData = overrideSEData;
            ObjectDateCreated = ObjectDateModified = System.DateTime.UtcNow;

            //page specific
            pagecount = 0;

            //set values for the new typedDS fields and then add the row
            typedDS.Clear();

            typedDS.FTBDocument.AddFTBDocumentRow(documentID, typeID, versionID, originalOwnerID
                                , captureTemplate, containerID, ObjectName);

            DocumentDS.FTBDocumentVersionRow dr = typedDS.FTBDocumentVersion.AddFTBDocumentVersionRow(versionID, documentID
                                        , majorVersion, minorVersion, master, markedAsDeleted, (byte[])ObjectTimestamp, pagecount, DateCreated
                                        , DateModified, dateDeleted, ObjectDescription, Guid.Empty);
            
            // Every new document starts as not deleted, with the deleted date set to null.
            markedAsDeleted = false;

            //reset the deleted date
            dr[typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = System.DBNull.Value;

            System.Data.DataTable dtFortisTypeTable = CreateTypeTableRow(FortisTYPE, versionID, dataIndex, GetFilePaths(), false);

            System.Data.DataTable[] fgDataTables = CreateFieldGroupsTables(FortisTYPE, ObjectIDColumn, ObjectID, dataIndex, false);

            //generate the table(s) to insert               
            int baseTableCount;
            System.Data.DataTable[] dataTables;

            // Record series types need a fourth base table, FTBDocumentRecordSeries, at index 3.
            // Field group tables follow the base tables.
            if (fortisType.HasRecordSeries)
            {
                baseTableCount = 4;
                dataTables = new System.Data.DataTable[fgDataTables.Length + baseTableCount];

                #region FTBDocumentRecordSeries
                //add the doc recordseries fields
                DocumentDS.FTBDocumentRecordSeriesRow docRecordSeriesRow = typedDS.FTBDocumentRecordSeries.NewFTBDocumentRecordSeriesRow();

                getInitialDisposition(out disposition, out nextDispositionDT, out nextDispositionApprovalRequired);

                // MinValue means no next disposition date, and the column is stored as null.
                if (nextDispositionDT == DateTime.MinValue)
                    docRecordSeriesRow.ItemArray =
                        new Object[8] { versionID , attributes, disposition, null, null, DateTime.UtcNow, 
                            null, nextDispositionApprovalRequired};
                else
                    docRecordSeriesRow.ItemArray =
                        new Object[8] { versionID , attributes, disposition, null, null, DateTime.UtcNow, 
                        nextDispositionDT, nextDispositionApprovalRequired};

                typedDS.FTBDocumentRecordSeries.AddFTBDocumentRecordSeriesRow(docRecordSeriesRow);
                dataTables[3] = typedDS.FTBDocumentRecordSeries;
                #endregion
            }
            else
            {
                baseTableCount = 3;
                dataTables = new System.Data.DataTable[fgDataTables.Length + baseTableCount];
            }

            dataTables[0] = typedDS.FTBDocumentVersion;
            dataTables[1] = typedDS.FTBDocument;

            dataTables[2] = dtFortisTypeTable;

            // j - 1 starts at baseTableCount. For example, with 3 base tables the field group
            // tables go to indexes 3, 4 and so on.
            int j = 1 + baseTableCount;
            foreach (System.Data.DataTable fgDataTable in fgDataTables)
            {
                dataTables[j++ -1] = fgDataTable;
            }

            //save the datasets/tables
            using (TransactionScope FTE = new TransactionScope(scopeOption, options))
            {
                try
                {
                    // Tables are inserted in array order. The version, document and type rows must
                    // each affect exactly one row.
                    int[] intAffectedRow = InsertDataTableRecords(dataTables);
                    // The override applies only to this insert.
                    overrideSystemEnteredData = false;

                    if (intAffectedRow[0] == 1 && intAffectedRow[1] == 1 && intAffectedRow[2] == 1)
                    {
                        // if the user has master document manage permissions through the type ACL,
                        // use the container ACL, otherwise use the type ACL

                        Guid acl_id = fortisType.TypeACL;
                        // The container's ACL is used only when the container inherits and the
                        // user has master document manage rights under the type ACL. In every
                        // other case the type ACL stays.
                        if (container.InheritACL)
                        {
                            ACL containerACl = new ACL(DB, acl_id);
                            ACLPermissions aclPermCont = new ACLPermissions();
                            containerACl.GetPermissions(aclPermCont);

                            if (ACL.HasMasterDocumentManagePermissions(GetUsersEffectivePermissions(aclPermCont, DB)))
                                acl_id = container.ACL_ID;
                        }
                        ObjectSecurity security = new ObjectSecurity(DB);
                        security.AddSecurityRecord(versionID, acl_id, Guid.Empty, DORLERIAObjectType.Document, UseSystemDatabase);

                        //nothing can be alerted about yet since it is new

                        FTE.Complete();
                        // The scope completes only on this path. Returning Guid.Empty disposes it
                        // uncompleted, which rolls back the inserts.
                        return ObjectID;
                    }
                    else
                        return System.Guid.Empty;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        #endregion
    }
    #endregion
}

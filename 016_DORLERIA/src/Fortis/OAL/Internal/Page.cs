/*
 * Manages the stored files behind a document version's pages. It loads their page-info, aux-file
 * and page-detail rows into one typed DataSet, maps sequential page numbers to a file and an
 * offset within it, and uses a rendition service to render, count, rotate and redact pages. Many
 * entry points first call GetPageRecords, which fills FTBPageInfo and FTBPageDetails once per
 * instance and records the version in verID; later lookups, annotation mapping and rotation
 * updates read those cached rows. Storage moves and deletes share per-row scratch fields that a
 * caller loop sets before calling a private helper, and they log copied files so DeleteCopiedFiles
 * can remove either the new copies after a failure or the old originals after success. Check-in
 * writes a file under a fresh GUID name plus a checkin row, and MoveCheckinPageData later swaps
 * the names and resequences the page numbers.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Transactions;
using System.Collections.Generic;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.OAL.FullText;
using DORLERIA.FortisBlue.OAL.FullText.DataContracts;
using DORLERIA.FortisBlue.Server.DataContracts;
using DatabaseInfo = DORLERIA.FortisBlue.Server.DataContracts.DatabaseInfo;
using DocumentInfo = DORLERIA.FortisBlue.Server.DataContracts.DocumentInfo;
using FileInfo = DORLERIA.FortisBlue.Server.DataContracts.FileInfo;
using Query = DORLERIA.FortisBlue.Server.DataContracts.Query;
using QueryType = DORLERIA.FortisBlue.Server.DataContracts.QueryType;
using TypeInfo = DORLERIA.FortisBlue.Server.DataContracts.TypeInfo;
using ResourceMgr = DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.RenditionEngine;
using Type = System.Type;
using FTSearchOptions = DORLERIA.FortisBlue.OAL.FullText.DataContracts.FTSearchOptions;
using ObjectAccessLayer;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;
using StorageType = DORLERIA.Fortis.OAL.Internal.PageFile.StorageType;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Data-access object for the page files of one document type, layered on ObjectBase's row
    /// query, insert, update and delete helpers. Its state is not reset between calls, so one
    /// instance is meant to serve a single version at a time.
    /// </summary>
    public class Page : ObjectBase
    {
        /// <summary>
        /// Static, so it serializes redaction burns across every Page instance in the process, not
        /// only within one object.
        /// </summary>
        private static object redactionLock = new object();
        /// <summary>
        /// Name of the extra string column that addPathColToTable appends to hold each row's
        /// resolved storage folder.
        /// </summary>
        private const string STORAGEPATHCOLNAME = "StoragePath";
        internal string StoragePathColName { get { return STORAGEPATHCOLNAME; } }

        /// <summary>
        /// Extension compared case-insensitively (both sides upper-cased) to decide whether a page
        /// file is already a TIFF before burning redactions.
        /// </summary>
        private const string TIFFEXT = ".TIF";
        /// <summary>
        /// Shared typed DataSet; every method reads or refills its tables, so table contents left
        /// by one call are visible to the next.
        /// </summary>
        private DocumentDS pageDS;
        /// <summary>
        /// Version last passed to a loader; RenderImages' full-text search and UpdatePageDetails'
        /// new rows use this value rather than a parameter.
        /// </summary>
        private Guid verID;
        /// <summary>
        /// Scratch storage ID set per row by GetFilePath, GetAuxFilePath and the move and delete
        /// loops, then read by updateStorageID, setPageFileDeleteArray, PutFile and
        /// MoveCheckinPageData.
        /// </summary>
        private Guid storageID;
        private Guid fortisTypeID;
        private int numOfPages;
        /// <summary>
        /// Stored file name of the row currently being processed, combined with the storage path to
        /// build full paths.
        /// </summary>
        private string filename;
        /// <summary>
        /// StorageType of the current row; auxFiles makes the move and delete helpers also handle
        /// that file's aux-file rows.
        /// </summary>
        private int storageType;
        /// <summary>
        /// Once true, GetPageRecords never queries again for this instance, even when called with a
        /// different version.
        /// </summary>
        private bool obtainedPageRecords;
        /// <summary>
        /// Failure policy for the current move or delete: Fail throws on a missing or uncopyable
        /// file, while other options log or return a failure code and go on.
        /// </summary>
        private MultiSelectOptions multiSelectOption;
        /// <summary>
        /// List that copyFile appends CopyFilesStruct entries to; it is whatever list the last
        /// caller supplied.
        /// </summary>
        private ArrayList copiedFilesArray;

        /// <summary>
        /// The typed DataSet is handed to the base class as well, so base query helpers and this
        /// class work on the same tables.
        /// </summary>
        internal Page(Database db, Guid typeID, DocumentDS typedDS)
            : base(db, typedDS)
        {
            pageDS = typedDS;
            fortisTypeID = typeID;
        }

        /// <summary>
        /// Renders a page range through the rendition service and, when search text is given,
        /// collects full-text hits for highlighting and for the pageInfo list of hit pages. It then
        /// checks the page counts returned by the renderer against docProps; a mismatch updates the
        /// cached rows and, when there are no hits, the stored page sequence and version page
        /// count.
        /// </summary>
        internal RenditionInfo RenderImages(Guid versionID, int startPageNum, int endPageNum, ImageDocProperties docProps, PageAnnotation[] pa, Guid queryID, string hhPath, string ftSearchText, out HitResults pageInfo, out int numPages)
        {
            // Out values start empty, so callers get an empty HitResults and zero pages if nothing
            // below sets them.
            pageInfo = new HitResults();
            numPages = 0;
            try
            {
                var rs = BaseFactory.GetRenditionService();
                // Runs the rendition cache cleanup at most once per day before rendering; see
                // CacheMaintenance.
                CacheMaintenance(rs);
                var hitList = new ArrayList();
                // The whole full-text block is skipped for null or empty text, leaving hitList
                // empty and rendering plain pages.
                if (!string.IsNullOrEmpty(ftSearchText))
                {
                    var service = new DORLERIA.FortisBlue.OAL.FullText.FullText();
                    var searchRequest = new FTSearchRequest();
                    searchRequest.DatabaseID = DB.ID;
                    searchRequest.TypeID = fortisTypeID;
                    searchRequest.SearchOptions = new FTSearchOptions();
                    searchRequest.SearchOptions.SearchText = ftSearchText;

                    // A query ID only tunes fuzzy, phonic, stemming, synonym and fuzzy-use
                    // options; without one the search runs with default options.
                    if (queryID != Guid.Empty)
                    {
                        var qfactory = QueryFactory.GetFactory();
                        Query qobj = null;
                        try
                        {
                            // Lookup errors in the current database are swallowed so the
                            // cross-database lookup below still gets a chance.
                            qobj = qfactory.GetQuery(DB, queryID);
                        }
                        catch (Exception)
                        {
                        }

                        // if we still can't find the query try to query on all database that "our user" has access to
                        if (qobj == null)
                        {
                            // Fallback: builds a Database object for each database listed by
                            // DB.GetDatabases, under the same user, and looks the query up across
                            // all of them.
                            var databases = DB.GetDatabases();
                            var dbList = new List<Database>();
                            foreach (var d in databases)
                            {
                                dbList.Add(DatabaseFactory.GetFactory().GetDatabase(d.ID, DB.User));
                            }
                            qobj = qfactory.GetQuery(dbList.ToArray(), queryID);
                        }

                        // Fails the render with a localized message rather than searching without
                        // the query's options.
                        if (qobj == null)
                            throw new OALSafeException(rsMgr.GetText("QueryNotFound"));

                        var queryInfo = qobj.Get(true);
                        foreach (var type in queryInfo.ResultTypes)
                        {
                            // Only the result type matching this object's type ID copies its
                            // full-text options; if several match, the last one wins.
                            if ((fortisTypeID == type.TypeID) && type.FTOptions != null)
                            {
                                searchRequest.SearchOptions.FuzzyLevel = type.FTOptions.FuzzyLevel;
                                searchRequest.SearchOptions.Phonic = type.FTOptions.Phonic;
                                searchRequest.SearchOptions.Stemming = type.FTOptions.Stemming;
                                searchRequest.SearchOptions.Synonyms = type.FTOptions.Synonyms;
                                searchRequest.SearchOptions.UseFuzzy = type.FTOptions.UseFuzzy;
                            }
                        }
                    }

                    // Searches by the verID field, not the versionID argument, so a previous call
                    // must have set verID to the version being rendered.
                    var data = service.SearchPageIndex(searchRequest, verID);
                    FileDataInfo[] fileInfos = null;
                    // File info is fetched only when there are hits, since only the hit loop below
                    // reads it.
                    if (data.Items.Length > 0)
                    {
                        fileInfos = GetFileDataInfo(verID);
                    }

                    var collectedPages = new ArrayList();
                    foreach (var item in data.Items)
                    {
                        // Converts a file-relative page offset to a version-wide one by summing
                        // the page counts of the files before the hit's file. With files of 3 and
                        // 5 pages, a hit at offset 2 in the second file gives 3 + 2 = 5; a file ID
                        // not found adds every file's count.
                        int versionPageOffset = 0;
                        for (int offsetIndex = 0; offsetIndex < fileInfos.Length; offsetIndex++)
                        {
                            if (fileInfos[offsetIndex].fileID == item.PageFileID)
                                break;
                            versionPageOffset += fileInfos[offsetIndex].numOfPages;
                        }

                        // Hits from other versions are dropped from both the highlight list and
                        // the page list.
                        if (item.VersionID == verID)
                        {
                            hitList.Add(item);
                            pageInfo.Pages = new int[item.Offsets.Length];
                            for (int x = 0; x < item.Offsets.Length; ++x)
                            {
                                int itemOffset = item.Offsets[x].PageOffset + versionPageOffset;
                                // The same page can match several words; each version-wide page is
                                // recorded once, in first-seen order.
                                if (collectedPages.Contains(itemOffset))
                                    continue;
                                collectedPages.Add(itemOffset);
                            }
                        }
                    }
                    // Copies the boxed page numbers into the output array in collection order.
                    pageInfo.Pages = new int[collectedPages.Count];
                    for (int f = 0; f < collectedPages.Count; ++f)
                    {
                        pageInfo.Pages[f] = (int)collectedPages[f];
                    }
                }

                // Builds one highlight for every matched word in every kept hit, without
                // deduplication, because each word needs its own position on the page.
                var offsets = new ArrayList();
                for (int iDocNum = 0; iDocNum < hitList.Count; iDocNum++)
                {
                    var fulltextHitMatch = hitList[iDocNum] as FTIndexItem;
                    foreach (var offset in fulltextHitMatch.Offsets)
                    {
                        var ht = new HitHighlight();
                        ht.FileID = fulltextHitMatch.PageFileID;
                        // Hit length is the matched word's character count.
                        ht.HitLength = offset.Word.Length;
                        ht.OffsetPosition = offset.CharacterOffset;
                        ht.HitWord = offset.Word;
                        ht.WordOffset = offset.WordOffset;
                        ht.PageOffset = offset.PageOffset;
                        offsets.Add(ht);
                    }
                }
                var hits = new HitHighlight[offsets.Count];
                for (int offIndex = 0; offIndex < offsets.Count; offIndex++)
                {
                    hits[offIndex] = offsets[offIndex] as HitHighlight;
                }
                var renditionInfo = new RenditionInfo();
                var verDataWasWrong = false;
                var dataWasUpdated = false;
                // The renderer returns the output path and also the rendered files and the page
                // count it found for each file in docProps.
                renditionInfo.DocumentPath = rs.RenderPages(DB.ID, versionID, startPageNum, endPageNum, pa, docProps, hits, hhPath, out var renderedFiles, GetPageDetailsList(), out var pageCounts);

                var realCount = false;
                try
                {
                    // Optional setting; a missing or unparsable value leaves realCount false and
                    // skips the forced recount.
                    realCount = Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "OnRerenderRecountPages"));
                }
                catch { }

                // pageCounts is parallel to docProps.fileID, docProps.storagePath and
                // docProps.pageCount, so idx picks the same file in each.
                for (var idx = 0; idx < pageCounts.Length; idx++)
                {
                    if (realCount)
                    {
                        // When recounting, every page-info row for the file is recounted;
                        // numFilePages keeps the last row's result.
                        var realrows = (DocumentDS.FTBPageInfoRow[])pageDS.FTBPageInfo.Select("FileID=" + FormatLiteral(docProps.fileID[idx]));
                        var numFilePages = 0;
                        for (var realrow = 0; realrow < realrows.Length; realrow++)
                        {
                            numFilePages = getRealPageCount(realrows[realrow], docProps.storagePath[idx], docProps.typeID, realrows[realrow].SeqPageNumber);
                            // Set whenever at least one row is recounted, even if the count is
                            // unchanged, which triggers the second render below.
                            dataWasUpdated = true;
                        }

                        // getRealPageCount returns -1 unless the file disagrees with the row, so
                        // only a real correction replaces the renderer's count.
                        if (numFilePages > 0)
                        {
                            pageCounts[idx] = numFilePages;
                            verDataWasWrong = true;
                        }
                    }

                    // Any difference from the count the caller passed in docProps is written into
                    // the cached row (the first row for that file) for later resequencing.
                    if (pageCounts[idx] != docProps.pageCount[idx])
                    {
                        verDataWasWrong = true;
                        var rows = (DocumentDS.FTBPageInfoRow[])pageDS.FTBPageInfo.Select("FileID=" + FormatLiteral(docProps.fileID[idx]));
                        rows[0].NumberOfPages = pageCounts[idx];
                    }
                }
                if (dataWasUpdated)
                {
                    // Renders again so the returned path and files reflect the corrected counts.
                    renditionInfo.DocumentPath = rs.RenderPages(DB.ID, versionID, startPageNum, endPageNum, pa, docProps, hits, hhPath, out renderedFiles, GetPageDetailsList(), out pageCounts);
                }
                // With hits present, numPages stays 0 and only the in-memory rows change;
                // otherwise sequence numbers are rebuilt from the corrected counts and the
                // version's PageCount is saved.
                if (verDataWasWrong && hits.Length == 0)
                {
                    numPages = updateCountTypeAndResequencePageNumbers();
                    UpdateDataTableRecords(pageDS.FTBDocumentVersion, new[] { pageDS.FTBDocumentVersion.PageCountColumn.ColumnName },
                                            new[] { FormatLiteral(numPages) }, new[] { pageDS.FTBDocumentVersion.VersionIDColumn.ColumnName },
                                           new[] { FormatLiteral(versionID) });
                }
                renditionInfo.Files = renderedFiles;
                return renditionInfo;
            }
            catch (Exception ex)
            {
                // Every failure, including QueryNotFound, is rethrown as one PageRenderError with
                // the original as the inner exception.
                throw new OALSafeException(rsMgr.GetText("PageRenderError"), ex);
            }
        }

        /// <summary>
        /// Looks up imported-file token rows for the given token strings and returns them ordered
        /// by SequenceNumber. Each string must parse as a Guid or the constructor throws before any
        /// query runs.
        /// </summary>
        internal FileImportInfo[] GetFileBitsInfo(string[] fileInfo)
        {
            var rows = fileInfo.Length;
            var columns = new DataColumn[rows];
            var values = new string[rows];
            var compareOperators = new string[rows];
            var compares = new string[rows];
            int idx;

            // Builds one condition per token, each joined with OR and compared with =, so any
            // matching token selects its row.
            for (idx = 0; idx < rows; idx++)
            {
                columns[idx] = pageDS.FTBFileToken.FileTokenColumn;
                values[idx] = FormatLiteral(new Guid(fileInfo[idx]));
                compareOperators[idx] = "OR";
                compares[idx] = "=";
            }

            var results = GetRows(pageDS.FTBFileToken,
                             new DataColumn[] { pageDS.FTBFileToken.FileTokenColumn, 
                                pageDS.FTBFileToken.FullPathNameColumn, 
                                pageDS.FTBFileToken.OriginalFileNameColumn,
                                pageDS.FTBFileToken.CaptureSourceColumn},
                             columns, values, compareOperators, compares,
                             pageDS.FTBFileToken.SequenceNumberColumn.ColumnName);

            // GetUpperBound(0) + 1 is the number of rows returned; an empty result gives zero and
            // an empty array.
            var totalRows = results.GetUpperBound(0) + 1;
            var bitsInfo = new FileImportInfo[totalRows];

            for (var x = 0; x < totalRows; x++)
            {
                var line = results[x];
                bitsInfo[x] = new FileImportInfo();
                bitsInfo[x].token = (Guid)line[0];
                bitsInfo[x].fullPathname = (string)line[1];
                bitsInfo[x].originalFilename = (string)line[2];
                // The stored integer is cast straight to the CaptureSource enum; values outside
                // the enum are not checked.
                bitsInfo[x].captureSource = (CaptureSource)(int)line[3];
                // The type ID comes from this object, not from the row.
                bitsInfo[x].typeID = fortisTypeID;
            }

            return bitsInfo;
        }

        /// <summary>
        /// Saves uploaded bytes to folderPath under a new GUID name and records a token row,
        /// returning the token that GetFileBitsInfo and CleanUpBits later use.
        /// </summary>
        internal Guid PutFileBits(byte[] fileBits, int sequenceNumber, string originalFilename,
                                   CaptureSource captureSource, string folderPath)
        {
            if (fileBits == null)
                throw new OALException(rsMgr.GetText("InvalidParameters"));

            var fileToken = Guid.NewGuid();

            // determine filename
            var fullPathname = folderPath + @"\" + fileToken.ToString("N");
            var ext = Path.GetExtension(originalFilename);
            // An original name with no extension is stored with ".tif".
            if (ext == string.Empty)
                fullPathname += ".tif";
            else
                fullPathname += ext;

            // put the bits
            File.WriteAllBytes(fullPathname, fileBits);

            //build sql to insert file record into the database.
            pageDS.FTBFileToken.Clear();
            pageDS.FTBFileToken.AddFTBFileTokenRow(fileToken, sequenceNumber, (int)captureSource, fullPathname, originalFilename, DateTime.UtcNow);
            InsertDataTableRecords(new DataTable[] { pageDS.FTBFileToken });
            return fileToken;
        }

        /// <summary>
        /// Deletes each listed imported file and its token row. Entries with an empty token are
        /// skipped, and a failure on one entry is logged without stopping the rest.
        /// </summary>
        internal void CleanUpBits(FileImportInfo[] cleanupInfo)
        {
            for (var fileInx = 0; fileInx < cleanupInfo.Length; fileInx++)
            {
                var info = cleanupInfo[fileInx];
                if (info.token != Guid.Empty)
                {
                    try
                    {
                        // File.Delete does not throw when the file is already gone, so the token
                        // row is still removed in that case.
                        File.Delete(info.fullPathname);
                        DeleteDataTableRecords(pageDS.FTBFileToken.TableName, pageDS.FTBFileToken.FileTokenColumn.ColumnName, FormatLiteral(info.token));
                    }
                    catch (Exception e)
                    {
                        LogManager.LogError(new OALException(rsMgr.GetText("CleanupBitsError"), e));
                    }
                }
            }
        }

        /// <summary>
        /// Removes imported files whose token rows were created more than daysOld days ago,
        /// comparing against UTC as PutFileBits stores UTC.
        /// </summary>
        internal void CleanUpOldBits(int daysOld)
        {
            // With daysOld = 7 the cutoff is now minus seven days; daysOld = 0 selects every row
            // created before now.
            var cutOffTime = DateTime.UtcNow.Subtract(TimeSpan.FromDays(daysOld));
            var results = GetRows(pageDS.FTBFileToken,
                new[] { pageDS.FTBFileToken.FileTokenColumn, pageDS.FTBFileToken.FullPathNameColumn },
                new[] { pageDS.FTBFileToken.DateCreatedColumn }, new string[] { FormatLiteral(cutOffTime) }, new[] { "" }, new[] { "<" }, null);

            // Each row is handled in its own try, so a locked or missing file is logged and the
            // loop goes on.
            var numResults = results.GetUpperBound(0) + 1;
            for (var r = 0; r < numResults; r++)
            {
                try
                {
                    var row = results[r];
                    var fileToken = (Guid)row[0];
                    var fullPathname = (string)row[1];

                    File.Delete(fullPathname);

                    // Runs only if File.Delete succeeded, so a file that could not be removed
                    // keeps its row and is retried on a later cleanup.
                    DeleteDataTableRecords(pageDS.FTBFileToken.TableName, pageDS.FTBFileToken.FileTokenColumn.ColumnName, FormatLiteral(fileToken));
                }
                catch (Exception e)
                {
                    LogManager.LogError(new OALException(rsMgr.GetText("CleanupOldBitsError"), e));
                }
            }
        }

        /// <summary>
        /// Returns annotations for sequential pages startPage..endPage by finding each page file
        /// whose page range overlaps the request and collecting that file's annotated pages.
        /// </summary>
        internal PageAnnotations[] GetAnnotations(int startPage, int endPage)
        {
            // Loads page rows for verID; because the field is passed in, whatever version was last
            // set is used.
            GetPageRecords(verID);
            var docAnnotations = AnnotationsFactory.GetFactory().GetDocumentAnnotations(DB, verID);

            var totalAnnots = 0;
            var fileAnnotList = new ArrayList();

            foreach (DocumentDS.FTBPageInfoRow pageRow in pageDS.FTBPageInfo.Rows)
            {
                var firstPageNum = pageRow.SeqPageNumber;
                var lastPageNum = pageRow.SeqPageNumber + pageRow.NumberOfPages - 1;

                // Overlap test: a file covering pages 5-8 is included for a request of 3-6 or
                // 7-12, but not for 9-12.
                if (startPage <= lastPageNum && endPage >= firstPageNum)
                {
                    var pageFileAnnotations = getPageFileAnnotations(docAnnotations, pageRow, startPage, endPage);
                    totalAnnots += pageFileAnnotations.Length;
                    fileAnnotList.Add(pageFileAnnotations);
                }
            }


            // The results are flattened into one array in page-file order, which is sequential
            // page order when the rows were loaded by GetPageRecords.
            var pageAnnotations = new PageAnnotations[totalAnnots];

            var idx = 0;
            foreach (PageAnnotations[] pageFileAnnotations in fileAnnotList)
            {
                foreach (var pageAnnotation in pageFileAnnotations)
                {
                    pageAnnotations[idx++] = pageAnnotation;
                }
            }
            // The annotations object reports whether it changed while being read; only then is the
            // cached copy replaced.
            if (docAnnotations.UpdateCache == true)
                AnnotationsFactory.GetFactory().UpdateObjectInCache(verID, docAnnotations);
            return pageAnnotations;
        }

        /// <summary>
        /// Maps the requested sequential range onto file-relative offsets for one page file and
        /// returns only pages that have annotations, with Page set back to sequential numbers.
        /// </summary>
        private PageAnnotations[] getPageFileAnnotations(DocumentAnnotations docAnnotations, DocumentDS.FTBPageInfoRow pageRow, int startPage, int endPage)
        {
            // Example: a file with SeqPageNumber 5 and 4 pages, request 3-6, gives start = -2 and
            // end = 1, which clamp to offsets 0..1, that is pages 5 and 6.
            var start = startPage - pageRow.SeqPageNumber;
            var end = start + (endPage - startPage);

            if (start < 0)
                start = 0;

            // Clamps the end to the file's last offset; a request of 7-12 on the same file gives
            // offsets 2..3, pages 7 and 8.
            if (end >= pageRow.NumberOfPages)
                end = pageRow.NumberOfPages - 1;

            var annotationsList = new ArrayList();

            for (var i = start; i <= end; i++)
            {
                var pageAnnotations = docAnnotations.GetPageAnnotations(pageRow.FileID, i, 300);
                if (pageAnnotations.Annotations.Length > 0)
                {
                    pageAnnotations.Page = i + pageRow.SeqPageNumber;
                    annotationsList.Add(pageAnnotations);
                }
            }

            return (PageAnnotations[])annotationsList.ToArray(typeof(PageAnnotations));
        }

        /// <summary>
        /// Finds the storage path that the caller's properties list for a file ID, using the
        /// parallel fileID and storagePath arrays; an unknown ID throws InvalidParameters.
        /// </summary>
        private string getStorageLocation(ImageDocProperties props, Guid fileID)
        {
            for (var af = 0; af < props.fileID.Length; ++af)
            {
                if (props.fileID[af] == fileID)
                    return props.storagePath[af];
            }

            throw new OALException(rsMgr.GetText("InvalidParameters"));
        }


        /// <summary>
        /// Burns the given redactions into every page file that holds a redacted page. Each file is
        /// burned once, with the whole redaction array, however many of its pages are listed.
        /// </summary>
        internal void BurnRedactions(Document doc, ImageDocProperties props, PageAnnotations[] pageRedactionsArray, PageDetail[] passedInRotations)
        {
            var fileIds = new ArrayList();

            // Loads page rows keyed by doc.ID; because GetPageRecords loads only once per
            // instance, earlier loaded rows are reused.
            GetPageRecords(doc.ID);

            foreach (var pageRedactions in pageRedactionsArray)
            {
                // A page that no loaded file covers throws before any file is touched, but files
                // burned for earlier entries stay burned.
                var pageRow = findPageRow(pageRedactions.Page);

                if (pageRow == null)
                    throw new OALException(rsMgr.GetText("InvalidParameters"));

                Guid fileID = pageRow.FileID;

                if (!fileIds.Contains(pageRow.FileID))
                {
                    var start = pageRow.SeqPageNumber;
                    var end = start + pageRow.NumberOfPages - 1;

                    var filename = getStorageLocation(props, fileID);
                    // The path comes from the caller's properties, not from the database, and must
                    // exist before the burn.
                    if (!File.Exists(filename))
                        throw new OALException(string.Format(rsMgr.GetText("PageFileDoesNotExist"), filename));

                    // A null FileType column is passed as an empty string, which later counts as
                    // not TIFF when deciding whether to update the row.
                    burnRedactionsAndReplacePageFile(doc, props, filename, pageRow.IsFileTypeNull() ? "" : pageRow.FileType, fileID, start, end, pageRedactionsArray, passedInRotations);

                    fileIds.Add(fileID);
                }
            }
        }
        /// <summary>
        /// Returns true if the redaction burn was successful.
        /// </summary>
        private bool burnRedactionsAndReplacePageFile(Document doc, ImageDocProperties props, string filename, string fileType, Guid fileID, int start, int end, PageAnnotations[] pageRedactionsArray, PageDetail[] passedInRotations)
        {
            var rss = BaseFactory.GetRenditionService();

            // tiffTempFile below is true when we're burning a TIFF file.  The original is kept in a temp copy until the burn succeeds.
            var tiffTempFile = false;
            var redactionsSucceeded = false;
            var swapFilesAndChangeStorage = false;

            string destFile = null;
            string tempFilename = null;
            string origFilename = null;

            try
            {
                /// This thread lock lets only one thread at a time return from this section of code.  Without this lock
                /// you could end up with multple threads trying to reload page details at the same time.
                lock (redactionLock)
                {
                    // Clears a read-only flag so the burn or the later delete can change the file.
                    FileAttributes attributes = File.GetAttributes(filename);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        File.SetAttributes(filename, attributes & ~FileAttributes.ReadOnly);

                    if (Path.GetExtension(filename).ToUpper() == TIFFEXT)
                    {
                        /// If page file is a tif file, preserve the original tif by making a copy so it
                        /// can be restored if the burn fails.
                        tempFilename = filename + ".temp";
                        // Backup copy at the same path with ".temp" appended, overwriting any
                        // leftover from an earlier attempt.
                        File.Copy(filename, tempFilename, true);
                        tiffTempFile = true;
                        destFile = Path.GetFileName(filename);
                        swapFilesAndChangeStorage = false;
                    }
                    else
                    {
                        // Determine the original capture file name
                        for (var ipf = 0; ipf < props.fileID.Length; ipf++)
                        {
                            if (props.fileID[ipf] == fileID)
                            {
                                origFilename = props.originalFileName[ipf];
                            }
                        }

                        // Original page file is not a TIF.  Burn the redactions to a TIF file and then
                        // delete the non-tif file.
                        destFile = Path.GetFileNameWithoutExtension(filename) + TIFFEXT;
                        swapFilesAndChangeStorage = true;
                    }
                    ArrayList modifiedRotations = null;

                    // Without caller rotations the stored page-detail rows are used as they are.
                    if ((passedInRotations == null) || (passedInRotations.Length == 0))
                    {
                        modifiedRotations = GetPageDetailsList();
                    }
                    else
                    {
                        // Sort out any of the rows coming back from the database that are using the rotation
                        // value from the rich image viewer
                        var rotationList = GetPageDetailsList();
                        modifiedRotations = new ArrayList();
                        // Drops each stored rotation whose file and file page also appear in the
                        // caller's list, so a page never has two rotation entries.
                        foreach (ArrayList dataItem in rotationList)
                        {
                            var useNewOneFlag = false;
                            foreach (var rotation in passedInRotations)
                            {
                                if ((rotation.fileID == (Guid)dataItem[0]) && (rotation.filePageNumber == (int)dataItem[1]))
                                {
                                    useNewOneFlag = true;
                                    break;
                                }
                            }
                            if (!useNewOneFlag)
                            {
                                modifiedRotations.Add(dataItem);
                            }
                        }

                        // Update the collection of ArrayList items with the passed rotation values using dabasae field names
                        for (var i = 0; i < passedInRotations.Length; i++)
                        {
                            // Appends the caller's rotations in the same [FileID, FilePageNumber,
                            // degree] shape that GetPageDetailsList produces, with the degree as
                            // short like the stored column.
                            var rotationItem = new ArrayList();
                            rotationItem.Add(passedInRotations[i].fileID);
                            rotationItem.Add(passedInRotations[i].filePageNumber);
                            rotationItem.Add((short)passedInRotations[i].rotationDegree);
                            modifiedRotations.Add(rotationItem);
                        }

                    }

                    // burn redactions.
                    rss.BurnRedactions(DB.ID, doc.ID, start, end, props, pageRedactionsArray, Path.GetDirectoryName(filename) + @"\" + destFile, modifiedRotations);
                    redactionsSucceeded = true;

                    // A converted file now has a new stored name, TIFF type and a capture name
                    // ending in .TIF; the capture name uses origFilename from the properties.
                    if (swapFilesAndChangeStorage)
                    {
                        UpdateDataTableRecords(pageDS.FTBPageInfo,
                                                new[] { pageDS.FTBPageInfo.FileNameColumn.ColumnName, pageDS.FTBPageInfo.FileTypeColumn.ColumnName, pageDS.FTBPageInfo.CaptureFileNameColumn.ColumnName },
                                                new[] { FormatLiteral(destFile), FormatLiteral("image/tiff"), FormatLiteral(Path.GetFileNameWithoutExtension(origFilename) + TIFFEXT) },
                                                new[] { pageDS.FTBPageInfo.FileIDColumn.ColumnName }, new[] { FormatLiteral(fileID) });
                    }
                    else if (fileType != "image/tiff")
                    {
                        UpdateDataTableRecords(pageDS.FTBPageInfo,
                                                new[] { pageDS.FTBPageInfo.FileTypeColumn.ColumnName },
                                                new[] { FormatLiteral("image/tiff") },
                                                new[] { pageDS.FTBPageInfo.FileIDColumn.ColumnName }, new[] { FormatLiteral(fileID) });
                    }
                    //Clean up rotations that are no longer necessary (0 total rotation).  This can happen, for example,
                    //when 180-degrees rotation is applied and burned into a page.
                    //1. Generate the rotation indexed array of rotations.
                    //2. Go through the fileID members of the array via the rotations array and delete those with 0 rotation.
                    //3. Collect this new array of 0-rotations and hand it off to Page.UpdatePageDetails
                    var re = new List<PageDetail>();
                    // Every rotation for this file is sent to UpdatePageDetails with degree 0,
                    // which deletes each matching stored row, since the rotation is now part of
                    // the burned image.
                    var indexedRotations = new RenditionEngine.RenditionBase.DocumentRotations(modifiedRotations);
                    foreach (var rot in indexedRotations.PageRotations)
                    {
                        if (fileID == rot.FileID)
                            re.Add(new PageDetail() { fileID = rot.FileID, filePageNumber = rot.PageNum, rotationDegree = 0 });
                    }
                    UpdatePageDetails(re.ToArray());
                    return true;
                }
            }
            finally
            {
                // The finally block runs after the lock is released and whether or not the burn
                // threw; redactionsSucceeded decides the outcome.
                if (tiffTempFile)
                {
                    // If the burn failed, the original TIFF is restored from the backup; the
                    // backup is deleted in either case.
                    if (!redactionsSucceeded && tempFilename != null)
                        File.Copy(tempFilename, filename, true);
                    File.Delete(tempFilename);
                }
                else if (swapFilesAndChangeStorage)
                {
                    // After a successful conversion the non-TIFF original is deleted, so only the
                    // new .TIF remains.
                    if (redactionsSucceeded)
                        File.Delete(filename);
                    else if (destFile != null && File.Exists(destFile))
                        File.Delete(destFile);
                }
            }
        }

        /// <summary>
        /// Replaces the annotations on the listed sequential pages. Every page is resolved to a
        /// file and offset, and its current annotations are read, before any write, so one bad page
        /// number throws before anything changes.
        /// </summary>
        internal void SetAnnotations(Document doc, PageAnnotations[] pageAnnotationsArray)
        {
            GetPageRecords(doc.ID);
            var docAnnotations = AnnotationsFactory.GetFactory().GetDocumentAnnotations(DB, doc.ID);

            var setAnnotationsInfo = new SetAnnotationsInfo[pageAnnotationsArray.Length];
            var i = 0;
            foreach (var pageAnnotations in pageAnnotationsArray)
            {
                Guid fileID;
                int pageOffset;
                findPageFileIDAndOffset(pageAnnotations.Page, out fileID, out pageOffset);

                if (fileID == Guid.Empty)
                    throw new OALException(rsMgr.GetText("InvalidParameters"));

                setAnnotationsInfo[i] = new SetAnnotationsInfo();
                setAnnotationsInfo[i].fileID = fileID;
                setAnnotationsInfo[i].page = pageAnnotations.Page;
                setAnnotationsInfo[i].pageOffset = pageOffset;
                // Snapshot of the page's current annotations, passed to SetPageAnnotations along
                // with the new set.
                setAnnotationsInfo[i].currentPageAnnotations = docAnnotations.GetPageAnnotations(fileID, pageOffset, 5);
                i++;
            }

            // Without a connection and transaction from the caller, the writes run in a new
            // TransactionScope of their own.
            if (DbConn == null || Trans == null)
            {
                var opt = TransactionScopeOption.Required;
                opt = TransactionScopeOption.RequiresNew;
                using (var trans = new TransactionScope(opt, options))
                {
                    /// Updating a document's annotations/redactions is the same as creating a new document so
                    /// there's no need to keep track of all previous generations of a document page.
                    foreach (var pageAnnotations in pageAnnotationsArray)
                    {
                        SetAnnotationsInfo info = null;
                        // Finds the prepared info by page number; if a page is listed twice, both
                        // writes use the first entry's data.
                        for (var j = 0; j < setAnnotationsInfo.Length; j++)
                        {
                            if (setAnnotationsInfo[j].page == pageAnnotations.Page)
                            {
                                info = setAnnotationsInfo[j];
                                break;
                            }
                        }
                        docAnnotations.SetPageAnnotations(doc, info.fileID, info.page, info.pageOffset, info.currentPageAnnotations, pageAnnotations);
                    }
                    // Commits only after every page is written; an exception before this leaves
                    // the scope uncompleted, so the writes roll back.
                    trans.Complete();
                }
            }
            else
            {
                foreach (var pageAnnotations in pageAnnotationsArray)
                {
                    SetAnnotationsInfo info = null;
                    for (var j = 0; j < setAnnotationsInfo.Length; j++)
                    {
                        if (setAnnotationsInfo[j].page == pageAnnotations.Page)
                        {
                            info = setAnnotationsInfo[j];
                            break;
                        }
                    }
                    // Passes the caller's connection and transaction on, so the writes join the
                    // outer transaction and commit or roll back with it.
                    docAnnotations.DbConn = DbConn;
                    docAnnotations.Trans = Trans;
                    docAnnotations.SetPageAnnotations(doc, info.fileID, info.page, info.pageOffset, info.currentPageAnnotations, pageAnnotations);
                }
            }
            // Evicts the cached annotations after writing so the next read reloads them.
            AnnotationsFactory.GetFactory().DeleteObjectFromCache(doc.ID);
        }

        /// <summary>
        /// Resolves a sequential page to its page file and zero-based offset within it using the
        /// loaded page rows; for example, page 7 in a file with SeqPageNumber 5 gives offset 2. An
        /// uncovered page returns Guid.Empty and 0.
        /// </summary>
        private void findPageFileIDAndOffset(int page, out Guid fileID, out int pageOffset)
        {
            foreach (DocumentDS.FTBPageInfoRow pageRow in pageDS.FTBPageInfo.Rows)
            {
                var firstPageNum = pageRow.SeqPageNumber;
                var lastPageNum = pageRow.SeqPageNumber + pageRow.NumberOfPages - 1;

                if (page >= firstPageNum && page <= lastPageNum)
                {
                    fileID = pageRow.FileID;
                    pageOffset = page - pageRow.SeqPageNumber;
                    return;
                }
            }

            fileID = Guid.Empty;
            pageOffset = 0;
        }

        /// <summary>
        /// Same range test as findPageFileIDAndOffset, returning the first row that covers the page
        /// or null.
        /// </summary>
        private DocumentDS.FTBPageInfoRow findPageRow(int page)
        {
            foreach (DocumentDS.FTBPageInfoRow pageRow in pageDS.FTBPageInfo.Rows)
            {
                var firstPageNum = pageRow.SeqPageNumber;
                var lastPageNum = pageRow.SeqPageNumber + pageRow.NumberOfPages - 1;

                if (page >= firstPageNum && page <= lastPageNum)
                    return pageRow;
            }

            return null;
        }

        /// <summary>
        /// Adds a StoragePath column filled with each row's storage folder. A null table, for
        /// example one missing from a DataSet, is ignored, and a table without StorageID throws.
        /// </summary>
        private void addPathColToTable(DataTable table)
        {
            if (table == null)
                return;

            if (!table.Columns.Contains(pageDS.FTBPageInfo.StorageIDColumn.ColumnName))
                throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("NoStorIDCol"));

            //Add path col
            table.Columns.Add(STORAGEPATHCOLNAME, Type.GetType("System.String"));

            //Set path
            Storage stor = new Storage(DB, Guid.Empty);
            // A Storage object is only reloaded when the storage ID differs from the previous
            // row's, so consecutive rows in the same storage share one lookup.
            Guid prevStorageID = Guid.Empty;
            foreach (DataRow row in table.Rows)
            {
                Guid storageID = (Guid)row[pageDS.FTBPageInfo.StorageIDColumn.ColumnName];
                if (storageID != prevStorageID)
                    stor = new Storage(DB, storageID);
                row[STORAGEPATHCOLNAME] = stor.Path;
                prevStorageID = storageID;
            }
        }

        /// <summary>
        /// Finds a file ID by version and stored file name; GetFileIDByCaptureName does the same
        /// with the capture name.
        /// </summary>
        internal Guid GetFileID(Guid versionID, String filename)
        {
            return GetID(pageDS.FTBPageInfo, pageDS.FTBPageInfo.FileIDColumn,
                         new DataColumn[] { pageDS.FTBPageInfo.VersionIDColumn, pageDS.FTBPageInfo.FileNameColumn },
                         new string[] { FormatLiteral(versionID), FormatLiteral(filename) });
        }
        internal Guid GetFileIDByCaptureName(Guid versionID, String filename)
        {
            return GetID(pageDS.FTBPageInfo, pageDS.FTBPageInfo.FileIDColumn,
                         new DataColumn[] { pageDS.FTBPageInfo.VersionIDColumn, pageDS.FTBPageInfo.CaptureFileNameColumn },
                         new string[] { FormatLiteral(versionID), FormatLiteral(filename) });
        }
        internal Guid GetVersionIDByFileName(String filename)
        {
            return GetID(pageDS.FTBPageInfo, pageDS.FTBPageInfo.VersionIDColumn,
                         new DataColumn[] { pageDS.FTBPageInfo.FileNameColumn },
                         new string[] { FormatLiteral(filename) });
        }

        /// <summary>
        /// Loads the version's page-info rows in SeqPageNumber order and, only if there are any,
        /// their page details in FilePageNumber order. verID is always updated, but loading happens
        /// only on the first call per instance.
        /// </summary>
        internal void GetPageRecords(Guid versionID)
        {
            verID = versionID;
            if (!obtainedPageRecords)
            {
                // Rows already in the table, for example from a caller-supplied DataSet, are kept
                // and not requeried.
                if (pageDS.FTBPageInfo.Rows.Count == 0)
                {
                    GetDataSetRecords(pageDS, new DataTable[] { pageDS.FTBPageInfo },
                                        null, new[] { pageDS.FTBPageInfo.VersionIDColumn },
                                        new string[] { FormatLiteral(versionID) }, null, null,
                                        new DataColumn[] { pageDS.FTBPageInfo.SeqPageNumberColumn });
                    if (pageDS.FTBPageInfo.Rows.Count > 0)
                    {
                        if (pageDS.FTBPageDetails.Rows.Count == 0)
                        {
                            GetDataSetRecords(pageDS, new DataTable[] { pageDS.FTBPageDetails },
                                null, new[] { pageDS.FTBPageDetails.VersionIDColumn },
                                new string[] { FormatLiteral(versionID) }, null, null,
                                new DataColumn[] { pageDS.FTBPageDetails.FilePageNumberColumn });
                        }
                    }
                }
                obtainedPageRecords = true;
            }
        }

        /// <summary>
        /// Builds a standalone DataSet with the version's aux-file rows and copies of the page-info
        /// and page-detail tables, each page and aux table extended with a StoragePath column.
        /// </summary>
        internal DataSet GetPageData(Guid versionID)
        {
            var pgDS = new DataSet("PageData");
            verID = versionID;
            GetPageRecords(versionID);
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                // Aux-file rows for each page file are appended into pgDS, building one aux table
                // across all files.
                GetRecords(pgDS, pageDS.FTBAuxFile, pageDS.FTBAuxFile.TableName, null,
                           new[] { pageDS.FTBAuxFile.FileIDColumn }, new string[] { FormatLiteral(row.FileID) }, null);
            }
            // Copies are added so the new DataSet does not take the shared tables away from
            // pageDS.
            pgDS.Tables.Add(pageDS.FTBPageInfo.Copy());
            pgDS.Tables.Add(pageDS.FTBPageDetails.Copy());
            addPathColToTable(pgDS.Tables[pageDS.FTBPageInfo.TableName]);
            addPathColToTable(pgDS.Tables[pageDS.FTBAuxFile.TableName]);
            return pgDS;
        }

        /// <summary>
        /// Builds one FileDataInfo per page file in the loaded row order with its storage path,
        /// MIME type, image flag, aux files and page rotations.
        /// </summary>
        internal FileDataInfo[] GetFileDataInfo(Guid versionID)
        {
            verID = versionID;
            GetPageRecords(versionID);

            var fileData = new FileDataInfo[pageDS.FTBPageInfo.Rows.Count];
            var i = 0;
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                fileData[i] = new FileDataInfo();
                fileData[i].fileID = row.FileID;
                fileData[i].sequentialPageNum = row.SeqPageNumber;
                fileData[i].numOfPages = row.NumberOfPages;
                fileData[i].originalFileName = row.CaptureFileName;
                fileData[i].storageName = row.FileName;
                // A Storage object is created for every row, even when rows share a storage.
                var stor = new Storage(DB, row.StorageID);
                fileData[i].storagePath = stor.Path;

                // A null FileType becomes an empty string, which IsImageFormat treats as not an
                // image.
                var mimeType = row[pageDS.FTBPageInfo.FileTypeColumn] == System.DBNull.Value ? "" : row.FileType;
                fileData[i].mimeType = mimeType;
                fileData[i].isImageFormat = IsImageFormat(mimeType);

                var auxdata = GetRows(pageDS.FTBAuxFile,
                    new DataColumn[] { pageDS.FTBAuxFile.AuxFileIDColumn, pageDS.FTBAuxFile.CaptureFileNameColumn, 
                                       pageDS.FTBAuxFile.RelativeFolderColumn }, pageDS.FTBAuxFile.FileIDColumn,
                                       FormatLiteral(row.FileID));
                // auxFiles is left unset when the file has no aux rows.
                if (auxdata.Length > 0)
                {
                    var aux = new AuxFileInfo[auxdata.Length];
                    var j = 0;
                    foreach (var line in auxdata)
                    {
                        var auxInfo = new AuxFileInfo();
                        auxInfo.auxFileID = (Guid)line[0];
                        auxInfo.originalFileName = (string)line[1];
                        auxInfo.relativeFolder = (string)line[2];
                        aux[j] = auxInfo;
                        j++;
                    }
                    fileData[i].auxFiles = aux;
                }

                // Rotations are filtered from the page-detail rows already loaded, so they reflect
                // any unsaved in-memory changes.
                var rowsAry = pageDS.FTBPageDetails.Select("FileID=" + FormatLiteral(fileData[i].fileID));
                var pageDetails = new PageDetail[rowsAry.Length];
                var cntr = 0;
                foreach (System.Data.DataRow dr in rowsAry)
                {
                    var drConv = (DocumentDS.FTBPageDetailsRow)dr;
                    var pageDetail = new PageDetail();
                    pageDetail.fileID = drConv.FileID;
                    pageDetail.filePageNumber = drConv.FilePageNumber;
                    pageDetail.rotationDegree = drConv.RotationDegree;
                    pageDetails[cntr] = pageDetail;
                    cntr++;
                }
                fileData[i].pageDetails = pageDetails;
                i++;
            }
            return fileData;
        }

        /// <summary>
        /// Flattens the loaded page-detail rows into [FileID, FilePageNumber, RotationDegree]
        /// lists; the burn code reads positions 0 and 1 of these lists, so the order matters.
        /// </summary>
        public ArrayList GetPageDetailsList()
        {
            var details = new ArrayList();
            var pageDetailsDT = pageDS.FTBPageDetails;
            for (var i = 0; i < pageDetailsDT.Count; i++)
            {
                var row = new ArrayList();
                row.Add(pageDetailsDT[i].FileID);
                row.Add(pageDetailsDT[i].FilePageNumber);
                row.Add(pageDetailsDT[i].RotationDegree);
                details.Add(row);
            }
            return details;
        }

        /// <summary>
        /// Applies rotation changes relative to stored values: each entry adds its degrees to any
        /// existing rotation for that file page, normalizes the sum, and deletes the row when the
        /// result is 0. Changes go to the database in three batches at the end.
        /// </summary>
        public void UpdatePageDetails(PageDetail[] pageDetails)
        {
            var updated = false;
            var inserted = false;
            var deleted = false;
            for (var i = 0; i < pageDetails.Length; i++)
            {
                // Matches stored rows by file and file page; the file page number is concatenated
                // into the filter as a plain integer.
                var rows = (DocumentDS.FTBPageDetailsRow[])pageDS.FTBPageDetails.Select("FileID=" + FormatLiteral(pageDetails[i].fileID) + " AND FilePageNumber=" + pageDetails[i].filePageNumber);
                if (rows.Length > 0)
                {
                    for (var j = 0; j < rows.Length; j++)
                    {
                        // Example: stored 270 plus 180 gives 450, which wraps to 90; stored 90
                        // plus -90 gives 0, and the row is deleted.
                        if (pageDetails[i].rotationDegree != 0)
                        {
                            var totalRot = rows[j].RotationDegree + pageDetails[i].rotationDegree;
                            if (totalRot >= 360)
                                totalRot -= 360;
                            else if (totalRot < 0)
                                totalRot += 360;
                            if (totalRot == 0)
                            {
                                rows[j].Delete();
                                deleted = true;
                            }
                            else
                            {
                                rows[j].RotationDegree = (short)totalRot;
                                updated = true;
                            }
                        }
                        else
                        {
                            // A zero-degree entry clears any stored rotation for that page.
                            rows[j].Delete();
                            deleted = true;
                        }
                    }
                }
                else
                {
                    // A zero-degree entry for a page with no stored row changes nothing.
                    if (pageDetails[i].rotationDegree != 0)
                    {
                        var newRowAry = pageDS.FTBPageDetails.NewFTBPageDetailsRow();
                        newRowAry.VersionID = verID;
                        newRowAry.FileID = pageDetails[i].fileID;
                        newRowAry.FilePageNumber = pageDetails[i].filePageNumber;

                        var rotation = pageDetails[i].rotationDegree;
                        // A single wrap brings a new rotation into range, for example -90 becomes
                        // 270 and 450 becomes 90.
                        if (rotation >= 360)
                            rotation -= 360;
                        else if (rotation < 0)
                            rotation += 360;

                        newRowAry.RotationDegree = (short)rotation;
                        pageDS.FTBPageDetails.Rows.Add(newRowAry);
                        inserted = true;
                    }
                }
            }

            // Updates, inserts and deletes are sent separately, each keyed by VersionID, FileID
            // and FilePageNumber, and only when that kind of change happened.
            if (updated)
            {
                UpdateDataTableRecords(new DataTable[] { pageDS.FTBPageDetails },
                                       new[] { pageDS.FTBPageDetails.VersionIDColumn,
                                            pageDS.FTBPageDetails.FileIDColumn,
                                            pageDS.FTBPageDetails.FilePageNumberColumn });
            }
            if (inserted)
            {
                InsertDataTableRecords(new[] { pageDS.FTBPageDetails });
            }
            if (deleted)
            {
                DeleteDataTableRecords(new[] { pageDS.FTBPageDetails },
                                       new[] { pageDS.FTBPageDetails.VersionIDColumn,
                                            pageDS.FTBPageDetails.FileIDColumn,
                                            pageDS.FTBPageDetails.FilePageNumberColumn });
            }
        }
        /// <summary>
        /// Case-sensitive prefix test on the MIME type: "image/tiff" is an image, while null, empty
        /// and "application/pdf" are not.
        /// </summary>
        private bool IsImageFormat(string mimeType)
        {
            if (mimeType != null && mimeType.StartsWith("image"))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the loaded page files' IDs in row order.
        /// </summary>
        internal Guid[] GetFileIDs(Guid versionID)
        {
            verID = versionID;
            GetPageRecords(versionID);

            var fileIDs = new Guid[pageDS.FTBPageInfo.Rows.Count];
            var i = 0;
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo.Rows)
                fileIDs[i++] = row.FileID;
            return fileIDs;
        }

        /// <summary>
        /// Resolves a page file's path, filling pgData, and throws FileNotFound only when
        /// testExists is set and the file is absent.
        /// </summary>
        internal string GetFile(Guid versionID, Guid fileID, PageData pgData, bool testExists)
        {
            var filename = GetFilePath(versionID, fileID, pgData);
            if (testExists && !File.Exists(filename))
                throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("FileNotFound"), filename));

            return filename;
        }

        /// <summary>
        /// Returns path, capture name, page count, type, size and SHA-1 hash for each page file. A
        /// file that cannot be read gets size 0 and an empty hash and is logged, and the loop goes
        /// on.
        /// </summary>
        internal FileInfo[] GetFileInfo(Guid versionID)
        {
            verID = versionID;
            GetPageRecords(versionID);

            var fileInfoArray = new FileInfo[pageDS.FTBPageInfo.Rows.Count];
            var i = 0;
            var stor = new Storage(DB, Guid.Empty);
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                fileInfoArray[i] = new FileInfo();
                // The starting Storage has an empty ID, so the first row always loads its storage;
                // later rows reload only when the ID changes.
                if (stor.ID != row.StorageID)
                    stor = new Storage(DB, row.StorageID);
                fileInfoArray[i].Path = Path.GetFullPath(stor.Path + @"\" + row.FileName);

                fileInfoArray[i].CaptureFileName = row.CaptureFileName;
                fileInfoArray[i].FileID = row.FileID;
                fileInfoArray[i].PageCount = row.NumberOfPages;
                fileInfoArray[i].FileType = row.FileType;
                fileInfoArray[i].IsImageType = IsImageFormat(row.FileType);

                try
                {
                    fileInfoArray[i].Size = new System.IO.FileInfo(fileInfoArray[i].Path).Length;
                    var SHA1Managed = new SHA1Managed();
                    using (var stream = new FileStream(fileInfoArray[i].Path, FileMode.Open, FileAccess.Read))
                    {
                        var hash = SHA1Managed.ComputeHash(stream);
                        // The hash is the 20-byte digest in hexadecimal with the dashes removed,
                        // that is 40 uppercase characters.
                        fileInfoArray[i].SHA1Hash = BitConverter.ToString(hash).Replace("-", string.Empty);
                    }
                }
                catch (Exception e)
                {
                    fileInfoArray[i].Size = 0;
                    fileInfoArray[i].SHA1Hash = "";
                    LogManager.LogError("Message: " + e.Message + "  Source: " + e.Source + " StackTrace: " + e.StackTrace);
                }
                i++;
            }
            return fileInfoArray;
        }

        /// <summary>
        /// Finds the loaded row for fileID and returns its full path, filling pgData and setting
        /// the storageID and filename fields that PutFile then reuses. An unknown file ID throws
        /// FileNotFound.
        /// </summary>
        private string GetFilePath(Guid versionID, Guid fileID, PageData pgData)
        {
            verID = versionID;
            GetPageRecords(versionID);
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                if (row.FileID == fileID)
                {
                    storageID = row.StorageID;
                    filename = row.FileName;
                    pgData.sequentialPageNum = row.SeqPageNumber;
                    pgData.numOfPages = row.NumberOfPages;
                    pgData.renderedFileType = row.RenderedFileType;
                    pgData.originalFileName = row.IsCaptureFileNameNull() ? "" : row.CaptureFileName;
                    pgData.mimeType = row.IsFileTypeNull() ? "" : row.FileType;
                    // Aux GUIDs are only set for auxFiles rows; for other storage types
                    // pgData.auxFileGuids is left as it was.
                    if (row.StorageType == (int)StorageType.auxFiles)
                    {
                        var data = GetRows(pageDS.FTBAuxFile,
                                       new DataColumn[] { pageDS.FTBAuxFile.AuxFileIDColumn }, pageDS.FTBAuxFile.FileIDColumn,
                                       FormatLiteral(fileID));

                        if (data.Length > 0)
                        {
                            pgData.auxFileGuids = new Guid[data.Length];
                            for (var j = 0; j < data.Length; j++)
                                pgData.auxFileGuids[j] = (Guid)data[j][0];
                        }
                        else
                            pgData.auxFileGuids = null;
                    }
                    pgData.relativeFolder = "";
                    var stor = new Storage(DB, storageID);
                    var path = Path.GetFullPath(stor.Path + @"\" + filename);
                    pgData.lastModified = File.GetLastWriteTimeUtc(path);
                    // File.GetLastWriteTimeUtc returns a fixed earliest file-time value for a
                    // missing file; that value is mapped to DateTime.MinValue so callers can spot
                    // a missing file.
                    if (pgData.lastModified == new DateTime(1601, 1, 1))
                        pgData.lastModified = DateTime.MinValue;
                    return path;
                }
            }
            throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("FileNotFound"));
        }

        /// <summary>
        /// Resolves an aux file's path and throws AuxFileNameNotFound if it does not exist on disk.
        /// </summary>
        internal string GetAuxFile(Guid auxID, PageData pgData)
        {
            var filename = GetAuxFilePath(auxID, pgData);
            if (!File.Exists(filename))
                throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("AuxFileNameNotFound"), filename));

            return filename;
        }

        /// <summary>
        /// Looks up an aux file by its ID and builds its path. This sets the storageID, ObjectID
        /// (to the parent file ID) and filename fields that PutAuxFile relies on.
        /// </summary>
        private string GetAuxFilePath(Guid auxID, PageData pgData)
        {
            var cols = new[] { pageDS.FTBAuxFile.StorageIDColumn, pageDS.FTBAuxFile.FileIDColumn,
                               pageDS.FTBAuxFile.FileNameColumn, pageDS.FTBAuxFile.CaptureFileNameColumn,
                               pageDS.FTBAuxFile.RelativeFolderColumn };
            var row = GetRow(pageDS.FTBAuxFile, cols, pageDS.FTBAuxFile.AuxFileIDColumn, FormatLiteral(auxID));
            if (row == null)
                throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("AuxFileNotFound"));

            // With a null pgData a local object is filled, so the caller only gets the path.
            if (pgData == null)
                pgData = new PageData();
            storageID = (Guid)row[0];
            ObjectID = (Guid)row[1];
            filename = (string)row[2];
            pgData.sequentialPageNum = 0;
            pgData.numOfPages = 0;
            pgData.originalFileName = row[3] == System.DBNull.Value ? "" : (string)row[3];
            pgData.mimeType = "";
            pgData.relativeFolder = row[4] == System.DBNull.Value ? "" : (string)row[4];
            var stor = new Storage(DB, storageID);
            var path = Path.GetFullPath(stor.Path + @"\" + filename);
            pgData.lastModified = File.GetLastWriteTimeUtc(path);
            return path;
        }

        internal DocumentDS PageDataSet
        {
            get { return pageDS; }

            set { pageDS = value; }
        }

        /// <summary>
        /// Returns one rendered page's bytes from the rendition service, running cache maintenance
        /// first; the initial empty array is replaced by the service's result.
        /// </summary>
        internal byte[] GetPageStream(Guid versionID, int pageNumber, ImageDocProperties docProps, PageAnnotation pa)
        {
            var stream = new byte[] { };
            var rs = BaseFactory.GetRenditionService();
            CacheMaintenance(rs);
            stream = rs.GetRenderedPageBytes(DB.ID, versionID, pageNumber, docProps, pa);

            return stream;
        }

        /// <summary>
        /// Returns the first row in loaded order that covers pageNumber: a row starting at that
        /// page, a multiPage row whose range contains it, or any auxFiles row whatever the number.
        /// For a multiPage row at 4 with 3 pages, page 4 matches by start and pages 5 and 6 by
        /// range.
        /// </summary>
        internal Guid GetFileID(Guid versionID, int pageNumber)
        {
            verID = versionID;
            GetPageRecords(versionID);
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                if (row.SeqPageNumber == pageNumber ||
                    (row.StorageType == (int)StorageType.multiPage &&
                     row.SeqPageNumber < pageNumber && row.SeqPageNumber + row.NumberOfPages > pageNumber) ||
                    row.StorageType == (int)StorageType.auxFiles)
                {
                    return row.FileID;
                }
            }
            throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("PgNumNotFound"), pageNumber));
        }

        /// <summary>
        /// Same matching as GetFileID(versionID, pageNumber), but returns the storage ID.
        /// </summary>
        internal Guid GetStorageID(Guid versionID, int pageNumber)
        {
            verID = versionID;
            GetPageRecords(versionID);
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                if (row.SeqPageNumber == pageNumber ||
                    (row.StorageType == (int)StorageType.multiPage &&
                     row.SeqPageNumber < pageNumber && row.SeqPageNumber + row.NumberOfPages > pageNumber) ||
                    row.StorageType == (int)StorageType.auxFiles)
                {
                    return row.StorageID;
                }
            }
            throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("PgNumNotFound"), pageNumber));
        }

        /// <summary>
        /// Asks the rendition service for a file's page count, MIME type and rendered flag.
        /// pageCount goes in as the current value and comes back updated; the file's last write
        /// time is passed along, and a missing file throws first.
        /// </summary>
        internal void GetPageCountAndType(Guid versionID, string docFileName, Guid fileID, Guid typeID, int sequenceNumber, ref int pageCount, out string mimeType, out Boolean renderedFileType, Boolean deleteCache = false)
        {
            verID = versionID;
            var fileName = Path.GetFullPath(docFileName);
            if (!File.Exists(fileName))
                throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("FileNameNotFound"), fileName));

            RenditionService rs = BaseFactory.GetRenditionService();
            CacheMaintenance(rs);
            rs.GetFilePageCountAndMimeType(DB.ID, verID, fileID, File.GetLastWriteTimeUtc(fileName), fileName, typeID, sequenceNumber, ref pageCount, out mimeType, out renderedFileType, deleteCache);
        }

        /// <summary>
        /// Finds a file ID by capture name within a version.
        /// </summary>
        internal Guid GetIDByName(string objectName, Guid versionID)
        {
            return GetID(pageDS.FTBPageInfo, pageDS.FTBPageInfo.FileIDColumn,
                new DataColumn[] { pageDS.FTBPageInfo.CaptureFileNameColumn, pageDS.FTBPageInfo.VersionIDColumn },
                new string[] { FormatLiteral(objectName), FormatLiteral(versionID) });
        }

        /// <summary>
        /// Lists stored file names of every page-info row in a storage, across all versions.
        /// </summary>
        internal String[] GetFileName(Guid storageID)
        {
            var data = GetRows(pageDS.FTBPageInfo,
                               new DataColumn[] { pageDS.FTBPageInfo.FileNameColumn }, pageDS.FTBPageInfo.StorageIDColumn,
                               FormatLiteral(storageID));
            var filenames = new string[data.Length];
            for (var i = 0; i < data.Length; i++)
                filenames[i] = data[i][0].ToString();
            return filenames;
        }

        /// <summary>
        /// Checks in new content for a page file: writes it next to the current file under a new
        /// GUID name with the same extension and records a checkin row. The current file and its
        /// page row stay as they are until MoveCheckinPageData runs.
        /// </summary>
        internal int PutFile(Guid versionID, Guid fileID, byte[] file, bool overwrite)
        {
            var pgData = new PageData();
            // Resolves the current file, which also sets storageID to that file's storage; the new
            // file goes there.
            var path = GetFilePath(versionID, fileID, pgData); //get file name from db and check to make sure it's on the server

            //Create local file name guid for checkin:
            var fileNameGuid = Guid.NewGuid();
            var filename = fileNameGuid.ToString("N") + Path.GetExtension(path);
            var stor = new Storage(DB, storageID);
            var fullPath = stor.Path + @"\" + filename;
            StreamingUtils.SetFileBytes(fullPath, file);
            pageDS.FTBCheckinPages.Clear();
            pageDS.FTBCheckinPages.AddFTBCheckinPagesRow(fileID, versionID, fileNameGuid, filename, Guid.Empty);
            // Success only when exactly one checkin row was inserted; the written file is not
            // removed on failure.
            if (InsertDataTableRecords(new[] { pageDS.FTBCheckinPages })[0] == 1)
                return (int)ServerComponentErrorCodes.FE_SUCCESS;

            return (int)ServerComponentErrorCodes.FS_GENERAL_FAILURE;
        }

        /// <summary>
        /// Aux-file variant of PutFile: the new file goes to the aux file's storage and the checkin
        /// row carries the aux ID so it can be told apart from a page-file checkin.
        /// </summary>
        internal int PutAuxFile(Guid versionID, Guid auxID, byte[] file)
        {
            var pgData = new PageData();
            var path = GetAuxFilePath(auxID, pgData); //get file name from db and check to make sure it's on the server

            //Create local file name guid for checkin:
            var fileNameGuid = Guid.NewGuid();
            var filename = fileNameGuid.ToString("N") + Path.GetExtension(path);
            var stor = new Storage(DB, storageID);
            var fullPath = stor.Path + @"\" + filename;
            StreamingUtils.SetFileBytes(fullPath, file);
            pageDS.FTBCheckinPages.Clear();
            pageDS.FTBCheckinPages.AddFTBCheckinPagesRow(ID, versionID, fileNameGuid, filename, auxID);
            if (InsertDataTableRecords(new[] { pageDS.FTBCheckinPages })[0] == 1)
                return (int)ServerComponentErrorCodes.FE_SUCCESS;

            return (int)ServerComponentErrorCodes.FS_GENERAL_FAILURE;
        }
        /// <summary>
        /// Applies pending checkins for a version: each page file with exactly one checkin row is
        /// recounted and switched to the new file name, every row is renumbered, the rows are saved
        /// and the checkin rows are deleted. Returns the version's total page count.
        /// </summary>
        internal int MoveCheckinPageData(Guid versionID, Guid typeID, ArrayList pageFilesList)
        {
            pageDS.FTBPageInfo.Clear();
            var numPages = 0;
            var seqPgNum = 0;
            var renderedFileType = true;
            //Determine fully expanded pages:
            pageDS.FTBCheckinPages.Clear();
            GetDataSetRecords(pageDS, new[] { pageDS.FTBCheckinPages }, pageDS.FTBCheckinPages.VersionIDColumn, FormatLiteral(versionID));
            GetDataSetRecords(pageDS, pageDS.FTBPageInfo, null, pageDS.FTBPageInfo.VersionIDColumn, FormatLiteral(versionID), null, null, new DataColumn[] { pageDS.FTBPageInfo.SeqPageNumberColumn });
            // Uses whatever storageID the last call left in the field, normally set by PutFile, so
            // every checked-in file is assumed to be in that storage.
            var storage = new Storage(DB, storageID);
            var storagePath = storage.Path + @"\";

            var rows = pageDS.FTBPageInfo.Rows;
            numOfPages = 0;
            seqPgNum = 0;
            for (var i = 0; i < rows.Count; i++)
            {
                var pageInfoRow = (DocumentDS.FTBPageInfoRow)rows[i];
                var checkinArray =
                    pageDS.FTBCheckinPages.Select("FileID='" + pageInfoRow.FileID + "' AND VersionID='" + versionID + "'");

                // Renumbers from 1 using the previous file's count: files of 3, 5 and 2 pages get
                // SeqPageNumber 1, 4 and 9, and the method returns 10.
                if (i == 0)
                    seqPgNum = 1; //Reset page number if it's the first page file.
                else
                    seqPgNum += numOfPages; //Increment ptr for next seq page count using prev page file count.

                numOfPages = pageInfoRow.NumberOfPages;
                // Zero or several checkin rows for a file leave its name unchanged, but its count
                // still feeds the renumbering.
                if (checkinArray.Length == 1)
                {
                    var pageCheckinRow = (DocumentDS.FTBCheckinPagesRow)checkinArray[0];
                    GetPageCountAndType(versionID, storagePath + pageCheckinRow.NewFileName, pageInfoRow.FileID, typeID, seqPgNum, ref numOfPages, out var mimeType, out renderedFileType);
                    var cpFilesStruct = default(CopyFilesStruct);
                    cpFilesStruct.dbID = DB.ID;
                    cpFilesStruct.typeID = fortisTypeID;
                    cpFilesStruct.oldFile = pageInfoRow.FileName;
                    cpFilesStruct.newFile = pageCheckinRow.NewFileName;
                    // Logs old and new stored names so the caller can delete whichever set is no
                    // longer wanted.
                    pageFilesList.Add(cpFilesStruct);
                    pageInfoRow.FileName = pageCheckinRow.NewFileName;
                    pageInfoRow.FileType = mimeType;
                }
                if (pageInfoRow.NumberOfPages != numOfPages)
                    pageInfoRow.NumberOfPages = numOfPages;
                if (pageInfoRow.SeqPageNumber != seqPgNum)
                    pageInfoRow.SeqPageNumber = seqPgNum;

                numPages += numOfPages;
            }
            // Saves the changed rows keyed by VersionID and FileID before the checkin rows are
            // cleared.
            UpdateDataTableRecords(new[] { pageDS.FTBPageInfo },
                new[] { pageDS.FTBPageInfo.VersionIDColumn, pageDS.FTBPageInfo.FileIDColumn }
                                    );
            DeleteDataTableRecords(pageDS.FTBCheckinPages.TableName, pageDS.FTBCheckinPages.VersionIDColumn.ColumnName, FormatLiteral(versionID));
            return numPages;
        }

        /// <summary>
        /// Copies each page file of a version, and for auxFiles rows each aux file, into a new
        /// storage and repoints the rows. Without a caller list, the old originals are deleted
        /// after success; on any failure the new copies are deleted and the exception is rethrown.
        /// </summary>
        internal void UpdateStorageLocation(Guid versionID, Guid newstorageID, MultiSelectOptions failureOption, ArrayList copiedFiles)
        {
            verID = versionID;
            multiSelectOption = failureOption;
            copiedFilesArray = copiedFiles;

            pageDS.FTBPageInfo.Clear();
            pageDS.FTBAuxFile.Clear();
            var deleteCopiedFiles = false;
            // A caller-supplied list stays filled, so the caller decides when to delete the
            // originals.
            if (copiedFiles == null)
            {
                copiedFiles = new ArrayList();
                copiedFilesArray = copiedFiles;
                deleteCopiedFiles = true;
            }
            GetDataSetRecords(pageDS, new[] { pageDS.FTBPageInfo }, pageDS.FTBPageInfo.VersionIDColumn, FormatLiteral(versionID));
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                // Scratch fields read by updateStorageID for this row.
                storageID = row.StorageID;
                filename = row.FileName;
                ObjectID = row.FileID;
                storageType = row.StorageType;

                bool changed;
                try
                {
                    changed = updateStorageID(newstorageID);
                }
                catch
                {
                    DeleteCopiedFiles(true, copiedFilesArray);
                    throw;
                }

                // Rows whose copy failed under a non-Fail policy keep their old storage ID.
                if (changed)
                    row.StorageID = newstorageID;
            }
            DataTable changedData;
            try
            {
                // GetChanges returns null when no row was modified, so no update is sent in that
                // case.
                if ((changedData = pageDS.FTBPageInfo.GetChanges(DataRowState.Modified)) != null)
                {
                    UpdateDataTableRecords(new[] { changedData },
                                           new[] { pageDS.FTBPageInfo.TableName },
                                           new[] { pageDS.FTBPageInfo.StorageIDColumn },
                                           new[] { pageDS.FTBPageInfo.VersionIDColumn, pageDS.FTBPageInfo.FileIDColumn });
                }
                if ((changedData = pageDS.FTBAuxFile.GetChanges(DataRowState.Modified)) != null)
                {
                    UpdateDataTableRecords(new[] { changedData },
                                           new[] { pageDS.FTBAuxFile.TableName },
                                           new[] { pageDS.FTBAuxFile.StorageIDColumn },
                                           new[] { pageDS.FTBAuxFile.AuxFileIDColumn });
                }
            }
            catch
            {
                DeleteCopiedFiles(true, copiedFilesArray);
                throw;
            }
            if (deleteCopiedFiles)
                DeleteCopiedFiles(false, copiedFilesArray);
        }
        /// <summary>
        /// Copies the current row's file into newstorageID and, for auxFiles rows, each aux file of
        /// that page file, updating every aux row whose copy succeeded. Returns whether the main
        /// file copy succeeded.
        /// </summary>
        private bool updateStorageID(Guid newstorageID)
        {
            var stor = new Storage(DB, storageID);
            var path = stor.Path + @"\" + filename;
            path = Path.GetFullPath(path);

            // Under the Fail policy a missing source file stops the move before anything is copied
            // for this row.
            if (multiSelectOption == MultiSelectOptions.Fail)
            {
                if (!File.Exists(path))
                    throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("FileNameNotFoundNoStorCrt"), path));
            }

            var stor2 = new Storage(DB, newstorageID);
            var path2 = stor2.Path + @"\" + filename;
            path2 = Path.GetFullPath(path2);

            var copied = copyFile(path, path2);

            if (storageType == (int)StorageType.auxFiles)
            {
                var cols = new[] { pageDS.FTBAuxFile.AuxFileIDColumn, pageDS.FTBAuxFile.StorageIDColumn,
                               pageDS.FTBAuxFile.FileNameColumn };
                // Loads aux rows with the columns needed to copy and repoint them.
                GetDataSetRecords(pageDS, new[] { pageDS.FTBAuxFile }, cols,
                    pageDS.FTBAuxFile.FileIDColumn, FormatLiteral(ObjectID));
                if (pageDS.FTBAuxFile.Rows.Count > 0)
                {
                    foreach (DocumentDS.FTBAuxFileRow row in pageDS.FTBAuxFile)
                    {
                        var path3 = stor.Path + @"\" + row.FileName;
                        path3 = Path.GetFullPath(path3);
                        var path4 = stor2.Path + @"\" + row.FileName;
                        path4 = Path.GetFullPath(path4);
                        if (copyFile(path3, path4))
                            row.StorageID = newstorageID;
                    }
                }
            }
            return copied;
        }
        /// <summary>
        /// Copies one file unless it already is the target path (compared ignoring case) or the
        /// target already exists; both cases count as success without logging a copy. A failed copy
        /// rethrows under Fail, otherwise it is logged and returns false.
        /// </summary>
        private bool copyFile(string file, string newfile)
        {
            if (file.ToUpper() != newfile.ToUpper() && !File.Exists(newfile))
            {
                try
                {
                    File.Copy(file, newfile, true);
                }
                catch (Exception e)
                {
                    if (multiSelectOption == MultiSelectOptions.Fail)
                        throw;
                    LogManager.LogError(e.Message);
                    return false;
                }
                var fileStruct = new CopyFilesStruct(file, newfile, DB.ID, fortisTypeID);
                // Only files this call actually copied are logged, so a rollback never deletes a
                // target that was already there.
                copiedFilesArray.Add(fileStruct);
                return true;
            }
            return true;
        }
        /// <summary>
        /// Gets scrub settings; on failure it throws a message listing the new copies (isError) or
        /// the old originals that can no longer be deleted and scrubbed.
        /// </summary>
        private FileScrubSettings[] GetSystemScrubSettings(bool isError, ArrayList copiedFiles)
        {
            try
            {
                return FortisType.GetSystemScrubSettings(DB);
            }
            catch (Exception e)
            {
                var sb = new StringBuilder("Error getting file scrubbing settings. Failed to delete, and possibly scrub, the following ");
                if (isError)
                {
                    sb.Append("new files: ");
                    for (var i = 0; i < copiedFiles.Count; i++)
                    {
                        // Entries that are not CopyFilesStruct become a default struct with null
                        // names and are left out of the message.
                        var copy = copiedFiles[i] is CopyFilesStruct ? (CopyFilesStruct)copiedFiles[i] : default(CopyFilesStruct);                        
                        if (copy.newFile != null)
                            sb.Append(copy.newFile + ", ");
                    }
                }
                else
                {
                    sb.Append("old files: ");
                    for (var i = 0; i < copiedFiles.Count; i++)
                    {
                        var copy = copiedFiles[i] is CopyFilesStruct ? (CopyFilesStruct)copiedFiles[i] : default(CopyFilesStruct);
                        if (copy.oldFile != null)
                            sb.Append(copy.oldFile + ", ");
                    }
                }
                throw new OALException(sb.ToString(), e);
            }
        }
        /// <summary>
        /// Lets a caller copy with its own log list; the list becomes the shared one for later
        /// copies too.
        /// </summary>
        internal bool copyFile(ArrayList copiedFiles, string file, string newFile)
        {
            copiedFilesArray = copiedFiles;
            return copyFile(file, newFile);
        }
        /// <summary>
        /// Rolls back or commits a set of copies. With isError each new copy is scrubbed and
        /// deleted; otherwise each old original that still exists is scrubbed and deleted. The list
        /// is always cleared, and one DeleteScubError is thrown at the end if any file failed.
        /// </summary>
        internal void DeleteCopiedFiles(bool isError, ArrayList copiedFiles)
        {
            if (copiedFiles == null)
                return;
            var isScrubError = false;

            FileScrubSettings[] docScrubSettings = null;

            if (isError)
            {
                for (var i = 0; i < copiedFiles.Count; i++)
                {
                    var copy = copiedFiles[i] is CopyFilesStruct ? (CopyFilesStruct)copiedFiles[i] : default(CopyFilesStruct);       
                    if (copy.newFile != null)
                    {
                        try
                        {
                            StreamingUtils.ScrubFiles(copy.typeID, new[] { copy.newFile }, docScrubSettings);
                            // The read-only flag is cleared because File.Delete fails on a
                            // read-only file.
                            if ((File.GetAttributes(copy.newFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                File.SetAttributes(copy.newFile, FileAttributes.Normal);
                            File.Delete(copy.newFile);
                        }
                        catch (Exception e)
                        {
                            LogManager.LogError(e);
                            isScrubError = true;
                        }
                    }
                }
            }
            else
            {
                for (var i = 0; i < copiedFiles.Count; i++)
                {
                    var copy = copiedFiles[i] is CopyFilesStruct ? (CopyFilesStruct)copiedFiles[i] : default(CopyFilesStruct); 
                    if (copy.oldFile != null)
                    {
                        try
                        {
                            if (File.Exists(copy.oldFile))
                            {
                                StreamingUtils.ScrubFiles(copy.typeID, new[] { copy.oldFile }, docScrubSettings);
                                if ((File.GetAttributes(copy.oldFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                    File.SetAttributes(copy.oldFile, FileAttributes.Normal);
                                File.Delete(copy.oldFile);
                            }
                        }
                        catch (Exception e)
                        {
                            LogManager.LogError(e);
                            isScrubError = true;
                        }
                    }
                }
            }
            // Clearing before the possible throw means a failed delete is not retried through this
            // list.
            copiedFiles.Clear();
            if (isScrubError)
                throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("DeleteScubError"));
        }

        /// <summary>
        /// For every page file of a version, queues its file and aux files in deleteFilesList and
        /// deletes its page-detail, aux-file and page-info rows. The files themselves are not
        /// deleted here.
        /// </summary>
        internal int DeletePageFiles(Guid versionID, MultiSelectOptions failureOption, ArrayList deleteFilesList, bool testExists)
        {
            if (deleteFilesList == null)
                throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("InvParam"));

            verID = versionID;
            multiSelectOption = failureOption;

            pageDS.FTBPageInfo.Clear();
            pageDS.FTBAuxFile.Clear();
            GetDataSetRecords(pageDS, new[] { pageDS.FTBPageInfo }, pageDS.FTBPageInfo.VersionIDColumn, FormatLiteral(versionID));
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                storageID = row.StorageID;
                filename = row.FileName;
                ObjectID = row.FileID;
                storageType = row.StorageType;

                // Stops at the first file for which the helper returns -1; files already handled
                // keep their deleted rows.
                if (setPageFileDeleteArray(deleteFilesList, testExists) == -1)
                    return (int)ServerComponentErrorCodes.FS_GENERAL_FAILURE;

                DeleteDataTableRecords(new[] { pageDS.FTBPageDetails.TableName },
                                               new[] { pageDS.FTBPageDetails.FileIDColumn.ColumnName },
                                               new[] { FormatLiteral(ObjectID) });
                var tables = new[] { pageDS.FTBAuxFile.TableName, pageDS.FTBPageInfo.TableName };
                var ret = DeleteDataTableRecords(tables, new[] { pageDS.FTBPageInfo.FileIDColumn.ColumnName }, new[] { FormatLiteral(ObjectID) });
                // ret[1] is the page-info count, which must be exactly one row per file ID.
                if (ret[1] != 1)
                    throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("RemPgFileFileName"), filename));
            }

            return (int)ServerComponentErrorCodes.FE_SUCCESS;
        }

        /// <summary>
        /// Queues one row's files for deletion without touching any database rows.
        /// </summary>
        internal int DeletePageFiles(Guid versionID, DocumentDS.FTBPageInfoRow deleteRow, MultiSelectOptions failureOption, ArrayList deleteFilesList, bool testExists)
        {
            if (deleteFilesList == null)
                throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("InvParam"));

            verID = versionID;
            multiSelectOption = failureOption;

            storageID = deleteRow.StorageID;
            filename = deleteRow.FileName;
            ObjectID = deleteRow.FileID;
            storageType = deleteRow.StorageType;

            if (setPageFileDeleteArray(deleteFilesList, testExists) == -1)
                return (int)ServerComponentErrorCodes.FS_GENERAL_FAILURE;

            return (int)ServerComponentErrorCodes.FE_SUCCESS;
        }

        /// <summary>
        /// Deletes every page-detail, aux-file and page-info row for a version without queuing or
        /// deleting files.
        /// </summary>
        internal int DeletePageData(Guid versionID)
        {
            verID = versionID;
            pageDS.FTBPageInfo.Clear();
            pageDS.FTBAuxFile.Clear();
            pageDS.FTBPageDetails.Clear();
            GetDataSetRecords(pageDS, new[] { pageDS.FTBPageInfo }, pageDS.FTBPageInfo.VersionIDColumn, FormatLiteral(versionID));
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                storageID = row.StorageID;
                filename = row.FileName;
                ObjectID = row.FileID;
                storageType = row.StorageType;

                DeleteDataTableRecords(new[] { pageDS.FTBPageDetails.TableName },
                                                      new[] { pageDS.FTBPageDetails.FileIDColumn.ColumnName },
                                                      new[] { FormatLiteral(ObjectID) });
                var tables = new[] { pageDS.FTBAuxFile.TableName, pageDS.FTBPageInfo.TableName };
                var ret = DeleteDataTableRecords(tables, new[] { pageDS.FTBPageInfo.FileIDColumn.ColumnName }, new[] { FormatLiteral(ObjectID) });
                if (ret[1] != 1)
                    throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("RemPgFileFileName"), filename));
            }

            return (int)ServerComponentErrorCodes.FE_SUCCESS;
        }

        /// <summary>
        /// Queues the current row's file and, for auxFiles rows, its aux files as CopyFilesStruct
        /// entries with an empty new name. Returns a failure code when a file is missing under the
        /// Try policy.
        /// </summary>
        private int setPageFileDeleteArray(ArrayList deleteFilesList, bool testExists)
        {
            var ret = (int)ServerComponentErrorCodes.FE_SUCCESS;
            var stor = new Storage(DB, storageID);
            var path = stor.Path + @"\" + filename;
            path = Path.GetFullPath(path);
            if (multiSelectOption == MultiSelectOptions.Fail)
            {
                // Fail with testExists throws on a missing page file; without testExists the path
                // is queued even if absent.
                if (testExists && !File.Exists(path))
                    throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("FileNameNotFoundNoDel"), path));
            }
            if (!testExists || File.Exists(path))
            {
                var fileStruct = new CopyFilesStruct(path, "", DB.ID, fortisTypeID);
                deleteFilesList.Add(fileStruct);
            }
            else if (multiSelectOption == MultiSelectOptions.Try && !File.Exists(path)) //must call RecordDelete
                ret = (int)ServerComponentErrorCodes.FS_GENERAL_FAILURE;

            if (storageType == (int)StorageType.auxFiles)
            {
                var cols = new[] { pageDS.FTBAuxFile.AuxFileIDColumn, pageDS.FTBAuxFile.StorageIDColumn,
                               pageDS.FTBAuxFile.FileNameColumn };
                GetDataSetRecords(pageDS, new[] { pageDS.FTBAuxFile }, cols,
                    pageDS.FTBAuxFile.FileIDColumn, FormatLiteral(ObjectID));
                if (pageDS.FTBAuxFile.Rows.Count > 0)
                {
                    foreach (DocumentDS.FTBAuxFileRow row in pageDS.FTBAuxFile)
                    {
                        var path2 = stor.Path + @"\" + row.FileName;
                        path2 = Path.GetFullPath(path2);
                        // Aux files are always checked for existence: Fail throws on a missing one
                        // whatever testExists is.
                        if (multiSelectOption == MultiSelectOptions.Fail)
                        {
                            if (!File.Exists(path2))
                                throw new OALException(string.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("AuxFileNameNotFoundNoDel"), path2));
                        }
                        if (File.Exists(path2))
                        {
                            var fileStruct = new CopyFilesStruct(path2, "", DB.ID, fortisTypeID);
                            deleteFilesList.Add(fileStruct);
                        }
                        else if (multiSelectOption == MultiSelectOptions.Try && !File.Exists(path2)) //must call RecordDelete, if there's caching,
                            ret = (int)ServerComponentErrorCodes.FS_GENERAL_FAILURE;      //cache must be deleted (doesn't check auxfiles for non-existance)
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Asks the rendition service for the real page count and type of one file and writes them
        /// into the row when the count or rendered flag differ. Errors are logged and count as no
        /// change.
        /// </summary>
        private bool correctPageCount(DocumentDS.FTBPageInfoRow row, string docpath, Guid typeID, int seqPageNumber)
        {
            var pageInfoChanged = false;
            try
            {
                string docType;

                var numPages = row.NumberOfPages;
                // A row with zero pages is recounted without clearing its cache.
                var deleteCache = (row.NumberOfPages > 0); //row.NumberOfPages is zero if filetype changed
                GetPageCountAndType(row.VersionID, docpath, row.FileID, typeID, seqPageNumber, ref numPages, out docType, out var renderedFileType, deleteCache);
                if (numPages > 0)
                {
                    if (row.NumberOfPages != numPages || row.RenderedFileType != renderedFileType)
                    {
                        row.NumberOfPages = numPages;
                        row.FileType = docType;
                        // Storage type follows the new count: more than one page is multiPage,
                        // otherwise singlePage.
                        row.StorageType = numPages > 1 ? (int)StorageType.multiPage : (int)StorageType.singlePage;
                        row.RenderedFileType = renderedFileType;
                        pageInfoChanged = true;
                    }
                }
            }
            catch (Exception e)
            { LogManager.LogError(e); }
            return pageInfoChanged;
        }

        /// <summary>
        /// Renumbers loaded rows from 1 by running sum and saves the table. Pages of 3, 5 and 2
        /// give starts 1, 4, 9 and a return of 10; an empty table returns 0.
        /// </summary>
        private int updateCountTypeAndResequencePageNumbers()
        {
            var seqPgNum = 1;
            var nextPgNum = 0;
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                row.SeqPageNumber = seqPgNum + nextPgNum;
                seqPgNum = row.SeqPageNumber;
                nextPgNum = row.NumberOfPages;
            }
            UpdateDataTableRecords(pageDS.FTBPageInfo);
            return seqPgNum + nextPgNum - 1;
        }

        /// <summary>
        /// Rechecks page files whose count is zero or whose rendered flag disagrees with whether
        /// their capture extension skips rendition. If any row changes, renumbers and saves and
        /// returns the new total; otherwise returns 0.
        /// </summary>
        internal int HandleZeroPageCount(Guid versionID, Guid typeID, int seqPageNumber)
        {
            GetPageRecords(versionID);
            var pageInfoChanged = false;
            var rendSvc = new RenditionService();
            foreach (DocumentDS.FTBPageInfoRow row in pageDS.FTBPageInfo)
            {
                var ext = Path.GetExtension(row.CaptureFileName);
                var skipRenditionFileType = rendSvc.IsSkipRenditionExtension(ext);
                if (row.NumberOfPages == 0 ||
                    (row.RenderedFileType && skipRenditionFileType != false) ||
                    (!row.RenderedFileType && !skipRenditionFileType))
                {
                    var stor = new Storage(DB, row.StorageID);
                    var path = Path.GetFullPath(stor.Path + @"\" + row.FileName);
                    pageInfoChanged |= correctPageCount(row, path, typeID, row.SeqPageNumber);
                }
            }
            if (pageInfoChanged)
                return updateCountTypeAndResequencePageNumbers();
            return 0;
        }
        /// <summary>
        /// Same service call as correctPageCount but leaves the row alone; returns the new count
        /// when it or the rendered flag differs, and -1 when unchanged, unknown or on error.
        /// </summary>
        private int getRealPageCount(DocumentDS.FTBPageInfoRow row, string docpath, Guid typeID, int seqPageNumber)
        {
            var realCount = -1;
            try
            {
                string docType;
                var numPages = row.NumberOfPages;
                var deleteCache = (row.NumberOfPages > 0); //row.NumberOfPages is zero if filetype changed
                GetPageCountAndType(row.VersionID, docpath, row.FileID, typeID, seqPageNumber, ref numPages, out docType, out var renderedFileType, deleteCache);
                if (numPages > 0)
                {
                    if (row.NumberOfPages != numPages || row.RenderedFileType != renderedFileType)
                    {
                        realCount = numPages;
                    }
                }
            }
            catch (Exception e)
            { LogManager.LogError(e); }
            return realCount;
        }

        /// <summary>
        /// Runs rendition-cache maintenance at below-normal thread priority only when the service
        /// reports it has not yet run today.
        /// </summary>
        public void CacheMaintenance(RenditionService service)
        {
            if (!service.CacheMaintenanceRunToday())
                service.CacheMaintenance(ThreadPriority.BelowNormal, null);
        }

        /// <summary>
        /// Per-page data gathered by SetAnnotations before any write: the resolved file, the
        /// sequential and file-relative page and the existing annotations.
        /// </summary>
        private class SetAnnotationsInfo
        {
            public Guid fileID;
            public int page;
            public int pageOffset;
            public PageAnnotations currentPageAnnotations;
        }
    }
}

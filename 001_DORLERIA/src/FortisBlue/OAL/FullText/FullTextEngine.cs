/*
 * Maintains a dtSearch full-text index on disk for each database and document type, and runs
 * searches against it. Every indexing and removal call waits on one named system mutex, so index
 * writes from any FullTextEngine instance, or any process that opens the same mutex name, run one
 * at a time; searches do not take the mutex. Each write builds an IndexJob whose folder comes from
 * getFTIndexPath, and that same call decides whether the job creates the index or adds to it.
 * Search results are identified by display names split on '_', with the version Guid first and the
 * file Guid second; names containing "_page" mark page-by-page entries, and other names mark
 * whole-document entries. SearchPages combines three searches to give page numbers to
 * whole-document hits.
 */
using System;
using System.IO;
using DORLERIA.Fortis;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Collections;
using DORLERIA.FortisBlue.OAL.FullText.DataContracts;
using System.Collections.Specialized;

namespace DORLERIA.FortisBlue.OAL.FullText
{
    /// <summary>
    /// An instance is bound to one database ID and one document type ID. These pick the index
    /// folder and are stamped on every search item the instance returns.
    /// </summary>
    public class FullTextEngine
    {

        #region private vars
        private Guid _typeId;
        private Guid _databaseId;
        /// <summary>
        /// Read only by getIndexEntryName, where it adds an "_annotations" suffix to the entry
        /// name.
        /// </summary>
        private bool _annotations;
        /// <summary>
        /// Recomputed by every getFTIndexPath call and read straight after it as
        /// IndexJob.ActionCreate. Its value is only meaningful right after that call.
        /// </summary>
        private bool _create;
        private string indexpath;
        private string mutexName = "FortisBlueFullTextMutex";
        /// <summary>
        /// Static, so all instances share it. Each constructor reassigns it to a handle on the same
        /// named mutex, so every instance waits on the handle opened by the most recent
        /// constructor.
        /// </summary>
        private static Mutex syncIndex;
 
        #endregion

        #region contructors
        private FullTextEngine()
        {
            //do not allow instantiation with default constructor.
        }

        /// <summary>
        /// Same as the three-argument constructor with useAnnotations false, so entry names get no
        /// annotations suffix.
        /// </summary>
        public FullTextEngine(Guid databaseID, Guid doctypeID) : this(databaseID, doctypeID, false) { }

        public FullTextEngine(Guid databaseID, Guid doctypeID, bool useAnnotations)
        {
            _typeId = doctypeID;
            _databaseId = databaseID;
            _annotations = useAnnotations;
            bool createdNew = true;
            // OpenExisting succeeds when some instance or process has already created the mutex.
            // In that case createdNew stays true and no new mutex is built; a
            // WaitHandleCannotBeOpenedException sends control to the creation branch below.
            try
            {
                syncIndex = Mutex.OpenExisting(mutexName, MutexRights.FullControl);
            }catch(WaitHandleCannotBeOpenedException)
            {
                createdNew = false;
            }
            if (!createdNew)
            {
                // The rule gives the world SID full control, so processes running under other
                // accounts can later open this mutex through OpenExisting with FullControl rights.
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                MutexSecurity mSec = new MutexSecurity();
                MutexAccessRule rule = new MutexAccessRule(sid, MutexRights.FullControl, AccessControlType.Allow);
                mSec.AddAccessRule(rule);
                // initiallyOwned is false, so creating the mutex does not acquire it; each index
                // method acquires it later with WaitOne.
                syncIndex = new Mutex(false, "FortisBlueFullTextMutex", out createdNew, mSec);
            }
            
            
        }
        
        #endregion 

        // This function is called when im indexing the entire file.  Not the write by write.
        public bool AddFullTextIndex(Guid versionID, Guid fileID, string text)
        {
            bool retVal = true;
            try
            {
                // Waits up to Int32.MaxValue milliseconds, about 24.8 days, so in practice the
                // call blocks until no other writer holds the mutex.
                if (syncIndex.WaitOne(Int32.MaxValue, true))
                {
                    // text is the path of an extracted-text file, not the text itself. A missing
                    // file is treated as failed extraction and thrown, which the catch below
                    // wraps.
                    if (File.Exists(text))
                    {
                        PageFileDataSource source;

                        // Passes false as the last PageFileDataSource argument. This is the only
                        // difference from AddFullTextPageIndex, which passes true.
                        source = new PageFileDataSource(text, fileID.ToString(), versionID.ToString(), false);
                        using (dtSearch.Engine.IndexJob index = new dtSearch.Engine.IndexJob())
                        {
                            // getFTIndexPath must run before ActionCreate is read, because it
                            // recomputes _create. Reading _create first would use the value left
                            // by the previous call.
                            index.IndexPath = getFTIndexPath();
                            index.ActionCreate = _create;
                            index.ActionAdd = true;
                            index.StoredFields = new System.Collections.Specialized.StringCollection();
                            index.StoredFields.Add("*");
                            index.DataSourceToIndex = source;
                            index.Execute();
                            // Job errors do not throw. Each message is logged and the method still
                            // returns true.
                            if (index.Errors.Count > 0)
                            {
                                logFTerrors(index.Errors);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Text extraction failed.  Unable to add document to full text index.");
                    }
               }

            }
            catch (Exception e)
            {
                retVal = false;
                // Any failure, including the missing-file case above, is rethrown as a new
                // Exception with the cause as InnerException.
                throw new Exception("Error indexing document.",e);
            }
            finally
            {
                // Runs whether the body succeeds or throws, so the mutex is released at the end of
                // each call.
                syncIndex.ReleaseMutex();
            }
            return retVal;
        }

        // This method is called when im adding a page by page index.
        public bool AddFullTextPageIndex(Guid versionID, Guid fileID, string text)
        {
            bool retVal = true;
            try
            {
                if (syncIndex.WaitOne(Int32.MaxValue, true))
                {
                    if (File.Exists(text))
                    {
                        PageFileDataSource source;

                        source = new PageFileDataSource(text, fileID.ToString(), versionID.ToString(), true);
                        using (dtSearch.Engine.IndexJob index = new dtSearch.Engine.IndexJob())
                        {
                            index.IndexPath = getFTIndexPath();
                            index.ActionCreate = _create;
                            index.ActionAdd = true;
                            index.StoredFields = new System.Collections.Specialized.StringCollection();
                            index.StoredFields.Add("*");
                            index.DataSourceToIndex = source;
                            index.Execute();
                            if (index.Errors.Count > 0)
                            {
                                logFTerrors(index.Errors);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Text extraction failed.  Unable to add document to full text index.");
                    }
               }

            }
            catch (Exception e)
            {
                retVal = false;
                throw new Exception("Error indexing document.", e);
            }
            finally
            {
                syncIndex.ReleaseMutex();
            }
            return retVal;
        }

        /// <summary>
        /// Turns each dtSearch job error message into its own OALException and passes it to
        /// LogManager.LogError. Nothing is thrown here, so the calling index method carries on
        /// normally.
        /// </summary>
        private void logFTerrors(dtSearch.Engine.JobErrorInfo errors)
        {
            for (int i = 0; i < errors.Count; i++)
            {
                string mess = errors.Message(i);
                OALException ex = new OALException(mess);
                LogManager.LogError(ex);
            }
        }

        // This function deletes the text file from disk and then re-adds both the page entry and the
        // whole document entry to the full text index, so that the index no longer holds their text.
        public bool RemoveFullTextIndex(Guid versionID, Guid fileID, string text)
        {
            bool retVal = true;
            try
            {
                
                if (syncIndex.WaitOne(Int32.MaxValue, true))
                {
                    // Delete the text file that is sitting out on disk.
                    File.Delete(text);
                    
                    // File.Delete does not throw when the file is already absent, so removal goes
                    // on even if the text file is gone. This first job uses true, matching the
                    // page entry written by AddFullTextPageIndex.
                    PageFileDataSource source = new PageFileDataSource(text, fileID.ToString(), versionID.ToString(), true);
                    // File Extraction threw but the file still exists on disk and the index.  Im going to clear out the actual bytes, add to the index
                    // which will make the DocText property empty.  Now that the text extraction is failed it wont put it back into the text file.  The
                    // (takes the source out of the index.
                    source.DocBytes = null;
                    // The job setup matches the add methods. getFTIndexPath is called again inside
                    // each job, so _create is worked out afresh for each of the two jobs.
                    using (dtSearch.Engine.IndexJob index = new dtSearch.Engine.IndexJob())
                    {
                        index.IndexPath = getFTIndexPath();
                        index.ActionCreate = _create;
                        index.ActionAdd = true;
                        index.StoredFields = new System.Collections.Specialized.StringCollection();
                        index.StoredFields.Add("*");
                        index.DataSourceToIndex = source;
                        index.Execute();
                        if (index.Errors.Count > 0)
                        {
                            logFTerrors(index.Errors);
                        }
                    }
                    {
                        // The bare block only limits the scope of wholeSource. It always runs
                        // after the page-entry job, using false to match the whole-document entry
                        // written by AddFullTextIndex.
                        PageFileDataSource wholeSource = new PageFileDataSource(text, fileID.ToString(), versionID.ToString(), false);
                        wholeSource.DocBytes = null;
                        using (dtSearch.Engine.IndexJob index = new dtSearch.Engine.IndexJob())
                        {
                            index.IndexPath = getFTIndexPath();
                            index.ActionCreate = _create;
                            index.ActionAdd = true;
                            index.StoredFields = new System.Collections.Specialized.StringCollection();
                            index.StoredFields.Add("*");
                            index.DataSourceToIndex = wholeSource;
                            index.Execute();
                            if (index.Errors.Count > 0)
                            {
                                logFTerrors(index.Errors);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                retVal = false;
                throw new Exception("Error indexing document.", e);
            }
            finally
            {
                syncIndex.ReleaseMutex();
            }
            return retVal;
        }

        /// <summary>
        /// Static and not tied to any database or type. It returns the configured full-text root
        /// combined with a "working" folder and a trailing separator, creating that folder if
        /// needed. For a root X on Windows the result is X\working\.
        /// </summary>
        public static string GetWorkingPath()
        {
            string retPath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, FortisConstants.CONFIG_KEY_IMAGE_FULLTEXTPATH).ToString();
            retPath = System.IO.Path.Combine(retPath, "working" + System.IO.Path.DirectorySeparatorChar);
            if (!System.IO.Directory.Exists(retPath))
            {
               System.IO.Directory.CreateDirectory(retPath);
            }  
  
            return retPath;
        }

        /// <summary>
        /// Runs one search over this instance's index and returns only whole-document hits, in the
        /// order dtSearch lists them; page entries are skipped. Unlike the index methods it does
        /// not take the mutex. It creates any missing index folders as a side effect of
        /// getFTIndexPath.
        /// </summary>
        public FTSearchResult Search(DORLERIA.FortisBlue.OAL.FullText.DataContracts.FTSearchOptions options)
        {
            dtSearch.Engine.SearchJob search = null;
            FTSearchResult result = null;
            try
            {
                result = new FTSearchResult();
                using (search = new dtSearch.Engine.SearchJob())
                {
                    search.Request = options.SearchText;
                    if (options.UseFuzzy)
                    {
                        search.Fuzziness = options.FuzzyLevel;
                    }
                    // getSearchFlags supplies the flags driven by the options. The three flags
                    // OR-ed in after it are always added, so that the hit details and byte offsets
                    // parsed below are returned.
                    search.SearchFlags = getSearchFlags(options);
                    search.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchDelayDocInfo;
                    search.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchReturnAdditionalHitInfo;
                    search.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchReturnOffsetsOnly;
                    StringCollection indexes = new StringCollection();
                    indexes.Add(getFTIndexPath());
                    search.IndexesToSearch = indexes;
                    search.Execute();
                    ArrayList indexitems = new ArrayList();
                    using (dtSearch.Engine.SearchResults results = search.Results)
                    {

                        for (int i = 0; i < results.Count; i++)
                        {
                            // GetNthDoc selects the i-th document, so CurrentItem and
                            // GetHitByteOffsets on the next lines refer to that document.
                            results.GetNthDoc(i);
                            // Im only saving off the result if the display name doesnt contain _page which would mean the search result
                            // was from a page by page search.  I don't want to mess up the page offset index matrix.
                            if (!results.CurrentItem.DisplayName.Contains("_page"))
                            {
                                string offsetText = results.GetHitByteOffsets();
                                // The offsets string holds one ';'-separated entry per hit, and
                                // each entry is a run of space-separated numbers.
                                // GetOffsetsFromArray parses these entries and skips empty ones.
                                string[] bytes = offsetText.Split(new Char[] { ';' });
                                FTIndexItem item = new FTIndexItem();
                                item.TypeID = _typeId;
                                item.DatabaseID = _databaseId;
                                // Both Guids are parsed from the display name. If either part is
                                // not a valid Guid, an OALException ends the whole search.
                                item.PageFileID = getPageFileID(results.CurrentItem.DisplayName);
                                item.VersionID = getVersionID(results.CurrentItem.DisplayName);
                                // This may be a filename only match.  If the HitDetails contains "Filename" then it is a filename match
                                if (IsFileNameMatch(results.CurrentItem.HitDetails))
                                {
                                    // A hit that matches only on the file name is returned with an
                                    // empty VersionID.
                                    item.VersionID = Guid.Empty;
                                }
                                item.HitCount = results.CurrentItem.HitCount;
                                item.MatchingText = GetMatchingText(results.CurrentItem.HitDetails);
                                item.IndexItemName = results.CurrentItem.Filename;
                                item.Offsets = GetOffsetsFromArray(bytes,results.CurrentItem.HitDetails);
                                indexitems.Add(item);
                            }
                        }
                    }
                    // The ArrayList is copied in order into a typed array. With no whole-document
                    // hits, Items is an empty array rather than null.
                    result.Items = new FTIndexItem[indexitems.Count];
                    int j = 0;
                    foreach (FTIndexItem item in indexitems)
                    {
                        result.Items[j] = item;
                        j++;
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// Returns the whole-document hits for one version, with each offset's PageOffset filled in
        /// from the page entries of the same file. It runs three searches: the request over
        /// whole-document entries, the request over page entries, and a fixed "page ordinal"
        /// request whose page-entry hits serve as page markers. If either page search finds nothing
        /// for verID, the items come back in search order with every PageOffset set to 0.
        /// </summary>
        public FTSearchResult SearchPages(DORLERIA.FortisBlue.OAL.FullText.DataContracts.FTSearchOptions options, Guid verID)
        {
            dtSearch.Engine.SearchJob search = null;
            dtSearch.Engine.SearchJob search1 = null;
            dtSearch.Engine.SearchJob search2 = null;
            FTSearchResult result = null;
            try
            {
                result = new FTSearchResult();
                ArrayList indexitems = new ArrayList();
                ArrayList indexitems1 = new ArrayList();
                ArrayList indexitems2 = new ArrayList();
                using (search = new dtSearch.Engine.SearchJob())
                {
                    search.Request = options.SearchText;
                    if (options.UseFuzzy)
                    {
                        search.Fuzziness = options.FuzzyLevel;
                    }
                    search.SearchFlags = getSearchFlags(options);
                    search.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchDelayDocInfo;
                    search.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchReturnAdditionalHitInfo;
                    search.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchReturnOffsetsOnly;
                    StringCollection indexes = new StringCollection();
                    indexes.Add(getFTIndexPath());
                    search.IndexesToSearch = indexes;
                    
                    search.Execute();
                   using (dtSearch.Engine.SearchResults results = search.Results)
                    {

                        for (int i = 0; i < results.Count; i++)
                        {
                            results.GetNthDoc(i);
                            if (!results.CurrentItem.DisplayName.Contains("_page"))
                            {
                                string offsetText = results.GetHitByteOffsets();
                                string[] bytes = offsetText.Split(new Char[] { ';' });
                                FTIndexItem item = new FTIndexItem();
                                item.TypeID = _typeId;
                                item.DatabaseID = _databaseId;
                                item.PageFileID = getPageFileID(results.CurrentItem.DisplayName);
                                item.VersionID = getVersionID(results.CurrentItem.DisplayName);
                                // Hits from other versions are dropped here, before their offsets
                                // are parsed.
                                if (verID == item.VersionID)
                                {
                                    // This may be a filename only match.  If the HitDetails contains "Filename" then it is a filename match
                                    if (IsFileNameMatch(results.CurrentItem.HitDetails))
                                    {
                                        item.VersionID = Guid.Empty;
                                    }
                                    item.HitCount = results.CurrentItem.HitCount;
                                    item.MatchingText = GetMatchingText(results.CurrentItem.HitDetails);
                                    item.IndexItemName = results.CurrentItem.Filename;
                                    item.Offsets = GetOffsetsFromArray(bytes, results.CurrentItem.HitDetails);
                                    // The PageOffset reported by dtSearch is replaced with 0. The
                                    // merge below then starts from a known value and leaves 0
                                    // wherever no page is found.
                                    for (int j = 0; j < item.Offsets.Length; j++)
                                    {
                                        item.Offsets[j].PageOffset = 0;
                                    }
                                    indexitems.Add(item);
                                }
                            }
                        }
                    }
                    result.Items = new FTIndexItem[indexitems.Count];
                    int j1 = 0;
                    foreach (FTIndexItem item in indexitems)
                    {
                        result.Items[j1] = item;
                        j1++;
                    }
                }
                    //
                    // Now do a query for the page by page searches.  If the item.verID == verID then add the item.  This is for the total results for all docs.
                    //
                    FTIndexItem[] paresults = null;
                    // Second search: same request and flags as the first, but it keeps only page
                    // entries ("_page" in the display name) for verID. paresults stays null when
                    // none match.
                    using (search1 = new dtSearch.Engine.SearchJob())
                    {
                        search1.Request = options.SearchText;
                        if (options.UseFuzzy)
                        {
                            search1.Fuzziness = options.FuzzyLevel;
                        }
                        search1.SearchFlags = getSearchFlags(options);
                        search1.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchDelayDocInfo;
                        search1.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchReturnAdditionalHitInfo;
                        search1.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchReturnOffsetsOnly;
                        StringCollection indexes1 = new StringCollection();
                        indexes1.Add(getFTIndexPath());
                        search1.IndexesToSearch = indexes1;
                        search1.Execute();
                        using (dtSearch.Engine.SearchResults results1 = search1.Results)
                        {

                            for (int i = 0; i < results1.Count; i++)
                            {

                                results1.GetNthDoc(i);
                                if (results1.CurrentItem.DisplayName.Contains("_page"))
                                {
                                    string offsetText1 = results1.GetHitByteOffsets();
                                    string[] bytes = offsetText1.Split(new Char[] { ';' });
                                    FTIndexItem item1 = new FTIndexItem();
                                    item1.TypeID = _typeId;
                                    item1.DatabaseID = _databaseId;
                                    item1.PageFileID = getPageFileID(results1.CurrentItem.DisplayName);
                                    item1.VersionID = getVersionID(results1.CurrentItem.DisplayName);
                                    if (verID == item1.VersionID)
                                    {
                                        // This may be a filename only match.  If the HitDetails contains "Filename" then it is a filename match
                                        if (IsFileNameMatch(results1.CurrentItem.HitDetails))
                                        {
                                            item1.VersionID = Guid.Empty;
                                        }
                                        item1.HitCount = results1.CurrentItem.HitCount;
                                        item1.MatchingText = GetMatchingText(results1.CurrentItem.HitDetails);
                                        item1.IndexItemName = results1.CurrentItem.Filename;
                                        item1.Offsets = GetOffsetsFromArray(bytes, results1.CurrentItem.HitDetails);
                                        indexitems1.Add(item1);
                                    }
                                }
                            }
                        }
                        if (indexitems1.Count > 0)
                        {
                            paresults = new FTIndexItem[indexitems1.Count];
                            int j1 = 0;
                            foreach (FTIndexItem item in indexitems1)
                            {
                                paresults[j1] = item;
                                j1++;
                            }
                        }
                    }
                    FTIndexItem[] pwresults = null;
                    using (search2 = new dtSearch.Engine.SearchJob())
                    {
                        // The third search ignores the user's request and option flags, except
                        // fuzziness. It looks for this fixed phrase, and its hit positions in each
                        // page entry act as page markers.
                        search2.Request = "page ordinal";

                        if (options.UseFuzzy)
                        {
                            search2.Fuzziness = options.FuzzyLevel;
                        }
                        search2.SearchFlags = 0;
                        search2.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchDelayDocInfo;
                        search2.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchReturnAdditionalHitInfo;
                        search2.SearchFlags |= dtSearch.Engine.SearchFlags.dtsSearchReturnOffsetsOnly;
                        StringCollection indexes2 = new StringCollection();
                        indexes2.Add(getFTIndexPath());
                        search2.IndexesToSearch = indexes2;
                        search2.Execute();
                        using (dtSearch.Engine.SearchResults results2 = search2.Results)
                        {

                            for (int i = 0; i < results2.Count; i++)
                            {

                                results2.GetNthDoc(i);
                                if (results2.CurrentItem.DisplayName.Contains("_page"))
                                {
                                    string offsetText1 = results2.GetHitByteOffsets();
                                    string[] temp = offsetText1.Split(new Char[] { ';' });
                                    // Only even-indexed entries are kept. For example, with 5
                                    // entries in temp, the integer division 5 / 2 gives 2, so
                                    // bytes gets temp[0] and temp[2] and temp[4] is dropped.
                                    string[] bytes = new string[temp.Length / 2];
                                    for (int z = 0; z < bytes.Length; z++)
                                    {
                                        bytes[z] = temp[z * 2];
                                    }
                                    FTIndexItem item2 = new FTIndexItem();
                                    item2.TypeID = _typeId;
                                    item2.DatabaseID = _databaseId;
                                    item2.PageFileID = getPageFileID(results2.CurrentItem.DisplayName);
                                    item2.VersionID = getVersionID(results2.CurrentItem.DisplayName);
                                    if (verID == item2.VersionID)
                                    {
                                        // This may be a filename only match.  If the HitDetails contains "Filename" then it is a filename match
                                        if (IsFileNameMatch(results2.CurrentItem.HitDetails))
                                        {
                                            item2.VersionID = Guid.Empty;
                                        }
                                        item2.HitCount = results2.CurrentItem.HitCount;
                                        item2.MatchingText = GetMatchingText(results2.CurrentItem.HitDetails);
                                        item2.IndexItemName = results2.CurrentItem.Filename;
                                        item2.Offsets = GetOffsetsFromArray(bytes, results2.CurrentItem.HitDetails);
                                        indexitems2.Add(item2);
                                    }
                                }
                            }
                        }
                        if (indexitems2.Count > 0)
                        {
                            pwresults = new FTIndexItem[indexitems2.Count];
                            int j2 = 0;
                            foreach (FTIndexItem item in indexitems2)
                            {
                                pwresults[j2] = item;
                                j2++;
                            }
                        }
                    }
                    
                    // Merging needs both page searches to have results. Otherwise result keeps the
                    // first search's order, with every PageOffset still 0.
                    if (pwresults != null && paresults != null)
                    {
                        // I have all of the page hit results and the page text results so wade through them and match them up.  Set the total page hit result list ("item") to the appropriate page ordinal
                        // based on the offset.
                        for (int i = result.Items.Length - 1; i > -1; i--)
                        {
                            for (int j = result.Items[i].Offsets.Length - 1; j > -1; j--)
                            {
                                // The page entry and page markers of result.Items[i]'s own file are
                                // read; a file without a page entry keeps PageOffset 0. The Length
                                // check guards against a shorter offset list.
                                FTIndexItem pageItem = Array.Find(paresults, p => p.PageFileID == result.Items[i].PageFileID);
                                if (pageItem != null && pageItem.Offsets.Length > j)
                                {
                                    // The pairing is by index: hit j of the whole-document item is
                                    // matched with hit j of the page entry.
                                    int charOff = pageItem.Offsets[j].CharacterOffset;
                                    for (int k = pwresults.Length - 1; k > -1; k--)
                                    {
                                        if (pwresults[k].PageFileID != pageItem.PageFileID)
                                        {
                                            continue;
                                        }
                                        // l counts markers from the last one backwards, so the
                                        // last marker is 1 and the first is Length. Every marker
                                        // that charOff passes overwrites PageOffset, so the
                                        // largest such l wins. Example: markers at 10, 50 and 90
                                        // with charOff 60 give l=1 (no match), l=2 (PageOffset 2),
                                        // then l=3 (PageOffset 3), leaving PageOffset 3.
                                        int l = 0;
                                        for (int z = pwresults[k].Offsets.Length - 1; z > -1; z--)// Count through the offset array for this doc
                                        {
                                            l++;
                                            if (charOff > pwresults[k].Offsets[z].CharacterOffset)
                                            {
                                                result.Items[i].Offsets[j].PageOffset = l;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Reverse the array.
                        FTIndexItem[] itemarray = new FTIndexItem[result.Items.Length];
                        // Builds new items in reverse item order, copying each field, and reverses
                        // each item's Offsets array too. The FTOffsets objects themselves are
                        // shared, not copied. Example: items A, B, C, where A has offsets a1, a2,
                        // become C, B, A, with A's offsets now a2, a1.
                        int k1 = 0;
                        for (int j = result.Items.Length - 1; j > -1; j--)
                        {
                            itemarray[k1] = new FTIndexItem();
                            itemarray[k1].VersionID = result.Items[j].VersionID;
                            itemarray[k1].TypeID = result.Items[j].TypeID;
                            itemarray[k1].PageFileID = result.Items[j].PageFileID;
                            itemarray[k1].MatchingText = result.Items[j].MatchingText;
                            itemarray[k1].HitCount = result.Items[j].HitCount;
                            itemarray[k1].DatabaseID = result.Items[j].DatabaseID;
                            itemarray[k1].IndexItemName = result.Items[j].IndexItemName;
                            itemarray[k1].Offsets = new FTOffsets[result.Items[j].Offsets.Length];
                            int x = 0;
                            for (int m = result.Items[j].Offsets.Length - 1; m > -1; m--)
                            {
                                itemarray[k1].Offsets[x] = result.Items[j].Offsets[m];
                                x++;
                            }
                            k1++;
                        }
                        result.Items = itemarray;
                    }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Removes this database and type's index folder. Read-only attributes are cleared on its
        /// top-level files first, since File.Delete fails on read-only files; the recursive
        /// Directory.Delete then removes the folder and anything left in it. getFTIndexPath creates
        /// missing folders, so the folder always exists by the time of the check.
        /// </summary>
        public void DeleteIndex()
        {
            string path = getFTIndexPath();
            if (System.IO.Directory.Exists(path))
            {
                string[] files = System.IO.Directory.GetFiles(path);
                for (int i = 0; i < files.Length; i++)
                {
                    if (System.IO.File.Exists(files[i]))
                    {
                        FileAttributes attribs = File.GetAttributes(files[i]);
                        File.SetAttributes(files[i], attribs & ~FileAttributes.ReadOnly);
                        System.IO.File.Delete(files[i]);
     
                    }
                }
                System.IO.Directory.Delete(path, true);
            }
        }
        #region private methods
        /// <summary>
        /// Returns the second '_'-separated part of a display name as a Guid; for example,
        /// "V_F_page" gives F. Any failure, including a name with no '_' (which leaves only one
        /// part), is wrapped in an OALException.
        /// </summary>
        private Guid getPageFileID(string filename)
        {
            string[] fileParts = filename.Split(new Char[]{'_'});
            try
            {
                string fileID = "";
                if (fileParts.Length > 0)
                {
                     fileID = fileParts[1];
                }
                Guid retVal = new Guid(fileID);
                return retVal;
            }
            catch (Exception ex)
            {
                throw new OALException("Error generating pagefileID from search", ex);
            }
        }
        /// <summary>
        /// Returns the first '_'-separated part of a display name as a Guid; for example,
        /// "V_F_page" gives V. A part that is not a Guid is wrapped in an OALException.
        /// </summary>
        private Guid getVersionID(string filename)
        {
            string[] fileParts = filename.Split(new Char[] { '_' });
            try
            {
                string versionID = "";
                if (fileParts.Length > 0)
                {
                    versionID = fileParts[0];
                }
                Guid retVal = new Guid(versionID);
                return retVal;
            }
            catch (Exception ex)
            {
                throw new OALException("Error generating pagefileID from search", ex);
            }
        }
        /// <summary>
        /// Creates any missing folder on the way to the index. _create is set to true when a folder
        /// is created or index_a.ix is missing, so the next IndexJob creates the index instead of
        /// adding to one that does not exist, and to false otherwise.
        /// </summary>
        private string getFTIndexPath()
        {
            // Reset first, so that _create reflects only the folders and file checked by this
            // call.
            _create = false;
           string path = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, FortisConstants.CONFIG_KEY_IMAGE_FULLTEXTPATH).ToString();
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
                _create = true;
            }

            // The layout is root, then the database Guid, then the type Guid, each in Guid's
            // default hyphenated string form.
            path = System.IO.Path.Combine(path, _databaseId.ToString());
            // Now create the database folder
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
                _create = true;
            }
            path = System.IO.Path.Combine(path, _typeId.ToString());
            // Now create the DoctypeDatabase folder
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
                _create = true;
            }
            if (!System.IO.File.Exists(System.IO.Path.Combine(path, "index_a.ix")))
            {
                _create = true;
            }
            return path;

        }
        /// <summary>
        /// Builds "versionID_fileID", plus "_annotations" when the engine was built with
        /// useAnnotations. The first two parts are the ones getVersionID and getPageFileID read
        /// back from display names.
        /// </summary>
        private string getIndexEntryName(Guid versionID, Guid fileID)
        {
            string retVal = versionID.ToString() + "_" + fileID.ToString();
            if (_annotations)
            {
                retVal += "_annotations";
            }
            return retVal;
        }
        /// <summary>
        /// Maps the options to dtSearch flags, starting from none. Synonyms turns on three flags at
        /// once: plain synonyms, WordNet synonyms and WordNet related words. The fuzziness level
        /// itself is set separately on each job.
        /// </summary>
        private dtSearch.Engine.SearchFlags getSearchFlags(FTSearchOptions options)
        {
            dtSearch.Engine.SearchFlags flags = 0; 
            if (options.UseFuzzy)
            {
                flags |= dtSearch.Engine.SearchFlags.dtsSearchFuzzy;
            }
            if (options.Phonic)
            {
                flags |= dtSearch.Engine.SearchFlags.dtsSearchPhonic;
                
            }
            if (options.Stemming)
            {
                flags |= dtSearch.Engine.SearchFlags.dtsSearchStemming;
            }
            if (options.Synonyms)
            {
                flags |= dtSearch.Engine.SearchFlags.dtsSearchSynonyms;
            }
            if (options.Synonyms)
            {
                flags |= dtSearch.Engine.SearchFlags.dtsSearchWordNetSynonyms;
            }
            if (options.Synonyms)
            {
                flags |= dtSearch.Engine.SearchFlags.dtsSearchWordNetRelated;
            }
            return flags;
        }
        /// <summary>
        /// Parses each non-empty entry as space-separated integers: word offset, a raw character
        /// value, page and paragraph. Leading spaces are trimmed first. An entry with fewer than
        /// four numbers, or with text that is not a number, throws.
        /// </summary>
        private FTOffsets[] GetOffsetsFromArray(string[] bytes, string[] hitDetails)
        {
            ArrayList list = new ArrayList();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] != "")
                {
                    string str = bytes[i].TrimStart(new char[] { ' ' });
                    string[] strArray = str.Split(new char[] { ' ' });
                    int num = Convert.ToInt32(strArray[0]);
                    int num2 = Convert.ToInt32(strArray[1]);
                    // An entry is kept unless exactly one of the first two numbers is 0 and the
                    // first number is not 1. For example, "0 0 …" is kept, "0 12 …" is dropped, "1
                    // 0 …" is kept, "5 0 …" is dropped, and "3 8 …" is kept.
                    bool flag = true;
                    if ((num == 0) || (num2 == 0))
                    {
                        if (((num + num2) > 0) && (num != 1))
                        {
                            flag = false;
                        }
                    }
                    if (flag)
                    {
                        FTOffsets offsets = new FTOffsets();
                        offsets.WordOffset = Convert.ToInt32(strArray[0]);
                        // Example: a second number of 20 gives 20 / 2 - 1 = 9. Integer division
                        // means 21 also gives 9.
                        offsets.CharacterOffset = (Convert.ToInt32(strArray[1]) / 2) - 1;
                        offsets.PageOffset = Convert.ToInt32(strArray[2]);
                        offsets.ParaOffset = Convert.ToInt32(strArray[3]);
                        // The word is looked up from the hit details by word offset. It stays an
                        // empty string when no detail lists that offset.
                        offsets.Word = GetWordByOffset(hitDetails, offsets.WordOffset);
                        list.Add(offsets);
                    }
                }
            }
            FTOffsets[] offsetsArray = new FTOffsets[list.Count];
            for (int j = 0; j < list.Count; j++)
            {
                offsetsArray[j] = list[j] as FTOffsets;

            }
            return offsetsArray;
        }
        /// <summary>
        /// Returns one word per hit-detail string, in the same order, taken from its word="..."
        /// attribute. The +6 skips the six characters of word=", and the closing quote is searched
        /// for one character later. Leading and trailing quotes and tildes are then trimmed, so
        /// word="~apple~" gives apple.
        /// </summary>
        private string[] GetMatchingText(string[] details)
        {
            string[] matches = new string[details.Length];
            for (int j = 0; j < details.Length; j++)
            {
                int wordIndex = details[j].IndexOf("word=\"", 0) + 6;
                int wordIndexend = details[j].IndexOf('"', wordIndex + 1);
                string word = details[j].Substring(wordIndex, wordIndexend - wordIndex);
                word = word.TrimStart('"', '~');
                word = word.TrimEnd('"', '~');
                matches[j] = word;
            }
            return matches;

        }
        /// <summary>
        /// Reads both the word="..." and hits="..." attributes from each detail. hits is split on
        /// spaces and compared with the offset as strings, and the first detail that lists the
        /// offset wins. Example: word="apple" hits="3 17" returns apple for offset 17, and an empty
        /// string for offset 4.
        /// </summary>
        private string GetWordByOffset(string[] details, int offset)
        {
            string results = string.Empty;
            for (int j = 0; j < details.Length; j++)
            {
                int wordIndex = details[j].IndexOf("word=\"", 0) + 6;
                int wordIndexend = details[j].IndexOf('"', wordIndex + 1);
                string word = details[j].Substring(wordIndex, wordIndexend - wordIndex);
                word = word.Trim('"', '~');
                wordIndex = details[j].IndexOf("hits=\"", 0) + 6;
                wordIndexend = details[j].IndexOf('"', wordIndex + 1);
                string hits = details[j].Substring(wordIndex, wordIndexend - wordIndex);
                hits = hits.Trim('"', '~');
                string[] wordoffsets = hits.Split(new char[] { ' ' });
                if (Array.IndexOf<string>(wordoffsets, offset.ToString()) >= 0)
                {
                    return word;
                }

            }
            return results;
        }

        /// <summary>
        /// Returns true unless some detail has a word= attribute and no "Filename" text. An empty
        /// array, or details that only mention Filename or lack word=, give true; a single plain
        /// word hit gives false.
        /// </summary>
        private bool IsFileNameMatch(string[] details)
        {
            bool retVal = true;
            for (int j = 0; j < details.Length; j++)
            {
                if (!details[j].Contains("Filename") && details[j].Contains("word="))
                {
                    retVal = false;
                }
            }
            return retVal;
        }
        #endregion

    }
 
}

using System;
using System.IO;
using System.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Serialization;

using DORLERIA.Fortis;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.RenditionEngine.RenditionBase;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using System.Collections;
using System.Threading;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    /// <summary>
    /// This class handles all calls into the Image Service from the agents. It is created by the ImageManager.
    /// It owns the NativeFileReferences that make up the document. Very ugly class with heavy dependencies.
    /// </summary>
    internal class VirtualDocument : CompoundDocument
    {

        internal enum ThumbnailSizeOption
        {
            Small,
            Medium,
            Large
        }

        [NonSerialized] protected const string FileInfoFileNameExt = ".bin";

        internal string _fileExt = ".tif";
        internal int _quality = 0;

        private Guid docVersionID;
        private Guid databaseID;                    // Guid of the database that the document resides in.
        [NonSerialized] protected FileScrubMode scrubSetting;

        private String cachedFolderName = "";       // holds the folder name - when we have hit highlighting it keeps the same folder name   
        private String LockFileTag = ".lockfile";   // tag for creating lock semaphore during file IO.

        [NonSerialized] private ArrayList rotatedPagesArrayList = new ArrayList();          // page rotations passed on to cache generation

        [NonSerialized] private bool getThumbnailsOnly = false;     // retrieving thumbnails?
        [NonSerialized] private ThumbnailSize thumbNailSize;        // what size thumbnails were specified?

        [NonSerialized] private string outputCachePath;             // Cache fileshare location

        // rendered pages
        [NonSerialized] private RenderedPage[] renderedPages;

        // The following are used to maintain state in the VirtualDocument for applying hit highlighting and rotating
        [NonSerialized] private string hhPath;                      // fullyQualifiedPath to hit highlighting file, if exists.
        [NonSerialized] private HitHighlight[] hits;                // hit highlighting data structure holds information about search location and hit word.

        // The following are used to maintain state in the VirtualDocument for partial document processing (retrieving a subset of a document's pages)
        [NonSerialized] private int startPageNumber;
        [NonSerialized] private int endPageNumber;
        [NonSerialized] private int[] nonContiguousPageArray;

        [NonSerialized] private bool exportIsExploded = false;                      // Exploded means we return a list of bytes for each page.

        // The following are used to maintain state in the VirtualDocument for handling Export documents
        [NonSerialized] private bool exportOperation;
        [NonSerialized] private bool nonContiguousOperation;
        [NonSerialized] private ImageOperationRequest documentExportRequest;
        [NonSerialized] private ExportFormatter exporter;           //	TifExporter, etc

        const string DeleteMeTag = "DeleteME";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cachePath"></param>
        internal VirtualDocument(string cachePath)
        {
            exportOperation = false;
            nonContiguousOperation = false;
            this.OutputCachePath = cachePath;

            AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbID"></param>
        /// <param name="verID"></param>
        /// <param name="scrubMode"></param>
        /// <param name="nfrList"></param>
        /// <param name="cachePath"></param>
        internal VirtualDocument(Guid dbID, Guid verID, FileScrubMode scrubMode, NativeFileReference[] nfrList, string cachePath) : this(cachePath)
        {
            this.DatabaseID = dbID;
            this.docVersionID = verID;
            this.scrubSetting = scrubMode;
            this.NativeFileList = nfrList;

            this.ConfigQuality = GetQualityFromConfig();
            // A positive quality selects JPEG, because quality is a JPEG setting; zero keeps TIF.
            if (this.ConfigQuality > 0)
            {
                this.FileExt = ".jpg";    // quality requires jpg format
            }
            else
            {
                this.FileExt = ".tif";
            }
        }

        internal string FileExt { get => _fileExt; set => _fileExt = value; }

        internal int ConfigQuality { get => _quality; set => _quality = value; }

        internal Guid DocVersionID { get => docVersionID; set => docVersionID = value; }

        internal Guid DatabaseID { get => databaseID; set => databaseID = value; }

        /// <summary>
        /// Boolean representing we are retrieving only thumbnails.
        /// </summary>
        internal bool GetThumbnailsOnly { get => getThumbnailsOnly; set => getThumbnailsOnly = value; }

        /// <summary>
        /// Size of thumbnail requested when retrieving thumbs of this image
        /// </summary>
        internal ThumbnailSize ThumbNailSize { get => thumbNailSize; set => thumbNailSize = value; }

        /// <summary>
        /// The fileshare cache location (UNC path)
        /// </summary>
        internal string OutputCachePath { get => outputCachePath; set => outputCachePath = value; }

        /// <summary>
        /// Read the flat AI config setting, which specifies whether we produce JPEG images instead of TIF
        /// </summary>
        /// <returns>int .. if not Zero it is JPEG quality factor</returns>
        internal int GetQualityFromConfig()
        {
            object quality = DORLERIA.Fortis.ConfigurationManager.Item(DORLERIA.Fortis.FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, DORLERIA.Fortis.FortisConstants.CONFIG_KEY_IMAGE_CACHEQUALITY);
            if (quality != null)
            {
                int qualityInt;
                Int32.TryParse(quality.ToString(), out qualityInt);

                // Values that fail to parse become zero and mean TIF output; 1 through 99 pass
                // through, and anything of 100 or above is clamped to 100.
                if (qualityInt <= 0) { return 0; }
                else if (qualityInt >= 100) { return 100; } // maximum quality
                else { return qualityInt; }
            }
            else
                return 0;
        }

        internal int GetMaxCacheDurationFromConfig()
        {
            object period = DORLERIA.Fortis.ConfigurationManager.Item(DORLERIA.Fortis.FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, DORLERIA.Fortis.FortisConstants.CONFIG_KEY_CACHE_MAXDURATION);
            if (period != null)
            {
                int periodNumber;
                Int32.TryParse(period.ToString(), out periodNumber);
                // Zero or a value that does not parse disables expiry in maintainCache.
                if (periodNumber <= 0)
                    return 0;
                return periodNumber;
            }
            else
                return 0;
        }

        internal long GetMaxCacheSizeFromConfig()
        {
            object size = DORLERIA.Fortis.ConfigurationManager.Item(DORLERIA.Fortis.FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, DORLERIA.Fortis.FortisConstants.CONFIG_KEY_CACHE_MAXSIZE);
            if (size != null)
            {
                long sizeNumber;
                Int64.TryParse(size.ToString(), out sizeNumber);
                // Zero or a value that does not parse is returned as zero.
                if (sizeNumber <= 0)
                    return 0;
                return sizeNumber;
            }
            else
                return 0;
        }

        /// <summary>
        /// Construct path to top level cache folder for a database
        /// </summary>
        internal string OutputCacheDatabasePath
        {
            get { return OutputCachePath + "db-" + this.DatabaseID.ToString(); }
        }

        internal string CachedFolderName
        {
            get
            {
                // The name is computed once and kept, so every later path in this request uses the
                // same folder. With hits, the hash input is the date to the day plus each hit's
                // count, offset, length and word; the same hits on the same day map to the same
                // folder, so their cache is reused. Without hits, the full current time is hashed,
                // giving a new name per instance.
                if (cachedFolderName == "")
                {
                    DateTime now = DateTime.Now;
                    if (Hits != null && Hits.Length > 0)
                    {
                        string hashInput = now.ToString("MMddyy");
                        foreach (HitHighlight hit in Hits)
                        {
                            hashInput += Hits.Length.ToString()
                                    + "-" + hit.OffsetPosition.ToString()
                                    + "-" + hit.HitLength.ToString()
                                    + "-" + hit.HitWord.ToString();
                        }

                        cachedFolderName = StringUtils.CalculateMD5Hash(hashInput);
                    }
                    else
                    {
                        cachedFolderName = StringUtils.CalculateMD5Hash(now.ToString());
                    }
                }
                return cachedFolderName;
            }
        }

        /// <summary>
        /// Construct path to cache folder for a dbID/docVerID
        /// </summary>
        internal string OutputCacheDocPath
        {
            get
            {
                // Hit-highlighted pages live in a subfolder named from the hits, so they never
                // overwrite the plain cache pages in the doc folder.
                if (Hits != null && Hits.Length > 0)
                {
                    return OutputCachePath + "db-" + this.DatabaseID.ToString() + @"\doc-" + this.DocVersionID.ToString() + @"\" + CachedFolderName;
                }
                else
                {
                    return OutputCachePath + "db-" + this.DatabaseID.ToString() + @"\doc-" + this.DocVersionID.ToString();
                }
            }
        }

        /// <summary>
        /// Full cache folder path for this dbid/docVersionId
        /// </summary>
        /// <returns></returns>
        internal string OutputCacheFilePath()
        {
            return OutputCacheDatabasePath + @"\doc-" + this.DocVersionID.ToString() + @"\";
        }

        /// <summary>
        /// Full cache path including lock file that controls file IO semaphore operations for this dbid/docVersionId
        /// </summary>
        /// <returns></returns>
        internal string CacheLockFileForCreation()
        {
            return OutputCacheDatabasePath + @"\doc-" + this.DocVersionID.ToString() + LockFileTag;
        }

        /// <summary>
        /// RenderedPages array, which contains raw page bytes and other critical data for server rendering and retrieval.
        /// </summary>
        internal RenderedPage[] RenderedPages
        {
            get { return renderedPages; }
        }

        /// <summary>
        /// Full path to hit highlighting file in the cache
        /// </summary>
        internal string HHPath
        {
            get { return hhPath; }
            set { hhPath = value; }
        }

        /// <summary>
        /// Set the collection of words to hit highlight along with some metadata about the word
        /// </summary>
        internal HitHighlight[] Hits
        {
            get { return hits; }
            set { hits = value; }
        }

        /// <summary>
        /// List of page rotation degrees per page
        /// </summary>
        internal ArrayList RotatedPagesArrayList
        {
            get { return rotatedPagesArrayList; }
            set { rotatedPagesArrayList = value; }
        }

        /// <summary>
        /// Starting page Number. NOTE: Likely defaults to one unless doing partial or non contiguous processing.
        /// </summary>
        internal int StartPageNumber { get => startPageNumber; set => startPageNumber = value; }

        /// <summary>
        /// Ending Page Number. Likely defaults to end of document unless doing partial or non contiguous processing.
        /// </summary>
        internal int EndPageNumber { get => endPageNumber; set => endPageNumber = value; }

        /// <summary>
        /// Array of page numbers to process non contiguously
        /// </summary>
        internal int[] NonContiguousPageArray { get => nonContiguousPageArray; set => nonContiguousPageArray = value; }

        /// <summary>
        /// Number of pages being requested.
        /// </summary>
        internal int PageRequestCount
        {
            get
            {
                int count = 0;
                if (nonContiguousOperation)
                    count = nonContiguousPageArray.Length;

                // When a start page is set it overrides the non-contiguous count. An end page at
                // or below the start counts as one page, so start 3 and end 7 gives 5, and start 7
                // and end 3 gives 1.
                if (startPageNumber != 0)
                    count = endPageNumber <= startPageNumber ? 1 : endPageNumber - startPageNumber + 1;
                return count;
            }
        }

        /// <summary>
        /// True when exporting each page as a separate stream of bytes, false it is exported as one large stream of bytes.
        /// </summary>
        internal bool ExportIsExploded { get => exportIsExploded; set => exportIsExploded = value; }

        /// <summary>
        /// Write the file's page's cache images to the cache location. Removes the file's existing cache pages
        ///   and generates the requested pages in the configured file format and quality level.
        /// <param name="filePage"></param>
        /// </summary>
        internal void ConvertAndStoreCachePages(NativeFileReference filePage)
        {
            Directory.CreateDirectory(OutputCacheFilePath());

            if (filePage.PageCount > 0)
            {
                // if this is a new cache write operation we can't know how many pages were in the cache already, so scrub out and delete even without force set!
                removeCacheFiles(filePage);
            }

            // Now convert the requested pages into cache images, for one native file.
            filePage.GenerateCachePages(FileExt, ConfigQuality, this.StartPageNumber, this.EndPageNumber, this.Hits, this.HHPath, new DocumentRotations(rotatedPagesArrayList));
        }

        /// <summary>
        /// Is the cache newer than the input file?
        /// </summary>
        /// <param name="fileID"></param>
        /// <param name="inputLM"></param>
        /// <returns></returns>
        public bool fileCacheFresh(Guid fileID, DateTime inputLM) {
            bool fileCacheFresh = false;
            DateTime deserializedLM = new DateTime();
            int deserializedImageQuality = 0;
            int deserializedSequenceNumber = 0;

            deserializeFileTimestamp(fileID, out deserializedLM, out deserializedImageQuality, out deserializedSequenceNumber);

            if (deserializedLM == inputLM)
                fileCacheFresh = true;

            return (fileCacheFresh);
        }

        private void deserializeFileTimestamp(Guid fileID, out DateTime deserializedLM, out int deserializedQuality, out int sequenceNumber)
        {
            string dataPath = "";
            try
            {
                dataPath = OutputCacheFilePath() + fileID.ToString("N") + FileInfoFileNameExt;
                if (File.Exists(dataPath))
                {
                    using (FileStream fs = new FileStream(dataPath, FileMode.Open))
                    {
                        // Construct a BinaryFormatter that only accepts the meta data types and use it to read the data from the stream.
                        IFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new CacheDataBinder();
                        Object[] fileData = (Object[])formatter.Deserialize(fs);
                        // A record whose stored id differs from the requested one is ignored, and
                        // the outs fall back to MinValue and zeros exactly as for a missing or
                        // unreadable file.
                        if ((Guid)fileData[0] == fileID)
                        {
                            sequenceNumber = (int)fileData[1];
                            deserializedQuality = (int)fileData[2];
                            deserializedLM = (DateTime)fileData[3];
                            Guid typeID = (Guid)fileData[4];    // not used here yet, but fleshed out for consistency
                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                RemotingException dataEx = new RemotingException(string.Format(ResourceMgr.GetInstance().GetText("DeserializeError"), dataPath), e);
                LogManager.LogError(dataEx);
            }
            // Reached on a missing file, an id mismatch or any read error; DateTime.MinValue never
            // equals a real last-modified time, so RenderFileCache always sees these as stale.
            sequenceNumber = 0;
            deserializedQuality = 0;
            deserializedLM = DateTime.MinValue;
        }

        /// <summary>
        /// Sequence number is considered second in the pair of fileID-sequenceNumber,
        ///   so we check for match by guid.
        /// </summary>
        /// <param name="fileID"></param>
        /// <param name="sequenceNumber"></param>
        /// <param name="quality"></param>
        /// <param name="lm"></param>
        /// <param name="typeID"></param>
        internal void SerializeFileTimestamp(Guid fileID, int sequenceNumber, int quality, DateTime lm, Guid typeID)
        {
            try
            {
                using (FileStream fs = File.Create(OutputCacheFilePath() + fileID.ToString("N") + FileInfoFileNameExt))
                {
                    Object[] fileData = new Object[] { fileID, sequenceNumber, quality, lm, typeID };
                    // Construct a BinaryFormatter and use it to serialize the data to the stream.
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(fs, fileData);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Get the NativeFileReference that represents the cache image filereference for the requested page.
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        private NativeFileReference GetPageFile(int page)
        {
            foreach (NativeFileReference filepage in NativeFileList)
            {
                // Pages are 1-based across the whole document: a file at sequence 4 with 3 pages
                // holds pages 4 to 6.
                if (page >= filepage.SequenceNumber && page <= filepage.SequenceNumber + filepage.PageCount - 1)
                {
                    return filepage;
                }
            }
            throw new RemotingException(string.Format(ResourceMgr.GetInstance().GetText("RequestedPageDoesNotExist"), page, DocVersionID));
        }

        /// <summary>
        /// Check whether the selected file has pages within the requested page range.
        /// </summary>
        /// <param name="filePage">NativeFileReference to check against the Start and End page numbers requested</param>
        /// <returns>boolean Representing whether the filePage has any or all pages have been requested. False if no pages in the NativeFileReference were requested.</returns>
        private bool RequestedPageRangeInFile(NativeFileReference filePage)
        {
            int startPageInFile = filePage.SequenceNumber;
            // A file reporting zero pages is treated as occupying the single page at its sequence
            // number.
            int endPageInFile = filePage.SequenceNumber + (filePage.PageCount == 0 ? 0 : filePage.PageCount - 1);

            if (nonContiguousOperation)
            {
                foreach (int pageNum in NonContiguousPageArray)
                {
                    if (pageNum >= startPageInFile && pageNum <= endPageInFile)
                        return true;
                }
                return false;
            }

            // check if range is completely below or above the requested range
            if (StartPageNumber > endPageInFile)
                return false;

            if (EndPageNumber < startPageInFile)
                return false;

            return true;
        }


        /// <summary>
        /// Checks whether the page file of the requested page is missing from the cache.
        /// </summary>
        /// <param name="filePage"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private bool IsRequestedPageFileMissing(NativeFileReference filePage, int page)
        {
            // use the filereference to get the pagefilename
            string cacheFilePath = filePage.GeneratePageFileName(page);
            // if file does not exist, return true...
            if (!File.Exists(cacheFilePath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check whether a given NativeFileReference that represents a single or multi page image or single page native document requires generating additional pages within its own page range.
        /// </summary>
        /// <param name="filePage"></param>
        /// <returns></returns>
        private bool needToGenerateAdditionalPages(NativeFileReference filePage)
        {
            // With hit highlighting, only go forward if a rebuild is needed (like if the directory gets removed)
            if (Hits != null && Hits.Length > 0 && !Directory.Exists(this.OutputCacheDocPath))
            {
                return true;
            }
            int startPageInFile = filePage.SequenceNumber;
            int endPageInFile = filePage.SequenceNumber + filePage.PageCount - 1; // -1 b/c page 1 + 10 pages == page 10, not 11!

            if (nonContiguousOperation)
            {
                foreach (int pageNum in NonContiguousPageArray)
                {
                    if (pageNum >= startPageInFile && pageNum <= endPageInFile && IsRequestedPageFileMissing(filePage, pageNum))
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                int workingPageNumber;
                for (workingPageNumber = StartPageNumber; workingPageNumber <= EndPageNumber; workingPageNumber++)
                {
                    // only process this file page if requested page is in this filePage' pagerange
                    if (workingPageNumber >= startPageInFile && workingPageNumber <= endPageInFile && IsRequestedPageFileMissing(filePage, workingPageNumber))
                    {
                        return true;
                    }
                    // no need to keep processing pages that are outside the page range completely.
                    if (workingPageNumber > EndPageNumber)
                        break;
                }
                return false;
            }
        }

        /// <summary>
        /// Renders a cache of the document if one is not already created. NOTE: Very ugly logic!
        /// </summary>
        /// <param name="filePage"></param>
        internal void RenderFileCache(NativeFileReference filePage)
        {
            if (RequestedPageRangeInFile(filePage))
            {
                string lockFile = CacheLockFileForCreation();
                FileStream lockFileStream = null;

                bool waiting = true;

                // Make sure directory exists, we do it every time b/c cacheing service can remove Doc folder while working
                Directory.CreateDirectory(OutputCacheDocPath);

                while (waiting)
                {
                    try
                    {
                        // File.Create opens the lock file with FileShare.None, so a second caller
                        // fails here while the first holds it; that failure lands in the catch
                        // with waiting still true, which sleeps one second and retries without
                        // limit.
                        lockFileStream = File.Create(lockFile);
                        // Cleared only after the lock is held, so from here on any exception is
                        // rethrown to the caller instead of being treated as lock contention and
                        // retried.
                        waiting = false;
                        filePage.ParentDocument = this;
                        DateTime deserializedLM;
                        int deserializedImageQuality;
                        int deserializedSequenceNumber;
                        deserializeFileTimestamp(filePage.FileID, out deserializedLM, out deserializedImageQuality, out deserializedSequenceNumber);

                        // trigger complete generation of cache due to file, sequence or quality change
                        if (deserializedLM != filePage.FileLastModified || deserializedSequenceNumber != filePage.SequenceNumber || deserializedImageQuality != this.ConfigQuality)
                        {
                            // A source file whose last-modified time is still DateTime.MinValue
                            // would otherwise compare equal to a missing .bin record on the next
                            // call; it is treated as a missing page file.
                            if (filePage.FileLastModified == DateTime.MinValue)
                                throw new Exception(ResourceMgr.GetInstance().GetText("PageFileNotFound"));

                            // Here were turning the entire file into multiple images, but we can't know "how many" pages exist now, and we could be changing format.
                            //  So, start over with the entire file
                            this.ConvertAndStoreCachePages(filePage);

                            // store new settings for fast comparison;
                            this.SerializeFileTimestamp(filePage.FileID, filePage.SequenceNumber, this.ConfigQuality, filePage.FileLastModified, filePage.TypeID);
                        }
                        else if (this.needToGenerateAdditionalPages(filePage))
                        {
                            // Image and PDF files only generate the missing requested pages, instead of rewriting the whole file.
                            if (filePage is MultiImageFileReference || filePage is SingleImageFileReference || filePage is NativePDFReference)
                            {
                                filePage.ParentDocument = this;
                                filePage.GenerateCachePages(FileExt, ConfigQuality, StartPageNumber, EndPageNumber, this.Hits, this.HHPath, new DocumentRotations(rotatedPagesArrayList));
                            }
                            else {
                                // some pages are not present. Regenerate just this file.
                                this.ConvertAndStoreCachePages(filePage);

                                // recreate metadata for check above:
                                this.SerializeFileTimestamp(filePage.FileID, filePage.SequenceNumber, this.ConfigQuality, filePage.FileLastModified, filePage.TypeID);
                            }
                        }
                        else
                        {
                            // no need to update anything, the data should already be in the cache directory 
                            //   call to add cache file names - this brings in already cached files!
                            int pageCount = filePage.PageCount == 0 ? 1 : filePage.PageCount;
                            String[] cacheFilePaths = new String[pageCount];
                            for (int i = 0; i < pageCount; i++)
                            {
                                cacheFilePaths[i] = filePage.GenerateNoPathFileName(i);
                            }
                            filePage.CacheFilePaths = cacheFilePaths;
                        }
                    }
                    catch (Exception)
                    {
                        // While waiting is true the exception came from File.Create, meaning
                        // another request holds the lock; any later exception comes from cache
                        // generation and must propagate.
                        if (waiting)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                        else
                            throw;
                    }
                    finally
                    {
                        // release semaphore lock here
                        if (lockFileStream != null)
                        {
                            // The stream is closed before the delete because the open handle would
                            // keep the lock file in place; a failed delete is swallowed and leaves
                            // the lock file on disk, which the next File.Create simply overwrites.
                            lockFileStream.Close();

                            try
                            {
                                File.Delete(CacheLockFileForCreation());
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Take a virtual document as read data, and render the cache into TIF or other image format with optional quality factor, hit highlight and image rotation operations.
        /// </summary>
        internal void RenderImages()
        {
            int filecount = 0;

            foreach (NativeFileReference nativeFile in NativeFileList)
            {
                RenderFileCache(nativeFile);
                // The total is the sum of the files' PageCount values after rendering, so it
                // relies on RenderFileCache having set PageCount.
                filecount += nativeFile.PageCount;
            }
            this.TotalPageCount = filecount;
        }

        /// <summary>
        /// Return an array of paths to the "cached" image files of the requested pages that can be displayed in a thumb, ll view, etc.
        /// </summary>
        /// <returns></returns>
        internal string[] GetCacheFilePaths()
        {
            // Out-of-range bounds are clamped to the document: a start of zero or less becomes
            // page 1, and an end of zero, less, or past the total becomes the last page.
            if (startPageNumber <= 0)
                startPageNumber = 1;
            if (endPageNumber <= 0 || endPageNumber > this.TotalPageCount)
                endPageNumber = this.TotalPageCount;

            int arraysize = endPageNumber - startPageNumber + 1;
            String[] cachedFilePaths = new String[arraysize];
            int items = 0;
            
            int requestedPageNumber = startPageNumber;
            foreach (NativeFileReference nativeFile in NativeFileList)
            {
                int startOfFile = nativeFile.SequenceNumber;
                int endOfFile = nativeFile.SequenceNumber + (nativeFile.PageCount == 0 ? 0 : nativeFile.PageCount - 1);
                if (requestedPageNumber >= startOfFile && requestedPageNumber <= endOfFile)
                {
                    do
                    {
                        int adjustedPageNumber = requestedPageNumber - startOfFile;
                        // A page with no cached name yields an empty string rather than shortening
                        // the array, so the result always has one entry per requested page.
                        if (nativeFile.CacheFilePaths != null && nativeFile.CacheFilePaths.Length > adjustedPageNumber)
                            cachedFilePaths[items++] = nativeFile.CacheFilePaths[adjustedPageNumber];
                        else
                            cachedFilePaths[items++] = "";
                        // Return as soon as every requested slot is filled. Reaching the end of
                        // the file list without filling them means the range ran past the files'
                        // pages.
                        if (items == arraysize)
                            return cachedFilePaths;
                        requestedPageNumber++;
                    } while (requestedPageNumber <= endOfFile);
                }
            }
            System.Diagnostics.Debug.Assert(false);       // Should not be possible to be here!
            return new string[0];
        }

        /// <summary>
        /// Entry point for external calls into the class that creates the cache of images and reads the requested pages from it.
        /// </summary>
        internal void Render()
        {
            RenderImages();
            // Copy the image bytes into Mem Stream formatted as a stream per the file type (page) classes
            this.processPagesFromCache();
        }

        /// <summary>
        /// Rewrites the cache meta data of each file with its current sequence number and type.
        /// </summary>
        internal void UpdateCache()
        {
            DateTime lastM;
            int qualityLevel;
            int sequenceNumber;
            foreach (NativeFileReference nativeFile in NativeFileList)
            {
                deserializeFileTimestamp(nativeFile.FileID, out lastM, out qualityLevel, out sequenceNumber);
                SerializeFileTimestamp(nativeFile.FileID, nativeFile.SequenceNumber, qualityLevel, lastM, nativeFile.TypeID);
            }
        }

        /// <summary>
        /// returns the cumulative page count for all images or rasterizable documents
        /// </summary>
        /// <returns></returns>
        internal int GetFilePageCount()
        {
            int filecount = 0;
            string lockFile = CacheLockFileForCreation();
            FileStream lockFileStream = null;

            bool waiting = true;

            // Make sure directory exists, we do it every time b/c cacheing service can remove Doc folder while working
            Directory.CreateDirectory(OutputCacheDocPath);

            while (waiting)
            {
                try
                {
                    lockFileStream = File.Create(lockFile);
                    // From here an exception comes from page counting and is rethrown, not treated
                    // as lock contention.
                    waiting = false;

                    foreach (NativeFileReference nativeFile in NativeFileList)
                    {
                        nativeFile.ParentDocument = this;
                        // Page counting takes the same per-document lock as rendering, since
                        // GeneratePageCount is passed the output format and quality.
                        filecount += nativeFile.GeneratePageCount(FileExt, ConfigQuality);
                    }
                }
                catch (Exception)
                {
                    if (waiting)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                    else
                        throw;
                }
                finally
                {
                    if (lockFileStream != null)
                    {
                        lockFileStream.Close();

                        try
                        {
                            File.Delete(CacheLockFileForCreation());
                        }
                        catch (Exception) { }
                    }
                }
            }
            return filecount;
        }

        /// <summary>
        /// Request details about which pages to retrieve/export, filename and format.
        /// </summary>
        internal ImageOperationRequest DocumentExportRequest
        {
            get { return documentExportRequest; }
            set { documentExportRequest = value; }
        }

        /// <summary>
        /// Specifies which file export formatter to use.
        /// </summary>
        internal ExportFormatter Exporter
        {
            get { return exporter; }
            set { exporter = value; }
        }

        /// <summary>
        /// Loop through the NativeFileReferences and perform the requested processing like hit highlight or rotation, then create the generated Result File
        /// </summary>
        /// <returns></returns>
        internal ImageOperationResponse GetExportedDocument()
        {
            ImageOperationResponse exportResponse = new ImageOperationResponse(DocumentExportRequest);
            exportOperation = true;
            // A full export always covers page 1 to TotalPageCount, overwriting any range set by
            // the caller; TotalPageCount must already be known here.
            StartPageNumber = 1;
            EndPageNumber = TotalPageCount;

            // Reset the exporter - clear the array of pages and neutralize the exporter
            exporter.Reset();
            // Copy the image bytes into Mem Stream formatted per file type in native list
            Render();
            exporter.Process();
            exportResponse.pageCount = TotalPageCount;
            exportResponse.mimeType = exporter.MimeType();

            // Get the exploded image stream if desired:
            if (ExportIsExploded) // Exploded state is referred to as loose state in DORLERIA v5
            {
                RenderedPage[] rpa = (RenderedPage[])exporter.RenderedPages.ToArray(typeof(RenderedPage));
                exportResponse.ExplodedPagesResult = new object[rpa.Length];
                exportResponse.ExplodedPageNumbers = new int[rpa.Length];
                int pageArrayIndex = 0;
                foreach (RenderedPage renderedTiff in rpa)
                {
                    switch (renderedTiff.FileBytesFormat)
                    {
                        case RenditionFormat.Thumb:
                            ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.CacheBytes;
                            break;
                        case RenditionFormat.JPEG:
                        case RenditionFormat.Native:
                            ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.PageBytes;
                            break;
                        case RenditionFormat.Unknown:
                            ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.PageBytes;
                            break;
                        default:
                            ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.CacheBytes;
                            break;
                    }
                    exportResponse.ExplodedPageNumbers[pageArrayIndex] = renderedTiff.PageNumber;
                    pageArrayIndex++;
                }
            }
            else
                exportResponse.DocumentExportResult = exporter.FileBytes;
            // exportOperation is reset only on the success path; an exception from Render or the
            // exporter leaves it true for later calls on this instance.
            exportOperation = false;
            return exportResponse;
        }

        /// <summary>
        /// Loop through the NativeFileReferences and perform the requested processing like hit highlight or rotation, then create the generated Result File
        /// </summary>
        /// <returns></returns>
        internal ImageOperationResponse getExportedDocumentRange()
        {
            ImageOperationResponse exportResponse = new ImageOperationResponse(DocumentExportRequest);

            exportOperation = true;
            // Reset the exporter - clear the array of pages and neutralize the exporter
            // Copy the image bytes into Mem Stream formatted per file type in native list
            exporter.Reset();
            Render();

            // A range with no rendered pages yields a response with a page count of zero and no
            // result bytes.
            if (exporter.RenderedPages.Count != 0)
            {
                exporter.Process();
                exportResponse.pageCount = PageRequestCount;
                exportResponse.mimeType = exporter.MimeType();

                // Get the exploded image stream if desired:
                if (ExportIsExploded) // Exploded state is referred to as loose state in DORLERIA v5
                {
                    RenderedPage[] rpa = (RenderedPage[])exporter.RenderedPages.ToArray(typeof(RenderedPage));
                    exportResponse.ExplodedPagesResult = new object[rpa.Length];
                    exportResponse.ExplodedPageNumbers = new int[rpa.Length];
                    int pageArrayIndex = 0;
                    foreach (RenderedPage renderedTiff in rpa)
                    {
                        switch (renderedTiff.FileBytesFormat)
                        {
                            case RenditionFormat.Thumb:
                                ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.CacheBytes;
                                break;

                            case RenditionFormat.JPEG:
                            case RenditionFormat.Native:
                                ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.PageBytes;
                                break;

                            case RenditionFormat.Unknown:
                                ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.PageBytes;
                                break;

                            default:
                                ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.CacheBytes;
                                break;
                        }
                        exportResponse.ExplodedPageNumbers[pageArrayIndex] = renderedTiff.PageNumber;
                        pageArrayIndex++;
                    }
                }
                else
                    exportResponse.DocumentExportResult = exporter.FileBytes;
            }
            else
            {
                exportResponse.pageCount = 0;
            }
            exportOperation = false;

            return exportResponse;
        }

        internal ImageOperationResponse getExportedDocumentRangeBurn(string outputName)
        {
            ImageOperationResponse exportResponse = new ImageOperationResponse(DocumentExportRequest);

            exportOperation = true;
            // Reset the tif exporter - clear the array of pages and neutralize the exporter
            // Copy the image bytes into Mem Stream formatted per file type in native list
            exporter.Reset();
            Render();

            // A burn needs at least one rendered page; otherwise the request fails as a
            // non-renderable format.
            if (exporter.RenderedPages.Count > 0)
            {
                ((DORLERIA.RenditionEngine.RenditionBase.TifExporter)exporter).Process(outputName);
                exportResponse.pageCount = PageRequestCount;
                exportResponse.mimeType = exporter.MimeType();

                // Get the exploded image stream if desired:
                if (ExportIsExploded) // Exploded state is referred to as loose state in DORLERIA v5
                {
                    RenderedPage[] rpa = (RenderedPage[])exporter.RenderedPages.ToArray(typeof(RenderedPage));
                    exportResponse.ExplodedPagesResult = new object[rpa.Length];
                    exportResponse.ExplodedPageNumbers = new int[rpa.Length];
                    int pageArrayIndex = 0;
                    foreach (RenderedPage renderedTiff in rpa)
                    {
                        switch (renderedTiff.FileBytesFormat)
                        {
                            case RenditionFormat.Thumb:
                                ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.CacheBytes;
                                break;

                            case RenditionFormat.JPEG:
                            case RenditionFormat.Native:
                                ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.PageBytes;
                                break;

                            case RenditionFormat.Unknown:
                                ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.PageBytes;
                                break;

                            default:
                                ((object[])exportResponse.ExplodedPagesResult)[pageArrayIndex] = renderedTiff.CacheBytes;
                                break;
                        }
                        exportResponse.ExplodedPageNumbers[pageArrayIndex] = renderedTiff.PageNumber;
                        pageArrayIndex++;
                    }
                }
                else
                    exportResponse.DocumentExportResult = exporter.FileBytes;
            }
            else
            {
                throw new OALSafeException(ResourceMgr.GetInstance().GetText("RedactNonRenderableFileFormat"));
            }
            exportOperation = false;

            return exportResponse;
        }

        /// <summary>
        /// Responds with a given pages as a TIF.
        /// </summary>
        /// <returns>Success.</returns>
        internal ImageOperationResponse GetExportedDocumentPages()
        {
            ImageOperationResponse exportResponse = new ImageOperationResponse(DocumentExportRequest);
            // The non-contiguous flag must be set before the range export so Render reads the page
            // array; it is cleared afterwards only if no exception occurs.
            nonContiguousOperation = true;
            exportResponse = getExportedDocumentRange();
            nonContiguousOperation = false;
            return exportResponse;
        }

        /// <summary>
        /// Scrubs for deleting directory container for cached bytes in each directory
        /// </summary>
        /// <param name="dirToBeDeleted"></param>
        private void removeCacheFilesInDirectory(String dirToBeDeleted)
        {
            if (scrubSetting != FileScrubMode.NoScrub)
            {
                try {
                    String[] files = Directory.GetFiles(dirToBeDeleted.ToString());
                    StreamingUtils.ScrubFiles(files, this.scrubSetting); }
                // If the scrubber fails we shouldn't deny the overall cache delete operation.
                catch (Exception e) { LogManager.LogError(e);}
            }
            // The directory is deleted even if scrubbing failed, since the scrub error is only
            // logged.
            Directory.Delete(dirToBeDeleted.ToString(), true);
        }

        /// <summary>
        /// Retry to move a directory, which fails when a handle is open against the directory, and we are only asking for file deletion
        /// </summary>
        /// <param name="dirName">Name of the directory to move and delete the contents of</param>
        /// <returns> the name of the replacement directory </returns>
        private string renameCacheDirectory(string dirName)
        {
            string newName = dirName + DeleteMeTag;
            while (true)
            {
                try
                {
                    // Moving the folder aside first lets new cache writes use the original name
                    // immediately while the old contents are removed; Directory.Move fails if the
                    // target already exists.
                    Directory.Move(dirName, newName);
                    return newName;
                }
                catch (Exception ex)
                {
                    // If we can't move the old directory to the new location because the new one already exists,
                    // log it, remove the new directory and try again.
                    if (Directory.Exists(newName))
                    {
                        Exception e = new RemotingException(string.Format(ResourceMgr.GetInstance().GetText("RemoveCacheMoveDirErrorAttemptDelete"), newName), ex);
                        LogManager.LogError(e);
                        // A DeleteME folder left by an earlier attempt is removed and the move
                        // retried; if that Delete throws, the exception leaves this method.
                        Directory.Delete(newName, true);
                    }
                    else
                    {
                        Exception move = new RemotingException(string.Format(ResourceMgr.GetInstance().GetText("RemoveCacheMoveDirError"), newName), ex);
                        LogManager.LogError(move);
                        // When the move fails for any other reason, such as an open handle, the
                        // new name is returned although no folder exists there.
                        return newName;
                    }
                }
            }
        }

        /// <summary>
        /// Clean up files that comprise the cache for this document version
        ///  All cache files for this file version reside in a directory underneath the DB folder
        /// </summary>
        internal void RemoveCacheFiles()
        {
            foreach (NativeFileReference filePage in NativeFileList)
            {
                filePage.ParentDocument = this;
                this.removeCacheFiles(filePage);
            }
        }

        private void removeCacheFiles(NativeFileReference filePage)
        {
            string dirToBeDeleted = OutputCacheFilePath();
            // The trailing separator is stripped before the existence check and file listing
            // below.
            if (Directory.Exists(dirToBeDeleted) && dirToBeDeleted.EndsWith(@"\"))
                dirToBeDeleted = dirToBeDeleted.Substring(0, dirToBeDeleted.Length - 1);
            if ((Directory.Exists(dirToBeDeleted)) && (Directory.GetFiles(dirToBeDeleted).Length > 0))
            {
                // Only names for the file's current PageCount are deleted, so pages beyond that
                // count from an earlier, longer version of the file stay on disk.
                for (int i = 0; i < filePage.PageCount; i++)
                {
                    string fileName = filePage.GenerateFileName(i);
                    try
                    {
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.LogError(e);
                    }
                }
            }
        }

        /// <summary>
        /// This method copies the server cached page files to an in-memory array as byte[] , which will be marshalled to the client and formatted
        /// </summary>
        protected void processPagesFromCache()
        {
            // startPageNumber is never negative here after GetExportedDocument or the clamps, so
            // the sequential path runs for an unset start of zero too.
            if (startPageNumber >= 0 || nonContiguousOperation)
            {
                if (nonContiguousOperation)
                    this.doNonContiguousProcessing();
                else
                    this.doSequentialPageProcessing();
            }
            return;
        }

        /// <summary>
        /// This method implements the straightforward method of paging n->m in O(m-n) time
        /// </summary>
        private void doSequentialPageProcessing()
        {
            #region create renditioned page array
            //if use is requesting more pages than exist then set it to the total page count
            if (EndPageNumber < StartPageNumber)
            {
                // An end below the start is raised to the start, giving one page.
                EndPageNumber = StartPageNumber;
            }
            else if (EndPageNumber > this.TotalPageCount)
            {
                EndPageNumber = this.TotalPageCount;
            }

            if (!exportOperation) // exports hand their pages to the exporter instead
            {
                // Worst case the array will hold as many pages as requested...
                renderedPages = new RenderedPage[PageRequestCount];
            }
            else
                renderedPages = null;
            #endregion

            int j = 0;
            for (int i = StartPageNumber; i <= EndPageNumber; i++)
            {
                NativeFileReference pageFile = GetPageFile(i);
                // hit highlighting, etc., also create a jpeg or tiff file that can be retrieved in [multiple] tiff tag -exploded format for export/redact.
                if (pageFile.RenderedFileType || !exportOperation)
                {
                    int adjustedPageNumber = i - pageFile.SequenceNumber;
                    string pageFilename = pageFile.GenerateFileName(adjustedPageNumber);

                    RenderedPage tiffPage = new RenderedPage();
                    tiffPage.PageNumber = i;
                    // Read the page bytes from the cache file
                    tiffPage.SetCacheBytes(this.GetCachedFileBytes(pageFilename));
                    if (getThumbnailsOnly)
                    {
                        this.convertTifBytesToThumbnails(tiffPage);
                    }

                    if (!exportOperation)
                    {
                        tiffPage.SetDatabaseID(DatabaseID);
                        tiffPage.SetDocVersionID(DocVersionID);
                        renderedPages[j++] = tiffPage;
                    }
                    else
                    {
                        exporter.AddRenderedPage(tiffPage);
                    }
                }
            }
        }

        /// <summary>
        /// Convert the Cache filebytes to thumbnail filebytes and store into tiffPage as CacheFilebytes
        /// </summary>
        /// <param name="imagePage"></param>
        private void convertTifBytesToThumbnails(RenderedPage imagePage)
        {
            Atalasoft.Imaging.ImageCollection imageCollection = new ImageCollection();
            MemoryStream strm = new MemoryStream(imagePage.CacheBytes);
            AtalaImage theImage = new AtalaImage(strm);
            Atalasoft.Imaging.ImageProcessing.Thumbnail imageProcessor;
            switch (thumbNailSize)
            {
                case ThumbnailSize.Small:
                    // Thumbnail box sizes in pixels: Small 51x66, New 87x112, Large 116x150, and
                    // any other value 77x86.
                    imageProcessor = new Atalasoft.Imaging.ImageProcessing.Thumbnail(new Size(51, 66));
                    break;
                case ThumbnailSize.New: // 'New' ThumbNailSize = 87x112
                    imageProcessor = new Atalasoft.Imaging.ImageProcessing.Thumbnail(new Size(87, 112));
                    break;
                case ThumbnailSize.Large:
                    imageProcessor = new Atalasoft.Imaging.ImageProcessing.Thumbnail(new Size(116, 150));
                    break;
                default:
                    imageProcessor = new Atalasoft.Imaging.ImageProcessing.Thumbnail(new Size(77, 86));
                    break;
            }

            imageCollection.Add(imageProcessor.Create(theImage));
            // Thumbnails are always re-encoded as JPEG-compressed TIFF, whatever the cache format.
            TiffEncoder encoder = new TiffEncoder(TiffCompression.JpegCompression);
            imagePage.SetCacheBytes(imageCollection.ToByteArray(encoder, null));
        }

        /// <summary>
        /// This method copies the server cached page files of the requested non contiguous pages to the exporter
        /// </summary>
        protected void doNonContiguousProcessing()
        {
            // foreach client page request, search document file list for page number, then set jpg (or whatever) bytes into the node
            foreach (int pageNum in nonContiguousPageArray)
            {
                NativeFileReference pageFile = GetPageFile(pageNum);
                int adjustedPageNumber = pageNum - pageFile.SequenceNumber;
                string pageFilename = pageFile.GenerateFileName(adjustedPageNumber);

                RenderedPage tiffPage = new RenderedPage();
                tiffPage.SetCacheBytes(this.GetCachedFileBytes(pageFilename));
                tiffPage.PageNumber = pageNum;
                if (getThumbnailsOnly)
                {
                    this.convertTifBytesToThumbnails(tiffPage);
                }

                exporter.AddRenderedPage(tiffPage);
            }
        }

        private byte[] GetCachedFileBytes(string fullName)
        {
            // The loop body returns on its first pass, so this acts as a single existence check; a
            // missing page throws RenderedPageNotFound.
            while (File.Exists(fullName))
            {
                return StreamingUtils.GetFileBytes(fullName);
            }
            throw new RemotingException(ResourceMgr.GetInstance().GetText("RenderedPageNotFound"));
        }

        protected bool isValidFullPath(string path)
        {
            bool returnValue = true;
            if (path == null || path == "")
                returnValue = false;
            else if (!new FileInfo(path).Directory.Exists)
                returnValue = false;
            return returnValue;
        }

        private struct MaintenanceSettings
        {
            public FileScrubSettings[] fileScrubSettings;
            public string cacheMaintenanceFile;
        }

        /// <summary>
        /// Restricts deserialization of the cache meta data to the types written by this class.
        /// </summary>
        private sealed class CacheDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the four mscorlib types written by SerializeFileTimestamp and
                // serializeMaintenanceTime are bound; any other type in a .bin file makes
                // Deserialize throw, which the callers log and treat as no record.
                if (assemblyName != null && assemblyName.StartsWith("mscorlib"))
                {
                    switch (typeName)
                    {
                        case "System.Guid": return typeof(Guid);
                        case "System.Int32": return typeof(int);
                        case "System.DateTime": return typeof(DateTime);
                        case "System.Object[]": return typeof(object[]);
                    }
                }
                throw new SerializationException(typeName);
            }
        }

        /// <summary>
        /// Any expiration date related cleanup occurs here
        /// Runs in a background thread to free it to do larger/more frequent work
        /// If NativeFileReference existed, cleaning is not necessary
        ///  However, if the file is missing and not deleted, the cache will never scrub it out
        /// </summary>
        internal void CacheMaintenance(ThreadPriority priority, FileScrubSettings[] scrubSettings, string cacheMaintenanceFile)
        {
            MaintenanceSettings ms = new MaintenanceSettings();
            ms.fileScrubSettings = scrubSettings;
            ms.cacheMaintenanceFile = cacheMaintenanceFile;

            // A background thread does not keep the process alive, so maintenance can stop at
            // shutdown partway through a directory.
            Thread maintenanceClean = new Thread(new ParameterizedThreadStart(cacheMaintenanceWorker));
            maintenanceClean.Priority = priority;
            maintenanceClean.IsBackground = true;
            maintenanceClean.Start(ms);
        }
        
        private void cacheMaintenanceWorker(object settings)
        {
            MaintenanceSettings ms = (MaintenanceSettings)settings;
            // Check configuration for max age specification
            FileScrubSettings[] scrubSettings = ms.fileScrubSettings;
            String cacheMaintenanceFile = ms.cacheMaintenanceFile;

            // One maintenance lock for the whole cache root keeps two maintenance passes from
            // running at once.
            string lockFile = OutputCachePath + "cacheMaintenance" + LockFileTag;

            long t0 = DateTime.Now.Ticks;

            FileStream lockFileStream = null;

            bool waiting = true;

            while (waiting)
            {
                try
                {
                    lockFileStream = File.Create(lockFile);
                    waiting = false;

                    // The maintenance time is written only after maintainCache finishes without
                    // throwing, so a failed pass is retried on a later call.
                    maintainCache(GetMaxCacheDurationFromConfig(), scrubSettings);
                    serializeMaintenanceTime(cacheMaintenanceFile);
                }
                catch (Exception e)
                {
                    if (waiting)
                    {
                        // Maintenance gives up after about 500 seconds of lock contention, so a
                        // long-held lock skips this round instead of leaving a background thread
                        // spinning; the maintenance time is then not recorded.
                        if (DateTime.Now.Ticks - t0 > 500 * TimeSpan.TicksPerSecond)
                        {
                            return;
                        }
                        Thread.Sleep(1000);
                        continue;
                    }
                    else
                        LogManager.LogError(e);
                }
                finally
                {
                    if (lockFileStream != null)
                    {
                        lockFileStream.Close();

                        try
                        {
                            File.Delete(lockFile);
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

        /// <summary>
        /// We need the last maintained time to be stored, so other threads don't always fire this expiration logic
        /// </summary>
        /// <param name="filePath"></param>
        private void serializeMaintenanceTime(string filePath)
        {
            try
            {
                using (FileStream fs = File.Create(filePath))
                {
                    Object[] fileData = new Object[] { DateTime.UtcNow };
                    // Construct a BinaryFormatter and use it to serialize the data to the stream.
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(fs, fileData);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Do expiration work based on access dates
        /// </summary>
        /// <param name="maxDuration"></param>
        /// <param name="fileScrubSettings"></param>
        private void maintainCache(int maxDuration, FileScrubSettings[] fileScrubSettings)
        {
            if (maxDuration > 0)
            {
                DateTime oldestAllowed = DateTime.UtcNow.Subtract(TimeSpan.FromDays(maxDuration));
                deleteMaxDurationDirectoryFiles(oldestAllowed, OutputCachePath, fileScrubSettings);
            }
        }

        /// <summary>
        /// Recurse first delete files in a directory older than maximum age
        /// </summary>
        /// <param name="oldestAllowed"></param>
        /// <param name="directory"></param>
        /// <returns>size of the cache files kept</returns>
        private long deleteMaxDurationDirectoryFiles(DateTime oldestAllowed, string directory, FileScrubSettings[] fileScrubSettings)
        {
            long deleted = 0;
            string[] innerDirectories = Directory.GetDirectories(directory);
            foreach (string innerDir in innerDirectories)
            {
                deleted += deleteMaxDurationDirectoryFiles(oldestAllowed, innerDir, fileScrubSettings);
            }
            // The cache root holds the maintenance lock and record files, so only subfolders are
            // aged out; the recursion still descends from the root.
            if (!directory.Equals(OutputCachePath))
            {
                deleted += deleteMaxDurationFiles(oldestAllowed, directory, fileScrubSettings);
            }

            return deleted;
        }

        /// <summary>
        /// Roll up containing directory size and delete files with bad access (touch) dates
        /// </summary>
        /// <param name="oldestAllowed"></param>
        /// <param name="directory"></param>
        /// <returns></returns>
        private long deleteMaxDurationFiles(DateTime oldestAllowed, string directory, FileScrubSettings[] fileScrubSettings)
        {
            long deleted = 0;
            // Each doc folder gets its own lock file beside it, so aging one folder does not block
            // rendering in other folders.
            string lockFile = directory + LockFileTag;
            FileStream lockFileStream = null;

            bool waiting = true;

            while (waiting)
            {
                try
                {
                    lockFileStream = File.Create(lockFile);
                    waiting = false;

                    string[] rrFiles = Directory.GetFiles(directory, "*.bin");
                    // Hit-highlight subfolders hold no record of their own; use the doc folder's.
                    if (rrFiles.Length == 0)
                        rrFiles = Directory.GetFiles(Path.GetDirectoryName(directory), "*.bin");
                    if (rrFiles.Length > 0)
                    {
                        // The scrub type comes from the first .bin file only; all files in one doc
                        // folder are assumed to share it, and an unreadable record yields
                        // Guid.Empty, which normally matches no setting so files are deleted
                        // without scrubbing.
                        Guid fileType = deSerializeTypeID(rrFiles[0]);

                        FileScrubSettings settings = null;
                        if (fileScrubSettings != null)
                        {
                            foreach (FileScrubSettings setting in fileScrubSettings)
                            {
                                if (setting.id == fileType)
                                {
                                    settings = setting;
                                    break;
                                }
                            }
                        }

                        string[] cacheFiles = Directory.GetFiles(directory, "Pg*.*");
                        foreach (string cacheFile in cacheFiles)
                        {
                            FileInfo fi = new FileInfo(cacheFile);
                            // Age is judged by last access time, not write time, so pages read
                            // recently survive even when generated long ago; this depends on the
                            // file system updating access times.
                            if (fi.LastAccessTimeUtc < oldestAllowed)
                            {
                                try
                                {
                                    string deleteFile = cacheFile;
                                    if (settings != null)
                                    {
                                        // Files are renamed with the DeleteME suffix before
                                        // scrubbing, so the "Pg*.*" pattern on a later pass still
                                        // matches a half-scrubbed file but the original name is
                                        // already free for regeneration.
                                        deleteFile += "." + DeleteMeTag;
                                        File.Move(cacheFile, deleteFile);

                                        StreamingUtils.ScrubFile(deleteFile, settings);
                                    }
                                    File.Delete(deleteFile);
                                    continue;
                                }
                                catch (Exception exception)
                                {
                                    LogManager.LogError(exception);
                                    continue;
                                }
                            }
                            // Only files that are kept add to the total, so the return value is
                            // the size of cache left behind, not the size removed.
                            deleted += fi.Length;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (waiting)
                    {
                        // Lock contention is retried every second without limit, unlike the outer
                        // maintenance lock.
                        Thread.Sleep(1000);
                        continue;
                    }
                    else
                        LogManager.LogError(e);
                }
                finally
                {
                    if (lockFileStream != null)
                    {
                        lockFileStream.Close();

                        try
                        {
                            File.Delete(lockFile);
                        }
                        catch (Exception) { }
                    }
                }
            }

            return deleted;
        }

        /// <summary>
        /// Simpler load TypeID from cache meta data value
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private Guid deSerializeTypeID(String file)
        {
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Open))
                {
                    // Construct a BinaryFormatter that only accepts the meta data types and use it to read the data from the stream.
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new CacheDataBinder();
                    Object[] fileData = (Object[])formatter.Deserialize(fs);
                    // A record with a single element holds only the type id; the five-element form
                    // written by SerializeFileTimestamp keeps it at index 4.
                    if (fileData.Length > 1) // new type added to meta data with extra element
                        return (Guid)fileData[4];
                    else
                        return (Guid)fileData[0];
                }
            }
            catch (Exception e)
            {
                RemotingException dataEx = new RemotingException(string.Format(ResourceMgr.GetInstance().GetText("DeserializeError"), file), e);
                Trace.WriteLine(dataEx);
            }
            return Guid.Empty;
        }
    }
}

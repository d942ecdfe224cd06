/*
 * Serves a disk cache of rendered document pages. Each public call reads the cache root from
 * configuration, turns the parallel arrays of an ImageDocProperties into native file references,
 * and passes them to a VirtualDocument that renders, exports or clears cached pages. Export calls
 * write the resulting bytes into GUID-named folders under the cache's output directory, copying
 * with Win32 CopyFile and long-path prefixes, and return relative file names in a RenditionInfo. A
 * daily maintenance check coordinates processes through a lock file and a binary-serialized
 * timestamp, and keeps the day it last checked in a static field. PDFNet is set up once in the
 * static constructor, before any instance is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using log4net.Util;
using DORLERIA.Fortis;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.RenditionFactory;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.RenditionEngine.ImageDocument;
using DORLERIA.RenditionEngine.RenditionBase;
using FileInfo = System.IO.FileInfo;
using Type = System.Type;


namespace DORLERIA.RenditionEngine
{
    /// <summary>
    /// Apart from cacheBasePath, which every entry point refreshes from configuration before use,
    /// the class keeps no per-request state, so one instance can serve successive calls that each
    /// build their own VirtualDocument.
    /// </summary>
    public class RenditionService
    {
        /// <summary>
        /// Name of the binary timestamp file kept directly in the cache root;
        /// CacheMaintenanceRunToday reads it, and CacheMaintenance passes its full path to
        /// VirtualDocument.
        /// </summary>
        protected const string CacheMaintenanceInfoFileName = "CacheMaintenance.bin";
        /// <summary>
        /// Lock file created beside the timestamp file; whoever creates it reads the timestamp, and
        /// it is deleted again as soon as that read finishes.
        /// </summary>
        protected const string CacheMaintenanceLockFileName = "cacheMaintenance.lockfile";
        /// <summary>
        /// Subfolder of the cache root that receives export output; each exported file gets its own
        /// GUID-named folder beneath it.
        /// </summary>
        private const string outputDirectoryName = @"RenderedOutput";
        /// <summary>
        /// Subfolder used by the three-argument Output overload, holding one folder per document id
        /// that is wiped and refilled on every call.
        /// </summary>
        private const string adhocDirectoryName = @"AdhocOutput";
        /// <summary>
        /// Cache root with a trailing backslash, set by GetCachePathFromConfig; paths are built
        /// from it by plain string concatenation, so the trailing separator is required.
        /// </summary>
        private volatile string cacheBasePath;
        /// <summary>
        /// UTC date of the last completed maintenance check, shared by all instances and read and
        /// written without locking; MinValue means no check has been made yet in this process.
        /// </summary>
        private static DateTime dateLastTested = DateTime.MinValue;

        /// <summary>
        /// Wide-character Win32 copy, so the \\?\ long-path prefixes built in Output are honoured;
        /// SetLastError keeps the Win32 error code for the exception text.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError=true, CharSet = CharSet.Unicode)]
        static extern bool CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists);

        /// <summary>
        /// Wide-character Win32 delete, used to remove the tick-named temporary files written
        /// during export; a false return means the file remains.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool DeleteFile(string lpFileName);

        /// <summary>
        /// Number of extra attempts GetNativeDocType allows after a failure; at zero its retry
        /// comparisons are never true, so the native call is made exactly once.
        /// </summary>
        public static int MaxRetry
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// In the future, these may be worth making configurable, but for
        /// now, just hard coding.
        /// </summary>
        static RenditionService()
        {
            // Initializing the static class once to ensure it gives better performance

            // Initialize PDFNet
            pdftron.PDFNet.Initialize("YOUR_PDFNET_LICENSE_KEY");

            // Set the resource location path
            string resPath = GetPDFResourcePath();
            // The resource folder comes from the image service configuration, with a trailing
            // backslash added by GetPDFResourcePath; this runs once, before the first instance is
            // created or any static member is used.
            pdftron.PDFNet.SetResourcesPath(resPath);   
        }

        //load maintenance milliseconds time from file to see when cache maintenance last ran
        private DateTime deserializeMaintenanceTime(string filePath)
        {
            // Returns the first element of a serialized object array as the last maintenance time.
            // A missing file, a failed cast or any read error yields DateTime.MinValue, which
            // never matches today's date, so the caller then treats maintenance as not yet run.
            try
            {
                if (File.Exists(filePath))
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open))
                    {
                        IFormatter formatter = new BinaryFormatter();
                        // The binder lets only object[] and DateTime through, so a file naming any
                        // other type fails to deserialize and ends in the catch below.
                        formatter.Binder = new MaintenanceTimeBinder();
                        object[] obj = (object[])formatter.Deserialize(fs);
                        return (DateTime)obj[0];
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged, not rethrown, with the file path inserted into a localized
                // message.
                RemotingException ee = new RemotingException(string.Format(ResourceMgr.GetInstance().GetText("DeserializeError"), filePath), ex);
                LogManager.LogError(ee);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// determine if cache maintenance should be run
        /// </summary>
        /// <returns></returns>
        public bool CacheMaintenanceRunToday()
        {
            // check file last run time to see if 24 hours have passed
            if (dateLastTested == DateTime.UtcNow.Date)
            {
                // A check was already made today in this process, so true is returned without
                // touching the lock or the file, even when that earlier check returned false.
                return true;
            }

            // Use a process lock to ensure that file processing is only accessed by one thread
            FileStream lockStream = null;
            // isReady stays true only until File.Create succeeds; while another process holds the
            // lock file, File.Create throws and the loop retries after a one-second wait, with no
            // limit.
            bool isReady = true;
            // Refreshes cacheBasePath before the two paths below are built from it.
            GetCachePathFromConfig();
            var cacheMaintenanceLastRunPath = cacheBasePath + CacheMaintenanceInfoFileName;
            var lockFilePath = cacheBasePath + CacheMaintenanceLockFileName;

            while (isReady)
            {
                try
                {
                    // File.Create opens with no sharing, so another process or thread fails here
                    // while the first still holds the stream; success makes this caller the lock
                    // holder.
                    lockStream = File.Create(lockFilePath);
                    isReady = false;

                    var maintenanceTime = deserializeMaintenanceTime(cacheMaintenanceLastRunPath);
                    // Recorded before the comparison, so every later call on the same UTC date
                    // returns at the top of the method.
                    dateLastTested = DateTime.UtcNow.Date;

                    // The finally block closes and deletes the lock file after this value is
                    // computed, so the lock covers only the timestamp read and not any maintenance
                    // the caller starts next.
                    return maintenanceTime.Date == DateTime.UtcNow.Date;
                }
                catch (Exception ex)
                {
                    // A failure after the lock was taken is logged and ends the loop, because
                    // isReady is already false; a failure to create the lock waits one second and
                    // tries again.
                    if (!isReady)
                    {
                        LogManager.LogError(ex);
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
                finally
                {
                    if (lockStream != null)
                    {
                        lockStream.Close();
                        try
                        {
                            // Deletion failures are ignored; File.Create overwrites an existing
                            // file that nobody holds open, so a leftover lock file does not block
                            // later callers.
                            File.Delete(lockFilePath);
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
            // Reached only when an exception follows the lock acquisition, in which case
            // maintenance is reported as already run.
            return true;
        }

        /// <summary>
        /// Run cache maintenance
        /// </summary>
        /// <param name="priority"></param>
        /// <returns></returns>
        public void CacheMaintenance(ThreadPriority priority, FileScrubSettings[] scrubSettings)
        {
            // The cache root and the timestamp path are both built from the configuration read
            // here, so a changed cache path takes effect on the next maintenance run.
            GetCachePathFromConfig();
            var cacheMaintenanceLastRunPath = cacheBasePath + CacheMaintenanceInfoFileName;
            VirtualDocument vd = new VirtualDocument(cacheBasePath);
            vd.CacheMaintenance(priority, scrubSettings, cacheMaintenanceLastRunPath);
        }

        /// <summary>
        /// Render the pages of the given document.
        /// </summary>
        /// <param name="dbID"></param>
        /// <param name="versionID"></param>
        /// <param name="startPage"></param>
        /// <param name="endPage"></param>
        /// <param name="paSet"></param>
        /// <param name="docProps"></param>
        /// <param name="imageFiles"></param>
        /// <returns></returns>
        public string RenderPages(Guid dbID, Guid versionID, int startPage, int endPage, PageAnnotation[] paSet, 
            ImageDocProperties docProps, HitHighlight[] ftHits, string hhPath, out string[] imageFiles, ArrayList rotatedPages, out int[] updatedPageCounts)
        {
            // Each index i of the docProps arrays describes one native file, so every array must
            // be at least as long as fileID. The page counts are summed so the requested end page
            // can be clamped.
            int totalPageCount = 0;
            NativeFileReference[] nativeFiles = new NativeFileReference[docProps.fileID.Length];
            for (int i = 0; i < docProps.fileID.Length; i++)
            {
                nativeFiles[i] = NativeFileRef.Builder.Create(docProps.storagePath[i], docProps.fileID[i], docProps.fileLastModified[i], docProps.sequenceNum[i], docProps.pageCount[i], docProps.mimeType[i], docProps.typeID, false, docProps.renderedFileType[i]);
                totalPageCount += docProps.pageCount[i];
            }
            GetCachePathFromConfig();
            VirtualDocument vd = new VirtualDocument(dbID, versionID, docProps.scrubSetting, nativeFiles, cacheBasePath);
            vd.StartPageNumber = startPage;
            // An end page beyond the document is cut back to the total. For example, files of 3, 2
            // and 4 pages with endPage 20 give 9. The start page is passed unchanged.
            vd.EndPageNumber = (endPage > totalPageCount) ? totalPageCount : endPage;
            vd.Hits = ftHits;
            vd.HHPath = hhPath;
            vd.RotatedPagesArrayList = rotatedPages;
            vd.GetThumbnailsOnly = false;
            vd.RenderImages(); // does not render anything, but gets all the necessary cached files.
            // After RenderImages the page counts in the references may differ from those passed
            // in, so sequence numbers are rebuilt as running first-page numbers and the counts are
            // returned to the caller.
            int sequenceNum = 1;
            int pageCount = 0;
            updatedPageCounts = new int[nativeFiles.Length];
            for (int i = 0; i < nativeFiles.Length; i ++)
            {
                // Each file starts right after the previous one ends: counts 3, 2 and 4 give
                // sequence numbers 1, 4 and 6.
                nativeFiles[i].SequenceNumber = sequenceNum + pageCount;
                sequenceNum = nativeFiles[i].SequenceNumber;
                pageCount = nativeFiles[i].PageCount;
                updatedPageCounts[i] = nativeFiles[i].PageCount;
            }
            // The image paths come from the VirtualDocument for the requested page window, and the
            // returned string is its output document path.
            imageFiles = vd.GetCacheFilePaths();
            return vd.OutputCacheDocPath;
        }

        /// <summary>
        /// Remove the pre-cached images associated with this document.
        /// </summary>
        /// <param name="dbID">db identifier</param>
        /// <param name="versionID">version identifier</param>
        /// <param name="docProps">document properties</param>
        public void RemoveCachedFiles(Guid dbID, Guid versionID, ImageDocProperties docProps)
        {
            // Built the same way as in RenderPages but without a page total, since removal needs
            // only the file identities.
            NativeFileReference[] nativeFiles = new NativeFileReference[docProps.fileID.Length];
            for (int i = 0; i < docProps.fileID.Length; i++)
                nativeFiles[i] = NativeFileRef.Builder.Create(docProps.storagePath[i], docProps.fileID[i], docProps.fileLastModified[i], docProps.sequenceNum[i], docProps.pageCount[i], docProps.mimeType[i], docProps.typeID, false, docProps.renderedFileType[i]);
            GetCachePathFromConfig();
            VirtualDocument vd = new VirtualDocument(dbID, versionID, docProps.scrubSetting, nativeFiles, cacheBasePath);
            // Removal runs on a new below-normal-priority thread and this method returns at once.
            // Callers therefore cannot tell when removal ends, and an exception on that thread is
            // not reported back here.
            Thread t = new Thread(new ThreadStart(vd.RemoveCacheFiles));
            t.Priority = ThreadPriority.BelowNormal;
            t.Start();
        }

        /// <summary>
        /// remove then recreate the cache for this version.
        /// </summary>
        /// <param name="dbID"></param>
        /// <param name="versionID"></param>
        /// <param name="docProps"></param>
        public void UpdateCachedFiles(Guid dbID, Guid versionID, ImageDocProperties docProps)
        {
            NativeFileReference[] nativeFiles = new NativeFileReference[docProps.fileID.Length];
            for (int i = 0; i < docProps.fileID.Length; i++)
                nativeFiles[i] = NativeFileRef.Builder.Create(docProps.storagePath[i], docProps.fileID[i], docProps.fileLastModified[i], docProps.sequenceNum[i], docProps.pageCount[i], docProps.mimeType[i], docProps.typeID, false, docProps.renderedFileType[i]);
            GetCachePathFromConfig();
            VirtualDocument vd = new VirtualDocument(dbID, versionID, docProps.scrubSetting, nativeFiles, cacheBasePath);
            // Runs synchronously, unlike RemoveCachedFiles, so the cache has been rebuilt by the
            // time the method returns.
            vd.UpdateCache();
        }

        /// <summary>
        /// Get the bytes for a rendered single page (e.g. for redactions).
        /// </summary>
        /// <param name="dbID"></param>
        /// <param name="versionID"></param>
        /// <param name="pageNum"></param>
        /// <param name="docProps"></param>
        /// <param name="pa"></param>
        /// <returns></returns>
        public byte[] GetRenderedPageBytes(Guid dbID, Guid versionID, int pageNum, ImageDocProperties docProps, PageAnnotation pa)
        {
            int totalPageCount = 0;
            NativeFileReference[] nativeFiles = new NativeFileReference[docProps.fileID.Length];
            for (int i = 0; i < docProps.fileID.Length; i++)
            {
                nativeFiles[i] = NativeFileRef.Builder.Create(docProps.storagePath[i], docProps.fileID[i], docProps.fileLastModified[i], docProps.sequenceNum[i], docProps.pageCount[i], docProps.mimeType[i], docProps.typeID, false, docProps.renderedFileType[i]);
                totalPageCount += docProps.pageCount[i];
            }
            GetCachePathFromConfig();
            VirtualDocument vd = new VirtualDocument(dbID, versionID, docProps.scrubSetting, nativeFiles, cacheBasePath);
            // Start and end are both pageNum, so the rendered set is read below as holding this
            // single page at index 0.
            vd.StartPageNumber = pageNum;
            vd.EndPageNumber = pageNum;
            vd.TotalPageCount = totalPageCount;
            vd.GetThumbnailsOnly = false;
            vd.Render(); // does not render anything, but gets all the necessary cached files.
            // Only the first rendered page is read, and its cached bytes are returned as they are.
            byte[] pageByteArray = vd.RenderedPages[0].CacheBytes;
            return pageByteArray;
        }

        /// <summary>
        /// Render some or all pages of the given document as thumbnails
        /// to a new location in the cache.
        /// </summary>
        /// <param name="dbID"></param>
        /// <param name="versionID"></param>
        /// <param name="startPageNum"></param>
        /// <param name="endPageNum"></param>
        /// <param name="docProps"></param>
        /// <returns></returns>
        public byte[][] GetRenderedThumbnailPages(Guid dbID, Guid versionID, int startPageNum, int endPageNum, ThumbnailSize thumbnailSize, ImageDocProperties docProps, PageAnnotation[] paSet)
        {
            int totalPageCount = 0;
            NativeFileReference[] nativeFiles = new NativeFileReference[docProps.fileID.Length];
            for (int i = 0; i < docProps.fileID.Length; i++)
            {
                nativeFiles[i] = NativeFileRef.Builder.Create(docProps.storagePath[i], docProps.fileID[i], docProps.fileLastModified[i], docProps.sequenceNum[i], docProps.pageCount[i], docProps.mimeType[i], docProps.typeID, false, docProps.renderedFileType[i]);
                totalPageCount += docProps.pageCount[i];
            }
            GetCachePathFromConfig();
            VirtualDocument vd = new VirtualDocument(dbID, versionID, docProps.scrubSetting, nativeFiles, cacheBasePath);
            vd.StartPageNumber = startPageNum;
            vd.EndPageNumber = endPageNum;
            vd.GetThumbnailsOnly = true;
            vd.ThumbNailSize = thumbnailSize;
            vd.Render(); // does not render full images, but only gets all the necessary rendered cached thumbnail files.
            // There is one entry per page in the inclusive range, so pages 3 to 5 give 3 entries.
            // RenderedPages must hold at least that many items, in page order.
            int nPages = endPageNum - startPageNum + 1;
            byte[][] pageByteArray = new byte[nPages][];
            for(int i = 0; i < nPages; i++)
            {
                pageByteArray[i] = vd.RenderedPages[i].CacheBytes;
            }
            return pageByteArray;
        }

        /// <summary>
        /// Create a file that includes redacted ranges, then save it off to the output path.
        /// </summary>
        /// <param name="dbID"></param>
        /// <param name="versionID"></param>
        /// <param name="startPage"></param>
        /// <param name="endPage"></param>
        /// <param name="docProps"></param>
        /// <param name="redactions"></param>
        /// <param name="outputFileName"></param>
        public void BurnRedactions(Guid dbID, Guid versionID, int startPage, int endPage, ImageDocProperties docProps, DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] redactions, string outputFileName, ArrayList rotatedPages)
        {
            int totalPageCount = 0;
            NativeFileReference[] nativeFiles = new NativeFileReference[docProps.fileID.Length];
            for (int i = 0; i < docProps.fileID.Length; i ++)
            {
                nativeFiles[i] = NativeFileRef.Builder.Create(docProps.storagePath[i], docProps.fileID[i], docProps.fileLastModified[i], docProps.sequenceNum[i], docProps.pageCount[i], docProps.mimeType[i], docProps.typeID, false, docProps.renderedFileType[i]);
                totalPageCount += docProps.pageCount[i];
            }
            GetCachePathFromConfig();
            VirtualDocument vd = new VirtualDocument(dbID, versionID, docProps.scrubSetting, nativeFiles, cacheBasePath);
            // Produces TIFF output as a single file rather than one file per page, with the
            // redaction annotations handed to the exporter to be burned in.
            vd.Exporter = new TifExporter();
            vd.ExportIsExploded = false;
            vd.Exporter.ExportIsExploded = false;
            vd.Exporter.Annotations = redactions;
            vd.TotalPageCount = totalPageCount;

            // TSK-437 don't exceed the original algorithm of startPage=1 and endPage=0 for full document readback
            vd.StartPageNumber = startPage > 0 ? startPage : 1;
            // The end page is checked against the caller's startPage. Start 1 with end 0 exports
            // pages 1 to 1, and an end past the document, such as 50 in a 40-page set, is cut to
            // 40.
            if (endPage < startPage)
            {
                endPage = startPage; // TSK-464 don't expect startPage=1 and endPage=0 to export no pages, export just the one
            }
            else if (endPage > totalPageCount)
            {
                endPage = totalPageCount;
            }
            vd.EndPageNumber = endPage;
            vd.RotatedPagesArrayList = rotatedPages;
            try
            {
                // Writes directly to outputFileName; nothing is returned to the caller.
                vd.getExportedDocumentRangeBurn(outputFileName);
            }
            catch (OutOfMemoryException)
            {
                // On out-of-memory, a full collection is forced and the export is tried once more;
                // a second failure propagates to the caller.
                System.GC.GetTotalMemory(true);
                vd.getExportedDocumentRangeBurn(outputFileName);
            }
        }

        /// <summary>
        /// Adhoc rendering where the 'output' folder is not created in the cache and the placement of
        /// the output is determined by the calling application.  The files are always copied in to this directory.
        /// </summary>
        /// <param name="dbID"></param>
        /// <param name="versionID"></param>
        /// <param name="request"></param>
        /// <param name="docProps"></param>
        /// <returns></returns>
        public RenditionInfo Output(Guid dbID, Guid versionID, ImageOperationRequest request, ImageDocProperties docProps, DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] paSet)
        {
            // The request option chooses one of three modes. Any option other than these three
            // leaves all flags false, and the protected Output then takes its page-array branch.
            bool fullDocument = false;
            bool pageRange = false;
            bool nonContiguous = false;
            if (request.ImageRequestOtion == ImageRequestType.FullFile)
            {
                fullDocument = true;
            }
            else if (request.ImageRequestOtion == ImageRequestType.PageFiles)
            {
                //RangeType
                pageRange = true;
            }
            else if (request.ImageRequestOtion == ImageRequestType.Pages)
            {
                //PageType
                nonContiguous = true;
            }
            string exportFileType = "";
            // GIF and JPG both map to .JPG because multipage output is JPEG. The native format,
            // and any format not listed, leave the string empty.
            switch (request.format)
            {
                case RenditionFormat.GIF:
                    exportFileType = ".JPG"; // Pdftron saves output of mixed multipage in JPEG, singlepage in the given type
                    break;
                case RenditionFormat.JPG:
                    exportFileType = ".JPG"; // Pdftron saves output of mixed multipage in JPEG, singlepage in the given type
                    break;
                case RenditionFormat.Tif:
                    exportFileType = ".TIF";
                    break;
                case RenditionFormat.PDF:
                    exportFileType = ".PDF";
                    break;
            }

            // Get the path of the cache folder, and create an output path in which to
            // place output documents.
            GetCachePathFromConfig();
            RenditionInfo ret = new RenditionInfo();
            // Every file name in the result is relative to this folder.
            ret.DocumentPath = cacheBasePath + outputDirectoryName + "\\";

            // Create output dir if it doesn't exist
            if (!Directory.Exists(cacheBasePath + outputDirectoryName))
            {
                Directory.CreateDirectory(cacheBasePath + outputDirectoryName);
            }

            //check for native (rendertype=3)
            if (request.format == RenditionFormat.native && exportFileType == "")
            {
                List<string> fileList = new List<string>();
                for (int index = 0; index < docProps.storagePath.Length; index++)
                {
                    // A zero page count is raised to 1 in the caller's own array, so a file with
                    // no counted pages still occupies one page position for the range checks
                    // below.
                    if (docProps.pageCount[index] == 0)
                    {
                        docProps.pageCount[index] = 1;
                    }
                    // With a page range, a file is skipped when its last page comes before the
                    // range: sequence 4 with 3 pages ends on page 6, so a range starting at 7
                    // leaves it out. Files starting after RangeEndPage are skipped in every mode.
                    if (!((pageRange) && (docProps.sequenceNum[index] + docProps.pageCount[index] - 1 < request.RangeStartPage)))
                    {
                        if ((docProps.sequenceNum[index] <= request.RangeEndPage))
                        {
                            string fileNameStr = docProps.originalFileName[index];
                            fileNameStr = System.IO.Path.GetFileName(StringUtils.StripInvalidUrlCharacters(fileNameStr));
                            // Every copy gets its own GUID folder, so files with the same original
                            // name cannot overwrite each other.
                            Guid outputDirName = Guid.NewGuid();
                            string outputDir = outputDirName.ToString();
                            if (!Directory.Exists(ret.DocumentPath + outputDir))
                            {
                                Directory.CreateDirectory(ret.DocumentPath + outputDir);
                            }
                            string outputFile = ret.DocumentPath + outputDir + "\\" + fileNameStr;
                            string extension = System.IO.Path.GetExtension(docProps.storagePath[index]);
                            // When the cleaned original name has no extension, .unknown is
                            // appended to both the stored name and the listed name.
                            if (System.IO.Path.GetExtension(outputFile) == string.Empty)
                            {
                                extension = ".unknown";
                                outputFile = outputFile + extension;
                                fileNameStr = fileNameStr + extension;
                            }
                            fileList.Add(outputDir + "\\" + fileNameStr);
                            string nativePath = docProps.storagePath[index];
                            // A \\?\ prefix lifts the Win32 path length limit; UNC paths take the
                            // \\?\UNC\ form instead, replacing their leading double backslash.
                            if (nativePath.StartsWith(@"\\"))
                            {
                                nativePath = nativePath.Replace(@"\\", @"\\?\UNC\");
                            }
                            else
                            {
                                nativePath = @"\\?\" + nativePath;
                            }
                            string cacheFile = outputFile;
                            if (cacheFile.StartsWith(@"\\"))
                            {
                                cacheFile = cacheFile.Replace(@"\\", @"\\?\UNC\");
                            }
                            else
                            {
                                cacheFile = @"\\?\" + cacheFile;
                            }
                            // bFailIfExists is true, so an existing target makes the copy fail,
                            // and the exception then carries both paths and the Win32 error.
                            if (!CopyFile(nativePath, cacheFile, true))
                            {
                                NativeError err = NativeError.GetLastError();
                                throw new Exception("Failed to Copy File from [" + nativePath + "] to [" + cacheFile + "]. Error: " + err);
                            }
                        }
                    }
                }
                ret.Files = fileList.ToArray();
                return ret;
            }

            // rename the file so any hit highlight files so the jpeg name will be the same
            docProps.originalFileName[0] = StringUtils.StripInvalidUrlCharacters(docProps.originalFileName[0]);

            //Request to the Image Server for image
            ImageOperationResponse response = Output(dbID, versionID, request, docProps, paSet, fullDocument, pageRange, nonContiguous);

            // Create output dir if it doesn't exist
            if (!Directory.Exists(ret.DocumentPath))
            {
                Directory.CreateDirectory(ret.DocumentPath);
            }

            //Check if there are exported pages
            if (response.ExplodedPagesResult != null && response.ExplodedPagesResult.Length > 0)
            {
                int index = 0;
                string[] imageFiles = new string[response.ExplodedPagesResult.Length];
                string outputDir = "";
                // GIF output ends up as one zip, so the result holds a single entry while the page
                // paths are collected in imageFiles for zipping.
                if (request.format == RenditionFormat.GIF)
                {
                    ret.Files = new string[1];
                }
                else
                {
                    ret.Files = new string[response.ExplodedPagesResult.Length];
                }

                //Save each of the file data
                foreach (object imgResult in response.ExplodedPagesResult)
                {
                    // The page number is zero-padded to as many digits as the page count has: 12
                    // pages give the format {0:00}, so the names run from -01 to -12.
                    string indexFormat = "{0:" + new string('0', response.ExplodedPagesResult.Length.ToString().Length) + "}";            // Formats image number (01,02,03...)
                    string newIndex = string.Format(indexFormat, (index + 1));
                    if (index == 0 && request.format == RenditionFormat.GIF)
                    {
                        // The zip is named after the first file's cleaned base name.
                        outputDir = System.IO.Path.GetFileNameWithoutExtension(docProps.originalFileName[0]);
                        outputDir = StringUtils.StripInvalidUrlCharacters(outputDir);
                    }

                    string outputFileName = System.IO.Path.GetFileNameWithoutExtension(docProps.originalFileName[0]) + "-" + newIndex + exportFileType;
                    Guid outputDirName = Guid.NewGuid();
                    string outputDir1 = outputDirName.ToString();
                    if (!Directory.Exists(ret.DocumentPath + outputDir1))
                    {
                        Directory.CreateDirectory(ret.DocumentPath + outputDir1);
                    }
                    if (request.format == RenditionFormat.GIF)
                    {
                        imageFiles[index] = outputDir1 + "\\" + outputFileName;
                    }
                    else
                    //Return Single file to client
                    {
                        ret.Files[index] = outputDir1 + "\\" + outputFileName;
                    }

                    //Save the file data.
                    string outputFile = ret.DocumentPath + outputDir1;
                    string[] split = outputFileName.Split('.');
                    // The bytes go first to a tick-named temporary file in the same folder, which
                    // takes the text after the first dot of the output name as its extension. They
                    // are then copied to the final name, and the temporary file is deleted.
                    outputFile = outputFile + "\\" + System.DateTime.Now.Ticks + "." + split[1];
                    using (BinaryWriter bw = new BinaryWriter(File.Open(outputFile, FileMode.Create)))
                    {
                        // Each result entry is written as a byte array.
                        bw.Write(imgResult as byte[]);
                    }

                    string nativePath = outputFile;
                    if (nativePath.StartsWith(@"\\"))
                    {
                        nativePath = nativePath.Replace(@"\\", @"\\?\UNC\");
                    }
                    else
                    {
                        nativePath = @"\\?\" + nativePath;
                    }
                    string cacheFile = ret.DocumentPath + outputDir1 + "\\" + outputFileName;
                    if (cacheFile.StartsWith(@"\\"))
                    {
                        cacheFile = cacheFile.Replace(@"\\", @"\\?\UNC\");
                    }
                    else
                    {
                        cacheFile = @"\\?\" + cacheFile;
                    }
                    if (!CopyFile(nativePath, cacheFile, true))
                    {
                        // On a failed copy, the temporary file is deleted before the exception is
                        // thrown.
                        DeleteFile(outputFile);
                        NativeError err = NativeError.GetLastError();
                        throw new Exception("Failed to Copy File from [" + nativePath + "] to [" + cacheFile + "]. Error: " + err);
                    }
                    if (!DeleteFile(outputFile))
                    {
                        NativeError err = NativeError.GetLastError();
                        throw new Exception("Failed to delete file [" + outputFile + "]. Error: " + err);
                    }
                    index++;
                }

                //Create Zip if request is gif
                if (request.format == RenditionFormat.GIF)
                {
                    Guid outputDirName = Guid.NewGuid();
                    string outputDir1 = outputDirName.ToString();
                    if (!Directory.Exists(ret.DocumentPath + outputDir1))
                    {
                        Directory.CreateDirectory(ret.DocumentPath + outputDir1);
                    }
                    // Each page file is added at the archive root, and the zip is saved in a new
                    // GUID folder; the individual page files also stay on disk.
                    using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                    {
                        for (int i = 0; i < imageFiles.Length; i++)
                        {
                            zip.AddFile(ret.DocumentPath + imageFiles[i], "");
                        }
                        zip.Save(ret.DocumentPath + outputDir1 + "\\" + outputDir + ".zip");
                    }
                    // The single result entry points at the zip rather than at any page.
                    ret.Files[0] = outputDir1 + "\\" + outputDir + ".zip";
                }
            }
            else //Otherwise save whole document data
            //No need to zip since there's only one file
            {
                // Without exploded pages, the result is one rendered file plus raw copies of the
                // files that were not rendered.
                List<string> fileList = new List<string>();
                string fileNameStrFile = "";
                for (int index = 0; index < docProps.pageCount.Length; index++)
                {
                    // A file is copied as it is when it has no pages, is not a rendered type, or
                    // has an extension listed in the skip configuration. The first file that
                    // passes all three tests supplies the rendered file's name.
                    if (docProps.pageCount[index] == 0 || !docProps.renderedFileType[index] || IsSkipRenditionExtension(System.IO.Path.GetExtension(docProps.originalFileName[index])))
                    {
                        string fileNameStr1 = System.IO.Path.GetFileName(docProps.originalFileName[index]);
                        Guid outputDirName1 = Guid.NewGuid();
                        string outputDir1 = outputDirName1.ToString();
                        if (!Directory.Exists(ret.DocumentPath + outputDir1))
                        {
                            Directory.CreateDirectory(ret.DocumentPath + outputDir1);
                        }
                        
                        // File.Copy does not overwrite here, but the GUID folder was just created,
                        // so the target name is not yet taken.
                        System.IO.File.Copy(docProps.storagePath[index], ret.DocumentPath + outputDir1 + '\\' + fileNameStr1);
                        fileList.Add(outputDir1 + '\\' + fileNameStr1);
                    }
                    else if (fileNameStrFile == "")
                    {
                        fileNameStrFile = System.IO.Path.GetFileNameWithoutExtension(docProps.originalFileName[index]) + exportFileType;
                    }
                }

                Guid outputDirNameFile = Guid.NewGuid();
                string outputDirFile = outputDirNameFile.ToString();
                if (!Directory.Exists(ret.DocumentPath + outputDirFile))
                {
                    Directory.CreateDirectory(ret.DocumentPath + outputDirFile);
                }

                List<string> fileListFile = new List<string>();
                // The rendered file is written only when at least one file was not copied raw; if
                // every file was copied, the result holds only the copies.
                if (fileList.Count != docProps.pageCount.Length)
                {
                    fileListFile.Add(outputDirFile + "\\" + fileNameStrFile);
                    //Save the file data
                    string outputFile = ret.DocumentPath + outputDirFile;
                    string[] split = fileNameStrFile.Split('.');
                    outputFile = outputFile + "\\" + System.DateTime.Now.Ticks + "." + split[1];
                    using (BinaryWriter bw = new BinaryWriter(File.Open(outputFile, FileMode.Create)))
                    {
                        // A null export result still leaves an empty file, which is then copied
                        // under the rendered name.
                        if (response.DocumentExportResult != null)
                            bw.Write(response.DocumentExportResult);
                    }
                    string nativePath = outputFile;
                    if (nativePath.StartsWith(@"\\"))
                    {
                        nativePath = nativePath.Replace(@"\\", @"\\?\UNC\");
                    }
                    else
                    {
                        nativePath = @"\\?\" + nativePath;
                    }
                    string cacheFile = ret.DocumentPath + fileListFile[0];
                    if (cacheFile.StartsWith(@"\\"))
                    {
                        cacheFile = cacheFile.Replace(@"\\", @"\\?\UNC\");
                    }
                    else
                    {
                        cacheFile = @"\\?\" + cacheFile;
                    }
                    if (!CopyFile(nativePath, cacheFile, true))
                    {
                        DeleteFile(outputFile);
                        NativeError err = NativeError.GetLastError();
                        throw new Exception("Failed to Copy File from [" + nativePath + "] to [" + cacheFile + "]. Error: " + err);
                    }
                    if (!DeleteFile(outputFile))
                    {
                        NativeError err = NativeError.GetLastError();
                        throw new Exception("Failed to delete file [" + outputFile + "]. Error: " + err);
                    }
                }
                for (int i = 0; i < fileList.Count; i++)
                {
                    fileListFile.Add(fileList[i]);
                }
                // The rendered file, when there is one, comes first, followed by the raw copies in
                // docProps order.
                ret.Files = fileListFile.ToArray();
                return ret;
            }
            // Reached after the exploded-pages branch, with ret.Files already filled.
            return ret;
        }

        /// <summary>
        /// caller may not have the openOriginals in their resource storage to use the 2-stage call above
        /// The caller can use this method to take control, but documentPath must be a guid that they 
        /// generate and assure the useddirectory path will be unique across calls. no zip output.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="documentId"></param>
        /// <param name="knownPageCount"></param>
        /// <returns></returns>
        public RenditionInfo Output(string filePath, Guid documentId, int knownPageCount)
        {
            // TIFF is the default page format; a positive configured cache quality switches it to
            // JPEG below.
            string exportFileType = ".TIF";

            // Get the path of the cache folder, and create an output path in which to
            // place output documents.
            GetCachePathFromConfig();
            RenditionInfo ret = new RenditionInfo();
            ret.DocumentPath = cacheBasePath + adhocDirectoryName + "\\";
            Guid id = Guid.Empty;
                // id ends up equal to documentId in both cases, so an empty documentId uses the
                // all-zero GUID folder name.
                if (documentId != Guid.Empty)
                { 
                    id = documentId;
                }
                ret.DocumentPath = ret.DocumentPath + id.ToString() + "\\";

            // Any folder left by an earlier call for the same id is deleted along with its
            // contents, so each call renders from scratch.
            if (Directory.Exists(ret.DocumentPath))
            {
                if (ret.DocumentPath != null || ret.DocumentPath != "")
                {
                    Directory.Delete(ret.DocumentPath, true);
                }
            }

            // Create output dir if it doesn't exist if we really want to recreate the file use the previous call.
            if (!Directory.Exists(ret.DocumentPath))
            {
                Directory.CreateDirectory(ret.DocumentPath);
                string fmt = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, FortisConstants.CONFIG_KEY_IMAGE_CACHEQUALITY);
                int quality = 0;
                if (fmt != null)
                {
                    // A value that cannot be parsed, or is not positive, keeps quality at 0 and
                    // the TIFF extension.
                    int.TryParse(fmt, out quality);
                    if (quality > 0)
                    {
                        exportFileType = ".jpg";
                    }
                }

                // A zero page count is treated as one page.
                if (knownPageCount == 0)
                {
                    knownPageCount = 1;
                }

                //we will call this for tiff files only.
                NativeFileReference nativeFile = NativeFileRef.Builder.Create(filePath, Guid.Empty, System.DateTime.UtcNow, 1, knownPageCount, "", Guid.Empty, true, true);
                nativeFile.OutputFilePath = ret.DocumentPath;
                string outputFileName = nativeFile.GenerateFileName(0);
                StringBuilder errmsgsb = new StringBuilder(256);
                // PDF and multi-image references produce their own pages, passing pages 1 to
                // knownPageCount; every other type goes through the Stellent export into the
                // generated file name.
                if (nativeFile.GetType() == typeof(NativePDFReference) || nativeFile.GetType() == typeof(MultiImageFileReference))
                {
                    nativeFile.GenerateCachePages(exportFileType, quality, 1, knownPageCount, null, "", new DocumentRotations());
                } 
                else
                {
                    RenditionFactoryManager.StellentExportToImageFile(filePath, outputFileName, quality, errmsgsb, errmsgsb.Length);
                }
            }

            // rename the other output pages to be identified and named properly
            DirectoryInfo di = new DirectoryInfo(ret.DocumentPath);
            // The filter uses the lower-cased extension, so it matches whichever of .TIF or .jpg
            // was chosen above.
            string multiPageFilter = "*" + exportFileType.ToLower();
            // The folder is listed twice with the same filter: once here to rename pages 2 onward,
            // and once after renaming to report the final names.
            FileInfo[] files = di.GetFiles(multiPageFilter);
            Array.Sort(files, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            // The order of the names is taken as page order; the first file keeps its name and the
            // rest become Pg000000002 and up, nine digits wide.
            if (files.Length > 1) // skip the first page, it is ok
            {
                for (int i = 1; i < files.Length; i++)
                {
                    string newName = "Pg";
                    // Page numbers start at 2 in this loop, so the file at index 2 becomes
                    // Pg000000003 plus the extension.
                    int pgNo = i + 1;
                    newName = newName + (pgNo).ToString("D9") + exportFileType.ToLower();
                    newName = ret.DocumentPath + newName;
                    int fileNo;
                    int charPos = files[i].Name.LastIndexOf(exportFileType.ToLower(), StringComparison.OrdinalIgnoreCase);
                    // fileNo parses the four hex characters before the extension and is never
                    // used; a name shorter than that is not parsed.
                    if (charPos >= 4)
                        int.TryParse(files[i].Name.Substring(charPos - 4, 4), System.Globalization.NumberStyles.HexNumber, null, out fileNo);
                    try
                    {
                        // If the move fails and the target name already exists, that file is
                        // deleted and the move is retried once; any other failure is rethrown.
                        File.Move(ret.DocumentPath + files[i].Name, newName);
                    }
                    catch (Exception)
                    {
                        if (File.Exists(newName))
                        {
                            File.Delete(newName);
                            File.Move(ret.DocumentPath + files[i].Name, newName);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            // search in the directory for the generated page files and return their names.
            files = di.GetFiles(multiPageFilter);
            Array.Sort(files, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            ret.Files = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                // Only bare file names are returned; callers combine them with DocumentPath.
                ret.Files[i] = files[i].Name;
            }
            return ret;
        }

        /// <summary>
        /// Communicate the rendering request with the ImageService
        /// ImageOperationResponse will contain the appropriate
        /// response of the request
        /// </summary>
        /// <param name="dbID"></param>
        /// <param name="versionID"></param>
        /// <param name="opReq"></param>
        /// <param name="docProps"></param>
        /// <param name="paSet"></param>
        /// <param name="fullDocument"></param>
        /// <param name="pageRange"></param>
        /// <param name="nonContiguous"></param>
        /// <returns></returns>
        protected ImageOperationResponse Output(Guid dbID, Guid versionID, ImageOperationRequest opReq, ImageDocProperties docProps, DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations[] paSet,
                                             bool fullDocument, bool pageRange, bool nonContiguous)
        {
            // Builds the same references as the public methods, chooses an exporter by format, and
            // then runs one of three export calls depending on the mode.
            ImageOperationResponse ret = null;
            List<NativeFileReference> nativeFiles = new List<NativeFileReference>();
            int totalPageCount = 0;
            for (int i = 0; i < docProps.fileID.Length; i++)
            {
                nativeFiles.Add(NativeFileRef.Builder.Create(docProps.storagePath[i], docProps.fileID[i], docProps.fileLastModified[i], docProps.sequenceNum[i], docProps.pageCount[i], docProps.mimeType[i], docProps.typeID, false, docProps.renderedFileType[i]));
                totalPageCount += docProps.pageCount[i];
            }
            GetCachePathFromConfig();
            VirtualDocument vd = new VirtualDocument(dbID, versionID, docProps.scrubSetting, nativeFiles.ToArray(), cacheBasePath);
            if (opReq.format == RenditionFormat.PDF)
            {
                PDFExporter pdfExporter = new PDFExporter(); // creates a 0-foot PDF, some value needed but zero is incorrect.
                // Orientation, page size, margin, resolution and fit option all come straight from
                // the request.
                pdfExporter.PDFLandscape = opReq.PDFLandscape;
                pdfExporter.PDFPaperHeightInches = opReq.PDFPaperHeightInches;
                pdfExporter.PDFPaperWidthInches = opReq.PDFPaperWidthInches;
                pdfExporter.PDFMarginInches = opReq.PDFPaperMarginInches;
                pdfExporter.PDFResolutionDPI = opReq.PDFResolutionDPI;
                pdfExporter.PDFPageFitOption = opReq.PDFPageFitOption;
                vd.Exporter = pdfExporter;
            }
            else if (opReq.format == RenditionFormat.Tif)
            {
                vd.Exporter = new TifExporter();
            }
            else if (opReq.format == RenditionFormat.GIF||opReq.format == RenditionFormat.JPG)
            {
                // GIF and JPG share the JPEG exporter, which takes its quality from the request.
                vd.Exporter = new JPGExporter();
                vd.Exporter.Quality = opReq.Quality;
            }
            // The exploded flag is copied to the exporter so that both agree on whether pages come
            // back separately or as one document.
            vd.ExportIsExploded = opReq.ExplodedExport;
            vd.Exporter.ExportIsExploded = vd.ExportIsExploded;
            vd.TotalPageCount = totalPageCount;
            vd.Exporter.Annotations = paSet;

            if (fullDocument)
            {
                // Full-document mode ignores the page numbers in the request.
                ret = vd.GetExportedDocument();
            }
            else if (pageRange)
            {
                vd.StartPageNumber = opReq.RangeStartPage;
                vd.EndPageNumber = opReq.RangeEndPage;
                ret = vd.getExportedDocumentRange();
            }
            else //NonContinguous/PageArray 
            {
                // The smallest and largest entries of the page array bound the window, and the
                // array itself selects pages within it: [5, 2, 9] gives pages 2 to 9, with only 2,
                // 5 and 9 requested. An empty array leaves the start at int.MaxValue and the end
                // at 0.
                int minPage = int.MaxValue;
                int maxPage = 0;
                foreach (int pageNum in opReq.PageArray)
                {
                    if (pageNum < minPage)
                        minPage = pageNum;
                    if (pageNum > maxPage)
                        maxPage = pageNum;
                }
                vd.StartPageNumber = minPage;
                vd.EndPageNumber = maxPage;
                vd.NonContiguousPageArray = opReq.PageArray;
                ret = vd.GetExportedDocumentPages();
            }
            return ret;
        }

        /// <summary>
        /// Get the cache path from configuration
        /// </summary>
        protected void GetCachePathFromConfig()
        {
            // Called at the start of every entry point, so a configuration change takes effect on
            // the next call; the result is stored in the shared field rather than returned.
            cacheBasePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, FortisConstants.CONFIG_KEY_IMAGE_CACHEPATH).ToString();
            // A trailing backslash is ensured so that names can be appended directly, as in
            // cacheBasePath + CacheMaintenanceInfoFileName.
            if (!cacheBasePath.EndsWith(@"\"))
            {
                cacheBasePath += @"\";
            }

            // The root is created on demand, so callers can rely on it existing afterwards.
            if (!Directory.Exists(cacheBasePath))
            {
                Directory.CreateDirectory(cacheBasePath);
            }
        }

        public void GetFilePageCountAndMimeType(Guid dbID, Guid versionID, Guid fileID, DateTime lastModified, string fullFileName, Guid typeID, int sequenceNumber, ref int nativeCount, out string mimeType, out bool renderedFileType, bool deleteCache = false) // delete cache means maybe lastModified has changed
        {
            // nativeCount comes in as the known page count and goes out as the computed one.
            NativeFileReference nativeFile = NativeFileRef.Builder.Create(fullFileName, fileID, lastModified, sequenceNumber, nativeCount, "", typeID, true, true); // scan check
            if (nativeFile != null)
            {
                NativeFileReference[] nativeFiles = new NativeFileReference[] { nativeFile };
                GetCachePathFromConfig();
                string ext = System.IO.Path.GetExtension(fullFileName);
                try
                {
                    VirtualDocument vd = new VirtualDocument(dbID, versionID, FileScrubMode.None, nativeFiles, cacheBasePath);
                    //try and get our page count cached value to determine if we should remove it
                    if (deleteCache)
                    {
                        // Clearing the cache first means the file count below cannot reuse the old
                        // cached pages.
                        vd.RemoveCacheFiles();
                    }

                    if (typeID == Guid.Empty)
                    {
                        string path = vd.OutputCacheFilePath();
                        string[] files = new string[0];
                        try
                        {
                            // A missing or unreadable cache folder leaves the list empty, which
                            // falls through to computing the count.
                            files = Directory.GetFiles(path);
                        }
                        catch
                        { }

                        // A cached page count is used only when the cache folder holds more than
                        // one file, the cache is fresh for this version and modification time, and
                        // the extension is not skipped. The count is one less than the number of
                        // files, so six files give 5.
                        if( (files.Length > 1) && vd.fileCacheFresh(versionID, lastModified) && !IsSkipRenditionExtension(Path.GetExtension(fullFileName)))
                        {
                            nativeCount = files.Length - 1;
                        }
                        else
                        {
                            nativeCount = vd.GetFilePageCount();
                        }
                        mimeType = nativeFile.MimeType;
                    }
                    else
                    {
                        nativeCount = vd.GetFilePageCount();
                        mimeType = nativeFile.MimeType;
                    }
                }
                catch
                {
                    // Any failure while counting reports zero pages and an empty MIME type instead
                    // of throwing.
                    nativeCount = 0;
                    mimeType = "";
                }
            }
            else
            {
                nativeCount = 0;
                mimeType = "";
            }
            // Runs even when nativeFile is null, where it reports false.
            renderedFileType = nativeFile != null && nativeFile.RenderedFileType;
        }

        public bool IsSkipRenditionExtension(string extension)
        {
            try
            {
                string[] skipRenditionExtensions;
                // Both sides are normalised: .PDF becomes pdf, and a configured entry such as "
                // .Pdf " is trimmed of dots and spaces and lower-cased to match it.
                extension = extension.TrimStart('.').ToLower();
                skipRenditionExtensions = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, FortisConstants.CONFIG_KEY_SKIPRENDERFILETYPES).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                char[] charsToTrim = new char[] { '.', ' ' };
                foreach (string handler in skipRenditionExtensions)
                {
                    if (handler.Trim(charsToTrim).ToLower() == extension)
                    {
                        return true;
                    }
                }
            }
            catch(Exception)
            {}
            // Also reached when an exception is caught, for example with a null extension, so any
            // failure means the extension is not skipped.
            return false;
        }
        internal static string GetPDFResourcePath()
        {
            // Called from the static constructor; the returned folder always ends with a
            // backslash.
            string resPath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, FortisConstants.CONFIG_KEY_PDFTRON_RES_PATH).ToString();
            if (!resPath.EndsWith(@"\"))
            {
                resPath += @"\";
            }
            return resPath;
        }

        /// <summary>
        /// Determine native document type using stellent exporter
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static int GetNativeDocType(string path)
        {
            // A negative return from the native call means failure. With MaxRetry at 0, neither
            // retry test succeeds, so the first failure throws.
            int unsuccessfulCalls = 0; // Track how many times the function was called unsuccessfully.
            int ret;
            bool isFatal = false;
            StringBuilder errmsgsb = new StringBuilder(256);

            while (true) // loop retries until max retry is reached
            {
                try
                {
                    ret = RenditionFactoryManager.StellentGetNativeDocType(path, errmsgsb, errmsgsb.Capacity);
                    if (ret < 0)
                    {
                        if (unsuccessfulCalls++ < MaxRetry)
                            continue;
                        if (errmsgsb.Length > 0)
                        {
                            // isFatal marks this exception as final, so the catch below rethrows
                            // it unchanged instead of wrapping it a second time.
                            isFatal = true;
                            throw (new RemotingException(ResourceMgr.GetInstance().GetText("StellentError") + " - " + errmsgsb.ToString()));
                        }
                        else
                        {
                            isFatal = true;
                            throw (new RemotingException(ResourceMgr.GetInstance().GetText("StellentError")));
                        }
                    }

                    return ret;
                }
                catch (Exception ex)
                {
                    if (isFatal == true) // no more retries on functional StellentError, got bad type like a midi
                        throw;
                    if (unsuccessfulCalls++ < MaxRetry)
                        continue; // retry if not maxed yet
                    // Exceptions from the native call itself are wrapped in a RemotingException
                    // with the localized Stellent error text and the original exception as the
                    // inner one.
                    throw (new RemotingException(ResourceMgr.GetInstance().GetText("StellentError"), ex));
                }
            }
        }

        /// <summary>
        /// Restricts the maintenance time file to the types it is expected to hold.
        /// </summary>
        private sealed class MaintenanceTimeBinder : SerializationBinder
        {
            /// <summary>
            /// BinaryFormatter calls this for each type named in the stream. The assembly name is
            /// ignored, and only the full names of object[] and DateTime are resolved.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(object[]).FullName || typeName == typeof(DateTime).FullName)
                {
                    return Type.GetType(typeName);
                }
                // Any other type stops deserialization; deserializeMaintenanceTime catches this
                // and returns DateTime.MinValue.
                throw new SerializationException("Unexpected type in cache maintenance file: " + typeName);
            }
        }
    }
}

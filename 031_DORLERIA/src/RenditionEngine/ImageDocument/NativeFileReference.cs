/*
 * Represents one source file inside a rendered document and produces its per-page cache images.
 * GenerateCachePages exports the file through the external rendition engine, adding hit highlights
 * when any belong to this file. AdjustFileNamesAndApplyRotations then renames the exported files
 * into the document-wide page sequence, fills cacheFilePaths and rewrites rotated pages. Files
 * that yield no pages fall back to a non-renderable reference. Cache names come from
 * SequenceNumber plus the page within the file, with directory and extension taken from
 * ParentDocument when one is set.
 */
using System;
using System.Collections;
using System.Text;
using DORLERIA.RenditionEngine.RenditionBase;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging;
using System.IO;
using DORLERIA.FortisBlue.RenditionFactory;
using System.Runtime.Remoting;

namespace DORLERIA.RenditionEngine.ImageDocument
{
    internal class NativeFileReference
    {
        /// <summary>
        /// Prefix of every cache file name, followed by a nine-digit page number and an extension.
        /// </summary>
        internal const string CacheFileName = "Pg";

        private VirtualDocument parentDocument;
        private string inputFilePath;
        private string outputFilePath;
        private int sequenceNumber;
        private bool renderedFileType;
        /// <summary>
        /// Cache file names without directory, indexed by page within this file.
        /// </summary>
        protected string[] cacheFilePaths;
        private Guid fileID;
        private Guid typeID;
        private DateTime fileLastModified;
        /// <summary>
        /// Zero means not yet known; ProprietaryTypeNumber then detects the type from the input
        /// file.
        /// </summary>
        private int _nType;
        /// <summary>
        /// Empty means not yet known; MimeType then looks it up from the proprietary type number.
        /// </summary>
        private string mimeType = "";
        private int pageCount;


        internal NativeFileReference(string path)
        {
            this.InputFilePath = path;
            this.RenderedFileType = true;
        }

        /// <summary>
        /// Builds the full cache path of a page: with SequenceNumber 12 and pageInFile 3 the name
        /// is Pg000000015 plus an extension. With a parent document, the extension and directory
        /// come from it. Otherwise the directory is OutputFilePath and the extension is .jpg when
        /// the configured cache quality parses to a positive number, else .tif.
        /// </summary>
        internal string GenerateFileName(int pageInFile)
        {
            string fileName;

            fileName = CacheFileName;
            int sequence = this.sequenceNumber + pageInFile;

            if (ParentDocument != null)
            {
                fileName = fileName + sequence.ToString("D9") + ParentDocument.FileExt;
                fileName = System.IO.Path.Combine(ParentDocument.OutputCacheDocPath, fileName);
            }
            else
            {
                // A missing or unparseable quality leaves quality_ at 0, so .tif is used.
                string userValue = ".tif";
                string ImageQuality = DORLERIA.Fortis.ConfigurationManager.Item(DORLERIA.Fortis.FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, DORLERIA.Fortis.FortisConstants.CONFIG_KEY_IMAGE_CACHEQUALITY);
                int quality_ = 0;

                if (ImageQuality != null)
                {
                    int.TryParse(ImageQuality, out quality_);

                    if (quality_ > 0)
                    {
                        userValue = ".jpg";
                    }
                }

                fileName = fileName + sequence.ToString("D9") + userValue;
                fileName = Path.Combine(this.OutputFilePath, fileName);
            }

            return fileName;
        }

        /// <summary>
        /// Same naming as GenerateFileName, but pageNum is taken as the document-wide page itself,
        /// without adding SequenceNumber.
        /// </summary>
        internal string GeneratePageFileName(int pageNum)
        {
            string fileName;

            fileName = CacheFileName;
            int sequence = pageNum;

            if (ParentDocument != null)
            {
                fileName = fileName + sequence.ToString("D9") + ParentDocument.FileExt;
                fileName = System.IO.Path.Combine(ParentDocument.OutputCacheDocPath, fileName);
            }
            else
            {
                string userValue = ".tif";
                string ImageQuality = DORLERIA.Fortis.ConfigurationManager.Item(DORLERIA.Fortis.FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, DORLERIA.Fortis.FortisConstants.CONFIG_KEY_IMAGE_CACHEQUALITY);
                int quality_ = 0;

                if (ImageQuality != null)
                {
                    int.TryParse(ImageQuality, out quality_);

                    if (quality_ > 0)
                    {
                        userValue = ".jpg";
                    }
                }

                fileName = fileName + sequence.ToString("D9") + userValue;
                fileName = Path.Combine(this.OutputFilePath, fileName);
            }

            return fileName;
        }

        /// <summary>
        /// Same name GenerateFileName gives for the same page, without any directory; this is the
        /// form stored in cacheFilePaths.
        /// </summary>
        internal string GenerateNoPathFileName(int pageInFile)
        {
            string fileName;

            fileName = CacheFileName;
            int sequence = this.sequenceNumber + pageInFile;

            if (ParentDocument != null)
            {
                fileName = fileName + sequence.ToString("D9") + ParentDocument.FileExt;
            }
            else
            {
                string userValue = ".tif";
                string ImageQuality = DORLERIA.Fortis.ConfigurationManager.Item(DORLERIA.Fortis.FortisConstants.CONFIG_SECTION_IMAGE_SERVICE, DORLERIA.Fortis.FortisConstants.CONFIG_KEY_IMAGE_CACHEQUALITY);
                int quality_ = 0;

                if (ImageQuality != null)
                {
                    int.TryParse(ImageQuality, out quality_);

                    if (quality_ > 0)
                    {
                        userValue = ".jpg";
                    }
                }

                fileName = fileName + sequence.ToString("D9") + userValue;
            }

            return fileName;
        }

        internal VirtualDocument ParentDocument
        {
            get { return this.parentDocument; }
            set { this.parentDocument = value; }
        }

        internal string InputFilePath
        {
            get { return this.inputFilePath; }
            set { this.inputFilePath = value; }
        }

        internal string OutputFilePath
        {
            get { return this.outputFilePath; }
            set { this.outputFilePath = value; }
        }

        internal int SequenceNumber
        {
            get { return this.sequenceNumber; }
            set { this.sequenceNumber = value; }
        }

        internal bool RenderedFileType
        {
            get { return this.renderedFileType; }
            set { this.renderedFileType = value; }
        }

        public string[] CacheFilePaths
        {
            get { return cacheFilePaths; }
            set { cacheFilePaths = value; }
        }

        internal Guid FileID
        {
            get { return this.fileID; }
            set { this.fileID = value; }
        }

        internal Guid TypeID
        {
            get { return this.typeID; }
            set { this.typeID = value; }
        } 

        internal DateTime FileLastModified
        {
            get { return this.fileLastModified; }
            set { this.fileLastModified = value; }
        }

        internal string MimeType
        {
            // While the stored value is empty, each read looks it up through
            // ProprietaryTypeNumber, which may in turn inspect the input file; a non-empty result
            // is kept for later reads.
            get
            {
                if (this.mimeType == "")
                {
                    this.mimeType = ((string)FileMimeDescriptors.SingletonInstance[ProprietaryTypeNumber]);
                }
                return this.mimeType; 
            }
            // Null is ignored; assigning an empty string brings back the lazy lookup.
            set { if(value != null) {this.mimeType = value;} }
        }
		
 		internal int ProprietaryTypeNumber
        {
            get
            {
                // The detected number is kept; a detection that returns 0 is repeated on the next
                // read.
                if (this._nType == 0)
                {
                    this._nType = RenditionService.GetNativeDocType(this.inputFilePath);
                }
                return this._nType;
            }
            set { this._nType = value; }
        }

        internal long LengthBytes
        {
            get
            {
                // Reads the current size on disk on every call; FileInfo.Length throws when the
                // file does not exist.
                FileInfo fileSum = new FileInfo(this.inputFilePath);
                long bytes = fileSum.Length;

                return bytes;
            }
        }

        /// <summary>
        /// Requires ParentDocument, whose FileExt builds the search pattern: for a page-0 name
        /// Pg000000015.tif the pattern is Pg000000015*.tif, which matches that file and any
        /// exported file with extra text before the extension.
        /// </summary>
        internal void AdjustFileNamesAndApplyRotations(DocumentRotations rotatedPages, int quality)
        {
            //get multiple output file names
            string fileName = GenerateFileName(0);
            // The name follows the separator that Path.Combine put before it. With none, index is
            // -1 and partialPath becomes empty.
            int index = fileName.LastIndexOf(Path.DirectorySeparatorChar);
            string partialPath = fileName.Substring(0, index + 1);
            string wildCardFilename = fileName.Substring(index + 1);
            string temp = wildCardFilename;
            temp = temp.Replace(ParentDocument.FileExt, "*" + ParentDocument.FileExt);

            DirectoryInfo dir = new DirectoryInfo(partialPath);
            FileInfo[] tempFiles = dir.GetFiles(temp);
            this.cacheFilePaths = new string[tempFiles.Length];

            for (int i = 0; i < tempFiles.Length; i++)
            {
                int pageNumberInFile;
                int cachePage = -1;

                // The exact page-0 name fills slot 0; every other match is parsed for its page
                // number.
                if (tempFiles[i].Name != wildCardFilename)
                {
                    index = tempFiles[i].Name.LastIndexOf(ParentDocument.FileExt);
                    // The four characters before the extension are read as hexadecimal, so a name
                    // ending in 000A gives page 10, which is renamed to the cache name for
                    // SequenceNumber + 10. A parse failure or 0 leaves the file unrenamed and
                    // cachePage at -1.
                    int.TryParse(tempFiles[i].Name.Substring(index - 4, 4), System.Globalization.NumberStyles.HexNumber, null, out pageNumberInFile);

                    if (pageNumberInFile != 0)
                    {
                        fileName = GenerateFileName(pageNumberInFile);

                        // If the move fails while the target exists, the target is deleted and the
                        // move retried; any other failure is rethrown.
                        try
                        {
                            System.IO.File.Move(partialPath + tempFiles[i].Name, fileName);
                        }
                        catch (Exception)
                        {
                            if (System.IO.File.Exists(fileName))
                            {
                                System.IO.File.Delete(fileName);
                                System.IO.File.Move(partialPath + tempFiles[i].Name, fileName);
                            }
                            else
                            {
                                throw;
                            }
                        }

                        this.cacheFilePaths[pageNumberInFile] = GenerateNoPathFileName(pageNumberInFile);
                        cachePage = pageNumberInFile;
                    }

                    pageNumberInFile++;
                }
                else
                {
                    this.cacheFilePaths[0] = tempFiles[i].Name;
                    cachePage = 0;
                }

                ImageEncoder saveEncoder;
                // Rotated pages are re-encoded as JPEG at quality when it is positive, otherwise
                // as LZW TIFF, and saved over the same cache file.
                if (quality > 0)
                {
                    saveEncoder = new JpegEncoder(quality);
                }
                else
                {
                    saveEncoder = new TiffEncoder(TiffCompression.Lzw);
                }

                foreach (DORLERIA.RenditionEngine.RenditionBase.PageRotation rp in rotatedPages.PageRotations)
                {
                    // Compares the page within the file handled in this pass and opens that
                    // page's cache file.
                    if (this.FileID == rp.FileID && cachePage == rp.PageNum)
                    {
                        string pageFile = GenerateFileName(cachePage);
                        AtalaImage img = new AtalaImage(pageFile);
                        img = rp.ApplyRotation(img);

                        img.Save(pageFile, saveEncoder, null);
                        img.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Exports the input file to cache images and sets PageCount; ext, startPage, endPage and
        /// hhPath are only passed on to the non-renderable fallback.
        /// </summary>
        internal virtual void GenerateCachePages(string ext, int quality, int startPage, int endPage, HitHighlight[] fthits, string hhPath, DocumentRotations rotatedPages)
        {
            int pageCount = 0;
            StringBuilder errorMsgSB = new StringBuilder(256);

            while (true)
            {
                try
                {
                    //Common logic for all File Types
                    string name = GenerateFileName(0);

                    // Only hits whose FileID matches this file are kept, collected into parallel
                    // offset and length arrays.
                    if (fthits != null && fthits.Length > 0)
                    {
                        ArrayList offsetList = new ArrayList();
                        ArrayList lengthList = new ArrayList();

                        for (int i = 0; i < fthits.Length; i++)
                        {
                            //only process those hithighlight relevent to this document
                            if (this.FileID == fthits[i].FileID)
                            {
                                offsetList.Add(fthits[i].OffsetPosition);
                                lengthList.Add(fthits[i].HitLength);
                            }

                        }

                        int[] offsetArray = new int[offsetList.Count];
                        int[] lengthArray = new int[lengthList.Count];

                        for (int i = 0; i < offsetList.Count; i++)
                        {
                            offsetArray[i] = (int)offsetList[i];
                            lengthArray[i] = (int)lengthList[i];
                        }

                        // The engine writes pages starting from the page-0 cache name and returns
                        // a page count; its error text goes into errorMsgSB, with the builder's
                        // 256-character capacity passed as the limit.
                        pageCount = DORLERIA.FortisBlue.RenditionFactory.RenditionFactoryManager.StellentExportToImageFileWithHitHighlights(this.InputFilePath, name, quality, errorMsgSB, errorMsgSB.Capacity, offsetArray, offsetArray.Length, lengthArray);
                    }
                    else
                    {
                        //call WITHOUT hit highlights
                        pageCount = DORLERIA.FortisBlue.RenditionFactory.RenditionFactoryManager.StellentExportToImageFile(this.InputFilePath, name, quality, errorMsgSB, errorMsgSB.Capacity);
                    }

                    //rename to sequence
                    AdjustFileNamesAndApplyRotations(rotatedPages, quality);

                    // A zero or negative count falls back to a one-page non-renderable reference
                    // that copies this reference's identity and produces the cache files; this
                    // reference is then marked as not rendered.
                    if (pageCount <= 0)
                    {
                        NonRenderableFileReference nr = new NonRenderableFileReference(this.InputFilePath);
                        this.PageCount = 1; //we need to set here so our count will be correct
                        nr.ParentDocument = this.ParentDocument;
                        nr.SequenceNumber = this.SequenceNumber;
                        nr.ProprietaryTypeNumber = this.ProprietaryTypeNumber;
                        nr.FileID = this.FileID;
                        nr.PageCount = 1;
                        nr.FileLastModified = this.FileLastModified;
                        nr.MimeType = this.MimeType;
                        nr.TypeID = this.TypeID;
                        nr.GenerateCachePages(ext, quality, startPage, endPage, fthits, hhPath, rotatedPages);
                        this.cacheFilePaths = nr.CacheFilePaths;
                        this.renderedFileType = false;
                    }
                    else
                    {
                        this.PageCount = pageCount;
                    }
                }
                catch (Exception ex)
                {
                    // HandleError always throws, so an export failure leaves the method as a
                    // RemotingException carrying the engine's message when there is one.
                    HandleError(ex, (errorMsgSB.Length > 0) ? errorMsgSB.ToString() : null);
                    continue;
                }
                break;
            }

            // A negative count still throws after the fallback above has produced its page; zero
            // does not.
            if (pageCount < 0)
            {
                HandleError(null, (errorMsgSB.Length > 0) ? errorMsgSB.ToString() : null);
            }
        }

        /// <summary>
        /// Requires ParentDocument. Sets the parent's page range to all pages, has it convert and
        /// store this file's pages and records the file timestamp with quality and type. It then
        /// returns the current PageCount.
        /// </summary>
        internal virtual int GeneratePageCount(string ext, int quality)
        {
            this.ParentDocument.StartPageNumber = 1;
            this.ParentDocument.EndPageNumber = int.MaxValue;
            this.ParentDocument.ConvertAndStoreCachePages(this);
            this.ParentDocument.SerializeFileTimestamp(this.FileID, this.SequenceNumber, quality, this.FileLastModified, typeID);

            return this.PageCount;
        }

        /// <summary>
        /// Builds a RemotingException from the localized StellentError text, appending " - " and
        /// errorMsg when given and wrapping ex as the inner exception when given, and always throws
        /// it.
        /// </summary>
        private void HandleError(Exception ex, string errorMsg)
        {
            RemotingException remotingEx = null;

            if (errorMsg != null)
            {
                string errDescription = Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("StellentError") + " - " + errorMsg;
                if (ex == null)
                {
                    remotingEx = new RemotingException(errDescription);
                }
                else
                {
                    remotingEx = new RemotingException(errDescription, ex);
                }
            }
            else
            {
                if (ex == null)
                {
                    remotingEx = new RemotingException(Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("StellentError"));
                }
                else
                {
                    remotingEx = new RemotingException(Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("StellentError"), ex);
                }
            }

            throw remotingEx;
        }

        internal int PageCount
        {
            get { return this.pageCount; }
            set { this.pageCount = value; }
        }

        /// <summary>
        /// Returns true only when path names an existing file.
        /// </summary>
        protected bool isValidFullPathAndName(string path)
        {
            FileInfo fi = new FileInfo(path);
            bool result = true;

            if (path == null || path == "")
            {
                result = false;
            }
            else if (!fi.Exists)
            {
                result = false;
            }

            return result;
        }
    }
}

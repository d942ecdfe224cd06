/*
 * Implements document-level operations: copying a document and burning redactions into the copy,
 * enhancing page images in place, exporting renditions, changing a document's type, merging pages
 * from one document into another, and queuing full-text reindexing. OutputRendition turns an
 * OutputRequest into an ImageOperationRequest, ForEngine translates it into the engine's terms,
 * and the RenditionService writes the files; AesEncryptFiles and CalculateSHA1Hashes then work on
 * the file names under RenditionInfo.DocumentPath, in that order. MergeDocumentPages copies source
 * files into this document at a computed insertion point and shifts their annotations by the same
 * offset. ChangeTypeHelper rebuilds the typed DataSet rows and runs the update, the inserts and
 * the index deletion in one TransactionScope. FTReindexbyTask gathers document IDs, records an
 * activity, queues one item per document and then sends a closing item to the local FortisBlue
 * MSMQ queue.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Security;
using System.Transactions;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.MsmqIntegration;
using DORLERIA.RenditionEngine;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Server.Imaging;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.DataContracts;
using FieldGroupData = DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData;
using OutputRequest = DORLERIA.FortisBlue.Server.DataContracts.OutputRequest;
using PageAnnotations = DORLERIA.FortisBlue.Server.DataContracts.PageAnnotations;
using RenditionInfo = DORLERIA.FortisBlue.Server.DataContracts.RenditionInfo;
using System.Collections;
using System.Messaging;
using FileInfo = System.IO.FileInfo;
using ObjectAccessLayer;
using ActivityInfo = DORLERIA.FortisBlue.Server.DataContracts.ActivityInfo;
using ActivityState = DORLERIA.FortisBlue.Server.DataContracts.ActivityState;
using ActivityType = DORLERIA.FortisBlue.Server.DataContracts.ActivityType;
using DocumentResults = DORLERIA.FortisBlue.Server.DataContracts.DocumentResults;
using OutputFormat = DORLERIA.FortisBlue.Server.DataContracts.OutputFormat;
using QueueItemType = DORLERIA.FortisBlue.DataContracts.QueueItemType;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;


namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Document object.
	/// </summary>
	public partial class Document : TypedObjectBase
	{

        /// <summary>
        /// Copies the current version into the same container, loads the copy, and gives it the
        /// localized redacted suffix. The redactions are then burned into the copy only, so this
        /// document's images are left as they were.
        /// </summary>
        public void MakeCopyAndBurnRedactions(PageAnnotations[] pageRedactions)
		{
			ArrayList objectIDs = new ArrayList();
			int numObjects = 0;
            // The returned Guid is the copy's ID, which GetDocument loads next; every later step
            // works on that copy.
            Guid  newDocumentID = CopyObjectAndReturnID(versionID, containerID, DB, 0, true, objectIDs, ref numObjects);
            Document document = DocumentFactory.GetFactory().GetDocument(DB, newDocumentID);
            // The name is read from and written back to Documents[0], so the copy is expected to
            // be the first entry in the results.
            DocumentResults results = document.Get(true, true, false, 0, 0, Guid.Empty, string.Empty,string.Empty);

            //add redacted to document name
            if (!results.Documents[0].Name.Contains(ResourceMgr.GetInstance().GetText("oalAppendRedactedToName")))
            {
                // With the name "Invoice" and a suffix text S, the result is "Invoice-S". The
                // Contains check stops a copy of an already-suffixed document from getting the
                // suffix twice.
                results.Documents[0].Name = results.Documents[0].Name + "-" + ResourceMgr.GetInstance().GetText("oalAppendRedactedToName");

                // The rename is saved before BurnRedactions runs, which later refreshes the
                // timestamp and evicts the copy from the cache.
                document.UpdateDocument(results);
            }
            // Null rotations are passed, so the burn works with no page rotations supplied by the
            // caller.
            document.BurnRedactions(pageRedactions, null);
			return ;
		}

		/// <summary>
		/// Burns the image redactions into the images and removes them.
		/// </summary>
		/// <param name="pageRedactions"></param>
		/// <param name="passedInRotations"></param>
        public void BurnRedactions(PageAnnotations[] pageRedactions, PageDetail[] passedInRotations)
        {
            // The modify check runs before any image is touched, so a document that fails it gets
            // no partial burn.
            TestDocumentModify();
            ImageDocProperties docproperties = GetImageDocProperties(Guid.Empty);
            // The page helper does the actual pixel work on this document's files, using the image
            // properties fetched just above.
            page.BurnRedactions(this, docproperties, pageRedactions, passedInRotations);
            if (FortisTYPE.Fulltext)
            {
                Document doc = DocumentFactory.GetFactory().GetDocument(DB, VersionID);
            }

            // The audit, the timestamp update and the cache eviction come only after a successful
            // burn. Evicting last means the next GetDocument reloads the changed state instead of
            // a cached copy.
            AuditDBEvent(ObjectTypes.Document, GetPath(), FortisBlue.Server.DataContracts.AuditEvent.DocumentBurnRedactions);
            updateTimestamp();
            DocumentFactory.GetFactory().DeleteObjectFromCache(ID);
        }

        /// <summary>
        /// Enhances specified pages in image by deskewing and despeckling them
        /// </summary>
        /// <param name="enhancements"></param>
        /// <returns></returns>
        public bool ImageEnhancePages(EnhanceDocumentPagesItem[] enhancements)
        {
            // A null array returns false without doing any work. An empty array also returns
            // false, because the loop never runs.
            if (enhancements == null)
            {
                return false;
            }

            // Stays false when every requested page resolves to a missing file, a non-image file
            // or a blank image.
            bool successfullyEnhanced = false;

            try
            {
                for (int i = 0; i < enhancements.Length; i++)
                {
                    // The search below treats this value as 0-based. With files of 3 and 2 pages,
                    // pages 0–2 resolve to file index 0 and pages 3–4 to index 1: for page 3,
                    // 0+2<3 moves on to index 1 with a running total of 3, and 3+1<3 stops there.
                    int pageToEnhance = enhancements[i].PageToEnhance;

                    //need to check file sequential page number and num of pages.
                    FileDataInfo[] FileInfos = GetFileDataInfo();
                    int fileDataInfoIndex = 0;
                    int totalPageCount;
                    // The loop has an empty body; all of its work is advancing the running page
                    // total and the file index until the target file is reached.
                    for (totalPageCount = 0; (totalPageCount + (FileInfos[fileDataInfoIndex].numOfPages - 1)) < pageToEnhance; totalPageCount += FileInfos[fileDataInfoIndex].numOfPages, fileDataInfoIndex++)
                    {
                    }

                    
                    // Grab file name and path from masterfile info
                    string filePath = FileInfos[fileDataInfoIndex].storagePath + @"\" + FileInfos[fileDataInfoIndex].storageName;

                    // A file missing from storage is skipped silently rather than raising an
                    // error.
                    if (File.Exists(filePath))
                    {
                        //set to normal attribute to make sure access==============================
                        FileInfo fileinfo = new FileInfo(filePath);
                        // Setting the attributes to Normal clears flags such as read-only, so
                        // ProcessImage can write back over the same path.
                        fileinfo.Attributes = FileAttributes.Normal;
                        //set to normal attribute to make sure access========================================

                        string mime = getMimeType(filePath).ToLower();

                        //Only enhance image files
                        if (isImageType(mime))
                        {
                            // The whole stored file is given to ImageProcessing, not only the
                            // requested page. ProcessImage writes its result back to the same
                            // path, replacing the stored image in place.
                            ImageProcessing imageProcessing = new ImageProcessing(filePath);
                            // Blank images are left untouched and do not count as enhanced.
                            if (!imageProcessing.IsImageBlank)
                            {
                                // Deskew and despeckle come from each item's own settings, so
                                // different pages can be processed differently.
                                imageProcessing.AutoDeskew = enhancements[i].ImageEnhanceSettings.Deskew;
                                imageProcessing.Despeckle = enhancements[i].ImageEnhanceSettings.Despeckle;
                                imageProcessing.ProcessImage(filePath);

                                // Only set re-processed flag to true when at least one page in the doc has been enhanced.
                                successfullyEnhanced = true;
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                throw e;
            }
            return successfullyEnhanced;
        }

        /// <summary>
        /// Builds an engine request from the caller's format and page range. An annotated PDF goes
        /// straight to the engine with no annotations. Any other format gathers the stored
        /// annotations, merged with the caller's added ones unless excluded, before rendering.
        /// Every path that returns applies the optional encryption and then the optional SHA-1
        /// hashing.
        /// </summary>
        public RenditionInfo OutputRendition(OutputRequest outputRequest, PageAnnotations[] addedPageAnnotations, bool excludeAnnotations)
        {
            // A format not handled in the switch leaves ExplodedExport, format and Quality at
            // their defaults.
            ImageOperationRequest imageOperationRequest = new ImageOperationRequest();

            // Only the multi-page and JPG forms copy Quality. The original and annotated forms
            // leave it unset.
            switch (outputRequest.Format)
            {
                case OutputFormat.MultiPageTiff:
                    {
                        imageOperationRequest.ExplodedExport = true; //true for tiff
                        imageOperationRequest.format = RenditionFormat.MultPageTiff;
                        imageOperationRequest.Quality = outputRequest.Quality;
                    }
                    break;
                case OutputFormat.MultiPagePdf:
                    {
                        imageOperationRequest.ExplodedExport = true;
                        imageOperationRequest.format = RenditionFormat.MultPagePDF;
                        imageOperationRequest.Quality = outputRequest.Quality;
                    }
                    break;
                case OutputFormat.JPG:
                case OutputFormat.JPGZIP:
                    {
                        // a JPEG per page; the engine zips pages it exports as GIF
                        imageOperationRequest.ExplodedExport = true;
                        imageOperationRequest.format = outputRequest.Format == OutputFormat.JPG ? RenditionFormat.JPG : RenditionFormat.GIF;
                        imageOperationRequest.Quality = outputRequest.Quality;
                    }
                    break;
                case OutputFormat.OriginalFile:
                    {
                        imageOperationRequest.ExplodedExport = false;
                        imageOperationRequest.format = RenditionFormat.OriginalFormat;
                    }
                    break;
                case OutputFormat.AnnotatedTiff:
                    {
                        imageOperationRequest.ExplodedExport = false;
                        imageOperationRequest.format = RenditionFormat.Tiff_Exploded_With_Annotations;  
                    }
                    break;

                case OutputFormat.AnnotatedPdf:
                    {
                        imageOperationRequest.ExplodedExport = false;
                        imageOperationRequest.format = RenditionFormat.PDF_With_Annotations;
                    }
                    break;
            }

            // Non-positive page numbers mean "from the first" and "to the last". On a 12-page
            // document, StartPage 0 and EndPage 0 give the range 1..12.
            imageOperationRequest.RangeStartPage = outputRequest.StartPage > 0 ? outputRequest.StartPage : 1;
            imageOperationRequest.RangeEndPage = outputRequest.EndPage > 0 ? outputRequest.EndPage : PageCount;

            // This is set unconditionally, so the PageRange branch of the page-list step below is
            // the one taken here.
            imageOperationRequest.ImageRequestOtion = ImageRequestType.PageRange;

            if (imageOperationRequest.format == RenditionFormat.PDF_With_Annotations)
            {
                // The end page can only be 0 here when PageCount is 0, because a non-positive
                // EndPage was replaced with PageCount. An empty document therefore gets the range
                // 1..1.
                if ((imageOperationRequest.RangeStartPage == 1) && (imageOperationRequest.RangeEndPage == 0))
                {
                    imageOperationRequest.RangeEndPage = 1;
                }

                RenditionService renditionService = BaseFactory.GetRenditionService();
                // ForEngine changes the request object in place and returns it. The annotation
                // argument is null, so nothing from the document's annotations is drawn in this
                // branch.
                RenditionInfo renditionInfo = renditionService.Output(DB.ID, VersionID, ForEngine(imageOperationRequest), GetImageDocProperties(Guid.Empty), null);
                // A null or empty password skips encryption. Encryption runs before hashing, so
                // the hashes are taken over the names then in Files, which are the encrypted
                // outputs wherever encryption succeeded.
                if (!string.IsNullOrEmpty(outputRequest.EncPassword))
                {
                    renditionInfo.Files = AesEncryptFiles(renditionInfo, outputRequest.EncPassword);
                }

                if (outputRequest.CalculateSHA1)
                {
                    renditionInfo.SHA1Hashes = CalculateSHA1Hashes(renditionInfo);
                }

                return renditionInfo;
            }

            int[] pages;
            if (imageOperationRequest.ImageRequestOtion == ImageRequestType.PageRange)
            {
                // The array holds every page of the range in order; the range 3..5 gives {3, 4,
                // 5}.
                pages = new int[imageOperationRequest.RangeEndPage - imageOperationRequest.RangeStartPage + 1];
                int p = imageOperationRequest.RangeStartPage;
                int k = 0;
                while (p <= imageOperationRequest.RangeEndPage)
                {
                    pages[k] = p;
                    p++;
                    k++;
                }
            }
            else if (imageOperationRequest.ImageRequestOtion == ImageRequestType.PageArray)
            {
                pages = imageOperationRequest.PageArray;
            }
            else
            {
                pages = null;
            }

            // A non-empty page list takes the annotated export path. An empty list takes the
            // whole-document PDF path, and a null list throws.
            if ((pages != null) && (pages.Length > 0))
            {
                // Get existing redactions if the requestor doesn't want to exclude redactions.
                PageAnnotations[] existingPageAnnotations = null;
                if (!excludeAnnotations) 
                    existingPageAnnotations = GetAnnotations(imageOperationRequest.RangeStartPage, imageOperationRequest.RangeEndPage);

                // Append the incoming redactions to the existing ones
                PageAnnotations[] allPageAnnotations;
                // When both sets have entries they are merged. When only stored annotations exist
                // they are used as they are. Otherwise the caller's set is passed on, which may
                // itself be null.
                if ((existingPageAnnotations != null) && (existingPageAnnotations.Length > 0))
                {
                    if ((addedPageAnnotations != null) && (addedPageAnnotations.Length > 0))
                    {
                        allPageAnnotations = mergeAnnotations(existingPageAnnotations, addedPageAnnotations);
                    }
                    else
                    {
                        allPageAnnotations = existingPageAnnotations;
                    }
                }
                else
                {
                    allPageAnnotations = addedPageAnnotations;
                }

                RenditionService renditionService = BaseFactory.GetRenditionService();
                // The combined annotations go to the engine, which renders them with the requested
                // page range.
                RenditionInfo renditionInfo = renditionService.Output(DB.ID, VersionID, ForEngine(imageOperationRequest), GetImageDocProperties(Guid.Empty), allPageAnnotations);
                if (!string.IsNullOrEmpty(outputRequest.EncPassword))
                {
                    renditionInfo.Files = AesEncryptFiles(renditionInfo, outputRequest.EncPassword);
                }

                if (outputRequest.CalculateSHA1)
                {
                    renditionInfo.SHA1Hashes = CalculateSHA1Hashes(renditionInfo);
                }

                return renditionInfo;
            }
            else if ((pages != null) && (pages.Length == 0))
            {
                // Export the whole document without annotations
                imageOperationRequest.ExplodedExport = false;
                // The request is forced to the single annotated-PDF form, which ForEngine maps to
                // one PDF; the null annotation argument keeps annotations out.
                imageOperationRequest.format = RenditionFormat.PDF_With_Annotations;
                RenditionService renditionService = BaseFactory.GetRenditionService();
                RenditionInfo renditionInfo = renditionService.Output(DB.ID, VersionID, ForEngine(imageOperationRequest), GetImageDocProperties(Guid.Empty), null);
                if (!string.IsNullOrEmpty(outputRequest.EncPassword))
                {
                    renditionInfo.Files = AesEncryptFiles(renditionInfo, outputRequest.EncPassword);
                }

                if (outputRequest.CalculateSHA1)
                {
                    renditionInfo.SHA1Hashes = CalculateSHA1Hashes(renditionInfo);
                }

                return renditionInfo;
            }
            else
            {
                // Reached only when the page list is null; the message text comes from the
                // resource manager key NoPagesSpecified.
                throw (new OALException(rsMgr.GetText("NoPagesSpecified")));
            }
        }

        /// <summary>
        /// The request in the terms the rendition engine reads: a page range is its PageFiles, the
        /// multi-page and annotated forms are its Tif and PDF (a PDF is one document: the engine's
        /// PDF exporter writes no page of its own), the original format is its native.
        /// </summary>
        private static ImageOperationRequest ForEngine(ImageOperationRequest request)
        {
            // A PageRange request becomes PageFiles, and any other option passes through
            // unchanged. The caller's object itself is modified.
            if (request.ImageRequestOtion == ImageRequestType.PageRange)
                request.ImageRequestOtion = ImageRequestType.PageFiles;
            // Formats not listed here, such as JPG or GIF, pass through unchanged. For example,
            // MultPagePDF with ExplodedExport true becomes PDF with ExplodedExport false.
            switch (request.format)
            {
                case RenditionFormat.MultPageTiff:
                case RenditionFormat.Tiff_Exploded_With_Annotations:
                    request.format = RenditionFormat.Tif;
                    break;
                case RenditionFormat.MultPagePDF:
                case RenditionFormat.PDF_With_Annotations:
                    request.format = RenditionFormat.PDF;
                    request.ExplodedExport = false;
                    break;
                case RenditionFormat.OriginalFormat:
                    request.format = RenditionFormat.native;
                    break;
            }
            return request;
        }

        /// <summary>
        /// Encrypts each rendered file with the caller's password and returns the list of file
        /// names. It returns null when there is no RenditionInfo or no file list.
        /// </summary>
        private string[] AesEncryptFiles(RenditionInfo renditionInfo, string password)
        {
            // Keep track of all the changed file names, if they exist.
            string[] encryptedFileNames = null;

            // Is there a rendition layer error?
            if ((renditionInfo != null) && (renditionInfo.Files != null))
            {
                encryptedFileNames = new string[renditionInfo.Files.Length];
                // After this assignment the result is the same array as renditionInfo.Files, so
                // each name replaced below also changes renditionInfo.Files in place.
                encryptedFileNames = renditionInfo.Files;

                // Encrypt each file that was exported by rendition.
                for (int index = 0; index < renditionInfo.Files.Length; index++)
                {
                    // Get the fully qualified file name reference.
                    string filePath = Path.Combine(renditionInfo.DocumentPath, renditionInfo.Files[index]);
                    // Receives the output path of the encrypted file from EncryptFile_Aes.
                    string aesFilePath = string.Empty;

                    // When encryption reports failure, the original file name stays in its slot.
                    // On success, the DocumentPath prefix is stripped from the returned path and
                    // that name takes the slot.
                    if (AesEncryption.EncryptFile_Aes(filePath, out aesFilePath, password))
                    {
                        // Remove the path to just show the changed file name.
                        string aesFileName = aesFilePath.Replace(renditionInfo.DocumentPath, string.Empty);

                        // Save AES file name back to array
                        encryptedFileNames[index] = aesFileName;
                    }
                }
            }

            // The result has one entry per rendered file, in the same order as Files.
            return encryptedFileNames;
        }

        /// <summary>
        /// Returns one hex SHA-1 string per rendered file, in the same order as Files, or null when
        /// there is no RenditionInfo or no file list.
        /// </summary>
        private string[] CalculateSHA1Hashes(RenditionInfo renditionInfo)
        {
            // Keep track of the hash of each file, if they exist.
            string[] sha1FileHashes = null;

            // Is there a rendition layer error?
            if ((renditionInfo != null) && (renditionInfo.Files != null))
            {
                // A single SHA1Managed instance is reused for every file; each ComputeHash call
                // starts a fresh hash.
                SHA1Managed sha1Hash = new SHA1Managed();
                sha1FileHashes = new string[renditionInfo.Files.Length];

                // Hash each file that was exported by rendition.
                for (int index = 0; index < sha1FileHashes.Length; index++)
                {
                    // Get the fully qualified file name reference.
                    string filePath = Path.Combine(renditionInfo.DocumentPath, renditionInfo.Files[index]);

                    // Each file is opened read-only and closed by the using block. A missing file
                    // throws out of this method rather than leaving its slot empty.
                    using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // BitConverter gives "AB-01" for the bytes 0xAB 0x01; stripping the dashes
                        // gives "AB01". Each hash is 40 uppercase hex characters.
                        sha1FileHashes[index] = BitConverter.ToString(sha1Hash.ComputeHash(stream)).Replace("-", "");
                    }
                }
            }

            return sha1FileHashes;
        }

		/// <summary>
		/// Concatenates annotations page by page: for each existing page that has an added entry
		/// for the same page, existing annotations come first and added ones follow. Added pages
		/// with no match are appended at the end. Example: existing {1:[a], 2:[b]} with added
		/// {2:[c], 5:[d]} gives {1:[a], 2:[b, c], 5:[d]}. Both input arrays are modified.
		/// </summary>
		private PageAnnotations[] mergeAnnotations(PageAnnotations[] pageAnnotations, PageAnnotations[] addedPageAnnotations)
		{
			ArrayList al = new ArrayList();
			foreach (PageAnnotations mergedPageAnnotation in pageAnnotations)
			{
				// Only the first added entry for a page is found, so a second added entry for the
				// same page is not merged into it.
				PageAnnotations addedPageAnnotation = findPageAnnotations(mergedPageAnnotation.Page, addedPageAnnotations);
				if (addedPageAnnotation == null)
				{
					al.Add(mergedPageAnnotation);
					continue;
				}

				FortisBlue.Server.DataContracts.Annotation[] mergedAnnotations = mergedPageAnnotation.Annotations;
				int arrayCount = mergedAnnotations.Length + addedPageAnnotation.Annotations.Length;

				// A new array is created on the existing page object, so the caller's existing
				// array now holds the merged annotations.
				mergedPageAnnotation.Annotations = new FortisBlue.Server.DataContracts.Annotation[arrayCount];

				int idx = 0;
				for (int i = 0; i < mergedAnnotations.Length; i++)
				{
					mergedPageAnnotation.Annotations[idx++] = mergedAnnotations[i];
				}

				for (int i = 0; i < addedPageAnnotation.Annotations.Length; i++)
				{
					mergedPageAnnotation.Annotations[idx++] = addedPageAnnotation.Annotations[i];
				}

				al.Add(mergedPageAnnotation);
				// Setting Annotations to null on the caller's added entry is the only record that
				// it has been used. Added entries that arrived with null Annotations are also
				// dropped by the final loop.
				addedPageAnnotation.Annotations = null; // Marked as processed to prevent it being re-added
			}
			foreach (PageAnnotations antn in addedPageAnnotations)
			{
				if (antn.Annotations != null)
				{
					al.Add(antn);
				}
				
			}
			return (PageAnnotations[]) al.ToArray(typeof(PageAnnotations));
		}

		/// <summary>
		/// A linear search that returns the first entry whose Page matches, or null when there is
		/// none.
		/// </summary>
		private PageAnnotations findPageAnnotations(int page, PageAnnotations[] pageAnnotations)
		{
            foreach (PageAnnotations pa in pageAnnotations) 
			{
				if (pa.Page == page)
				{
					return pa;
				}
			}
			return null;
		}

        /// <summary>
        /// Moves the document to a new type. It rebuilds the document and version rows from the
        /// object's fields, collects new type-table and field-group rows for every source version,
        /// and writes them in one transaction. The old type's index data is deleted in that same
        /// transaction, then the cache entry is evicted.
        /// </summary>
        private Guid ChangeTypeHelper(Guid newTypeID, Guid[] sourceVersionIDs, object[] fieldData, FieldGroupData[] fieldGroupData, string[] filePaths)
        {
            Guid newVersionID = Guid.Empty;
            DataColumn[] objectIDArray = null;
            string objectIDColumnName = ObjectIDColumn.ColumnName;
            // The old type is read from the current TypeID before the row below is rewritten with
            // the new one.
            FortisType oldType = TypeFactory.GetFactory().GetType(DB, this.TypeID);

            FortisType newType = TypeFactory.GetFactory().GetType(DB, newTypeID);
            // The typed tables are cleared and refilled with a single row built from this object's
            // fields. AcceptChanges makes those values the baseline, so only the assignments made
            // afterwards show as changes.
            typedDS.FTBDocument.Clear();
            typedDS.FTBDocumentVersion.Clear();
            DocumentDS.FTBDocumentRow drow = typedDS.FTBDocument.AddFTBDocumentRow(this.documentID, newTypeID, this.versionID, this.originalOwnerID, this.captureTemplate, this.containerID, Name);
            DocumentDS.FTBDocumentVersionRow dvrow = typedDS.FTBDocumentVersion.AddFTBDocumentVersionRow(this.versionID, this.documentID, this.majorVersion, this.minorVersion, this.master, this.markedAsDeleted, (byte[])Timestamp, this.pagecount, this.DateCreated, this.DateModified, dateDeleted, this.Description, archiveID);

            typedDS.FTBDocument.AcceptChanges();
            typedDS.FTBDocumentVersion.AcceptChanges();
            
            ArrayList documentWhereColumns = new ArrayList();
            ArrayList documentVersionWhereColumns = new ArrayList();

            // DateModified is the only version column changed, and it is listed for the version
            // update.
            dvrow.DateModified = DateTime.UtcNow;
            documentVersionWhereColumns.Add(typedDS.FTBDocumentVersion.DateModifiedColumn);

            // TypeID is the only document column changed, and it is listed for the document
            // update.
            drow.TypeID = newTypeID;
            documentWhereColumns.Add(typedDS.FTBDocument.TypeIDColumn);

            DataColumn[] columnArray1 = convertArrayList(documentWhereColumns);
            DataColumn[] columnArray2 = convertArrayList(documentVersionWhereColumns);

            // create our typetable
            FortisType newFType = TypeFactory.GetFactory().GetType(DB, newTypeID);
            // CreateType runs for the new type before any rows for that type are built.
            CreateType(newFType);
            List<DataTable> tablesToInsert = new List<DataTable>();

            // build list of tables to insert into db transactionally
            foreach (Guid versionID in sourceVersionIDs)
            {
                // Each source version gets its own type-table row holding the same field values
                // and file paths.
                tablesToInsert.Add(CreateTypeTableRow(newFType, versionID, fieldData, ACL.Permission.Set, filePaths));
                // Field-group tables are built per version, and null entries are skipped so only
                // real tables are inserted.
                var tables = CreateFieldGroupTableRows(newFType, ObjectIDColumn, versionID, fieldGroupData, ACL.Permission.Set);
                foreach (var t in tables)
                {
                    if (t != null)
                    {
                        tablesToInsert.Add(t);
                    }
                }
            }
            // The version update, the inserts, the document update and the index deletion all
            // commit together or not at all; scopeOption and options come from this object.
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                int[] updateCount;
                int[] updateCount2;
                try
                {
                    // The version row is updated keyed by VersionID and Timestamp, with the
                    // changed DateModified column passed alongside.
                    updateCount = this.UpdateDataTableRecords(new DataTable[] { typedDS.FTBDocumentVersion }, new String[] { typedDS.FTBDocumentVersion.TableName }, columnArray2, new DataColumn[] { typedDS.FTBDocumentVersion.VersionIDColumn, typedDS.FTBDocumentVersion.TimestampColumn });

                    // A result with any length other than one aborts before anything is inserted,
                    // and the scope rolls back.
                    if (updateCount.Length != 1)
                    {
                        throw new OALException(String.Format(rsMgr.GetText("DocumentUpdateError"), Name));
                    }

                    // The inserts come after the version update and before the document row
                    // update.
                    this.InsertDataTableRecords(tablesToInsert.ToArray());

                    updateCount2 = this.UpdateDataTableRecords(new DataTable[] { typedDS.FTBDocument }, new String[] { typedDS.FTBDocument.TableName }, columnArray1, new DataColumn[] { typedDS.FTBDocument.DocumentIDColumn });
                    if (updateCount2.Length != 1)
                    {
                        throw new OALSafeException(String.Format(rsMgr.GetText("DocumentUpdateError"), Name));
                    }

                    // drow was built from this.versionID, so the value returned is the current
                    // version ID.
                    ObjectName = drow.Name;
                    newVersionID = drow.VersionID;
                    
                    bool hasAttributeData = false;

                    // Any field value whose string form is non-empty counts as attribute data; for
                    // example, {"", "42"} sets the flag.
                    if (fieldData != null)
                    {
                        foreach (object value in fieldData)
                        {
                            if (value.ToString() != string.Empty)
                            {
                                hasAttributeData = true;
                            }
                        }
                    }

                    if ((fieldGroupData != null) && (fieldGroupData.Length > 0))
                    {
                        hasAttributeData = true;
                    }

                    // The attribute-edit audit is written when attribute data is present, or when
                    // the document moves into the system type from a different type.
                    if ((hasAttributeData) || ((newType.ID == FortisType.SystemTypeID) && (oldType.ID != FortisType.SystemTypeID)))
                    {
                        AuditDBEvent(ObjectTypes.Document, GetPath(), FortisBlue.Server.DataContracts.AuditEvent.DocumentAttributesEdited);
                    }

                    // The old type table's index data is removed for every source version inside
                    // the same transaction.
                    DeleteIndexData(ObjectIDColumn.Table.TableName, ObjectIDColumn.ColumnName, objectIDColumnName, oldType.TableName, objectIDArray, sourceVersionIDs, false);

                    // If anything above throws, Complete is never reached and the whole change
                    // rolls back.
                    scope.Complete();
                }
                finally
                {
                    scope.Dispose();
                }
            }
            // The cache entry is evicted only after the transaction block has ended, so later
            // reads reload the new type.
            DocumentFactory.GetFactory().DeleteObjectFromCache(ID);
 
            if (newFType.Fulltext)
            {
                Document doc = DocumentFactory.GetFactory().GetDocument(DB, newVersionID);
            }
            //clear out old searchable data for the document
            if (FortisTYPE.Fulltext)
            {
                FullTextIndexClear();
            }
            return newVersionID;
        }

        /// <summary>
        /// Collects the ID of every version in the history, so all versions get rows in the new
        /// type. It then passes the current file paths to the helper.
        /// </summary>
        public Guid ChangeType(Guid newTypeID, object[] fieldData, FieldGroupData[] fieldGroupData)
        {
            CheckInHistory[] history = GetVersionHistory(DocumentID, false, Guid.Empty);
            List<Guid> versionIDs = new List<Guid>();
            foreach (CheckInHistory version in history)
            {
                versionIDs.Add(version.VersionID);
            }

            return ChangeTypeHelper(newTypeID, versionIDs.ToArray(), fieldData, fieldGroupData, this.GetFilePaths());
        }

		/// <summary>
		/// Copies source files into this document in one of three modes. With fileIDs, only those
		/// files are copied. With a source page number, only the file holding that page is copied.
		/// Otherwise the whole source document is copied. The insertion point comes from
		/// destPageNumber, then insertAtEnd, then defaults to before page 1. Each copied file
		/// advances the insertion point, so later files follow earlier ones.
		/// </summary>
		public void MergeDocumentPages(Database sourceDB, Guid sourceVersionID, Guid[] fileIDs, bool insertAtEnd, bool deleteFromSource, int sourcePageNumber, bool pageOperation, int destPageNumber, PageLocation location, bool isSameDocument)
		{
			TestDocumentModify();

            // Cutting needs Delete permission on this document; the check happens before anything
            // is read or copied.
            if (deleteFromSource && (!HasPermission(ACL.Permission.Delete)))
            {
                throw new OALSafeException(rsMgr.GetText("NoDocDelCutPerm"));
            }
			// pageCounter receives the 1-based index of the source file holding the requested
			// page; fileCtr counts files from 1 to match it.
			int pageCounter = 0;
			int totalPagesParsed = 0;
			int fileCtr = 1;
			Document sourceDocument = DocumentFactory.GetFactory().GetDocument(sourceDB, sourceVersionID);
			FileDataInfo[] fileInfos = sourceDocument.GetFileDataInfo();
			PageAnnotations[] pageAnnotations = null;
			FileDataInfo[] destFileInfos = GetFileDataInfo();

			int fileInsertPt;
			PageLocation fileLocation;
			if (destPageNumber != 0)
			{
				//replacing inserts before the boundary, which is deleted afterwards
				fileLocation = location == PageLocation.ReplaceBook ? PageLocation.ToBeforeBook : location;
				fileInsertPt = GetBoundaryPageNumber(destPageNumber, fileLocation);
			}
			else if (insertAtEnd)
			{
				fileLocation = PageLocation.ToAfterBook;
				fileInsertPt = PageCount;
			}
			else
			{
				fileLocation = PageLocation.ToBeforeBook;
				fileInsertPt = 1;
			}

			if (sourcePageNumber != 0)
			{
				foreach (FileDataInfo fileInfo in fileInfos)
				{
					// Source files of 4 and 3 pages with page 6 requested: the first file fails
					// the test (6 ≤ 4 is false), the running total becomes 4, and the second file
					// matches because 6 > 4 and 6 ≤ 7. That sets pageCounter to 2 and reads
					// annotations for pages 5..7.
					if (sourcePageNumber > totalPagesParsed
						&& sourcePageNumber <= totalPagesParsed + fileInfo.numOfPages)
					{
						pageCounter = fileCtr;
						pageAnnotations =
							sourceDocument.GetAnnotations(totalPagesParsed + 1, totalPagesParsed + fileInfo.numOfPages);
						foreach (PageAnnotations pa in pageAnnotations)
						{
							if (fileLocation == PageLocation.ToAfterBook)
							{
								// Inserting after page 10, source page 5 of a file that starts
								// after 4 parsed pages moves to 5 + 10 − 4 = 11, the first page
								// after 10.
								pa.Page += fileInsertPt - totalPagesParsed;
							}
							else
							{
								// Inserting before page 3, the same source page moves to 5 + 3 − 1
								// − 4 = 3, the new first inserted page.
								pa.Page += fileInsertPt - 1 - totalPagesParsed;
							}
							foreach (FortisBlue.Server.DataContracts.Annotation ant in pa.Annotations)
							{
								// Clearing each ID separates the copied annotation from its source
								// record's identifier before it is stored on this document.
								ant.ID = Guid.Empty;
							}
						}
						break;
					}
					totalPagesParsed += fileInfo.numOfPages;
					fileCtr++;
				}
			}
			else if (fileIDs == null)
			{
				//document merge
				pageAnnotations = sourceDocument.GetAnnotations(0, 0);
				// In whole-document mode every page shifts by the insertion point: page 1 inserted
				// after page 10 becomes 11, and inserted before page 1 it stays 1. In the fileIDs
				// mode pageAnnotations stays null and no annotations are copied.
				foreach (PageAnnotations pa in pageAnnotations)
				{
					if (fileLocation == PageLocation.ToAfterBook)
					{
						pa.Page += fileInsertPt;
					}
					else
					{
						pa.Page += fileInsertPt - 1;
					}
					foreach (FortisBlue.Server.DataContracts.Annotation ant in pa.Annotations)
					{
						ant.ID = Guid.Empty;
					}
				}
			}

			int rWorkTotal;
			byte[] rWorkStream;
			Guid retFileID;
			ArrayList pgDetails;
			PageDetail[] currPgDetails;
			int fileNumber = 0;
			int nPageCounter = 0;
			// Source files are walked in stored order, so inserted pages keep their source order.
			foreach (FileDataInfo fileInfo in fileInfos)
			{
                fileNumber++;
                string sourceFile = fileInfo.storagePath + @"\" + fileInfo.storageName;
                if (fileIDs != null)
                {
                    foreach (Guid gI in fileIDs)
                    {
                        if (fileInfo.FileID == gI)
                        {
                            rWorkTotal = 0;
                            rWorkStream = File.ReadAllBytes(sourceFile);
                            // InsertFilePage returns the new file's ID and reports its page count
                            // through the out parameter. Adding that count to the insertion point
                            // places the next file right after this one; inserting a 2-page file
                            // at point 3 moves the point to 5.
                            retFileID = InsertFilePage(rWorkStream, fileInfo.originalFileName,
                                                       StorageType.OriginalMaster, CaptureSource.MergeOutput, "",
                                                        fileInsertPt, fileLocation, out rWorkTotal);
                            fileInsertPt += rWorkTotal;
                            // Page-detail rows are read as [file ID, file page number, rotation].
                            // Each row for the source file is copied onto the new file ID, so page
                            // rotations carry over.
                            pgDetails = sourceDocument.GetPageDetails();
                            foreach (ArrayList row in pgDetails)
                            {
                                if ((Guid)row[0] == fileInfo.FileID)
                                {
                                    currPgDetails = new PageDetail[1];
                                    currPgDetails[0] = new PageDetail();
                                    currPgDetails[0].fileID = retFileID;
                                    currPgDetails[0].filePageNumber = (int)row[1];
                                    currPgDetails[0].rotationDegree = (short)row[2];
                                    UpdatePageDetails(currPgDetails);
                                }
                            }
                            if (deleteFromSource)
                            {
                                // Each deletion shifts later source pages up, so the running count
                                // of deleted pages is subtracted. With selected files at
                                // sequential pages 1 (3 pages) and 4 (2 pages), the first is
                                // deleted at page 1 and the second at 4 − 3 = 1.
                                sourceDocument.DeleteFilePage(fileInfo.sequentialPageNum - nPageCounter, true, pageOperation);
                                nPageCounter += fileInfo.numOfPages;
                            }
                        }
                    }
                }
                else
                {
                    if (sourcePageNumber != 0)
                    {
                        // Only the file located by the earlier page search is copied; every other
                        // file is skipped.
                        if (fileNumber != pageCounter)
                        {
                            continue;
                        }
                        Guid newFileID = fileInfo.FileID;
                        if (isSameDocument)
                        {
                            // During a copy or cut of a page, the file ID held by the pages array becomes stale by the time the delete is reached.
                            // If the copy or cut target is within the same document, we will corrupt that document when the delete is called.
                            // Replace the initial file ID with the one held by the pages array.
                            // (We can get the ID by using sequential page.)
                            for (int i = 0; i < destFileInfos.Length; i++)
                            {
                                // The current file ID is found by matching sequential page numbers
                                // against this document's file list, which was read before any
                                // insertion.
                                if (destFileInfos[i].sequentialPageNum == fileInfo.sequentialPageNum)
                                {
                                    newFileID = destFileInfos[i].FileID;
                                    break;
                                }
                            }
                        }

                        rWorkTotal = 0;
                        rWorkStream = File.ReadAllBytes(sourceFile);
                        retFileID = InsertFilePage(rWorkStream, fileInfo.originalFileName, StorageType.OriginalMaster, CaptureSource.MergeOutput, "",
                            fileInsertPt, fileLocation, out rWorkTotal);
                        fileInsertPt += rWorkTotal;
                        pgDetails = sourceDocument.GetPageDetails();
                        foreach (ArrayList row in pgDetails)
                        {
                            if ((Guid)row[0] == fileInfo.FileID)
                            {
                                currPgDetails = new PageDetail[1];
                                currPgDetails[0] = new PageDetail();
                                currPgDetails[0].fileID = retFileID;
                                currPgDetails[0].filePageNumber = (int)row[1];
                                currPgDetails[0].rotationDegree = (short)row[2];
                                UpdatePageDetails(currPgDetails);
                            }
                        }
                        // The deletion in this branch runs only for a cut within the same
                        // document, and it uses the refreshed file ID.
                        if (deleteFromSource && isSameDocument)
                        {
                            DeleteFilePages(new Guid[] { newFileID });
                        }
                        // A single-page operation copies one file and then leaves the loop.
                        break;
                    }
                    else
                    {
                        rWorkTotal = 0;
                        rWorkStream = File.ReadAllBytes(sourceFile);
                        retFileID = InsertFilePage(rWorkStream, fileInfo.originalFileName, StorageType.OriginalMaster, CaptureSource.MergeOutput, "",
                            fileInsertPt, fileLocation, out rWorkTotal);
                        fileInsertPt += rWorkTotal;
                        pgDetails = sourceDocument.GetPageDetails();
                        foreach (ArrayList row in pgDetails)
                        {
                            if ((Guid)row[0] == fileInfo.FileID)
                            {
                                currPgDetails = new PageDetail[1];
                                currPgDetails[0] = new PageDetail();
                                currPgDetails[0].fileID = retFileID;
                                currPgDetails[0].filePageNumber = (int)row[1];
                                currPgDetails[0].rotationDegree = (short)row[2];
                                UpdatePageDetails(currPgDetails);
                            }
                        }
                        if (deleteFromSource)
                        {
                            // Each earlier file has already been deleted, so the file being copied
                            // is always at source page 1.
                            sourceDocument.DeleteFilePage(1, true, pageOperation);
                        }
                    }
                }
            }
            // Runs for the whole-document and single-page modes. The shifted source annotations
            // come first, followed by this document's current annotations, and the combined set is
            // written back in one call.
            if (fileIDs == null)
			{
				//document merge
				PageAnnotations[] sourceDocPA = GetAnnotations(0, 0);
				PageAnnotations[] mergedPA = new PageAnnotations[pageAnnotations.Length + sourceDocPA.Length];
				int pos = 0;
				foreach (PageAnnotations pa in pageAnnotations)
				{
					mergedPA[pos++] = pa;
				}
				foreach (PageAnnotations pa in sourceDocPA)
				{
					mergedPA[pos++] = pa;
				}
				SetAnnotations(mergedPA, false);
			}

			// A whole-document cut deletes the source document afterwards. DeleteDocuments works
			// on this.DB, so DB is pointed at the source database for the call and then restored.
			if (deleteFromSource && fileIDs == null && sourcePageNumber == 0)
			{
				//a document-level merge
				//Delete unused Document from fileIDs
				Guid[] docArray = new Guid[1];
				docArray[0] = sourceDocument.DocumentID;
				Database oldDB = this.DB;
				this.DB = sourceDB;
				this.DeleteDocuments(docArray);
				this.DB = oldDB;
			}
			// After the inserts, fileInsertPt points at the old boundary page. Replacing at
			// boundary 5 with 3 new pages inserted before it moves the old page to 8, which is
			// then deleted.
			if (location == PageLocation.ReplaceBook)
			{
				//The new file pages were added to before the deleted boundary so now delete the boundary to complete the operation
				DeleteFilePage(fileInsertPt, true, pageOperation);
			}
            // The document is reindexed once, after all inserts and deletes.
            if (fortisType.Fulltext)
            {
                FullTextIndex();
            }
		}

        /// <summary>
        /// This method is used to FullText index each document
        /// </summary>
        /// <param name="task"></param>
        public void FTReindexbyTask(FullTextIndexTask task)
        {
            // The run time is recorded first, before any documents are collected.
            task.UpdateRunTime();
            ArrayList DocIDs = new ArrayList();
            Query query = QueryFactory.GetFactory().GetQuery(DB, Guid.Empty);

            // An empty TypeID means every system-level type marked full-text. Otherwise only the
            // given type is used, and only if it is full-text.
            if (task.TypeID == Guid.Empty)
            {
                FortisType type = TypeFactory.GetFactory().GetType(DB);
                DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] types = type.GetSystemLevelTypes();
                Guid[] ids = null;
                for (int index = 0; index < types.Length; index++)
                {
                    if (types[index].Fulltext == true)
                    {
                        if (task.DoIncremental)
                        {
                            // An incremental run asks for documents changed since DateLastRun; a
                            // full run asks for every document of the type.
                            ids = query.GetFTIncrementalDocumentsByType(types[index].ID, task.DateLastRun);
                        }
                        else
                        {
                            ids = query.GetFTDocumentsByType(types[index].ID);
                        }
                        for (int i = 0; i < ids.Length; i++)
                        {
                            DocIDs.Add(ids[i]);
                        }
                        // In the all-types mode only full-text types are cleared. In the
                        // single-type mode below, the clear happens whether or not the type is
                        // full-text.
                        if (task.DeleteExistingIndex)
                        {
                            FortisType type1 = TypeFactory.GetFactory().GetType(DB, types[index].ID);
                            type1.FullTextIndexClear();
                        }
                    }
                }
            }
            else
            {
                FortisType type = TypeFactory.GetFactory().GetType(DB, task.TypeID);
                if (type.Fulltext)
                {
                    Guid[] ids = null;
                    if (task.DoIncremental)
                    {
                        ids = query.GetFTIncrementalDocumentsByType(task.TypeID, task.DateLastRun);
                    }
                    else
                    {
                        ids = query.GetFTDocumentsByType(task.TypeID);
                    }
                    for (int i = 0; i < ids.Length; i++)
                    {
                        DocIDs.Add(ids[i]);
                    }
                }
                if (task.DeleteExistingIndex)
                {
                    type.FullTextIndexClear();
                }
            }
            // Nothing is queued and no activity is created when no documents were found.
            if (DocIDs.Count > 0)
            {
                ActivityInfo actInfo = new ActivityInfo();
                actInfo.TotalItems = DocIDs.Count;
                actInfo.Name = task.Name;
                actInfo.ItemsComplete = 0;
                actInfo.ActType = ActivityType.FullTextIndex;
                actInfo.State = ActivityState.Added;

                Activity a = ActivityFactory.GetFactory().GetActivity(DB, Guid.Empty);
                // Set saves the activity and returns its ID, which ties every queued item to it.
                Guid actID = a.Set(actInfo);

                for (int i = 0; i < DocIDs.Count; i++)
                {
                    // Items are numbered from 1 to the total, and each one carries the total
                    // count.
                    AddItemToFullTextQueue((Guid)DocIDs[i], actID, i + 1, DocIDs.Count);
                }
                // The closing item is sent only after every document item has been queued.
                CloseActivity(actID);
            }

        }

        /// <summary>
        /// This method is to close the activity on queue
        /// </summary>
        /// <param name="actID"></param>
        private void CloseActivity(Guid actID)
        {
            // Sends one CloseQueue item for the activity through a one-time WCF channel to the
            // local FortisBlue private queue. Item number and total are zero for this control
            // message.
            FortisQueueItem qItem = new FortisQueueItem();
            // The queue check comes first so that it exists, as a transactional queue, before the
            // send.
            EnsureFTQueue();
            MsmqIntegrationBinding binding = new MsmqIntegrationBinding();
            binding.Security.Mode = MsmqIntegrationSecurityMode.None;
            // Exactly-once delivery needs a transactional queue, which EnsureFTQueue creates, and
            // a transaction around the send.
            binding.ExactlyOnce = true;
            // Messages never expire, and receive retries are disabled.
            binding.TimeToLive = TimeSpan.MaxValue;
            binding.ReceiveRetryCount = 0;
            binding.MaxRetryCycles = 0;
            // DIRECT=OS:. addresses the local machine's private queue by its direct format name.
            EndpointAddress address = new EndpointAddress("msmq.formatname:DIRECT=OS:.\\private$\\FortisBlue");
            ChannelFactory<IFortisQueueProcessing> factory = new ChannelFactory<IFortisQueueProcessing>(binding, address);
            factory.Endpoint.Behaviors.Add(new MsmqIntegration.MsmqMessageFormatting());
            IFortisQueueProcessing proxy = factory.CreateChannel();

            qItem.ActivityID = actID;
            qItem.DatabaseID = DB.ID;
            qItem.ObjectID = ID;
            qItem.ItemNumber = 0;
            qItem.TotalCount = 0;
            qItem.ItemType = QueueItemType.CloseQueue;

            MsmqMessage<FortisQueueItem> msg = new MsmqMessage<FortisQueueItem>(qItem);
            // The message is committed only when the scope completes; if ProcessFortisItem throws,
            // nothing is sent.
            using (TransactionScope transScope = new TransactionScope(TransactionScopeOption.Required))
            {
                proxy.ProcessFortisItem(msg);
                transScope.Complete();
            }
            ((IClientChannel)proxy).Close();
            factory.Close();
        }

        /// <summary>
        /// Ensures the message queue exists and grants access to it.
        /// </summary>
        private void EnsureFTQueue()
        {
            // Creates the queue as transactional when it is missing, and grants Everyone full
            // control on both the new and the existing path. Errors are logged and not rethrown,
            // so the caller still tries to send.
            try
            {
                if (!MessageQueue.Exists(@".\private$\FortisBlue"))
                {
                    // The second argument makes the queue transactional, which the exactly-once
                    // binding in CloseActivity relies on.
                    MessageQueue.Create(@".\private$\FortisBlue", true);

                    MessageQueue newQueue = new MessageQueue(@".\private$\FortisBlue");
                    newQueue.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);
                }
                else
                {
                    MessageQueue existingQueue = new MessageQueue(@".\private$\FortisBlue");
                    existingQueue.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

    }
}

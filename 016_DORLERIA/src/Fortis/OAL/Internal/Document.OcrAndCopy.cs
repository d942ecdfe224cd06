/*
 * Runs zone, barcode and MICR recognition over a document's rendered page images, and copies
 * documents, including their rows, page files, auxiliary files and annotations, into another
 * folder or database. Template OCR loads the document with its images, reads each zone through
 * OCRFactoryManager and writes validated values into the slot of the matching field. On the copy
 * path, CopyDocument or CopyDocumentForQueue resolve the destination and run the checks.
 * CopyDocumentData then gives each document its own connection and transaction in DbConn and
 * Trans, and CopyObject builds the new document and re-posts the annotations.
 * insertPasteDocumentData fills the shared typedDS with page-info, page-detail and auxiliary rows
 * from copyPastePageData and copyPasteAuxData; these share one array of new file IDs and are
 * inserted together.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DORLERIA.FortisBlue.OCRServiceFactory;
using w = DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;


namespace DORLERIA.Fortis.OAL.Internal
{
    public partial class Document : TypedObjectBase
    {
        public w.DocumentResults DocumentCaptureTemplateOCRRun(w.PageTemplate[] pageTemplates, bool isImport, w.Type type = null)
        {
            w.DocumentResults result = new w.DocumentResults();

            // The result from Get replaces the freshly built object. Everything below reads
            // Documents[0], its RenderedImages and its PageCount from it, so Get must return at
            // least one document.
            result = Get(true, true, true);

            // A supplied type overrides the loaded document's field definitions. Zones are then
            // matched against that type's field IDs, and FieldData is sized to its field count.
            if (type != null)
            {
                result.TypeID = type.ID;
                result.TypeName = type.Name;
                result.Fields = type.Fields;
                result.FieldGroups = type.FieldGroups;
            }

            // Every field index k needs a FieldData slot before zones are read, because matches
            // write FieldData[k] directly. Values already present are kept.
            if (result.Fields != null && result.Fields.Length > 0)
            {
                if (result.Documents[0].FieldData == null || result.Documents[0].FieldData.Length == 0)
                {
                    // With no existing data, each field starts as an empty string rather than
                    // null.
                    result.Documents[0].FieldData = new object[result.Fields.Length];
                    for (int i = 0; i < result.Fields.Length; ++i)
                    {
                        result.Documents[0].FieldData[i] = "";
                    }
                }
                else if (result.Documents[0].FieldData.Length < result.Fields.Length)
                {
                    // Array.Resize keeps the existing values and leaves the new tail null, so only
                    // the tail is filled. Example: 3 stored values and 5 fields give oldLength 3,
                    // and indexes 3 and 4 become "".
                    object[] fieldData = result.Documents[0].FieldData;
                    int oldLength = fieldData.Length;
                    Array.Resize(ref fieldData, result.Fields.Length);
                    for (int i = oldLength; i < fieldData.Length; ++i)
                    {
                        fieldData[i] = "";
                    }
                    result.Documents[0].FieldData = fieldData;
                }
            }

            // File names in RenderedImages.Files are joined to this directory with a backslash.
            string imageDir = result.Documents[0].RenderedImages.DocumentPath + "\\";
            // Templates are handled in array order, and the loop stops at the first one whose page
            // is past PageCount. Example: with PageCount 3 and templates for pages 1, 4 and 2, the
            // page 2 template never runs.
            for (int i = 0; i < pageTemplates.Length; ++i)
            {
                if (pageTemplates[i].PageNumber > result.Documents[0].PageCount)
                {
                    break;
                }

                // PageNumber is one-based and Files is zero-based, so page 1 reads Files[0].
                int imageNum = pageTemplates[i].PageNumber - 1;
                if (pageTemplates[i].Zones != null && pageTemplates[i].Zones.Length > 0)
                {
                    for (int j = 0; j < pageTemplates[i].Zones.Length; ++j)
                    {
                        // Each zone's position plus size becomes edge coordinates. Example: XPos
                        // 100 with Width 50 gives left 100 and right 150; YPos 20 with Height 30
                        // gives top 20 and bottom 50.
                        string imageFile = imageDir + result.Documents[0].RenderedImages.Files[imageNum];
                        int left = pageTemplates[i].Zones[j].XPos;
                        int top = pageTemplates[i].Zones[j].YPos;
                        int right = pageTemplates[i].Zones[j].XPos + pageTemplates[i].Zones[j].Width;
                        int bottom = pageTemplates[i].Zones[j].YPos + pageTemplates[i].Zones[j].Height;
                        Guid fieldID = pageTemplates[i].Zones[j].FieldID;
                        int zoneType = pageTemplates[i].Zones[j].ZoneType;
                        int readInDir = pageTemplates[i].Zones[j].ReadInDir;
                        // ZoneType 0 runs text OCR, 1 runs a barcode read with an empty type and 2
                        // runs a MICR read with the fixed type "E13B". Any other value leaves
                        // zoneData as "", and "" then goes through validation like read text.
                        string zoneData = "";
                        if (zoneType == 0)
                        {
                            zoneData = OCRFactoryManager.OcrZone(imageFile, left, top, right, bottom, readInDir);
                        }
                        else if (zoneType == 1)
                        {
                            zoneData = OCRFactoryManager.OcrBarcodeZone("", imageFile, left, top, right, bottom, readInDir);
                        }
                        else if (zoneType == 2)
                        {
                            zoneData = OCRFactoryManager.OcrMICRZone("E13B", imageFile, left, top, right, bottom, readInDir);
                        }

                        // Only the first field whose ID equals the zone's FieldID receives the
                        // value. A zone whose FieldID matches no field is read and then dropped.
                        if (result.Fields != null && result.Fields.Length > 0)
                        {
                            for (int k = 0; k < result.Fields.Length; ++k)
                            {
                                if (result.Fields[k].ID == fieldID)
                                {
                                    // The field's type and its size, date and real limits are
                                    // gathered into a DataField so IsValidFieldValue gets them
                                    // together with the raw zone text and the field's format mask.
                                    DataField dataField = new DataField();
                                    dataField.useMinMax = result.Fields[k].UseMinMax;
                                    dataField.dataType = result.Fields[k].DataType;
                                    dataField.minSize = result.Fields[k].MinSize;
                                    dataField.maxSize = result.Fields[k].MaxSize;
                                    dataField.minDate = result.Fields[k].MinDate;
                                    dataField.maxDate = result.Fields[k].MaxDate;
                                    dataField.minReal = result.Fields[k].MinReal;
                                    dataField.maxReal = result.Fields[k].MaxReal;

                                    // A rejected value blanks the slot, overwriting any earlier
                                    // content, and ends the field search for this zone.
                                    if (!IsValidFieldValue(dataField, zoneData, result.Fields[k].FormatMask))
                                    {
                                        result.Documents[0].FieldData[k] = "";
                                        break;
                                    }
                                    else
                                    {
                                        // Date fields first hold the raw text. The mask is
                                        // normalized next and the text is then parsed into a
                                        // DateTime.
                                        if (dataField.dataType == "Date" || dataField.dataType == "Date/Time")
                                        {
                                            result.Documents[0].FieldData[k] = zoneData;
                                            // An empty mask becomes the current culture's short
                                            // date pattern, with the long time pattern appended
                                            // for "Date/Time". Under en-US that gives "M/d/yyyy
                                            // h:mm:ss tt". A non-empty mask is converted by
                                            // StringUtils.ConvertPHPToNet. In both cases the
                                            // result is written back into Fields[k], so the
                                            // returned fields carry the mask that was used.
                                            if (result.Fields[k].FormatMask == "")
                                            {
                                                result.Fields[k].FormatMask = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                                                if (dataField.dataType == "Date/Time")
                                                {
                                                    result.Fields[k].FormatMask = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                                                }
                                            }
                                            else
                                            {
                                                result.Fields[k].FormatMask = StringUtils.ConvertPHPToNet(result.Fields[k].FormatMask);
                                            }
                                            // OCR line breaks ("\r\n") are stripped before
                                            // parsing. ParseExact is tried with the mask first; if
                                            // it throws, DateTime.Parse attempts free-form
                                            // parsing, and a failure there leaves the method with
                                            // an exception.
                                            try
                                            {
                                                result.Documents[0].FieldData[k] = DateTime.ParseExact(zoneData.Replace("\r\n", ""), result.Fields[k].FormatMask, null);
                                            }
                                            catch (Exception)
                                            {
                                                result.Documents[0].FieldData[k] = DateTime.Parse(zoneData.Replace("\r\n", ""));
                                            }

                                            // For imports the DateTime object stays in FieldData.
                                            // Otherwise it is turned back into text with the same
                                            // mask, so callers see a string in the field's format.
                                            if (isImport)
                                            {
                                                break;
                                            }

                                            result.Documents[0].FieldData[k] = ((DateTime)result.Documents[0].FieldData[k]).ToString(result.Fields[k].FormatMask);
                                        }
                                        else
                                        {
                                            // Non-date values are stored as the raw OCR text,
                                            // including any line breaks.
                                            result.Documents[0].FieldData[k] = zoneData;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        //S2K10000000000061 - OCR Zone when Scan is Select Page
        public string OCRZone(int left, int top, int right, int bottom, int pageNum)
        {
            string OCRResult;
            // Get receives pageNum as both range arguments, and only Files[0] of its result is
            // read. The requested page must therefore be the first rendered file. Text OCR runs
            // with read direction 0.
            w.DocumentResults docResult = Get(true, false, true, pageNum, pageNum);
            string imagePath = docResult.Documents[0].RenderedImages.DocumentPath + "\\" + docResult.Documents[0].RenderedImages.Files[0];
            OCRResult = OCRFactoryManager.OcrZone(imagePath, left, top, right, bottom, 0);
            return OCRResult;
        }

        //S2K10000000000063 - MICR OCR Full page when SCAN is Select Page
        public string MICRFullPage(int pageNum, string type)
        {
            string OCRResult;
            // The page image is located the same way as in OCRZone, and the caller's type string
            // is passed unchanged to the full-page MICR read.
            w.DocumentResults docResult = Get(true, false, true, pageNum, pageNum);
            string imagePath = docResult.Documents[0].RenderedImages.DocumentPath + "\\" + docResult.Documents[0].RenderedImages.Files[0];
            OCRResult = OCRFactoryManager.OcrMICRFullPage(type, imagePath);
            return OCRResult;
        }

        //S2K10000000000065 - MICR OCR Zone when SCAN is Select Page
        public string MICRZone(int left, int top, int right, int bottom, int pageNum, string type)
        {
            string OCRResult;
            // The page is located as in OCRZone; the MICR read is limited to the given rectangle
            // with read direction 0.
            w.DocumentResults docResult = Get(true, false, true, pageNum, pageNum);
            string imagePath = docResult.Documents[0].RenderedImages.DocumentPath + "\\" + docResult.Documents[0].RenderedImages.Files[0];
            OCRResult = OCRFactoryManager.OcrMICRZone(type, imagePath, left, top, right, bottom, 0);
            return OCRResult;
        }

        //S2K10000000000067 - Barcode OCR Full page when SCAN is Select Page
        public string BarcodeFullPage(int pageNum, string type)
        {
            string OCRResult;
            // The page is located as in OCRZone; the caller's type string is passed unchanged to
            // the full-page barcode read.
            w.DocumentResults docResult = Get(true, false, true, pageNum, pageNum);
            string imagePath = docResult.Documents[0].RenderedImages.DocumentPath + "\\" + docResult.Documents[0].RenderedImages.Files[0];
            OCRResult = OCRFactoryManager.OcrBarcodeFullPage(type, imagePath);
            return OCRResult;
        }

        //S2K10000000000069 - Barcode OCR Zone when SCAN is Select Page
        public string BarcodeZone(int left, int top, int right, int bottom, int pageNum, string type)
        {
            string OCRResult;
            // The page is located as in OCRZone; the barcode read is limited to the given
            // rectangle with read direction 0.
            w.DocumentResults docResult = Get(true, false, true, pageNum, pageNum);
            string imagePath = docResult.Documents[0].RenderedImages.DocumentPath + "\\" + docResult.Documents[0].RenderedImages.Files[0];
            OCRResult = OCRFactoryManager.OcrBarcodeZone(type, imagePath, left, top, right, bottom, 0);
            return OCRResult;
        }

        /// <summary>
        /// Retrieve the Plain text of the rendered Link (url) file
        /// </summary>
        /// <param name="FileName">Full path and filename to the Rendered Link (url) file</param>
        /// <returns></returns>
        private string GetFileContents(string FileName)
        {
            // The whole file is read as text through a StreamReader, which defaults to UTF-8 and
            // honours a byte-order mark. A missing or unreadable file raises the exception from
            // the FileStream constructor to the caller.
            System.IO.StreamReader sr = null;
            StringBuilder sb = new StringBuilder();

            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(FileName, FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(fs);

                sb.Append(sr.ReadToEnd());

                // The stream is closed explicitly only when the read succeeds. The finally block
                // closes the reader whenever it was created, including when ReadToEnd throws.
                if (fs != null) fs.Close();
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Is the passed mime type an imaging type
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        private bool isImageType(string mimeType)
        {
            bool retVal = false;

            // Matching is exact and case-sensitive against a fixed list. Null, "IMAGE/JPEG" or
            // "image/png" all fall through and return false; only the "image/x-png" spelling
            // counts.
            switch (mimeType)
            {
                case "image/bmp":
                case "image/tiff":
                case "image/gif":
                case "image/g3fax":
                case "image/x-pict":
                case "image/x-cmx":
                case "image/cgm":
                case "image/jpeg":
                case "image/x-xbitmap":
                case "image/x-xpixmap":
                case "image/x-cals":
                case "image/x-png":
                case "image/x-portable-bitmap":
                case "image/x-portable-graymap":
                case "image/x-portable-pixmap":
                case "image/x-ms-bmp":
                case "image/vnd.dwg":
                    retVal = true;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Copy an array of objects (given their GUID) to a specified folder.
        /// User is responsible for checkin and commit.
        /// Copies all version data within the document except the associated user permissions.
        /// An error will be thrown if the folder doesn't exist or the user doesn't have permission.
        /// </summary>
        /// <param name="documentIDs">the object id</param>
        /// <param name="sourceFolderID">the source folder id</param>
        /// <param name="destFolderID">the destination folder id</param>
        /// <param name="destDBID">the destination database id</param>
        /// <returns></returns>
        public bool CopyDocument(Guid[] documentIDs, Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, bool MoveFiles)
        {
            bool fileMoveException = false;
            ArrayList copiedFiles = new ArrayList();

            // An empty destination folder is replaced by the destination database's own folder ID,
            // taken from a Folder built over that database.
            if (destFolderID.Equals(Guid.Empty))
            {
                Database inbDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, DB.User);
                Folder inb = new Folder(inbDB);
                destFolderID = inb.GetDatabaseFolderID();
            }

            // The destination type is looked up by this document's typeID in the destination
            // database. TestSetFieldsInDocType is later run against it before any data is written.
            Database destDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, DB.User);
            FortisType type = TypeFactory.GetFactory().GetType(destDB, typeID);
            Document doc = new Document(destDB);
            doc.CreateType(type);

            ContainerBase containerBase;
            // The inbox database takes an Inboxes container and every other database a Folder.
            // TestFolderAdd runs its check on that container before anything is copied.
            if (destDB.ID == InboxFactory.GetInboxDatabaseID())
            {
                containerBase = new Inboxes(destDB, destFolderID);
            }
            else
            {
                containerBase = new Folder(destDB, destFolderID);
            }

            TestFolderAdd(containerBase);
            TestSetFieldsInDocType(type);
            // Page file failures reported by CopyDocumentData become an OALSafeException with
            // localized text. Whenever this method returns, it therefore returns true.
            CopyDocumentData(documentIDs, sourceFolderID, destFolderID, destDBID, failureOptions, copiedFiles, MoveFiles, out fileMoveException);
            if (fileMoveException)
            {
                throw new OALSafeException(rsMgr.GetText("documentCopyErrors"));
            }

            return !fileMoveException;
        }

        /// <summary>
        /// Takes the same steps as CopyDocument, but checks the container before loading the type
        /// and passes the user through to CopyDocumentData. Any exception goes to
        /// LogManager.LogErrorWithReThrow, and false is returned only if that call returns.
        /// </summary>
        public bool CopyDocumentForQueue(Guid[] documentIDs, Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, bool MoveFiles, w.User user = null)
        {
            bool fileMoveException = false;
            try
            {
                ArrayList copiedFiles = new ArrayList();

                //NOTE: WNUG-1259, support destFolderID not exist
                if (destFolderID.Equals(Guid.Empty))
                {
                    Database inbDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, DB.User);
                    Folder inb = new Folder(inbDB);
                    destFolderID = inb.GetDatabaseFolderID();
                }

                Database destDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, DB.User);

                ContainerBase containerBase;
                if (destDB.ID == InboxFactory.GetInboxDatabaseID())
                {
                    containerBase = new Inboxes(destDB, destFolderID);
                }
                else
                {
                    containerBase = new Folder(destDB, destFolderID);
                }
                TestFolderAdd(containerBase);

                FortisType type = TypeFactory.GetFactory().GetType(destDB, typeID);
                TestSetFieldsInDocType(type);

                CopyDocumentData(documentIDs, sourceFolderID, destFolderID, destDBID, failureOptions, copiedFiles, MoveFiles, out fileMoveException, user);
                if (fileMoveException)
                {
                    throw new OALSafeException(rsMgr.GetText("documentCopyErrors"));
                }

                return !fileMoveException;
            }
            catch (Exception e)
            {
                LogManager.LogErrorWithReThrow(e);
                return false;
            }
        }

        /// <summary>
        /// Copy Document Data
        /// </summary>
        /// <param name="documentIDs">Source Document IDs</param>
        /// <param name="sourceFolderID">Source Folder ID</param>
        /// <param name="destFolderID">Destination Folder ID</param>
        /// <param name="destDBID">Destination Database</param>
        /// <param name="failureOptions">Failure Options</param>
        /// <param name="copiedFiles">Copied Files</param>
        /// <param name="MoveFiles">Move or Copy</param>
        /// <param name="fileMoveException">File Move Exception</param>
        private void CopyDocumentData(Guid[] documentIDs, Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, ArrayList copiedFiles, bool MoveFiles, out bool fileMoveException, w.User user = null)
        {
            // The failure counter is shared across all documents and never reset. Once any file
            // copy fails, the flag stays true for every later document. Example: document 1 copies
            // cleanly, document 2 has one failed file, so the counter becomes 1 and the flag is
            // set.
            fileMoveException = false;
            Database destDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, DB.User);
            int fileCopyException = 0;

            foreach (Guid objectID in documentIDs)
            {
                // Each document gets a fresh connection and its own transaction. Trans is set
                // before CopyObject so that a same-database copy writes its rows inside this
                // transaction.
                DbConn = getConnFromHelper(false);
                IDbTransaction trans = DbConn.BeginTransaction();
                try
                {
                    Trans = trans;

                    Guid newID = CopyObject(objectID, destFolderID, destDB, failureOptions, MoveFiles, copiedFiles, ref fileCopyException);

                    // Audit and commit happen only when a user is present and the copy produced an
                    // ID. In any other case the transaction is disposed without Commit.
                    if (DB.User != null && newID != Guid.Empty)
                    {
                        // Despite the names, docSource holds the new copy in the destination
                        // database and docDest holds the original.
                        Document docSource = DocumentFactory.GetFactory().GetDocument(destDB, newID);
                        Document docDest = DocumentFactory.GetFactory().GetDocument(DB, objectID);

                        try
                        {
                            string[] xMLAddtlValues = new string[0];
                            string[] xMLOldValues = new string[0];
                            string[] xMLNewValues = new string[0];

                            // The original gets a PropertyChanged audit entry carrying the
                            // localized "CopiedTo" text and the copy's path as its old value. The
                            // copy gets a Created entry.
                            xMLAddtlValues = new string[] { rsMgr.GetText("CopiedTo") };
                            xMLOldValues = new string[] { docSource.GetPath() };

                            docDest.AuditDBEvent(w.ObjectTypes.Document, docDest.GetPath(), xMLAddtlValues, xMLOldValues, xMLNewValues, w.AuditEvent.PropertyChanged, true);
                            docSource.AuditDBEvent(w.ObjectTypes.Document, docSource.GetPath(), null, null, null, w.AuditEvent.Created, true);

                            trans.Commit();
                        }
                        catch (Exception e)
                        {
                            // A failed audit or commit rolls back this document's transaction and
                            // is only logged. The loop then goes on with the next document.
                            trans.Rollback();
                            LogManager.LogError(e);
                        }
                    }
                }
                finally
                {
                    if (trans != null)
                    {
                        trans.Dispose();
                    }
                }
                // The connection is closed after each document, and DbConn is replaced on the next
                // pass.
                DbConn.Close();
                if (fileCopyException > 0)
                {
                    fileMoveException = true;
                }
            }
        }

        /// <summary>
        /// Copies a document from one folder to another. Can copy to destination database.
        /// </summary>
        /// <param name="documentID">the object id</param>
        /// <param name="destFolderID">the destination folder id</param>
        /// <param name="destDB">destination folder database</param>
        /// <param name="failureOptions">what to do when there is no matching destination folder</param>
        /// <param name="MoveFiles">move or copy the files</param>
        /// <param name="copiedFiles">copied file collection for efficiency</param>
        /// <param name="iError">error indicator</param>
        /// <returns></returns>
        private Guid CopyObject(Guid documentID, Guid destFolderID, Database destDB, MultiSelectOptions failureOptions, bool MoveFiles, ArrayList copiedFiles, ref int iError)
        {
            Document newDoc, copyFromDoc;
            bool isCopyStructure;
            Guid newDocId;
            try
            {
                ObjectSecurity newObjsecurity = new ObjectSecurity(DB, false);
                Folder destFolder = new Folder(destDB, destFolderID);

                newDoc = new Document(destDB);
                // The source document is loaded from this database and must pass TestDocumentCopy
                // before any destination rows are created.
                copyFromDoc = DocumentFactory.GetFactory().GetDocument(DB, documentID);
                copyFromDoc.TestDocumentCopy();

                // isCopyStructure is true whenever the target folder differs from the folder this
                // Document instance belongs to.
                isCopyStructure = (destFolderID != containerID);

                // Within a single database, the new document joins the caller's connection and
                // transaction, so its rows commit or roll back with the audit entries. Across
                // databases it uses its own.
                if (DB.ID == destDB.ID)
                {
                    newDoc.DbConn = DbConn;
                    newDoc.Trans = Trans;
                }

                // The source's type, ACL, data and page dataset are indexed into the destination.
                // Page file failures are added to iError by reference so the caller can raise its
                // flag.
                newDocId = newDoc.IndexExistingDocumentCopy(destFolderID, DB, copyFromDoc.TypeID, copyFromDoc.ACL_ID, copyFromDoc.Data, copyFromDoc.PageDataSet(), MoveFiles, failureOptions, copiedFiles, false, isCopyStructure, ref iError, GetFilePaths());

                // Annotations are rebuilt page by page, keeping each Page value and each
                // annotation's Data. Every ID is set to Guid.Empty so that SetAnnotations stores
                // them as new annotations rather than pointing at the source's.
                var pageAnnotations = copyFromDoc.GetAnnotations(0, 0);

                //S2K10000000000163 - Recreate new output to copy annotation ID
                var newPageAnnotations = new w.PageAnnotations[pageAnnotations.Length];

                var countPage = 0;
                foreach (var pa in pageAnnotations)
                {
                    var newPageAnnotation = new w.PageAnnotations();
                    newPageAnnotation.Page = pa.Page;
                    newPageAnnotation.Annotations = new w.Annotation[pa.Annotations.Length];
                    var countAnnotation = 0;
                    foreach (var a in pa.Annotations)
                    {
                        var annotation = new w.Annotation();
                        annotation.ID = Guid.Empty;
                        annotation.Data = a.Data;
                        newPageAnnotation.Annotations[countAnnotation] = annotation;
                        countAnnotation++;
                    }

                    newPageAnnotations[countPage] = newPageAnnotation;
                    countPage++;
                }

                //NOTE: WNUG-1343, S2K95 only copy annotation data and save for the first version
                var newCopyDoc = DocumentFactory.GetFactory().GetDocument(destDB, newDocId);
                // The copy is loaded again by its new ID and, within one database, joined to the
                // same transaction before its annotations are saved.
                if (DB.ID == destDB.ID )
                {
                    newCopyDoc.DbConn = DbConn;
                    newCopyDoc.Trans = Trans;
                }

                newCopyDoc.SetAnnotations(newPageAnnotations, false);
            }
            catch (Exception e)
            {
                // Errors are logged with code "DOC:131" through LogErrorWithReThrow. iError is set
                // to 1 and Guid.Empty returned only if that call returns.
                LogManager.LogErrorWithReThrow(new OALException(e), "DOC:131");
                iError = 1;
                return Guid.Empty;
            }

            return newDocId;
        }

        /// <summary>
        /// Follows the same steps as CopyObject, with two differences: the new document is never
        /// joined to this instance's connection or transaction, and the copy may be queued for
        /// full-text processing once its annotations are saved.
        /// </summary>
        private Guid CopyObjectAndReturnID(Guid documentID, Guid destFolderID, Database destDB, MultiSelectOptions failureOptions, bool MoveFiles, ArrayList copiedFiles, ref int iError)
        {
            Document newDoc, copyFromDoc;
            bool isCopyStructure;
            Guid newDocId;
            try
            {
                ObjectSecurity newObjsecurity = new ObjectSecurity(DB, false);
                Folder destFolder = new Folder(destDB, destFolderID);

                newDoc = new Document(destDB);
                copyFromDoc = DocumentFactory.GetFactory().GetDocument(DB, documentID);
                copyFromDoc.TestDocumentCopy();

                isCopyStructure = (destFolderID != containerID);

                newDocId = newDoc.IndexExistingDocumentCopy(destFolderID, DB, copyFromDoc.TypeID, copyFromDoc.ACL_ID, copyFromDoc.Data, copyFromDoc.PageDataSet(), MoveFiles, failureOptions, copiedFiles, false, isCopyStructure, ref iError, GetFilePaths());

                var pageAnnotations = copyFromDoc.GetAnnotations(0, 0);

                //S2K10000000000163 - Recreate new output to copy annotation ID
                var newPageAnnotations = new w.PageAnnotations[pageAnnotations.Length];

                var countPage = 0;
                foreach (var pa in pageAnnotations)
                {
                    var newPageAnnotation = new w.PageAnnotations();
                    newPageAnnotation.Page = pa.Page;
                    newPageAnnotation.Annotations = new w.Annotation[pa.Annotations.Length];
                    var countAnnotation = 0;
                    foreach (var a in pa.Annotations)
                    {
                        var annotation = new w.Annotation();
                        annotation.ID = Guid.Empty;
                        annotation.Data = a.Data;
                        newPageAnnotation.Annotations[countAnnotation] = annotation;
                        countAnnotation++;
                    }

                    newPageAnnotations[countPage] = newPageAnnotation;
                    countPage++;
                }

                //NOTE: WNUG-1343, S2K95 only copy annotation data and save for the first version
                var newCopyDoc = DocumentFactory.GetFactory().GetDocument(destDB, newDocId);
                newCopyDoc.SetAnnotations(newPageAnnotations, false);

                // Full-text queueing needs a type with Fulltext set and either a master copy or a
                // version string ending in "0". Example: "2.0" and "2.10" are queued, while "2.1"
                // is queued only if IsMaster is true.
                if (newCopyDoc.fortisType.Fulltext)
                {
                    if (newCopyDoc.IsMaster || newCopyDoc.VersionString.EndsWith("0"))
                    { 
                        AddItemToFullTextQueueNoActivity(newCopyDoc.DB.ID, newCopyDoc.ID);
                    }
                }

                return newDocId;
            }
            catch (Exception e)
            {
                LogManager.LogErrorWithReThrow(new OALException(e), "DOC:131");
                iError = 1;
                return Guid.Empty;
            }
        }    

        /// <summary>
        /// Insert the Document being copied into the new Document
        /// </summary>
        /// <param name="docACL"></param>
        /// <param name="sourceDB"></param>
        /// <param name="data"></param>
        /// <param name="pageData"></param>
        /// <param name="CopyFile"></param>
        /// <param name="failureOption"></param>
        /// <param name="copiedFiles"></param>
        /// <param name="isWorkingVersion"></param>
        /// <param name="isNewFolder"></param>
        /// <param name="iError"></param>
        /// <param name="filePaths"></param>
        /// <returns></returns>
        private Guid insertPasteDocumentData(Guid docACL, Database sourceDB, DataSet data, DataSet pageData, bool CopyFile, MultiSelectOptions failureOption, ArrayList copiedFiles, bool isWorkingVersion, bool isNewFolder, ref int iError, string[] filePaths)
        {
            // CreateType runs with the current fortisType before typedDS is cleared and filled.
            // The copied document's rows come from data, and its page and file rows come from
            // pageData.
            CreateType(fortisType);
            //The dataset for the copied document has been provided. It contains the FTBDocument and FTBPage info

            //Validate document data exists
            if (data.Tables.Count <= 0 || data.Tables[0].Rows.Count <= 0)
            {
                // Without at least one row in the first table there is nothing to copy, so the
                // copy stops with a localized IndexDocErr exception.
                throw new OALException(rsMgr.GetText("IndexDocErr"));
            }

            //clear before copy rows from source
            typedDS.Clear();

            bool newDocAndPage = true; //We need new document and page ID's if this is a new document, the copy document function always generates a new version as part of the new document logic

            typedDS.FTBDocument.Clear();

            DataTable[] dt = createTablesForInsert(data, newDocAndPage, true, isWorkingVersion, true, isNewFolder, filePaths);

            // One new file ID is made per page-info row. copyPastePageData and copyPasteAuxData
            // both read the same fileIds array by position, which links the new page, detail and
            // auxiliary rows to each other.
            DataTable ftbPageInfo = pageData.Tables[typedDS.FTBPageInfo.TableName];
            int recordCount = ftbPageInfo.Rows.Count;

            Guid[] fileIds = new Guid[recordCount];
            for (int i = 0; i < recordCount; ++i)
            {
                fileIds[i] = Guid.NewGuid();
            }

            // pageCopies counts page-info rows added and fileCopies counts auxiliary rows added.
            // Both are checked against the insert results below.
            int pageCopies = copyPastePageData(pageData, sourceDB, CopyFile, failureOption, copiedFiles, isWorkingVersion, ref iError, fileIds);
            int fileCopies = copyPasteAuxData(pageData, CopyFile, failureOption, copiedFiles, fileIds);

            // The insert order is the document tables from createTablesForInsert, then page info,
            // auxiliary files and page details. The recorded indexes find each table's result
            // count in that order.
            DataTable[] insertSourceTables = new DataTable[dt.Length + 3];
            int index = 0;

            //Add DataTables to DataTable[] array
            foreach (DataTable items in dt)
            {
                insertSourceTables[index++] = items;
            }

            int ftbPageInfoIndex = index;
            insertSourceTables[index++] = typedDS.FTBPageInfo;

            int ftbAuxFileIndex = index;
            insertSourceTables[index++] = typedDS.FTBAuxFile;

            insertSourceTables[index++] = typedDS.FTBPageDetails;

            // Success requires a count of 1 at results[0] and results[2], and at results[1] unless
            // this is a working version. The page-info and auxiliary counts must also equal the
            // rows built. Example: with 3 page rows built, results[ftbPageInfoIndex] must be 3.
            int[] results = InsertDataTableRecords(insertSourceTables);
            if (results[0] == 1)
            {
                if (isWorkingVersion || results[1] == 1)
                {
                    if (results[2] == 1 && results[ftbPageInfoIndex] == pageCopies && results[ftbAuxFileIndex] == fileCopies)
                    {
                        // The security record linking the new object ID to the source ACL is
                        // written on this instance's connection and transaction, so it shares the
                        // document insert's outcome.
                        ObjectSecurity objSecurity = new ObjectSecurity(DB);
                        objSecurity.DbConn = DbConn;
                        objSecurity.Trans = Trans;
                        objSecurity.AddSecurityRecord(ObjectID, docACL, Guid.Empty, DORLERIAObjectType.Document, UseSystemDatabase);
                        return ObjectID; //ID is set once the document gets inserted
                    }
                }
            }
            // Any count mismatch returns Guid.Empty instead of throwing, which leaves the caller
            // to treat the copy as not inserted.
            return Guid.Empty; //Did not successfully insert a new document record
        }

        //this method is used to create page data rows before copy/cut/paste
        private int copyPastePageData(DataSet pageData, Database sourceDB, bool CopyFile, MultiSelectOptions failureOption, ArrayList copiedFiles, bool isWorkingVersion, ref int fileCopyException, Guid[] fileID)
        {
            int pageCopies = 0;
            int fileIdSequence = 0;
            // With no page dataset, or one lacking the page-info table, no rows are built and 0 is
            // returned.
            if (pageData != null && pageData.Tables.Contains(typedDS.FTBPageInfo.TableName))
            {
                DataTable ftbPageInfo = pageData.Tables[typedDS.FTBPageInfo.TableName];

                Storage storage;
                Guid storeageId;
                string storagePath;
                Storage sourceStorage;

                DataTable ftbPageDetails = pageData.Tables[typedDS.FTBPageDetails.TableName];

                // Each source page row becomes one new page-info row, taking its file ID from
                // fileID at the same position.
                foreach (DataRow ftbPageInfoRow in ftbPageInfo.Rows)
                {
                    //copy to unarchival storage if can't find archival space
                    storage = new Storage(DB, Container.UnCachedArchivalStorageID);
                    // Copies go to this document's container's uncached archival storage. A move
                    // instead points at the source row's storage ID and path, and
                    // CreateStorageLocation registers that same ID and path in this database.
                    storeageId = storage.ID;
                    storagePath = storage.Path;

                    if (!CopyFile)
                    {
                        // Get source StorageID and Path 
                        sourceStorage = new Storage(sourceDB, (System.Guid)ftbPageInfoRow[typedDS.FTBPageInfo.StorageIDColumn.ColumnName]);
                        storagePath = sourceStorage.Path;
                        storeageId = sourceStorage.ID;
                        //create new storage with same ID, if it doesn't exist
                        storage.CreateStorageLocation(sourceStorage.ID, storagePath);
                    }

                    // The storage directory must exist or be creatable before any row or file
                    // refers to it.
                    if (!this.CreatePath(storagePath))
                    {
                        throw new OALException(string.Format(rsMgr.GetText("StoPathCrtFailure"), storage.Path));
                    }
                    //Get all pageInfo data values
                    fileType = null;
                    // fileType is an instance field and is reset before each row, because it is
                    // assigned only when the row's FileType column holds a value.
                    string captureFileName = null;
                    string fileName = (string)ftbPageInfoRow[typedDS.FTBPageInfo.FileNameColumn.ColumnName];
                    // A copy gets a new file name made of a 32-digit hex GUID plus the original
                    // extension, such as "page.tif" becoming 32 hex characters followed by ".tif".
                    // A move keeps the source name.
                    string thisFileName = CopyFile ? Guid.NewGuid().ToString("N") + Path.GetExtension(fileName) : (string)ftbPageInfoRow[typedDS.FTBPageInfo.FileNameColumn.ColumnName];
                    int pageNo = (int)ftbPageInfoRow[typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName];
                    int numOfPages = (int)ftbPageInfoRow[typedDS.FTBPageInfo.NumberOfPagesColumn.ColumnName];
                    int storageType = (int)ftbPageInfoRow[typedDS.FTBPageInfo.StorageTypeColumn.ColumnName];
                    Int16 captureSource = (Int16)ftbPageInfoRow[typedDS.FTBPageInfo.CaptureSourceColumn.ColumnName];
                    if (ftbPageInfoRow[typedDS.FTBPageInfo.CaptureFileNameColumn.ColumnName] != DBNull.Value)
                    {
                        captureFileName = (string)ftbPageInfoRow[typedDS.FTBPageInfo.CaptureFileNameColumn.ColumnName];
                    }
                    if (ftbPageInfoRow[typedDS.FTBPageInfo.FileTypeColumn.ColumnName] != DBNull.Value)
                    {
                        fileType = (string)ftbPageInfoRow[typedDS.FTBPageInfo.FileTypeColumn.ColumnName];
                    }
                    bool isRendered = (bool)ftbPageInfoRow[typedDS.FTBPageInfo.RenderedFileTypeColumn.ColumnName];

                    // New rows carry this document's versionID, so they belong to the version
                    // being inserted.
                    typedDS.FTBPageInfo.AddFTBPageInfoRow(fileID[fileIdSequence], storeageId, versionID, thisFileName, pageNo, numOfPages, storageType, captureSource, captureFileName, fileType, isRendered);

                    if (CopyFile)
                    {
                        // The source file is found through the row's StoragePath column. The
                        // destination sits in the archival storage chosen above under the new
                        // name.
                        string sourceFile = (string)ftbPageInfoRow["StoragePath"] + "\\" + fileName;
                        string destFile = storage.Path + "\\" + thisFileName;

                        try
                        {
                            // A copyFile result of false counts one failure and goes on. An
                            // exception aborts the whole loop under MultiSelectOptions.Always, and
                            // under any other option it is logged and counted.
                            if (!page.copyFile(copiedFiles, sourceFile, destFile))
                            {
                                fileCopyException = fileCopyException + 1;
                            }
                        }
                        catch (Exception e)
                        {
                            if (failureOption == MultiSelectOptions.Always)
                            { throw new Exception("FileMoveException"); }
                            else
                            {
                                LogManager.LogError(e.Message);
                                fileCopyException = fileCopyException + 1;
                            }
                        }
                    }

                    //Get associated File Details
                    DocumentDS.FTBPageDetailsRow[] drFileDetails
                        = (DocumentDS.FTBPageDetailsRow[])ftbPageDetails.Select(typedDS.FTBPageDetails.FileIDColumn.ColumnName + "=" + FormatLiteral((Guid)ftbPageInfoRow[typedDS.FTBPageInfo.FileIDColumn.ColumnName]));

                    //Copy File Details
                    if (drFileDetails.Length > 0)
                    {
                        // Detail rows are matched by the source page's original FileID and
                        // re-added under the new file ID, keeping their page number and rotation.
                        for (int i = 0; i < drFileDetails.Length; i++)
                        {
                            int filePageNumber = drFileDetails[i].FilePageNumber;
                            Int16 rotationDegree = drFileDetails[i].RotationDegree;
                            typedDS.FTBPageDetails.AddFTBPageDetailsRow(versionID, fileID[fileIdSequence], filePageNumber, rotationDegree);
                        }
                    }

                    // Pages are counted even when their file copy failed, so the insert check
                    // compares rows rather than files.
                    pageCopies++;

                    fileIdSequence++;
                }
            }
            return pageCopies;
        }

        //this method is used to create auxiliary file data rows before copy/cut/paste
        private int copyPasteAuxData(DataSet pageData, bool CopyFile, MultiSelectOptions failureOption, ArrayList copiedFiles, Guid[] fileID)
        {
            int fileCopies = 0;
            int auxFileIdSequence = 0;
            // With no page dataset, or one lacking the auxiliary table, no rows are built and 0 is
            // returned.
            if (pageData != null && pageData.Tables.Contains(typedDS.FTBAuxFile.TableName))
            {
                DataTable ftbAuxFile = pageData.Tables[typedDS.FTBAuxFile.TableName];
                string storagePathColName = page.StoragePathColName;

                string storagePath;
                Storage storage;
                Guid storageId;

                foreach (DataRow ftbAuxFileRow in ftbAuxFile.Rows)
                {
                    // Each auxiliary row's storage is resolved by its path. A path unknown in this
                    // database is registered as a new storage location.
                    storagePath = (string)ftbAuxFileRow[storagePathColName];

                    storage = new Storage(DB, Guid.Empty);
                    storageId = storage.GetIDFromPath(storagePath);
                    if (storageId == Guid.Empty)
                    {
                        storageId = storage.CreateStorageLocation(storagePath);
                    }
                    // Every auxiliary row gets a new ID of its own. No file is copied here; only
                    // the row is built.
                    Guid newFileId = Guid.NewGuid();

                    string fileName = (string)ftbAuxFileRow[typedDS.FTBAuxFile.FileNameColumn.ColumnName];
                    string captureFileName = (string)ftbAuxFileRow[typedDS.FTBAuxFile.CaptureFileNameColumn.ColumnName];
                    string relativeFolder = (string)ftbAuxFileRow[typedDS.FTBAuxFile.RelativeFolderColumn.ColumnName];

                    // The n-th auxiliary row is linked to fileID[n], the same ID given to the n-th
                    // page-info row.
                    typedDS.FTBAuxFile.AddFTBAuxFileRow(newFileId, storageId, fileID[auxFileIdSequence], fileName, captureFileName, relativeFolder);

                    fileCopies++;

                    auxFileIdSequence++;
                }
            }
            return fileCopies;
        }

        /// <summary>
        /// Copy All Documents from source folder to destination folder.
        /// </summary>
        /// <param name="sourceFolderID"></param>
        /// <param name="destFolderID"></param>
        /// <param name="destDBID"></param>
        /// <param name="failureOptions"></param>
        /// <param name="copiedFiles"></param>
        /// <param name="MoveFiles"></param>
        /// <param name="fileMoveException"></param>
        internal void CopyDocsInFolder(Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, ArrayList copiedFiles, bool MoveFiles, out bool fileMoveException)
        {
            fileMoveException = false;
            Database destDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, DB.User);
            // Version IDs in the source folder are copied one at a time, each through a fresh
            // Document on this database with its own error counter. copiedFiles is shared by every
            // copy.
            Guid[] objectIDs = GetVersionIDsInFolder(sourceFolderID);
            foreach (Guid id in objectIDs)
            {
                int iError = 0;
                Document doc = new Document(DB);
                doc.CopyObject(id, destFolderID, destDB, failureOptions, MoveFiles, copiedFiles, ref iError);
                // The first document whose files fail sets the flag and stops the loop. The
                // remaining documents are not copied.
                if (iError > 0)
                {
                    fileMoveException = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Copy All Documents from source folder to destination folder.
        /// </summary>
        /// <param name="sourceFolderID"></param>
        /// <param name="destFolderID"></param>
        /// <param name="destDBID"></param>
        /// <param name="failureOptions"></param>
        /// <param name="copiedFiles"></param>
        /// <param name="MoveFiles"></param>
        /// <param name="fileMoveException"></param>
        internal void CopyDocsInFolder(Guid sourceFolderID, Guid destFolderID, Guid destDBID, MultiSelectOptions failureOptions, ArrayList copiedFiles, bool MoveFiles, out bool fileMoveException, Guid activityID, UserGrp user)
        {
            fileMoveException = false;
            Database destDB = DatabaseFactory.GetFactory().GetDatabase(destDBID, DB.User);
            // Master version IDs are gathered here, and each document is queued for copying under
            // the activity and user instead of being copied directly.
            Guid[] objectIDs = GetMasterVersionIDsInFolder(sourceFolderID);
            foreach (Guid id in objectIDs)
            {
                QueueDocForCopy(id, destFolderID, activityID, user);
            }
            // The activity is closed only after every document has been queued. fileMoveException
            // stays false in this overload.
            QueueActivityClose(activityID);
        }
    }
}

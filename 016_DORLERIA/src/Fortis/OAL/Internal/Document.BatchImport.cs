/*
 * Imports documents into the current Document's type and folder, and also reads the audit field
 * and shapes query results into DocumentResults. Every import entry point first calls
 * setupCaptureBaseItems, which sets the container, type, owner and version fields that the later
 * import calls read. BatchImportDocuments picks one of four routes: a folder of image files goes
 * to batchImport; a PlanetPress folder goes to ImportPlanetPress for each XML or PDI file; a
 * folder of data files or a single data file goes to ImportDataAndDocuments, which chooses XML or
 * CSV parsing. Folder loops keep going when a file fails and throw one summary exception after the
 * loop. Single-file PlanetPress imports move or delete their data and document files through
 * cleanupIDD, both after success and after failure.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using System.IO;

using DORLERIA.FortisBlue;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.Server; //DataContracts.Results

using DORLERIA.FortisBlue.Server.DataContracts;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;
using ObjectAccessLayer;


namespace DORLERIA.Fortis.OAL.Internal
{
    public partial class Document : TypedObjectBase
	{
        #region Internal Methods
        /// <summary>
        /// Extract the audit field’s data from information read in earlier within the Document class.
        /// </summary>
        /// <returns>A string value of the Audit Field</returns>
        public string getAuditFieldData()
        {
            // 0)	Find out which column belongs to the auditField as it is defined in the type.
            // 1)	Turn the value to a string, NULL is a blank string
            FortisType lType = TypeFactory.GetFactory().GetType(DB, TypeID);
            // After the loop this still points at the matched field. It is read below only when
            // lViewField was found, so when nothing matches, the last field the loop visited is
            // never used.
            Field lFld = null;
            // Key of the entry whose field is bound to the type's audit field. Guid.Empty means no
            // field in lType.Fields carries that ID.
            Guid lViewField = Guid.Empty;
            // Stays an empty string when the type has no audit field, no field matches, or the
            // stored value is null or DBNull.
            string lRetVal = "";


            // A type with no audit field (Guid.Empty) skips all lookups and returns "".
            if (!lType.AuditFieldID.Equals(Guid.Empty))
            {
                // Iterate over the field entries until we get to the audit field ID
                foreach (DictionaryEntry fldEntry in lType.Fields)
                {
                    // The dictionary values are cast to Field, so every entry in lType.Fields must
                    // hold a Field.
                    lFld = (Field)fldEntry.Value;
                    if (lFld.DDFieldID.Equals(lType.AuditFieldID))
                    {
                        // The entry key is only tested against Guid.Empty; the value itself is
                        // read through lFld.ColumnViewName.
                        lViewField = (Guid)fldEntry.Key;
                        break;
                    }
                }

                if (!lViewField.Equals(Guid.Empty))
                {
                    // objectData is a DataSet.
                    // The first table contains the name/value pair field list.
                    DataSet lDS;

                    // Uses the instance's objectData, so the document's row must already have been
                    // loaded; only row 0 of table 0 is read.
                    lDS = objectData;
                    {
                        object retObj;
                        string tempFormat;

                        if (!lViewField.Equals(Guid.Empty))
                        {
                            // The column is found by the field's view column name, not by the Guid
                            // key found above.
                            retObj = lDS.Tables[0].Rows[0][lFld.ColumnViewName];
                            // DBNull from the database and a plain null are both reported as an
                            // empty string.
                            if ((retObj == DBNull.Value) || (retObj == null))
                            {
                                lRetVal = "";
                            }
                            else
                            {
                                // Types not handled below, such as text, keep this default
                                // ToString result; only the 255-character cap still applies to
                                // them.
                                lRetVal = retObj.ToString();

                                tempFormat = lFld.OutputFormatMask;
                                // Date and Date/Time values are formatted from a DateTime, never
                                // from the raw string.
                                if ((lFld.DataType == "Date") || (lFld.DataType == "Date/Time"))
                                {
                                    // The cast requires the column to hold a DateTime; any other
                                    // boxed type throws InvalidCastException here.
                                    DateTime lDate = (DateTime)retObj;
                                    if (string.IsNullOrEmpty(tempFormat))
                                    {
                                        if (lFld.DataType == "Date")
                                        {
                                            // With no mask, a Date field uses the current
                                            // culture's short date pattern, so the output depends
                                            // on the server thread's culture.
                                            tempFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                                        }
                                        else
                                        {
                                            // A Date/Time field with no mask joins the short date
                                            // and long time patterns with one space between them.
                                            tempFormat = (DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                                        }
                                    }
                                    else
                                    {
                                        // A stored mask is first converted by
                                        // StringUtils.ConvertPHPToNet before DateTime.ToString
                                        // reads it as a .NET format.
                                        tempFormat = StringUtils.ConvertPHPToNet(tempFormat);
                                    }

                                    lRetVal = lDate.ToString(tempFormat);
                                }
                                else if (lFld.DataType == "Currency" || lFld.DataType == "Decimal" || lFld.DataType == "Real Number")
                                {
                                    // Currency, Decimal and Real Number all go through double, so
                                    // very large decimals can lose precision when shown.
                                    double lDec;
                                    if (string.IsNullOrEmpty(tempFormat))
                                    {
                                        if (lFld.DataType == "Currency")
                                        {
                                            lDec = Convert.ToDouble(retObj);
                                            // The "C" format with the current culture adds the
                                            // culture's currency symbol and decimal places.
                                            lRetVal = lDec.ToString("C", System.Globalization.CultureInfo.CurrentCulture);
                                        }
                                        else
                                        {
                                            lDec = Convert.ToDouble(retObj);
                                            // A Decimal or Real Number with no mask uses double's
                                            // default ToString.
                                            lRetVal = lDec.ToString();
                                        }
                                    }
                                    else
                                    {
                                        // A mask is applied directly as a .NET numeric format
                                        // string; for these types no PHP conversion is done.
                                        lRetVal = Convert.ToDouble(retObj).ToString(tempFormat);
                                    }
                                }
                                else if (lFld.DataType == "Integer" || lFld.DataType == "Short Integer")
                                {
                                    if (string.IsNullOrEmpty(tempFormat))
                                    {
                                        // Convert.ToInt32 throws OverflowException for stored
                                        // values outside the Int32 range.
                                        int lInt = Convert.ToInt32(retObj);
                                        lRetVal = lInt.ToString();
                                    }
                                    else
                                    {
                                        lRetVal = Convert.ToInt32(retObj).ToString(tempFormat);
                                    }
                                }

                                // Doing this post formatting sometimes yeilds a lenght larger than allowed
                                if (lRetVal.Length > 255)
                                {
                                    // The formatted text is cut to its first 255 characters; for
                                    // example, a 300-character value keeps characters 0 to 254.
                                    lRetVal = lRetVal.Substring(0, 255);
                                }
                            }
                        }
                    }
                }
            }

            // Always returns a string, never null.
            return lRetVal;
        }
        /// <summary>
        /// Builds DocumentResults for the rows in dt. The type comes from the TypeID column of row
        /// 0, so dt needs at least one row and every row is treated as that type.
        /// </summary>
        private DocumentResults copyResults(DataSet ds, DataTable dt, int rowsToSkip)
        {
            // get the typeinfo and data
            Guid lTypeID = (Guid)dt.Rows[0][typedDS.fvw_DocumentSysColumns.TypeIDColumn.ColumnName];
            FortisType lType = TypeFactory.GetFactory().GetType(DB, lTypeID);
  
            // Field groups are passed on unfiltered; only the flat field list is reduced by view
            // permission.
            ArrayList lFieldGroupList = lType.AllFieldGroups;
  			ArrayList lFieldList = new ArrayList(); 
  			//Bug 5712:don't show non-viewable fields
            for (int i=0; i < lType.AllFields.Count; i++) 
            { 
            	Field fld = lType.AllFields[i] as Field; 
            	// Only fields whose ACL grants Field_View are kept, so hidden fields are left out
            	// of both the field info and the document data built from them.
            	if (fld.ACLPermissions.Field_View) 
            	{ 
            		lFieldList.Add(lType.AllFields[i]); 
            	} 
            } 

            // Calls CopyDocumentTypeResults with its default includeNonViewableFields of false.
            return CopyDocumentTypeResults(ds, dt, lFieldList, lFieldGroupList, lType, rowsToSkip);
        }

        /// <summary>
        /// Initialize the objects that will always be set for the capture functions.
        /// </summary>
        /// <param name="info"></param>
        private void setupCaptureBaseItems(CaptureBase info)
        {
            // The inbox database keeps its containers as inboxes; every other database uses
            // folders, and both are looked up by the same destination ID.
            if (DB.ID == InboxFactory.GetInboxDatabaseID())
            {
                container = InboxFactory.GetFactory().GetInbox(DB, info.DestinationFolderOrInboxID);
            }
            else
            {
                container = FolderFactory.GetFactory().GetFolder(DB, info.DestinationFolderOrInboxID);
            }
            // testAdd receives the container before its ID and storage are copied onto this
            // document.
            testAdd(container);

            // containerID and storageID come from the resolved container, not directly from the
            // capture info.
            containerID = container.ID;

            // 0)	Dependancies
            storageID = container.ArchivalStorageID;

            // The type is looked up again from info.TypeID, and CreateType builds this document's
            // type-specific data from it.
            fortisType = TypeFactory.GetFactory().GetType(DB, info.TypeID);
            typeID = fortisType.ID;
            CreateType(fortisType);

            // New captures start with no capture template and a fresh 8-byte row version.
            captureTemplate  = Guid.Empty;
            ObjectType = DORLERIAObjectType.Document;
            ObjectTimestamp = new Rowver(8);

            // 1)	Ownership
            originalOwnerID = OwnerID = DB.User.ID;

            // Each capture starts as version 1.0, marked as the master version.
            majorVersion = 1;		// Documents are created and inserted in version 1
            minorVersion = 0;
            master = true;
        }

        /// <summary>
        /// Prepares this document to take over sourceDoc under a new type. Container, capture
        /// template, ACL and version come from the source; type and owner are set fresh.
        /// </summary>
        private void setupChangeTypeItems(Document sourceDoc, Guid typeId)
        {
            // The container is resolved from the source document's containerID, using the same
            // inbox-or-folder rule as setupCaptureBaseItems.
            if (DB.ID == InboxFactory.GetInboxDatabaseID())
            {
                container = InboxFactory.GetFactory().GetInbox(DB, sourceDoc.containerID);
            }
            else
            {
                container = FolderFactory.GetFactory().GetFolder(DB, sourceDoc.containerID);
            }
            testAdd(container);
            containerID = container.ID;

            // Get all necessary pointers to type before creating it.
            storageID = container.ArchivalStorageID;
            fortisType = TypeFactory.GetFactory().GetType(DB, typeId);
            typeID = fortisType.ID;
            CreateType(fortisType);

            // The capture template is carried over, unlike a new capture, which clears it.
            captureTemplate = sourceDoc.captureTemplate;
            ObjectType = DORLERIAObjectType.Document;
            ObjectTimestamp = new Rowver(8);

            // Ownership moves to the current user even though the rest of the state is copied from
            // the source.
            originalOwnerID = OwnerID = DB.User.ID;

            // The source ACL ID is copied into a local variable because UpdateSecurityPolicyID
            // takes it by reference.
            Guid previousAclID = sourceDoc.ACL_ID;
            UpdateSecurityPolicyID(ref previousAclID);

            // Major and minor version numbers and the master flag are kept exactly as in the
            // source.
            majorVersion = sourceDoc.majorVersion;
            minorVersion = sourceDoc.minorVersion;
            master = sourceDoc.master;
        }
        #endregion Internal Methods
        #region Public Methods

        /// <summary>
        /// Shapes a result set into DocumentResults for one type. includeNonViewableFields is only
        /// passed through to copyDocumentData.
        /// </summary>
        internal DocumentResults CopyDocumentTypeResults(DataSet ds, DataTable dt, ArrayList fieldList, ArrayList fieldGroupList, FortisType type, int rowsToSkip, bool includeNonViewableFields = false)
        {
            DocumentResults results = new DocumentResults();

            // setup some constant information
            results.DatabaseID = type.DB.ID;
            results.TypeID = type.ID;
            results.TypeName = type.Name;

            // Fields and FieldGroups are filled first because copyDocumentData reads
            // results.FieldGroups in the next step.
            results.Fields = copyFieldInfo(dt, fieldList, type);
            results.FieldGroups = copyFieldGroupInfo(ds, fieldGroupList, type, true);
            results.Documents = copyDocumentData(ds, dt, fieldList, fieldGroupList, type, results.FieldGroups, 
                rowsToSkip, includeNonViewableFields);

            return results;
        }

        /// <summary>
        /// Bulk import of a set of documents in a certain path, a data file, a folder of data files
        /// or a folder of PlanetPress files.
        /// </summary>
        /// <param name="batchImportInfo">Batch import settings</param>
        /// <returns>Number of documents imported</returns>
        public int BatchImportDocuments(BatchImportInfo batchImportInfo)
        {
            // A null info object or an empty path is rejected before any container or type is
            // resolved.
            if ((batchImportInfo == null) || (batchImportInfo.PathOrDataFile == null) ||
                (batchImportInfo.PathOrDataFile.Length == 0))
            {
                throw new OALException(rsMgr.GetText("InvalidParameters"));
            }

            // Sets up the shared instance state once; the import routes below also repeat this
            // setup themselves.
            setupCaptureBaseItems(batchImportInfo);

            // This ID ties the thread log entries written by batchImport together; the other
            // routes do not use it.
            Guid batchImportThreadGuid = Guid.NewGuid();

            // A plain path that is neither a PlanetPress folder nor a data folder is a folder of
            // image files, imported through batchImport.
            if ((batchImportInfo.IsPath) && (!batchImportInfo.IsPlanetPress) && (!batchImportInfo.IsDataFolder))
            {
                BatchImportSettings batchImportThreadArgs = new BatchImportSettings();
                batchImportThreadArgs.threadGuid = batchImportThreadGuid;
                batchImportThreadArgs.importInfo = batchImportInfo;

                // An empty batch name is turned into null before the import starts.
                if (batchImportThreadArgs.importInfo.Name == "")
                {
                    batchImportThreadArgs.importInfo.Name = null;
                }

                // Runs batchImport on the calling thread and returns its count directly.
                return batchImport(batchImportThreadArgs);
            }
            else
            {
                int docsImported = 0;

                // One ImportDataAndDocsInfo is reused for every file in the folder; only DataFile
                // changes on each pass.
                ImportDataAndDocsInfo iddInfo = new ImportDataAndDocsInfo(batchImportInfo);
                if (batchImportInfo.IsPlanetPress)
                {
                    LicenseManager.HasPlanetPress();
                    // PlanetPress data files follow the document-file delete setting, so a
                    // descriptor and its archive file are either both deleted or both moved to
                    // backup.
                    iddInfo.DeleteDataFile = iddInfo.DeleteDocumentFiles;
                    List<string> ppFiles = new List<string>();
                    // XML and PDI descriptors are gathered from the top folder only; subfolders
                    // are not searched.
                    ppFiles.AddRange(Directory.GetFiles(batchImportInfo.PathOrDataFile, "*.xml"));
                    ppFiles.AddRange(Directory.GetFiles(batchImportInfo.PathOrDataFile, "*.pdi"));
                    
                    int failedFiles = 0;
                    foreach (string ppFileName in ppFiles)
                    {
                        // Path.Combine returns its second argument unchanged when that argument is
                        // already rooted, as the names from Directory.GetFiles are for an absolute
                        // folder.
                        string path = Path.Combine(batchImportInfo.PathOrDataFile, ppFileName);
                        // A PDI file is accepted by its extension alone, while an XML file must
                        // also have a Pdi root element.
                        bool isPDI = ppFileName.ToLower().EndsWith(".pdi");
                        if (isPDI || isPlanetPressXML(path))
                        {
                            iddInfo.DataFile = path;
                            try
                            {
                                // Each ImportPlanetPress call imports one document and returns 1
                                // on success.
                                docsImported += ImportPlanetPress(iddInfo, isPDI);
                            }
                            catch (Exception)
                            {
                                // A failed file is counted and the loop carries on with the next
                                // one; the file itself was already moved by cleanupIDD inside
                                // ImportPlanetPress.
                                failedFiles++;
                            }
                        }
                    }

                    // After the loop, any failure raises one exception whose message carries the
                    // number of documents that did import.
                    if (failedFiles > 0)
                    {
                        throw new OALSafeException(string.Format(rsMgr.GetText("MultiDocImportError"), docsImported));
                    }

                }
                else if (batchImportInfo.IsDataFolder)
                {
                    docsImported = 0;

                    int failedFiles = 0;
                    List<string> dataFiles = new List<string>();
                    // Only .xml and .csv files in the top folder are treated as data files.
                    dataFiles.AddRange(Directory.GetFiles(batchImportInfo.PathOrDataFile, "*.xml"));
                    dataFiles.AddRange(Directory.GetFiles(batchImportInfo.PathOrDataFile, "*.csv"));
                    foreach (string dataFileName in dataFiles)
                    {
                        iddInfo.DataFile = dataFileName;
                        try
                        {
                            docsImported += ImportDataAndDocuments(iddInfo);
                        }
                        catch (DataImportException diex)
                        {
                            failedFiles++;
                            // A DataImportException reports how many documents it imported before
                            // failing, and those are still added to the total.
                            docsImported += diex.DocumentsImported;
                        }
                        catch (Exception)
                        {
                            // Any other failure adds nothing to the count.
                            failedFiles++;
                        }
                    }

                    if (failedFiles > 0)
                    {
                        throw new OALSafeException(string.Format(rsMgr.GetText("MultiDocImportError"), docsImported));
                    }
                }
                else
                {
                    // A single data file is imported directly; its exceptions reach the caller
                    // unchanged.
                    iddInfo.DataFile = batchImportInfo.PathOrDataFile;
                    return ImportDataAndDocuments(iddInfo);
                }
                // Reached only by the two folder routes when no file failed.
                return docsImported;
            }
        }

        /// <summary>
        /// Tests whether an XML file is a PlanetPress descriptor by looking for a Pdi root element.
        /// </summary>
        private bool isPlanetPressXML(string path)
        {
            try
            {
                XPathDocument document;
                // DTD processing is ignored and no resolver is set, so external entities and DTDs
                // are not fetched while the file is parsed.
                using (XmlReader xmlReader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    document = new XPathDocument(xmlReader);
                }
                XPathNavigator docNav = document.CreateNavigator();
                // Only the root element counts: the absolute path /Pdi matches the document
                // element and nothing deeper.
                return !(docNav.SelectSingleNode("/Pdi") == null);
            }
            catch (Exception)
            {
                // Unreadable or malformed XML is reported as not PlanetPress, so the folder loop
                // skips the file instead of failing.
                return false;
            }
        }

        /// <summary>
        /// Imports every file in one folder as documents. It takes object and casts it to
        /// BatchImportSettings, so any other argument throws InvalidCastException, which is then
        /// logged and rethrown.
        /// </summary>
        private int batchImport(object settings)
        {
            List<Guid> importedDocGuids = new List<Guid>();
            List<string> failedFileImports = new List<string>();
            int docsImported = 0;
            bool anyFailedImports = false;
            try
            {
                BatchImportInfo batchImportInfo = ((BatchImportSettings)settings).importInfo;

                // The file search pattern isn't allowed to be an empty string, or it will give back all file
                // name and extensions as well as directory names.  If this is the case, it should really
                // be set to "*.*" to search for all files.
                if (batchImportInfo.SearchPattern.Trim() == string.Empty)
                {
                    batchImportInfo.SearchPattern = "*.*";
                }

                // Only files in the top folder are returned, with paths built from PathOrDataFile.
                string[] initialBatchImportFile = Directory.GetFiles(batchImportInfo.PathOrDataFile, batchImportInfo.SearchPattern);
                List<FileImportInfo> batchImportFiles = new List<FileImportInfo>();

                List<string> cleanupEncFiles = new List<string>();

                if (batchImportInfo.ImportPageSeperation != ImportPageSeperation.None)
                {
                    // When page separation is on, the count starts at the number of files found;
                    // the out argument of importDocumentsThread replaces it once that call
                    // returns.
                    docsImported = initialBatchImportFile.Length;
                }
                
                foreach (string singleFile in initialBatchImportFile)
                {
                    string fileToImport = singleFile;

                    try
                    {
                        // Decryption is attempted only when a password is set, and only for files
                        // whose lowercased extension is .fbenc.
                        if (!string.IsNullOrEmpty(batchImportInfo.DecryptPassword))
                        {
                            string tmpDecFile = string.Empty;
                            if (Path.GetExtension(fileToImport.ToLower()) == ".fbenc")
                            {
                                // On success the decrypted temporary file takes the place of the
                                // encrypted one for the rest of the import, and is recorded so it
                                // can be deleted afterwards.
                                if (AesEncryption.DecryptFile_Aes(fileToImport, out tmpDecFile, 
                                    batchImportInfo.DecryptPassword, true))
                                {
                                    fileToImport = tmpDecFile;
                                    cleanupEncFiles.Add(fileToImport);
                                }
                                // Something failed
                                else
                                {
                                    LogManager.LogError(string.Format("Filename: {0} failed to decrypt.  Batch Import Name: {1}",fileToImport, ((BatchImportSettings)settings).importInfo.BatchImportName));
                                    // A file that fails to decrypt is recorded by its original
                                    // path, so DeleteFilesOnImport leaves it on disk, and it is
                                    // counted in the summary error.
                                    failedFileImports.Add(singleFile);
                                    anyFailedImports = true;
                                    continue;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception during decryption is logged and handled the same way as a
                        // failed decryption.
                        LogManager.LogError(ex);
                        failedFileImports.Add(singleFile);
                        anyFailedImports = true;
                        continue;
                    }

                    string[] dummyDocuments;

                    // determine how many documents are being imported.
                    getDocments(fileToImport, out dummyDocuments);

                    string fullFileName = fileToImport;
                    string tmpFile = "";
                    // Despeckle or deskew works on a copy named like "scan.tif~<guid>~tmp.tif", so
                    // the source file is never changed.
                    if (batchImportInfo.ImageEnhancementSettings.Despeckle || batchImportInfo.ImageEnhancementSettings.Deskew)
                    {
                        tmpFile = fileToImport + "~" + Guid.NewGuid().ToString() + "~tmp" + Path.GetExtension(fileToImport).ToLower();
                        File.Copy(fileToImport, tmpFile);
                        fullFileName = tmpFile;
                    }

                    // The file name stored for the document is taken from fullFileName, which is
                    // the temporary copy's name when image enhancement is on.
                    batchImportFiles.Add(new FileImportInfo()
                    {
                        fullPathname = fullFileName,
                        originalFilename = Path.GetFileName(fullFileName),
                        captureSource = CaptureSource.BatchImport,
                        typeID = batchImportInfo.TypeID
                    });
                }

                // Runs setup again right before the import, after the file list has been built.
                setupCaptureBaseItems(batchImportInfo);
                
                string folderPath;

                // get the path to the folder, and the storageid of the archivalStorage while we're there
                // we already know we're in batchmode here so we don't need to double check that
                // The upshot of this is that the storageid is passed into the cache entry no matter what
                folderPath = getFolderPathAndSetStorageID();
                Guid[] documents;
                try
                {
                    // The out argument overwrites any count set earlier, and the returned IDs are
                    // kept for the completion log.
                    documents = importDocumentsThread(batchImportInfo, batchImportFiles.ToArray(), folderPath, false, out docsImported);
                    importedDocGuids.AddRange(documents);
                }
                finally
                {
                    // Temporary enhancement copies are deleted even when the import throws.
                    // Without enhancement, fullPathname is the source file itself, which is why
                    // this loop runs only when enhancement is on.
                    if (batchImportInfo.ImageEnhancementSettings.Despeckle || batchImportInfo.ImageEnhancementSettings.Deskew)
                    {
                        // we will delete all the temporary copies of the source import file
                        foreach (FileImportInfo ffii in batchImportFiles)
                        {
                            if (File.Exists(ffii.fullPathname))
                            {
                                File.Delete(ffii.fullPathname);
                            }
                        }
                    }

                    // Decrypted temporary files are deleted whether the import succeeded or
                    // failed.
                    foreach (string cleanup in cleanupEncFiles)
                    {
                        if (File.Exists(cleanup))
                        {
                            File.Delete(cleanup);
                        }
                    }
                }

                // Source files are deleted only after the import call has returned; an import that
                // throws leaves every source file in place.
                if (batchImportInfo.DeleteFilesOnImport)
                {
                    foreach (string singleFile in initialBatchImportFile)
                    {
                        // Only delete successfully imported documents
                        if (File.Exists(singleFile) && !failedFileImports.Contains(singleFile))
                        {
                            File.Delete(singleFile);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The failure is logged against the thread ID and rethrown.
                logImportThreadException(((BatchImportSettings)settings).threadGuid, ex);
                throw;
            }
            finally
            {
                // The completion entry is always written, with the IDs imported so far, which may
                // be none.
                logImportThreadCompletion(((BatchImportSettings)settings).threadGuid, importedDocGuids.ToArray());
                if (anyFailedImports)
                {
                    // An exception thrown here from finally replaces any exception already
                    // propagating, and also replaces the normal return value when any file failed
                    // to decrypt.
                    throw new OALSafeException(string.Format(rsMgr.GetText("BatchImportSummaryDecryptError"), 
                        docsImported, failedFileImports.Count));
                }
            }

            // Returns the count from importDocumentsThread, or the file count set earlier if that
            // call never ran.
            return docsImported;
        }

        /// <summary>
        /// Imports one data file, which must be XML or CSV, together with the documents it lists,
        /// and returns the number of documents imported.
        /// </summary>
        public int ImportDataAndDocuments(ImportDataAndDocsInfo importDDInfo)
        {
            if ((importDDInfo == null) || (importDDInfo.DataFile == null) ||
                (importDDInfo.DataFile.Length == 0))
            {
                throw new OALException(rsMgr.GetText("InvalidParameters"));
            }

            // Sets up the shared instance state before parsing starts.
            setupCaptureBaseItems(importDDInfo);

            Guid threadGuid = Guid.NewGuid();

            // The thread ID is passed on inside the settings object; no new thread is started
            // here.
            ImportDDSettings iddThreadArgs = new ImportDDSettings();
            iddThreadArgs.threadGuid = threadGuid;
            iddThreadArgs.importDDInfo = importDDInfo;

            Thread currentThread = Thread.CurrentThread;
            // Lowers the priority of the calling thread itself, and nothing in this method sets it
            // back.
            currentThread.Priority = ThreadPriority.BelowNormal;

            int documents = 0;

            // dataFileIsXML throws on schema errors, so an invalid .xml file stops the import
            // rather than being parsed as CSV.
            if (dataFileIsXML(importDDInfo.DataFile))
            {
                documents = iddXML(iddThreadArgs);
            }
            else
            {
                documents = iddCSV(iddThreadArgs);
            }
            return documents;
        }

        /// <summary>
        /// Returns true only for a name ending in ".xml", ignoring case, and in that case also
        /// checks the whole file against the embedded import schema.
        /// </summary>
        private bool dataFileIsXML(string dataFile)
        {
            // For "Batch.XML", LastIndexOf gives 5 and Length minus 4 is 5, so the result is true;
            // for "a.xml.csv" it gives 1 against 5, so false.
            bool retVal = (dataFile.ToLower().LastIndexOf(".xml") == (dataFile.Length - 4));
            
            if (retVal)
            {
                // We have to check the xml
                XmlSchemaSet schemas = new XmlSchemaSet();

                Stream resourceStream = null;
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The schema is read from a manifest resource in the running assembly and added
                // with an empty target namespace.
                resourceStream = assembly.GetManifestResourceStream("ObjectAccessLayer.FortisBlueImport.xsd");
                XmlReader dataReader = XmlReader.Create(resourceStream);

                schemas.Add("", dataReader);

                // Now validate the xml
                XmlReader reader = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = schemas;
                // Schema errors reach ValidationCallBack, which throws and ends the read loop
                // below.
                settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
                reader = XmlReader.Create(dataFile, settings);
                try
                {

                    // Reading to the end forces validation of the entire document; nothing read
                    // here is kept.
                    while (reader.Read())
                    { }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Both readers are closed even when validation throws.
                    reader.Close();
                    dataReader.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Turns schema validation errors into OALSafeException with the line and column where they
        /// happened.
        /// </summary>
        private void ValidationCallBack(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            // Warnings are ignored; only Error severity stops validation.
            if (args.Severity == XmlSeverityType.Error)
            {
                XmlReader reader = (XmlReader)sender;
                IXmlLineInfo info = reader as IXmlLineInfo;
                // The line and position come from the reader passed as sender, which must be an
                // XmlReader.
                throw new OALSafeException(String.Format("Line: {0}, Position: {1}\n{2}", info.LineNumber, info.LinePosition, args.Message));
            }
        }

        /// <summary>
        /// Get Field Value From FORTISBLUE_IMPORTDOCUMENTFIELD Array
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="fieldname"></param>
        /// <returns></returns>
        private string getFieldDataFromXML(FORTISBLUE_IMPORTDOCUMENTFIELD[] fields, string fieldname)
        {
            // Linear scan with exact, case-sensitive name matching; when names repeat, the first
            // match wins.
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].name == fieldname)
                {
                    return fields[i].Value;
                }
            }
            // A field missing from the XML gives an empty string rather than null.
            return "";
        }
        /// <summary>
        /// Get field group data array FROTISBLUE_IMPORTDOCUMENTFIELDGROUP[] fieldgroups
        /// </summary>
        /// <param name="fieldgroups"></param>
        /// <param name="fieldgroup"></param>
        /// <returns></returns>
        private object[][] getFieldGroupDataFromXML(FORTISBLUE_IMPORTDOCUMENTFIELDGROUP[] fieldgroups, FieldGroup fieldgroup)
        {
            // Builds a rows-by-columns table for one field group, with columns in the group
            // definition's order rather than the XML order.
            for (int i = 0; i < fieldgroups.Length; i++)
            {
                if (fieldgroups[i].name == fieldgroup.Name)
                {
                    object[][] groupdata;
                    // One output row for each ROW element in the first XML group whose name equals
                    // fieldgroup.Name.
                    groupdata = new object[fieldgroups[i].ROW.Length][];
                    for (int r = 0; r < groupdata.Length; r++)
                    {
                        groupdata[r] = new object[fieldgroup.Fields.Length];
                        for (int c = 0; c < fieldgroup.Fields.Length; c++)
                        {
                            // Cells default to "", so a group field absent from an XML row stays
                            // empty. For example, group fields [A,B] and a row holding only B=2
                            // give ["", "2"].
                            groupdata[r][c] = "";
                            for (int f = 0; f < fieldgroups[i].ROW[r].FIELD.Length; f++)
                            {
                                // Matching is by exact field name, and the first matching FIELD in
                                // the row is used.
                                if (fieldgroups[i].ROW[r].FIELD[f].name == fieldgroup.Fields[c].Name)
                                {
                                    groupdata[r][c] = fieldgroups[i].ROW[r].FIELD[f].Value;
                                    break;
                                }
                            }
                        }
                    }
                    return groupdata;
                }
            }
            // An unknown group name gives an empty table rather than null.
            return new object[0][];
        }

        /// <summary>
        /// Imports one PlanetPress XML or PDI descriptor with its archive file as a single
        /// document, then moves or deletes both files through cleanupIDD.
        /// </summary>
        public int ImportPlanetPress(ImportDataAndDocsInfo importDDInfo, bool isPDI)
        {
            LicenseManager.HasPlanetPress();

            if ((importDDInfo == null) || (importDDInfo.DataFile == null) ||
                (importDDInfo.DataFile.Length == 0))
            {
                throw new OALException(rsMgr.GetText("InvalidParameters"));
            }

            setupCaptureBaseItems(importDDInfo);

            // Page templates are loaded only when a capture template ID is supplied; otherwise
            // null is passed to the import.
            PageTemplate[] templates = null;

            if (importDDInfo.CaptureTemplateId != Guid.Empty)
            {
                CaptureTemplate cpTemplate = new CaptureTemplate(DB);
                templates = cpTemplate.GetCaptureTemplate(importDDInfo.CaptureTemplateId).PageTemplates;
            }

            ArrayList importedDocAndDataPairs = new ArrayList();

            // Holds exactly one archive file, which stays null until the descriptor names it, so
            // cleanup of an early failure skips it.
            string[] documentFiles = new string[1];
            // Archive files are looked for in the descriptor's own folder.
            string baseDir = Path.GetDirectoryName(importDDInfo.DataFile);
            try
            {
                string documentname, formName, archiveMethod;

                FieldGroupData[] fieldGroupData = null;
                // Field values are collected in the order of FortisTYPE.AllFields, which
                // setupCaptureBaseItems has just prepared.
                Field[] lFields = (Field[])FortisTYPE.AllFields.ToArray(typeof(Field));
                object[] fielddata = new object[lFields.Length];
                Dictionary<string, string> fields = new Dictionary<string, string>();

                if (!isPDI)
                {
                    Dictionary<string, string> fieldmappings = new Dictionary<string, string>();

                    XPathDocument document;
                    using (XmlReader xmlReader = XmlReader.Create(importDDInfo.DataFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                    {
                        document = new XPathDocument(xmlReader);
                    }
                    XPathNavigator docNav = document.CreateNavigator();
                    // The header values are read by position among the element children of Header,
                    // not by name.
                    docNav = docNav.SelectSingleNode("/Pdi/Header");
                    docNav.MoveToChild(XPathNodeType.Element);
                    // First element is the form name, second the document name; they are joined
                    // into a title like "Invoice - Doc123".
                    formName = docNav.Value;

                    docNav.MoveToNext(XPathNodeType.Element);
                    documentname = docNav.Value;

                    formName += " - " + documentname;

                    docNav.MoveToNext(XPathNodeType.Element);
                    docNav.MoveToNext(XPathNodeType.Element);
                    docNav.MoveToNext(XPathNodeType.Element);
                    // The fifth Header element holds the archive method; the third and fourth are
                    // skipped.
                    archiveMethod = docNav.Value;

                    documentFiles[0] = getPlanetPressImportFile(baseDir, documentname, archiveMethod);

                    // The absolute path selects every Fields/Field entry, wherever docNav is
                    // positioned.
                    XPathNodeIterator nodeItr = docNav.Select("/Pdi/Fields/Field");

                    while (nodeItr.MoveNext())
                    {
                        nodeItr.Current.MoveToChild("Name", "");
                        // Page element names use underscores in place of spaces, so "Account No"
                        // is stored under "Account_No" to map back to the original field name.
                        fieldmappings[nodeItr.Current.Value.Replace(' ', '_')] = nodeItr.Current.Value;
                    }

                    // Only the first Page element supplies values; later pages are not read.
                    docNav = docNav.SelectSingleNode("/Pdi/Pages/Page");
                    nodeItr = docNav.SelectChildren(XPathNodeType.Element);

                    while (nodeItr.MoveNext())
                    {
                        // A Page child with no matching Field entry throws KeyNotFoundException,
                        // which fails the whole file.
                        string fieldName = fieldmappings[nodeItr.Current.Name];
                        // When a name repeats on the page, the first value is kept.
                        if (!fields.ContainsKey(fieldName))
                        {
                            fields[fieldName] = nodeItr.Current.Value;
                        }
                    }
                }
                else
                {
                    string curLine = "";
                    string name = "";
                    string value = "";
                    using (StreamReader sr = new System.IO.StreamReader(importDDInfo.DataFile))
                    {
                        curLine = sr.ReadLine();
                        if (string.IsNullOrEmpty(curLine) || !curLine.StartsWith("~FormName="))
                        {
                            throw new OALSafeException(string.Format("Invalid PlanetPress PDI file.  Expecting {0} but read {1}", "~FormName=", curLine));
                        }
                        else
                        {
                            formName = curLine.Substring("~FormName=".Length);
                        }

                        curLine = sr.ReadLine();
                        if (string.IsNullOrEmpty(curLine) || !curLine.StartsWith("~ArchiveFile="))
                        {
                            throw new OALSafeException(string.Format("Invalid PlanetPress PDI file.  Expecting {0} but read {1}", "~ArchiveFile=", curLine));
                        }
                        else
                        {
                            documentname = curLine.Substring("~ArchiveFile=".Length);

                            formName += " - " + documentname;
                        }

                        // skip PortFolio, Folder and MergeMethod
                        sr.ReadLine();
                        sr.ReadLine();

                        curLine = sr.ReadLine();
                        if (string.IsNullOrEmpty(curLine) || !curLine.StartsWith("~ArchiveMethod="))
                        {
                            throw new OALSafeException(string.Format("Invalid PlanetPress PDI file.  Expecting {0} but read {1}", "~ArchiveMethod=", curLine));
                        }
                        else
                        {
                            archiveMethod = curLine.Substring("~ArchiveMethod=".Length);
                            documentFiles[0] = getPlanetPressImportFile(baseDir, documentname, archiveMethod);
                        }

                        // Becomes true after the first "~FieldName=" line, so text before any
                        // field is ignored.
                        bool parseField = false;
                        while (true)
                        {
                            curLine = sr.ReadLine();
                            if (curLine == null)
                            {
                                // This shouldn't happen, we should always run off the end of the while loop because we
                                // hit the ~Pages element.
                                throw new OALSafeException("Invalid PlanetPress PDI file.  End of file reached before all data has been accounted for");
                            }
                            else if (curLine.StartsWith("~FieldName=") || curLine.StartsWith("~Page="))
                            {
                                // A new field or the "~Page=" line closes the field in progress;
                                // repeated names keep their first value.
                                if (parseField && (!fields.ContainsKey(name)))
                                {
                                    // Each line was appended with "\n", so trailing newlines are
                                    // trimmed. For example, lines "1 Main" and "Town" become "1
                                    // Main\nTown".
                                    fields[name] = value.TrimEnd("\n".ToCharArray());
                                }
                                if (curLine.StartsWith("~Page="))
                                {
                                    // The first "~Page=" line ends parsing; any page content after
                                    // it is not read.
                                    break;
                                }
                                name = curLine.Substring("~FieldName=".Length);
                                value = "";
                                parseField = true;
                            }
                            else if (parseField)
                            {
                                // Continuation lines build up a multi-line value until the next
                                // marker line.
                                value += curLine + "\n";
                            }
                        }
                    }
                }

                for (int i = 0; i < lFields.Length; i++)
                {
                    // Type fields with no value in the descriptor get "", and descriptor names
                    // that match no type field are dropped.
                    fielddata[i] = fields.ContainsKey(lFields[i].Name) ? fields[lFields[i].Name] : "";
                }

                try
                {
                    // No field group data is passed; PlanetPress imports fill only the flat
                    // fields.
                    Guid doc_id = importDocumentsAndData(
                            documentname,
                            formName,
                            fielddata,
                            fieldGroupData,
                            documentFiles,
                            importDDInfo.UseDataForSystemEnteredFields,
                            importDDInfo.TypeID,
                            1,
                            templates,
                            "");

                    importedDocAndDataPairs.Add(doc_id);

                    // Success cleanup runs inside the outer try, so if it throws, the outer catch
                    // runs error cleanup on the same files.
                    cleanupIDD(importDDInfo, documentFiles, false);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
                // On any failure the files go to the Errors backup folder before the exception is
                // rethrown to the caller.
                cleanupIDD(importDDInfo, documentFiles, true);
                throw;
            }
            // Only one document ID is ever added, so a successful call returns 1.
            return importedDocAndDataPairs.Count;
        }

        /// <summary>
        /// Moves or deletes a data file and its document files after an import. On success it
        /// follows the delete flags; on error it always moves the files to the Errors folder.
        /// </summary>
        private static void cleanupIDD(ImportDataAndDocsInfo importDDInfo, string[] documentFiles, bool isError)
        {
            // An empty BackupPath leaves both folders as "", which makes moveToFolder do nothing.
            string backupFolder = importDDInfo.BackupPath;
            string backupErrorFolder = "";

            // If there was no backup path set, just delete the files.
            // If the backup path doesn't exist, create it.  
            if (!string.IsNullOrEmpty(backupFolder))
            {
                if (!Directory.Exists(backupFolder))
                {
                    Directory.CreateDirectory(backupFolder);
                }
                // Failed files go to an "Errors" subfolder under the backup path, created as
                // needed.
                backupErrorFolder = Path.Combine(backupFolder, "Errors");
                if (!Directory.Exists(backupErrorFolder))
                {
                    Directory.CreateDirectory(backupErrorFolder);
                }
            }

            // Success honours DeleteDataFile and DeleteDocumentFiles separately for the data file
            // and the document files.
            if (!isError)
            {
                if (importDDInfo.DeleteDataFile)
                {
                    tryDelete(importDDInfo.DataFile);
                }
                else
                {
                    // With DeleteDataFile false and no backup path, the data file stays where it
                    // is.
                    moveToFolder(importDDInfo.DataFile, backupFolder);
                }

                if (documentFiles != null)
                {
                    if (importDDInfo.DeleteDocumentFiles)
                    {
                        foreach (string filename in documentFiles)
                        {
                            tryDelete(filename);
                        }
                    }
                    else
                    {
                        foreach (string filename in documentFiles)
                        {
                            moveToFolder(filename, backupFolder);
                        }
                    }
                }
            }
            else
            {
                // On error nothing is deleted; without a backup path the files stay in their
                // original place.
                moveToFolder(importDDInfo.DataFile, backupErrorFolder);

                if (documentFiles != null)
                {
                    foreach (string filename in documentFiles)
                    {
                        moveToFolder(filename, backupErrorFolder);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a file if present, logging rather than rethrowing any failure, so cleanup
        /// carries on.
        /// </summary>
        private static void tryDelete(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogError("Unable to delete " + filename + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Moves a file into folder without overwriting, adding a timestamp when the name is taken.
        /// It logs instead of throwing.
        /// </summary>
        private static void moveToFolder(string fileToMove, string folder)
        {
            try
            {
                // An empty file name, a missing file or an empty folder makes this a no-op.
                if (string.IsNullOrEmpty(fileToMove) ||
                    (!File.Exists(fileToMove)) ||
                    string.IsNullOrEmpty(folder))
                {
                    return;
                }
                string filenameBase = Path.GetFileNameWithoutExtension(fileToMove);
                string filenameExtension = Path.GetExtension(fileToMove);
                // The target keeps the original file name and extension.
                string newLocation = Path.Combine(folder, filenameBase+filenameExtension);
                if (!File.Exists(newLocation))
                {
                    File.Move(fileToMove, newLocation);
                }
                else
                {
                    // The target name is already taken; sleep for a millisecond
                    // to help insure uniqueness of the timestamped name.
                    Thread.Sleep(1);
                    // On a name clash the new name becomes, for example, "scan_" plus a 17-digit
                    // timestamp to the millisecond plus ".pdf".
                    File.Move(fileToMove, Path.Combine(folder, filenameBase+"_"+DateTime.Now.ToString("yyyyMMddHHmmssfff")+filenameExtension));
                }
            }
            // This may happen if the file is currently in the process of being read/imported.  The file is left in place.
            catch (System.IO.IOException ioex)
            {
                // An IOException is logged and the file stays where it is.
                LogManager.LogError("Unable to move " + fileToMove + ": " + ioex.ToString());
            }
            catch (Exception ex)
            {
                // Any other failure is logged and the file is left in place.
                LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// Finds the archive file named in a PlanetPress descriptor from its archive method, trying
        /// the alternative extension where one exists, and throws if no file is found.
        /// </summary>
        private static string getPlanetPressImportFile(string basePath, string name, string archiveMethod)
        {
            string retVal;
            // The method is matched without regard to case, so "pdf" and "PDF" select the same
            // branch.
            switch (archiveMethod.ToUpper())
            {
                case "PDF":
                    retVal = combineInBasePath(basePath, name + ".PDF");
                    break;

                case "JPEG":
                    retVal = combineInBasePath(basePath, name + ".JPEG");

                    // JPEG archives try ".JPEG" first, then ".JPG".
                    if (!File.Exists(retVal))
                    {
                        retVal = combineInBasePath(basePath, name + ".JPG");
                    }
                    break;

                case "TIFFG3":
                case "TIFFG4":
                case "TIFFPACKEDBITS":
                case "TIFFUNCOMPRESSED":
                    // All four TIFF methods share one lookup: ".TIFF" first, then ".TIF".
                    retVal = combineInBasePath(basePath, name + ".TIFF");

                    if (!File.Exists(retVal))
                    {
                        retVal = combineInBasePath(basePath, name + ".TIF");
                    }
                    break;

                default:
                    // Any other archive method fails the import with the method name in the
                    // message.
                    throw new OALSafeException("Unrecognized PlanetPress archive method specified: " + archiveMethod);
            }

            // The chosen name is checked again, so a missing PDF, or a missing fallback extension,
            // ends in this error.
            if (!File.Exists(retVal))
            {
                throw new OALSafeException(string.Format("Unable to locate PlanetPress archive file {0}", retVal));
            }

            return retVal;
        }

        /// <summary>
        /// Joins fileName to basePath, rejecting any name that resolves outside that folder.
        /// </summary>
        private static string combineInBasePath(string basePath, string fileName)
        {
            // An empty base is treated as the current directory for the check.
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            string fullTarget = Path.GetFullPath(Path.Combine(fullBase, fileName));
            string basePrefix = fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()) ? fullBase : fullBase + Path.DirectorySeparatorChar;
            // The base prefix ends with a separator, so "C:\in2\x" is not accepted under base
            // "C:\in", and "..\x.PDF" under "C:\in" resolves to "C:\x.PDF" and is rejected.
            if (!fullTarget.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new OALSafeException(string.Format("PlanetPress archive file {0} is outside of the data file folder", fileName));
            }
            // Returns the combined path as given, not the fully resolved one, so a relative base
            // yields a relative path.
            return Path.Combine(basePath, fileName);
        }
        #endregion Public Methods
    }
}

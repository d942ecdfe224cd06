/*
 * Imports existing document versions into this database, either as copies of another database's
 * documents or as moved documents with their page, auxiliary-file, page-detail, history and
 * annotation records. IndexExistingDocumentCopy and IndexExistingDocument set the container and
 * type, run the unique-field checks, and then hand off to insertPasteDocumentData or
 * insertMoveDocumentData. The insert paths first clear the shared typedDS. createTablesForInsert
 * then fills it with the version, document, type-table, record-series and field-group rows and
 * returns those tables in a fixed order. The copyMove helpers add page, aux, page-detail and
 * history rows to the same typedDS. Everything is written in one InsertDataTableRecords call, and
 * the returned per-table row counts are checked before a security record is added. The CheckUnique
 * overloads reject values that repeat within the supplied field-group rows or that
 * checkUniqueField/checkUniqueFieldGroupField report as not unique.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;

using DORLERIA.Fortis.OAL;

using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// This object represents existing or new Document in the Fortis WDM system.
    // The Document is responsible for Creating, Updating, Deleting or Examining files that are stored in
    // the archival file system.
    /// </summary>
    public partial class Document : TypedObjectBase
    {
        #region Methods

        /// <summary>
        /// Copy a document version reattaching it to new document and version
        /// IndependentAction
        /// </summary>
        /// <param name="fldID"></param>
        /// <param name="sourceDB"></param>
        /// <param name="typeID"></param>
        /// <param name="docACL"></param>
        /// <param name="data"></param>
        /// <param name="pageData"></param>
        /// <param name="CopyFile"></param>
        /// <param name="failureOption"></param>
        /// <param name="copiedFiles"></param>
        /// <param name="isWorkingVersion"></param>
        /// <param name="isNewFolder"></param>
        /// <returns></returns>
        public Guid IndexExistingDocumentCopy(Guid fldID, Database sourceDB, Guid typeID,
            Guid docACL, DataSet data, DataSet pageData, bool CopyFile, MultiSelectOptions failureOption, ArrayList copiedFiles,
            bool isWorkingVersion, bool isNewFolder, ref int iError, string[] filePaths)
        {
            // Declared outside the try so the catch block can read it; it stays false if the
            // failure happens before the assignment below.
            bool removeFiles = false;
            try
            {
                // When the caller passed no copy list, a failure makes the catch block call
                // DeleteCopiedFiles; when a list was passed in, nothing is deleted here.
                removeFiles = (copiedFiles == null);
                // The copy path always uses a Folder container, whereas IndexExistingDocument
                // picks an Inboxes container for the inbox database.
                container = new Folder(DB, fldID);
                this.typeID = typeID;
                // The type is resolved against DB, the target database; CheckUnique reads
                // this.fortisType (Name, TableName, fields), so this assignment must come before
                // it.
                this.fortisType = TypeFactory.GetFactory().GetType(DB, typeID);
                // Working versions skip the uniqueness check and are inserted as they are.
                if (!isWorkingVersion)
                {
                    CheckUnique(data);
                }
                this.containerID = fldID;
                // The file list, the error counter and filePaths pass through unchanged, so
                // file-copy failures counted downstream reach the caller through iError.
                Guid newID = insertPasteDocumentData(docACL, sourceDB, data, pageData,
                    CopyFile, failureOption, copiedFiles, isWorkingVersion, isNewFolder, ref iError, filePaths);
                return newID;
            }
            catch
            {
                if (removeFiles)
                {
                    // created new filenames so delete the copied files
                    DeleteCopiedFiles(true, copiedFiles);
                }
                // The bare throw keeps the original exception and stack trace after the cleanup.
                throw;
            }


        }

        /// <summary>
        /// Checks to ensure uniqueness of field values that are defined as Unique fields.
        /// </summary>
        public void CheckUnique()
        {
            // Validates the document's current Data through the private DataSet overload.
            this.CheckUnique(this.Data);
        }

        /// <summary>
        /// Iterates through the field groups on the document and collects the primary key ids for each record.  
        /// This is necessary for stapling functionality.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<int>> GetAllFieldGroupPrimaryKeys()
        {
            // Every field group of the type must have a table named by its TableName in this.Data,
            // since each table's Rows is read without a null check.
            ArrayList fieldGroup = FortisTYPE.AllFieldGroups;
            Dictionary<string, List<int>> fgPkIDDic = new Dictionary<string, List<int>>();

            foreach (FieldGroup fldGrp in fieldGroup)
            {
                List<int> pkIDList = new List<int>();
                DataTable dataTable = this.Data.Tables[fldGrp.TableName];
                foreach (DataRow row in dataTable.Rows)
                {
                    // Each row's key is read from the column named by FLDGRPu.PrimaryKeyColumn and
                    // cast to int, so that column must hold a non-null int in every group table.
                    pkIDList.Add((int)row[this.typedDS.FLDGRPu.PrimaryKeyColumn.ColumnName]);
                }

                // Sorted ascending: keys 7, 3, 5 become [3, 5, 7], so lists built from the same
                // rows compare equal whatever the row order was.
                pkIDList.Sort();
                // Keyed by the group's Name, not its TableName; two groups with the same Name make
                // Dictionary.Add throw ArgumentException.
                fgPkIDDic.Add(fldGrp.Name, pkIDList);
            }

            return fgPkIDDic;
        }

        #region check Unique
        /// <summary>
        /// Checks to ensure uniqueness of field values that are defined as Unique fields.
        /// </summary>
        /// <param name="data"></param>
        private void CheckUnique(DataSet data)
        {
            // Runs two passes: unique fields of the main type table, then unique fields inside
            // each field group.
            ArrayList allFields = this.FortisTYPE.AllFields;
            ArrayList allFieldGroups = this.FortisTYPE.AllFieldGroups;
            object value;

            foreach (Field f in allFields)
            {
                if (f.Unique)
                {
                    // Reset for each unique field; if the column is absent from the data,
                    // checkUniqueField is still called, with an empty string.
                    value = string.Empty;
                    String columnName;

                    // The table is found by the type's Name, but the column name is qualified by
                    // its TableName. For table name "T1" and column "Amount" the lookup is
                    // "T1.Amount". Only the first row is read.
                    DataTable firstDataTable = data.Tables[this.fortisType.Name];
                    columnName = this.fortisType.TableName + "." + f.ColumnName;
                    if (firstDataTable.Columns.Contains(columnName))
                    {
                        value = firstDataTable.Rows[0][firstDataTable.Columns[columnName]];
                    }

                    // The current DocumentID is passed along with the value; any failure stops the
                    // whole check with a message naming the field.
                    if (!checkUniqueField(f, value, this.DocumentID))
                    {
                        throw new OALSafeException(String.Format(" Field {0} must have a unique value.", f.Name));
                    }
                }
            }

            foreach (FieldGroup fg in allFieldGroups)
            {
                foreach (Field f in fg.Fields)
                {
                    // Groups whose table is absent from the dataset are skipped without error.
                    if (f.Unique && data.Tables.Contains(fg.TableName))
                    {
                        //check only the unique fields within each fieldGroup for uniqueness in the new data
                        DataTable dt = data.Tables[fg.TableName];
                        // A unique field whose column is missing from the group table is not
                        // checked.
                        if (dt.Columns.Contains(f.ColumnName))
                        {
                            //check for duplicates within this type's set of Field Group data
                            Dictionary<string, object> uniqueKeyCheckDic = new Dictionary<string, object>();
                            foreach (DataRow dr in dt.Rows)
                            {
                                value = dr[dt.Columns[f.ColumnName]];
                                // Values are compared as strings: null and DBNull both become "",
                                // so two empty cells count as duplicates, and the int 5 and the
                                // string "5" collide.
                                String dicKeyValue = value == null ? "" : value.ToString();
                                if (!uniqueKeyCheckDic.ContainsKey(dicKeyValue))
                                {
                                    uniqueKeyCheckDic.Add(dicKeyValue, value);
                                }
                                else
                                {
                                    throw new OALSafeException(String.Format(" Field {0} in Field Group {1} must have a unique value.", f.Name, fg.Name));
                                }

                                // After the in-data duplicate test, each value is also passed to
                                // checkUniqueFieldGroupField; either failure throws the same
                                // message.
                                if (!checkUniqueFieldGroupField(f, value, fg))
                                {
                                    throw new OALSafeException(String.Format(" Field {0} in Field Group {1} must have a unique value.", f.Name, fg.Name));
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Checks to ensure uniqueness of the supplied field and field group values for the fields
        /// that are defined as Unique fields of the given type.
        /// </summary>
        public void CheckUnique(Object[] fieldData, DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData[] fieldGroupData, FortisType fType)
        {
            // The overload takes positional arrays instead of a DataSet, so fieldData[i] must line
            // up with fType.AllFields[i].
            ArrayList allFields = fType.AllFields;
            ArrayList allFieldGroups = fType.AllFieldGroups;
            // typedDS is created and fortisType set only if they are missing, so this overload can
            // run on an object that has not yet been loaded.
            if (typedDS == null)
                typedDS = new DocumentDS();

            if (this.fortisType == null)
                this.fortisType = fType;

            // Incremented for every field, unique or not. With fields [Name, Code] where only Code
            // is unique, Code is checked against fieldData[1].
            int fieldIndex = 0;
            foreach (Field f in allFields)
            {
                if (f.Unique)
                {
                    // With fieldData null, every unique field is checked with a null value.
                    if (!checkUniqueField(f, (fieldData == null ? null : fieldData[fieldIndex]), this.DocumentID))
                    {
                        throw new OALSafeException(String.Format(" Field {0} must have a unique value.", f.Name)); 
                    }
                }
                fieldIndex++;
            }

            // With no field-group data, the group checks are skipped entirely.
            if (fieldGroupData != null)
            {
                Dictionary<string, DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData> fieldGroupsDic = new Dictionary<string, DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData>();
                foreach (DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData fgData in fieldGroupData)
                {
                    // A group name supplied twice is rejected as invalid data before any
                    // uniqueness check runs.
                    if (!fieldGroupsDic.ContainsKey(fgData.Name))
                    {
                        fieldGroupsDic.Add(fgData.Name, fgData);
                    }
                    else
                    {
                        throw new OALException("Invalid data");
                    }
                }

                foreach (FieldGroup fg in allFieldGroups)
                {
                    // Reset for each group, because FieldData rows are indexed by the field's
                    // position within fg.Fields.
                    fieldIndex = 0;
                    foreach (Field f in fg.Fields)
                    {
                        if (f.Unique)
                        {
                            // The indexer throws KeyNotFoundException if a group containing a
                            // unique field is absent from the supplied data.
                            DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData foundFieldGroupData = fieldGroupsDic[fg.Name];
                            //check only the unique fields within each fieldGroup for uniqueness in the new data
                            Dictionary<string, object> uniqueKeyCheckDic = new Dictionary<string, object>();
                            // Each FieldData entry is one record; column fieldIndex holds this
                            // field's value in that record.
                            for (int i = 0; i < foundFieldGroupData.FieldData.Length; ++i)
                            {
                                // null becomes "", and other values go through ToString, so keys
                                // compare as in the DataSet overload.
                                String dicKeyValue = (foundFieldGroupData.FieldData[i][fieldIndex]) == null ? "" : foundFieldGroupData.FieldData[i][fieldIndex].ToString();
                                if (!uniqueKeyCheckDic.ContainsKey(dicKeyValue))
                                {
                                    uniqueKeyCheckDic.Add(dicKeyValue, foundFieldGroupData.FieldData[i][fieldIndex]);
                                }
                                else
                                {
                                    throw new OALSafeException(String.Format(" Field {0} in Field Group {1} must have a unique value.", f.Name, fg.Name)); 
                                }

                                // Each value that is unique within the supplied data is then
                                // passed to checkUniqueFieldGroupField as well.
                                if (!checkUniqueFieldGroupField(f, foundFieldGroupData.FieldData[i][fieldIndex], fg))
                                {
                                    throw new OALSafeException(String.Format(" Field {0} in Field Group {1} must have a unique value.", f.Name, fg.Name)); 
                                }
                            }
                        }
                        fieldIndex++;
                    }
                }
            }
        }
        #endregion Methods


        /// <summary>
        /// Called by a Desinger or Administrator this method takes the XML document as input
        /// checks to make sure this document contains the typeID passed in as parameter
        /// attempts to index both the XML document as well as the related file into the Fortis server.
        /// </summary>
        /// <param name="fldID">The ID of the docuemnt container</param>
        /// <param name="typeID">The workflow to which this document will belong</param>
        /// <param name="filename">The path where the xml currently resides.</param>
        /// <param name="data">the dataset that represents the xml document.</param>
        public Guid IndexExistingDocument(Guid fldID, Database sourceDB, Guid typeID,
            Guid docACL, DataSet data, DataSet pageData, DataSet historyData, DataSet pageAnnData,
            bool moveFile, MultiSelectOptions failureOption, ArrayList copiedFiles, ref int iError)
        {
            // Same cleanup pattern as IndexExistingDocumentCopy: with no copy list passed in, a
            // failure calls DeleteCopiedFiles.
            bool removeFiles = false;
            try
            {
                removeFiles = (copiedFiles == null);

                // In the inbox database the container is an Inboxes object, which needs
                // EstablishObject before use; anywhere else it is a Folder.
                if (DB.ID == InboxFactory.GetInboxDatabaseID())
                {
                    container = new Inboxes(DB, fldID);
                    ((Inboxes)container).EstablishObject(fldID);
                }
                else
                {
                    container = new Folder(DB, fldID);
                }
                // TestFolderAdd runs against the container before any type lookup or data work.
                TestFolderAdd(container);
                this.typeID = typeID;
                // The type comes from the target database (DB), which insertMoveDocumentData later
                // compares against the document's stored type.
                this.fortisType = TypeFactory.GetFactory().GetType(DB, typeID);
                // Uniqueness is checked only when this object reports IsMaster; otherwise the data
                // is inserted without the check.
                if (IsMaster)
                {
                    CheckUnique(data);
                }
                this.containerID = fldID;
                bool isNewFolder = fldID != this.containerID;
                // Passes the source page, history and annotation datasets on to the move routine.
                Guid newID = insertMoveDocumentData(docACL, sourceDB, data, pageData, historyData, pageAnnData,
                    moveFile, failureOption, copiedFiles, isNewFolder, ref iError);
                return newID;
            }
            catch
            {
                if (removeFiles)
                {
                    // created new filenames so delete the copied files
                    DeleteCopiedFiles(true, copiedFiles);
                }
                throw;
            }
        }

        /// <summary>
        /// Move a document (is same as new document)
        /// CheckInAction - StapleFiles, NoChange
        /// </summary>
        private Guid insertMoveDocumentData(Guid docACL, Database sourceDB, DataSet data,
            DataSet pageData, DataSet historyData, DataSet pageAnnData,
            bool moveFile, MultiSelectOptions failureOption, ArrayList copiedFiles, bool isNewFolder, ref int iError)
        {
            // CreateType runs before anything else, using the type resolved by the caller.
            CreateType(this.fortisType);

            // With no tables, or no rows in the first table, the resource text "IndexDocErr" is
            // thrown.
            if ((data.Tables.Count <= 0) || (data.Tables[0].Rows.Count <= 0))
                throw new OALException(ObjectBase.rsMgr.GetText("IndexDocErr"));

            // Clearing typedDS keeps rows left from earlier work on this object out of the batch
            // insert.
            typedDS.Clear();

            // The document ID comes from the first row of the first table, the same row
            // createTablesForInsert reads.
            documentID = (Guid)data.Tables[0].Rows[0][typedDS.FTBDocumentVersion.DocumentIDColumn.ColumnName];


            bool insertDocTable;
            // Looks up the type of any existing document with this ID. Guid.Empty means the
            // document is new here, so a document row and history are inserted; otherwise only a
            // new version is added.
            Guid documentTypeID = this.GetID(typedDS.FTBDocument, typedDS.FTBDocument.TypeIDColumn,
                typedDS.FTBDocumentVersion.DocumentIDColumn, FormatLiteral(documentID));
            if (documentTypeID != Guid.Empty)
                insertDocTable = false;
            else
                insertDocTable = true;

            // Cleared after the lookup so the only FTBDocument row inserted is the one
            // createTablesForInsert adds.
            typedDS.FTBDocument.Clear();
            // Conv76 - #565 need documents if versions are compatible
            overrideSystemEnteredData = true;
            // updateDates is true and blnCopyObject is false, so the version and document IDs are
            // taken from the source row rather than generated.
            DataTable[] dtArr = this.createTablesForInsert(data, insertDocTable, true, false, false, isNewFolder, this.GetFilePaths());
            overrideSystemEnteredData = false;

            // The page, aux and page-detail rows are added to typedDS before the insert; the page
            // and aux counts are compared with the inserted row counts below.
            int pageCount = this.copyMovePageData(pageData, sourceDB, moveFile, failureOption, copiedFiles, ref iError);
            int auxCount = this.copyMoveAuxData(pageData, moveFile, failureOption, copiedFiles);
            this.copyMovePageDetailsData(pageData);
            // Page annotations are set through a DocumentAnnotations object obtained with
            // Guid.Empty.
            DocumentAnnotations docAnnots = AnnotationsFactory.GetFactory().GetDocumentAnnotations(DB, Guid.Empty);
            docAnnots.SetPageAnnotations(pageAnnData);

            if (insertDocTable)
            {
                // Check-in history is copied only when the document row itself is new.
                this.copyMoveHistoryData(historyData);

                DataTable[] tblArr = new DataTable[dtArr.Length + 5];
                int i = 0;

                // Insert the Document Data Set into the tables.
                foreach (DataTable tbl in dtArr)
                    tblArr[i++] = tbl;

                // The page and aux table positions are remembered so their inserted row counts can
                // be found in rowsUpdated.
                int indexPageTbl = i;
                tblArr[i++] = this.typedDS.FTBPageInfo;
                int indexAuxTbl = i;
                tblArr[i++] = this.typedDS.FTBAuxFile;
                //Conv76 - #694
                tblArr[i++] = this.typedDS.FTBPageDetails;
                tblArr[i++] = this.typedDS.FTBCheckinHistory;

                // InsertDataTableRecords returns one count per table, in the same order as tblArr.
                int[] rowsUpdated = this.InsertDataTableRecords(tblArr);

                // Indexes 0, 1 and 2 are the version, document and type-table rows set up by
                // createTablesForInsert, and each must be exactly one. With 3 source pages,
                // pageCount is 3 and three page rows must be inserted. Page-detail and history
                // counts are not checked.
                if (rowsUpdated[0] == 1 &&
                    rowsUpdated[1] == 1 &&
                    rowsUpdated[2] == 1 &&
                    rowsUpdated[indexPageTbl] == pageCount &&
                    rowsUpdated[indexAuxTbl] == auxCount)
                {
                    // The security record is added only after every checked count matches;
                    // otherwise Guid.Empty is returned.
                    ObjectSecurity objSec = new ObjectSecurity(DB);
                    objSec.AddSecurityRecord(this.ObjectID, docACL, Guid.Empty, DORLERIAObjectType.Document, UseSystemDatabase);

                    return this.ObjectID;
                }
            }
            else
            {
                // A new version must belong to the same type as the stored document, or the
                // resource text "VerTypeMisMth" is thrown.
                if (documentTypeID != TypeID)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("VerTypeMisMth"));
                }
                // Before a new master version is inserted, the existing master for this document
                // has its Master flag set to false, so the document keeps a single master version.
                if (this.IsMaster)
                {
                    DocumentDS.FTBDocumentVersionDataTable ftbDocumentVersion = typedDS.FTBDocumentVersion;
                    string[] strArr1 = new string[] { typedDS.FTBDocumentVersion.MasterColumn.ColumnName };
                    string[] strArr2 = new string[] { FormatLiteral(false) };
                    string[] strArr3 = new string[] { typedDS.FTBDocumentVersion.DocumentIDColumn.ColumnName, typedDS.FTBDocumentVersion.MasterColumn.ColumnName };
                    string[] strArr4 = new string[] { FormatLiteral(documentID), FormatLiteral(true) };
                    UpdateDataTableRecords(ftbDocumentVersion, strArr1, strArr2, strArr3, strArr4);
                }
                // With no document row, createTablesForInsert put the version at index 0 and the
                // type table at index 1.
                DataTable[] tblArr = new DataTable[dtArr.Length + 4];
                int i = 0;
                // Insert the Document Data Set into the tables.
                foreach (DataTable tbl in dtArr)
                    tblArr[i++] = tbl;

                int insertPageIndex = i;
                tblArr[i++] = this.typedDS.FTBPageInfo;

                int insertAuxIndex = i;
                tblArr[i++] = this.typedDS.FTBAuxFile;
                tblArr[i++] = this.typedDS.FTBPageDetails;
                int[] rowsUpdated = this.InsertDataTableRecords(tblArr);

                // Only the version and type-table rows must be exactly one here, together with the
                // page and aux counts.
                if (rowsUpdated[0] == 1 &&
                    rowsUpdated[1] == 1 &&
                    rowsUpdated[insertPageIndex] == pageCount &&
                    rowsUpdated[insertAuxIndex] == auxCount)
                {
                    // For a master version, typedDS.FTBDocument is passed to
                    // UpdateDataTableRecords, which writes VersionIDColumn keyed on
                    // DocumentIDColumn, moving the document's pointer to this version.
                    if (this.IsMaster)
                    {
                        DataTable[] dataTableArr = new DataTable[] { typedDS.FTBDocument };
                        string[] strArr = new string[] { typedDS.FTBDocument.TableName };
                        DataColumn[] dataColumnArr1 = new DataColumn[] { typedDS.FTBDocument.VersionIDColumn };
                        DataColumn[] dataColumnArr2 = new DataColumn[] { typedDS.FTBDocument.DocumentIDColumn };
                        rowsUpdated = UpdateDataTableRecords(dataTableArr, strArr, dataColumnArr1, dataColumnArr2);
                    }
                    ObjectSecurity objSec = new ObjectSecurity(DB);
                    objSec.AddSecurityRecord(this.ObjectID, docACL, Guid.Empty, DORLERIAObjectType.Document, UseSystemDatabase);
                    // A successful non-master insert still gets its security record, but the
                    // method falls through and returns Guid.Empty.
                    if (this.IsMaster)
                        return this.ObjectID;
                }
            }

            // Guid.Empty is returned when a count check fails, or for non-master versions of an
            // existing document.
            return Guid.Empty;
        }

        /// <summary>
        /// Insert/Move document page data
        /// </summary>
        private int copyMovePageData(DataSet pageData, Database sourceDB, bool moveFile,
            MultiSelectOptions failureOption, ArrayList copiedFiles, ref int iError)
        {
            // Returns the number of page rows added to typedDS.FTBPageInfo; a null pageData or a
            // missing page table gives 0.
            int records = 0;
            if (pageData != null)
            {
                if (pageData.Tables.Contains(typedDS.FTBPageInfo.TableName))
                {
                    DataTable pgInfo = pageData.Tables[typedDS.FTBPageInfo.TableName];
                    foreach (DataRow pg in pgInfo.Rows)
                    {
                        // Storage for the container's archival location, built again for each page
                        // row.
                        Storage pageStorage = new Storage(DB, Container.UnCachedArchivalStorageID);
                        Guid pgStorageID = pageStorage.ID;
                        string pgStoragePath = pageStorage.Path;
                        // When not moving, the page row keeps the source storage ID and path, and
                        // that location is registered in this database through
                        // CreateStorageLocation.
                        if (!moveFile)
                        {
                            Storage storage = new Storage(sourceDB, (Guid)pg[typedDS.FTBPageInfo.StorageIDColumn.ColumnName]);
                            pgStoragePath = storage.Path;
                            pgStorageID = storage.ID;
                            pageStorage.CreateStorageLocation(storage.ID, storage.Path);
                        }

                        // The chosen storage path must exist or be creatable before the row is
                        // recorded.
                        if (!this.CreatePath(pgStoragePath))
                        {
                            throw new OALException(String.Format(ObjectBase.rsMgr.GetText("StoPathCrtFailure"), pageStorage.Path));
                        }

                        String captureFilename = null;
                        // Reset for each row so that a DBNull file type leaves this.fileType null
                        // instead of keeping the previous page's value.
                        this.fileType = null;

                        // These columns are cast directly and must be non-null in the source data;
                        // only the capture filename and file type may be DBNull.
                        Guid fileID = (Guid)pg[typedDS.FTBPageInfo.FileIDColumn.ColumnName];
                        Guid versionID = (Guid)pg[typedDS.FTBPageInfo.VersionIDColumn.ColumnName];
                        string fileName = (string)pg[typedDS.FTBPageInfo.FileNameColumn.ColumnName];
                        int seqpageNumber = (int)pg[typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName];
                        int numberOfPages = (int)pg[typedDS.FTBPageInfo.NumberOfPagesColumn.ColumnName];
                        int storageType = (int)pg[typedDS.FTBPageInfo.StorageTypeColumn.ColumnName];
                        short captureSource = (short)pg[typedDS.FTBPageInfo.CaptureSourceColumn.ColumnName];
                        if (pg[typedDS.FTBPageInfo.CaptureFileNameColumn.ColumnName] != System.DBNull.Value)
                            captureFilename = (String)pg[typedDS.FTBPageInfo.CaptureFileNameColumn.ColumnName];
                        if (pg[typedDS.FTBPageInfo.FileTypeColumn.ColumnName] != System.DBNull.Value)
                            this.fileType = (String)pg[typedDS.FTBPageInfo.FileTypeColumn.ColumnName];
                        bool renderedFileType = (bool)pg[typedDS.FTBPageInfo.RenderedFileTypeColumn.ColumnName];

                        // The row is added before any file is copied, so it is counted even when
                        // the copy below fails under the non-Session option.
                        typedDS.FTBPageInfo.AddFTBPageInfoRow(fileID, pgStorageID, versionID, fileName,
                            seqpageNumber, numberOfPages, storageType, captureSource, captureFilename, this.fileType, renderedFileType);
                        
                        if (moveFile)
                        {
                            // The source file is found through the row's "StoragePath" column, and
                            // the target is the container's archival path, joined with a
                            // backslash.
                            string sourcePath = (string)pg["StoragePath"] + "\\" + fileName;
                            string myPath = pageStorage.Path + "\\" + fileName;
                            try
                            {
                                // A false result from copyFile counts as an error without
                                // throwing; copyFile also receives the copiedFiles list.
                                if (!this.page.copyFile(copiedFiles, sourcePath, myPath))
                                    iError++;
                            }
                            catch (System.Exception err)
                            {
                                // With the Session option, any copy exception aborts the whole
                                // operation as "FileMoveException". With any other option it is
                                // logged and counted in iError, and processing continues.
                                if (failureOption == MultiSelectOptions.Session)
                                    throw new Exception("FileMoveException");
                                else
                                {
                                    LogManager.LogError(err.Message);
                                    iError++;
                                }
                            }
                        }
                        // Counts every row added, whatever happened to its file.
                        records++;
                    }
                }
            }
            return records;
        }

        /// <summary>
        /// Insert/Move document page details data
        /// </summary>
        private int copyMovePageDetailsData(DataSet pageData)
        {
            // Copies each page-detail row (version, file, page number, rotation) into typedDS;
            // null data or a missing table gives 0.
            int records = 0;
            if (pageData != null)
            {
                if (pageData.Tables.Contains(typedDS.FTBPageDetails.TableName))
                {
                    DataTable pgdetail = pageData.Tables[typedDS.FTBPageDetails.TableName];
                    String storagePath = page.StoragePathColName;
                    foreach (DataRow pgd in pgdetail.Rows)
                    {
                        Guid versionID = (Guid)pgd[typedDS.FTBPageDetails.VersionIDColumn.ColumnName];
                        Guid fileID = (Guid)pgd[typedDS.FTBPageDetails.FileIDColumn.ColumnName];
                        int filePageNumber = (int)pgd[typedDS.FTBPageDetails.FilePageNumberColumn.ColumnName];
                        short rotationDegree = (short)pgd[typedDS.FTBPageDetails.RotationDegreeColumn.ColumnName];
                        this.typedDS.FTBPageDetails.AddFTBPageDetailsRow(versionID, fileID, filePageNumber, rotationDegree);
                        records++;
                    }
                }
            }
            return records;
        }

        /// <summary>
        /// Insert/Move document history data
        /// </summary>
        private int copyMoveHistoryData(DataSet historyData)
        {
            // Copies check-in history rows as they are, keeping the original document ID, user,
            // time, version numbers, action and comment.
            int records = 0;
            if (historyData != null)
            {
                if (historyData.Tables.Contains(typedDS.FTBCheckinHistory.TableName))
                {
                    DataTable dtHist = historyData.Tables[typedDS.FTBCheckinHistory.TableName];
                    foreach (DataRow dr in dtHist.Rows)
                    {
                        Guid documentID = (Guid)dr[typedDS.FTBCheckinHistory.DocumentIDColumn.ColumnName];
                        Guid userID = (Guid)dr[typedDS.FTBCheckinHistory.UserIDColumn.ColumnName];
                        DateTime checkedInDT = (DateTime)dr[typedDS.FTBCheckinHistory.CheckedInTimeColumn.ColumnName];
                        int majVer = (int)dr[typedDS.FTBCheckinHistory.MajorVersionColumn.ColumnName];
                        int minVer = (int)dr[typedDS.FTBCheckinHistory.MinorVersionColumn.ColumnName];
                        string action = (string)dr[typedDS.FTBCheckinHistory.ActionColumn.ColumnName];
                        // The comment is cast straight to string, so a DBNull comment would throw
                        // InvalidCastException.
                        string comment = (string)dr[typedDS.FTBCheckinHistory.CommentColumn.ColumnName];
                        this.typedDS.FTBCheckinHistory.AddFTBCheckinHistoryRow(documentID, userID,
                            checkedInDT, majVer, minVer, action, comment);
                        records++;
                    }
                }
            }
            return records;
        }

        /// <summary>
        /// Insert/Move document auxilary data
        /// </summary>
        private int copyMoveAuxData(DataSet pageData, bool moveFile, MultiSelectOptions failureOption, ArrayList copiedFiles)
        {
            int records = 0;
            // Returns the number of aux rows added to typedDS.FTBAuxFile; null data or a missing
            // table gives 0.
            if ((pageData != null) && (pageData.Tables.Contains(typedDS.FTBAuxFile.TableName)))
            {
                DataTable aux = pageData.Tables[typedDS.FTBAuxFile.TableName];
                String storagePath = page.StoragePathColName;

                foreach (DataRow theAux in aux.Rows)
                {
                    // The storage path is read from the column named by page.StoragePathColName.
                    string path = (string)theAux[storagePath];
                    Storage auxstorage = new Storage(DB, Guid.Empty);
                    // The path is resolved to a storage ID in this database, and a storage
                    // location is created when none exists yet (Guid.Empty).
                    Guid auxid = auxstorage.GetIDFromPath(path);
                    if (auxid == Guid.Empty)
                    {
                        auxid = auxstorage.CreateStorageLocation(path);
                    }

                    Guid auxFileID = (Guid)theAux[typedDS.FTBAuxFile.AuxFileIDColumn.ColumnName];
                    Guid auxfileID = (Guid)theAux[typedDS.FTBAuxFile.FileIDColumn.ColumnName];
                    string auxfileName = (string)theAux[typedDS.FTBAuxFile.FileNameColumn.ColumnName];
                    // The capture filename and relative folder are cast straight to string, so
                    // these columns must not be DBNull.
                    string auxcaptureFileName = (string)theAux[typedDS.FTBAuxFile.CaptureFileNameColumn.ColumnName];
                    string auxRelativeFolder = (string)theAux[typedDS.FTBAuxFile.RelativeFolderColumn.ColumnName];

                    this.typedDS.FTBAuxFile.AddFTBAuxFileRow(auxFileID, auxid, auxfileID, auxfileName,
                            auxcaptureFileName, auxRelativeFolder);

                    records++;
                }
            }
            return records;
        }

        /// <summary>
        /// Insert document data
        /// </summary>
        private Guid insertDocumentData(Guid docACL, DataSet data,
            DataSet pageData, Guid oldVersionID)
        {
            // Follows the same steps as insertMoveDocumentData, but takes pages and aux files
            // through copyPageData and copyAuxData, with no history, page details, annotations or
            // override flag.
            CreateType(this.fortisType);

            if ((data.Tables.Count <= 0) || (data.Tables[0].Rows.Count <= 0))
                throw new OALException(ObjectBase.rsMgr.GetText("IndexDocErr"));

            typedDS.Clear();

            documentID = (Guid)data.Tables[0].Rows[0][typedDS.FTBDocumentVersion.DocumentIDColumn.ColumnName];


            bool insertDocTable;
            Guid documentTypeID = this.GetID(typedDS.FTBDocument, typedDS.FTBDocument.TypeIDColumn,
                typedDS.FTBDocumentVersion.DocumentIDColumn, FormatLiteral(documentID));
            if (documentTypeID != Guid.Empty)
                insertDocTable = false;
            else
                insertDocTable = true;

            typedDS.FTBDocument.Clear();

            // isNewFolder is passed as false, and the IDs come from the source row because
            // blnCopyObject is false.
            DataTable[] dtArr = this.createTablesForInsert(data, insertDocTable, true, false, false, false, this.GetFilePaths());

            int pageCount = this.copyPageData(pageData);
            int auxCount = this.copyAuxData(pageData);


            if (insertDocTable)
            {
                DataTable[] tblArr = new DataTable[dtArr.Length + 3];
                int i = 0;

                // Insert the Document Data Set into the tables.
                foreach (DataTable tbl in dtArr)
                    tblArr[i++] = tbl;

                int indexPageTbl = i;
                tblArr[i++] = this.typedDS.FTBPageInfo;
                int indexAuxTbl = i;
                tblArr[i++] = this.typedDS.FTBAuxFile;

                int[] rowsUpdated = this.InsertDataTableRecords(tblArr);

                // Index 2 is the type table, present only in the new-document layout; the version
                // and document rows are at indexes 0 and 1.
                if (rowsUpdated[0] == 1 &&
                    rowsUpdated[1] == 1 &&
                    rowsUpdated[2] == 1 &&
                    rowsUpdated[indexPageTbl] == pageCount &&
                    rowsUpdated[indexAuxTbl] == auxCount)
                {
                    ObjectSecurity objSec = new ObjectSecurity(DB);
                    objSec.AddSecurityRecord(this.ObjectID, docACL, Guid.Empty, DORLERIAObjectType.Document, UseSystemDatabase);

                    return this.ObjectID;
                }
            }

            else
            {
                if (documentTypeID != TypeID)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("VerTypeMisMth"));
                }
                // The current master of this document is cleared first, so the version inserted
                // next can become the only master.
                if (this.IsMaster)
                {
                    this.UpdateDataTableRecords(typedDS.FTBDocumentVersion,
                        new string[] { typedDS.FTBDocumentVersion.MasterColumn.ColumnName },
                        new string[] { FormatLiteral(false) },
                        new string[] { typedDS.FTBDocumentVersion.DocumentIDColumn.ColumnName, typedDS.FTBDocumentVersion.MasterColumn.ColumnName },
                        new string[] { FormatLiteral(documentID), FormatLiteral(true) });
                }
                DataTable[] tblArr = new DataTable[dtArr.Length + 3];
                int i = 0;
                // Insert the Document Data Set into the tables.
                foreach (DataTable tbl in dtArr)
                    tblArr[i++] = tbl;

                int insertPageIndex = i;
                tblArr[i++] = this.typedDS.FTBPageInfo;

                int insertAuxIndex = i;
                tblArr[i++] = this.typedDS.FTBAuxFile;

                int[] rowsUpdated = this.InsertDataTableRecords(tblArr);

                

                // IsMaster is part of this condition, so a non-master version of an existing
                // document always returns Guid.Empty.
                if (rowsUpdated[0] == 1 &&
                    rowsUpdated[1] == 1 &&
                    rowsUpdated[insertPageIndex] == pageCount &&
                    rowsUpdated[insertAuxIndex] == auxCount &&
                    this.IsMaster)
                {
                    // Points the document row at the new version (VersionID = ObjectID for this
                    // DocumentID); the security record is added only when exactly one row is
                    // updated.
                    rowsUpdated[0] = UpdateDataTableRecords(typedDS.FTBDocument,
                        new string[] { typedDS.FTBDocument.VersionIDColumn.ColumnName },
                        new string[] { FormatLiteral(this.ObjectID) },
                        new string[] { typedDS.FTBDocument.DocumentIDColumn.ColumnName },
                        new string[] { FormatLiteral(documentID) });
                    if (rowsUpdated[0] == 1)
                    {
                        ObjectSecurity objSec = new ObjectSecurity(DB);
                        objSec.AddSecurityRecord(this.ObjectID, docACL, Guid.Empty, DORLERIAObjectType.Document, UseSystemDatabase);
                        return this.ObjectID;
                    }
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Creates the data tables for the document and inserts all required data.
        /// </summary>
        /// <param name="data">Typed dataset</param>
        /// <param name="insertDocTable">True if the DocumentTable should be updated.</param>
        /// <returns>The tables to insert.</returns>
        private DataTable[] createTablesForInsert(DataSet data, bool insertDocTable, bool updateDates,
            bool isWorkingVersion, bool blnCopyObject, bool isNewFolder, string[] filePaths)
        {
            // Every system value below comes from the first row of the first table, read through
            // the fvw_DocumentSysColumns column names.
            DataRow row0 = data.Tables[0].Rows[0];

            this.ObjectType = DORLERIAObjectType.Document;
            // Each inserted version gets a fresh Rowver(8) timestamp.
            this.ObjectTimestamp = new Rowver(8);

            // If no caller set the container, it is built from containerID, as an Inboxes object
            // in the inbox database and as a Folder anywhere else.
            if (this.container == null)
            {
                if (DB.ID == InboxFactory.GetInboxDatabaseID())
                {
                    container = new Inboxes(DB, this.containerID);
                }
                else
                {
                    container = new Folder(DB, this.containerID);
                }
            }

            // Copies get a new version ID. A working version keeps the source document ID; any
            // other copy also gets a new document ID.
            if (blnCopyObject)
            {
                this.ObjectID = this.versionID = Guid.NewGuid();
                if (isWorkingVersion)
                {
                    this.documentID = (Guid)row0[typedDS.fvw_DocumentSysColumns.DocumentIDColumn.ColumnName];
                    this.ObjectName = row0[typedDS.fvw_DocumentSysColumns.NameColumn.ColumnName].ToString();
                }
                else
                {
                    this.documentID = Guid.NewGuid();
                    string docName = row0[typedDS.fvw_DocumentSysColumns.NameColumn.ColumnName].ToString();
                    if (isNewFolder)
                    {
                        ObjectName = docName;
                    }
                    else
                    {
                        ObjectName = docName;
                    }
                }
            }
            else
            {
                // When not copying, the version and document IDs are taken from the source row
                // unchanged.
                this.ObjectID = this.versionID = (Guid)row0[typedDS.fvw_DocumentSysColumns.VersionIDColumn.ColumnName];
                this.documentID = (Guid)row0[typedDS.fvw_DocumentSysColumns.DocumentIDColumn.ColumnName];
                this.ObjectName = row0[typedDS.fvw_DocumentSysColumns.NameColumn.ColumnName].ToString();
            }
            this.originalOwnerID = this.OwnerID = (Guid)row0[typedDS.fvw_DocumentSysColumns.OriginalOwnerColumn.ColumnName];
            // A working version is 0.0, any other copy starts at 1.0, and a move keeps the source
            // numbers; a copy of version 3.2 becomes 1.0.
            this.majorVersion = isWorkingVersion ? 0 : (blnCopyObject ? 1 : (int)row0[typedDS.fvw_DocumentSysColumns.MajorVersionColumn.ColumnName]);
            this.minorVersion = isWorkingVersion ? 0 : (blnCopyObject ? 0 : (int)row0[typedDS.fvw_DocumentSysColumns.MinorVersionColumn.ColumnName]);
            this.master = (bool)row0[typedDS.fvw_DocumentSysColumns.MasterColumn.ColumnName];
            this.markedAsDeleted = (bool)row0[typedDS.fvw_DocumentSysColumns.MarkedAsDeletedColumn.ColumnName];
            this.pagecount = (int)row0[typedDS.fvw_DocumentSysColumns.PageCountColumn.ColumnName];
            // With updateDates, the modified date is now; the created date is also now only for a
            // non-working copy, and is kept from the row otherwise.
            if (updateDates)
            {
                this.ObjectDateModified = DateTime.UtcNow;
                if (isWorkingVersion || !blnCopyObject)
                {
                    this.ObjectDateCreated = (DateTime)row0[typedDS.fvw_DocumentSysColumns.DateCreatedColumn.ColumnName];
                }
                else
                {
                    this.ObjectDateCreated = DateTime.UtcNow;
                }
            }
            else
            {
                this.ObjectDateCreated = (DateTime)row0[typedDS.fvw_DocumentSysColumns.DateCreatedColumn.ColumnName];
                this.ObjectDateModified = (DateTime)row0[typedDS.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName];
            }
            // The deleted date is carried over only for non-copies with a value; otherwise it is
            // DateTime.MinValue.
            if (row0[typedDS.fvw_DocumentSysColumns.DateDeletedColumn.ColumnName] != DBNull.Value && !blnCopyObject)
            {
                this.dateDeleted = (DateTime)row0[typedDS.fvw_DocumentSysColumns.DateDeletedColumn.ColumnName];
            }
            else
            {
                this.dateDeleted = DateTime.MinValue;
            }


            this.ObjectDescription = row0[typedDS.fvw_DocumentSysColumns.DescriptionColumn.ColumnName].ToString();

            DataField[] fields;
            DataFieldGroup[] fieldGroups;
            Object[] fieldData;

            // Fills the field and field-group arrays from the data; CreateTypeTableRow and
            // CreateFieldGroupsTables read them through dataIndex.
            SetupFieldDataForExistingObject(data, out fields, out fieldData);
            SetupFieldGroupDataForExistingObject(data, true, out fieldGroups);

            DataIndex dataIndex = new DataIndex();

            DataTable firstDataTable = data.Tables[0];

            dataIndex.typeID = this.TypeID;
            dataIndex.containerID = this.containerID;
            dataIndex.name = this.Name;
            dataIndex.description = this.Description;

            dataIndex.captureTemplate = this.captureTemplate;
            dataIndex.dataFields = fields;
            dataIndex.fieldData = fieldData;
            dataIndex.dataFieldGroups = fieldGroups;

            DataTable newTypeRow = this.CreateTypeTableRow(this.FortisTYPE, this.ObjectID, dataIndex, filePaths, isWorkingVersion);
            DataTable[] newFldGroupTables = this.CreateFieldGroupsTables(this.FortisTYPE, this.ObjectIDColumn, this.ObjectID, dataIndex, isWorkingVersion);

            // A null name becomes "" before it is written to the document row.
            if (this.ObjectName == null)
            {
                this.ObjectName = "";
            }

            // Working versions add no FTBDocument row, only the version row and the field tables.
            if (isWorkingVersion == false)
            {
                typedDS.FTBDocument.AddFTBDocumentRow(this.documentID, this.typeID, this.versionID, this.originalOwnerID, this.captureTemplate, this.containerID, this.ObjectName);
            }


            int numTables;
            // Only types with record series add a record-series row. Bit 0 of attributes sets
            // archiveLogOnly: attributes 5 gives 1, and 4 gives 0.
            if (this.fortisType.HasRecordSeries)
            {
                int archiveLogOnly;
                if ((this.attributes & 1) != 1)
                {
                    archiveLogOnly = 0;
                }
                else
                {
                    archiveLogOnly = 1;
                }


                DocumentDS.FTBDocumentRecordSeriesRow ftbDocStoreRow = typedDS.FTBDocumentRecordSeries.NewFTBDocumentRecordSeriesRow();
                // Disposition is cast to string, so this column must be non-null when the type has
                // record series.
                this.disposition = (string)row0[typedDS.fvw_DocumentSysColumns.DispositionColumn.ColumnName];

                // ItemArray returns a copy of the values, so the date columns below are written
                // through the row indexer.
                ftbDocStoreRow.ItemArray = new Object[] { this.versionID, archiveLogOnly, this.disposition, null, null, null, null, this.nextDispositionApprovalRequired };

                // DateTime.MinValue means unset, so the matching column is written only when a
                // real date is present.
                if (this.dispositionChangeApproval != DateTime.MinValue)
                    ftbDocStoreRow[4] = this.dispositionChangeApproval;

                if (this.dispositionChanged != DateTime.MinValue)
                    ftbDocStoreRow[5] = this.dispositionChanged;

                if (this.nextDispositionDT != DateTime.MinValue)
                    ftbDocStoreRow[6] = this.nextDispositionDT;


                typedDS.FTBDocumentRecordSeries.AddFTBDocumentRecordSeriesRow(ftbDocStoreRow);
                numTables = 1;
            }
            else
            {
                numTables = 0;
            }

            // The version row stores the creation, modification and deletion dates chosen above;
            // the last argument is Guid.Empty.
            DocumentDS.FTBDocumentVersionRow newVersionRow = typedDS.FTBDocumentVersion.AddFTBDocumentVersionRow(this.versionID,
                this.documentID, this.majorVersion, this.minorVersion, this.master, this.markedAsDeleted, (byte[])this.ObjectTimestamp,
                this.pagecount, this.DateCreated, this.DateModified, this.dateDeleted, this.Description, Guid.Empty);

            // For versions not marked deleted, DateDeleted is set to DBNull, so DateTime.MinValue
            // is not stored.
            if (!this.markedAsDeleted)
                newVersionRow[typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = System.DBNull.Value;


            DataTable[] dtArr;

            // Order with a document row: version, document, type table, optional record series,
            // then the field groups. Callers check counts at indexes 0, 1 and 2.
            if (insertDocTable)
            {
                dtArr = new DataTable[newFldGroupTables.Length + 3 + numTables];
                dtArr[0] = typedDS.FTBDocumentVersion;
                dtArr[1] = typedDS.FTBDocument;
                dtArr[2] = newTypeRow;
                int i = 3;
                // Insert the Document Data Set into the tables.
                if (numTables == 1)
                    dtArr[i++] = typedDS.FTBDocumentRecordSeries;
                foreach (DataTable tbl in newFldGroupTables)
                    dtArr[i++] = tbl;
            }
            else
            {
                // Order without a document row: version, type table, optional record series, then
                // the field groups.
                dtArr = new DataTable[newFldGroupTables.Length + 2 + numTables];
                dtArr[0] = typedDS.FTBDocumentVersion;
                dtArr[1] = newTypeRow;
                int i = 2;
                // Insert the Document Data Set into the tables.
                if (numTables == 1)
                    dtArr[i++] = typedDS.FTBDocumentRecordSeries;
                foreach (DataTable tbl in newFldGroupTables)
                    dtArr[i++] = tbl;
            }

            return dtArr;
        }
    }
}

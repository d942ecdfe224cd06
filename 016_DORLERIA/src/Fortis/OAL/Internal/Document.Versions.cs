/*
 * Handles the version lifecycle of a document: copying it into a working version with its
 * annotations, checking that working version in or undoing the checkout, choosing the master
 * version, listing checked-out documents and version history, and importing delayed or MAG files
 * into a version's pages. Checkin carries most of the flow. Inside one TransactionScope it closes
 * the checkout record, moves page data, writes new major/minor numbers with the max-version
 * helpers, and can call SetMaster; full-text work runs after the commit. Delayed imports run one
 * file per RequiresNew transaction. During imports the process current directory is switched to
 * the assembly folder and restored in finally. Several helpers clear and refill shared typedDS
 * tables before using them, so those tables hold only the rows of the current step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Transactions;
using System.Linq;
using DORLERIA.Fortis.OAL.Internal;
using System.ServiceModel;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;

namespace DORLERIA.Fortis.OAL.Internal
{
    public partial class Document : TypedObjectBase
    {
        #region Protected Methods

        /// <summary>
        /// Copies this document into a new version by calling IndexExistingDocumentCopy with the
        /// type, ACL, object data and page data of a freshly loaded sourceDoc, then copies every
        /// page's annotations onto that new version. The minor-revision flag is passed inverted
        /// (!isMinorVersionRevision). Returns the new version's ID.
        /// </summary>
        private Guid CreateWorkingVersion(bool isMinorVersionRevision)
        {
            ArrayList physicalFilesNew = new ArrayList();
            Document workingVersion = new Document(this.DB);
            // The source is reloaded through the factory by ObjectID, so the copy takes its values
            // from that loaded instance rather than from this one's fields.
            Document sourceDoc = DocumentFactory.GetFactory().GetDocument(DB, this.ObjectID);

            int totalPagesAdded = 0;

            Guid workingVersionId = workingVersion.IndexExistingDocumentCopy(this.containerID, DB, sourceDoc.TypeID, sourceDoc.ACL_ID, sourceDoc.objectData, sourceDoc.PageDataSet(), !isMinorVersionRevision, MultiSelectOptions.NEW_VERSION, physicalFilesNew, true, false, ref totalPagesAdded, this.GetFilePaths());

            // The target array has the same length as the source array, and its inner arrays match
            // too, so indexes i and j map each source annotation to exactly one copy.
            PageAnnotations[] sourceAnnotations = sourceDoc.GetAnnotations(0, 0);
            PageAnnotations[] targetAnnotations = new PageAnnotations[sourceAnnotations.Length];
            int i = 0;
            foreach (PageAnnotations pa in sourceAnnotations)
            {
                PageAnnotations targetPa = new PageAnnotations();
                targetPa.Page = pa.Page;
                targetPa.Annotations = new FortisBlue.Server.DataContracts.Annotation[pa.Annotations.Length];
                int j = 0;
                foreach (FortisBlue.Server.DataContracts.Annotation an in pa.Annotations)
                {
                    FortisBlue.Server.DataContracts.Annotation targetAn = new FortisBlue.Server.DataContracts.Annotation();
                    // The ID is reset to Guid.Empty rather than copied, so no copy keeps the
                    // source annotation's ID; only Page and Data carry over.
                    targetAn.ID = Guid.Empty;
                    targetAn.Data = an.Data;
                    targetPa.Annotations[j] = targetAn;
                    j++;
                }
                targetAnnotations[i] = targetPa;
                i++;
            }
            // The annotations are written to a document loaded by workingVersionId, not to the
            // workingVersion instance used for the copy.
            Document newTargetDoc = DocumentFactory.GetFactory().GetDocument(DB, workingVersionId);
            newTargetDoc.SetAnnotations(targetAnnotations, true);

            return workingVersionId;
        }

        /// <summary>
        /// masterVersion must have the form "major.minor": "3.1" records major 3 and minor 1. A
        /// string without a dot makes index 1 throw IndexOutOfRangeException, and a non-numeric
        /// part throws FormatException. The modify check runs first, so a denied caller records
        /// nothing.
        /// </summary>
        public void AddMasterVersionHistoryRow(string masterVersion)
        {
            TestDocumentModify();

            string[] majorMinorVersion = masterVersion.Split(new char[] { '.' });
            this.checkout.AddMasterVersionHistoryRow(documentID, Convert.ToInt32(majorMinorVersion[0]), Convert.ToInt32(majorMinorVersion[1]));
        }

        /// <summary>
        /// Makes this version the only master of its document. Step one clears Master only on rows
        /// that are currently true. Step two sets it on versionID. Clearing first means this
        /// version ends up true even if it was already master before. Step three points the
        /// FTBDocument row at versionID.
        /// </summary>
        public void SetMaster()
        {
            // Set master field in FTBDocumentVersion for all versions where documentid matches
            UpdateDataTableRecords(typedDS.FTBDocumentVersion, new string[] { typedDS.FTBDocumentVersion.MasterColumn.ColumnName }, new string[] { FormatLiteral(false) }, new string[] { typedDS.FTBDocumentVersion.DocumentIDColumn.ColumnName, typedDS.FTBDocumentVersion.MasterColumn.ColumnName }, new string[] { FormatLiteral(documentID), FormatLiteral(true) });

            // Set master field in FTBDocumentVersion for this version ID
            UpdateDataTableRecords(typedDS.FTBDocumentVersion, new string[] { typedDS.FTBDocumentVersion.MasterColumn.ColumnName }, new string[] { FormatLiteral(true) }, new string[] { typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName }, new string[] { FormatLiteral(versionID) });

            // Set versionid in FTBDocument for the specific document id
            UpdateDataTableRecords(typedDS.FTBDocument, new string[] { typedDS.FTBDocument.VersionIDColumn.ColumnName }, new string[] { FormatLiteral(versionID) }, new string[] { typedDS.FTBDocument.DocumentIDColumn.ColumnName }, new string[] { FormatLiteral(documentID) });

            updateLastModified();
        }

        /// <summary>
        /// Abandons the working copy. The checkout layer releases the checkout and returns the
        /// working version's ID, and that version is then loaded and purged. forceUndo skips the
        /// explicit-checkout test. The return value is the checked-out version ID that the checkout
        /// layer gives through its out parameter.
        /// </summary>
        public Guid UndoCheckout(bool overrideUsername, bool forceUndo, bool isMinorRevision)
        {
            if (!forceUndo)
            {
                TestDocumentExplicitCheckOut();
            }

            // These flags are cleared before the database call, so if UndoCheckOutDocument throws,
            // this instance already reports that it is not checked out.
            checkedOut = false;
            hasCheckedOut = false;

            Guid checkedOutVersionID;
            Guid documentWorkingVersionID = checkout.UndoCheckOutDocument(this.documentID, this.fortisType.TableName, overrideUsername, out checkedOutVersionID);
            Document thisDocument = DocumentFactory.GetFactory().GetDocument(DB, documentWorkingVersionID);
            thisDocument.master = false;

            // When FullTextFiles is null, both full-text lists get empty instances before Purge
            // runs on this loaded document.
            if (thisDocument.FullTextFiles == null)
            {
                thisDocument.FullTextFiles = new List<FullTextIndexFileInfo>();
                thisDocument.FullTextTypeIDs = new List<Guid>();
            }

            // A minor revision purges only the page data (PAGE_ONLY); any other case purges
            // everything belonging to the working version.
            thisDocument.Purge(MultiSelectOptions.NEW_DOCUMENT, null, true, isMinorRevision ? PurgeOptions.PAGE_ONLY : PurgeOptions.ALL, true);
            updateTimestamp();

            return checkedOutVersionID;
        }

        public string GetCheckedOutUserName(Guid versionID)
        {
            return checkout.GetCheckedOutUserName(versionID);
        }

        public Guid GetWorkingVersionID(Guid documentID, bool overrideUsername)
        {
            return checkout.GetWorkingVersionID(documentID, overrideUsername);
        }

        /// <summary>
        /// Commits the working version and returns ObjectID. NEW_DOCUMENT replaces the prior
        /// version: the version released from the checkout is purged, and this version's row takes
        /// the numbers and master flag read from the row CheckInDocument pointed to. NEW_VERSION
        /// and NEW_MINOR_VERSION renumber this version, clear its master flag, and can make it
        /// master and mark superseded records. A type without versioning is forced to NEW_DOCUMENT
        /// as master.
        /// </summary>
        public Guid Checkin(CheckInOptions option, bool saveAsMaster, bool overrideUsername, DataOutput data, string comments, bool isExplicit)
        {
            // A container on legal hold blocks every checkin, explicit or not, before any state is
            // touched.
            if (this.Container.OnLegalHold)
            {
                throw new OALException(String.Format(rsMgr.GetText("NoLegalFolderCheckin"), this.Container.Name));
            }

            // Only explicit checkins test the checkout and modify rights. Other callers skip both
            // tests.
            if (isExplicit)
            {
                TestDocumentExplicitCheckOut();
                TestDocumentModify();
            }

            ArrayList physicalFilesNew = new ArrayList();
            // if the document type is not versioning, then always save as master and new document
            if (!fortisType.Versioning)
            {
                saveAsMaster = true;
                option = CheckInOptions.NEW_DOCUMENT;
            }

            // The scope completes only after the whole try block succeeds. Any exception therefore
            // leaves the scope uncompleted, and every database write made inside it rolls back.
            using (TransactionScope scope = new TransactionScope(this.scopeOption, options))
            {
                try
                {
                    string comment;
                    // The history text is ReplaceVersion for NEW_DOCUMENT and NewVersion for every
                    // other option. The caller's comments travel separately.
                    if (option == CheckInOptions.NEW_DOCUMENT)
                    {
                        comment = rsMgr.GetText("ReplaceVersion");
                    }
                    else
                    {
                        comment = rsMgr.GetText("NewVersion");
                    }

                    // The ID returned here selects the FTBDocumentVersion row read into
                    // versionRow. That row is used by position: [2] is cast as major, [3] as minor
                    // and [4] as master.
                    Guid newWorkingVersionID = checkout.CheckInDocument(documentID, overrideUsername, comment, comments);
                    object[] versionRow = GetRow(typedDS.FTBDocumentVersion, FormatLiteral(newWorkingVersionID));

                    // The page count returned by the move becomes pagecount, and both branches
                    // below write it into PageCount.
                    pagecount = page.MoveCheckinPageData(ObjectID, TypeID, physicalFilesNew);

                    if (option != CheckInOptions.NEW_DOCUMENT)
                    {
                        string[] parameterValues = new string[4];
                        if (option == CheckInOptions.NEW_MINOR_VERSION)
                        {
                            // NEW_MINOR_VERSION gets the next major number with minor 0. If the
                            // highest major is 3, the result is 4.0.
                            parameterValues[0] = FormatLiteral((int)GetCurrentMaxVersionNumber(typedDS.FTBDocumentVersion.MajorVersionColumn.ColumnName) + 1);
                            parameterValues[1] = "0";
                        }
                        else if (option == CheckInOptions.NEW_VERSION)
                        {
                            // NEW_VERSION raises only the minor number, and only when the version
                            // in versionRow is the document's highest. From 2.3 as the max it
                            // writes 2.4. If 3.1 exists, 2.3 is not the max, and the code writes
                            // the next major instead (4.0), so it does not write a number that may
                            // already exist.
                            if (IsCurrentMaxVersionNumber((int)versionRow[2],
                                                          (int)versionRow[3]))
                            {
                                parameterValues[0] = FormatLiteral((int)versionRow[2]);
                                parameterValues[1] = FormatLiteral((int)versionRow[3] + 1);
                            }
                            else
                            {
                                parameterValues[0] = FormatLiteral((int)GetCurrentMaxVersionNumber(typedDS.FTBDocumentVersion.MajorVersionColumn.ColumnName) + 1);
                                parameterValues[1] = "0";
                            }
                        }
                        // The order of these columns matches the parameterValues slots: 0 major, 1
                        // minor, 2 master, 3 page count.
                        string[] updateColumns = new string[] { typedDS.FTBDocumentVersion.MajorVersionColumn.ColumnName,
                                                            typedDS.FTBDocumentVersion.MinorVersionColumn.ColumnName,
                                                            typedDS.FTBDocumentVersion.MasterColumn.ColumnName,
                                                            typedDS.FTBDocumentVersion.PageCountColumn.ColumnName };
                        string[] inColumns = new string[] { typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName };
                        // The update targets this instance's own version row (ID), not the version
                        // returned by CheckInDocument.
                        string[] inValues = new string[] { FormatLiteral(ID) };
                        // Master is written as false here. SetMaster runs afterwards, so when
                        // saveAsMaster is set, the true value it writes is the one that remains.
                        parameterValues[2] = FormatLiteral(false);
                        parameterValues[3] = FormatLiteral(pagecount);
                        UpdateDataTableRecords(typedDS.FTBDocumentVersion, updateColumns, parameterValues, inColumns, inValues);

                        if (saveAsMaster)
                        {
                            this.SetMaster();
                        }
                        if (fortisType.HasRecordSeries)
                        {
                            // Superseded marking happens only for types that have a record series,
                            // and only on the versioning path.
                            setSuperseded();
                        }
                        checkedOut = false;
                        hasCheckedOut = false;

                        // The checkout is released last, after renumbering and master changes, all
                        // inside the same transaction.
                        checkout.UndoCheckOutDocument(documentID, fortisType.TableName, overrideUsername, out newWorkingVersionID);
                    }
                    else
                    {
                        // On the replace path, overrideUsername is always passed as false. The
                        // version ID that comes back through the out parameter is then loaded and
                        // purged completely.
                        checkout.UndoCheckOutDocument(documentID, fortisType.TableName, false, out newWorkingVersionID);
                        Document origDoc = DocumentFactory.GetFactory().GetDocument(DB, newWorkingVersionID);
                        origDoc.master = false;
                        if (origDoc.FullTextFiles == null)
                        {
                            origDoc.FullTextFiles = new List<FullTextIndexFileInfo>();
                            origDoc._typeToMoveOrPurge = new List<Guid>();
                        }
                        origDoc.Purge(MultiSelectOptions.NEW_DOCUMENT, null, true, PurgeOptions.ALL, true);

                        string[] updateColumns = new string[] { typedDS.FTBDocumentVersion.MajorVersionColumn.ColumnName,
                                                            typedDS.FTBDocumentVersion.MinorVersionColumn.ColumnName,
                                                            typedDS.FTBDocumentVersion.MasterColumn.ColumnName,
                                                            typedDS.FTBDocumentVersion.PageCountColumn.ColumnName };
                        string[] parameterValues = new string[] { FormatLiteral((int)versionRow[2]),
                                                                FormatLiteral((int)versionRow[3]),
                                                                FormatLiteral((bool)versionRow[4]),
                                                                FormatLiteral(pagecount) };
                        string[] inColumns = new string[] { typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName };
                        string[] inValues = new string[] { FormatLiteral(ID) };
                        // When the copied master flag is true, the FTBDocument row is pointed at
                        // this version, so the document's current version follows the replacement.
                        if ((bool)versionRow[4] == true)
                        {
                            UpdateDataTableRecords(typedDS.FTBDocument, new string[] { typedDS.FTBDocument.VersionIDColumn.ColumnName }, new string[] { FormatLiteral(ID) }, new string[] { typedDS.FTBDocument.DocumentIDColumn.ColumnName }, new string[] { FormatLiteral(DocumentID) });
                        }
                        UpdateDataTableRecords(typedDS.FTBDocumentVersion, updateColumns, parameterValues, inColumns, inValues);
                        checkedOut = false;
                        hasCheckedOut = false;

                    }
                }
                catch (Exception ex)
                {
                    // Copied physical files are removed on failure only for NEW_DOCUMENT. The
                    // database side is undone because the scope was never completed.
                    if (option == CheckInOptions.NEW_DOCUMENT)
                    {
                        this.DeleteCopiedFiles(true, physicalFilesNew);
                    }

                    // The exception message is compared as a literal string. Only an exact
                    // "OriginalVerChanged" gets the matching resource text; every other message
                    // maps to ChkInDoc. Both keep the original exception as the inner exception.
                    if (ex.Message == "OriginalVerChanged")
                    {
                        throw new OALException(rsMgr.GetText("OriginalVerChanged"), ex);
                    }
                    else
                    {
                        throw new OALException(rsMgr.GetText("ChkInDoc"), ex);

                    }
                }
                scope.Complete();
            }
            this.updateTimestamp();

            // This runs after the scope is disposed and outside the try, so a failure here cannot
            // roll back a checkin that has already been committed.
            DeleteCopiedFiles(false, physicalFilesNew);

            if (fortisType.Fulltext)
            {
                bool indexNow = false;
                try
                {
                    // A missing or unparsable setting is swallowed by the empty catch, which
                    // leaves indexNow false.
                    indexNow = Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "MinorUpdatesFullTextReIndexQueued"));
                }
                catch { }

                // Queuing happens only for NEW_VERSION when the setting is true. Every other case
                // reindexes immediately on a freshly loaded copy of the document.
                if (indexNow && option == CheckInOptions.NEW_VERSION)
                {
                    this.AddItemToFullTextQueueNoActivity(DB.ID, this.ObjectID);
                }
                else
                {
                    Document doc = DocumentFactory.GetFactory().GetDocument(DB, this.ObjectID);
                    doc.FullTextIndex();
                }
            }

            return ObjectID;
        }

        /// <summary>
        /// Returns true when the Timestamp column values of the two FTBDocumentVersion rows differ.
        /// </summary>
        private bool HasOriginalVersionChanged(Guid originalVersionID, Guid workingVersionID)
        {
            Rowver origTimestamp = this.GetTimestamp(typedDS.FTBDocumentVersion.TimestampColumn, typedDS.FTBDocumentVersion.VersionIDColumn, originalVersionID);
            Rowver workingTimestamp = this.GetTimestamp(typedDS.FTBDocumentVersion.TimestampColumn, typedDS.FTBDocumentVersion.VersionIDColumn, workingVersionID);
            return origTimestamp != workingTimestamp;
        }

        /// <summary>
        /// Finds the document's highest major, then the highest minor within that major, and
        /// compares both numbers. With versions 1.0, 2.0 and 2.2, only (2, 2) returns true.
        /// </summary>
        private bool IsCurrentMaxVersionNumber(int majorVersion, int minorVersion)
        {
            int maxMajorVersion = (int)GetRow(typedDS.FTBDocumentVersion, new DataColumn[] { typedDS.FTBDocumentVersion.MajorVersionColumn }, new String[] { "max" }, new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn }, new String[] { FormatLiteral(documentID) })[0];
            int maxMinorVersion = (int)GetRow(typedDS.FTBDocumentVersion, new DataColumn[] { typedDS.FTBDocumentVersion.MinorVersionColumn }, new String[] { "max" }, new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn, typedDS.FTBDocumentVersion.MajorVersionColumn }, new String[] { FormatLiteral(documentID), maxMajorVersion.ToString() })[0];

            return ((maxMajorVersion == majorVersion) && (maxMinorVersion == minorVersion));
        }

        /// <summary>
        /// Returns the max of the named column over all versions of this document; any other column
        /// name returns 0. The minor branch filters only by document: with versions 1.5 and 2.0 it
        /// returns 5.
        /// </summary>
        private int GetCurrentMaxVersionNumber(string versionType)
        {
            if (versionType == typedDS.FTBDocumentVersion.MajorVersionColumn.ColumnName)
            {
                return (int)GetRow(typedDS.FTBDocumentVersion, new DataColumn[] { typedDS.FTBDocumentVersion.MajorVersionColumn }, new String[] { "max" }, new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn }, new String[] { FormatLiteral(documentID) })[0];
            }
            else if (versionType == typedDS.FTBDocumentVersion.MinorVersionColumn.ColumnName)
            {
                return (int)GetRow(typedDS.FTBDocumentVersion, new DataColumn[] { typedDS.FTBDocumentVersion.MinorVersionColumn }, new String[] { "max" }, new DataColumn[] { typedDS.FTBDocumentVersion.DocumentIDColumn }, new String[] { FormatLiteral(documentID) })[0];
            }
            else
                return 0;
        }

        /// <summary>
        /// Reads one version row and returns [major, minor]. The casts throw if either column holds
        /// DBNull.
        /// </summary>
        private Int32[] GetVersionNumber(Guid versionID)
        {
            object[] row = GetRow(this.typedDS.FTBDocumentVersion, new DataColumn[] { this.typedDS.FTBDocumentVersion.MajorVersionColumn, this.typedDS.FTBDocumentVersion.MinorVersionColumn }, this.typedDS.FTBDocumentVersion.VersionIDColumn, FormatLiteral(versionID));
            return new Int32[] { (Int32)row[0], (Int32)row[1] };
        }

        /// <summary>
        /// Collects checked-out documents from every database in the user-and-inbox ID list. For
        /// each database, a user ID is chosen and the checkout rows are queried. Rows whose version
        /// the user may not View are skipped. Each kept row is filled with path, names, version
        /// numbers, row timestamp and page files. The result is an array and never null.
        /// </summary>
        public CheckedOutData[] GetCheckedOutDocuments(bool allUsers)
        {

            Guid userid;

            //Get the user list that the current user has permission to view.
            Guid[] dbid = this.DB.GetUserAndInboxDatabaseIDs();
            ArrayList checkedOutDocs = new ArrayList();

            // Build the list of checked out documents for all databases that we have already calculated that users can see.
            foreach (Guid id in dbid)
            {
                Database currentDB = DatabaseFactory.GetFactory().GetDatabase(id, this.DB.User);
                string callerDbName = currentDB.DisplayName;

                if (allUsers)
                {
                    // Starts with the user's own ID. With allUsers, the loop below switches to
                    // Guid.Empty only when a permission entry for this exact database grants
                    // undo-checkout.
                    userid = currentDB.User.ID;
                    //Get the user's fa permissions.
                    UserEffectiveFaPermissions uefaPerms = currentDB.User.UsersEffectiveFAPermissions;
                    for (int dbIdx = 0; dbIdx < uefaPerms.DBFaPermissions.Length; ++dbIdx)
                    {
                        if (uefaPerms.DBFaPermissions[dbIdx].DBID == id && uefaPerms.DBFaPermissions[dbIdx].HasDocumentUndoCheckOut)
                        {
                            userid = Guid.Empty;
                            break;
                        }
                    }
                }
                else
                {
                    userid = currentDB.User.ID;
                }

                // A new Document bound to currentDB is created only to reach that database's
                // checkout layer. Later lookups use currentDB rather than this.DB.
                DataRowCollection rows = new Document(currentDB).checkout.GetCheckedOutDocuments(userid).Tables[0].Rows;
                foreach (DataRow row in rows)
                {
                    CheckedOutData doc = new CheckedOutData();
                    doc = new CheckedOutData();
                    doc.databaseName = currentDB.DBMSName;
                    doc.databaseID = currentDB.ID;
                    // The inbox database is flagged as not a DB folder; every other database is
                    // flagged as one.
                    doc.isDBFolder = currentDB.ID != InboxFactory.GetInboxDatabaseID();
                    doc.folderID = ((Guid)row[this.typedDS.FTBDocument.FolderIDColumn.ColumnName]);
                    doc.versionID = ((Guid)row[this.typedDS.FTBCheckout.CheckedOutVersionIDColumn.ColumnName]);

                    Document document = DocumentFactory.GetFactory().GetDocument(currentDB, doc.versionID);

                    // Versions the user cannot View are dropped without notice, so the result can
                    // hold fewer entries than the query returned.
                    if (document.HasPermission(ACL.Permission.View))
                    {
                        doc.documentID = document.DocumentID;
                        doc.typeID = document.TypeID;
                        doc.name = document.GetPath();
                        doc.documentName = document.Name;
                        doc.typeName = document.TypeName;
                        doc.checkedOutTime = row[this.typedDS.FTBCheckout.CheckedOutTimeColumn.ColumnName].ToString();
                        doc.checkedOutLocation = (string)row[this.typedDS.FTBCheckout.CheckedOutLocationColumn.ColumnName];

                        // The timestamp is read through a Document bound to currentDB, so the
                        // lookup runs against the database that holds this version.
                        doc.timestamp = (byte[])new Document(currentDB).GetTimestamp(this.typedDS.FTBDocumentVersion.TimestampColumn, this.typedDS.FTBDocumentVersion.VersionIDColumn, document.VersionID);
                        doc.majorVersion = (int)row[this.typedDS.FTBDocumentVersion.MajorVersionColumn.ColumnName];
                        doc.minorVersion = (int)row[this.typedDS.FTBDocumentVersion.MinorVersionColumn.ColumnName];
                        doc.master = (bool)row[this.typedDS.FTBDocumentVersion.MasterColumn.ColumnName];
                        doc.distinguishedName = (string)row[this.DB.User.DistinguishedNameColumnName];

                        // The shared FTBPageInfo table is cleared before each page query, and the
                        // Page object uses this.typedDS, so each document's page list does not
                        // include rows left from the previous document.
                        this.typedDS.FTBPageInfo.Clear();
                        Page page = new Page(currentDB, Guid.Empty, this.typedDS);
                        DataSet ds = page.GetPageData(document.ID);

                        // When no table comes back, pageFiles is null rather than an empty array.
                        // CheckedOutLocation on each page is always blank.
                        if (ds.Tables.Count > 0)
                        {
                            doc.pageFiles = new PageInfo[(ds.Tables[this.typedDS.FTBPageInfo.TableName].Rows.Count)];

                            for (int i = 0; i < ds.Tables[this.typedDS.FTBPageInfo.TableName].Rows.Count; i++)
                            {
                                DocumentDS.FTBPageInfoRow pageinfo = (DocumentDS.FTBPageInfoRow)ds.Tables[this.typedDS.FTBPageInfo.TableName].Rows[i];
                                doc.pageFiles[i] = new PageInfo();
                                doc.pageFiles[i].fileID = pageinfo.FileID;
                                doc.pageFiles[i].FileName = pageinfo.CaptureFileName;
                                doc.pageFiles[i].CheckedOutLocation = "";
                            }
                        }
                        else
                        {
                            doc.pageFiles = null;
                        }
                        checkedOutDocs.Add(doc);
                    }
                }
            }
            // The untyped list is copied into a typed array. An empty result returns a zero-length
            // array.
            if (checkedOutDocs.Count == 0)
            {
                return new CheckedOutData[0];
            }
            else
            {
                CheckedOutData[] data = new CheckedOutData[checkedOutDocs.Count];
                for (int i = 0; i < checkedOutDocs.Count; i++)
                {
                    data[i] = (CheckedOutData)checkedOutDocs[i];
                }
                return data;
            }
        }

        /// <summary>
        /// Builds version history with one or two extra slots. With no checkout (Guid.Empty), slot
        /// 0 is the master entry. With a checkout, slot 0 is a "Checked Out" entry and slot 1 the
        /// master. The last slot is always "Created" 1.0. Each middle slot takes its numbers from
        /// one history row and its time and user from the next row.
        /// </summary>
        public CheckInHistory[] GetVersionHistory(Guid documentID, bool doCheck, Guid checkedOutVersionID)
        {
            if (doCheck)
            {
                // doCheck applies the version-history permission test. Internal callers can pass
                // false to skip it.
                TestDocumentVersionHistory();
            }

            // The ID may be a document ID or a version ID; either one resolves to the document ID.
            Guid docID = GetDocumentIDFromAnyID(documentID);
            Guid masterVersionID = GetMasterVersionID(docID);
            int[] masterVersion = GetVersionNumber(masterVersionID);

            CheckInHistory[] rows = checkout.GetVersionHistory(docID);

            int extraRows = checkedOutVersionID == Guid.Empty ? 1 : 2;
            CheckInHistory[] dataList = new CheckInHistory[rows.Length + extraRows];

            // The length is 1 only with no checkout and no history rows; then only the Created
            // entry below is filled.
            if (dataList.Length > 1)
            {
                string masterAction = rsMgr.GetText("NewVersion");
                for (int i = 0; i < rows.Length; i++)
                {
                    // masterAction becomes SetAsMasterAction when the master's numbers appear
                    // among the history rows; otherwise it stays NewVersion.
                    if (masterVersion[0] == rows[i].MajorVersion &&
                        masterVersion[1] == rows[i].MinorVersion)
                    {
                        masterAction = rsMgr.GetText("SetAsMasterAction");
                        break;
                    }
                }

                CheckInHistory checkedOut = new CheckInHistory();
                checkedOut.MajorVersion = 0;
                checkedOut.MinorVersion = 0;
                checkedOut.Version = "0.0";
                checkedOut.Action = "Checked Out";
                checkedOut.CheckedInTime = "";
                checkedOut.UserName = checkedOutVersionID == Guid.Empty ? "" : GetCheckedOutUserName(checkedOutVersionID);
                checkedOut.DatabaseID = DB.ID;
                checkedOut.DocTypeID = this.TypeID;
                checkedOut.VersionID = checkedOutVersionID;

                if (rows.Length > 0)
                {
                    CheckInHistory master = new CheckInHistory();
                    master.MajorVersion = masterVersion[0];
                    master.MinorVersion = masterVersion[1];
                    master.Version = masterVersion[0].ToString() + "." + masterVersion[1].ToString();
                    master.Action = masterAction;
                    // The master entry takes its time and user from the first history row.
                    master.CheckedInTime = rows[0].CheckedInTime;
                    master.UserName = rows[0].UserName;
                    master.DatabaseID = DB.ID;
                    master.DocTypeID = this.TypeID;
                    master.VersionID = masterVersionID;

                    // With history rows present, the master entry goes in slot 0, or in slot 1
                    // when slot 0 holds the checked-out entry. Without history rows, only the
                    // checked-out entry is placed.
                    if (extraRows == 1)
                    {
                        dataList[0] = master;
                    }
                    else
                    {
                        dataList[0] = checkedOut;
                        dataList[1] = master;

                    }
                }
                else
                {
                    dataList[0] = checkedOut;
                }
            }

            // The final slot is always a literal Created 1.0 entry. Its version ID is looked up by
            // document ID and 1.0.
            dataList[dataList.Length - 1] = new CheckInHistory();
            dataList[dataList.Length - 1].MajorVersion = 1;
            dataList[dataList.Length - 1].MinorVersion = 0;
            dataList[dataList.Length - 1].Version = "1.0";
            dataList[dataList.Length - 1].Action = "Created";
            dataList[dataList.Length - 1].CheckedInTime = "";
            dataList[dataList.Length - 1].UserName = "";
            dataList[dataList.Length - 1].DatabaseID = DB.ID;
            dataList[dataList.Length - 1].DocTypeID = this.TypeID;
            dataList[dataList.Length - 1].VersionID = this.GetVersionID(docID, 1, 0);

            // Fills rows.Length - 1 middle slots. With three rows [r0, r1, r2] and no checkout,
            // slot 1 gets r0's numbers with r1's time and user, and slot 2 gets r1's numbers with
            // r2's time and user. r2's own numbers get no slot.
            for (int i = extraRows; i < rows.Length + (extraRows - 1); i++)
            {
                dataList[i] = new CheckInHistory();
                dataList[i].MajorVersion = rows[i - extraRows].MajorVersion;
                dataList[i].MinorVersion = rows[i - extraRows].MinorVersion;
                dataList[i].Version = rows[i - extraRows].Version;
                dataList[i].Action = rows[i - extraRows].Action;
                // Time and user are read one row ahead of the version numbers, at index i -
                // (extraRows - 1).
                dataList[i].CheckedInTime = rows[i - (extraRows - 1)].CheckedInTime;
                dataList[i].UserName = rows[i - (extraRows - 1)].UserName;
                dataList[i].DatabaseID = DB.ID;
                dataList[i].DocTypeID = this.TypeID;
                dataList[i].VersionID = this.GetVersionID(docID, rows[i - extraRows].MajorVersion, rows[i - extraRows].MinorVersion);
            }

            return dataList;
        }

        /// <summary>
        /// Looks up anyID as a document ID first. When that lookup returns Guid.Empty, it looks up
        /// anyID as a version ID and returns that row's document ID, which may also be Guid.Empty.
        /// </summary>
        public Guid GetDocumentIDFromAnyID(Guid anyID)
        {
            Guid retVal = GetID(typedDS.FTBDocument, typedDS.FTBDocument.DocumentIDColumn, typedDS.FTBDocument.DocumentIDColumn, FormatLiteral(anyID));
            if (retVal != Guid.Empty)
            {
                return retVal;
            }
            else
            {
                return GetID(typedDS.FTBDocument, typedDS.FTBDocument.DocumentIDColumn, typedDS.FTBDocument.VersionIDColumn, FormatLiteral(anyID));
            }
        }

        /// <summary>
        /// Switches the process-wide current directory to the folder of the executing assembly's
        /// CodeBase and returns the previous directory, so callers can restore it in finally.
        /// Because the setting is process-wide, it affects every thread until it is restored.
        /// </summary>
        private string ResetCurrentDirectory()
        {
            // Get the current directory.
            string curDir = Environment.CurrentDirectory;

            // Get the executable name, including path, of the current process and extract just the root path name.
            Assembly executingAssem = Assembly.GetExecutingAssembly();
            string appDir = Path.GetDirectoryName(executingAssem.CodeBase);
            // CodeBase is a URI. When the directory name keeps a leading "file:\", those six
            // characters are cut off to leave a plain path.
            if (appDir.StartsWith("file:\\"))
            {
                appDir = appDir.Substring(6, appDir.Length - 6);
            }

            // Set the current directory.
            Environment.CurrentDirectory = appDir;
            return curDir;
        }
		/// <summary>
		/// Stores one imported file in this version's storage folder and records it. A main file
		/// becomes a new FTBPageInfo row placed after the existing pages and raises the version's
		/// page count. An auxiliary file becomes an FTBAuxFile row linked to page 1's file. For
		/// converted MAG output, the path and original name come from the arguments; otherwise both
		/// come from the import row.
		/// </summary>
		private void addDelayedImportFile(DocumentDS.FTBDelayedImportRow row, bool isConvertedMag, string magFileName, string originalFilename)
		{
			string fileFullPath;
			string origFilename;
			if (isConvertedMag)
			{
				fileFullPath = magFileName;
				origFilename = originalFilename;
			}
			else 
			{
				fileFullPath = row.FilePath;
				origFilename = Path.GetFileName(fileFullPath);
			}

			// Any nonzero Attributes value marks the file as auxiliary. Zero marks it as a page
			// file.
			bool isAuxFile = row.Attributes == 0 ? false : true;

			string folderPath = getFolderPathAndSetStorageID();

			Guid fileID = Guid.NewGuid();
			string fileName;

			string fileDir = Path.GetDirectoryName(fileFullPath);
			string filePath;
			// A file already in the storage folder keeps its name and is neither copied nor moved.
			// Any other file is renamed to fileID in "N" format plus its extension, or plus .tif
			// when it has no extension.
			if (fileDir == folderPath)
			{
				fileName = Path.GetFileName(fileFullPath);
				filePath = fileFullPath;
			}
			else
			{
				fileName = fileID.ToString("N");
				string extension = Path.GetExtension(fileFullPath);
				if (extension == string.Empty)
				{
					fileName = fileName + ".tif";
					filePath = folderPath + "\\" + fileName;
				}
				else
				{
					fileName = fileName + extension;
					filePath = folderPath + "\\" + fileName;
				}

				// Converted MAG output is moved, since its conversion folder is deleted
				// afterwards. Other sources are copied and left in place. File.Copy throws if the
				// target already exists.
				if (isConvertedMag)
				{
					File.Move(fileFullPath, filePath);

				}
				else
				{
					File.Copy(fileFullPath, filePath);
				}
			}
			int numberOfPages;
			string mimetype;
			bool readonly_;
			// pagecount + 1 is passed as the page number this file will start at.
			GetFilePageCountAndMimeType(filePath, fileID, pagecount + 1, out numberOfPages, out mimetype, out readonly_);

			// When the page-count step reports no MIME type, the type is detected from the file
			// itself.
			if (mimetype == "")
			{
				mimetype = StreamingUtils.CheckType(filePath);
			}

			if (!isAuxFile)
			{
				// Storage type 2 marks a file with more than one page; 1 marks a single-page file.
				if (numberOfPages > 1)
				{
					storageType = 2;
				}
				else
				{
					storageType = 1;
				}

				// FTBDocumentVersion is rebuilt with a single row from this instance's fields.
				// AcceptChanges marks it unchanged, so the PageCount assignment below is its only
				// pending change.
				typedDS.FTBDocumentVersion.Clear();
				DocumentDS.FTBDocumentVersionRow newdocumentRow = typedDS.FTBDocumentVersion.AddFTBDocumentVersionRow(versionID, documentID, majorVersion, minorVersion, master, markedAsDeleted, (byte[])ObjectTimestamp, pagecount, DateCreated, DateModified, dateDeleted, Description, Guid.Empty);
				// DateDeleted is set to DBNull unless the version is marked deleted.
				if (markedAsDeleted == false)
				{
					newdocumentRow[typedDS.FTBDocumentVersion.DateDeletedColumn.Ordinal] = System.DBNull.Value;
				}
				typedDS.FTBDocumentVersion.AcceptChanges();

				if (pagecount > 0)
				{
					// make sure that the capture filename does not already exist
					origFilename = adjustCaptureFilename(origFilename);
				}

				// With 3 existing pages and a 2-page file, pageOrder is 4, and both pagecount and
				// the row's PageCount become 5.
				int pageOrder = pagecount + 1;
				newdocumentRow.PageCount = pagecount += numberOfPages;

				typedDS.FTBPageInfo.Clear();
				Guid fileIDStorageType = fileID;
				typedDS.FTBPageInfo.AddFTBPageInfoRow(fileIDStorageType, storageID, versionID, fileName, pageOrder, numberOfPages, storageType, row.CaptureSource, origFilename, mimetype, readonly_);

				// The page row is inserted first. The version update runs only when exactly one
				// row was inserted, and a count other than 1 from either step throws with the file
				// path.
				int[] retVal = InsertDataTableRecords(typedDS.FTBPageInfo);
				if (retVal[0] == 1)
				{
					retVal = UpdateDataTableRecords(new DataTable[] { typedDS.FTBDocumentVersion });
					if (retVal[0] != 1)
					{
						throw new OALException(String.Format(rsMgr.GetText("AddDelayedFilePg"), fileFullPath));
					}
				}
				else
				{
					throw new OALException(String.Format(rsMgr.GetText("AddFilePg"), fileFullPath));
				}
			}
			else
			{
				Guid fileIDStorageType = fileID;
				string rf;
				if (row.IsRelativeFolderNull())
				{
					rf = "";
				}
				else
				{
					rf = row.RelativeFolder;
				}

				// The aux row is linked to the file ID of page 1 of this version.
				Guid pageFileID = page.GetFileID(versionID, 1);
				typedDS.FTBAuxFile.Clear();
				typedDS.FTBAuxFile.AddFTBAuxFileRow(fileIDStorageType, storageID, pageFileID, fileName, origFilename, rf);
				int[] retVal = InsertDataTableRecords(typedDS.FTBAuxFile);

				if (retVal[0] != 1)
				{
					throw new OALException(String.Format(rsMgr.GetText("AddDelayedFilePg"), fileFullPath));
				}

				// The object timestamp is refreshed here only on the auxiliary path.
				updateTimestamp();
			}
		}

		/// <summary>
		/// Makes sure the container's archival path exists, then creates a new subfolder named by a
		/// fresh GUID in "N" format and deletes any files already in it. Failing to create either
		/// path throws OALException naming that path. Callers delete the whole folder when done.
		/// </summary>
		private string getMagConvertDir()
		{
			// Get the storage path on which this folder is stored
			string storPath = this.Container.ArchivalPath;

			bool status = this.CreatePath(storPath);
            if (status != true)
            {
                throw new OALException(String.Format(rsMgr.GetText("StoPathCrtFailure"), storPath));
            }

            // Get a unique name of the directory in this storage path for MAG conversion.
            Guid guid = Guid.NewGuid();
            string magConvPath = storPath + "\\" + guid.ToString("N");
            status = this.CreatePath(magConvPath);
            if (status != true)
            {
                throw new OALException(String.Format(rsMgr.GetText("MagConvertPathCrtFailure"), magConvPath));
            }

            // Clean the directory.
            string[] files = Directory.GetFiles(magConvPath);
            foreach (string f in files)
            {
                File.Delete(f);
            }

            return magConvPath;
        }


		/// <summary>
		/// For MAG files, converts into a temporary folder and adds each resulting file in the
		/// order returned; a null result throws. The folder is deleted recursively in finally, even
		/// on failure. Non-MAG rows are added directly from the row's own path.
		/// </summary>
		private void processDelayedImport(DocumentDS.FTBDelayedImportRow row, bool isMagFile)
		{
			if (isMagFile)
			{
				string magConvertDir = null;
                try
                {
                    magConvertDir = getMagConvertDir();

                    MagFileInfo[] mfiArray = MagConvert.Execute(row.FilePath, magConvertDir);
                    if (mfiArray == null)
                    {
                        throw new OALException(rsMgr.GetText("MagConvertFailure"));
                    }

                    foreach (MagFileInfo mfi in mfiArray)
                    {
                        addDelayedImportFile(row, true, mfi.filename, mfi.originalfilename);
                    }
                }
                finally
                {
                    // magConvertDir stays null when creating the folder threw, so there is nothing
                    // to delete in that case.
                    if (!string.IsNullOrEmpty(magConvertDir))
                    {
                        Directory.Delete(magConvertDir, true);
                    }
                }
			}
			else
			{
				addDelayedImportFile(row, false, null, null);
			}

		}

		/// <summary>
		/// Imports a MAG file at once. It builds an in-memory FTBDelayedImport row for the file and
		/// runs it through the same MAG path that delayed imports use. AcceptChanges leaves the row
		/// unchanged in the local table. The current directory is restored in finally.
		/// </summary>
		private void processNonDelayedMagImport(string filePath, CaptureSource captureSource, bool isMultiDoc)
		{
			string globalCurrentDir = "";
			try
			{
				globalCurrentDir = ResetCurrentDirectory();

				typedDS.FTBDelayedImport.Clear();

				int isMultiDocImport = isMultiDoc ? 1 : 0;
				DocumentDS.FTBDelayedImportRow row = typedDS.FTBDelayedImport.AddFTBDelayedImportRow(ObjectID, 1, (short)captureSource, filePath, isMultiDocImport, null);
				typedDS.FTBDelayedImport.AcceptChanges();

				processDelayedImport(row, true);

			}

			finally
			{
				// The directory is restored only when ResetCurrentDirectory returned a value, that
				// is, when the switch actually happened.
				if (globalCurrentDir != "")
				{
					Environment.CurrentDirectory = globalCurrentDir;
				}
			}
		}

		/// <summary>
		/// Runs this version's delayed imports in FileOrder. Each file gets its own RequiresNew
		/// transaction, so a failing file is logged and skipped while earlier files stay committed.
		/// Afterwards, in another new transaction, the page layer handles zero page counts and any
		/// positive count it returns is stored.
		/// </summary>
		private void handleDelayedImportsAndZeroPageCount()
		{
			string globalCurrentDir = "";
			try
			{
				if (delayedImportsExist)
				{
					globalCurrentDir = ResetCurrentDirectory();

					#region Process the documents from the delayed imports table

					// Get the delayed imports for this version, ordered by file order.
					GetRecords(this.typedDS, this.typedDS.FTBDelayedImport, this.typedDS.FTBDelayedImport.TableName, null, new DataColumn[] { this.typedDS.FTBDelayedImport.VersionIDColumn }, new string[] { FormatLiteral(this.versionID) }, null, FormatColumnname(this.typedDS.FTBDelayedImport.FileOrderColumn.ColumnName), false);

					// Try to add one delayed import file at a time.
					TransactionScope importsScope;
					foreach (DocumentDS.FTBDelayedImportRow row in this.typedDS.FTBDelayedImport)
					{
						// RequiresNew makes each file's work independent of any ambient
						// transaction, so one file's rollback does not undo the others.
						importsScope = new TransactionScope(TransactionScopeOption.RequiresNew, options);
						try
						{
							bool isMagFile = MagConvert.IsMagFile(row.FilePath);
							processDelayedImport(row, isMagFile);
							// The row is marked deleted and removed through
							// DeleteDataTableRecords, with VersionID as the key column, inside the
							// same scope as the import, so the import and the removal commit
							// together.
							row.Delete();
							DeleteDataTableRecords(new DataTable[] { typedDS.FTBDelayedImport }, new DataColumn[] { typedDS.FTBDelayedImport.VersionIDColumn });
							importsScope.Complete();

						}
						catch (Exception ex)
						{
							// Error occurred, capture it and move on to the next delayed file.
							LogManager.LogError(new OALException(String.Format(rsMgr.GetText("ProcessDelayedFilePg"), row.FilePath), ex));

						}
						finally
						{
							// A scope disposed without Complete rolls back that file's work,
							// including the removal of its import row.
							if (importsScope != null)
								importsScope.Dispose();
						}

					}// foreach FTBDelayedImportRow

					// The flag is cleared even when some files failed, so later calls on this
					// instance skip the import block.
					delayedImportsExist = false;
					#endregion
				}

				#region Handle the zero pagecount issue at the folder level.
				// Handle the zero pagecount issue at the folder level.
				TransactionScope zpcScope = new TransactionScope(TransactionScopeOption.RequiresNew, options);
				try
				{
					// pagecount + 1 is passed as the next page number. Only a positive result
					// replaces pagecount and is written to the version row.
					int procPageCount = this.page.HandleZeroPageCount(this.versionID, this.TypeID, pagecount + 1);
					if (procPageCount > 0)
					{
						this.pagecount = procPageCount;		// update the page count.
						UpdateDataTableRecords(this.typedDS.FTBDocumentVersion, new string[] { this.typedDS.FTBDocumentVersion.PageCountColumn.ColumnName }, new string[] { FormatLiteral(pagecount) }, new string[] { this.typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName }, new string[] { FormatLiteral(this.versionID) });
					}
					zpcScope.Complete();
				}
				finally
				{
					if (zpcScope != null)
						zpcScope.Dispose();
				}

				#endregion

			}

			finally
			{
				// Restores the original directory only when the import block switched it.
				if (globalCurrentDir != "")
				{
					Environment.CurrentDirectory = globalCurrentDir;
				}
			}
		}


		#endregion

        #region public methods

        internal void ProcessDelayedFolderDocuments(Guid containerID)
        {
         
        }

        #endregion
    }
}

/*
 * Drives the running site's document service end to end through its client proxy. The class
 * fixture sets up a Receipt type with one index field, a full-text Letter type and a folder. Each
 * test stores its own documents with Store, calls the service (check-out and check-in, page edits,
 * queries, mail, full-text search, inbox monitors, rendering, the viewer page) and checks the
 * outcome through the responses, the files on disk and direct SQL reads with Scalar. One fixture
 * instance serves every test of the class, so rows from other tests are present; reads that count
 * or list rows filter by a version ID or by a name or number prefix the test alone uses.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using DORLERIA.FortisBlue.Annotations;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;
using Rectangle = DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle;

namespace Enterprise.Tests
{
    /// <summary>
    /// The services and the viewer of ClientSiteFixture with a type "Receipt" (one field, Receipt No)
    /// and a folder whose security policy lets the administrators do everything, as an
    /// administrator's setup leaves them; each test stores its own one-page document through
    /// Upload and Import. A full-text type "Letter" beside it; Mono's registry as run/services.sh
    /// gives it to the site, set before the site starts.
    /// </summary>
    public class DocumentJobsFixture : ClientSiteFixture
    {
        /// <summary>
        /// Type, Field and Letter are new GUIDs for each fixture instance, so the rows the
        /// constructor inserts for them cannot clash with other rows of the database. Folder is set
        /// in the constructor from the folder it creates.
        /// </summary>
        public readonly Guid Type = Guid.NewGuid(), Field = Guid.NewGuid(), Letter = Guid.NewGuid(), Folder;
        /// <summary>
        /// C# runs field initializers before the base constructor. The registry copy and
        /// MONO_REGISTRY_PATH are therefore in place before ClientSiteFixture starts the site,
        /// which is the order the site needs to see the registry.
        /// </summary>
        readonly string registry = Registry();
        public readonly IDocumentService Client;
        public readonly DORLERIA.FortisBlue.DataContracts.UserInfo User;

        public DocumentJobsFixture()
        {
            // Every test's document calls go through this one proxy of DocumentService.svc.
            Client = Services.NewClient<IDocumentService>("DocumentService.svc");
            // A session for the services' own user and token; every request below carries it as
            // UserInfo.
            User = Services.Session(Services.UserName, Services.Token);
            // A folder owned by the administrators' group. Its security policy ID becomes @p3
            // below, so that group's rights cover the new types and field.
            DORLERIA.FortisBlue.DataContracts.Folder folder = Services.NewFolder("Receipts", Services.AdminGroupID);
            Folder = folder.ID;
            // One batch whose trailing values fill @p0 to @p5 in order: a new data-dictionary
            // entry, Type, Field, the folder's policy, Letter and a new ID for Letter's own field
            // row. Both types share the single "Receipt No" entry at position 1. Each type
            // (ObjectType 1) and each field (ObjectType 2) gets a security row under the folder's
            // policy, so the same administrators can reach them.
            Services.Run("INSERT INTO FTBDataDictionary (DDFieldID, Name, ColumnName, FieldName, DataType, Size, Precision, Scale, FieldType, DateCreated, DateModified, Description) VALUES (@p0, 'Receipt No', 'ReceiptNo', 'Receipt No', 'Character', 20, 0, 0, 0, now(), now(), '');" +
                "INSERT INTO FTBType (TypeID, Name, TableName, ViewName, Attributes, DateCreated, DateModified, Description, AutoCreateFolder, PrimaryFieldID) VALUES (@p1, 'Receipt', 'FTBuJobsReceipt', '', 257, now(), now(), '', '', @p2), (@p4, 'Letter', 'FTBuJobsLetter', '', 259, now(), now(), '', '', @p5);" +
                "INSERT INTO FTBField (FieldID, TypeID, DDFieldID, Position, Attributes) VALUES (@p2, @p1, @p0, 1, 0), (@p5, @p4, @p0, 1, 0);" +
                "INSERT INTO FTBObjectSecurity (ObjectID, ListID, OwnerID, ObjectType) VALUES (@p1, @p3, 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 1), (@p2, @p3, 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 2), (@p4, @p3, 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 1), (@p5, @p3, 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 2)",
                Guid.NewGuid(), Type, Field, folder.SecurityPolicyID, Letter, Guid.NewGuid());
        }

        // run/registry copied to a folder of the test, named by MONO_REGISTRY_PATH
        static string Registry()
        {
            // Each fixture gets its own folder, so whatever the site writes to the registry never
            // changes the copy under run.
            string dir = TestPaths.NewFolder();
            // Copying "registry/." puts the folder's contents directly into dir, not into a
            // registry subfolder. WaitForExit makes sure the copy is complete before the variable
            // points at dir.
            System.Diagnostics.Process.Start("cp", "-r \"" + Path.Combine(TestDatabase.SourceRoot(), "run", "registry") + "/.\" \"" + dir + "\"").WaitForExit();
            // The variable is process-wide, so the site started later in this process reads this
            // copy.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", dir);
            return dir;
        }

        /// <summary>Stores a one-page TIFF, with draw's marks, as a Receipt with that number; returns its version.</summary>
        public Guid Store(string number, Action<System.Drawing.Graphics> draw = null)
        {
            // The one page is 400x200 on white, which the rotation tests rely on: turned, it
            // measures 200x400.
            byte[] tif;
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(400, 200))
            using (MemoryStream ms = new MemoryStream())
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(page))
                {
                    g.Clear(System.Drawing.Color.White);
                    // With draw null the page stays blank. Otherwise the caller's marks, such as
                    // the skew test's line, are drawn before the page is saved.
                    draw?.Invoke(g);
                }
                page.Save(ms, System.Drawing.Imaging.ImageFormat.Tiff);
                // ToArray runs inside the using block so the bytes are taken before the stream is
                // disposed.
                tif = ms.ToArray();
            }
            // Every image document is named "receipt.tif <number>". Name queries and file lists
            // below match on that.
            return Store(number, tif, "receipt.tif", Type);
        }

        /// <summary>Stores the file as a document of the type with that number; returns its version.</summary>
        public Guid Store(string number, byte[] file, string name, Guid type)
        {
            // Upload stages the bytes with sequence 1 and returns an UploadID. Import takes that
            // ID as a string and turns it into a document.
            var up = Client.Upload(new UploadRequest { UserInfo = User, DatabaseID = Services.DatabaseID, DestinationFolderID = Folder, Bytes = file, SequenceNumber = 1, OriginalFilename = name, Source = CaptureSource.Import });
            var imp = Client.Import(new ImportRequest { UserInfo = User, FileInfo = new[] { up.UploadID.ToString() }, Import = new ImportInfo { DBID = Services.DatabaseID, DestinationFolderOrInboxID = Folder, TypeID = type, Name = name + " " + number, FieldData = new object[] { number } } });
            // Failing here points at the import, rather than at a later call made with a bad
            // version.
            Assert.Equal("0", imp.ResultInfo.ResultCode);
            // The import holds one file, so the first version ID is the new document's version.
            return imp.VersionIDs[0];
        }

        // A value read from the document database.
        public object Scalar(string sql, params object[] values)
        {
            // A new connection per call means each read sees everything the service has committed
            // so far.
            using (Npgsql.NpgsqlConnection db = new Npgsql.NpgsqlConnection(Services.DocumentConnection))
            {
                db.Open();
                // Values bind by position as p0, p1, …, so the SQL names them @p0, @p1. For
                // example, Scalar("… WHERE VersionID = @p0", version) binds version to p0.
                Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand(sql, db);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("p" + i, values[i]);
                // Returns the first column of the first row, so count(*) arrives as a long (hence
                // 0L and 1L below). The UPDATE in the folder-delete test is also run through this
                // method, its return ignored.
                return command.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// Tests of one xUnit collection run one after another, never in parallel, so they don't race
    /// on the shared database and site.
    /// </summary>
    [Collection("Database")]
    public class DocumentJobsTests : IClassFixture<DocumentJobsFixture>
    {
        /// <summary>
        /// The one fixture instance shared by every test of this class.
        /// </summary>
        readonly DocumentJobsFixture site;

        public DocumentJobsTests(DocumentJobsFixture site)
        {
            this.site = site;
        }

        /// <summary>
        /// Maps a version to its document through FTBDocumentVersion, then asks the service for
        /// that document's working version. The tests read Guid.Empty as "not checked out".
        /// </summary>
        Guid WorkingVersion(Guid version)
        {
            // A version ID with no row here makes the cast of the null result throw, failing the
            // test at this line.
            Guid document = (Guid)site.Scalar("SELECT DocumentID FROM FTBDocumentVersion WHERE VersionID = @p0", version);
            return site.Client.DocumentGetWorkingVersionId(new DocumentGetWorkingVersionIdRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, DocumentID = document }).WorkingVersionID;
        }

        DORLERIA.FortisBlue.DataContracts.Document Get(Guid version)
        {
            // DocumentGetEx answers with a list; the one version asked for is its first entry.
            return site.Client.DocumentGetEx(new DocumentGetExRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version }).Document.Documents[0];
        }

        // The working version's file is replaced with a changed one; the check-in makes it the
        // current version, 1.1, and the earlier version still reads its own file.
        [Fact]
        public void ACheckedOutDocumentIsCheckedInAndAnUndoneCheckOutEnds()
        {
            Guid earlier = site.Store("1001");
            // The stored file's bytes are kept now, so that after the check-in the earlier version
            // can be shown to still read them unchanged.
            byte[] stored = File.ReadAllBytes(Get(earlier).FileInfo[0].Path);
            // Check-out makes a working version beside the stored one, and its ID is what the
            // edits below act on.
            DocumentCheckOutResponse first = site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = earlier });
            Assert.Equal("0", first.ResultInfo.ResultCode);
            // The service's own lookup by document agrees with the ID the check-out returned.
            Assert.Equal(first.WorkingVersionID, WorkingVersion(earlier));
            // A 300x300 page, so its bytes surely differ from the stored 400x200 page.
            string changed = Path.Combine(site.Services.Folder, "changed.tif");
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(300, 300))
                page.Save(changed, System.Drawing.Imaging.ImageFormat.Tiff);
            // The replacement goes to the working version only; the master is untouched until
            // check-in.
            Assert.Equal("0", site.Client.DocumentReplaceDocument(new DocumentReplaceDocumentRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = first.WorkingVersionID, FileInfo = new[] { changed } }).ResultInfo.ResultCode);
            DocumentCheckInResponse checkIn = site.Client.DocumentCheckIn(new DocumentCheckInRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, WorkingVersionID = first.WorkingVersionID, Comments = "checked" });
            Assert.Equal("0", checkIn.ResultInfo.ResultCode);
            // After check-in the document has no working version.
            Assert.Equal(Guid.Empty, WorkingVersion(earlier));
            Guid version = checkIn.MasterVersionID;
            DORLERIA.FortisBlue.DataContracts.Document current = Get(version);
            Assert.True(current.Master);
            // Stored documents begin at 1.0 (as the check-out listing below shows), so the first
            // check-in gives 1.1.
            Assert.Equal("1.1", current.Version);
            Assert.Equal(File.ReadAllBytes(changed), File.ReadAllBytes(Assert.Single(current.FileInfo).Path));
            Assert.False(Get(earlier).Master);
            // The earlier version still reads the bytes saved before the check-out.
            Assert.Equal(stored, File.ReadAllBytes(Assert.Single(Get(earlier).FileInfo).Path));

            // The new master can be checked out in its turn.
            DocumentCheckOutResponse second = site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.Equal("0", second.ResultInfo.ResultCode);
            // Undoing the check-out discards the working version without making a new one.
            DocumentUndoCheckOutResponse undo = site.Client.DocumentUndoCheckOut(new DocumentUndoCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.Equal("0", undo.ResultInfo.ResultCode);
            // After the undo no working version remains.
            Assert.Equal(Guid.Empty, WorkingVersion(version));
            // the undone working version went without the stored file it shared
            Assert.Equal("0", site.Client.RenderPages(new RenderPagesRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, DocumentId = version, StartPage = 1, EndPage = 1 }).ResultInfo.ResultCode);
        }

        // A second check-out of a checked-out document names who holds it and keeps its working version.
        [Fact]
        public void ASecondCheckOutNamesWhoHoldsTheDocument()
        {
            Guid version = site.Store("1002");
            DocumentCheckOutResponse first = site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.Equal("0", first.ResultInfo.ResultCode);
            DocumentCheckOutResponse second = site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            // The message names the holder, here the fixture's own user, as its first sentence.
            Assert.StartsWith("The document is checked out by " + site.Services.UserName + ".", second.ResultInfo.ResultMessage);
            // The failed second check-out leaves the first one's working version in place.
            Assert.Equal(first.WorkingVersionID, WorkingVersion(version));
        }

        /// <summary>
        /// Lists checked-out documents for the session's user, or for all users, then keeps only
        /// entries whose versionID is among the given working versions. Documents other tests left
        /// checked out are thereby not counted.
        /// </summary>
        DORLERIA.Fortis.CheckedOutData[] CheckedOut(bool allUsers, Guid[] versions)
        {
            DocumentGetUsersCheckedOutDocumentsResponse listed = site.Client.DocumentGetUsersCheckedOutDocuments(new DocumentGetUsersCheckedOutDocumentsRequest { UserInfo = site.User, AllUsers = allUsers });
            // On failure the service's message is shown with the assertion.
            Assert.True(listed.ResultInfo.ResultCode == "0", listed.ResultInfo.ResultMessage);
            // The listed versionID is the working version's ID, as the check-in test's last check
            // compares it with working[1].
            return Array.FindAll(listed.CheckedOutDocuments, d => Array.IndexOf(versions, d.versionID) >= 0);
        }

        // Two checked-out documents are listed with their folder, version, time, holder and page file,
        // for the holder and for every user (an administrator of the database); a checked-in one leaves.
        [Fact]
        public void TheCheckedOutDocumentsAreListedUntilCheckedIn()
        {
            // Each stored document is checked out at once, and its working version ID is kept for
            // the lookups below.
            Guid[] working = Array.ConvertAll(new[] { site.Store("6001"), site.Store("6002") }, v => site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = v }).WorkingVersionID);
            // Both listings, the user's own and every user's, must show the same two entries.
            foreach (bool allUsers in new[] { false, true })
            {
                DORLERIA.Fortis.CheckedOutData[] listed = CheckedOut(allUsers, working);
                Assert.Equal(2, listed.Length);
                // One joined string per entry, so a failure shows all fields at once. Only whether
                // the check-out time is non-empty is checked, since its value changes per run.
                foreach (DORLERIA.Fortis.CheckedOutData d in listed)
                    Assert.Equal(site.Folder + " 1.0 True " + site.Services.UserName + " receipt.tif", d.folderID + " " + d.majorVersion + "." + d.minorVersion + " " + (d.checkedOutTime != "") + " " + d.distinguishedName + " " + Assert.Single(d.pageFiles).FileName);
            }
            // Checking in the first leaves only the second in the all-users list.
            Assert.Equal("0", site.Client.DocumentCheckIn(new DocumentCheckInRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, WorkingVersionID = working[0], Comments = "checked" }).ResultInfo.ResultCode);
            Assert.Equal(working[1], Assert.Single(CheckedOut(true, working)).versionID);
        }

        // A TIFF of blank pages in the run's folder.
        string Tiff(string name, int pages)
        {
            // Files go into the services' folder, where the document calls below read them by
            // path.
            string tiff = Path.Combine(site.Services.Folder, name);
            // Each pass saves one blank 300x200 page with LZW to the same path. The tests count on
            // the file then holding that many pages, e.g. Tiff("two.tif", 2) as a two-page file.
            for (int i = 0; i < pages; i++)
                using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(300, 200))
                    new Atalasoft.Imaging.AtalaImage(page).Save(tiff, new Atalasoft.Imaging.Codec.TiffEncoder(Atalasoft.Imaging.Codec.TiffCompression.Lzw, true), null);
            return tiff;
        }

        // A document of a one-page file, a two-page file inserted after its first page and a
        // one-page file is replaced with a one-page and a two-page file: it holds their pages alone.
        [Fact]
        public void AWholeDocumentOfSeveralFilesIsReplacedWithTheNewFilesPages()
        {
            // Starts with receipt.tif as page 1.
            Guid version = site.Store("1002");
            // Each file is inserted at page 1 with InsertBefore left false, so after the page. The
            // document then holds the receipt, two.tif's two pages and one.tif's page.
            foreach (string file in new[] { Tiff("one.tif", 1), Tiff("two.tif", 2) })
                Assert.Equal("0", site.Client.DocumentInsertPage(new DocumentInsertPageRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version, FileInfo = new[] { file }, InsertPage = 1 }).ResultInfo.ResultCode);
            // The whole document is replaced with two new files given in order.
            Assert.Equal("0", site.Client.DocumentReplaceDocument(new DocumentReplaceDocumentRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version, FileInfo = new[] { Tiff("new1.tif", 1), Tiff("new2.tif", 2) } }).ResultInfo.ResultCode);
            // Each FTBPageInfo row is a file: its first page's sequence number and its page count.
            // The old rows must be gone and only new1 (page 1, one page) and new2 (page 2, two
            // pages) left.
            Assert.Equal("new1.tif 1 1, new2.tif 2 2", site.Scalar("SELECT string_agg(CaptureFileName || ' ' || SeqPageNumber || ' ' || NumberOfPages, ', ' ORDER BY SeqPageNumber) FROM FTBPageInfo WHERE VersionID = @p0", version));
        }

        [Fact]
        public void ASimpleQueryFindsADocumentByItsIndexValue()
        {
            // 4713 is stored beside 4712, so a criterion that matched more than the exact value
            // would return two documents.
            Guid version = site.Store("4712");
            site.Store("4713");
            SimpleQueryRunResponse found = site.Client.SimpleQueryRun(new SimpleQueryRunRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, TypeId = site.Type, SearchFolderId = site.Folder,
                SimpleQueryCriteria = new[] { new SimpleQueryCriteria { FieldID = site.Field, SearchValue = "4712" } } });
            Assert.Equal("0", found.ResultInfo.ResultCode);
            // DocumentResults[0] is the result for the one type searched; exactly the 4712 version
            // must be in it.
            Assert.Equal(new[] { version }, Array.ConvertAll(found.DocumentResults[0].Documents, d => d.ID));
        }

        // A saved query with criteria and sort fields is renamed and given a second criterion: it
        // reads back changed and runs with both, sorted by number downwards.
        [Fact]
        public void ASavedQueryIsRenamedAndGivenANewCriterion()
        {
            Guid first = site.Store("7001"), second = site.Store("7002");
            // The first definition: the one field selected, criterion 7001, sorted by the field
            // downwards.
            QueryType type = new QueryType { DatabaseID = site.Services.DatabaseID, TypeID = site.Type, SearchFolderID = site.Folder, SelectFields = new[] { new SelectField { FieldID = site.Field } },
                CriteriaFields = new[] { new CriteriaField { FieldID = site.Field, Criteria = "7001" } }, SortFields = new[] { new SortField { FieldID = site.Field, Ascending = false } } };
            Guid id = site.Client.QueryCreate(new QueryCreateRequest { UserInfo = site.User, NewQuery = new Query { Name = "Receipt 7001", ParentFolderId = site.Folder, DatabaseId = site.Services.DatabaseID, QueryTypes = new[] { type } } }).NewQuery.ID;
            var get = new QueryGetRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, QueryId = id };
            // Edits are made on the definition read back from the service, so the saved IDs of the
            // query and its parts go into the update.
            Query query = site.Client.QueryGet(get).QueryDefinition;
            query.Name = "Receipts 7001 and 7002";
            type = query.QueryTypes[0];
            // Or on the first criterion joins it to the new one as alternatives, so both receipts
            // match.
            type.CriteriaFields[0].ContinuationOperator = ContinuationOperators.Or;
            type.CriteriaFields = new[] { type.CriteriaFields[0], new CriteriaField { FieldID = site.Field, Criteria = "7002" } };
            QueryUpdateResponse updated = site.Client.QueryUpdate(new QueryUpdateRequest { UserInfo = site.User, NewQuery = query });
            Assert.True(updated.ResultInfo.ResultCode == "0", updated.ResultInfo.ResultMessage);
            query = site.Client.QueryGet(get).QueryDefinition;
            // The name and the second criterion are checked together to show both changes were
            // saved.
            Assert.Equal("Receipts 7001 and 7002 7002", query.Name + " " + query.QueryTypes[0].CriteriaFields[1].Criteria);
            QueryRunResponse run = site.Client.QueryRun(new QueryRunRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, QueryId = id });
            // Sorting downwards puts 7002 before 7001.
            Assert.Equal(new[] { second, first }, Array.ConvertAll(run.DocumentResults[0].Documents, d => d.ID));
        }

        // A saved query whose criterion is the system column Name finds the document of that name.
        [Fact]
        public void ASavedQueryFindsADocumentByItsName()
        {
            Guid version = site.Store("7201");
            site.Store("7202");
            // A system column criterion uses SystemFieldColumnName instead of a field ID. Its
            // value matches the name Store gives, "receipt.tif 7201".
            QueryType type = new QueryType { DatabaseID = site.Services.DatabaseID, TypeID = site.Type, SearchFolderID = site.Folder, SelectFields = new[] { new SelectField { FieldID = site.Field } },
                CriteriaFields = new[] { new CriteriaField { SystemFieldColumnName = "Name", Criteria = "receipt.tif 7201" } } };
            Guid id = site.Client.QueryCreate(new QueryCreateRequest { UserInfo = site.User, NewQuery = new Query { Name = "Receipt named 7201", ParentFolderId = site.Folder, DatabaseId = site.Services.DatabaseID, QueryTypes = new[] { type } } }).NewQuery.ID;
            QueryRunResponse run = site.Client.QueryRun(new QueryRunRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, QueryId = id });
            Assert.True(run.ResultInfo.ResultCode == "0", run.ResultInfo.ResultMessage);
            // Only 7201's document matches; 7202's name differs.
            Assert.Equal(new[] { version }, Array.ConvertAll(run.DocumentResults[0].Documents, d => d.ID));
        }

        // A deleted query stays in the database, marked deleted, so that it can be restored.
        [Fact]
        public void ADeletedQueryIsKeptMarkedDeleted()
        {
            QueryType type = new QueryType { DatabaseID = site.Services.DatabaseID, TypeID = site.Type, SearchFolderID = site.Folder, SelectFields = new[] { new SelectField { FieldID = site.Field } },
                CriteriaFields = new[] { new CriteriaField { FieldID = site.Field, Criteria = "7301" } } };
            Guid id = site.Client.QueryCreate(new QueryCreateRequest { UserInfo = site.User, NewQuery = new Query { Name = "Receipt 7301", ParentFolderId = site.Folder, DatabaseId = site.Services.DatabaseID, QueryTypes = new[] { type } } }).NewQuery.ID;
            // Deleting through the service must answer success.
            Assert.Equal("0", site.Client.QueryDelete(new QueryDeleteRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, QueryId = id }).ResultInfo.ResultCode);
            // The row stays and MarkedAsDeleted is true; Scalar returns it as a boolean.
            Assert.Equal(true, site.Scalar("SELECT MarkedAsDeleted FROM FTBQuery WHERE QueryID = @p0", id));
        }

        // A reason-code list of three codes is saved and read back, then updated to two.
        [Fact]
        public void AReasonCodeListOfSeveralCodesIsSavedAndUpdated()
        {
            // Reason-code lists belong to the administration service, not the document service.
            IAdministrationService admin = site.Services.NewClient<IAdministrationService>("AdministrationService.svc");
            var list = new AuditingReasonCodeList(new DORLERIA.FortisBlue.Server.DataContracts.AuditingReasonCodeList { Name = "Corrections", Description = "", Items = new[] { "Typo", "Wrong page", "Duplicate" } });
            // Saving a new list goes through ReasonCodeListUpdate.
            Assert.Equal("0", admin.ReasonCodeListUpdate(new ReasonCodeListUpdateRequest { UserInfo = site.User, CodeList = list }).ResultInfo.ResultCode);
            // The list's ID is found by its name among all lists, since the update's response is
            // not used for it.
            var get = new ReasonCodeListGetRequest { UserInfo = site.User, ListID = Array.Find(admin.ReasonCodeListsGet(new ReasonCodeListsGetRequest { UserInfo = site.User }).CodeLists, l => l.Name == "Corrections").ID };
            list = admin.ReasonCodeListGet(get).CodeList;
            // The codes read back in alphabetical order, not in the order given.
            Assert.Equal(new[] { "Duplicate", "Typo", "Wrong page" }, list.Items);
            // The list read back keeps its ID, so this update changes the same list: one code
            // kept, two dropped, one added.
            list.Items = new[] { "Typo", "Rescan" };
            Assert.Equal("0", admin.ReasonCodeListUpdate(new ReasonCodeListUpdateRequest { UserInfo = site.User, CodeList = list }).ResultInfo.ResultCode);
            // Only the two new codes remain, again sorted.
            Assert.Equal(new[] { "Rescan", "Typo" }, admin.ReasonCodeListGet(get).CodeList.Items);
        }

        [Fact]
        public void ASingleDocumentDeleteRemovesIt()
        {
            Guid version = site.Store("2001");
            DocumentDeleteResponse deleted = site.Client.DocumentDelete(new DocumentDeleteRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.Equal("0", deleted.ResultInfo.ResultCode);
            // Deleting a single document removes its version row outright; it is not just marked.
            Assert.Equal(0L, site.Scalar("SELECT count(*) FROM FTBDocumentVersion WHERE VersionID = @p0", version));
        }

        // Deleting a folder leaves a document marked deleted in another folder.
        [Fact]
        public void AFolderDeleteLeavesTheDeletedDocumentsOfOtherFolders()
        {
            Guid version = site.Store("2002");
            // The version is marked deleted by SQL directly; Scalar's result is ignored for this
            // UPDATE.
            site.Scalar("UPDATE FTBDocumentVersion SET MarkedAsDeleted = true WHERE VersionID = @p0", version);
            // An empty folder of its own, so its deletion has no documents of its own.
            Guid folder = site.Services.NewFolder("Emptied", site.Services.AdminGroupID).ID;
            FolderDeleteResponse deleted = site.Client.FolderDelete(new FolderDeleteRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, FolderID = folder });
            Assert.Equal("0", deleted.ResultInfo.ResultCode);
            // The marked document in the Receipts folder still has its row after another folder's
            // deletion.
            Assert.Equal(1L, site.Scalar("SELECT count(*) FROM FTBDocumentVersion WHERE VersionID = @p0", version));
        }

        // Two text documents of a full-text type, indexed, are found each by a word of its own, on its page 1.
        [Fact]
        public void TextDocumentsOfAFullTextTypeAreFoundByTheirWordsWithTheirPage()
        {
            // Text files of the full-text Letter type, each with one word no other document here
            // has.
            Guid minutes = site.Store("6001", Encoding.UTF8.GetBytes("Minutes of the zebra committee.\n"), "minutes.txt", site.Letter);
            Guid invoice = site.Store("6002", Encoding.UTF8.GetBytes("The quarterly invoice from Acme.\n"), "invoice.txt", site.Letter);
            // The documents are indexed explicitly before any search.
            foreach (Guid version in new[] { minutes, invoice })
                Assert.Equal("0", site.Client.DocumentFullTextIndex(new DocumentFullTextIndexRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version }).ResultInfo.ResultCode);
            foreach (var (word, version) in new[] { ("zebra", minutes), ("quarterly", invoice) })
            {
                // A full-text search within the Letter type and the folder. Exactly the one
                // document holding the word must be found.
                SimpleQueryRunByTypeResponse found = site.Client.SimpleQueryRunByType(new SimpleQueryRunByTypeRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, TypeId = site.Letter, SearchFolderId = site.Folder, FullTextCriteria = word });
                Assert.Equal(new[] { version }, Array.ConvertAll(found.DocumentResults.Documents, d => d.ID));
                // Rendering with the search word reports the pages with hits; a one-line text is a
                // single page.
                RenderPagesRespond pages = site.Client.RenderPages(new RenderPagesRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, DocumentId = version, StartPage = 1, EndPage = 1, FTSearchText = word });
                Assert.Equal(new[] { 1 }, pages.DocumentResults.Documents[0].Hits.Pages);
            }
        }

        // A skewed page enhanced with Deskew (pages counted from 0) is stored level.
        [Fact]
        public void ASkewedPageEnhancedWithDeskewIsStoredLevel()
        {
            // The line runs from (20,80) across 360 pixels and drops 360·tan 4° ≈ 25.2 pixels, to
            // about (380,105.2): a 4° slope.
            Guid version = site.Store("7001", g => g.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, 3), 20, 80, 380, 80 + (float)(360 * Math.Tan(4 * Math.PI / 180))));
            string file = Get(version).FileInfo[0].Path;
            // The stored file measures within 0.2° of 4° before enhancement.
            Assert.InRange(ImagingTests.LineAngle(file), 3.8, 4.2);
            // PageToEnhance counts from 0, so 0 is the first page.
            ImageEnhanceDocumentPageResponse enhanced = site.Client.ImageEnhanceDocumentPages(new ImageEnhanceDocumentPageRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, VersionId = version,
                PageItems = new[] { new EnhanceDocumentPagesItem { PageToEnhance = 0, ImageEnhanceSettings = new ImageEnhancementSettings { Deskew = true } } } });
            Assert.Equal("0", enhanced.ResultInfo.ResultCode);
            // The same path is measured again, so the test relies on the enhanced page replacing
            // the stored file in place. Level means within 1°.
            Assert.InRange(ImagingTests.LineAngle(file), -1, 1);
        }

        // The port of the site's mail settings, where a test's SMTP listener takes the mail.
        int MailPort()
        {
            // Services.Config is the site's configuration file; the test's SMTP listener must take
            // the port the site sends to.
            string config = File.ReadAllText(site.Services.Config);
            const string network = "<network host=\"127.0.0.1\" port=\"";
            // The text after the network element's host and the opening quote of port, e.g. `2525"
            // …` for port="2525". This depends on host coming before port in that exact form.
            config = config.Substring(config.IndexOf(network) + network.Length);
            // The port runs up to the closing quote.
            return int.Parse(config.Substring(0, config.IndexOf('"')));
        }

        // A small SMTP server: takes one message and returns its text.
        internal static string ReceiveOne(TcpListener listener)
        {
            // Only one connection is accepted, so one message per call.
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                // SMTP lines are ASCII and end in CRLF, hence NewLine "\r\n" for replies.
                // AutoFlush sends each reply at once, which the client waits for.
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                StringBuilder data = new StringBuilder();
                // The greeting a client waits for before its first command.
                writer.WriteLine("220 127.0.0.1");
                // Every command is read until QUIT or the connection ends.
                for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                {
                    // After DATA the message's lines follow until a lone ".". They are collected
                    // as sent, with no dot-unstuffing.
                    if (line.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go on");
                        for (line = reader.ReadLine(); line != "."; line = reader.ReadLine())
                            data.AppendLine(line);
                    }
                    // Every command gets 250, including the end of the message's data.
                    writer.WriteLine("250 OK");
                }
                writer.WriteLine("221 bye");
                // Only the message's text is returned, not the envelope commands.
                return data.ToString();
            }
        }

        /// <summary>
        /// One version mailed with fixed addresses and subject. With attach set, the document goes
        /// as a PDF attachment.
        /// </summary>
        EmailDocumentRequest Mail(Guid version, bool attach)
        {
            return new EmailDocumentRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, VersionIds = new[] { version }, FromAddress = "clerk@example.com",
                ToAddress = "boss@example.com", Subject = "Receipt", Body = "attached", AttachDocuments = attach, AttachDocumentsFormat = OutputFormat.Pdf };
        }

        [Fact]
        public void AnEmailedDocumentArrivesWithItsPdf()
        {
            Guid version = site.Store("3001");
            // Listening on the configured port before sending, so the service's connection finds a
            // server.
            TcpListener listener = new TcpListener(IPAddress.Loopback, MailPort());
            listener.Start();
            try
            {
                // Runs on a worker thread, because EmailDocument waits for the SMTP replies this
                // loop writes.
                Task<string> received = Task.Run(() => ReceiveOne(listener));
                EmailDocumentResponse sent = site.Client.EmailDocument(Mail(version, true));
                Assert.True(sent.ResultInfo.ResultCode == "0", sent.ResultInfo.ResultMessage);
                // Result waits for the whole message.
                string message = received.Result;
                Assert.Contains("Subject: Receipt", message);
                Assert.Contains("application/pdf", message);
                // the attachment's bytes in base64 begin with those of "%PDF-"
                Assert.Contains("JVBERi0", message);
            }
            finally
            {
                // Stopping frees the port, so the next mail test finds nothing listening there.
                listener.Stop();
            }
        }

        [Fact]
        public void AMailWithNoServerListeningIsAFault()
        {
            // With nothing listening on the mail port the send cannot connect.
            EmailDocumentResponse sent = site.Client.EmailDocument(Mail(site.Store("3002"), false));
            // The service reports the failed send as code 501.
            Assert.Equal("501", sent.ResultInfo.ResultCode);
        }

        // The viewer's page image (the last image of the page) has the stored rectangle's blue at
        // the rectangle's middle.
        static bool ShowsTheRectangle(string html)
        {
            // 22 is the length of "data:image/png;base64,", so png starts at the image's base64
            // text, which ends at the attribute's closing quote.
            string png = html.Substring(html.LastIndexOf("data:image/png;base64,") + 22);
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(new MemoryStream(Convert.FromBase64String(png.Substring(0, png.IndexOf('"'))))))
                return page.GetPixel(150, 100).B > 200 && page.GetPixel(150, 100).R < 60;
        }

        [Fact]
        public void TheViewersPageCarriesTheStoredAnnotationOnPostback()
        {
            Guid version = site.Store("5001");
            // A rectangle filled and outlined in blue over page coordinates 100–200 by 50–150.
            Rectangle rect = new Rectangle(new Atalasoft.Annotate.RectangleData(new System.Drawing.RectangleF(100, 50, 100, 100),
                new Atalasoft.Annotate.AnnotationBrush(System.Drawing.Color.Blue), new Atalasoft.Annotate.AnnotationPen(System.Drawing.Color.Blue, 2), null, System.Drawing.PointF.Empty));
            // Annotations are saved per page, here on page 1, each as its serialized data.
            AnnotationsUpdateResponse saved = site.Client.AnnotationsUpdate(new AnnotationsUpdateRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, DocumentID = version,
                PageAnnotations = new[] { new PageAnnotations { Page = 1, Annotations = new[] { new Annotation { Data = AnnotationInformation.Serialize(rect) } } } } });
            Assert.Equal("0", saved.ResultInfo.ResultCode);
            // The viewer is opened with a session string and the database and document IDs on its
            // query string.
            string query = site.Session() + "&databaseId=" + site.Services.DatabaseID + "&documentId=" + version;
            ClientAnswer first = site.Get("WebImageViewer.aspx", query);

            // The view state is read from its hidden field and posted back as it came, so the
            // postback restores the page's state.
            const string field = "id=\"__VIEWSTATE\" value=\"";
            string viewState = first.Text.Substring(first.Text.IndexOf(field) + field.Length);
            // a click on the first thumbnail, posted as the viewer's script posts it: to the page of the
            // viewers' ids (atala_id)
            string thumbnails = first.Text.Substring(first.Text.IndexOf("<span id=\"gen_tv_") + 10);
            thumbnails = thumbnails.Substring(0, thumbnails.IndexOf('"'));
            // __EVENTTARGET names the thumbnails control and __EVENTARGUMENT 0 the first
            // thumbnail, counted from 0.
            ClientAnswer postback = site.Post("WebImageViewer.aspx", query + "&atala_id=" + thumbnails, "__VIEWSTATE=" +
                System.Web.HttpUtility.UrlEncode(viewState.Substring(0, viewState.IndexOf('"'))) + "&__EVENTTARGET=" + thumbnails + "&__EVENTARGUMENT=0");
            // The page image sent back after the click shows the saved rectangle.
            Assert.True(ShowsTheRectangle(postback.Text));
        }

        // A mailbox of run/mail.sh with two messages, each with a text file attached. Monitors saved as
        // the admin pages save them (the JSON twin, while the scheduler service runs; checking off) are
        // run twice: the IMAP one imports each message whole, the POP3 one its attachment, each with the
        // subject in the receipt number; the second run imports nothing new.
        [Fact]
        public void TheInboxMonitorsImportTheNewMessagesOfTheirMailbox()
        {
            // A fresh folder holds the messages, the mailbox and the scheduler's files.
            string folder = TestPaths.NewFolder(), mail = Path.Combine(TestDatabase.SourceRoot(), "run", "mail.sh");
            // Two free ports so the IMAP and POP3 servers of mail.sh can run side by side.
            int imap = SchedulerServiceFixture.FreePort(), pop3 = SchedulerServiceFixture.FreePort();
            // Message i has subject M-10i and a text attachment ri.txt. The receipt numbers M-101
            // and M-102 are what the check below reads.
            for (int i = 1; i <= 2; i++)
                File.WriteAllText(Path.Combine(folder, i + ".eml"), "From: clerk@example.com\nSubject: M-10" + i + "\nContent-Type: multipart/mixed; boundary=b\n\n--b\n\nSee the file\n--b\nContent-Disposition: attachment; filename=r" + i + ".txt\n\nReceipt " + i + "\n--b--\n");
            // env passes the ports to mail.sh, which puts both messages into the mailbox under
            // folder/mail. WaitForExit makes the servers' start precede the monitors.
            System.Diagnostics.Process.Start("env", "MAIL_IMAP_PORT=" + imap + " MAIL_POP3_PORT=" + pop3 + " bash " + mail + " start " + folder + "/mail " + folder + "/1.eml " + folder + "/2.eml").WaitForExit();
            // The scheduler runs in an AppDomain of its own, unloaded in the finally block.
            AppDomain domain = site.Services.StartScheduler(folder, out SchedulerServiceRun scheduler);
            IAdministrationService admin = site.Services.NewClient<IAdministrationService>("AdministrationService.svc");
            try
            {
                foreach (string type in new[] { "IMAP", "POP3" })
                {
                    // Built without running any constructor, so only the fields set below have
                    // values and all others keep their defaults.
                    var monitor = (EmailInboxMonitorData)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(EmailInboxMonitorData));
                    monitor.Name = monitor.AccountType = type;
                    monitor.CheckInterval = 15;
                    monitor.Database = site.Services.DatabaseID; monitor.Folder = site.Folder; monitor.DocType = site.Type;
                    monitor.User = "monitor"; monitor.Password = "monitor-pw"; monitor.IncomingMailServer = "127.0.0.1";
                    // Each monitor reads the same mailbox through the server of its protocol.
                    monitor.IncomingMailServerPort = type == "IMAP" ? imap : pop3;
                    // The POP3 monitor imports only the attachments; the IMAP one imports each
                    // message whole.
                    monitor.ImportAttachmentsOnly = type == "POP3";
                    monitor.EmailMapping = new[] { new EmailInboxMonitorMapping { FieldID = site.Field, MappingID = 4 } };
                    // The JSON endpoint answers with text; its success is checked by the
                    // ResultMessage it contains.
                    Assert.Contains("\"ResultMessage\":\"Success\"", site.Services.PostJson("EmailInboxMonitorUpdateJSON", new EmailInboxMonitorDataRequest { UserInfo = site.User, EmailInboxMonitorData = monitor }));
                }
                // Every listed monitor is run twice. Both runs must succeed, while the second must
                // import nothing, which the count of rows below shows.
                foreach (EmailInboxMonitor listed in admin.EmailInboxMonitorGetList(new EmailInboxMonitorRequest { UserInfo = site.User }).EmailInboxMonitor)
                    for (int run = 0; run < 2; run++)
                        Assert.Equal("0", admin.EmailInboxMonitorExecute(new EmailInboxMonitorExecuteRequest { UserInfo = site.User, ID = listed.ID }).ResultInfo.ResultCode);
                // Exactly four rows: each message once whole (message.eml) and once as its
                // attachment. A second run that imported again would add rows.
                Assert.Equal("M-101 message.eml, M-101 r1.txt, M-102 message.eml, M-102 r2.txt", site.Scalar("SELECT string_agg(r.ReceiptNo || ' ' || p.CaptureFileName, ', ' ORDER BY r.ReceiptNo, p.CaptureFileName) FROM FTBuJobsReceipt r JOIN FTBPageInfo p ON p.VersionID = r.VersionID WHERE r.ReceiptNo LIKE 'M-%'"));
            }
            finally
            {
                // The scheduler is stopped before its AppDomain is unloaded, and the mail servers
                // last.
                scheduler.Stop();
                AppDomain.Unload(domain);
                System.Diagnostics.Process.Start("bash", mail + " stop " + folder + "/mail").WaitForExit();
            }
        }

        // A .msg with two files attached and a picture shown in its body is stored (its import adds its
        // attachments after it); its attachments, then its embedded images are extracted into the
        // document, after the message (the files put back are named by their storage names).
        [Fact]
        public void TheAttachmentsAndThePictureOfAStoredMessageAreExtracted()
        {
            // A prepared .msg file kept beside the tests.
            byte[] msg = File.ReadAllBytes(Path.Combine(TestDatabase.SourceRoot(), "tests", "Enterprise.Tests", "TwoFilesAndAPicture.msg"));
            var up = site.Client.Upload(new UploadRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, DestinationFolderID = site.Folder, Bytes = msg, SequenceNumber = 1, OriginalFilename = "mail.msg", Source = CaptureSource.Import });
            var imp = site.Client.Import(new ImportRequest { UserInfo = site.User, FileInfo = new[] { up.UploadID.ToString() }, Import = new ImportInfo { DBID = site.Services.DatabaseID, DestinationFolderOrInboxID = site.Folder, TypeID = site.Type, Name = "Mail", FieldData = new object[] { "6001" } } });
            // On failure the import's message is shown with the assertion.
            Assert.True(imp.ResultInfo.ResultCode == "0", imp.ResultInfo.ResultMessage);
            // The same request serves both extractions, which act on the message on page 1.
            var request = new DocumentExtractAttachmentsRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = imp.VersionIDs[0], PageNumber = 1 };
            // Only the first three pages are listed: the message and what follows it.
            string files = "SELECT string_agg(CaptureFileName || ' ' || FileType, ', ' ORDER BY SeqPageNumber) FROM FTBPageInfo WHERE VersionID = @p0 AND SeqPageNumber < 4";
            Assert.Equal("0", site.Client.DocumentExtractAttachments(request).ResultInfo.ResultCode);
            // EndsWith, because the message's stored name ends in "msg" but its start is not
            // fixed. After extraction, the two attachments follow it as text files.
            Assert.EndsWith("msg application/outlook-msg, notes.txt text/plain, list.txt text/plain", (string)site.Scalar(files, imp.VersionIDs[0]));
            Assert.Equal("0", site.Client.DocumentExtractEmbeddedImages(request).ResultInfo.ResultCode);
            // After the images are extracted the picture comes right after the message, ahead of
            // the attachments.
            Assert.Contains("msg application/outlook-msg, picture.png image/x-png, ", (string)site.Scalar(files, imp.VersionIDs[0]));
        }

        /// <summary>
        /// Inserts a new TIFF of the given page count before or after the given page, then returns
        /// the same version so calls can nest.
        /// </summary>
        Guid WithFile(Guid version, string name, int pages, int page, bool before)
        {
            Assert.Equal("0", site.Client.DocumentInsertPage(new DocumentInsertPageRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version, FileInfo = new[] { Tiff(name, pages) }, InsertPage = page, InsertBefore = before }).ResultInfo.ResultCode);
            return version;
        }

        /// <summary>
        /// Each file with its first page's number, in page order, e.g. "receipt.tif 1, rot2.tif 2".
        /// </summary>
        string Files(Guid version)
        {
            return (string)site.Scalar("SELECT string_agg(CaptureFileName || ' ' || SeqPageNumber, ', ' ORDER BY SeqPageNumber) FROM FTBPageInfo WHERE VersionID = @p0", version);
        }

        /// <summary>
        /// Renders pages 1 through the given count.
        /// </summary>
        RenderPagesRespond Render(Guid version, int pages)
        {
            return site.Client.RenderPages(new RenderPagesRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, DocumentId = version, StartPage = 1, EndPage = pages });
        }

        // A page of 400x200 and a file of two pages of 300x200: pages 1 and 3 turn.
        [Fact]
        public void RotatedPagesAreThoseAskedFor()
        {
            // Page 1 is the 400x200 receipt; rot2.tif's two 300x200 pages follow as pages 2 and 3.
            Guid version = WithFile(site.Store("6101"), "rot2.tif", 2, 1, false);
            foreach (int page in new[] { 1, 3 })
                Assert.Equal("0", site.Client.RotateDocumentPage(new RotateDocumentPageRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, VersionId = version, AddAngle = 90, PageToRotate = page }).ResultInfo.ResultCode);
            RenditionInfo images = Render(version, 3).DocumentResults.Documents[0].RenderedImages;
            // Turned, page 1 becomes 200x400 and page 3 200x300, while page 2 keeps 300x200. The
            // rendered files lie under the site's folder at the returned document path.
            Assert.Equal("200x400 300x200 200x300", string.Join(" ", Array.ConvertAll(images.Files, f => { using (var page = new System.Drawing.Bitmap(Path.Combine(site.Site, images.DocumentPath, f))) return page.Width + "x" + page.Height; })));
        }

        [Fact]
        public void ARangeOfTwoFilesMovesBackAndForthInOrder()
        {
            // The receipt is page 1, mv2.tif's two pages are inserted after it (2–3), then mv1.tif
            // after page 3, so its page is 4.
            Guid version = WithFile(WithFile(site.Store("6201"), "mv2.tif", 2, 1, false), "mv1.tif", 1, 3, false);
            // Pages 2–4 (mv2 and mv1) move before page 1, keeping their order.
            DocumentReorderPagesRequest move = new DocumentReorderPagesRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, DocumentID = version, StartPageNumber = 2, EndPageNumber = 4, DestPageNumber = 1, ReorderBefore = true };
            Assert.Equal("0", site.Client.DocumentReorderPages(move).ResultInfo.ResultCode);
            // The receipt, formerly page 1, is now page 4.
            Assert.Equal("mv2.tif 1, mv1.tif 3, receipt.tif 4", Files(version));
            // Pages 1–3 (mv2 and mv1) move after page 4, back behind the receipt.
            move.StartPageNumber = 1; move.EndPageNumber = 3; move.DestPageNumber = 4; move.ReorderBefore = false;
            Assert.Equal("0", site.Client.DocumentReorderPages(move).ResultInfo.ResultCode);
            // The layout is the same as before the first move.
            Assert.Equal("receipt.tif 1, mv2.tif 2, mv1.tif 4", Files(version));
        }

        [Fact]
        public void DocumentsMergedAtTheFrontComeFirstInOrder()
        {
            // mg2.tif's two pages go before page 1, so the target reads mg2 1–2 and receipt 3.
            Guid version = WithFile(site.Store("6301"), "mg2.tif", 2, 1, true);
            DocumentMergeResponse merged = site.Client.DocumentMerge(new DocumentMergeRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version, SourceDatabaseID = site.Services.DatabaseID,
                SourceVersionIDs = new[] { WithFile(site.Store("6302"), "mga.tif", 1, 1, true), WithFile(site.Store("6303"), "mgb.tif", 1, 1, true) } });
            Assert.True(merged.ResultInfo.ResultCode == "0", merged.ResultInfo.ResultMessage);
            // The sources' pages come first in the order given, then the target's, e.g. the
            // target's receipt moves from 3 to 7.
            Assert.Equal("mga.tif 1, receipt.tif 2, mgb.tif 3, receipt.tif 4, mg2.tif 5, receipt.tif 7", Files(version));
        }

        [Fact]
        public void ADuplicateAndACopyRenderAfterTheOriginalIsDeleted()
        {
            Guid version = site.Store("6401");
            // A duplicate of the document, and below a copy into the same folder.
            Assert.Equal("0", site.Client.DocumentDuplicate(new DocumentDuplicateRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionIDs = new[] { version } }).ResultInfo.ResultCode);
            Assert.Equal("0", site.Client.DocumentCopy(new DocumentCopyRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionIDs = new[] { version }, NewDatabaseID = site.Services.DatabaseID, NewParentFolderID = site.Folder }).ResultInfo.ResultCode);
            // The original's row is deleted, as the single-delete test shows.
            Assert.Equal("0", site.Client.DocumentDelete(new DocumentDeleteRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version }).ResultInfo.ResultCode);
            // Only the two new documents remain with a name ending in 6401.
            string[] copies = ((string)site.Scalar("SELECT string_agg(VersionID::text, ',') FROM FTBDocument WHERE Name LIKE '% 6401'")).Split(',');
            Assert.Equal(2, copies.Length);
            foreach (string copy in copies)
                Assert.Equal("0", Render(new Guid(copy), 1).ResultInfo.ResultCode);
        }

        [Fact]
        public void AnAdhocRenderGivesEveryPage()
        {
            // An adhoc render works from a file path, not a stored document, and gives one image
            // per page.
            Assert.Equal(3, site.Client.AdhocRenderPages(new AdhocRenderRequest { UserInfo = site.User, FilePath = Tiff("adhoc3.tif", 3) }).RenderInfo.Files.Length);
        }

        [Fact]
        public void ACsvOfTwoLinesImportsTwoDocumentsWithTheirValues()
        {
            string csv = Path.Combine(site.Services.Folder, "import.csv");
            // Each line reads name, an empty column, the receipt number and the file's path.
            File.WriteAllText(csv, "Imported 1,,6501," + Tiff("imp1.tif", 1) + "\nImported 2,,6502," + Tiff("imp2.tif", 2) + "\n");
            ImportDataAndDocsResponse imported = site.Client.ImportDataAndDocs(new ImportDataAndDocsRequest { UserInfo = site.User, ImportDDInfo = new ImportDataAndDocsInfo { DataFile = csv, DBID = site.Services.DatabaseID, DestinationFolderOrInboxID = site.Folder, TypeID = site.Type } });
            Assert.True(imported.ResultInfo.ResultCode == "0", imported.ResultInfo.ResultMessage);
            // The imported documents, found by their name prefix in name order.
            string[] versions = ((string)site.Scalar("SELECT string_agg(VersionID::text, ',' ORDER BY Name) FROM FTBDocument WHERE Name LIKE 'Imported %'")).Split(',');
            // Each shows its line's number as its field value and its file's page count.
            Assert.Equal(new[] { "6501 1", "6502 2" }, Array.ConvertAll(versions, v => Get(new Guid(v)).FieldData[0] + " " + Get(new Guid(v)).PageCount));
        }

        // A blank line between the lines of a CSV is passed over: the lines after it import too.
        [Fact]
        public void ACsvWithABlankLineImportsTheLinesAroundIt()
        {
            string csv = Path.Combine(site.Services.Folder, "blank.csv");
            // The empty line lies between the two document lines.
            File.WriteAllText(csv, "Around 1,,6511," + Tiff("around1.tif", 1) + "\n\nAround 2,,6512," + Tiff("around2.tif", 1) + "\n");
            ImportDataAndDocsResponse imported = site.Client.ImportDataAndDocs(new ImportDataAndDocsRequest { UserInfo = site.User, ImportDDInfo = new ImportDataAndDocsInfo { DataFile = csv, DBID = site.Services.DatabaseID, DestinationFolderOrInboxID = site.Folder, TypeID = site.Type } });
            Assert.True(imported.ResultInfo.ResultCode == "0", imported.ResultInfo.ResultMessage);
            // Both lines on either side of the blank one were imported.
            Assert.Equal(2L, site.Scalar("SELECT count(*) FROM FTBDocument WHERE Name LIKE 'Around %'"));
        }

        // A text of three pages, with the word "page" in its lines, is found by two words side by side, and each word on its pages.
        [Fact]
        public void FullTextHitsOfAThreePageTextAreOnTheirPages()
        {
            var text = new StringBuilder();
            for (int i = 1; i <= 128; i++)
                text.Append("Line ").Append(i).Append(i == 2 ? " alpha" : i == 64 ? " omega" : "").Append(" of the report, common to each page.\n");
            Guid version = site.Store("6601", Encoding.UTF8.GetBytes(text.ToString()), "report.txt", site.Letter);
            Assert.Equal("0", site.Client.DocumentFullTextIndex(new DocumentFullTextIndexRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version }).ResultInfo.ResultCode);
            // A two-word criterion, found as the words side by side.
            SimpleQueryRunByTypeResponse found = site.Client.SimpleQueryRunByType(new SimpleQueryRunByTypeRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, TypeId = site.Letter, SearchFolderId = site.Folder, FullTextCriteria = "common to" });
            Assert.Equal(new[] { version }, Array.ConvertAll(found.DocumentResults.Documents, d => d.ID));
            // Each word's hit pages: alpha on 1, omega on 2, common on all three.
            foreach (var (word, pages) in new[] { ("alpha", new[] { 1 }), ("omega", new[] { 2 }), ("common", new[] { 1, 2, 3 }) })
                Assert.Equal(pages, site.Client.RenderPages(new RenderPagesRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, DocumentId = version, StartPage = 1, EndPage = 3, FTSearchText = word }).DocumentResults.Documents[0].Hits.Pages);
        }

        // Pages rendered before pages 1 and 3 turn are drawn again turned when the render forces
        // the rotations; another document keeps its cached page.
        [Fact]
        public void ARenderForcingTheRotationsDrawsTheTurnedPagesAgain()
        {
            // The version has three pages (receipt, then rc2.tif's two). The other document is a
            // single receipt.
            Guid version = WithFile(site.Store("6701"), "rc2.tif", 2, 1, false), other = site.Store("6702");
            // This render puts the unturned pages into the render cache.
            Render(version, 3);
            // The other document's page is rendered once and its write time kept, to show no later
            // render rewrites it.
            RenditionInfo cached = Render(other, 1).DocumentResults.Documents[0].RenderedImages;
            string otherPage = Path.Combine(site.Site, cached.DocumentPath, cached.Files[0]);
            DateTime otherWritten = File.GetLastWriteTimeUtc(otherPage);
            foreach (int page in new[] { 1, 3 })
                Assert.Equal("0", site.Client.RotateDocumentPage(new RotateDocumentPageRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, VersionId = version, AddAngle = 90, PageToRotate = page }).ResultInfo.ResultCode);
            // ForceRotationUpdate makes the render draw the turned pages again, not hand back the
            // cached ones.
            RenditionInfo images = site.Client.RenderPages(new RenderPagesRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, DocumentId = version, StartPage = 1, EndPage = 3, ForceRotationUpdate = true }).DocumentResults.Documents[0].RenderedImages;
            // The same sizes as in the rotation test: pages 1 and 3 are turned, page 2 is not.
            Assert.Equal("200x400 300x200 200x300", string.Join(" ", Array.ConvertAll(images.Files, f => { using (var page = new System.Drawing.Bitmap(Path.Combine(site.Site, images.DocumentPath, f))) return page.Width + "x" + page.Height; })));
            // The other document's cached page keeps its write time, so it was not drawn again.
            Assert.Equal(otherWritten, File.GetLastWriteTimeUtc(otherPage));
        }

        // A message relayed through 30 servers, signed, its From: past the first 4 KB, is stored as a
        // message: one page with its sender, recipients, date, subject and body, not its source.
        [Fact]
        public void AMessageWithALongHeaderBlockIsStoredAsAMessage()
        {
            // A signature header with a 400-character value, placed after all the Received
            // headers.
            StringBuilder eml = new StringBuilder("DKIM-Signature: v=1; a=rsa-sha256; d=example.com; s=s1;\n\tb=" + new string('A', 400) + "\n");
            for (int i = 1; i <= 30; i++)
                eml.Insert(0, "Received: from relay" + i + ".example.com (relay" + i + ".example.com [192.0.2." + i + "])\n\tby mx" + i + ".example.com with ESMTPS id " + new string('x', 40) + "\n\tfor <clerk@example.com>; Mon, 3 Jun 2024 10:00:00 +0000\n");
            // The headers end with From and Subject, followed by a multipart body with one
            // attachment.
            eml.Append("From: sender@example.com\nSubject: Long header\nContent-Type: multipart/mixed; boundary=b\n\n--b\n\nSee the file\n--b\nContent-Disposition: attachment; filename=r.txt\n\nReceipt\n--b--\n");
            Guid version = site.Store("6801", Encoding.ASCII.GetBytes(eml.ToString()), "long.eml", site.Type);
            // The file is stored as message/rfc822 and rendered as one page, not read as plain
            // text.
            Assert.Equal("message/rfc822 1", site.Scalar("SELECT FileType || ' ' || NumberOfPages FROM FTBPageInfo WHERE VersionID = @p0", version));
        }

        // The viewer opened with a search word writes its hits' pages as a script: page 2 of a three-page text, or none.
        [Fact]
        public void TheViewerWritesTheSearchWordsHitPagesAlsoWhenThereAreNone()
        {
            var text = new StringBuilder();
            for (int i = 1; i <= 128; i++)
                text.Append("Line ").Append(i).Append(i == 64 ? " omega" : "").Append(" of the report, common to each page.\n");
            Guid version = site.Store("6901", Encoding.UTF8.GetBytes(text.ToString()), "hits.txt", site.Letter);
            Assert.Equal("0", site.Client.DocumentFullTextIndex(new DocumentFullTextIndexRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version }).ResultInfo.ResultCode);
            // A word with a hit gives [2]; a word found nowhere still writes the script, with an
            // empty list.
            foreach (var (word, hits) in new[] { ("omega", "[2]"), ("nothingsuch", "[]") })
                Assert.Contains("_HHHits= " + hits + ";_searchText = '" + word + "';", site.Get("WebImageViewer.aspx", site.Session() + "&databaseId=" + site.Services.DatabaseID + "&documentId=" + version + "&ftSearchText=" + word).Text);
        }
    }
}

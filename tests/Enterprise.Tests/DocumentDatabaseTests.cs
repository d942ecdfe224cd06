using System;
using System.Data;
using System.IO;
using System.Linq;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The services on a document database of its own, made through DatabaseCreate (OwnDatabase).
    /// </summary>
    [Collection("OwnDatabase")]
    public class DocumentDatabaseTests
    {
        /// <summary>
        /// xUnit hands every test of the "OwnDatabase" collection the same OwnDatabase, so its rows
        /// and folders outlive each test. That is why every test removes what it added in its
        /// finally block.
        /// </summary>
        readonly OwnDatabase own;

        public DocumentDatabaseTests(OwnDatabase own)
        {
            this.own = own;
        }

        // 016 reads the types from the system database by its name. Listing a type asks the
        // licence (LicenseManager.IsExpressInstall), which the tests do not have: with no type the
        // list answers empty; with one the type row is read and the licence file is looked for.
        [Fact]
        public void TheViewableTypesOfTheDatabaseAreReadFromTheSystemDatabase()
        {
            IDocumentService documents = own.NewClient<IDocumentService>("DocumentService.svc");
            var request = new TypesGetListRequest { UserInfo = own.Session(own.UserName, own.Token), DatabaseId = own.DatabaseID };
            // The first list is read before any type row exists, so its empty answer cannot come
            // from the type added below.
            TypesGetListResponse none = documents.TypesGetViewableList(request);
            Assert.True(none.ResultInfo.ResultCode == "0", none.ResultInfo.ResultMessage);
            // Assert.Empty throws on null, so Types must come back as an empty array, not null,
            // when there is no type.
            Assert.Empty(none.Types);

            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            // AddInvoiceType writes its rows by SQL. Index 0 is the type's ID and index 1 its
            // field's ID, as the other tests use them (kept[1] is matched against a field's ID,
            // and type[1] is a zone's FieldID).
            Guid[] type = ObjectAccessLayerTests.AddInvoiceType(helper, own.Connection);
            try
            {
                // Once a type row exists, the list reaches the licence lookup, and the expected
                // answer is "501" rather than "0".
                Assert.Equal("501", documents.TypesGetViewableList(request).ResultInfo.ResultCode);
                string log = File.ReadAllText(Path.Combine(own.Folder, "log", "FortisBlueServices.log"));
                Assert.Contains("FortisBlue.license", log);
                // The log must show the licence file being looked for, and no cross-database
                // message from reading the type row.
                Assert.DoesNotContain("cross-database", log);
            }
            finally
            {
                // The type is removed by SQL, just as it was added, and this runs even when an
                // assertion fails, so later tests in the collection find no type.
                ObjectAccessLayerTests.RemoveInvoiceType(helper, own.Connection, type);
            }
        }

        // Two types made as the tests make one: the first is updated (description, a field added
        // before its field, which so moves to position 2, with its attributes overridden) and read
        // back changed; the second is deleted with its field rows.
        [Fact]
        public void ATypeIsUpdatedAndReadBackAndAnotherIsDeletedWithItsRows()
        {
            IAdministrationService admin = own.NewClient<IAdministrationService>("AdministrationService.svc");
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            Guid[] kept = ObjectAccessLayerTests.AddInvoiceType(helper, own.Connection), gone = ObjectAccessLayerTests.AddInvoiceType(helper, own.Connection);
            // get re-reads a type through the service, so each assertion sees what the server
            // stored rather than the object that was sent.
            Func<Guid, TypeDefinition> get = id => admin.DocumentTypeGet(new DocumentTypeGetRequest { UserInfo = own.Session(own.UserName, own.Token), TypeID = id }).Type;
            try
            {
                TypeDefinition type = get(kept[0]);
                // The first field of the second type is borrowed as a template. Clearing its ID is
                // what lets the update below add it to this type as a field of its own.
                FieldDefinition added = get(gone[0]).Fields[0];
                added.ID = Guid.Empty;
                type.Description = "Supplier invoices";
                FieldDefinition field = type.Fields[0];
                // The chained assignment sets both flags to true. AttributesOverridden must be set
                // for MinSize and MaxSize to be read back as this field's own values.
                field.AttributesOverridden = field.UseMinMax = true;
                field.MinSize = 2;
                field.MaxSize = 12;
                // The array order is the new field order. With the added field first, the kept
                // field moves to index 1, which is position 2.
                type.Fields = new[] { added, field };
                DocumentTypeUpdateResponse updated = admin.DocumentTypeUpdate(new DocumentTypeUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), TypeInfo = type });
                Assert.True(updated.ResultInfo.ResultCode == "0", updated.ResultInfo.ResultMessage);
                type = get(kept[0]);
                Assert.Equal("Supplier invoices", type.Description);
                // kept[1] is the kept field's original ID, so its row was moved rather than
                // deleted and made again.
                Assert.Equal(kept[1], type.Fields[1].ID);
                Assert.True(type.Fields[1].AttributesOverridden && type.Fields[1].MinSize == 2 && type.Fields[1].MaxSize == 12);

                DocumentTypeDeleteResponse deleted = admin.DocumentTypeDelete(new DocumentTypeDeleteRequest { UserInfo = own.Session(own.UserName, own.Token), TypeID = gone[0] });
                Assert.True(deleted.ResultInfo.ResultCode == "0", deleted.ResultInfo.ResultMessage);
                // The UNION gives a row if either the type row or any of its field rows is left,
                // so an empty result means both tables were cleared.
                Assert.Empty(helper.ExecuteDataset(own.Connection, CommandType.Text, "SELECT [TypeID] FROM [FTBField] WHERE [TypeID] = @p0 UNION SELECT [TypeID] FROM [FTBType] WHERE [TypeID] = @p0",
                    helper.GetParameter("@p0", gone[0])).Tables[0].Rows);
            }
            finally
            {
                // Both types are cleaned up however far the test got: the service delete first,
                // then the direct removal of whatever rows remain.
                admin.DocumentTypeDelete(new DocumentTypeDeleteRequest { UserInfo = own.Session(own.UserName, own.Token), TypeID = kept[0] });
                ObjectAccessLayerTests.RemoveInvoiceType(helper, own.Connection, kept);
                ObjectAccessLayerTests.RemoveInvoiceType(helper, own.Connection, gone);
            }
        }

        // A type whose table holds two documents gets two fields (one a decimal) in one update and
        // loses an old one in another; a third document stored with values in the new fields is
        // found by one, and the three read back their remaining values.
        [Fact]
        public void FieldsAreAddedToAndRemovedFromATypeWhoseTableHoldsDocuments()
        {
            IAdministrationService admin = own.NewClient<IAdministrationService>("AdministrationService.svc");
            IDocumentService documents = own.NewClient<IDocumentService>("DocumentService.svc");
            var user = own.Session(own.UserName, own.Token);
            Folder folder = own.NewFolder("Bills", own.AdminGroupID);
            // supplier and total are data dictionary IDs. Their fields do not belong to the type
            // until the first update below adds them.
            Guid type = Guid.NewGuid(), supplier = Guid.NewGuid(), total = Guid.NewGuid();
            // The parameters follow the values in order: p0 and p1 are the Bill No and Bill Amount
            // dictionary rows, p2 is supplier, p3 is total, p4 is the type, p5 and p6 are its two
            // field rows (p5 also being the primary field), p7 is the folder's policy and p8 is
            // the owner.
            own.Run("INSERT INTO FTBDataDictionary (DDFieldID, Name, ColumnName, FieldName, DataType, Size, Precision, Scale, FieldType, DateCreated, DateModified, Description) VALUES " +
                "(@p0, 'Bill No', 'BillNo', 'Bill No', 'Character', 20, 0, 0, 0, now(), now(), ''), (@p1, 'Bill Amount', 'BillAmount', 'Bill Amount', 'Character', 20, 0, 0, 0, now(), now(), ''), " +
                "(@p2, 'Bill Supplier', 'BillSupplier', 'Bill Supplier', 'Character', 30, 0, 0, 0, now(), now(), ''), (@p3, 'Bill Total', 'BillTotal', 'Bill Total', 'Decimal', 0, 18, 2, 0, now(), now(), '');" +
                "INSERT INTO FTBType (TypeID, Name, TableName, ViewName, Attributes, DateCreated, DateModified, Description, AutoCreateFolder, PrimaryFieldID) VALUES (@p4, 'Bill', 'FTBuBill', '', 257, now(), now(), '', '', @p5);" +
                "INSERT INTO FTBField (FieldID, TypeID, DDFieldID, Position, Attributes) VALUES (@p5, @p4, @p0, 1, 0), (@p6, @p4, @p1, 2, 0);" +
                "INSERT INTO FTBObjectSecurity (ObjectID, ListID, OwnerID, ObjectType) VALUES (@p4, @p7, @p8, 1), (@p5, @p7, @p8, 2), (@p6, @p7, @p8, 2)",
                Guid.NewGuid(), Guid.NewGuid(), supplier, total, type, Guid.NewGuid(), Guid.NewGuid(), folder.SecurityPolicyID, own.UserID);
            // Uploads the name's ASCII bytes as bill.txt and imports them into the folder as a
            // Bill. FieldData follows the type's field order at the time of the call. Returns the
            // first version ID.
            Func<string, object[], Guid> store = (name, values) => documents.Import(new ImportRequest { UserInfo = user, FileInfo = new[] { documents.Upload(new UploadRequest { UserInfo = user, DatabaseID = own.DatabaseID,
                DestinationFolderID = folder.ID, Bytes = System.Text.Encoding.ASCII.GetBytes(name), SequenceNumber = 1, OriginalFilename = "bill.txt", Source = CaptureSource.Import }).UploadID.ToString() },
                Import = new ImportInfo { DBID = own.DatabaseID, DestinationFolderOrInboxID = folder.ID, TypeID = type, Name = name, FieldData = values } }).VersionIDs[0];
            Func<TypeDefinition> get = () => admin.DocumentTypeGet(new DocumentTypeGetRequest { UserInfo = user, TypeID = type }).Type;
            Func<TypeDefinition, DocumentTypeUpdateResponse> update = t => admin.DocumentTypeUpdate(new DocumentTypeUpdateRequest { UserInfo = user, TypeInfo = t });
            // Joins a document's FieldData with "|", so an empty value shows as an empty segment.
            // For example, "1||" is Bill No 1 with Supplier and Total empty.
            Func<Guid, string> read = v => string.Join("|", documents.DocumentGetEx(new DocumentGetExRequest { UserInfo = user, DatabaseID = own.DatabaseID, VersionID = v }).Document.Documents[0].FieldData);
            try
            {
                // Two documents are stored before any column changes, so the type's table already
                // holds rows when fields are added to it and removed from it.
                Guid[] versions = { store("Bill 1", new object[] { "1", "10" }), store("Bill 2", new object[] { "2", "20" }) };
                TypeDefinition bill = get();
                // Both new fields are appended, so they take positions 3 and 4 after Bill No and
                // Bill Amount. Each is given a dictionary ID and no field ID.
                bill.Fields = bill.Fields.Concat(new[] { new FieldDefinition(new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition { DDID = supplier, Name = "Bill Supplier", DataType = "Character", Size = 30 }),
                    new FieldDefinition(new DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition { DDID = total, Name = "Bill Total", DataType = "Decimal", Precision = 18, Scale = 2 }) }).ToArray();
                var added = update(bill).ResultInfo;
                Assert.True(added.ResultCode == "0", added.ResultMessage);
                bill = get();
                Assert.Equal(new[] { "Bill No", "Bill Amount", "Bill Supplier", "Bill Total" }, bill.Fields.Select(f => f.Name));

                // The values follow the four-field order: No "3", Amount "30", Supplier "Globex",
                // Total 12.5.
                versions = versions.Concat(new[] { store("Bill 3", new object[] { "3", "30", "Globex", 12.5m }) }).ToArray();
                // bill was re-read after the update, so Fields[2] is Bill Supplier with the ID the
                // server gave it.
                SimpleQueryRunResponse found = documents.SimpleQueryRun(new SimpleQueryRunRequest { UserInfo = user, DatabaseId = own.DatabaseID, TypeId = type, SearchFolderId = folder.ID,
                    SimpleQueryCriteria = new[] { new SimpleQueryCriteria { FieldID = bill.Fields[2].ID, SearchValue = "Globex" } } });
                // Only Bill 3 has a supplier value; the two earlier bills have none, so exactly
                // one version is expected.
                Assert.Equal(new[] { versions[2] }, found.DocumentResults.SelectMany(r => r.Documents).Select(d => d.ID));

                // Only Bill Amount is dropped. The other fields keep their server IDs from the
                // re-read, so they stay.
                bill.Fields = bill.Fields.Where(f => f.Name != "Bill Amount").ToArray();
                var removed = update(bill).ResultInfo;
                Assert.True(removed.ResultCode == "0", removed.ResultMessage);
                Assert.Equal(new[] { "Bill No", "Bill Supplier", "Bill Total" }, get().Fields.Select(f => f.Name));
                // With Amount gone, each document reads No|Supplier|Total. The two earlier bills
                // never had values in the new fields, and the decimal 12.5 reads back at scale 2
                // as "12.50".
                Assert.Equal(new[] { "1||", "2||", "3|Globex|12.50" }, versions.Select(read));
            }
            finally
            {
                // its rows, as its documents keep DocumentTypeDelete from removing it
                own.Run("DELETE FROM FTBObjectSecurity WHERE ObjectID = @p0 OR ObjectID IN (SELECT FieldID FROM FTBField WHERE TypeID = @p0); DELETE FROM FTBField WHERE TypeID = @p0; DELETE FROM FTBType WHERE TypeID = @p0", type);
            }
        }

        // Two data dictionary fields are added and listed by their names; a third with a name
        // already used is refused.
        [Fact]
        public void DataDictionaryFieldsAreListedByTheirNamesAndANameIsUsedOnce()
        {
            IAdministrationService admin = own.NewClient<IAdministrationService>("AdministrationService.svc");
            Func<string, DataDictionaryFieldAddResponse> add = name => admin.DataDictionaryFieldAdd(new DataDictionaryFieldAddRequest { UserInfo = own.Session(own.UserName, own.Token),
                DataDictionaryField = new DataDictionaryField(new DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryField { Name = name, DataType = "Character", Size = 30, Description = "" }) });
            // Both fields are added before try so that finally can delete them by ID.
            Guid[] ids = { add("Supplier").DDFieldID, add("Due Date").DDFieldID };
            try
            {
                // The dictionary may hold fields from other tests, so only these two IDs are kept.
                // Sorting makes the check independent of the order the answer comes in.
                string[] names = admin.DataDictionariesGet(new DataDictionariesGetRequest { UserInfo = own.Session(own.UserName, own.Token) })
                    .DataDictionaryFields.Where(f => ids.Contains(f.ID)).Select(f => f.Name).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "Due Date", "Supplier" }, names);
                // The repeated name "Supplier" must be refused; any result code other than "0"
                // counts as a refusal.
                Assert.NotEqual("0", add("Supplier").ResultInfo.ResultCode);
            }
            finally
            {
                foreach (Guid id in ids)
                    admin.DataDictionaryFieldDelete(new DataDictionaryFieldDeleteRequest { UserInfo = own.Session(own.UserName, own.Token), DDFieldID = id });
            }
        }

        // A capture template of a type, with two pages and their zones, is created, read back,
        // updated (its name, a zone moved, a zone removed) and read back again.
        [Fact]
        public void ACaptureTemplateIsCreatedReadBackUpdatedAndReadBackAgain()
        {
            IDocumentService documents = own.NewClient<IDocumentService>("DocumentService.svc");
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            Guid[] type = ObjectAccessLayerTests.AddInvoiceType(helper, own.Connection);
            // Every zone points at the type's field and shares y, width and height. Only the
            // sequence number and x vary, and those are all that shape reads.
            Func<int, int, Zone> zone = (sequence, x) => new Zone { SequenceNumber = sequence, XPos = x, YPos = 20, Width = 100, Height = 30, FieldID = type[1] };
            // get and the finally block read id when they run, not when they were written, so they
            // see the template's ID once it is set. If creation fails, they see Guid.Empty.
            Guid id = Guid.Empty;
            Func<CaptureTemplate> get = () => documents.CaptureTemplateGet(new CaptureTemplateGetRequest { UserInfo = own.Session(own.UserName, own.Token), TemplateID = id }).TemplateDefinitions;
            // Writes the name, then " page:sequence@x" for each page, with a page's zones joined
            // by commas. For example: "Invoice capture 1:1@10,2@200 2:1@50".
            Func<CaptureTemplate, string> shape = t => t.DisplayName + string.Concat(t.PageTemplates.Select(p => " " + p.PageNumber + ":" + string.Join(",", p.Zones.Select(z => z.SequenceNumber + "@" + z.XPos))));
            try
            {
                CaptureTemplateCreateResponse created = documents.CaptureTemplateCreate(new CaptureTemplateCreateRequest { UserInfo = own.Session(own.UserName, own.Token), TemplateDefinition = new CaptureTemplate { TypeID = type[0], DisplayName = "Invoice capture", Description = "",
                    PageTemplates = new[] { new PageTemplate { PageNumber = 1, Zones = new[] { zone(1, 10), zone(2, 200) } }, new PageTemplate { PageNumber = 2, Zones = new[] { zone(1, 50) } } } } });
                Assert.True(created.ResultInfo.ResultCode == "0", created.ResultInfo.ResultMessage);
                id = created.TemplateDefinition.TemplateID;
                CaptureTemplate template = get();
                Assert.Equal("Invoice capture 1:1@10,2@200 2:1@50", shape(template));

                template.DisplayName = "Invoice capture 2";
                // Take(1) keeps zone 1 of page 1 and drops zone 2, which sat at x 200.
                template.PageTemplates[0].Zones = template.PageTemplates[0].Zones.Take(1).ToArray();
                // Moves the only zone of page 2 from x 50 to x 75.
                template.PageTemplates[1].Zones[0].XPos = 75;
                CaptureTemplateUpdateResponse updated = documents.CaptureTemplateUpdate(new CaptureTemplateUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), TemplateDefinition = template });
                Assert.True(updated.ResultInfo.ResultCode == "0", updated.ResultInfo.ResultMessage);
                Assert.Equal("Invoice capture 2 1:1@10 2:1@75", shape(get()));
            }
            finally
            {
                documents.CaptureTemplateDelete(new CaptureTemplateDeleteRequest { UserInfo = own.Session(own.UserName, own.Token), TemplateID = id });
                ObjectAccessLayerTests.RemoveInvoiceType(helper, own.Connection, type);
            }
        }

        // The database's root folder has the default policy, which grants nothing; a right granted
        // on it to the users group is found for a member of the group.
        [Fact]
        public void ARightGrantedOnAPolicyIsFoundForAMemberOfTheGroup()
        {
            string clerk = "FORTIS\\OWNCLERK";
            string token = own.Member(clerk);

            IAdministrationService admin = own.NewClient<IAdministrationService>("AdministrationService.svc");
            SecurityPolicy policy = admin.SecurityPolicyGet(new SecurityPolicyGetRequest { UserInfo = own.Session(own.UserName, own.Token), SecurityPolicyID = OwnDatabase.DefaultPolicyID }).Policy;
            // Permissions can come back null on a policy that grants nothing. before keeps what
            // was there so finally can put it back.
            ObjectPermissions[] before = policy.Permissions ?? new ObjectPermissions[0];
            // The users group is appended with view and add, and no existing grant is changed.
            policy.Permissions = before.Concat(new[] { new ObjectPermissions { UserID = own.UserGroupID, FolderView = true, FolderAdd = true } }).ToArray();
            try
            {
                SecurityPolicyUpdateResponse updated = admin.SecurityPolicyUpdate(new SecurityPolicyUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), Policy = policy });
                Assert.True(updated.ResultInfo.ResultCode == "0", updated.ResultInfo.ResultMessage);

                // The folders are listed in the clerk's session, not the administrator's, so
                // FolderAdd can only come from the group's grant.
                FolderGetListRespond folders = own.NewClient<IDocumentService>("DocumentService.svc").FolderGetList(
                    new FolderGetListRequest { UserInfo = own.Session(clerk, token), DatabaseId = own.DatabaseID });
                Assert.True(folders.ResultInfo.ResultCode == "0", folders.ResultInfo.ResultMessage);
                Assert.True(folders.Folders[0].UsersEffPerms.FolderAdd);
            }
            finally
            {
                // The policy is read again before restoring, so the restoring update carries the
                // stored policy with only its permissions reset.
                policy = admin.SecurityPolicyGet(new SecurityPolicyGetRequest { UserInfo = own.Session(own.UserName, own.Token), SecurityPolicyID = OwnDatabase.DefaultPolicyID }).Policy;
                policy.Permissions = before;
                admin.SecurityPolicyUpdate(new SecurityPolicyUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), Policy = policy });
            }
        }

        // A policy with two grantees: one grantee's rights are changed (ACL.Set updates its row of
        // fvw_ACLPermissions by ListID and UserID), read back and found for a member of that group,
        // and the other grantee's rights stay as they were.
        [Fact]
        public void ChangingOneGranteesRightsOnAPolicyLeavesTheOtherGrantee()
        {
            string clerk = "FORTIS\\OWNEDITOR";
            string token = own.Member(clerk);
            IAdministrationService admin = own.NewClient<IAdministrationService>("AdministrationService.svc");
            Func<SecurityPolicy> get = () => admin.SecurityPolicyGet(new SecurityPolicyGetRequest { UserInfo = own.Session(own.UserName, own.Token), SecurityPolicyID = OwnDatabase.DefaultPolicyID }).Policy;
            SecurityPolicy policy = get();
            ObjectPermissions[] before = policy.Permissions ?? new ObjectPermissions[0];
            // Two grantees: the users group may only view, while the administrators group may view
            // and manage.
            policy.Permissions = before.Concat(new[] { new ObjectPermissions { UserID = own.UserGroupID, FolderView = true },
                new ObjectPermissions { UserID = own.AdminGroupID, FolderView = true, FolderManage = true } }).ToArray();
            try
            {
                admin.SecurityPolicyUpdate(new SecurityPolicyUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), Policy = policy });
                // The stored policy is read back, so the second update sends the grantee rows
                // exactly as the server holds them.
                policy = get();
                // Only the users group's row changes; the administrators' row is sent unchanged.
                policy.Permissions.Single(p => p.UserID == own.UserGroupID).FolderAdd = true;
                SecurityPolicyUpdateResponse updated = admin.SecurityPolicyUpdate(new SecurityPolicyUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), Policy = policy });
                Assert.True(updated.ResultInfo.ResultCode == "0", updated.ResultInfo.ResultMessage);

                policy = get();
                Assert.True(policy.Permissions.Single(p => p.UserID == own.UserGroupID).FolderAdd);
                ObjectPermissions other = policy.Permissions.Single(p => p.UserID == own.AdminGroupID);
                // The administrators' row keeps manage and still lacks add, so the update changed
                // only the row of the other grantee.
                Assert.True(other.FolderManage && !other.FolderAdd);
                Assert.True(own.NewClient<IDocumentService>("DocumentService.svc").FolderGetList(
                    new FolderGetListRequest { UserInfo = own.Session(clerk, token), DatabaseId = own.DatabaseID }).Folders[0].UsersEffPerms.FolderAdd);
            }
            finally
            {
                policy = get();
                policy.Permissions = before;
                admin.SecurityPolicyUpdate(new SecurityPolicyUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), Policy = policy });
            }
        }

        // A second document database made through DatabaseCreate is deleted through DatabaseDelete:
        // its registry row and its PostgreSQL database are gone.
        [Fact]
        public void ADocumentDatabaseIsDeletedWithItsPostgreSqlDatabase()
        {
            // "deldb" plus the first 8 lowercase hex digits of a new GUID, for example
            // deldb1a2b3c4d. The name is new on each run and all lowercase, so the unquoted CREATE
            // DATABASE keeps it as written and the pg_database lookup below finds it.
            string name = "deldb" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The PostgreSQL database is made by SQL first; DatabaseCreate is then given it as
            // DBMSName.
            own.Run("CREATE DATABASE " + name);
            IAdministrationService admin = own.NewClient<IAdministrationService>("AdministrationService.svc");
            DatabaseCreateResponse created = admin.DatabaseCreate(new DatabaseCreateRequest { UserInfo = own.Session(own.UserName, own.Token),
                DBProps = new DatabaseProperties(new DORLERIA.FortisBlue.Server.DataContracts.DatabaseProperties { Name = "Deleted Documents", DBMSName = name,
                    DbAdminID = own.AdminGroupID, DbUserID = own.UserGroupID, RootFolderArchivePath = Path.Combine(own.Folder, "archive"), RootFolderSecurityPolicyID = OwnDatabase.DefaultPolicyID }) });
            DatabaseDeleteResponse deleted = admin.DatabaseDelete(new DatabaseDeleteRequest { UserInfo = own.Session(own.UserName, own.Token), DatabaseID = created.DBProps.ID });
            Assert.True(deleted.ResultInfo.ResultCode == "0", deleted.ResultInfo.ResultMessage);
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            // UNION ALL over the server's database list and the registry table: a row from either
            // one means something was left behind.
            Assert.Empty(helper.ExecuteDataset(own.Connection, System.Data.CommandType.Text, "SELECT datname FROM pg_database WHERE datname = @p0 UNION ALL SELECT [DBMSName] FROM [FTBSysDatabase] WHERE [DBMSName] = @p0",
                helper.GetParameter("@p0", name)).Tables[0].Rows.Cast<System.Data.DataRow>());
        }

        // The inbox database, which InboxGetList names, is the one that DatabaseDelete refuses to
        // delete (the refusal is logged with its message); the inboxes still list.
        [Fact]
        public void TheInboxDatabaseIsNotDeleted()
        {
            IAdministrationService admin = own.NewClient<IAdministrationService>("AdministrationService.svc");
            // The inbox database's ID is taken from InboxGetList rather than assumed.
            Guid inboxes = admin.InboxGetList(new InboxesGetListRequest { UserInfo = own.Session(own.UserName, own.Token) }).DatabaseId;
            // The answer is not checked here; the refusal is looked for in the log instead.
            admin.DatabaseDelete(new DatabaseDeleteRequest { UserInfo = own.Session(own.UserName, own.Token), DatabaseID = inboxes });
            Assert.Contains("The inbox database cannot be deleted.", File.ReadAllText(Path.Combine(own.Folder, "log", "FortisBlueServices.log")));
            // The inboxes must still list with "0" after the refused delete.
            Assert.Equal("0", admin.InboxGetList(new InboxesGetListRequest { UserInfo = own.Session(own.UserName, own.Token) }).ResultInfo.ResultCode);
        }

        // The monitor's schedule is saved in the scheduler service (003), started here at the site's
        // scheduler address, which confirms the caller through the site's AdministrationService; with
        // checking off, no mailbox is signed in to. The monitor is then listed, and deleted again. It
        // is saved and deleted through the JSON twins, as the admin pages call them: Mono's WCF answers
        // one request of an endpoint at a time (in the site too), and 003 calls back at the SOAP one.
        [Fact]
        public void AnEmailInboxMonitorIsSavedWithItsScheduleAndListed()
        {
            string folder = TestPaths.NewFolder();
            AppDomain domain = own.StartScheduler(folder, out SchedulerServiceRun scheduler);
            try
            {
                // GetUninitializedObject makes the object without running any constructor, so
                // every member not set below stays at its default.
                var monitor = (EmailInboxMonitorData)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(EmailInboxMonitorData));
                monitor.Name = "Invoices mailbox";
                monitor.AccountType = "IMAP";
                monitor.CheckInterval = 15;
                monitor.Database = own.DatabaseID;
                monitor.User = "invoices@example.com";
                monitor.Password = "secret";
                Func<string, object, string> post = own.PostJson;
                Assert.Contains("\"ResultMessage\":\"Success\"", post("EmailInboxMonitorUpdateJSON", new EmailInboxMonitorDataRequest { UserInfo = own.Session(own.UserName, own.Token), EmailInboxMonitorData = monitor }));
                // A CheckInterval of 15 is saved in the scheduler's settings as a schedule named
                // "15 Minute Repeat".
                Assert.Contains("<Name>15 Minute Repeat</Name>", File.ReadAllText(Path.Combine(folder, "Settings", "ScheduleSettings.xml")));

                // Assert.Single makes this monitor the only one listed, so a monitor left by
                // another test fails the test.
                EmailInboxMonitor listed = Assert.Single(own.NewClient<IAdministrationService>("AdministrationService.svc").EmailInboxMonitorGetList(new EmailInboxMonitorRequest { UserInfo = own.Session(own.UserName, own.Token) }).EmailInboxMonitor);
                Assert.Equal("Invoices mailbox", listed.Name);
                // The delete goes through the JSON twin as well, for the reason given above; its
                // answer is not checked.
                post("EmailInboxMonitorDeleteJSON", new EmailInboxMonitorDeleteRequest { UserInfo = own.Session(own.UserName, own.Token), ID = listed.ID });
            }
            finally
            {
                // The scheduler is stopped before its AppDomain is unloaded, even when an
                // assertion has failed.
                scheduler.Stop();
                AppDomain.Unload(domain);
            }
        }
    }
}

/*
 * Runs the object access layer against a PostgreSQL test database inside a second application
 * domain that every test of the class shares. The first constructor call seeds groups, users and
 * their sign-in tokens straight into the system database, creates an empty PostgreSQL database and
 * writes a configuration naming it, which also starts a rendition service host. It then builds the
 * domain and creates the document database there. Each test passes its inputs to that domain with
 * SetData, runs a private static step there through InDomain and Dispatch, and reads the results
 * back with GetData. Invoice types and audit settings are added by SQL from the outer domain and
 * removed again in finally blocks, as are the rows that steps leave behind.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using Xunit;
using Folder = DORLERIA.Fortis.OAL.Internal.Folder;
using Document = DORLERIA.Fortis.OAL.Internal.Document;
using Query = DORLERIA.Fortis.OAL.Internal.Query;
using S = DORLERIA.FortisBlue.Server.DataContracts;

namespace Enterprise.Tests
{
    /// <summary>
    /// The object access layer (016) against the PostgreSQL system database. The OAL reads its
    /// settings from the running program's configuration, so the tests run in an application
    /// domain whose configuration names the test database. Sessions begin behind the licence
    /// check: the user's token is already in FTBAuthentication, as after a sign-in.
    /// </summary>
    [Collection("Database")]
    public class ObjectAccessLayerTests
    {
        // Upper case, as UserGrp looks names up (SQL Server compares them without case).
        const string Admin = "LOCAL\\OALADMIN";
        const string Clerk = "LOCAL\\OALCLERK";
        // The default access list of the system database: it grants the users nothing.
        static readonly Guid DefaultAcl = new Guid("93E9B73F-FBCA-449F-B125-A197EF82CCD0");
        /// <summary>
        /// The test domain is built once and shared: xUnit makes a new instance of the class for
        /// each test, so the constructor returns at once when this is already set.
        /// </summary>
        static AppDomain domain;
        /// <summary>
        /// Serialises the null check and the setup so that the domain is built only once.
        /// </summary>
        static readonly object sync = new object();

        /// <summary>
        /// The TestDatabase comes from the Database collection, so every test gets the same
        /// instance; its connection string names the system database that the users are seeded
        /// into.
        /// </summary>
        public ObjectAccessLayerTests(TestDatabase database)
        {
            lock (sync)
            {
                if (domain != null)
                    return;
                string folder = TestPaths.NewFolder();
                // Writing the configuration also starts the rendition service, through
                // RenditionServiceModel.
                string config = OalConfig(folder, "oal.config", database.ConnectionString);
                AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
                // The database's administrators are a group; the clerk belongs only to another group.
                Guid admins = AddUser(helper, database.ConnectionString, "LOCAL\\OAL ADMINS", "Group", 0, Guid.Empty);
                Guid users = AddUser(helper, database.ConnectionString, "LOCAL\\OAL USERS", "Group", 0, Guid.Empty);
                // The administrator's AccountType is the SystemAdministrator level and the clerk's
                // is NormalUser; each gets a membership row in its group and a sign-in token.
                AddUser(helper, database.ConnectionString, Admin, "User", (short)AccountLevel.SystemAdministrator, admins);
                AddUser(helper, database.ConnectionString, Clerk, "User", (short)AccountLevel.NormalUser, users);
                // The empty database that the document database goes into, made beforehand as on a
                // server where the service may not create databases (CreateDBMS then does nothing).
                string dbmsName = "oaltest" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // The name takes eight hex digits from a new Guid, so repeated runs on one server
                // do not collide, and it stays a plain identifier that needs no quoting.
                helper.ExecuteNonQuery(database.ConnectionString, CommandType.Text, "CREATE DATABASE " + dbmsName);
                // ConfigurationFile makes the new domain read oal.config as its application
                // configuration, which is where the OAL takes its settings.
                AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
                AppDomain created = AppDomain.CreateDomain("ObjectAccessLayerTests", null, setup);
                // Steps in the other domain read these values through
                // AppDomain.CurrentDomain.GetData; strings and Guids cross the boundary as copies.
                created.SetData("folder", folder);
                created.SetData("dbms", dbmsName);
                created.SetData("admins", admins);
                created.SetData("users", users);
                created.SetData("connection", database.ConnectionString);
                // Assigned before the first step, because InDomain reads this field to find the
                // domain.
                domain = created;
                // CreateDatabase leaves the new database's id under the key db, which Db and every
                // later step read.
                InDomain("CreateDatabase");
            }
        }

        // The configuration of a program over the OAL, written into folder: the test database as its
        // system database, users from the database, and the rendition service that imports call.
        internal static string OalConfig(string folder, string fileName, string connectionString)
        {
            // Parses the test connection string so that its Database, Host, Port and Username
            // parts can go into separate OAL settings; all four keys must be present.
            var builder = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString };
            string config = Path.Combine(folder, fileName);
            // Each custom section is declared as an AppSettingsSection, so its add elements read
            // as plain key/value pairs.
            string section = "type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\"";
            // SystemDBName comes from Database, and both server settings come from Host. For
            // example, Host=db;Port=5433;Username=u gives DefaultConnectString
            // Port=5433;Username=u;.
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
                "    <section name=\"OAL.Settings\" " + section + " />\n" +
                "    <section name=\"DORLERIA.Fortis.Settings\" " + section + " />\n" +
                "    <section name=\"DORLERIA.Image.Processing\" " + section + " />\n" +
                "  </configSections>\n  <OAL.Settings>\n" +
                "    <add key=\"SystemDBProvider\" value=\"PostgreSql\" />\n" +
                "    <add key=\"SystemDBName\" value=\"" + builder["Database"] + "\" />\n" +
                "    <add key=\"SystemDBServer\" value=\"" + builder["Host"] + "\" />\n" +
                "    <add key=\"DefaultDBServer\" value=\"" + builder["Host"] + "\" />\n" +
                "    <add key=\"DefaultConnectString\" value=\"Port=" + builder["Port"] + ";Username=" + builder["Username"] + ";\" />\n" +
                "  </OAL.Settings>\n  <DORLERIA.Fortis.Settings>\n" +
                "    <add key=\"UserGroupAssembly\" value=\"ObjectAccessLayer\" />\n" +
                "    <add key=\"UserGroupClass\" value=\"DORLERIA.FortisBlue.Server.FortisUserGrpInfo\" />\n" +
                "    <add key=\"InactivityTimeout\" value=\"20\" />\n" +
                "    <add key=\"SessionExpiredTimeout\" value=\"24\" />\n" +
                "    <add key=\"FortisGroupName\" value=\"LOCAL\\FortisBlue Users\" />\n" +
                "    <add key=\"FortisAdminGroupName\" value=\"LOCAL\\FortisBlue Administrators\" />\n" +
                "  </DORLERIA.Fortis.Settings>\n  <DORLERIA.Image.Processing>\n" +
                "    <add key=\"cacheBasePath\" value=\"" + Path.Combine(folder, "cache") + "\" />\n" +
                "    <add key=\"pdfResourcePath\" value=\"" + folder + "\" />\n" +
                "    <add key=\"skipRenderFileTypes\" value=\"\" />\n" +
                "  </DORLERIA.Image.Processing>\n" + ObjectAccessLayerTests.RenditionServiceModel() + "</configuration>\n");
            return config;
        }

        // The rendition service (037) that the OAL asks for a file's type and pages, started on a
        // free port in a domain of its own; returns the client endpoint that calls it.
        internal static string RenditionServiceModel()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped straight
            // away so that the service host can bind that port.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/RenditionService/";
            listener.Stop();
            // The service's own configuration goes into a fresh folder, apart from the OAL
            // configuration.
            string config = Path.Combine(TestPaths.NewFolder(), "RenditionService.config");
            // The endpoint has an empty address, so Service1 answers at the base address itself.
            File.WriteAllText(config,
                "<configuration><system.serviceModel><services><service name=\"DORLERIA.FortisBlue.Services.RenditionService.Service1\"><host><baseAddresses>" +
                "<add baseAddress=\"" + address + "\" /></baseAddresses></host><endpoint address=\"\" binding=\"basicHttpBinding\" " +
                "contract=\"DORLERIA.FortisBlue.Services.RenditionService.IService1\" /></service></services>" +
                "<behaviors><serviceBehaviors><behavior name=\"\" /></serviceBehaviors></behaviors></system.serviceModel></configuration>");
            // The host runs in a domain of its own, so its ServiceModel settings come from this
            // file and not from the caller's configuration.
            AppDomain service = AppDomain.CreateDomain("RenditionService", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            ((RenditionServiceHost)service.CreateInstanceAndUnwrap(typeof(RenditionServiceHost).Assembly.FullName, typeof(RenditionServiceHost).FullName)).Open();
            // The client endpoint points at the same address under the contract the OAL calls.
            // OalConfig splices it in just before its closing configuration tag.
            return "<system.serviceModel><client><endpoint name=\"BasicHttpBinding_IStellentService\" address=\"" + address + "\" binding=\"basicHttpBinding\" " +
                "contract=\"DORLERIA.FortisBlue.Server.Rendition.IStellentService\" /></client></system.serviceModel>\n";
        }

        // A FortisBlue user or group; a user gets the token its sign-in would have left, for the
        // session id Authentication gives a caller at 127.0.0.1.
        static Guid AddUser(AdoHelper helper, string connectionString, string name, string type, short level, Guid group)
        {
            Guid id = Guid.NewGuid();
            // DomainUserName, DistinguishedName and FriendlyName all take the name; AccountType
            // takes the level, and UserType takes the string User or Group.
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) " +
                "VALUES (@p0, @p1, @p1, @p1, '', '', @p3, @p2, GETUTCDATE(), GETUTCDATE())",
                helper.GetParameter("@p0", id), helper.GetParameter("@p1", name), helper.GetParameter("@p2", level), helper.GetParameter("@p3", type));
            // Groups are passed Guid.Empty as their group, so they get no membership and no token.
            if (group == Guid.Empty)
                return id;
            // The user is written to both membership tables with the same group and user ids.
            foreach (string table in new[] { "FTBGroupMembership", "FTBFlatGroupMembership" })
                helper.ExecuteNonQuery(connectionString, CommandType.Text, "INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)",
                    helper.GetParameter("@p0", group), helper.GetParameter("@p1", id));
            string session;
            using (var sha1 = new SHA1CryptoServiceProvider())
                session = Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + name)));
            // The token from Token and the product id Base Client are the same values User later
            // passes to GetUser; the timeout is 1200.
            helper.ExecuteNonQuery(connectionString, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", Token(name)), helper.GetParameter("@productid", "Base Client"),
                helper.GetParameter("@sessionid", session), helper.GetParameter("@username", name),
                helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", Guid.Empty.ToString()));
            return id;
        }

        /// <summary>
        /// Drops the first six characters, the LOCAL\ prefix: LOCAL\OALADMIN gives token-OALADMIN
        /// and LOCAL\OALCLERK gives token-OALCLERK. A name shorter than six characters throws.
        /// </summary>
        static string Token(string name)
        {
            return "token-" + name.Substring(6);
        }

        static UserGrp User(string name)
        {
            string token;
            return UserFactory.GetFactory().GetUser(Token(name), "Base Client", "", name, "", "127.0.0.1", 0, out token);
        }

        // Runs a step of this class in the domain; what it throws comes back as text, since the
        // OAL's exceptions cannot cross domains.
        static void InDomain(string step)
        {
            // The step name travels through SetData, because DoCallBack takes only a delegate
            // without parameters.
            domain.SetData("step", step);
            // Cleared first, so that an error left by an earlier step is not reported again.
            domain.SetData("error", null);
            // Dispatch is static, so the callback runs in the test domain without any instance of
            // this class crossing over.
            domain.DoCallBack(Dispatch);
            string error = (string)domain.GetData("error");
            // The exception text serves as the assertion message, so a failed step shows its stack
            // trace from the other domain.
            Assert.True(error == null, error);
        }

        static void Dispatch()
        {
            try
            {
                // Looks the step up by name among the private static methods. A name with no such
                // method gives null here, and the NullReferenceException then escapes DoCallBack
                // instead of coming back as text.
                typeof(ObjectAccessLayerTests).GetMethod((string)AppDomain.CurrentDomain.GetData("step"),
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Invoke wraps whatever the step throws, so the text of the inner exception is
                // what gets stored.
                AppDomain.CurrentDomain.SetData("error", e.InnerException.ToString());
            }
        }

        static Guid Db
        {
            // Works only in the test domain after CreateDatabase has stored the id; before that
            // GetData returns null and the unboxing throws.
            get { return (Guid)AppDomain.CurrentDomain.GetData("db"); }
        }

        static void CreateDatabase()
        {
            // The administrator belongs to the admins group, which becomes the database's
            // administrator group below.
            UserGrp admin = User(Admin);
            RWDatabase system = RWDatabaseFactory.GetFactory().GetRWDatabase(admin);
            // DBMSName is the empty PostgreSQL database the constructor made. The root folder gets
            // the default access list, and that list is why the clerk may later do nothing in it.
            DatabaseProperties props = new DatabaseProperties
            {
                Name = "OAL Test",
                DBMSName = (string)AppDomain.CurrentDomain.GetData("dbms"),
                RootFolderArchivePath = Path.Combine((string)AppDomain.CurrentDomain.GetData("folder"), "archive"),
                DbUserID = (Guid)AppDomain.CurrentDomain.GetData("users"),
                DbAdminID = (Guid)AppDomain.CurrentDomain.GetData("admins"),
                RootFolderSecurityPolicyID = DefaultAcl,
            };
            // The returned id is kept in the domain's data; every later step reaches the database
            // through Db.
            AppDomain.CurrentDomain.SetData("db", system.CreateDocumentDatabase(props));
        }

        // A folder under the root folder, by the database's administrator, read back by its id.
        // (A document type needs the licence's type limit, LicenseManager.DocumentTypeLimit.)
        static void CreateFolder()
        {
            // An administrator session on the new document database; passing Guid.Empty as the
            // folder id gives the root folder.
            Database db = DatabaseFactory.GetFactory().GetDatabase(Db, User(Admin));
            Folder root = FolderFactory.GetFactory().GetFolder(db, Guid.Empty);
            Guid id = root.CreateFolder(new ContainerProperties { ContainerName = "Invoices", ParentID = root.ID, InheritACL = true }, false);
            // The name is read from a fresh GetFolder by the returned id, not from the object that
            // created the folder.
            AppDomain.CurrentDomain.SetData("result", FolderFactory.GetFactory().GetFolder(db, id).Name);
        }

        [Fact]
        public void AdministratorCreatesAFolderInTheNewDatabase()
        {
            InDomain("CreateFolder");
            Assert.Equal("Invoices", (string)domain.GetData("result"));
        }

        // A folder's path, spelt as the folder was named, resolves to the folder under the root
        // folder of the new database.
        static void ResolveFolderPath()
        {
            Database db = DatabaseFactory.GetFactory().GetDatabase(Db, User(Admin));
            Folder root = FolderFactory.GetFactory().GetFolder(db, Guid.Empty);
            // Every step uses its own folder name, since all steps share one database and
            // CreateFolder has already made Invoices.
            Guid id = root.CreateFolder(new ContainerProperties { ContainerName = "Ledgers", ParentID = root.ID, InheritACL = true }, false);
            Guid dbID, containerID, objectID, documentID, fileID;
            int pageNum;
            FortisObjectType type;
            // The path begins with OAL Test, the database name given in CreateDatabase, followed
            // by the folder's name.
            new PathNames(db).ResolvePath("OAL Test/Ledgers", out dbID, out containerID, out objectID, out documentID, out fileID, out pageNum, out type);
            // The expected triple is the database, the root folder as container and the new folder
            // as object.
            AppDomain.CurrentDomain.SetData("expected", new[] { Db, root.ID, id });
            AppDomain.CurrentDomain.SetData("result", new[] { dbID, containerID, objectID });
            AppDomain.CurrentDomain.SetData("type", type.ToString());
        }

        [Fact]
        public void AFolderPathResolvesToTheFolder()
        {
            InDomain("ResolveFolderPath");
            // Both Guid arrays come back as copies and are compared element by element: database,
            // container, object.
            Assert.Equal((Guid[])domain.GetData("expected"), (Guid[])domain.GetData("result"));
            Assert.Equal("Folder", (string)domain.GetData("type"));
        }

        // A document type as an installed type leaves it in the system database (RWFortisType.Add
        // checks the licence's DocumentTypeLimit, which no licence here passes): its data
        // dictionary field, the type and its field, and its access list. Removed again after the
        // test, since a type in FTBType makes every later database creation read the licence.
        static readonly string[] TypeTables = { "FTBObjectSecurity", "FTBField", "FTBType", "FTBDataDictionary" };

        /// <summary>
        /// Inserts in dependency order: the dictionary field, the type naming its primary field,
        /// the field row that ties the type to the dictionary field, and the type's access list
        /// entry. Returns {type, field, dd}, the order that RemoveInvoiceType and the tests index
        /// by.
        /// </summary>
        internal static Guid[] AddInvoiceType(AdoHelper helper, string connectionString)
        {
            Guid dd = Guid.NewGuid(), type = Guid.NewGuid(), field = Guid.NewGuid();
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBDataDictionary] ([DDFieldID], [Name], [ColumnName], [FieldName], [DataType], [Size], [Precision], [Scale], [FieldType], [DateCreated], [DateModified], [Description]) " +
                "VALUES (@p0, 'Invoice No', 'InvoiceNo', 'Invoice No', 'Character', 20, 0, 0, 0, GETUTCDATE(), GETUTCDATE(), '')", helper.GetParameter("@p0", dd));
            // PrimaryFieldID names the field whose FTBField row is inserted next. Every call uses
            // the name Invoice and the table FTBuInvoice, so two calls give two types that differ
            // only in their ids.
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBType] ([TypeID], [Name], [TableName], [ViewName], [Attributes], [DateCreated], [DateModified], [Description], [AutoCreateFolder], [PrimaryFieldID]) " +
                "VALUES (@p0, 'Invoice', 'FTBuInvoice', '', 257, GETUTCDATE(), GETUTCDATE(), '', '', @p1)", helper.GetParameter("@p0", type), helper.GetParameter("@p1", field));
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBField] ([FieldID], [TypeID], [DDFieldID], [Position], [Attributes]) VALUES (@p0, @p1, @p2, 1, 0)",
                helper.GetParameter("@p0", field), helper.GetParameter("@p1", type), helper.GetParameter("@p2", dd));
            // The type's access list entry uses DefaultAcl, with an empty owner.
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBObjectSecurity] ([ObjectID], [ListID], [OwnerID], [ObjectType]) VALUES (@p0, @p1, @p2, 1)",
                helper.GetParameter("@p0", type), helper.GetParameter("@p1", DefaultAcl), helper.GetParameter("@p2", Guid.Empty));
            return new[] { type, field, dd };
        }

        internal static void RemoveInvoiceType(AdoHelper helper, string connectionString, Guid[] ids)
        {
            // Deletes in the reverse order of the inserts. The keys line up with TypeTables: with
            // ids {type, field, dd}, the first three tables are cleared by the type id and
            // FTBDataDictionary (i == 3) by the dictionary field id. The field id is not needed,
            // because its row is removed by TypeID.
            string[] keys = { "[ObjectID]", "[TypeID]", "[TypeID]", "[DDFieldID]" };
            for (int i = 0; i < TypeTables.Length; i++)
                helper.ExecuteNonQuery(connectionString, CommandType.Text, "DELETE FROM [" + TypeTables[i] + "] WHERE " + keys[i] + " = @p0",
                    helper.GetParameter("@p0", i == 3 ? ids[2] : ids[0]));
        }

        // A text file imported as an Invoice document into a folder (uploaded, then imported, as
        // the services do), read back with its index value and content, and found by a query on
        // the index value.
        static void ImportReadAndQuery()
        {
            // The type and field ids come from the outer domain, which inserted the Invoice type.
            Guid type = (Guid)AppDomain.CurrentDomain.GetData("type");
            Database db = DatabaseFactory.GetFactory().GetDatabase(Db, User(Admin));
            Folder root = FolderFactory.GetFactory().GetFolder(db, Guid.Empty);
            Guid folder = root.CreateFolder(new ContainerProperties { ContainerName = "Payables", ParentID = root.ID, InheritACL = true }, false);
            // This document object for Guid.Empty only uploads; the upload gives a file id that
            // Import then takes as a string.
            Document upload = DocumentFactory.GetFactory().GetDocument(db, Guid.Empty);
            Guid file = upload.PutFileBits(folder, Encoding.ASCII.GetBytes("Invoice 4711 from ACME"), 1, "invoice.txt", CaptureSource.DragAndDropDataCapture);
            // FieldData holds one value per field of the type, and Invoice has one field, Invoice
            // No. Import returns the new version ids; the first one is read back below.
            Guid[] versions = DocumentFactory.GetFactory().GetDocument(db, Guid.Empty).Import(new ImportInfo
            {
                DBID = Db, DestinationFolderOrInboxID = folder, TypeID = type, Name = "ACME 4711", FieldData = new object[] { "4711" },
                ImageEnhancementSettings = new ImageEnhancementSettings(),
            }, new[] { file.ToString() });

            // Reads the imported version. Its first document carries the name, field values, files
            // and page count that the test asserts.
            DocumentResults read = DocumentFactory.GetFactory().GetDocument(db, versions[0]).Get(true, true, false);
            S.Document doc = read.Documents[0];
            AppDomain.CurrentDomain.SetData("name", doc.Name);
            AppDomain.CurrentDomain.SetData("value", doc.FieldData[0].ToString());
            // The content is read from the stored file's path on disk, so the test checks that the
            // uploaded bytes arrived there unchanged.
            AppDomain.CurrentDomain.SetData("content", File.ReadAllText(doc.Fileinfo[0].Path));
            AppDomain.CurrentDomain.SetData("pages", doc.PageCount);

            Query query = QueryFactory.GetFactory().GetQuery(db, Guid.Empty);
            Guid field = (Guid)AppDomain.CurrentDomain.GetData("field");
            long count;
            // The criteria match Invoice No equal to 4711 under the root and all its subfolders.
            // The result ids are compared with the import's first version id.
            QueryResults found = query.Run(new S.Query
            {
                Name = "Invoice 4711", ParentFolderID = Guid.Empty,
                ResultTypes = new[] { new QueryType { DatabaseID = Db, TypeID = type, SearchFolderID = Guid.Empty, SearchSubFolders = true,
                    CriteriaFields = new[] { new CriteriaField { FieldID = field, SearchOperator = SearchOperators.Equals, Criteria = "4711" } } } },
            }, null, "Invoice", null, 0, 0, true, out count, false);
            AppDomain.CurrentDomain.SetData("found", found.ResultTypes[0].Documents.Select(d => d.ID).ToArray());
            AppDomain.CurrentDomain.SetData("version", versions[0]);
        }

        [Fact]
        public void DocumentIsImportedReadBackAndFoundByAQuery()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string system = (string)domain.GetData("connection");
            // Removal runs in finally before the asserts, so the type is gone again even when the
            // step or an assert fails.
            Guid[] ids = AddInvoiceType(helper, system);
            try
            {
                domain.SetData("type", ids[0]);
                domain.SetData("field", ids[1]);
                InDomain("ImportReadAndQuery");
            }
            finally
            {
                RemoveInvoiceType(helper, system, ids);
            }
            // The step stored these values in the test domain; they are read here after cleanup.
            Assert.Equal("ACME 4711", (string)domain.GetData("name"));
            Assert.Equal("4711", (string)domain.GetData("value"));
            Assert.Equal("Invoice 4711 from ACME", (string)domain.GetData("content"));
            Assert.Equal(1, (int)domain.GetData("pages"));
            Assert.Equal(new[] { (Guid)domain.GetData("version") }, (Guid[])domain.GetData("found"));
        }

        // A document imported into a folder and found by a query while the import's and the query
        // run's audit events (Indexed, QueryRun) are enabled: Auditing writes the events, the
        // query's criteria as the run's attributes, and the audit report returns them.
        static void ImportAudited()
        {
            Database db = DatabaseFactory.GetFactory().GetDatabase(Db, User(Admin));
            Folder root = FolderFactory.GetFactory().GetFolder(db, Guid.Empty);
            Guid folder = root.CreateFolder(new ContainerProperties { ContainerName = "Audited", ParentID = root.ID, InheritACL = true }, false);
            Document upload = DocumentFactory.GetFactory().GetDocument(db, Guid.Empty);
            // A different number from ImportReadAndQuery, so that the audit report filtered on
            // 4712 returns this step's events.
            Guid file = upload.PutFileBits(folder, Encoding.ASCII.GetBytes("Invoice 4712 from ACME"), 1, "invoice.txt", CaptureSource.DragAndDropDataCapture);
            DocumentFactory.GetFactory().GetDocument(db, Guid.Empty).Import(new ImportInfo
            {
                DBID = Db, DestinationFolderOrInboxID = folder, TypeID = (Guid)AppDomain.CurrentDomain.GetData("type"), Name = "ACME 4712",
                FieldData = new object[] { "4712" }, ImageEnhancementSettings = new ImageEnhancementSettings(),
            }, new[] { file.ToString() });
            long count;
            // The query is named Invoice 4712, so its QueryRun event falls under the same name
            // filter as the indexed document.
            QueryFactory.GetFactory().GetQuery(db, Guid.Empty).Run(new S.Query
            {
                Name = "Invoice 4712", ParentFolderID = Guid.Empty,
                ResultTypes = new[] { new QueryType { DatabaseID = Db, TypeID = (Guid)AppDomain.CurrentDomain.GetData("type"), SearchFolderID = Guid.Empty, SearchSubFolders = true,
                    CriteriaFields = new[] { new CriteriaField { FieldID = (Guid)AppDomain.CurrentDomain.GetData("field"), SearchOperator = SearchOperators.Equals, Criteria = "4712" } } } },
            }, null, "Invoice", null, 0, 0, true, out count, false);

            // The test expects Indexed and then QueryRun, which makes events[1] below the query
            // run whose attributes are read.
            S.Event[] events = Auditing.Report(User(Admin), new AuditReportFilter { Name = "4712" }, "EventName").EventData;
            // Each event is flattened to text as name|object|path|type|database|user, for
            // comparison in the outer domain.
            AppDomain.CurrentDomain.SetData("events", events.Select(e => e.EventName + "|" + e.ObjectName + "|" + e.ObjectPath + "|" + e.ObjectType + "|" + e.DatabaseName + "|" + e.UserName).ToArray());
            AppDomain.CurrentDomain.SetData("attributes", Auditing.GetAttributeData(User(Admin), events[1].EventID).Select(a => a.AttributeName + "=" + a.AttributeValue).ToArray());
        }

        [Fact]
        public void AnAuditedImportAndQueryAreInTheAuditReport()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string system = (string)domain.GetData("connection");
            // Same server and credentials, but pointed at the fortisauditing database, which holds
            // the audit settings and events.
            string auditing = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = system, ["Database"] = "fortisauditing" }.ConnectionString;
            Guid[] ids = AddInvoiceType(helper, system);
            // The events enabled as an administrator's audit settings leave them, the settings'
            // timestamp renewed so that Auditing reads them again; undone after the test.
            helper.ExecuteNonQuery(auditing, CommandType.Text, "INSERT INTO FTBEventSetting (DatabaseID, EventNameID) VALUES (@p0, @p1), (@p0, @p2); UPDATE FTBTimestamps SET Setting = 1 WHERE Setting = 1",
                helper.GetParameter("@p0", Guid.Empty), helper.GetParameter("@p1", (int)AuditEvent.Indexed), helper.GetParameter("@p2", (int)AuditEvent.QueryRun));
            try
            {
                domain.SetData("type", ids[0]);
                domain.SetData("field", ids[1]);
                InDomain("ImportAudited");
            }
            finally
            {
                RemoveInvoiceType(helper, system, ids);
                // The order matters here: attribute and event rows are found through FTBDBEvent,
                // so FTBDBEvent is deleted only after them. @p0 is the new database's id here, not
                // Guid.Empty as in the insert. The administrator's row in the auditing FTBUser
                // table goes as well.
                helper.ExecuteNonQuery(auditing, CommandType.Text, "DELETE FROM FTBEventSetting WHERE EventNameID IN (@p1, @p3); UPDATE FTBTimestamps SET Setting = 1 WHERE Setting = 1;" +
                    "DELETE FROM FTBAttributeEvent WHERE EventID IN (SELECT EventID FROM FTBDBEvent WHERE DatabaseID = @p0); DELETE FROM FTBEvent WHERE EventID IN (SELECT EventID FROM FTBDBEvent WHERE DatabaseID = @p0);" +
                    "DELETE FROM FTBDBEvent WHERE DatabaseID = @p0; DELETE FROM FTBDatabaseNames WHERE DatabaseID = @p0; DELETE FROM FTBUser WHERE DistinguishedName = @p2",
                    helper.GetParameter("@p0", (Guid)domain.GetData("db")), helper.GetParameter("@p1", (int)AuditEvent.Indexed), helper.GetParameter("@p2", Admin),
                    helper.GetParameter("@p3", (int)AuditEvent.QueryRun));
            }
            // The indexed document's path is the database, then the folder, then the document name
            // with its version 1.0; the query run has no path.
            Assert.Equal(new[] { "Indexed|ACME 4712|OAL Test/Audited/ACME 4712(1.0)|Document|OAL Test|" + Admin, "QueryRun|Invoice 4712||Query|OAL Test|" + Admin }, (string[])domain.GetData("events"));
            // The query run's attributes: each type it ran, by name, and the SQL that ran for it.
            DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr texts = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();
            string[] attributes = (string[])domain.GetData("attributes");
            Assert.Equal(2, attributes.Length);
            // Attribute names are the resource texts for Type and SQL, so the test compares
            // against ResourceMgr and not against fixed words.
            Assert.Equal(texts.GetText("Type") + "=Invoice", attributes[0]);
            Assert.StartsWith(texts.GetText("SQL") + "=SELECT", attributes[1]);
        }

        // Two Invoice documents, a delivery note added to the first as its auxiliary file: the
        // note is read through its own document, and refused through the other document and to
        // the clerk, whom the folder's access list lets view nothing.
        static void ReadAuxFile()
        {
            Database db = DatabaseFactory.GetFactory().GetDatabase(Db, User(Admin));
            Folder root = FolderFactory.GetFactory().GetFolder(db, Guid.Empty);
            Guid folder = root.CreateFolder(new ContainerProperties { ContainerName = "Deliveries", ParentID = root.ID, InheritACL = true }, false);
            Guid[] versions = new Guid[2];
            // Two documents, ACME 4800 and ACME 4801, each with its own uploaded file and field
            // value.
            for (int i = 0; i < versions.Length; i++)
            {
                Guid file = DocumentFactory.GetFactory().GetDocument(db, Guid.Empty).PutFileBits(folder, Encoding.ASCII.GetBytes("Invoice 480" + i), 1, "invoice.txt", CaptureSource.DragAndDropDataCapture);
                // Index [0] keeps the first version id of each import.
                versions[i] = DocumentFactory.GetFactory().GetDocument(db, Guid.Empty).Import(new ImportInfo
                {
                    DBID = Db, DestinationFolderOrInboxID = folder, TypeID = (Guid)AppDomain.CurrentDomain.GetData("type"), Name = "ACME 480" + i,
                    FieldData = new object[] { "480" + i }, ImageEnhancementSettings = new ImageEnhancementSettings(),
                }, new[] { file.ToString() })[0];
            }
            int pages;
            // The note is added to the first document as StorageType.Aux, with page 1 and
            // PageLocation.After. The returned id is looked up below as a FileID, and pages goes
            // unused.
            Guid owner = DocumentFactory.GetFactory().GetDocument(db, versions[0]).InsertFilePage(Encoding.ASCII.GetBytes("Delivery note 4800"), "note.txt",
                DORLERIA.FortisBlue.DataContracts.StorageType.Aux, CaptureSource.DragAndDropDataCapture, "", 1, DORLERIA.Fortis.PageLocation.After, out pages);
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            // The aux file id comes from FTBAuxFile in the document database, through
            // db.ConnectString, and not from the system database.
            Guid aux = (Guid)helper.ExecuteDataset(db.ConnectString, CommandType.Text, "SELECT [AuxFileID] FROM [FTBAuxFile] WHERE [FileID] = @p0", helper.GetParameter("@p0", owner)).Tables[0].Rows[0][0];
            Database clerks = DatabaseFactory.GetFactory().GetDatabase(Db, User(Clerk));
            string[] results = new string[3];
            // Three routes to the same aux file: its own document as administrator, the other
            // document as administrator, and its own document in the clerk's session.
            Document[] askedThrough = { DocumentFactory.GetFactory().GetDocument(db, versions[0]), DocumentFactory.GetFactory().GetDocument(db, versions[1]),
                DocumentFactory.GetFactory().GetDocument(clerks, versions[0]) };
            for (int i = 0; i < results.Length; i++)
            {
                try
                {
                    results[i] = Encoding.ASCII.GetString(askedThrough[i].GetAuxFile(aux, null));
                }
                catch (Exception e)
                {
                    // A refusal is kept as its message, so the test can compare all three outcomes
                    // at once.
                    results[i] = e.Message;
                }
            }
            AppDomain.CurrentDomain.SetData("results", results);
        }

        [Fact]
        public void AnAuxFileIsGivenOnlyThroughItsOwnDocumentToAViewer()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string system = (string)domain.GetData("connection");
            Guid[] ids = AddInvoiceType(helper, system);
            try
            {
                domain.SetData("type", ids[0]);
                InDomain("ReadAuxFile");
            }
            finally
            {
                RemoveInvoiceType(helper, system, ids);
            }
            DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr texts = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();
            // Expected: the note's text, then AuxFileNotFound through the other document, then
            // NoDocViewPerm for the clerk.
            Assert.Equal(new[] { "Delivery note 4800", texts.GetText("AuxFileNotFound"), texts.GetText("NoDocViewPerm") }, (string[])domain.GetData("results"));
        }

        // A data dictionary field that a type uses cannot be deleted: the refusal names the type.
        static void DeleteUsedField()
        {
            Database db = DatabaseFactory.GetFactory().GetDatabase(Db, User(Admin));
            try
            {
                // dd is the dictionary field that the Invoice type's field uses, so Delete is
                // expected to throw.
                DataDictionaryFactory.GetFactory().GetDataDictionary(db, (Guid)AppDomain.CurrentDomain.GetData("dd")).Delete();
                // When Delete succeeds the result reads deleted, and the test's comparison then
                // fails.
                AppDomain.CurrentDomain.SetData("result", "deleted");
            }
            catch (DORLERIA.Fortis.OALSafeException e)
            {
                AppDomain.CurrentDomain.SetData("result", e.Message);
            }
        }

        [Fact]
        public void FieldInUseByATypeIsNotDeleted()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string system = (string)domain.GetData("connection");
            Guid[] ids = AddInvoiceType(helper, system);
            try
            {
                domain.SetData("dd", ids[2]);
                InDomain("DeleteUsedField");
            }
            finally
            {
                RemoveInvoiceType(helper, system, ids);
            }
            // FldDelUsage is a format string whose placeholder receives the type's name.
            Assert.Equal(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("FldDelUsage"), "Invoice"), (string)domain.GetData("result"));
        }

        // The Invoice type updated with a new description by a request that carries no related
        // document definitions at all, as the Connector passes a client's type without them.
        static void UpdateTypeWithoutRelatedDocuments()
        {
            // Without a database id the session is on the system database, where FTBType holds the
            // types.
            Database system = DatabaseFactory.GetFactory().GetDatabase(User(Admin));
            Guid id = (Guid)AppDomain.CurrentDomain.GetData("type");
            // One RWType object reads the definition, and a separate one performs the Update.
            TypeDefinition type = RWTypeFactory.GetFactory().GetRWType(system, id).GetTypeDefinition();
            type.Description = "Supplier invoices";
            // Null, not an empty array, because the request carries no related document
            // definitions.
            type.RelatedDocuments = null;
            RWTypeFactory.GetFactory().GetRWType(system, id).Update(type);
        }

        [Fact]
        public void ATypeIsUpdatedByARequestWithoutRelatedDocuments()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string system = (string)domain.GetData("connection");
            Guid[] ids = AddInvoiceType(helper, system);
            try
            {
                domain.SetData("type", ids[0]);
                InDomain("UpdateTypeWithoutRelatedDocuments");
                // The description is read by SQL inside try, while the type still exists; cleanup
                // follows in finally.
                Assert.Equal("Supplier invoices", helper.ExecuteDataset(system, CommandType.Text, "SELECT [Description] FROM [FTBType] WHERE [TypeID] = @p0",
                    helper.GetParameter("@p0", ids[0])).Tables[0].Rows[0][0]);
            }
            finally
            {
                RemoveInvoiceType(helper, system, ids);
            }
        }

        // Two Invoice types, each updated in turn to add a field group named Lines holding a copy
        // of its Invoice No field.
        static void AddLinesGroups()
        {
            Database system = DatabaseFactory.GetFactory().GetDatabase(User(Admin));
            foreach (Guid id in (Guid[])AppDomain.CurrentDomain.GetData("types"))
            {
                TypeDefinition type = RWTypeFactory.GetFactory().GetRWType(system, id).GetTypeDefinition();
                // The field comes from a second read of the definition rather than from
                // type.Fields. Its ID is emptied for the copy placed in the group.
                FieldDefinition line = RWTypeFactory.GetFactory().GetRWType(system, id).GetTypeDefinition().Fields[0];
                line.ID = Guid.Empty;
                // Both types get a group of the same name, Lines.
                type.FieldGroups = new[] { new FieldGroupDefinition { Name = "Lines", Fields = new[] { line } } };
                RWTypeFactory.GetFactory().GetRWType(system, id).Update(type);
            }
        }

        [Fact]
        public void FieldGroupsOfTheSameNameOnTwoTypesGetTheirOwnTables()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string system = (string)domain.GetData("connection");
            // Both types share the name Invoice and the table FTBuInvoice, so only their ids tell
            // them apart.
            Guid[] first = AddInvoiceType(helper, system), second = AddInvoiceType(helper, system);
            try
            {
                domain.SetData("types", new[] { first[0], second[0] });
                InDomain("AddLinesGroups");
                DataTable tables = helper.ExecuteDataset(system, CommandType.Text, "SELECT [TableName] FROM [FTBFieldGroup] WHERE [TypeID] IN (@p0, @p1)",
                    helper.GetParameter("@p0", first[0]), helper.GetParameter("@p1", second[0])).Tables[0];
                // Two group rows with two different table names pass; if both groups shared one
                // table name, the distinct count would be 1.
                Assert.Equal(2, tables.Rows.Cast<DataRow>().Select(r => r[0]).Distinct().Count());
            }
            finally
            {
                // The field group rows are removed before the types they belong to.
                helper.ExecuteNonQuery(system, CommandType.Text, "DELETE FROM [FTBFieldGroup] WHERE [TypeID] IN (@p0, @p1)",
                    helper.GetParameter("@p0", first[0]), helper.GetParameter("@p1", second[0]));
                RemoveInvoiceType(helper, system, first);
                RemoveInvoiceType(helper, system, second);
            }
        }

        // A saved setting run by two schedules, each logging its run through one logger: the log
        // of the schedule asked for is read back, whichever schedule the logger was made for.
        static void ViewScheduleLog()
        {
            Database system = DatabaseFactory.GetFactory().GetDatabase(User(Admin));
            // The name carries a new Guid, so every run makes a setting of its own.
            Guid setting = SavedSettingsFactory.GetFactory().GetSavedSetting(system, Guid.Empty).SetSavedSetting(new SavedSettingsField
                { Name = "Import " + Guid.NewGuid().ToString("N"), SettingsType = SettingType.Standard, SettingsSubType = CaptureSource.Files, SettingsObject = "" });
            // Stored at once, so the test's cleanup can find the setting even when logging throws.
            AppDomain.CurrentDomain.SetData("setting", setting);
            Guid nightly = Guid.NewGuid(), weekly = Guid.NewGuid();
            // The logger is made for the nightly schedule but writes entries for both schedules,
            // each entry carrying its own ScheduleID.
            SchedulerLogger logger = SchedulerLoggerFactory.GetFactory().GetSchedulerLogger(system, nightly);
            logger.WriteToLog(new ScheduleLog { ScheduleID = nightly, SettingID = setting, MessageType = "Info", LogMessage = "Nightly run", Comments = "" });
            logger.WriteToLog(new ScheduleLog { ScheduleID = weekly, SettingID = setting, MessageType = "Info", LogMessage = "Weekly run", Comments = "" });
            // Asking for weekly must return only Weekly run, not the Nightly run entry of the
            // schedule the logger was made for.
            AppDomain.CurrentDomain.SetData("result", logger.ViewLog(weekly).Select(l => l.LogMessage).ToArray());
        }

        [Fact]
        public void TheLogOfTheScheduleAskedForIsRead()
        {
            try
            {
                InDomain("ViewScheduleLog");
            }
            finally
            {
                AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
                // Scheduler log rows go before the setting they name. If the step failed before
                // storing the setting, GetData gives null and the delete runs with Guid.Empty.
                helper.ExecuteNonQuery((string)domain.GetData("connection"), CommandType.Text, "DELETE FROM [FTBSchedulerLog] WHERE [SettingID] = @p0; DELETE FROM [FTBSetting] WHERE [ID] = @p0",
                    helper.GetParameter("@p0", domain.GetData("setting") ?? Guid.Empty));
            }
            Assert.Equal(new[] { "Weekly run" }, (string[])domain.GetData("result"));
        }

        // A schedule made and then moved to the next day at 9:00 local time, on a server whose
        // time zone is five and a half hours ahead of UTC: both next run times are stored in UTC.
        static void MoveSchedule()
        {
            Database system = DatabaseFactory.GetFactory().GetDatabase(User(Admin));
            // TZ is process-wide, so it is set only around the schedule calls; ClearCachedData
            // makes the local time zone be looked up again with it.
            Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
            TimeZoneInfo.ClearCachedData();
            try
            {
                // 9:00 local time on 4 January in a zone at UTC+5:30 is 3:30 UTC, the value the
                // test expects back.
                Guid id = DORLERIA.Fortis.OAL.ScheduleFactory.GetFactory().GetSchedule(system, Guid.Empty).SetSchedule(new SchedulingField
                    { SettingsId = Guid.NewGuid(), Schedule = "", DateTime = new DateTime(2027, 1, 4, 9, 0, 0), Status = ScheduleStatus.Active, Description = "" });
                // Stored straight away, so the test's cleanup can delete the schedule whatever
                // happens next.
                AppDomain.CurrentDomain.SetData("schedule", id);
                Schedule schedule = DORLERIA.Fortis.OAL.ScheduleFactory.GetFactory().GetSchedule(system, id);
                SchedulingField moved = schedule.GetSchedule();
                AppDomain.CurrentDomain.SetData("added", moved.DateTime);
                // Moved to 9:00 local time on 5 January, which the test expects as 3:30 UTC on 5
                // January.
                moved.DateTime = new DateTime(2027, 1, 5, 9, 0, 0);
                schedule.SetSchedule(moved);
                AppDomain.CurrentDomain.SetData("moved", DORLERIA.Fortis.OAL.ScheduleFactory.GetFactory().GetSchedule(system, id).GetSchedule().DateTime);
            }
            finally
            {
                // Unset again, and the cache cleared again, so later code reads the runner's own
                // zone.
                Environment.SetEnvironmentVariable("TZ", null);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void AMovedScheduleKeepsItsNextRunTimeInUtc()
        {
            try
            {
                InDomain("MoveSchedule");
            }
            finally
            {
                AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
                helper.ExecuteNonQuery((string)domain.GetData("connection"), CommandType.Text, "DELETE FROM [FTBSchedule] WHERE [ID] = @p0",
                    helper.GetParameter("@p0", domain.GetData("schedule") ?? Guid.Empty));
            }
            // Both values read back are in UTC: 9:00 minus five and a half hours gives 3:30.
            Assert.Equal(new DateTime(2027, 1, 4, 3, 30, 0), (DateTime)domain.GetData("added"));
            Assert.Equal(new DateTime(2027, 1, 5, 3, 30, 0), (DateTime)domain.GetData("moved"));
        }

        // A nested pick list of regions and their cities, saved as the administrator saves one: a
        // row for each region at the top, a row for each city under its region. While it stands,
        // its pick list of cities cannot be deleted, the nested lists are listed with their pick
        // lists, a city is a valid choice only under its own region, and the list reads back with
        // the parent and child items it was saved with and its pick lists, top first. Removed
        // again afterwards.
        static void SaveNestedPicklist()
        {
            Database db = DatabaseFactory.GetFactory().GetDatabase(Db, User(Admin));
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            // Index 0 holds the regions and index 1 the cities; the rows below pair North with
            // Oslo and South with Rome.
            string[][] values = { new[] { "North", "South" }, new[] { "Oslo", "Rome" } };
            Guid[] lists = new Guid[2];
            Guid[][] items = new Guid[2][];
            for (int i = 0; i < lists.Length; i++)
            {
                // Each pick list is saved with its values as its items.
                lists[i] = PickListFactory.GetFactory().GetPickList(db, Guid.Empty).Set(new S.Picklist { Name = i == 0 ? "Nested regions" : "Nested cities" },
                    values[i].Select(v => new S.PicklistItem { ValueField = v }).ToArray());
                // The item ids are read back by SQL from the system database, matched on list id
                // and description, in the order of values.
                items[i] = values[i].Select(v => (Guid)helper.ExecuteDataset((string)AppDomain.CurrentDomain.GetData("connection"), CommandType.Text,
                    "SELECT [ItemID] FROM [FTBPicklistItem] WHERE [PicklistID] = @p0 AND [ItemDescription] = @p1",
                    helper.GetParameter("@p0", lists[i]), helper.GetParameter("@p1", v)).Tables[0].Rows[0][0]).ToArray();
            }
            // The first two rows put North and South at the top, with an empty parent list and
            // parent item. The last two link list 0 to list 1: North to Oslo and South to Rome.
            NestedPickListItem[] rows = {
                new NestedPickListItem(Guid.NewGuid(), Guid.Empty, Guid.Empty, lists[0], Guid.Empty, items[0][0], 1),
                new NestedPickListItem(Guid.NewGuid(), Guid.Empty, Guid.Empty, lists[0], Guid.Empty, items[0][1], 2),
                new NestedPickListItem(Guid.NewGuid(), Guid.Empty, lists[0], lists[1], items[0][0], items[1][0], 1),
                new NestedPickListItem(Guid.NewGuid(), Guid.Empty, lists[0], lists[1], items[0][1], items[1][1], 1),
            };
            // Saved as a new nested list by passing Guid.Empty; the returned id is then opened as
            // an object of its own.
            Guid nested = NestedPickListFactory.GetFactory().GetNestedPickList(db, Guid.Empty).UpdateNestedPickListInfo(new NestedPickListDetail(
                new NestedPickListField(Guid.Empty, "Regions and cities", new DORLERIA.Fortis.Rowver(), "", DateTime.UtcNow.ToString(), DateTime.UtcNow.ToString()), rows));
            NestedPicklist read = NestedPickListFactory.GetFactory().GetNestedPickList(db, nested);
            string cities = "deleted";
            try
            {
                // A null pick list array becomes an empty one, so a missing listing fails on the
                // names and not with a null reference.
                PickListItemDetail[] listed = read.GetNestedPickListsDetail().Single(d => d.nestedPickListID == nested).pickListItems ?? new PickListItemDetail[0];
                AppDomain.CurrentDomain.SetData("listed", listed.Select(p => p.pickListName).OrderBy(n => n).ToArray());
                // One association id per pick list, regions first, in the same order as the values
                // checked below.
                Guid[] associations = lists.Select(l => read.GetAssociatedID(nested, l)).ToArray();
                // North with Oslo is a saved pair and North with Rome is not, so the expected
                // result is true, then false.
                AppDomain.CurrentDomain.SetData("checks", new[] { read.ValidateNestedPickListValue(associations, new[] { "North", "Oslo" }),
                    read.ValidateNestedPickListValue(associations, new[] { "North", "Rome" }) });
                // Each row is written as parent>child item ids and the pairs are sorted, so saved
                // and read rows compare regardless of order; top rows have the parent Guid.Empty.
                Func<NestedPickListItem, string> pair = r => r.guidParentItemID + ">" + r.guidChildItemID;
                AppDomain.CurrentDomain.SetData("pairs", new[] { string.Join(",", rows.Select(pair).OrderBy(p => p)),
                    string.Join(",", read.GetNestedPLDetail()._objPLItem.Select(pair).OrderBy(p => p)) });
                // The names of the selected pick lists, kept in the order they are read: regions,
                // then cities.
                AppDomain.CurrentDomain.SetData("selected", read.GetPickListByNestedID()._objPLSelectedDetail.Select(p => p._objPLField.Name).ToArray());
                try
                {
                    // The cities list is in use by the nested list, so deleting it is expected to
                    // throw, and cities then holds the message.
                    PickListFactory.GetFactory().GetPickList(db, Guid.Empty).Delete(lists[1]);
                }
                catch (DORLERIA.Fortis.OALSafeException e)
                {
                    cities = e.Message;
                }
                AppDomain.CurrentDomain.SetData("cities", cities);
            }
            finally
            {
                // Runs whether or not the checks threw. The nested list goes first, then its pick
                // lists; while cities still reads deleted, only the regions list is deleted here.
                // This cleanup lets each of the five tests below run the whole step again in the
                // shared database.
                read.DeleteNestedPickList();
                foreach (Guid list in cities == "deleted" ? lists.Take(1) : lists)
                    PickListFactory.GetFactory().GetPickList(db, Guid.Empty).Delete(list);
            }
        }

        [Fact]
        public void APicklistInANestedPicklistIsNotDeleted()
        {
            // Each of these five tests runs the whole step and checks one of the values it stores.
            InDomain("SaveNestedPicklist");
            Assert.Equal(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("PicklistInUseNoDelete"), (string)domain.GetData("cities"));
        }

        [Fact]
        public void NestedPicklistsAreListedWithTheirPickLists()
        {
            InDomain("SaveNestedPicklist");
            Assert.Equal(new[] { "Nested cities", "Nested regions" }, (string[])domain.GetData("listed"));
        }

        [Fact]
        public void ACityUnderAnotherRegionIsNotAValidNestedChoice()
        {
            InDomain("SaveNestedPicklist");
            Assert.Equal(new[] { true, false }, (bool[])domain.GetData("checks"));
        }

        [Fact]
        public void ANestedPicklistIsReadBackWithItsParentAndChildItems()
        {
            InDomain("SaveNestedPicklist");
            string[] pairs = (string[])domain.GetData("pairs");
            Assert.Equal(pairs[0], pairs[1]);
        }

        [Fact]
        public void ANestedPicklistOfManualPickListsIsReadWithItsSelectedLists()
        {
            InDomain("SaveNestedPicklist");
            Assert.Equal(new[] { "Nested regions", "Nested cities" }, (string[])domain.GetData("selected"));
        }

        // The clerk may use the database (its group is the database's user group), but the root
        // folder's access list grants it nothing: adding a folder is refused.
        static void ClerkCreatesFolder()
        {
            Database db = DatabaseFactory.GetFactory().GetDatabase(Db, User(Clerk));
            Folder root = FolderFactory.GetFactory().GetFolder(db, Guid.Empty);
            try
            {
                // The root folder carries DefaultAcl, which grants the clerk nothing, so the OAL
                // is expected to refuse with an OALSafeException.
                root.CreateFolder(new ContainerProperties { ContainerName = "Clerk's", ParentID = root.ID, InheritACL = true }, false);
                AppDomain.CurrentDomain.SetData("result", "created");
            }
            catch (DORLERIA.Fortis.OALSafeException e)
            {
                AppDomain.CurrentDomain.SetData("result", e.Message);
            }
        }

        [Fact]
        public void UserWithoutRightsIsRefusedByTheAccessList()
        {
            InDomain("ClerkCreatesFolder");
            // NoFldrAddPerm is the resource text for a refused folder add.
            Assert.Equal(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("NoFldrAddPerm"), (string)domain.GetData("result"));
        }
    }
}

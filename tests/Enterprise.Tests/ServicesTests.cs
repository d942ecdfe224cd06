using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using DORLERIA.FortisBlue.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// DocumentService (024 over 012) in a ServiceHost of its own application domain, configured by
    /// the site's web.config (033) with the run folder and the test database put in. The session
    /// begins behind the licence check: the user, its group, a database entry and a token are
    /// written into the system database as a signed-in session leaves them.
    /// </summary>
    public class DocumentServiceFixture : IDisposable
    {
        public readonly string Address;
        public readonly string Folder = TestPaths.NewFolder();
        public readonly string UserName = "FORTIS\\TESTER";
        public readonly string Token = Guid.NewGuid().ToString();
        public readonly Guid DatabaseID = Guid.NewGuid();
        readonly TestDatabase database = new TestDatabase();
        readonly ShippedDirectory directory = new ShippedDirectory();
        readonly AppDomain domain;
        readonly DocumentServiceHost host;
        readonly System.Collections.Generic.List<object[]> seeded = new System.Collections.Generic.List<object[]>();

        public DocumentServiceFixture()
        {
            string connection = database.ConnectionString;
            string port = connection.Substring(connection.IndexOf("Port=") + 5).Split(';')[0];

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FortisBlueServices/DocumentService.svc";
            listener.Stop();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "033_FortisBlueServices", "web.config")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // The folders of the run folder that run/services.sh makes.
            foreach (string sub in new[] { "files", "log", "license", "export" })
                Directory.CreateDirectory(Path.Combine(Folder, sub));
            string config = Path.Combine(Folder, "DocumentService.config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(root, "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", Folder).Replace("Port=55432", "Port=" + port)
                .Replace("<add key=\"RefreshUsersOnStartup\" value=\"Yes\" />", "<add key=\"RefreshUsersOnStartup\" value=\"No\" />"));

            Seed(connection, port);

            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            domain = AppDomain.CreateDomain("DocumentService", null, setup);
            host = (DocumentServiceHost)domain.CreateInstanceAndUnwrap(typeof(DocumentServiceHost).Assembly.FullName, typeof(DocumentServiceHost).FullName);
            host.Open(Address);
        }

        /// <summary>
        /// The user in the product's users group, the system database listed as a document
        /// database of that group, and a live token of the user from 127.0.0.1.
        /// </summary>
        void Seed(string connection, string port)
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            Guid user = Guid.NewGuid();
            Guid group = Guid.NewGuid();
            string session = Convert.ToBase64String(new SHA1CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + UserName)));
            string builder = new Npgsql.NpgsqlConnectionStringBuilder(connection).Database;
            seeded.Add(new object[] { "FTBUser", "UserID", user });
            seeded.Add(new object[] { "FTBUser", "UserID", group });
            seeded.Add(new object[] { "FTBGroupMembership", "GroupID", group });
            seeded.Add(new object[] { "FTBFlatGroupMembership", "GroupID", group });
            seeded.Add(new object[] { "FTBSysDatabase", "DbID", DatabaseID });
            seeded.Add(new object[] { "FTBDatabase", "DbID", DatabaseID });
            seeded.Add(new object[] { "FTBAuthentication", "TokenID", Token });
            Run(helper, connection, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'User', 0, GETUTCDATE(), GETUTCDATE())", user, UserName);
            Run(helper, connection, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'Group', 0, GETUTCDATE(), GETUTCDATE())", group, "FORTIS\\FORTISBLUEUSERS");
            foreach (string table in new[] { "FTBGroupMembership", "FTBFlatGroupMembership" })
                Run(helper, connection, "INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)", group, user);
            Run(helper, connection, "INSERT INTO [FTBSysDatabase] ([DbID], [DBMSName], [Version], [Name], [DBUser], [DBAdmin], [DateCreated], [DateModified], [SvrName], [Provider], [ConnectionOptions], [Description], [UserDB], [Online]) VALUES (@p0, @p1, '', 'Documents', @p2, @p4, now(), now(), @p3, 'PostgreSql', 'Username=postgres;', '', 1, 1)", DatabaseID, builder, group, "127.0.0.1;Port=" + port, Guid.Empty);
            // The document database is the system database itself, holding its own row.
            Run(helper, connection, "INSERT INTO [FTBDatabase] ([DbID], [Name], [Version], [Flags]) VALUES (@p0, 'Documents', '', 0)", DatabaseID);
            // Its root folder and one folder in it under an access list that lets the user view
            // folders, and one folder of the system user under the default list, which grants nothing.
            Guid root = Guid.NewGuid();
            Guid readers = Guid.NewGuid();
            seeded.Add(new object[] { "FTBACL", "ListID", readers });
            seeded.Add(new object[] { "FTBACLPermissions", "ListID", readers });
            Guid system = new Guid("c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0");
            byte[] folderView = new byte[81];
            folderView[0] = 0x01;
            Run(helper, connection, "INSERT INTO [FTBACL] ([Name], [ListID], [OwnerID], [DateCreated], [DateModified], [Description]) VALUES ('Readers', @p0, @p1, now(), now(), '')", readers, system);
            Run(helper, connection, "INSERT INTO [FTBACLPermissions] ([ListID], [UserID], [FolderView], [Permissions]) VALUES (@p0, @p1, true, @p2)", readers, user, folderView);
            foreach (object[] folder in new[] { new object[] { root, Guid.Empty, "Root", readers }, new object[] { Guid.NewGuid(), root, "Invoices", readers }, new object[] { Guid.NewGuid(), root, "Hidden", new Guid("93e9b73f-fbca-449f-b125-a197ef82ccd0") } })
            {
                seeded.Add(new object[] { "FTBContainer", "ContainerID", folder[0] });
                seeded.Add(new object[] { "FTBObjectSecurity", "ObjectID", folder[0] });
                Run(helper, connection, "INSERT INTO [FTBContainer] ([ContainerID], [TypeID], [ParentID], [OwnerID], [Attributes], [MarkedAsDeleted], [Name], [DateCreated], [DateModified], [Description]) VALUES (@p0, '00000000-0000-0000-0000-000000000000', @p1, @p2, 0, false, @p3, now(), now(), '')", folder[0], folder[1], system, folder[2]);
                Run(helper, connection, "INSERT INTO [FTBObjectSecurity] ([ObjectID], [ListID], [OwnerID], [ObjectType]) VALUES (@p0, @p1, @p2, 3)", folder[0], folder[3], system);
            }
            helper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", Token), helper.GetParameter("@productid", "Base Client"),
                helper.GetParameter("@sessionid", session), helper.GetParameter("@username", UserName),
                helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", group.ToString()));
        }

        static void Run(AdoHelper helper, string connection, string sql, params object[] values)
        {
            IDataParameter[] parameters = new IDataParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
                parameters[i] = helper.GetParameter("@p" + i, values[i]);
            helper.ExecuteNonQuery(connection, CommandType.Text, sql, parameters);
        }

        public DORLERIA.FortisBlue.DataContracts.UserInfo Session(string token)
        {
            return new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = UserName, AuthenticationToken = token, IPAddress = "127.0.0.1", ProductID = "Base Client" };
        }

        public DocumentServiceHost Host { get { return host; } }

        public IDocumentService NewClient()
        {
            return new ChannelFactory<IDocumentService>(new BasicHttpBinding { MaxReceivedMessageSize = 104857600 }, new EndpointAddress(Address)).CreateChannel();
        }

        public void Dispose()
        {
            host.Close();
            AppDomain.Unload(domain);
            // The system database is shared with later test classes: the seeded rows go again.
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            foreach (object[] row in seeded)
                Run(helper, database.ConnectionString, "DELETE FROM [" + row[0] + "] WHERE [" + row[1] + "] = @p0", row[2]);
            directory.Dispose();
            database.Dispose();
        }
    }

    public class DocumentServiceHost : MarshalByRefObject
    {
        ServiceHost host;

        public void Open(string address)
        {
            host = new ServiceHost(typeof(DocumentService), new Uri(address));
            host.Open();
        }

        public void Close()
        {
            host.Close();
        }
    }

    [Collection("Database")]
    public class ServicesTests : IClassFixture<OwnDatabase>, IClassFixture<ShippedDirectory>
    {
        readonly OwnDatabase service;

        public ServicesTests(OwnDatabase service)
        {
            this.service = service;
        }

        [Fact]
        public void DatabaseListAnswersForASignedInSession()
        {
            IDocumentService client = service.NewClient<IDocumentService>("DocumentService.svc");
            DatabaseGetListRespond databases = client.DatabaseGetList(new DatabaseGetListRequest(service.Session(service.UserName, service.Token)));
            Assert.Equal("0", databases.ResultInfo.ResultCode);
            Assert.Contains(databases.Databases, d => d.ID == service.DatabaseID);
        }

        // A member of the users group, the root folder put under a policy that grants the users
        // their rights: a folder under that policy is listed, one under the default policy, which
        // grants nothing, is not.
        [Fact]
        public void FolderListAnswersForASignedInSession()
        {
            string token = service.Member("FORTIS\\TESTER");
            Guid policy = service.NewFolder("Invoices", service.UserGroupID).SecurityPolicyID;
            service.NewFolder("Hidden", Guid.Empty);
            IDocumentService client = service.NewClient<IDocumentService>("DocumentService.svc");
            Guid rootID = client.FolderGetList(new FolderGetListRequest { UserInfo = service.Session(service.UserName, service.Token), DatabaseId = service.DatabaseID }).Folders[0].ID;
            Folder root = client.FolderGet(new FolderGetRequest { UserInfo = service.Session(service.UserName, service.Token), DatabaseID = service.DatabaseID, FolderID = rootID }).Folder;
            root.SecurityPolicyID = policy;
            FolderUpdateResponse updated = client.FolderUpdate(new FolderUpdateRequest { UserInfo = service.Session(service.UserName, service.Token), DatabaseID = service.DatabaseID, FolderInfo = root });
            Assert.True(updated.ResultInfo.ResultCode == "0", updated.ResultInfo.ResultMessage + " " + updated.ResultInfo.ResultDetail);
            FolderGetListRespond folders = client.FolderGetList(new FolderGetListRequest { UserInfo = service.Session("FORTIS\\TESTER", token), DatabaseId = service.DatabaseID });
            Assert.Equal("0", folders.ResultInfo.ResultCode);
            Assert.Contains(folders.Folders[0].Folders, f => f.Name == "Invoices");
            Assert.DoesNotContain(folders.Folders[0].Folders, f => f.Name == "Hidden");
        }

        // The site's host, opened with the site's configuration, leaves no transaction on the
        // thread that opened it: the calls that thread serves all answer, and no database
        // session stays idle inside a transaction that never ends.
        [Fact]
        public void CallsOnTheThreadThatOpenedTheHostLeaveNoTransactionOpen()
        {
            string[] codes = service.Host.OpenAndServe(service.Address + "Second.svc", service.UserName, service.Token, service.DatabaseID, 60);
            Assert.All(codes, code => Assert.Equal("0", code));
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            DataSet open = helper.ExecuteDataset(service.Connection, CommandType.Text, "SELECT pid FROM pg_stat_activity WHERE state = 'idle in transaction'");
            Assert.Equal(0, open.Tables[0].Rows.Count);
        }

        // A system role reads back with every permission of the feature-access list, the one
        // it was created with allowed and the others not.
        [Fact]
        public void ASystemRoleReadsBackWithItsPermissions()
        {
            IDocumentService client = service.NewClient<IDocumentService>("DocumentService.svc");
            NewFaSystemRole role = new NewFaSystemRole { Name = "Clerks", Description = "", Users = new User[0],
                FaPermissions = new[] { new FaPermission { Category = "Documents", Permission = "Print", Allow = true } } };
            SystemRoleCreateResponse created = client.SystemRoleCreate(new SystemRoleCreateRequest { UserInfo = service.Session(service.UserName, service.Token), Role = role });
            Assert.Equal("0", created.ResultInfo.ResultCode);
            try
            {
                FaPermission[] read = client.SystemRoleGet(new SystemRoleGetRequest { UserInfo = service.Session(service.UserName, service.Token), RoleId = created.Role.ID }).Role.FaPermissions;
                Assert.Equal(new[] { "Documents/EMail", "Documents/Export", "Documents/ExportEncrypted", "Documents/Launch", "Documents/Print", "Documents/UnDoCheckOut",
                    "Documents/CaptureTemplate", "Folders/Add", "Inboxes/Add", "Preferences/SetUser", "Queries/Add", "Queries/Export", "Processes/Manage", "BatchImportTasks/Manage" },
                    Array.ConvertAll(read, p => p.Category + "/" + p.Permission));
                Assert.Equal(new[] { "Print" }, Array.ConvertAll(Array.FindAll(read, p => p.Allow), p => p.DisplayPermission));
            }
            finally
            {
                client.RoleDelete(new FARoleDeleteRequest { UserInfo = service.Session(service.UserName, service.Token), RoleId = created.Role.ID });
            }
        }

        // An entry in the system database's FTBLog, as a log writer leaves it, reads back through
        // SystemLogGet filtered by its text category, and SystemLogDelete removes it.
        [Fact]
        public void ASystemLogEntryReadsBackAndIsDeleted()
        {
            IAdministrationService admin = service.NewClient<IAdministrationService>("AdministrationService.svc");
            Guid id = Guid.NewGuid();
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            helper.ExecuteNonQuery(service.Connection, CommandType.Text, "INSERT INTO [FTBLog] ([Category], [Source], [Message], [CreatedDateTime], [LogId]) VALUES (@p0, @p1, @p2, GETUTCDATE(), @p3)",
                helper.GetParameter("@p0", "Error"), helper.GetParameter("@p1", "Queue Service"), helper.GetParameter("@p2", "The queue could not be read"), helper.GetParameter("@p3", id));
            SystemLogGetResponse read = admin.SystemLogGet(new SystemLogGetRequest { UserInfo = service.Session(service.UserName, service.Token), StartRow = 0, EndRow = 100, Filter = new SystemLogFilter { Category = "Error" } });
            Assert.Equal("0", read.ResultInfo.ResultCode);
            Assert.Empty(admin.SystemLogGet(new SystemLogGetRequest { UserInfo = service.Session(service.UserName, service.Token), StartRow = 0, EndRow = 100, Filter = new SystemLogFilter { Category = "Warning" } }).SystemLogs);
            SystemLog entry = Assert.Single(read.SystemLogs);
            Assert.Equal(id, entry.ID);
            Assert.Equal("Error", entry.Category);
            Assert.Equal("0", admin.SystemLogDelete(new SystemLogDeleteRequest { UserInfo = service.Session(service.UserName, service.Token), SystemLogIds = new[] { id } }).ResultInfo.ResultCode);
            Assert.Empty(admin.SystemLogGet(new SystemLogGetRequest { UserInfo = service.Session(service.UserName, service.Token), StartRow = 0, EndRow = 100 }).SystemLogs);
        }

        [Fact]
        public void AWrongTokenComesBackAsAFaultResult()
        {
            DatabaseGetListRespond answer = service.NewClient<IDocumentService>("DocumentService.svc").DatabaseGetList(new DatabaseGetListRequest(service.Session(service.UserName, Guid.NewGuid().ToString())));
            Assert.Equal("1", answer.ResultInfo.ResultCode);
            Assert.Null(answer.Databases);
        }

        [Fact]
        public void TheJsonTwinAnswersJson()
        {
            WebClient web = new WebClient();
            web.Headers[HttpRequestHeader.ContentType] = "application/json";
            string body = "{\"UserInfo\":{\"UserName\":\"" + service.UserName.Replace("\\", "\\\\") + "\",\"AuthenticationToken\":\"" + service.Token +
                "\",\"IPAddress\":\"127.0.0.1\",\"ProductID\":\"Base Client\"}}";
            string answer = web.UploadString(service.Address + "DocumentService.svc/json/DatabaseGetListJSON", body);
            Assert.StartsWith("{", answer);
            Assert.Contains("\"ResultCode\":\"0\"", answer);
        }

        // Without a licence file every password sign-in stops at the licence's seat count, the
        // second as the first ("Service Client" has seats of its own once a licence is read).
        [Fact]
        public void EveryPasswordSignInIsRefusedWithoutALicenceFile()
        {
            string log = Path.Combine(service.Folder, "log", "FortisBlueServices.log");
            for (int i = 0; i < 2; i++)
            {
                int logged = File.Exists(log) ? File.ReadAllText(log).Length : 0;
                DORLERIA.FortisBlue.DataContracts.UserInfo user = service.Session(null, null);
                user.UserName = ShippedDirectory.Administrator;
                user.Password = ShippedDirectory.Password;
                user.ProductID = "Service Client";
                AuthenticateUserResponse answer = service.NewClient<IDocumentService>("DocumentService.svc").AuthenticateUser(new AuthenticateUserRequest { UserInfo = user });
                Assert.NotEqual("0", answer.ResultInfo.ResultCode);
                Assert.True(string.IsNullOrEmpty(answer.UserInfo.AuthenticationToken));
                Assert.Contains("FortisBlue.license", File.ReadAllText(log).Substring(logged));
            }
        }
    }
}

using System;
using System.Data;
using System.IO;
using System.Net;
using System.ServiceModel;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// This is a MarshalByRefObject, so the DocumentService can be hosted in another application
    /// domain and driven from this one.
    /// </summary>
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

    /// <summary>
    /// Tests in the "Database" collection never run in parallel with one another, since they share
    /// a database.
    /// </summary>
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
            // The first folder's policy grants the users group its rights. The second keeps the
            // default policy, which grants nothing.
            Guid policy = service.NewFolder("Invoices", service.UserGroupID).SecurityPolicyID;
            service.NewFolder("Hidden", Guid.Empty);
            IDocumentService client = service.NewClient<IDocumentService>("DocumentService.svc");
            // Folders[0] is the root; the administrator's session reads and updates it.
            Guid rootID = client.FolderGetList(new FolderGetListRequest { UserInfo = service.Session(service.UserName, service.Token), DatabaseId = service.DatabaseID }).Folders[0].ID;
            Folder root = client.FolderGet(new FolderGetRequest { UserInfo = service.Session(service.UserName, service.Token), DatabaseID = service.DatabaseID, FolderID = rootID }).Folder;
            // Giving the root the users' policy is what lets the member reach its children.
            root.SecurityPolicyID = policy;
            FolderUpdateResponse updated = client.FolderUpdate(new FolderUpdateRequest { UserInfo = service.Session(service.UserName, service.Token), DatabaseID = service.DatabaseID, FolderInfo = root });
            // On failure the assert shows the service's message and detail.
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
            // pg_stat_activity covers every session of the server, so any other connection left
            // idle in a transaction also fails this test.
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
                // The order is checked, and every permission of the feature-access list must come
                // back, not only the one given.
                Assert.Equal(new[] { "Documents/EMail", "Documents/Export", "Documents/ExportEncrypted", "Documents/Launch", "Documents/Print", "Documents/UnDoCheckOut",
                    "Documents/CaptureTemplate", "Folders/Add", "Inboxes/Add", "Preferences/SetUser", "Queries/Add", "Queries/Export", "Processes/Manage", "BatchImportTasks/Manage" },
                    Array.ConvertAll(read, p => p.Category + "/" + p.Permission));
                // Only the permission created as allowed is allowed, and it is compared by its
                // display name.
                Assert.Equal(new[] { "Print" }, Array.ConvertAll(Array.FindAll(read, p => p.Allow), p => p.DisplayPermission));
            }
            finally
            {
                // The role is deleted even when an assertion fails, so later runs do not find it.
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
            // A filter on another category gives an empty list.
            Assert.Empty(admin.SystemLogGet(new SystemLogGetRequest { UserInfo = service.Session(service.UserName, service.Token), StartRow = 0, EndRow = 100, Filter = new SystemLogFilter { Category = "Warning" } }).SystemLogs);
            // Single holds only while FTBLog has no other Error entry.
            SystemLog entry = Assert.Single(read.SystemLogs);
            Assert.Equal(id, entry.ID);
            Assert.Equal("Error", entry.Category);
            Assert.Equal("0", admin.SystemLogDelete(new SystemLogDeleteRequest { UserInfo = service.Session(service.UserName, service.Token), SystemLogIds = new[] { id } }).ResultInfo.ResultCode);
            // Without a filter the list must be empty, so FTBLog must hold no other entry at all.
            Assert.Empty(admin.SystemLogGet(new SystemLogGetRequest { UserInfo = service.Session(service.UserName, service.Token), StartRow = 0, EndRow = 100 }).SystemLogs);
        }

        [Fact]
        public void AWrongTokenComesBackAsAFaultResult()
        {
            DatabaseGetListRespond answer = service.NewClient<IDocumentService>("DocumentService.svc").DatabaseGetList(new DatabaseGetListRequest(service.Session(service.UserName, Guid.NewGuid().ToString())));
            Assert.Equal("1", answer.ResultInfo.ResultCode);
            // A refused call gives null, not an empty list.
            Assert.Null(answer.Databases);
        }

        // A logout ends the session: its token is refused afterwards.
        [Fact]
        public void ALoggedOutTokenIsRefused()
        {
            string token = service.Member("FORTIS\\LEAVER");
            IDocumentService client = service.NewClient<IDocumentService>("DocumentService.svc");
            // The logout must succeed first; then the same token gets ResultCode "1".
            Assert.Equal("0", client.LogoutUser(new AuthenticateUserRequest { UserInfo = service.Session("FORTIS\\LEAVER", token) }).ResultInfo.ResultCode);
            Assert.Equal("1", client.DatabaseGetList(new DatabaseGetListRequest(service.Session("FORTIS\\LEAVER", token))).ResultInfo.ResultCode);
        }

        [Fact]
        public void TheJsonTwinAnswersJson()
        {
            WebClient web = new WebClient();
            web.Headers[HttpRequestHeader.ContentType] = "application/json";
            // The backslash in the user name is doubled for JSON: FORTIS\X is sent as "FORTIS\\X".
            string body = "{\"UserInfo\":{\"UserName\":\"" + service.UserName.Replace("\\", "\\\\") + "\",\"AuthenticationToken\":\"" + service.Token +
                "\",\"IPAddress\":\"127.0.0.1\",\"ProductID\":\"Base Client\"}}";
            string answer = web.UploadString(service.Address + "DocumentService.svc/json/DatabaseGetListJSON", body);
            Assert.StartsWith("{", answer);
            Assert.Contains("\"ResultCode\":\"0\"", answer);
        }

        // ConfigAdminUpdate of the Service configuration writes two timeouts and the SMTP port into the
        // site's web.config, which keeps its other sections and its services; ConfigAdminGet reads them back.
        [Fact]
        public void TheServiceConfigurationUpdateReadsBack()
        {
            IAdministrationService admin = service.NewClient<IAdministrationService>("AdministrationService.svc");
            ConfigAdminUpdateResponse updated = admin.ConfigAdminUpdate(new ConfigAdminUpdateRequest { UserInfo = service.Session(service.UserName, service.Token), ConfigDefinition = new Config { ConfigType = "Service",
                AppConfig = new[] { new SectionKeyValue("DORLERIA.Fortis.Settings", "InactivityTimeout", "45"), new SectionKeyValue("DORLERIA.Fortis.Settings", "SessionExpiredTimeout", "20") },
                LogConfig = new SectionKeyValue[0], SmtpConfig = new SmtpSection { DeliveryMethod = "Network", Host = "127.0.0.1", Port = "2526" } } });
            Assert.Equal("0", updated.ResultInfo.ResultCode);
            Config read = admin.ConfigAdminGet(new ConfigAdminGetRequest { UserInfo = service.Session(service.UserName, service.Token), ConfigType = "Service" }).Config;
            // FindAll keeps the order of AppConfig, so InactivityTimeout must come before
            // SessionExpiredTimeout.
            Assert.Equal(new[] { "45", "20" }, Array.ConvertAll(Array.FindAll(read.AppConfig, s => s.Key.EndsWith("Timeout")), s => s.Value));
            Assert.Equal("2526", read.SmtpConfig.Port);
            // The rewrite must keep the sections it was not asked to change.
            Assert.Contains("<DORLERIA.Fortis.DB.Settings>", File.ReadAllText(service.Config));
            Assert.Contains("<services>", File.ReadAllText(service.Config));
        }

        // A migration map is stored in the client site's rendition cache and read back.
        [Fact]
        public void AMigrationMapReadsBack()
        {
            IAdministrationService admin = service.NewClient<IAdministrationService>("AdministrationService.svc");
            Assert.Equal("0", admin.DocuWareMigrationMapSet(new DocuWareMigrationMapSetRequest { UserInfo = service.Session(service.UserName, service.Token), DocuWareMigrationMap = "<Map />" }).ResultInfo.ResultCode);
            Assert.Equal("<Map />", admin.DocuWareMigrationMapGet(new DocuWareMigrationMapGetRequest { UserInfo = service.Session(service.UserName, service.Token) }).DocuWareMigrationMap);
        }

        // Without a licence file every password sign-in stops at the licence's seat count, the
        // second as the first ("Service Client" has seats of its own once a licence is read).
        [Fact]
        public void EveryPasswordSignInIsRefusedWithoutALicenceFile()
        {
            string log = Path.Combine(service.Folder, "log", "FortisBlueServices.log");
            // There are two attempts, and the second must fail as the first did.
            for (int i = 0; i < 2; i++)
            {
                // Only the text the log gains during this attempt is searched, so the first
                // attempt's lines cannot satisfy the second.
                int logged = File.Exists(log) ? File.ReadAllText(log).Length : 0;
                DORLERIA.FortisBlue.DataContracts.UserInfo user = service.Session(null, null);
                user.UserName = ShippedDirectory.Administrator;
                user.Password = ShippedDirectory.Password;
                user.ProductID = "Service Client";
                AuthenticateUserResponse answer = service.NewClient<IDocumentService>("DocumentService.svc").AuthenticateUser(new AuthenticateUserRequest { UserInfo = user });
                Assert.NotEqual("0", answer.ResultInfo.ResultCode);
                // A refused sign-in gives no token: it is null or empty.
                Assert.True(string.IsNullOrEmpty(answer.UserInfo.AuthenticationToken));
                Assert.Contains("FortisBlue.license", File.ReadAllText(log).Substring(logged));
            }
        }
    }
}

using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Web.Hosting;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// A document database made as an administrator makes one: AdministrationService DatabaseCreate
    /// into an empty PostgreSQL database of its own (CreateDBMS makes none outside SQL Server),
    /// with the default security policy on its root folder. The system database is that of a
    /// cluster of the fixture's own (run/db.sh; the document script reads it by its name,
    /// fortissystem), so the shared test database stays as it was. The site's configuration (033
    /// web.config) is pointed at it, with the rendition service hosted beside AdministrationService
    /// and DocumentService in an ASP.NET application domain of the site's folder, and its scheduler
    /// client at SchedulerAddress, where the tests that need the scheduler service (003) start it. The
    /// administrator, in the database's administrators group, begins behind the licence check: its
    /// token is seeded.
    /// </summary>
    public class OwnDatabase : IDisposable
    {
        public readonly string Folder = Path.Combine(TestPaths.NewFolder(), "services");
        public readonly string Config;
        public readonly string Address;
        public readonly string SchedulerAddress = "net.tcp://127.0.0.1:" + FreePort() + "/SchedulerWebServices";
        public readonly string Connection;
        public readonly string DocumentConnection;
        public readonly string UserName = "FORTIS\\OWNADMIN";
        public readonly string Token = Guid.NewGuid().ToString();
        public readonly Guid UserID = Guid.NewGuid();
        public readonly Guid AdminGroupID = Guid.NewGuid();
        public readonly Guid UserGroupID = Guid.NewGuid();
        public readonly Guid DatabaseID;
        // The system database's default security policy, which grants the users nothing.
        public static readonly Guid DefaultPolicyID = new Guid("93E9B73F-FBCA-449F-B125-A197EF82CCD0");
        readonly TestDatabase database = new TestDatabase(true);
        readonly OwnDatabaseHost host;

        public OwnDatabase()
        {
            Connection = database.ConnectionString;
            var builder = new Npgsql.NpgsqlConnectionStringBuilder(Connection);
            string name = "owndb" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Run("CREATE DATABASE " + name);
            builder.Database = name;
            DocumentConnection = builder.ConnectionString;

            Address = "http://127.0.0.1:" + FreePort() + "/FortisBlueServices/";
            foreach (string sub in new[] { "files", "log", "license", "export", "archive" })
                Directory.CreateDirectory(Path.Combine(Folder, sub));
            Config = Path.Combine(Folder, "web.config");
            File.WriteAllText(Config, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", Folder).Replace("Port=55432", "Port=" + builder.Port)
                .Replace("<add key=\"RefreshUsersOnStartup\" value=\"Yes\" />", "<add key=\"RefreshUsersOnStartup\" value=\"No\" />")
                .Replace("http://127.0.0.1:8740/RenditionService/", Address + "RenditionService/")
                .Replace("net.tcp://127.0.0.1:8523/SchedulerWebServices", SchedulerAddress));
            // the client site's web.config in the folder beside the site's, as run/services.sh lays them out
            Directory.CreateDirectory(Path.Combine(Folder, "../FortisBlueClient"));
            File.WriteAllText(Path.Combine(Folder, "../FortisBlueClient/web.config"), File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "035_UserClient", "web.config"))
                .Replace("/tmp/fortis-run", Path.GetDirectoryName(Folder)));

            Run("INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'User', @p2, GETUTCDATE(), GETUTCDATE())",
                UserID, UserName, (short)DORLERIA.FortisBlue.Server.DataContracts.AccountLevel.SystemAdministrator);
            AddGroup(AdminGroupID, "FORTIS\\FORTISBLUEADMINS", UserID);
            AddGroup(UserGroupID, "FORTIS\\FORTISBLUEUSERS", Guid.Empty);
            SignIn(UserName, Token, AdminGroupID);

            // An ASP.NET application domain of the site's folder, whose bin/ is the test's output, as
            // the site's code reads its web.config through WebConfigurationManager too.
            System.Diagnostics.Process.Start("ln", "-s \"" + AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\" \"" + Path.Combine(Folder, "bin") + "\"").WaitForExit();
            host = (OwnDatabaseHost)ApplicationHost.CreateApplicationHost(typeof(OwnDatabaseHost), "/FortisBlueServices", Folder);
            host.Open(Address);

            DatabaseCreateResponse created = NewClient<IAdministrationService>("AdministrationService.svc").DatabaseCreate(new DatabaseCreateRequest
            {
                UserInfo = Session(UserName, Token),
                DBProps = new DatabaseProperties(new DORLERIA.FortisBlue.Server.DataContracts.DatabaseProperties
                {
                    Name = "Own Documents", DBMSName = name, DbAdminID = AdminGroupID, DbUserID = UserGroupID,
                    RootFolderArchivePath = Path.Combine(Folder, "archive"), RootFolderSecurityPolicyID = DefaultPolicyID,
                }),
            });
            Assert.True(created.ResultInfo.ResultCode == "0", created.ResultInfo.ResultMessage + " " + created.ResultInfo.ResultDetail);
            DatabaseID = created.DBProps.ID;
        }

        /// <summary>
        /// The scheduler service (003) started in an application domain of folder (its settings are
        /// kept there), at SchedulerAddress, confirming its callers through this site.
        /// </summary>
        internal AppDomain StartScheduler(string folder, out SchedulerServiceRun scheduler)
        {
            System.Diagnostics.Process.Start("ln", "-s \"" + AppDomain.CurrentDomain.BaseDirectory + "\" \"" + Path.Combine(folder, "bin") + "\"").WaitForExit();
            string config = Path.Combine(folder, "DORLERIA.FortisBlue.SchedulerService.exe.config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "003_DORLERIAFortisBlueSchedulerServi", "App.config"))
                .Replace("net.tcp://127.0.0.1:8523/SchedulerWebServices", SchedulerAddress)
                .Replace("http://127.0.0.1:8080/FortisBlueServices/", Address));
            AppDomain domain = AppDomain.CreateDomain("SchedulerService", null, new AppDomainSetup { ApplicationBase = folder, PrivateBinPath = "bin", ConfigurationFile = config });
            scheduler = (SchedulerServiceRun)domain.CreateInstanceAndUnwrap(typeof(SchedulerServiceRun).Assembly.FullName, typeof(SchedulerServiceRun).FullName);
            scheduler.Start();
            return domain;
        }

        /// <summary>
        /// The answer of the operation's JSON twin of the AdministrationService, as the admin pages call it.
        /// </summary>
        internal string PostJson(string operation, object request)
        {
            var body = new MemoryStream();
            new System.Runtime.Serialization.Json.DataContractJsonSerializer(request.GetType()).WriteObject(body, request);
            using (var client = new System.Net.WebClient())
            {
                client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(Address + "AdministrationService.svc/json/" + operation, System.Text.Encoding.UTF8.GetString(body.ToArray()));
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A group of the system database, with a member unless member is empty.
        /// </summary>
        public void AddGroup(Guid id, string name, Guid member)
        {
            Run("INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'Group', 0, GETUTCDATE(), GETUTCDATE())", id, name);
            if (member == Guid.Empty)
                return;
            foreach (string table in new[] { "FTBGroupMembership", "FTBFlatGroupMembership" })
                Run("INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)", id, member);
        }

        /// <summary>
        /// A user of the system database in the users group, signed in (its token).
        /// </summary>
        public string Member(string name)
        {
            Guid id = Guid.NewGuid();
            Run("INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'User', 0, GETUTCDATE(), GETUTCDATE())", id, name);
            foreach (string table in new[] { "FTBGroupMembership", "FTBFlatGroupMembership" })
                Run("INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)", UserGroupID, id);
            string token = Guid.NewGuid().ToString();
            SignIn(name, token, UserGroupID);
            return token;
        }

        /// <summary>
        /// A folder in the root folder, its storage the root's, under a security policy of its own
        /// that grants the group every right (without a group, under the default policy), both
        /// made as an administrator makes them.
        /// </summary>
        public DORLERIA.FortisBlue.DataContracts.Folder NewFolder(string name, Guid group)
        {
            Guid policy = DefaultPolicyID;
            if (group != Guid.Empty)
            {
                var all = new ObjectPermissions { UserID = group };
                foreach (var right in typeof(Permissions).GetProperties())
                    if (right.PropertyType == typeof(bool) && right.CanWrite)
                        right.SetValue(all, true);
                SecurityPolicyCreateResponse created = NewClient<IAdministrationService>("AdministrationService.svc").SecurityPolicyCreate(new SecurityPolicyCreateRequest
                    { UserInfo = Session(UserName, Token), Policy = new SecurityPolicy { Name = name, Description = "", Permissions = new[] { all } } });
                Assert.True(created.ResultInfo.ResultCode == "0", created.ResultInfo.ResultMessage + " " + created.ResultInfo.ResultDetail);
                policy = created.Policy.ID;
            }
            IDocumentService documents = NewClient<IDocumentService>("DocumentService.svc");
            Guid root = documents.FolderGetList(new FolderGetListRequest { UserInfo = Session(UserName, Token), DatabaseId = DatabaseID }).Folders[0].ID;
            FolderCreateResponse folder = documents.FolderCreate(new FolderCreateRequest { UserInfo = Session(UserName, Token), DatabaseID = DatabaseID, ParentFolderID = root,
                FolderInfo = new DORLERIA.FortisBlue.DataContracts.Folder { Name = name, Description = "", SecurityPolicyID = policy, StorageLocationIsInherited = true } });
            Assert.True(folder.ResultInfo.ResultCode == "0" && folder.ResultInfo.ResultMessage == "Success", folder.ResultInfo.ResultMessage + " " + folder.ResultInfo.ResultDetail);
            return folder.FolderInfo;
        }

        /// <summary>
        /// The token a sign-in of the user from 127.0.0.1 leaves in the system database.
        /// </summary>
        public void SignIn(string userName, string token, Guid group)
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string session = Convert.ToBase64String(new SHA1CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + userName)));
            helper.ExecuteNonQuery(Connection, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", token), helper.GetParameter("@productid", "Base Client"),
                helper.GetParameter("@sessionid", session), helper.GetParameter("@username", userName),
                helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", group.ToString()));
        }

        /// <summary>
        /// Runs SQL on the system database through the provider, with values @p0, @p1 ...
        /// </summary>
        public void Run(string sql, params object[] values)
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            IDataParameter[] parameters = new IDataParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
                parameters[i] = helper.GetParameter("@p" + i, values[i]);
            helper.ExecuteNonQuery(Connection, CommandType.Text, sql, parameters);
        }

        public DORLERIA.FortisBlue.DataContracts.UserInfo Session(string userName, string token)
        {
            return new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = userName, AuthenticationToken = token, IPAddress = "127.0.0.1", ProductID = "Base Client" };
        }

        public OwnDatabaseHost Host { get { return host; } }

        public T NewClient<T>(string service)
        {
            return new ChannelFactory<T>(new BasicHttpBinding { MaxReceivedMessageSize = 104857600 }, new EndpointAddress(Address + service)).CreateChannel();
        }

        public void Dispose()
        {
            host.Close();
            Npgsql.NpgsqlConnection.ClearAllPools();
            database.Dispose();
        }
    }

    public class OwnDatabaseHost : MarshalByRefObject
    {
        ServiceHost admin;
        ServiceHost documents;
        ServiceHost rendition;

        // The assemblies that the services load from here on are not shadow-copied: their native
        // stand-ins (the rendition engine's, kernel32's) lie beside them in bin/, where Mono looks
        // for them (the site finds them through LD_LIBRARY_PATH, run/services.sh). The hosts open in a
        // method of their own, so that their types load after the setting.
        public void Open(string address)
        {
            AppDomain.CurrentDomain.SetShadowCopyPath(AppDomain.CurrentDomain.BaseDirectory);
            OpenHosts(address);
        }

        void OpenHosts(string address)
        {
            rendition = new ServiceHost(typeof(DORLERIA.FortisBlue.Services.RenditionService.Service1), new Uri(address + "RenditionService/"));
            rendition.AddServiceEndpoint(typeof(DORLERIA.FortisBlue.Services.RenditionService.IService1), new BasicHttpBinding(), "");
            rendition.Open();
            admin = new ServiceHost(typeof(AdministrationService), new Uri(address + "AdministrationService.svc"));
            admin.Open();
            documents = new ServiceHost(typeof(DocumentService), new Uri(address + "DocumentService.svc"));
            documents.Open();
        }

        // As the site does: a host opens on the thread of its first request, and that thread
        // serves later requests, here calls of one operation with the session's token.
        public string[] OpenAndServe(string address, string userName, string token, Guid databaseID, int calls)
        {
            ServiceHost site = new ServiceHost(typeof(DocumentService), new Uri(address));
            site.Open();
            string[] codes = new string[calls];
            for (int i = 0; i < calls; i++)
                codes[i] = new DocumentService().FolderGetList(new FolderGetListRequest { UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = userName, AuthenticationToken = token, IPAddress = "127.0.0.1", ProductID = "Base Client" }, DatabaseId = databaseID }).ResultInfo.ResultCode;
            site.Close();
            return codes;
        }

        public void Close()
        {
            admin.Close();
            documents.Close();
            rendition.Close();
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    [CollectionDefinition("OwnDatabase")]
    public class OwnDatabaseCollection : ICollectionFixture<OwnDatabase>
    {
    }
}

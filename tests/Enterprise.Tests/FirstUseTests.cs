using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using DORLERIA.FortisBlue.ServiceModel.Connector;
using Xunit;
using Process = System.Diagnostics.Process;
using Session = DORLERIA.FortisBlue.DataContracts.UserInfo;

namespace Enterprise.Tests
{
    /// <summary>
    /// First use of the site as shipped: its web.config with only the run folder and the database
    /// port put in, a fresh system database of run/db.sh (its own: first use writes its users) and
    /// the directory of run/ldap.sh with run/fortis.ldif, as run/services.sh starts them.
    /// </summary>
    public class FirstUseTests : IDisposable
    {
        const string UserName = ShippedDirectory.Administrator;
        readonly string folder = TestPaths.NewFolder();
        readonly TestDatabase database = new TestDatabase(true);
        readonly ShippedDirectory directory = new ShippedDirectory();
        readonly AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
        readonly AppDomainSetup site = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
        AdministrationServiceHost host;

        public FirstUseTests()
        {
            string port = database.ConnectionString.Substring(database.ConnectionString.IndexOf("Port=") + 5).Split(';')[0];
            foreach (string sub in new[] { "files", "log", "license", "export" })
                Directory.CreateDirectory(Path.Combine(folder, sub));
            site.ConfigurationFile = Path.Combine(folder, "web.config");
            File.WriteAllText(site.ConfigurationFile, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", folder).Replace("Port=55432", "Port=" + port));
        }

        // What Setup.aspx calls.
        static void Setup()
        {
            new AdminServiceOperations().SetupDatabasesForFirstUse();
        }

        DataTable Rows(string sql)
        {
            return helper.ExecuteDataset(database.ConnectionString, CommandType.Text, sql).Tables[0];
        }

        // The site's AdministrationService, in an application domain of the site's configuration
        // (it stays loaded, as the Setup domain does: Mono 6.8 now and then aborts a later test
        // when it is unloaded).
        IAdministrationService Open()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FortisBlueServices/AdministrationService.svc";
            listener.Stop();
            AppDomain domain = AppDomain.CreateDomain("AdministrationService", null, site);
            host = (AdministrationServiceHost)domain.CreateInstanceAndUnwrap(typeof(AdministrationServiceHost).Assembly.FullName, typeof(AdministrationServiceHost).FullName);
            host.Open(address);
            return new ChannelFactory<IAdministrationService>(new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();
        }

        // The administrator's session, its token as a sign-in leaves it.
        Session SignIn()
        {
            string token = Guid.NewGuid().ToString();
            string session = Convert.ToBase64String(new SHA1CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + UserName)));
            helper.ExecuteNonQuery(database.ConnectionString, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", token), helper.GetParameter("@productid", "Base Client"), helper.GetParameter("@sessionid", session),
                helper.GetParameter("@username", UserName), helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", Guid.Empty.ToString()));
            return new Session { UserName = UserName, AuthenticationToken = token, IPAddress = "127.0.0.1", ProductID = "Base Client" };
        }

        [Fact]
        public void FirstUseBringsTheDirectoryInAndTheInboxDatabaseAnswers()
        {
            // Setup.aspx's request; first use writes RefreshUsersOnStartup "No" into web.config,
            // and the site starts again on the changed file.
            // (The domain stays loaded: Mono 6.8 aborts when it unloads it.)
            AppDomain.CreateDomain("Setup", null, site).DoCallBack(Setup);
            DataTable users = Rows("SELECT [UserID], [DomainUserName], [UserType] FROM [FTBUser]");
            Assert.Equal(new[] { "EVERYONE\\EVERYONE", "FORTIS\\fortisadmin", "FORTIS\\FORTISBLUEADMINS", "FORTIS\\FORTISBLUEUSERS", "SYSTEM\\SYSTEM" },
                Array.ConvertAll(users.Select("", "DomainUserName"), r => (string)r["DomainUserName"]));
            Guid admins = (Guid)users.Select("DomainUserName = 'FORTIS\\FORTISBLUEADMINS'")[0]["UserID"];
            Guid members = (Guid)users.Select("DomainUserName = 'FORTIS\\FORTISBLUEUSERS'")[0]["UserID"];
            // the inbox and auditing databases get the directory's groups and the default server
            foreach (DataRow row in Rows("SELECT [DBUser], [DBAdmin], [SvrName] FROM [FTBSysDatabase]").Rows)
            {
                Assert.Equal(members, row["DBUser"]);
                Assert.Equal(admins, row["DBAdmin"]);
                Assert.StartsWith("127.0.0.1;Port=", (string)row["SvrName"]);
            }

            Assert.Contains("<add key=\"RefreshUsersOnStartup\" value=\"No\" />", File.ReadAllText(site.ConfigurationFile));
            IAdministrationService client = Open();
            // The directory takes the password (a wrong one answers 1); the seat count reads the
            // licence, and there is none: no session begins.
            Session signIn = new Session { UserName = UserName, Password = ShippedDirectory.Password, IPAddress = "127.0.0.1", ProductID = "Base Client" };
            Assert.Equal("501", client.DatabaseAdminGetList(new DatabaseAdminGetListRequest { UserInfo = signIn }).ResultInfo.ResultCode);
            Assert.Equal(0, Rows("SELECT * FROM [FTBAuthentication]").Rows.Count);

            // Behind the licence check: the administrator's token, as a sign-in leaves it. The
            // administrator's database list reads the licence (LicenseManager.IsExpressInstall),
            // and there is none; the inbox database's top level answers the inbox calls.
            Session user = SignIn();
            DatabaseAdminGetListResponse databases = client.DatabaseAdminGetList(new DatabaseAdminGetListRequest { UserInfo = user });
            Assert.Equal("501", databases.ResultInfo.ResultCode);

            InboxCreateResponse created = client.InboxCreate(new InboxCreateRequest { UserInfo = user, InboxInfo = new Inbox { Name = "Scans", Description = "" } });
            Assert.Equal("0", created.ResultInfo.ResultCode);
            InboxesGetListResponse inboxes = client.InboxGetList(new InboxesGetListRequest { UserInfo = user });
            Assert.Equal("0", inboxes.ResultInfo.ResultCode);
            Assert.Contains(inboxes.Inboxes, i => i.ID == created.InboxInfo.ID && i.Name == "Scans");
        }

        // A group of two members nested in the users group: first use brings it in; each member,
        // stored without an account level, reads back, and its groups name the nested group; no
        // user has left the directory, and the deleted users are an empty list.
        [Fact]
        public void FirstUseBringsInAGroupNestedInTheUsersGroup()
        {
            string ldif = Path.Combine(folder, "nested.ldif"), uri = Environment.GetEnvironmentVariable("LDAPURI");
            File.WriteAllText(ldif, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "run", "fortis.ldif")).Replace("TgQAAA==\n", "TgQAAA==\nmember: cn=team,dc=fortis,dc=local\n") +
                "\ndn: cn=team,dc=fortis,dc=local\nobjectClass: group\ncn: team\nsAMAccountName: team\nobjectCategory: group\nobjectSid:: AQUAAAAAAAUVAAAA3PTcO4M9K0aCi6YoUAQAAA==\n" +
                "member: cn=erin,dc=fortis,dc=local\nmember: cn=frank,dc=fortis,dc=local\n" + Person("erin", "UQQ") + Person("frank", "UgQ"));
            int port = ShippedDirectory.Ldap("start", Path.Combine(folder, "ldap"), ldif);
            try
            {
                Environment.SetEnvironmentVariable("LDAPURI", "ldap://127.0.0.1:" + port);
                AppDomain.CreateDomain("Setup", null, site).DoCallBack(Setup);
                IAdministrationService client = Open();
                foreach (string name in new[] { "FORTIS\\erin", "FORTIS\\frank" })
                {
                    UserGetResponse read = client.UserGet(new UserGetRequest { UserInfo = SignIn(), UserName = name });
                    Assert.Equal("0", read.ResultInfo.ResultCode);
                    GroupNamesOfUserGetResponse groups = client.GroupNamesOfUserGet(new GroupNamesOfUserGetRequest { UserInfo = SignIn(), UserID = read.User.ID });
                    Assert.Equal(new[] { "Everyone", "team" }, Array.ConvertAll(groups.Groups, g => g.Name).OrderBy(n => n));
                }
                DeletedUsersGetResponse deleted = client.DeletedUsersGet(new DeletedUsersGetRequest { UserInfo = SignIn() });
                Assert.Equal("0", deleted.ResultInfo.ResultCode);
                Assert.Empty(deleted.DeletedUsers);
            }
            finally
            {
                Environment.SetEnvironmentVariable("LDAPURI", uri);
                ShippedDirectory.Ldap("stop", Path.Combine(folder, "ldap"), null);
            }
        }

        static string Person(string name, string rid)
        {
            return "\ndn: cn=" + name + ",dc=fortis,dc=local\nobjectClass: user\ncn: " + name + "\nsn: " + name + "\nsAMAccountName: " + name +
                "\nobjectCategory: person\nobjectSid:: AQUAAAAAAAUVAAAA3PTcO4M9K0aCi6Yo" + rid + "AAA==\n";
        }

        public void Dispose()
        {
            if (host != null)
                host.Close();
            directory.Dispose();
            database.Dispose();
        }
    }
}

namespace Enterprise.Tests
{
    /// <summary>
    /// The directory that run/services.sh starts: run/ldap.sh with run/fortis.ldif, on a free port
    /// named by LDAPURI; one for the test host while a fixture holds it.
    /// </summary>
    public class ShippedDirectory : IDisposable
    {
        public const string Administrator = "FORTIS\\fortisadmin";
        public const string Password = "fortisadmin-pw";
        static readonly string folder = TestPaths.NewFolder();
        static int holders;

        public ShippedDirectory()
        {
            lock (folder)
            {
                if (holders++ > 0)
                    return;
                Environment.SetEnvironmentVariable("LDAPURI", "ldap://127.0.0.1:" + Ldap("start", folder, Path.Combine(TestDatabase.SourceRoot(), "run", "fortis.ldif")));
            }
        }

        public void Dispose()
        {
            lock (folder)
            {
                if (--holders == 0)
                    Ldap("stop", folder, null);
            }
        }

        // run/ldap.sh on a free port, with the directory's state in dir and its entries from ldif.
        public static int Ldap(string command, string dir, string ldif)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(TestDatabase.SourceRoot(), "run", "ldap.sh") + "\" " + command + " \"" + dir + "\" \"" + ldif + "\"");
            start.UseShellExecute = false;
            start.EnvironmentVariables["LDAP_PORT"] = port.ToString();
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, "run/ldap.sh " + command + " failed");
            }
            return port;
        }
    }
}

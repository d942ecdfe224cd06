using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.Services.Maintenance;
using DORLERIA.FortisBlue.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The maintenance service (019) configured by its App.config with the test's folders, users
    /// and addresses put in.
    /// </summary>
    [Collection("Database")]
    public class MaintenanceTests
    {
        readonly TestDatabase database;

        public MaintenanceTests(TestDatabase database)
        {
            this.database = database;
        }

        /// <summary>
        /// 019's App.config with the given appSettings values, the log file and, when given, the
        /// DocumentService address.
        /// </summary>
        static string Config(string folder, string log, string documentService, params string[] settings)
        {
            XDocument config = XDocument.Load(Path.Combine(TestDatabase.SourceRoot(), "019_DORLERIA", "App.config"));
            config.Root.Element("DORLERIA.Fortis.Log.Settings").Element("add").SetAttributeValue("value", log);
            for (int i = 0; i < settings.Length; i += 2)
                config.Root.Element("appSettings").Elements("add").Single(e => (string)e.Attribute("key") == settings[i]).SetAttributeValue("value", settings[i + 1]);
            if (documentService != null)
                config.Root.Element("system.serviceModel").Element("client").Elements("endpoint")
                    .Single(e => (string)e.Attribute("name") == "BasicHttpBinding_IDocumentService").SetAttributeValue("address", documentService);
            string file = Path.Combine(folder, "DORLERIA.FortisBlue.Services.Maintenance.exe.config");
            config.Save(file);
            return file;
        }

        // Started as the README starts it: the cleanup pass at its short interval removes the
        // upload cache's files older than deleteUploadCacheFilesInHours and keeps the newer ones.
        [Fact]
        public void CleanupPassRemovesOldUploadFilesAndKeepsNewerOnes()
        {
            string run = TestPaths.NewFolder();
            string upload = Path.Combine(run, "Upload");
            Directory.CreateDirectory(upload);
            Directory.CreateDirectory(Path.Combine(run, "RenditionCache"));
            string bin = Path.Combine(TestDatabase.SourceRoot(), "019_DORLERIA", "bin", "Debug");
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(run, Path.GetFileName(file)));
            Config(run, Path.Combine(run, "maintenance.log"), null,
                "interval", "0.02", "deleteUploadCacheFilesInHours", "2",
                "uploadPath", upload, "renditionCachePath", Path.Combine(run, "RenditionCache"));
            string old = Path.Combine(upload, "old.tif");
            string recent = Path.Combine(upload, "recent.tif");
            File.WriteAllText(old, "old");
            File.WriteAllText(recent, "recent");
            // Mono reads a file's creation time as the earlier of its change and write times.
            File.SetLastWriteTime(old, DateTime.Now.AddHours(-3));
            File.SetLastWriteTime(recent, DateTime.Now.AddHours(-1));

            Process.Start(new ProcessStartInfo("mono-service", "-l:service.lock -d:. DORLERIA.FortisBlue.Services.Maintenance.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = run,
            }).WaitForExit();
            try
            {
                for (int i = 0; i < 300 && File.Exists(old); i++)
                    Thread.Sleep(100);
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(recent));
            }
            finally
            {
                string lockFile = Path.Combine(run, "service.lock");
                if (File.Exists(lockFile))
                    Process.GetProcessById(int.Parse(File.ReadAllText(lockFile).Trim())).Kill();
            }
        }

        // The purge job signs in at the running DocumentService with the configured user and
        // its decrypted password. The password is right, but a new session needs the licence's
        // seat count and no licence is installed: the service answers with a fault and nothing
        // is purged.
        [Fact]
        public void PurgeJobSignsInAtTheServicesAndStopsAtTheLicence()
        {
            string run = TestPaths.NewFolder();
            string connection = database.ConnectionString;
            string port = connection.Substring(connection.IndexOf("Port=") + 5).Split(';')[0];
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FortisBlueServices/DocumentService.svc";
            listener.Stop();
            foreach (string sub in new[] { "files", "log", "license", "export" })
                Directory.CreateDirectory(Path.Combine(run, sub));
            string serviceConfig = Path.Combine(run, "DocumentService.config");
            File.WriteAllText(serviceConfig, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", run).Replace("Port=55432", "Port=" + port)
                .Replace("<add key=\"RefreshUsersOnStartup\" value=\"Yes\" />", "<add key=\"RefreshUsersOnStartup\" value=\"No\" />"));

            // A FortisBlue user with a salted password hash, as 016 keeps it.
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            Guid user = Guid.NewGuid();
            string name = "FORTIS\\MAINTENANCE" + user.ToString("N").Substring(0, 8);
            string salt = SHA256Encryption.GenerateSalt(16);
            helper.ExecuteNonQuery(connection, CommandType.Text,
                "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [Password], [Salt], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'User', 0, @p2, @p3, GETUTCDATE(), GETUTCDATE())",
                helper.GetParameter("@p0", user), helper.GetParameter("@p1", name),
                helper.GetParameter("@p2", SHA256Encryption.GenerateHash("maintenance-pw", salt)), helper.GetParameter("@p3", salt));

            AppDomain serviceDomain = AppDomain.CreateDomain("DocumentService", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = serviceConfig });
            AppDomain maintenanceDomain = AppDomain.CreateDomain("Maintenance", null,
                new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    ConfigurationFile = Config(run, Path.Combine(run, "log", "maintenance.log"), address,
                        "processServiceUserName", name, "processServiceUserPassword", EncryptionHelper.Encrypt("maintenance-pw"))
                });
            try
            {
                DocumentServiceHost host = (DocumentServiceHost)serviceDomain.CreateInstanceAndUnwrap(typeof(DocumentServiceHost).Assembly.FullName, typeof(DocumentServiceHost).FullName);
                host.Open(address);
                MaintenanceRunner maintenance = (MaintenanceRunner)maintenanceDomain.CreateInstanceAndUnwrap(typeof(MaintenanceRunner).Assembly.FullName, typeof(MaintenanceRunner).FullName);
                maintenance.Start();
                maintenance.Purge();
                maintenance.Stop();
                host.Close();

                string serviceLog = File.ReadAllText(Path.Combine(run, "log", "FortisBlueServices.log"));
                Assert.Contains("DatabaseGetList", serviceLog);
                Assert.Contains("FortisBlue.license", serviceLog);
                Assert.DoesNotContain("DatabasePurgeDocuments", serviceLog);
            }
            finally
            {
                AppDomain.Unload(maintenanceDomain);
                AppDomain.Unload(serviceDomain);
                helper.ExecuteNonQuery(connection, CommandType.Text, "DELETE FROM [FTBUser] WHERE [UserID] = @p0", helper.GetParameter("@p0", user));
            }
        }
    }

    /// <summary>
    /// PrivirexMaintenance in an application domain of its own: starts as the service control
    /// manager starts it and runs the purge job when the test asks.
    /// </summary>
    public class MaintenanceRunner : PrivirexMaintenance
    {
        public void Start()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            OnStart(new string[0]);
        }

        public void Purge()
        {
            DoPurgeMarkedAsDeletedDocuments();
        }

        public void Stop()
        {
            OnStop();
        }
    }
}

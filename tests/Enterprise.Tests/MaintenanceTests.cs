using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.Services.Maintenance;
using DORLERIA.FortisBlue.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// DocumentService (024 over 012) in a ServiceHost of its own application domain, configured
    /// by the site's web.config (033) with the run folder and the test database put in, and the
    /// directory of run/services.sh, whose administrator signs in. The domain stays loaded until
    /// the class's tests have run (Mono 6.8 crashes a host that starts another WCF domain after
    /// unloading this one).
    /// </summary>
    public class MaintenanceServiceFixture : IDisposable
    {
        public readonly string Run = TestPaths.NewFolder();
        public readonly string Address;
        readonly TestDatabase database = new TestDatabase();
        readonly ShippedDirectory directory = new ShippedDirectory();
        readonly AppDomain domain;
        readonly DocumentServiceHost host;

        public MaintenanceServiceFixture()
        {
            string connection = database.ConnectionString;
            string port = connection.Substring(connection.IndexOf("Port=") + 5).Split(';')[0];
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FortisBlueServices/DocumentService.svc";
            listener.Stop();
            foreach (string sub in new[] { "files", "log", "license", "export" })
                Directory.CreateDirectory(Path.Combine(Run, sub));
            string config = Path.Combine(Run, "DocumentService.config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", Run).Replace("Port=55432", "Port=" + port)
                .Replace("<add key=\"RefreshUsersOnStartup\" value=\"Yes\" />", "<add key=\"RefreshUsersOnStartup\" value=\"No\" />"));

            domain = AppDomain.CreateDomain("DocumentService", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            host = (DocumentServiceHost)domain.CreateInstanceAndUnwrap(typeof(DocumentServiceHost).Assembly.FullName, typeof(DocumentServiceHost).FullName);
            host.Open(Address);
        }

        public void Dispose()
        {
            host.Close();
            AppDomain.Unload(domain);
            directory.Dispose();
            database.Dispose();
        }
    }

    /// <summary>
    /// The maintenance service (019) configured by its App.config with the test's folders, users
    /// and addresses put in.
    /// </summary>
    [Collection("Database")]
    public class MaintenanceTests : IClassFixture<MaintenanceServiceFixture>
    {
        readonly MaintenanceServiceFixture service;

        public MaintenanceTests(MaintenanceServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// 019's App.config with the given appSettings values, the log file and, when given, the
        /// address of a client endpoint.
        /// </summary>
        static string Config(string folder, string log, string endpoint, string address, params string[] settings)
        {
            XDocument config = XDocument.Load(Path.Combine(TestDatabase.SourceRoot(), "019_DORLERIA", "App.config"));
            config.Root.Element("DORLERIA.Fortis.Log.Settings").Element("add").SetAttributeValue("value", log);
            for (int i = 0; i < settings.Length; i += 2)
                config.Root.Element("appSettings").Elements("add").Single(e => (string)e.Attribute("key") == settings[i]).SetAttributeValue("value", settings[i + 1]);
            if (address != null)
                config.Root.Element("system.serviceModel").Element("client").Elements("endpoint")
                    .Single(e => (string)e.Attribute("name") == endpoint).SetAttributeValue("address", address);
            string file = Path.Combine(folder, "DORLERIA.FortisBlue.Services.Maintenance.exe.config");
            config.Save(file);
            return file;
        }

        // Started as the README starts it: the cleanup pass at its short interval removes the
        // upload cache's files and the ad hoc output folders older than
        // deleteUploadCacheFilesInHours and keeps the newer files, and keeps a document's PRINT
        // folder in the rendition cache, however old.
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
            Config(run, Path.Combine(run, "maintenance.log"), null, null,
                "interval", "0.02", "deleteUploadCacheFilesInHours", "2",
                "uploadPath", upload, "renditionCachePath", Path.Combine(run, "RenditionCache"));
            string old = Path.Combine(upload, "old.tif");
            string recent = Path.Combine(upload, "recent.tif");
            File.WriteAllText(old, "old");
            File.WriteAllText(recent, "recent");
            // Mono reads a file's creation time as the earlier of its change and write times.
            File.SetLastWriteTime(old, DateTime.Now.AddHours(-3));
            File.SetLastWriteTime(recent, DateTime.Now.AddHours(-1));
            string print = Directory.CreateDirectory(Path.Combine(run, "RenditionCache", "db-1", "doc-1", "PRINT")).FullName;
            string adhoc = Directory.CreateDirectory(Path.Combine(run, "RenditionCache", "AdhocOutput", "job-1")).FullName;
            Directory.SetLastWriteTime(print, DateTime.Now.AddDays(-1));
            Directory.SetLastWriteTime(adhoc, DateTime.Now.AddHours(-3));

            Process.Start(new ProcessStartInfo("mono-service", "-l:service.lock -d:. DORLERIA.FortisBlue.Services.Maintenance.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = run,
            }).WaitForExit();
            try
            {
                for (int i = 0; i < 300 && (File.Exists(old) || Directory.Exists(adhoc)); i++)
                    Thread.Sleep(100);
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(recent));
                Assert.False(Directory.Exists(adhoc));
                Assert.True(Directory.Exists(print));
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
            AppDomain maintenanceDomain = AppDomain.CreateDomain("Maintenance", null,
                new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    ConfigurationFile = Config(service.Run, Path.Combine(service.Run, "log", "maintenance.log"), "BasicHttpBinding_IDocumentService", service.Address,
                        "processServiceUserName", ShippedDirectory.Administrator, "processServiceUserPassword", EncryptionHelper.Encrypt(ShippedDirectory.Password))
                });
            try
            {
                MaintenanceRunner maintenance = (MaintenanceRunner)maintenanceDomain.CreateInstanceAndUnwrap(typeof(MaintenanceRunner).Assembly.FullName, typeof(MaintenanceRunner).FullName);
                maintenance.Start();
                maintenance.Purge();
                maintenance.Stop();

                string serviceLog = File.ReadAllText(Path.Combine(service.Run, "log", "FortisBlueServices.log"));
                Assert.Contains("DatabaseGetList", serviceLog);
                Assert.Contains("FortisBlue.license", serviceLog);
                Assert.DoesNotContain("DatabasePurgeDocuments", serviceLog);
            }
            finally
            {
                AppDomain.Unload(maintenanceDomain);
            }
        }

        // The run-history retention job sends its request to the Webflow service (038),
        // which asks the AdministrationService whether the caller is an administrator; none
        // answers at its configured address, so it logs that and retains nothing.
        [Fact]
        public void RetentionJobReachesTheWebflowService()
        {
            string run = TestPaths.NewFolder();
            string settings = Path.Combine(run, "settings") + "/";
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/Webflow/WebflowService.svc";
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            string admin = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/FortisBlueServices/AdministrationService.svc";
            listener.Stop();
            silent.Stop();
            string webflowConfig = Path.Combine(run, "webflow.config");
            File.WriteAllText(webflowConfig, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
                "    <add key=\"WebflowSettingsBasePath\" value=\"" + settings + "\" />\n" +
                "  </appSettings>\n  <system.serviceModel>\n    <behaviors>\n      <serviceBehaviors>\n        <behavior name=\"\" />\n      </serviceBehaviors>\n    </behaviors>\n    <client>\n" +
                "      <endpoint name=\"BasicHttpBinding_IAdministrationService\" address=\"" + admin + "\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IAdministrationService\" />\n" +
                "    </client>\n  </system.serviceModel>\n</configuration>\n");

            AppDomain webflowDomain = AppDomain.CreateDomain("Webflow", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = webflowConfig });
            AppDomain maintenanceDomain = AppDomain.CreateDomain("Maintenance", null,
                new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    ConfigurationFile = Config(run, Path.Combine(run, "maintenance.log"), "BasicHttpBinding_IWebflowService", address + "/soap",
                        "processServiceUserName", "FORTIS\\ADMIN", "processServiceUserPassword", EncryptionHelper.Encrypt("admin-pw"))
                });
            try
            {
                WebflowServiceHost host = (WebflowServiceHost)webflowDomain.CreateInstanceAndUnwrap(typeof(WebflowServiceHost).Assembly.FullName, typeof(WebflowServiceHost).FullName);
                host.Open(address);
                MaintenanceRunner maintenance = (MaintenanceRunner)maintenanceDomain.CreateInstanceAndUnwrap(typeof(MaintenanceRunner).Assembly.FullName, typeof(MaintenanceRunner).FullName);
                maintenance.Start();
                maintenance.Retention();
                maintenance.Stop();
                host.Close();

                string log = File.ReadAllText(Directory.GetFiles(settings, "Webflow.log", SearchOption.AllDirectories).Single());
                Assert.Contains("IsFortisBlueAdminAuthenticated", log);
                Assert.Contains("AuthenticateAdminJSON", log);
                Assert.False(File.Exists(Path.Combine(run, "maintenance.log")));
            }
            finally
            {
                AppDomain.Unload(maintenanceDomain);
                AppDomain.Unload(webflowDomain);
            }
        }
    }

    /// <summary>
    /// The Webflow service (038) with the SOAP endpoint of its site.
    /// </summary>
    public class WebflowServiceHost : MarshalByRefObject
    {
        ServiceHost host;

        public void Open(string address)
        {
            host = new ServiceHost(typeof(WebflowServiceProxy.WebflowService), new Uri(address));
            host.AddServiceEndpoint(typeof(WebflowServiceProxy.IWebflowService), new BasicHttpBinding(), "soap");
            host.Open();
        }

        public void Close()
        {
            host.Close();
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

        public void Retention()
        {
            DoWorkflowRunHistoryRetention();
        }

        public void Stop()
        {
            OnStop();
        }
    }
}

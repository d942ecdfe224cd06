/*
 * Tests for the desktop and command-line utilities: each test writes a configuration into a fresh
 * temp folder, then runs a utility against it and checks what it leaves behind. The licence form
 * runs in a new application domain whose configuration is that file, and its shown values come
 * back through the domain's data. The task and upgrade utilities are copied beside a written
 * .exe.config and started under mono, then judged by exit code, log files and database rows.
 * RunTaskUtility is shared with TaskUtilityServiceTests, and both need an X display, which
 * XDisplayFixture sets up before any test of the class runs.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Windows.Forms;
using Customer_License_Utility;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue;
using DORLERIA.FortisBlue.DataContracts;
using Process = System.Diagnostics.Process;
using DORLERIA.FortisBlue.ServiceModel;
using DORLERIA.FortisBlue.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// An X display for the WinForms programs: the one the run has, else an Xvfb started for the tests.
    /// </summary>
    public class XDisplayFixture : IDisposable
    {
        /// <summary>
        /// Stays null when a display already existed, so Dispose kills only an Xvfb this fixture
        /// started.
        /// </summary>
        readonly Process xvfb;

        public XDisplayFixture()
        {
            // A display the run already has is reused and no Xvfb is started.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                return;
            // With -displayfd 1, Xvfb picks a free display number itself and writes it to its
            // standard output, which is redirected so the next line can read it.
            xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp -screen 0 1024x768x24")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until Xvfb has written the number, so the server is up before any
            // form opens; for example "99" becomes DISPLAY ":99", which later child processes
            // inherit.
            Environment.SetEnvironmentVariable("DISPLAY", ":" + xvfb.StandardOutput.ReadLine().Trim());
        }

        public void Dispose()
        {
            if (xvfb != null)
                xvfb.Kill();
        }
    }

    /// <summary>
    /// As a class fixture, one display serves every test of the class and goes away after the last
    /// one.
    /// </summary>
    public class UtilityTests : IClassFixture<XDisplayFixture>
    {
        // The utility reads LicenseFileLocation from the running program's configuration, so the
        // form opens in an application domain whose configuration names an empty temp folder.
        [Fact]
        public void LicenseUtilityOpensAndShowsNoInstalledLicenseWithoutLicenseFile()
        {
            // The configured license folder is never created, so the utility finds no licence file
            // there.
            string folder = TestPaths.NewFolder();
            string config = Path.Combine(folder, "license-utility.config");
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
                "    <add key=\"LicenseFileLocation\" value=\"" + Path.Combine(folder, "license") + "\" />\n  </appSettings>\n</configuration>\n");
            // The application base stays the test binaries folder so the utility's assemblies
            // still load; only the configuration file is swapped.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("LicenseUtility", null, setup);
            // OpenUpgradeForm runs inside the new domain and leaves its readings there as the
            // "shown" data, a string array that crosses back by serialization.
            domain.DoCallBack(OpenUpgradeForm);
            string[] shown = (string[])domain.GetData("shown");

            Assert.StartsWith("Customer License Utility - v", shown[0]);
            // The machine ID comes from the same LicenseManager call the form uses; both submit
            // buttons are expected to be disabled.
            Assert.Equal(new[] { LicenseManager.getMachineID().ToString(), "No License file has been selected", "Installed License",
                "Not Activated", "-", "-", "-", "False", "False" }, shown.Skip(1));
            // The folder must hold only the config afterwards, so opening the form created neither
            // a license file nor anything else.
            Assert.Equal(new[] { config }, Directory.GetFileSystemEntries(folder));
        }

        // The AdministrationService does not answer: the switch's error is logged and the
        // program still ends, with the exit code of a run that ended normally.
        [Fact]
        public void TaskUtilityLogsAnUnreachableServiceAndExits()
        {
            string folder = TestPaths.NewFolder();
            string log = Path.Combine(folder, "taskutility.log");
            // Port 0 makes the OS choose a free port; the listener is stopped right away, so
            // nothing answers at the built address.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FortisBlueServices/";
            listener.Stop();

            // Both endpoints point at the dead port, and the empty password still goes through
            // EncryptionHelper inside RunTaskUtility.
            RunTaskUtility(folder, address + "DocumentService.svc", address + "AdministrationService.svc", "admin", "", "/FULLTEXTID " + Guid.NewGuid());
            // The log path must match the LogFilePath that RunTaskUtility writes into the
            // .exe.config.
            Assert.Contains("EndpointNotFoundException", File.ReadAllText(log));
        }

        /// <summary>
        /// Runs a copy of the task utility with the given switches and an .exe.config naming the
        /// services and the account, and waits for it to end normally.
        /// </summary>
        internal static void RunTaskUtility(string folder, string documentService, string administrationService, string userName, string password, string switches)
        {
            string exe = Path.Combine(folder, "FortisBlue.TaskUtility.exe");
            // The program is copied so that its .exe.config can sit beside the copy; its
            // dependencies are found through MONO_PATH instead.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FortisBlue.TaskUtility.exe"), exe);
            // The log section points the utility's log into the folder, and the password is stored
            // encrypted, as the utility expects to read it. The endpoint names must stay as
            // written, since the utility's clients look them up by name.
            File.WriteAllText(exe + ".config", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
                "    <section name=\"DORLERIA.Fortis.Log.Settings\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />\n" +
                "  </configSections>\n  <DORLERIA.Fortis.Log.Settings>\n    <add key=\"LogFilePath\" value=\"" + Path.Combine(folder, "taskutility.log") + "\" />\n  </DORLERIA.Fortis.Log.Settings>\n" +
                "  <appSettings>\n    <add key=\"processUserName\" value=\"" + userName + "\" />\n" +
                "    <add key=\"processUserPassword\" value=\"" + EncryptionHelper.Encrypt(password) + "\" />\n  </appSettings>\n  <system.serviceModel>\n    <client>\n" +
                "      <endpoint address=\"" + documentService + "\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IDocumentService\" name=\"BasicHttpBinding_IDocumentService\" />\n" +
                "      <endpoint address=\"" + administrationService + "\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IAdministrationService\" name=\"BasicHttpBinding_IAdministrationService\" />\n" +
                "    </client>\n  </system.serviceModel>\n</configuration>\n");

            // The exe path is quoted in case the temp folder holds spaces; the switches are passed
            // on as written.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + switches) { UseShellExecute = false };
            start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            using (Process program = Process.Start(start))
            {
                // WaitForExit returns false after 60 seconds, and then the assertion fails.
                Assert.True(program.WaitForExit(60000));
                // Exit code 0 is required even when the run logged an error.
                Assert.Equal(0, program.ExitCode);
            }
        }

        static void OpenUpgradeForm()
        {
            using (Upgrade form = new Upgrade())
            {
                // DoEvents after Show lets the form's load handling fill its labels before they
                // are read.
                form.Show();
                Application.DoEvents();
                // Find searches nested controls as well; a missing name throws here because index
                // 0 of an empty array is read.
                Func<string, Control> find = name => form.Controls.Find(name, true)[0];
                // The order of these values must match the expected array in the test: title
                // first, then the labels, then both buttons' Enabled flags.
                AppDomain.CurrentDomain.SetData("shown", new[] { form.Text, find("labelMachineIDValue").Text, find("labelLicenseTypeValue").Text,
                    find("groupBoxActKey").Text, find("labelInstalledActivationKey").Text, find("labelInstalledSerial").Text,
                    find("labelInstalledSeatCount").Text, find("labelInstalledTime").Text,
                    find("buttonSubmitActivate").Enabled.ToString(), find("buttonSubmitAdd").Enabled.ToString() });
                form.Close();
            }
        }
    }
}

namespace Enterprise.Tests
{
    /// <summary>
    /// AdministrationService (024 over 012) in a ServiceHost of its own application domain, with
    /// the configuration that the caller made from the site's web.config.
    /// </summary>
    public class AdministrationServiceHost : MarshalByRefObject
    {
        /// <summary>
        /// Set only by Open, so Close must not be called before Open.
        /// </summary>
        ServiceHost host;

        public void Open(string address)
        {
            // The address becomes the base address; endpoints and behaviours come from the
            // configuration of the hosting domain.
            host = new ServiceHost(typeof(AdministrationService), new Uri(address));
            host.Open();
        }

        public void Close()
        {
            host.Close();
        }
    }

    /// <summary>
    /// Tests in the "Database" collection never run in parallel with each other, so they don't
    /// contend for the shared database.
    /// </summary>
    [Collection("Database")]
    public class TaskUtilityServiceTests : IClassFixture<OwnDatabase>, IClassFixture<XDisplayFixture>, IClassFixture<ShippedDirectory>
    {
        readonly OwnDatabase service;

        public TaskUtilityServiceTests(OwnDatabase service)
        {
            this.service = service;
        }

        // The utility signs in with its configured account and password, as the scheduler's
        // task runs it. Password sign-in takes a seat, which reads the product licence; the run
        // has no licence file, so the service refuses the sign-in, logs why, and the task does
        // not run.
        [Fact]
        public void TaskUtilityFullTextSwitchReachesTheServiceWhoseLicenceCheckStaysInForce()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            IAdministrationService admin = service.NewClient<IAdministrationService>("AdministrationService.svc");
            // The task is created through the service with the fixture's signed-in session, so the
            // service fills DateLastPerformed itself.
            FTReIndexTaskCreateResponse created = admin.FTReIndexTaskCreate(new FTReIndexTaskCreateRequest { UserInfo = service.Session(service.UserName, service.Token),
                IndexTaskInfo = new FullTextIndexInfo { FullTextIndexName = "Nightly", DatabaseID = service.DatabaseID, TypeID = Guid.Empty } });
            // A ResultCode of "0" means success; on failure the message and detail become the
            // assertion's text.
            Assert.True(created.ResultInfo.ResultCode == "0", created.ResultInfo.ResultMessage + " " + created.ResultInfo.ResultDetail);
            // Assert.Single with a predicate fails unless exactly one listed task is named
            // "Nightly".
            Guid task = Assert.Single(admin.FTReIndexTaskGetList(new FTReIndexTaskGetListRequest { UserInfo = service.Session(service.UserName, service.Token), DatabaseID = service.DatabaseID }).IndexTaskInfo, t => t.FullTextIndexName == "Nightly").TaskID;
            // The task's last run, which its creation sets, stays as it was.
            Func<object> lastRun = () => helper.ExecuteDataset(service.Connection, CommandType.Text, "SELECT [DateLastPerformed] FROM [FTBFullTextIndexTask] WHERE [TaskID] = @p0", helper.GetParameter("@p0", task)).Tables[0].Rows[0][0];
            // The value written at creation is kept for the final comparison.
            object before = lastRun();
            string log = Path.Combine(service.Folder, "log", "FortisBlueServices.log");
            // A fresh folder gives a fresh exe copy and config; the shipped administrator's real
            // password is used, so the refusal can only come from the licence check.
            UtilityTests.RunTaskUtility(TestPaths.NewFolder(), service.Address + "DocumentService.svc", service.Address + "AdministrationService.svc", ShippedDirectory.Administrator, ShippedDirectory.Password, "/FULLTEXTID " + task);
            // FullTextReIndex is one-way: the utility has ended before the service is done.
            for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Contains("FullTextReIndex")); i++)
                System.Threading.Thread.Sleep(200);
            // If the log never appeared within the 20 seconds of polling (100 tries of 200 ms),
            // this read throws instead of asserting.
            string logged = File.ReadAllText(log);
            Assert.Contains("FullTextReIndex", logged);
            // The request is logged as JSON, so the task id shows up inside the IndexTaskID
            // property.
            Assert.Contains("\"IndexTaskID\":\"" + task + "\"", logged);
            // The missing licence file's name shows up as the reason the sign-in was refused.
            Assert.Contains("FortisBlue.license", logged);
            // The plain password must not appear anywhere in the service log.
            Assert.DoesNotContain(ShippedDirectory.Password, logged);
            // An unchanged DateLastPerformed shows that the re-index never ran.
            Assert.Equal(before, lastRun());
        }
    }
}

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class UpgradeUtilityTests : IClassFixture<QueueFixture>
    {
        readonly QueueFixture fixture;

        public UpgradeUtilityTests(QueueFixture fixture)
        {
            this.fixture = fixture;
        }

        // The fixture's document database, made through DatabaseCreate, holds a process made
        // before active workflows (no ActiveProcess value), a process set inactive since, and a
        // type whose table was made with a UNIQUE constraint on a field column. The utility works
        // without a caller, with the site's settings, and no group of the database has it as a
        // member; it runs only the chosen step.
        [Fact]
        public void UpgradeUtilityActivatesOldProcessesAndRemovesUniqueConstraintsOfTypeTables()
        {
            string connection = fixture.DocumentConnection;
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            // A fixed container id that both test processes take as their parent.
            Guid root = new Guid("28755ae5-20ee-4e29-b11e-7e0e5189733a");
            Guid old = Guid.NewGuid();
            Guid stopped = Guid.NewGuid();
            Guid type = Guid.NewGuid();
            string table = "upgradetest" + type.ToString("N");
            // The fixture database may already hold this root, and inserting it a second time
            // would collide on its id.
            bool hadRoot = helper.ExecuteDataset(connection, CommandType.Text, "SELECT [ContainerID] FROM [FTBContainer] WHERE [ContainerID] = @p0", helper.GetParameter("@p0", root)).Tables[0].Rows.Count > 0;
            // @p1 fills both TypeID and OwnerID; @p4 is ActiveProcess, where NULL stands for a
            // process made before that column existed.
            string insert = "INSERT INTO [FTBContainer] ([ContainerID], [TypeID], [ParentID], [OwnerID], [Attributes], [MarkedAsDeleted], [Name], [DateCreated], [DateModified], [Description], [ActiveProcess]) VALUES (@p0, @p1, @p2, @p1, 0, false, @p3, now(), now(), '', @p4)";
            if (!hadRoot)
                Run(helper, connection, insert, root, Guid.Empty, Guid.Empty, "Root Process", DBNull.Value);
            Run(helper, connection, insert, old, Guid.Empty, root, "Old process", DBNull.Value);
            Run(helper, connection, insert, stopped, Guid.Empty, root, "Stopped process", false);
            // The type row goes through fixture.Connection, not the document connection, while its
            // table is created in the document database.
            Run(helper, fixture.Connection, "INSERT INTO [FTBType] ([TypeID], [ParentTypeID], [Name], [TableName], [ViewName], [Attributes], [DateCreated], [DateModified], [Description]) VALUES (@p0, @p1, @p2, @p2, @p2, 0, now(), now(), '')", type, Guid.Empty, table);
            // The type's name, table name and view name all take the lowercase name "upgradetest"
            // plus 32 hex digits.
            Run(helper, connection, "CREATE TABLE " + table + " (VersionID uuid NOT NULL, InvoiceNumber varchar UNIQUE, PRIMARY KEY (VersionID))");

            string folder = TestPaths.NewFolder();
            string log = Path.Combine(folder, "UpgradeUtility.log");
            string exe = Path.Combine(folder, "FortisBlue.UpgradeUtility.exe");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FortisBlue.UpgradeUtility.exe"), exe);
            File.WriteAllText(exe + ".config", File.ReadAllText(fixture.Config).Replace(Path.Combine(fixture.Folder, "log", "FortisBlueServices.log"), log));
            // Only the step asked for runs: the unique constraint stays until REMOVEUNIQUE.
            foreach (string step in new[] { "UPGRADEPROCESSES", "REMOVEUNIQUE" })
            {
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + step) { UseShellExecute = false };
                start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
                using (Process program = Process.Start(start))
                {
                    Assert.True(program.WaitForExit(120000));
                    Assert.Equal(0, program.ExitCode);
                }
                // A missing log file means nothing was logged; if one exists, its text becomes the
                // failure message.
                Assert.False(File.Exists(log), File.Exists(log) ? File.ReadAllText(log) : "");
                DataSet constraints = helper.ExecuteDataset(connection, CommandType.Text, "SELECT [constraint_type] FROM [information_schema].[table_constraints] WHERE [table_name] = @p0",
                    helper.GetParameter("@p0", table));
                Assert.Contains("PRIMARY KEY", constraints.Tables[0].Rows.Cast<DataRow>().Select(r => r[0]));
                // After UPGRADEPROCESSES the UNIQUE constraint must still be there; after
                // REMOVEUNIQUE it must be gone, while the primary key stays both times.
                Assert.Equal(step == "UPGRADEPROCESSES", constraints.Tables[0].Rows.Cast<DataRow>().Select(r => r[0]).Contains("UNIQUE"));
            }

            // Ordering by name puts "Old process" before "Stopped process", which fixes the order
            // in the expected array.
            DataSet processes = helper.ExecuteDataset(connection, CommandType.Text, "SELECT [ContainerID], [ActiveProcess] FROM [FTBContainer] WHERE [ContainerID] IN (@p0, @p1) ORDER BY [Name]",
                helper.GetParameter("@p0", old), helper.GetParameter("@p1", stopped));
            // The NULL ActiveProcess becomes true, while the explicit false stays false.
            Assert.Equal(new object[] { old, true, stopped, false }, processes.Tables[0].Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
        }

        static void Run(AdoHelper helper, string connection, string sql, params object[] values)
        {
            IDataParameter[] parameters = new IDataParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
                parameters[i] = helper.GetParameter("@p" + i, values[i]);
            helper.ExecuteNonQuery(connection, CommandType.Text, sql, parameters);
        }
    }
}

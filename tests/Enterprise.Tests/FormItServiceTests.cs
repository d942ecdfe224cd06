using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text.RegularExpressions;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.Util;
using FormItWindowsService;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class FormItServiceTests : IClassFixture<OwnDatabase>, IClassFixture<ShippedDirectory>, IDisposable
    {
        readonly OwnDatabase service;
        readonly AppDomain domain;

        // 007 in an application domain whose configuration names a temp folder for its settings
        // and data, and the DocumentService of the fixture (its own database) as its FortisBlue.
        public FormItServiceTests(OwnDatabase service)
        {
            this.service = service;
            string folder = TestPaths.NewFolder() + "/";
            string config = Path.Combine(folder, "formit.config");
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
                "    <add key=\"FormItSettingsBasePath\" value=\"" + folder + "\" />\n" +
                "    <add key=\"FormItDataBasePath\" value=\"" + folder + "\" />\n" +
                "    <add key=\"FortisInstallType\" value=\"blue\" />\n" +
                "    <add key=\"IgnoreDateFields\" value=\"\" />\n" +
                "  </appSettings>\n  <system.serviceModel>\n    <client>\n" +
                "      <endpoint name=\"BasicHttpBinding_IDocumentService\" address=\"" + service.Address + "DocumentService.svc\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IDocumentService\" />\n" +
                "      <endpoint name=\"BasicHttpBinding_IAdministrationService\" address=\"" + service.Address + "AdministrationService.svc\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IAdministrationService\" />\n" +
                "    </client>\n  </system.serviceModel>\n</configuration>\n");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            domain = AppDomain.CreateDomain("FormItService", null, setup);
            domain.SetData("token", service.Token);
            domain.SetData("sessionuser", service.UserName);
            domain.SetData("database", service.DatabaseID.ToString());
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
        }

        // One web form "Intake" whose submissions fill intake.pdf and go to FortisBlue as documents of
        // a type with a field "Name" taken from the form's FirstName; one submission waiting.
        static string Configure(string folderID, string typeID)
        {
            Settings settings = new Settings();
            settings.MakeFormItDirectories();
            settings.SetGeneralValue("FortisUser", ShippedDirectory.Administrator);
            settings.SetGeneralValue("FortisPassword", ShippedDirectory.Password);
            settings.SetServiceValue("RestartServiceApplySettings", "true");
            settings.SetServiceValue("ReprocessFormSubmission", "false");
            settings.SetServiceValue("PollingInterval", "1");
            string template = Guid.NewGuid().ToString();
            settings.SetTemplateValue(template, "Name", "Intake");
            settings.SetTemplateValue(template, "File", "intake.pdf");
            FormItTests.MakeTemplate(settings.GetBaseDataDirectory() + "\\Data\\Templates\\intake.pdf", "FirstName");
            string form = Guid.NewGuid().ToString();
            foreach (string[] value in new[] { new[] { "Name", "Intake PDF" }, new[] { "WebForm", "Intake" }, new[] { "TemplateGUID", template },
                new[] { "FortisAction", "Index" }, new[] { "DatabaseGUID", (string)AppDomain.CurrentDomain.GetData("database") },
                new[] { "DocTypeGUID", typeID }, new[] { "StartFolderGUID", folderID }, new[] { "FieldMapping", "Name*|*1*|*FirstName" },
                new[] { "CleanOutput", "false" } })
            {
                settings.SetFormSubmissionValue(form, value[0], value[1]);
            }
            string submission = Guid.NewGuid().ToString();
            string data = settings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\Intake\\" + submission;
            Directory.CreateDirectory(data);
            File.WriteAllText(data + "\\" + submission + ".xml", "<ns:form xmlns:ns=\"urn:formit\"><FirstName>Ada</FirstName></ns:form>");
            return submission;
        }

        static string[] Folders(string name)
        {
            Settings settings = new Settings();
            return Directory.GetDirectories(settings.GetBaseDataDirectory() + "\\Data\\" + name + "\\Intake");
        }

        static string Log()
        {
            Settings settings = new Settings();
            string text = "";
            foreach (string file in Directory.GetFiles(settings.GetBaseDataDirectory() + "\\Data\\Logs"))
                text += File.ReadAllText(file);
            return text;
        }

        // The start, as the service host calls it: it logs in to FortisBlue with the configured user.
        static void Start()
        {
            string submission = Configure(Guid.NewGuid().ToString(), Guid.NewGuid().ToString());
            WindowsService service = new WindowsService();
            typeof(WindowsService).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { new string[0] });
            AppDomain.CurrentDomain.SetData("items", new[] { WindowsService.semaOneAtATime.WaitOne(0).ToString(), service.TimerProcessEvent.Enabled.ToString(),
                Folders("Web Form Data")[0].EndsWith(submission).ToString(), Log() });
        }

        [Fact]
        public void StartStopsAtTheLicenceCheckOfItsLogin()
        {
            domain.DoCallBack(Start);
            string[] items = (string[])domain.GetData("items");
            // No poll runs: the gates stay shut, the timer off, the submission where it was.
            Assert.Equal(new[] { "False", "False", "True" }, new ArraySegment<string>(items, 0, 3));
            // The login is refused before the FormIt licence is asked: the server counts the seats
            // of the product licence, and there is none.
            Assert.Contains("Logging into Fortis.", items[3]);
            Assert.DoesNotContain("Validating FormIt Registration", items[3]);
            string server = File.ReadAllText(Path.Combine(service.Folder, "log", "FortisBlueServices.log"));
            Assert.Contains("Authentication.SetNewToken", server);
        }

        static void SetField(WindowsService service, string name, object value)
        {
            typeof(WindowsService).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, value);
        }

        // A poll of a service that has started: the session is one already signed in (the
        // fixture's token), the databases are what the start caches through FormIt's own service.
        static void Poll()
        {
            Poll(Configure(Guid.NewGuid().ToString(), Guid.NewGuid().ToString()), null);
        }

        static void Poll(string submission, DORLERIA.FortisBlue.DataContracts.DatabaseInfo[] databases)
        {
            Settings settings = new Settings();
            UserInfo session = new UserInfo { UserName = (string)AppDomain.CurrentDomain.GetData("sessionuser"), AuthenticationToken = (string)AppDomain.CurrentDomain.GetData("token"), IPAddress = "127.0.0.1", ProductID = "Base Client" };
            WindowsService service = new WindowsService();
            SetField(service, "strInstallType", "blue");
            SetField(service, "strLogPath", settings.GetBaseDataDirectory() + "\\Data\\Logs\\");
            SetField(service, "bLoadFormsEachPoll", true);
            SetField(service, "uiUserInfo", session);
            SetField(service, "riResultInfo", new ResultInfo { ResultCode = "0" });
            SetField(service, "dbiDatabases", databases ?? WindowsService.wsFormItWebService.FormItAdminCacheSettingsJSON(new FormItAdminCacheSettingsJSONRequest { FortisInstallType = "blue", UserInfo = session, AlreadyAuthenticated = true }).Databases);
            WindowsService.semaOneAtATime.Release();
            typeof(WindowsService).GetMethod("TimerProcessEvent_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { null, null });
            string[] failed = Folders("Processing Errors");
            AppDomain.CurrentDomain.SetData("items", new[] { Folders("Web Form Data").Length.ToString(), failed.Length == 1 && failed[0].EndsWith(submission) ? "failed" : "", Log() });
        }

        [Fact]
        public void PollSetsAsideASubmissionWhoseDocumentTypeFortisBlueLacks()
        {
            domain.DoCallBack(Poll);
            string[] items = (string[])domain.GetData("items");
            // The submission is taken, its form filled, then set aside: the type it names is not
            // among the cached databases' types (this FortisBlue has none: a type is added only
            // within the product licence's type limit).
            Assert.Equal(new[] { "0", "failed" }, new ArraySegment<string>(items, 0, 2));
            Assert.Contains("Field Mapping: Setting Field - FirstName    Value - Ada", items[2]);
            Assert.Contains("Add to FortisBlue: Count not find configured Document Type.", items[2]);
        }

        // A form whose documents go under "Clients" below a start folder that FortisBlue does not
        // have, in a database with folders (the type as the cache would list it).
        static void PollIntoAMissingFolder()
        {
            string type = Guid.NewGuid().ToString();
            string submission = Configure(Guid.NewGuid().ToString(), type);
            Settings settings = new Settings();
            settings.SetFormSubmissionValue(((FormSubmissionSettings)settings.GetAllFormSubmissions("")[0]).strGUID, "AdditionalFolderPath", "Clients");
            Poll(submission, new[] { new DORLERIA.FortisBlue.DataContracts.DatabaseInfo(new Guid((string)AppDomain.CurrentDomain.GetData("database")), "Forms", "", 0, 1)
                { TypeInfos = new[] { new DORLERIA.FortisBlue.DataContracts.TypeInfo { ID = new Guid(type), Name = "Intake" } } } });
        }

        [Fact]
        public void PollSendsNothingWhenItsFolderPathIsNotFound()
        {
            domain.DoCallBack(PollIntoAMissingFolder);
            string[] items = (string[])domain.GetData("items");
            // The submission is set aside, and no document is imported into another folder.
            Assert.Equal(new[] { "0", "failed" }, new ArraySegment<string>(items, 0, 2));
            Assert.Contains("Add to FortisBlue: Error getting folder path.", items[2]);
            Assert.DoesNotContain("Operation Name: Import", items[2]);
        }

        // A poll of a started service of a standalone install: nothing goes to FortisBlue.
        static void StandalonePoll()
        {
            Settings settings = new Settings();
            WindowsService service = new WindowsService();
            SetField(service, "strLogPath", settings.GetBaseDataDirectory() + "\\Data\\Logs\\");
            SetField(service, "bLoadFormsEachPoll", true);
            SetField(service, "riResultInfo", new ResultInfo { ResultCode = "0" });
            WindowsService.semaOneAtATime.Release();
            typeof(WindowsService).GetMethod("TimerProcessEvent_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { null, null });
        }

        // A keep-alive tick of a started service of a standalone install: its login was checked
        // against its own users, and FortisBlue knows no such session.
        static void StandaloneKeepAlive()
        {
            Settings settings = new Settings();
            WindowsService service = new WindowsService();
            SetField(service, "strInstallType", "fortis");
            SetField(service, "strLogPath", settings.GetBaseDataDirectory() + "\\Data\\Logs\\");
            SetField(service, "uiUserInfo", new UserInfo { UserName = "admin", Password = "admin", AuthenticationToken = settings.EncryptString("admin") });
            SetField(service, "riResultInfo", new ResultInfo { ResultCode = "0" });
            WindowsService.semaAuthentication.Release();
            typeof(WindowsService).GetMethod("TimerKeepAuthenticated_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { null, null });
            AppDomain.CurrentDomain.SetData("items", new[] { ((ResultInfo)typeof(WindowsService).GetField("riResultInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service)).ResultCode });
        }

        [Fact]
        public void AKeepAliveOfAStandaloneInstallLeavesItsLoginAsItIs()
        {
            domain.DoCallBack(StandaloneKeepAlive);
            // The next poll still processes.
            Assert.Equal(new[] { "0" }, (string[])domain.GetData("items"));
        }

        // The form's template setting is gone, so no form is made.
        static void PollWithoutTemplate()
        {
            string submission = Configure(Guid.NewGuid().ToString(), Guid.NewGuid().ToString());
            Settings settings = new Settings();
            foreach (TemplateSettings template in settings.GetAllTemplates(""))
                settings.DeleteTemplate(template.strGUID);
            StandalonePoll();
            string failed = settings.GetBaseDataDirectory() + "\\Data\\Processing Errors\\Intake\\" + submission;
            AppDomain.CurrentDomain.SetData("items", new[] { Directory.Exists(failed) && Directory.GetFiles(failed, submission + "-&-*.xml").Length == 1 ? "failed" : "", Log() });
        }

        [Fact]
        public void PollSetsAsideASubmissionWhoseFormIsNotMade()
        {
            domain.DoCallBack(PollWithoutTemplate);
            string[] items = (string[])domain.GetData("items");
            Assert.Contains("Failed to create form", items[1]);
            Assert.Equal("failed", items[0]);
        }

        // A submission of a web form that no form setting names.
        static void PollWithoutFormSetting()
        {
            Settings settings = new Settings();
            settings.MakeFormItDirectories();
            string submission = Guid.NewGuid().ToString();
            string data = settings.GetBaseDataDirectory() + "\\Data\\Web Form Data\\Survey\\" + submission;
            Directory.CreateDirectory(data);
            File.WriteAllText(data + "\\" + submission + ".xml", "<ns:form xmlns:ns=\"urn:formit\"><FirstName>Ada</FirstName></ns:form>");
            StandalonePoll();
            AppDomain.CurrentDomain.SetData("items", new[] { File.Exists(data + "\\" + submission + ".xml").ToString() });
        }

        [Fact]
        public void PollKeepsASubmissionThatNoFormSettingNames()
        {
            domain.DoCallBack(PollWithoutFormSetting);
            // It waits in Web Form Data, its data with it.
            Assert.Equal(new[] { "True" }, (string[])domain.GetData("items"));
        }

        // A configured service whose FortisBlue services cannot be reached: the start logs in
        // first, and stops there, before the FormIt licence check; no poll runs.
        static void StartWithoutFortisBlue()
        {
            Settings settings = new Settings();
            settings.SetGeneralValue("FortisUser", "formit");
            settings.SetGeneralValue("FortisPassword", "secret");
            settings.SetServiceValue("RestartServiceApplySettings", "true");
            settings.SetServiceValue("PollingInterval", "1");
            WindowsService service = new WindowsService();
            string error = "";
            try
            {
                typeof(WindowsService).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { new string[0] });
            }
            catch (TargetInvocationException e)
            {
                error = e.InnerException.GetType().Name;
            }
            AppDomain.CurrentDomain.SetData("items", new[] { error, WindowsService.semaOneAtATime.WaitOne(0).ToString(), service.TimerProcessEvent.Enabled.ToString() });
        }

        static string FreeAddress(string path)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + path;
            listener.Stop();
            return address;
        }

        string Request(string token, string members)
        {
            return "{\"FortisInstallType\":\"blue\",\"UserInfo\":{\"UserName\":\"" + service.UserName.Replace("\\", "\\\\") + "\",\"AuthenticationToken\":\"" + token +
                "\",\"IPAddress\":\"127.0.0.1\",\"ProductID\":\"Base Client\"}" + members + "}";
        }

        // Posts each body as JSON to its operation of 032's FormItService as run/services.sh serves
        // /FormIt: the site's web.config with the folder as the run folder and the fixture's
        // services put in. The fixture's user is an administrator of the database.
        string[] Post(string folder, params string[] operationsAndBodies)
        {
            string formit = FreeAddress("/FormIt/FormItService.svc");
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "032_FormItServiceProxy", "web.config")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string config = Path.Combine(folder, "web.config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(root, "032_FormItServiceProxy", "web.config")).Replace("/tmp/fortis-run", folder)
                .Replace("http://127.0.0.1:8080/FortisBlueServices/", service.Address));
            AppDomain site = AppDomain.CreateDomain("FormIt", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            FormItSiteHost host = (FormItSiteHost)site.CreateInstanceAndUnwrap(typeof(FormItSiteHost).Assembly.FullName, typeof(FormItSiteHost).FullName);
            try
            {
                host.Open(formit);
                string[] answers = new string[operationsAndBodies.Length / 2];
                for (int i = 0; i < answers.Length; i++)
                {
                    WebClient web = new WebClient();
                    web.Headers[HttpRequestHeader.ContentType] = "application/json";
                    answers[i] = web.UploadString(formit + "/" + operationsAndBodies[2 * i], operationsAndBodies[2 * i + 1]);
                }
                host.Close();
                return answers;
            }
            finally
            {
                AppDomain.Unload(site);
            }
        }

        // The settings that 007 reads, saved and read back through the site. The FortisBlue
        // account is kept only when it signs in: a password sign-in takes a seat of the product
        // licence, there is none, so it is not kept. The service settings are kept when their
        // account signs in on this machine (a local account made for the test), not with a
        // wrong password.
        [Fact]
        public void SettingsSavedThroughTheSiteAreReadBack()
        {
            string folder = TestPaths.NewFolder();
            string account = ShippedDirectory.Administrator.Replace("\\", "\\\\");
            bool created = WebflowSiteTests.Run("id", "formitsvc", null) != 0;
            if (created)
                Assert.Equal(0, WebflowSiteTests.Run("useradd", "-M formitsvc", null));
            Assert.Equal(0, WebflowSiteTests.Run("chpasswd", "", "formitsvc:FormIt-2026"));
            string service1 = ",\"AccountType\":\"Local\",\"AccountUser\":\"formitsvc\",\"AccountPass\":\"";
            string service2 = "\",\"PollingInterval\":\"7\",\"RestartServiceApplySettings\":\"true\"";
            string[] answers;
            try
            {
                answers = Post(folder,
                    "FormItSaveGeneralJSON", Request(service.Token, ",\"FortisUser\":\"" + account + "\",\"FortisPassword\":\"" + ShippedDirectory.Password + "\",\"SMTPServer\":\"127.0.0.1\",\"SMTPUser\":\"\",\"SMTPPassword\":\"\",\"SMTPUseSSL\":\"false\",\"FormItAdminUsers\":[\"" + account + "\"]"),
                    "FormItGetGeneralJSON", Request(service.Token, ""),
                    "FormItSaveServiceJSON", Request(service.Token, service1 + "wrong" + service2.Replace("7", "9")),
                    "FormItSaveServiceJSON", Request(service.Token, service1 + "FormIt-2026" + service2),
                    "FormItGetServiceJSON", Request(service.Token, ""));
            }
            finally
            {
                if (created)
                    WebflowSiteTests.Run("userdel", "formitsvc", null);
            }
            Assert.Contains("\"ResultCode\":\"-5\"", answers[2]);
            Assert.Contains("\"ResultCode\":\"0\"", answers[3]);
            Assert.Contains("\"strPollingInterval\":\"7\"", answers[4]);
            answers = new[] { answers[0], answers[1], answers[4] };
            Assert.Contains("\"ResultCode\":\"0\"", answers[0]);
            Assert.Contains("\"FortisUserConfigured\":false", answers[0]);
            Assert.Contains("\"strSMTPServer\":\"127.0.0.1\"", answers[1]);
            Assert.Contains("\"strFortisUser\":\"\"", answers[1]);
            Assert.Contains("\"FormItAdminUsers\":[\"" + account + "\"]", answers[1]);
            Assert.Contains("\"strRestartServiceApplySettings\":\"true\"", answers[2]);
            Assert.True(File.Exists(Path.Combine(folder, "formit", "Settings", "ServiceSettings.xml")));
            Assert.Contains("FortisBlue.license", File.ReadAllText(Path.Combine(service.Folder, "log", "FortisBlueServices.log")));
        }

        // An admin call with a session the services do not know: their answer comes back, and
        // nothing is saved.
        [Fact]
        public void AnAdminCallWithAWrongSessionIsRefused()
        {
            string folder = TestPaths.NewFolder();
            string answer = Post(folder, "FormItSaveServiceJSON", Request(Guid.NewGuid().ToString(), ",\"PollingInterval\":\"5\",\"RestartServiceApplySettings\":\"true\""))[0];
            Assert.Contains("\"ResultCode\":\"1\"", answer);
            Assert.False(File.Exists(Path.Combine(folder, "formit", "Settings", "ServiceSettings.xml")));
        }

        // The monitoring page mails a log through the configured SMTP server (here one that takes no
        // connection): with a session the services do not know, no mail is tried.
        [Fact]
        public void AMonitorLogMailWithAWrongSessionIsRefused()
        {
            string mail = ",\"To\":\"clerk@example.org\",\"From\":\"formit@example.org\",\"Log\":\"Form Processing: Done\"";
            string[] answers = Post(TestPaths.NewFolder(),
                "FormItSaveGeneralJSON", Request(service.Token, ",\"FortisUser\":\"\",\"FortisPassword\":\"\",\"SMTPServer\":\"127.0.0.1:9\",\"SMTPUser\":\"\",\"SMTPPassword\":\"\",\"SMTPUseSSL\":\"false\",\"FormItAdminUsers\":[]"),
                "FormItServiceMonitorSendEmailJSON", Request(Guid.NewGuid().ToString(), mail),
                "FormItServiceMonitorSendEmailJSON", Request(service.Token, mail));
            Assert.Contains("\"ResultCode\":\"0\"", answers[0]);
            Assert.Contains("\"ResultCode\":\"1\"", answers[1]);
            // The administrator's mail is tried, and fails at the server.
            Assert.Contains("\"ResultCode\":\"-5\"", answers[2]);
        }

        // A service action whose service account cannot sign in (none is configured) is refused.
        [Fact]
        public void AServiceActionWithoutItsAccountIsRefused()
        {
            string answer = Post(TestPaths.NewFolder(), "FormItServiceActionJSON", Request(service.Token, ",\"Action\":\"Start\""))[0];
            Assert.Contains("\"ResultCode\":\"-5\"", answer);
        }

        [Fact]
        public void StartStopsWhenFortisBlueCannotBeReached()
        {
            FormItTests.Domain.DoCallBack(StartWithoutFortisBlue);
            Assert.Equal(new[] { "EndpointNotFoundException", "False", "False" }, (string[])FormItTests.Domain.GetData("items"));
        }
    }

    /// <summary>
    /// 032's FormItService in a ServiceHost of its own application domain, with the endpoints of
    /// the site's web.config.
    /// </summary>
    public class FormItSiteHost : MarshalByRefObject
    {
        ServiceHost host;

        public void Open(string address)
        {
            host = new ServiceHost(typeof(FormItService), new Uri(address));
            host.Open();
        }

        public void Close()
        {
            host.Close();
        }
    }
}

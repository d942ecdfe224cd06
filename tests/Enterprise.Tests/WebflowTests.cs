extern alias WebflowLib;

using System;
using System.IO;
using System.Linq;
using DORLERIA.FortisBlue.SchedulerService;
using WebflowServiceProxy;
using WebflowServices;
using Xunit;

namespace Enterprise.Tests
{
    public class WebflowTests
    {
        // The Webflow settings folder comes from the running program's appSettings, so each test
        // runs in an application domain whose configuration names a temp folder. No FortisBlue
        // AdministrationService answers at the configured address, unless the test gives one.
        static AppDomain NewDomain(string administration = "http://127.0.0.1:9/FortisBlueServices/AdministrationService.svc")
        {
            string folder = TestPaths.NewFolder() + "/";
            string config = Path.Combine(folder, "webflow.config");
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
                "    <add key=\"WebflowSettingsBasePath\" value=\"" + folder + "\" />\n" +
                "  </appSettings>\n  <system.serviceModel>\n    <client>\n" +
                "      <endpoint name=\"BasicHttpBinding_IAdministrationService\" address=\"" + administration + "\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IAdministrationService\" />\n" +
                "    </client>\n  </system.serviceModel>\n</configuration>\n");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            return AppDomain.CreateDomain("WebflowTests" + Guid.NewGuid().ToString("N"), null, setup);
        }

        static void SaveScheduledProcess(string name, string enabled, string schedules)
        {
            WebflowLib::Settings settings = new WebflowLib::Settings();
            settings.SetScheduledProcessValue(name, "Description", name + " run");
            settings.SetScheduledProcessValue(name, "Enabled", enabled);
            settings.SetScheduledProcessValue(name, "Schedules", schedules);
        }

        static void ListTasks()
        {
            SaveScheduledProcess("Invoices", "True", "9f1c*&*2b7e");
            SaveScheduledProcess("Archive", "False", "77aa");

            GetInitialTaskListToMonitorJSONGenericResponse response = new WebflowScheduledWebServices().GetInitialTaskListToMonitorJSON(
                new GetInitialTaskListToMonitorJSONGenericRequest { AuthGUID = "Scheduler:YOUR-SCHEDULER-AUTH-GUID" });
            GetInitialTaskListToMonitorJSONGenericResponse refused = new WebflowScheduledWebServices().GetInitialTaskListToMonitorJSON(
                new GetInitialTaskListToMonitorJSONGenericRequest { AuthGUID = "Scheduler:another" });

            AppDomain.CurrentDomain.SetData("result", new string[] {
                response.Tasks.Length.ToString(), response.Tasks[0].Name, response.Tasks[0].TaskType.ToString(),
                (string)response.Tasks[0].Options[0], string.Join(",", Array.ConvertAll(response.Tasks[0].Schedules, s => (string)s)),
                refused.ResultInfo.ResultCode, refused.Tasks.Length.ToString() });
        }

        [Fact]
        public void SchedulerGetsTheEnabledScheduledProcessesAsTasks()
        {
            AppDomain domain = NewDomain();
            domain.DoCallBack(ListTasks);
            string[] result = (string[])domain.GetData("result");
            AppDomain.Unload(domain);

            Assert.Equal(new[] { "1", "Invoices", "WebflowProcess", "Invoices", "9f1c,2b7e", "1", "0" }, result);
        }

        static void SaveWithoutAdministrationService()
        {
            WebflowSaveScheduledProcessJSONRequest request = new WebflowSaveScheduledProcessJSONRequest();
            request.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = "admin", AuthenticationToken = Guid.NewGuid().ToString() };
            request.Action = "New";
            request.Name = "Invoices";
            request.Description = "Invoices run";
            request.Enabled = "True";
            request.Steps = new object[0];
            request.Schedules = new string[0];

            WebflowSaveScheduledProcessJSONResponse response = new WebflowService().WebflowSaveScheduledProcessJSON(request);

            AppDomain.CurrentDomain.SetData("result", new string[] {
                response.ResultInfo.ResultCode ?? "", new WebflowLib::Settings().GetAllScheduledProcesses().Count.ToString() });
        }

        [Fact]
        public void ScheduledProcessIsNotSavedWhenTheAdministratorCannotBeAuthenticated()
        {
            AppDomain domain = NewDomain();
            domain.DoCallBack(SaveWithoutAdministrationService);
            string[] result = (string[])domain.GetData("result");
            AppDomain.Unload(domain);

            Assert.NotEqual("0", result[0]);
            Assert.Equal("0", result[1]);
        }

        // A FortisBlue AdministrationService that signs the administrator in but cannot give the
        // groups and users.
        [System.ServiceModel.ServiceContract(Name = "IAdministrationService")]
        public interface IAdministrationWithoutUsers
        {
            [System.ServiceModel.OperationContract]
            DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse AuthenticateAdminJSON(DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest request);
            [System.ServiceModel.OperationContract]
            DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetResponse GroupsAndUsersGetJSON(DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest request);
        }

        public class AdministrationWithoutUsers : IAdministrationWithoutUsers
        {
            public DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse AuthenticateAdminJSON(DORLERIA.FortisBlue.DataContracts.AuthenticateAdminRequest request)
            {
                return new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse { UserInfo = request.UserInfo, ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo { ResultCode = "0" } };
            }

            public DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetResponse GroupsAndUsersGetJSON(DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetRequest request)
            {
                return new DORLERIA.FortisBlue.DataContracts.GroupsAndUsersGetResponse { UserInfo = request.UserInfo, ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo { ResultCode = "-5", ResultMessage = "The directory cannot be reached." } };
            }
        }

        // Settings of version 1.0 upgraded (as the administrator's login starts it) while the
        // groups and users cannot be had. The backup reads the settings folder as the upgrade
        // names it (base folder + "\Settings").
        static void UpgradeWithoutGroupsAndUsers()
        {
            WebflowLib::Settings settings = new WebflowLib::Settings();
            settings.SetGeneralValue("SettingsVersion", "1.0");
            Directory.CreateDirectory(settings.GetBaseDirectory() + "\\Settings");
            WebflowUpgradeSettingsJSONRequest request = new WebflowUpgradeSettingsJSONRequest();
            request.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = "admin", AuthenticationToken = Guid.NewGuid().ToString() };
            WebflowUpgradeSettingsJSONResponse response = new WebflowService().WebflowUpgradeSettingsJSON(request);

            AppDomain.CurrentDomain.SetData("result", new string[] { response.ResultInfo.ResultCode, new WebflowLib::Settings().GetGeneral().strSettingsVersion });
        }

        // The user and role ID migration has not run: the settings stay at 1.0, so that the next
        // login upgrades them again, and the answer says the upgrade failed.
        [Fact]
        public void SettingsStayAtTheirVersionWhenTheGroupsAndUsersCannotBeHad()
        {
            string administration = "http://127.0.0.1:" + SchedulerServiceFixture.FreePort() + "/FortisBlueServices/AdministrationService.svc";
            System.ServiceModel.ServiceHost host = new System.ServiceModel.ServiceHost(typeof(AdministrationWithoutUsers));
            host.AddServiceEndpoint(typeof(IAdministrationWithoutUsers), new System.ServiceModel.BasicHttpBinding(), administration);
            host.Open();
            AppDomain domain = NewDomain(administration);
            domain.DoCallBack(UpgradeWithoutGroupsAndUsers);
            string[] result = (string[])domain.GetData("result");
            // The domain stays loaded: Mono 6.8 aborts the next domain's service client when it is unloaded.
            host.Close();

            Assert.Equal(new[] { "-5", "1.0" }, result);
        }

        // A date mask with a days offset, as the administrator tries it: the offset is applied.
        [Fact]
        public void DateMaskOffsetIsApplied()
        {
            WebflowTestDateJSONResponse response = new WebflowService().WebflowTestDateJSON(
                new WebflowTestDateJSONRequest { DateMask = "**O:System Date** (D(-10))" });

            Assert.Equal(DateTime.Now.AddDays(-10).ToString().Split(' ')[0], response.DateComputed);
        }
    }
}

namespace Enterprise.Tests
{
    /// <summary>
    /// A Webflow run end to end: DocumentService and AdministrationService (024) of a document
    /// database of its own (OwnDatabase), the Webflow Windows service's WebflowScheduledWebServices
    /// (009) hosted in an application domain whose base folder is a copy of the test binaries, so
    /// that the WebflowRunProcess.exe (028) it starts from there reads the run's configuration. The
    /// administrator's session is OwnDatabase's (the test begins behind sign-in).
    /// </summary>
    public class WebflowRunFixture : IDisposable
    {
        readonly OwnDatabase own = new OwnDatabase();
        public readonly AppDomain webflowDomain;

        static int FreePort()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public WebflowRunFixture()
        {
            string run = TestPaths.NewFolder();
            string bin = Path.Combine(run, "bin");
            Directory.CreateDirectory(bin);
            Directory.CreateDirectory(Path.Combine(run, "settings"));
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            string settings = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
                "    <add key=\"WebflowSettingsBasePath\" value=\"" + Path.Combine(run, "settings") + "/\" />\n" +
                "  </appSettings>\n  <system.serviceModel>\n" +
                "    <services>\n      <service name=\"WebflowServices.WebflowScheduledWebServices\">\n" +
                "        <endpoint address=\"net.tcp://127.0.0.1:" + FreePort() + "/WebflowScheduledWebServices\" binding=\"netTcpBinding\" contract=\"WebflowServices.IWebflowScheduledWebServices\" />\n" +
                "      </service>\n    </services>\n    <behaviors>\n      <serviceBehaviors>\n        <behavior name=\"\" />\n      </serviceBehaviors>\n    </behaviors>\n    <client>\n" +
                "      <endpoint address=\"{tcp}\" binding=\"netTcpBinding\" contract=\"WebflowScheduledWebServices.IWebflowScheduledWebServices\" />\n" +
                "      <endpoint name=\"BasicHttpBinding_IDocumentService\" address=\"" + own.Address + "DocumentService.svc\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IDocumentService\" />\n" +
                "      <endpoint name=\"BasicHttpBinding_IAdministrationService\" address=\"" + own.Address + "AdministrationService.svc\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IAdministrationService\" />\n" +
                "    </client>\n  </system.serviceModel>\n</configuration>\n";
            settings = settings.Replace("{tcp}", System.Text.RegularExpressions.Regex.Match(settings, "net.tcp://[^\"]*").Value);
            File.WriteAllText(Path.Combine(bin, "WebflowRunProcess.exe.config"), settings);
            // The run's queues (the folder queue stand-in's), which WebflowRunProcess.exe inherits.
            Environment.SetEnvironmentVariable("FORTISBLUE_QUEUES", Path.Combine(run, "queues"));
            File.WriteAllText(Path.Combine(bin, "WebflowServices.exe.config"), settings);

            webflowDomain = AppDomain.CreateDomain("Webflow", null, new AppDomainSetup { ApplicationBase = bin + "/", ConfigurationFile = Path.Combine(bin, "WebflowServices.exe.config") });
            webflowDomain.SetData("user", new string[] { own.UserName, own.Token });
            webflowDomain.DoCallBack(StartWebflowService);
        }

        // An Invoice document (value 4711) uploaded and imported by the administrator through the
        // DocumentService into a folder Payables that the administrator made. The type's rows are
        // written behind the licence check (see ObjectAccessLayerTests). Gives the database,
        // type, field, folder and version ids.
        internal Guid[] ImportInvoice()
        {
            if (invoice != null) return invoice;
            Guid folder = own.NewFolder("Payables", own.AdminGroupID).ID;
            Guid[] type = ObjectAccessLayerTests.AddInvoiceType(DORLERIA.Fortis.Data.DAL.AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql"), own.Connection);
            DORLERIA.FortisBlue.ServiceModel.IDocumentService documents = own.NewClient<DORLERIA.FortisBlue.ServiceModel.IDocumentService>("DocumentService.svc");
            DORLERIA.FortisBlue.DataContracts.UploadResponse up = documents.Upload(new DORLERIA.FortisBlue.DataContracts.UploadRequest { UserInfo = own.Session(own.UserName, own.Token), DatabaseID = own.DatabaseID, DestinationFolderID = folder,
                Bytes = System.Text.Encoding.ASCII.GetBytes("Invoice 4711 from ACME"), SequenceNumber = 1, OriginalFilename = "invoice.txt", Source = DORLERIA.FortisBlue.DataContracts.CaptureSource.Import });
            DORLERIA.FortisBlue.DataContracts.ImportResponse imported = documents.Import(new DORLERIA.FortisBlue.DataContracts.ImportRequest { UserInfo = own.Session(own.UserName, own.Token), FileInfo = new[] { up.UploadID.ToString() },
                Import = new DORLERIA.FortisBlue.DataContracts.ImportInfo { DBID = own.DatabaseID, DestinationFolderOrInboxID = folder, TypeID = type[0], Name = "ACME 4711", FieldData = new object[] { "4711" } } });
            Assert.True(imported.ResultInfo.ResultCode == "0", imported.ResultInfo.ResultMessage + " " + imported.ResultInfo.ResultDetail);
            return invoice = new[] { own.DatabaseID, type[0], type[1], folder, imported.VersionIDs[0] };
        }
        Guid[] invoice;

        // The invoice's index values as its document database holds them now.
        internal string[] InvoiceValues()
        {
            DORLERIA.Fortis.Data.DAL.AdoHelper helper = DORLERIA.Fortis.Data.DAL.AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            return helper.ExecuteDataset(own.DocumentConnection, System.Data.CommandType.Text, "SELECT [InvoiceNo] FROM [FTBuInvoice]").Tables[0].Rows
                .Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray();
        }
        static DORLERIA.FortisBlue.DataContracts.UserInfo User()
        {
            string[] user = (string[])AppDomain.CurrentDomain.GetData("user");
            return new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = user[0], AuthenticationToken = user[1], IPAddress = "127.0.0.1", ProductID = "Base Client" };
        }

        // As the service's start leaves it after its sign-in: the administrator's session, and
        // WebflowScheduledWebServices open.
        static void StartWebflowService()
        {
            WebflowWindowsService.fbaAuthenticateAdminResponse = new DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse {
                UserInfo = User(),
                ResultInfo = new DORLERIA.FortisBlue.DataContracts.ResultInfo { ResultCode = "0" } };
            System.ServiceModel.ServiceHost host = new System.ServiceModel.ServiceHost(typeof(WebflowScheduledWebServices));
            host.Open();
            AppDomain.CurrentDomain.SetData("host", host);
        }

        static void StopWebflowService()
        {
            ((System.ServiceModel.ServiceHost)AppDomain.CurrentDomain.GetData("host")).Close();
        }

        // Runs the process named "process" through 009's RunScheduledProcessJSON and waits until
        // its run history lists the run as finished; gives the entry's process name, run type,
        // whether it has a start and a finish, and its processing log; nothing when it never finishes.
        internal static void RunAndWait()
        {
            string name = (string)AppDomain.CurrentDomain.GetData("process");
            new WebflowScheduledWebServices().RunScheduledProcessJSON(new RunScheduledProcessJSONRequest { ProcessStartType = enumProcessStartType.New, Name = name, RunType = "Manual", ManualRunUserName = User().UserName });
            WebflowGetAllScheduledRunHistorysJSONRequest request = new WebflowGetAllScheduledRunHistorysJSONRequest();
            request.UserInfo = User();
            request.Filter = new DORLERIA.FortisBlue.DataContracts.WorkflowSearchFilter { ProcessName = name };
            request.StartRow = 0;
            request.PageSize = 10;
            string[] result = new string[0];
            for (DateTime end = DateTime.UtcNow.AddSeconds(180); DateTime.UtcNow < end && result.Length == 0; System.Threading.Thread.Sleep(1000))
            {
                WebflowGetAllScheduledRunHistorysJSONResponse history = new WebflowService().WebflowGetAllScheduledRunHistorysJSON(request);
                foreach (WebflowLib::ScheduledRunHistory entry in history.RunHistory ?? new WebflowLib::ScheduledRunHistory[0])
                    if (entry.strViewableFinishDateTime.Length > 0)
                        result = new string[] { entry.strProcessName, entry.strRunType, entry.strViewableStartDateTime.Length > 0 ? "started" : "", "finished",
                            File.Exists(entry.strVerboseLogFile) ? File.ReadAllText(entry.strVerboseLogFile) : "" };
            }
            AppDomain.CurrentDomain.SetData("result", result);
        }

        // A field action that sets the invoice number, and a step whose browse query finds the
        // invoice (ids as ImportInvoice gives them) and runs the action on each document found.
        internal static void CreateProcess()
        {
            DORLERIA.FortisBlue.DataContracts.UserInfo user = User();
            Guid[] invoice = (Guid[])AppDomain.CurrentDomain.GetData("invoice");
            WebflowSaveFieldActionJSONRequest action = new WebflowSaveFieldActionJSONRequest();
            action.UserInfo = user;
            action.Action = "New";
            action.Name = "Mark paid";
            action.Description = "Marks the invoice paid";
            action.DocType = "Invoice";
            action.DocTypeID = invoice[1].ToString();
            action.ValueType = "Text";
            action.Field = "Invoice No";
            action.FieldID = invoice[2].ToString();
            action.Value = "4711-PAID";
            action.FieldGroupAction = "";
            WebflowSaveFieldActionJSONResponse actionSaved = new WebflowService().WebflowSaveFieldActionJSON(action);

            WebflowSaveScheduledStepJSONRequest step = new WebflowSaveScheduledStepJSONRequest();
            step.UserInfo = user;
            step.Action = "New";
            step.Name = "Stamp invoices";
            step.Description = "Stamps the invoices";
            step.DocType = "Invoice";
            step.DocTypeID = invoice[1].ToString();
            step.QueryType = "Browse Query";
            step.QueryFieldRules = new object[][] { new object[] { "Invoice No", "0", "4711", "0", invoice[2].ToString() } };
            step.QueryPromptValues = new object[0][];
            step.StepActions = new object[][] { new object[] { "Pay", "Field", "Mark paid", "0", "0" } };
            step.StepActionConditions = new object[0][];
            step.StartFolders = new FolderInfo[] { new FolderInfo(invoice[3].ToString(), invoice[0].ToString()) };
            step.SubFolders = "True";
            WebflowSaveScheduledStepJSONResponse stepSaved = new WebflowService().WebflowSaveScheduledStepJSON(step);

            WebflowSaveScheduledProcessJSONRequest process = new WebflowSaveScheduledProcessJSONRequest();
            process.UserInfo = user;
            process.Action = "New";
            process.Name = "Invoices";
            process.Description = "Invoices run";
            process.Enabled = "True";
            process.SaveProcessLogs = "True";
            process.NumberOfSteps = "1";
            process.Steps = new object[] { new object[] { "Stamp invoices", "0", "0", "0", "0" } };
            process.Schedules = new string[0];
            WebflowSaveScheduledProcessJSONResponse processSaved = new WebflowService().WebflowSaveScheduledProcessJSON(process);
            AppDomain.CurrentDomain.SetData("result", new string[] { actionSaved.ResultInfo.ResultCode, stepSaved.ResultInfo.ResultCode, processSaved.ResultInfo.ResultCode });
        }

        // The /Webflow site's ASP.NET application domain, its folder beside the services' (as
        // run/services.sh lays the sites out), its FortisBlue services OwnDatabase's; made at first use.
        internal WebflowSiteHost Site()
        {
            if (site != null) return site;
            string folder = Path.Combine(own.Folder, "../Webflow");
            Directory.CreateDirectory(Path.Combine(folder, "settings"));
            File.WriteAllText(Path.Combine(folder, "web.config"), File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "038_WebflowServiceProxy", "web.config"))
                .Replace("/tmp/webflow-run", folder).Replace("http://127.0.0.1:8080/FortisBlueServices/", own.Address));
            System.Diagnostics.Process.Start("ln", "-s \"" + AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\" \"" + Path.Combine(folder, "bin") + "\"").WaitForExit();
            return site = (WebflowSiteHost)System.Web.Hosting.ApplicationHost.CreateApplicationHost(typeof(WebflowSiteHost), "/Webflow", folder);
        }
        WebflowSiteHost site;

        internal string[] Admin()
        {
            return new string[] { own.UserName, own.Token };
        }

        // A user of the users group, no administrator, signed in: name and token.
        internal string[] Member(string name)
        {
            return new string[] { name, own.Member(name) };
        }

        // A select of the request's own (no stored custom SQL named), sent by "member"; gives
        // the answer's result code and message.
        internal static void SelectOwnStatement()
        {
            string[] member = (string[])AppDomain.CurrentDomain.GetData("member");
            WebflowSQLServerSelectJSONRequest select = new WebflowSQLServerSelectJSONRequest();
            select.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = member[0], AuthenticationToken = member[1], IPAddress = "127.0.0.1", ProductID = "Base Client" };
            select.SettingsName = "";
            select.AuthType = "SQL";
            select.Server = "127.0.0.1";
            select.Database = "Invoices";
            select.User = "clerk";
            select.Password = "clerk-pw";
            select.SelectStatement = "SELECT InvoiceNo FROM Invoices";
            select.Variables = new string[0];
            WebflowSQLServerSelectJSONResponse response = new WebflowService().WebflowSQLServerSelectJSON(select);
            AppDomain.CurrentDomain.SetData("result", new string[] { response.ResultInfo.ResultCode, response.ResultInfo.ResultMessage });
        }

        internal Guid AdminID()
        {
            return own.UserID;
        }

        // The web login of "member" (name, token) asking for the snapshot of the user "snapshot";
        // gives the answer's result code and message.
        internal static void LoginWithSnapshot()
        {
            string[] member = (string[])AppDomain.CurrentDomain.GetData("member");
            WebflowWebLoginJSONRequest login = new WebflowWebLoginJSONRequest();
            login.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = member[0], AuthenticationToken = member[1], IPAddress = "127.0.0.1", ProductID = "Base Client", Password = "" };
            login.SnapshotUserID = (string)AppDomain.CurrentDomain.GetData("snapshot");
            WebflowWebLoginJSONResponse response = new WebflowService().WebflowWebLoginJSON(login);
            AppDomain.CurrentDomain.SetData("result", new string[] { response.ResultInfo.ResultCode, response.ResultInfo.ResultMessage });
        }

        public void Dispose()
        {
            webflowDomain.DoCallBack(StopWebflowService);
            AppDomain.Unload(webflowDomain);
            own.Dispose();
        }
    }

    [Collection("Database")]
    public class WebflowRunTests : IClassFixture<WebflowRunFixture>
    {
        readonly WebflowRunFixture fixture;

        public WebflowRunTests(WebflowRunFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AProcessCreatedThroughTheServiceRunsItsStepAndFinishes()
        {
            fixture.webflowDomain.SetData("invoice", fixture.ImportInvoice());
            fixture.webflowDomain.DoCallBack(WebflowRunFixture.CreateProcess);
            Assert.Equal(new[] { "0", "0", "0" }, (string[])fixture.webflowDomain.GetData("result"));

            fixture.webflowDomain.SetData("process", "Invoices");
            fixture.webflowDomain.DoCallBack(WebflowRunFixture.RunAndWait);
            string[] result = (string[])fixture.webflowDomain.GetData("result");

            Assert.Equal(new[] { "Invoices", "Manual", "started", "finished" }, result.Take(4));
            Assert.Contains("Getting Step #1: Stamp invoices", result[4]);
            Assert.Contains("Query returned: 1 documents", result[4]);
            Assert.Contains("End Process", result[4]);
            // 028 took the document's item from the folder queue and ran the field action on it.
            Assert.Equal(new[] { "4711-PAID" }, fixture.InvoiceValues());
        }

        [Fact]
        public void ARunOfAMissingProcessFinishesWithoutSteps()
        {
            fixture.webflowDomain.SetData("process", "No such process");
            fixture.webflowDomain.DoCallBack(WebflowRunFixture.RunAndWait);
            string[] result = (string[])fixture.webflowDomain.GetData("result");

            // The run history has no status: the run is listed as finished, and its processing
            // log tells that the process held no step.
            Assert.Equal(new[] { "No such process", "Manual", "started", "finished" }, result.Take(4));
            Assert.Contains("Process contains 0 Steps", result[4]);
        }

        // A data export whose data file cannot be written (a file stands where its folder would
        // be made) fails, and the answer says so.
        [Fact]
        public void ADataExportThatCannotWriteItsFileFails()
        {
            string folder = TestPaths.NewFolder();
            File.WriteAllText(Path.Combine(folder, "exports"), "");
            Assert.Equal("-5", fixture.Site().ExportDocument(fixture.Admin(), fixture.ImportInvoice(), Path.Combine(folder, "exports", "invoices")));
        }

        // Another user's snapshot (his roles, steps and processes) is for administrators: a
        // user's login that asks for the administrator's is refused.
        [Fact]
        public void AUsersLoginWithAnotherUsersSnapshotIsRefused()
        {
            fixture.webflowDomain.SetData("member", fixture.Member("FORTIS\\CASHIER"));
            fixture.webflowDomain.SetData("snapshot", fixture.AdminID().ToString());
            fixture.webflowDomain.DoCallBack(WebflowRunFixture.LoginWithSnapshot);

            Assert.StartsWith("This operation is only open to administrators.", ((string[])fixture.webflowDomain.GetData("result"))[1]);
        }

        // A statement and database of the request's own are for administrators: a user's select
        // is refused before any connection is made.
        [Fact]
        public void AUsersOwnSelectStatementIsRefused()
        {
            fixture.webflowDomain.SetData("member", fixture.Member("FORTIS\\CLERK"));
            fixture.webflowDomain.DoCallBack(WebflowRunFixture.SelectOwnStatement);

            Assert.StartsWith("This operation is only open to administrators.", ((string[])fixture.webflowDomain.GetData("result"))[1]);
        }
    }
}

namespace Enterprise.Tests
{
    /// <summary>
    /// The /Webflow site's service (038) hosted with the site's web.config, whose client endpoints
    /// are put at the scheduler service (003) and the AdministrationService of
    /// SchedulerServiceFixture; its administrator begins behind the licence check.
    /// </summary>
    public class WebflowSiteHost : MarshalByRefObject
    {
        System.ServiceModel.ServiceHost host;

        public void Open(string address)
        {
            host = new System.ServiceModel.ServiceHost(typeof(WebflowService), new Uri(address));
            host.Open();
        }

        public void Close()
        {
            host.Close();
        }

        // The data export action "Export invoices" of a step, run from the user station by the
        // user (name, token) on a document (database, type and version ids as ImportInvoice gives
        // them), its data file in the folder path; gives the answer's result code.
        public string ExportDocument(string[] user, Guid[] document, string path)
        {
            new WebflowLib::Settings().SetDataExportActionValue("Export invoices", "AccountType", "Local");
            ActionRule rule = new ActionRule { RuleName = "Export", ConditionDefinition = new ActionConditionDefinition[0], RuleDefinition = new[] { new ActionRuleDefinition { RuleType = "Data Export", Order = "0",
                DataExportDefinition = new DataExportTypeRule { DataExportRuleName = "Export invoices", DataExportRuleDataFilePath = path, DataExportRuleDataFileName = "invoices.csv",
                    DataExportRuleDataFileMode = "Create", DataExportRuleFormatDefinition = "4711", DataExportRuleExportDocuments = "False" } } } };
            WebflowWebProcessDocumentActionJSONRequest request = new WebflowWebProcessDocumentActionJSONRequest();
            request.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = user[0], AuthenticationToken = user[1], IPAddress = "127.0.0.1", ProductID = "Base Client" };
            request.DatabaseID = document[0].ToString();
            request.DocTypeID = document[1].ToString();
            request.DocTypeName = "Invoice";
            request.ID = document[4].ToString();
            request.DocumentID = document[4].ToString();
            request.FieldData = new string[0];
            request.DocTypeFields = new DORLERIA.FortisBlue.DataContracts.Field[0];
            request.ActionNameToProcess = "Export";
            request.ProcessName = "Invoices";
            request.StepToProcess = new UserStep { StepName = "Pay invoices", Role = new UserRole { RoleName = "Cashiers" }, StepActionRules = new[] { rule } };
            WebflowWebProcessDocumentActionJSONResponse response = new WebflowService().WebflowWebProcessDocumentActionJSON(request);
            return response.ResultInfo.ResultCode;
        }

        // A value of the site's general settings, as its administration page saves it.
        public void SetGeneralValue(string name, string value)
        {
            new WebflowLib::Settings().SetGeneralValue(name, value);
        }
    }

    public class WebflowSiteTests : IClassFixture<SchedulerServiceFixture>, IDisposable
    {
        readonly SchedulerServiceFixture scheduler;
        readonly AppDomain domain;
        readonly WebflowSiteHost host;
        readonly string address;
        readonly string folder;

        public WebflowSiteTests(SchedulerServiceFixture scheduler)
        {
            this.scheduler = scheduler;
            folder = TestPaths.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "settings"));
            address = "http://127.0.0.1:" + SchedulerServiceFixture.FreePort() + "/Webflow/WebflowService.svc";
            string config = Path.Combine(folder, "web.config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "038_WebflowServiceProxy", "web.config"))
                .Replace("/tmp/webflow-run", folder).Replace("http://127.0.0.1:8080/FortisBlueServices/AdministrationService.svc", scheduler.AdminAddress)
                .Replace("net.tcp://127.0.0.1:8523/SchedulerWebServices", scheduler.SchedulerAddress)
                .Replace("net.tcp://127.0.0.1:8524/", "net.tcp://127.0.0.1:" + SchedulerServiceFixture.FreePort() + "/"));
            domain = AppDomain.CreateDomain("Webflow", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            host = (WebflowSiteHost)domain.CreateInstanceAndUnwrap(typeof(WebflowSiteHost).Assembly.FullName, typeof(WebflowSiteHost).FullName);
            host.Open(address);
        }

        // The site's domain stays loaded: Mono 6.8 now and then aborts the host that unloads it.
        public void Dispose()
        {
            host.Close();
        }

        DORLERIA.FortisBlue.DataContracts.UserInfo Admin()
        {
            return new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = scheduler.UserName, AuthenticationToken = scheduler.Token, IPAddress = "127.0.0.1", ProductID = "Base Client", Password = "" };
        }

        // A JSON POST to the operation, as the site's pages send it; gives the JSON answer.
        string Post(string operation, object request)
        {
            MemoryStream json = new MemoryStream();
            new System.Runtime.Serialization.Json.DataContractJsonSerializer(request.GetType()).WriteObject(json, request);
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(address + "/" + operation, System.Text.Encoding.UTF8.GetString(json.ToArray()));
            }
        }

        internal static int Run(string file, string arguments, string input)
        {
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, arguments) { RedirectStandardInput = true, UseShellExecute = false });
            process.StandardInput.Write(input == null ? "" : input + "\n");
            process.StandardInput.Close();
            process.WaitForExit();
            return process.ExitCode;
        }

        [Fact]
        public void AScheduledProcessIsSavedListedWithItsScheduleAndDeleted()
        {
            string saved = Post("WebflowSaveScheduleJSON", new SaveScheduleJSONRequest
            {
                UserInfo = Admin(), Action = "New", Name = "Nightly", Scope = "Workflow", Description = "", Enabled = "True",
                StartOn = "2026-01-05T09:00:00", ScheduleType = "Daily", DailyRecurEveryDays = "1", WeeklyRecurEveryWeeks = "",
                WeeklyRecurEveryWeeksOn = new string[0], MonthlyType = "", MonthlyDaysOfMonth = new string[0], MonthlyOnThe = new string[0],
                MonthlyOnTheDaysOfWeek = new string[0], MonthlyMonths = new string[0], AdvancedRepeat = "False", AdvancedRepeatEvery = "",
                AdvancedRepeatDuration = "", AdvancedStop = "False", AdvancedStopOn = ""
            });
            string guid = System.Text.RegularExpressions.Regex.Match(saved, "\"GUID\":\"([^\"]+)\"").Groups[1].Value;
            Assert.NotEqual("", guid);

            WebflowSaveScheduledProcessJSONRequest process = new WebflowSaveScheduledProcessJSONRequest();
            process.UserInfo = Admin();
            process.Action = "New";
            process.Name = "Invoices";
            process.Description = "Invoices run";
            process.Enabled = "True";
            process.NumberOfSteps = "0";
            process.Steps = new object[0];
            process.Schedules = new string[] { guid };
            Assert.Contains("\"ResultCode\":\"0\"", Post("WebflowSaveScheduledProcessJSON", process));

            WebflowGetAllScheduledProcessesJSONRequest list = new WebflowGetAllScheduledProcessesJSONRequest();
            list.UserInfo = Admin();
            string listed = Post("WebflowGetAllScheduledProcessesJSON", list);
            Assert.Contains("\"strName\":\"Invoices\"", listed);
            Assert.Contains("[[\"Nightly\",\"\",\"" + guid + "\"]]", listed);

            WebflowDeleteScheduledProcessJSONRequest delete = new WebflowDeleteScheduledProcessJSONRequest();
            delete.UserInfo = Admin();
            delete.Name = "Invoices";
            Assert.Contains("\"ResultMessage\":\"Success\"", Post("WebflowDeleteScheduledProcessJSON", delete));
            Assert.DoesNotContain("Invoices", Post("WebflowGetAllScheduledProcessesJSON", list));
        }

        // Logs are e-mailed from the log folder (the settings folder's \Logs\, where the site's
        // general settings list them); a file elsewhere is not attached.
        [Fact]
        public void EmailedLogsAreThoseOfTheLogFolder()
        {
            string logs = Path.Combine(folder, "settings") + "\\Logs\\";
            Directory.CreateDirectory(Path.Combine(folder, "settings", "Logs"));
            File.WriteAllText(logs + "Webflow.log", "Webflow started");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "Notes");
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                host.SetGeneralValue("SMTPServer", "127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port);
                host.SetGeneralValue("SMTPUseSSL", "False");
                System.Threading.Tasks.Task<string> received = System.Threading.Tasks.Task.Run(() => DocumentJobsTests.ReceiveOne(listener));

                WebflowEmailLogsJSONRequest email = new WebflowEmailLogsJSONRequest();
                email.UserInfo = Admin();
                email.To = "boss@example.com";
                email.From = "webflow@example.com";
                email.Logs = new LogObject[] { new LogObject { Path = logs, FileName = "Webflow.log", FriendlyName = "WebServices" },
                    new LogObject { Path = folder + "/", FileName = "notes.txt", FriendlyName = "Notes" } };
                Assert.Contains("\"ResultCode\":\"0\"", Post("WebflowEmailLogsJSON", email));

                string mail = received.Result;
                Assert.Contains("Webflow.log", mail);
                Assert.DoesNotContain("notes.txt", mail);
            }
            finally
            {
                listener.Stop();
            }
        }

        // The run history's logs are deleted with its entries: WebflowRunProcess writes them in
        // the log folder (the settings folder's \Logs\, named as the service names it), and a file
        // elsewhere stays.
        [Fact]
        public void DeletingRunHistoryDeletesItsLogsOfTheLogFolderOnly()
        {
            string log = Path.Combine(folder, "settings") + "\\Logs\\Processing Logs\\Invoices-1.log";
            string notes = Path.Combine(folder, "notes.txt");
            Directory.CreateDirectory(Path.Combine(folder, "settings", "Logs", "Processing Logs"));
            File.WriteAllText(log, "Start Process");
            File.WriteAllText(notes, "Notes");

            WebflowDeleteScheduledRunHistoryJSONRequest delete = new WebflowDeleteScheduledRunHistoryJSONRequest();
            delete.UserInfo = Admin();
            delete.RunHistoryGUIDS = new Guid[0];
            delete.RunHistoryLogs = new string[] { log, notes };
            Post("WebflowDeleteScheduledRunHistoryJSON", delete);

            Assert.False(File.Exists(log));
            Assert.True(File.Exists(notes));
        }

        // The service account is tested by signing it in on this machine (an administrator: a
        // member of the group root). With its password the account passes, and the FortisBlue
        // account is checked next: its password sign-in takes a seat, which reads the product
        // licence, and the run has none. A wrong password is refused as invalid credentials.
        [Fact]
        public void TheServiceAccountIsSignedInOnThisMachine()
        {
            bool created = Run("id", "webflowsvc", null) != 0;
            if (created)
                Assert.Equal(0, Run("useradd", "-M -G root webflowsvc", null));
            Assert.Equal(0, Run("chpasswd", "", "webflowsvc:Webflow-2026"));
            try
            {
                WebflowSaveServiceJSONRequest request = new WebflowSaveServiceJSONRequest();
                request.UserInfo = Admin();
                request.AccountType = "Local";
                request.AccountUser = "webflowsvc";
                request.AccountPass = "Webflow-2026";
                request.FortisUser = scheduler.UserName;
                request.FortisPassword = "service-pw";
                Assert.Contains("\"ResultMessage\":\"Invalid FortisBlue credentials.\"", Post("WebflowSaveServiceJSON", request));

                request.AccountPass = "wrong";
                Assert.Contains("\"ResultMessage\":\"Invalid credentials.\"", Post("WebflowSaveServiceJSON", request));
            }
            finally
            {
                if (created)
                    Run("userdel", "webflowsvc", null);
            }
        }
    }
}

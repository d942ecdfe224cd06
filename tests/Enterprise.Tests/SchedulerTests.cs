using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.SchedulerService;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;
using FB = DORLERIA.FortisBlue.ServiceModel.Connector.FBSchedulerService;

namespace Enterprise.Tests
{
    /// <summary>
    /// The scheduler service (003) as its Windows service starts it, on the netTcp address of its
    /// configuration, in an application domain whose folder is a temp folder (SchedulerLib keeps
    /// Settings/ScheduleSettings.xml there); it confirms each caller through the AdministrationService,
    /// hosted with the /FortisBlueServices site's configuration, where the Connector (012) calls the
    /// scheduler at the site's NetTcpBinding_ISchedulerWebServices endpoint. Both addresses are set
    /// in the configurations to free ports on 127.0.0.1. The administrator begins behind the
    /// licence check: its token is already in the database.
    /// </summary>
    public class SchedulerServiceFixture : IDisposable
    {
        public readonly string UserName = "FORTIS\\SCHEDULERADMIN";
        public readonly string Token = Guid.NewGuid().ToString();
        readonly Guid userID = Guid.NewGuid();
        readonly Guid groupID = Guid.NewGuid();
        readonly TestDatabase database = new TestDatabase();
        readonly AppDomain siteDomain;
        readonly AppDomain schedulerDomain;
        public readonly SchedulerSite Site;
        public readonly string AdminAddress, SchedulerAddress, WebflowAddress;
        readonly SchedulerServiceRun scheduler;

        public SchedulerServiceFixture()
        {
            string connection = database.ConnectionString;
            // The database port is the text after "Port=" up to the next ';'. For example,
            // "Host=h;Port=5433;Database=d" gives "5433". It replaces Port=55432 in the site's
            // configuration.
            string port = connection.Substring(connection.IndexOf("Port=") + 5).Split(';')[0];
            string adminAddress = "http://127.0.0.1:" + FreePort() + "/FortisBlueServices/AdministrationService.svc";
            string schedulerAddress = "net.tcp://127.0.0.1:" + FreePort() + "/SchedulerWebServices";
            string root = TestDatabase.SourceRoot();
            AdminAddress = adminAddress;
            SchedulerAddress = schedulerAddress;
            WebflowAddress = "net.tcp://127.0.0.1:" + FreePort() + "/WebflowScheduledWebServices";

            string siteFolder = TestPaths.NewFolder();
            foreach (string sub in new[] { "files", "log", "license", "export" })
                Directory.CreateDirectory(Path.Combine(siteFolder, sub));
            string siteConfig = Path.Combine(siteFolder, "web.config");
            // Each Replace must match the exact text of the shipped web.config. If that text
            // changes, the replacement does nothing and the site keeps the shipped value.
            File.WriteAllText(siteConfig, File.ReadAllText(Path.Combine(root, "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", siteFolder).Replace("Port=55432", "Port=" + port)
                .Replace("<add key=\"RefreshUsersOnStartup\" value=\"Yes\" />", "<add key=\"RefreshUsersOnStartup\" value=\"No\" />")
                .Replace("net.tcp://127.0.0.1:8523/SchedulerWebServices", schedulerAddress));

            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            // The same name goes into DomainUserName, DistinguishedName and FriendlyName.
            // AccountType makes this user a system administrator.
            helper.ExecuteNonQuery(connection, CommandType.Text, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'User', @p2, GETUTCDATE(), GETUTCDATE())",
                helper.GetParameter("@p0", userID), helper.GetParameter("@p1", UserName), helper.GetParameter("@p2", (short)DORLERIA.FortisBlue.Server.DataContracts.AccountLevel.SystemAdministrator));
            // The site's users come from a directory: its administrators are those of the admin group.
            helper.ExecuteNonQuery(connection, CommandType.Text, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, 'FORTIS\\FORTISBLUEADMINS', '', '', '', '', 'Group', 0, GETUTCDATE(), GETUTCDATE()); INSERT INTO [FTBGroupMembership] ([GroupID], [UserID]) VALUES (@p0, @p1)",
                helper.GetParameter("@p0", groupID), helper.GetParameter("@p1", userID));
            // The session id is built from the same address and user name that Caller puts in
            // every request.
            string session = Convert.ToBase64String(new SHA1CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + UserName)));
            // Storing the token directly lets requests pass without a password sign-in, which the
            // licence check would stop.
            helper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", Token), helper.GetParameter("@productid", "Base Client"),
                helper.GetParameter("@sessionid", session), helper.GetParameter("@username", UserName),
                helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", Guid.Empty.ToString()));

            // The site's domain loads the test assemblies but reads the written web.config. Both
            // the AdministrationService host and the Connector's client endpoints take their
            // settings from that file.
            siteDomain = AppDomain.CreateDomain("FortisBlueServices", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = siteConfig });
            // Site is a proxy: its calls run in the site's domain, under that configuration.
            Site = (SchedulerSite)siteDomain.CreateInstanceAndUnwrap(typeof(SchedulerSite).Assembly.FullName, typeof(SchedulerSite).FullName);
            Site.Open(adminAddress);

            // The service's own folder, where SchedulerLib keeps its Settings; the assemblies are
            // those of the tests, through the link bin (Mono's WCF reads the types of every loaded
            // assembly to find a configured contract, so the test assembly's references must load).
            string schedulerFolder = TestPaths.NewFolder();
            // WaitForExit makes sure the link exists before the domain below probes bin for
            // assemblies. ln must be on the path.
            Process.Start("ln", "-s \"" + AppDomain.CurrentDomain.BaseDirectory + "\" \"" + Path.Combine(schedulerFolder, "bin") + "\"").WaitForExit();
            string schedulerConfig = Path.Combine(schedulerFolder, "DORLERIA.FortisBlue.SchedulerService.exe.config");
            File.WriteAllText(schedulerConfig, File.ReadAllText(Path.Combine(root, "003_DORLERIAFortisBlueSchedulerServi", "App.config"))
                .Replace("net.tcp://127.0.0.1:8523/SchedulerWebServices", schedulerAddress)
                .Replace("http://127.0.0.1:8080/FortisBlueServices/AdministrationService.svc", adminAddress)
                .Replace("net.tcp://127.0.0.1:8524/WebflowScheduledWebServices", WebflowAddress));
            schedulerDomain = AppDomain.CreateDomain("SchedulerService", null, new AppDomainSetup { ApplicationBase = schedulerFolder, PrivateBinPath = "bin", ConfigurationFile = schedulerConfig });
            scheduler = (SchedulerServiceRun)schedulerDomain.CreateInstanceAndUnwrap(typeof(SchedulerServiceRun).Assembly.FullName, typeof(SchedulerServiceRun).FullName);
            scheduler.Start();
        }

        /// <summary>
        /// Port 0 lets the system choose an unused loopback port. The listener is stopped at once
        /// so that a service can bind that port afterwards.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The password is empty: the request rests on the token.
        /// </summary>
        public FB.UserInfo Caller(string token)
        {
            return new FB.UserInfo { UserName = UserName, AuthenticationToken = token, IPAddress = "127.0.0.1", ProductID = "Base Client", Password = "" };
        }

        /// <summary>
        /// The rows go first, while the services still run. The scheduler stops before its domain
        /// unloads, and the site closes before its own. The database is disposed last, once nothing
        /// uses it.
        /// </summary>
        public void Dispose()
        {
            // The rows go on a thread of their own: Mono's WCF leaves this one inside a transaction
            // that never ends, where they would stay.
            System.Threading.Thread cleanup = new System.Threading.Thread(() =>
            {
                AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
                // The user's authentication rows go before the user rows.
                helper.ExecuteNonQuery(database.ConnectionString, CommandType.Text, "DELETE FROM [FTBAuthentication] WHERE [DomainUserName] = @p0", helper.GetParameter("@p0", UserName));
                // Memberships go before the user and group rows they name.
                helper.ExecuteNonQuery(database.ConnectionString, CommandType.Text, "DELETE FROM [FTBGroupMembership] WHERE [GroupID] = @p1; DELETE FROM [FTBUser] WHERE [UserID] IN (@p0, @p1)", helper.GetParameter("@p0", userID), helper.GetParameter("@p1", groupID));
            });
            cleanup.Start();
            // Join makes the deletes finish before the services stop.
            cleanup.Join();
            scheduler.Stop();
            AppDomain.Unload(schedulerDomain);
            Site.Close();
            AppDomain.Unload(siteDomain);
            database.Dispose();
        }
    }

    /// <summary>
    /// The site's side: the AdministrationService host, and the Connector's scheduler client.
    /// </summary>
    public class SchedulerSite : MarshalByRefObject
    {
        ServiceHost host;

        public void Open(string address)
        {
            host = new ServiceHost(typeof(AdministrationService), new Uri(address));
            host.Open();
        }

        public void Close()
        {
            host.Close();
        }

        // Calls an operation through FBSchedulerService.SchedulerWebServicesClient as the
        // Connector makes it, from the endpoint name.
        public object Call(string operation, object request)
        {
            // The endpoint name is resolved in the site's web.config, whose address was replaced
            // with SchedulerAddress.
            var client = new FB.SchedulerWebServicesClient("NetTcpBinding_ISchedulerWebServices");
            // The operation must name a public method of the client that takes one request. An
            // unknown name makes GetMethod return null. A failure inside the call comes back
            // wrapped in a TargetInvocationException.
            object response = typeof(FB.SchedulerWebServicesClient).GetMethod(operation).Invoke(client, new[] { request });
            client.Close();
            return response;
        }
    }

    /// <summary>
    /// Starts and stops SchedulerWindowsService as mono-service does, through OnStart and OnStop.
    /// </summary>
    public class SchedulerServiceRun : MarshalByRefObject
    {
        SchedulerWindowsService service;

        public void Start()
        {
            // Run times come back as display strings of the service's culture.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
            service = new SchedulerWindowsService();
            // OnStart is protected. It gets an empty argument array, as for a service started
            // without arguments.
            typeof(SchedulerWindowsService).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { new string[0] });
        }

        public void Stop()
        {
            typeof(SchedulerWindowsService).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
        }
    }

    /// <summary>
    /// Where the Webflow service (009) would listen: it keeps the runs the scheduler asks for.
    /// </summary>
    public class ScheduledRunRecorder : WebflowServices.IWebflowScheduledWebServices
    {
        /// <summary>
        /// Runs is static because the host builds its own instances of this class, and the test
        /// reads it after the run. It is locked because calls arrive on service threads.
        /// </summary>
        public static readonly System.Collections.Generic.List<Tuple<DateTime, WebflowServices.RunScheduledProcessJSONRequest>> Runs = new System.Collections.Generic.List<Tuple<DateTime, WebflowServices.RunScheduledProcessJSONRequest>>();

        public void RunScheduledProcessJSON(WebflowServices.RunScheduledProcessJSONRequest request)
        {
            // The arrival time is what the test checks against the scheduled time.
            lock (Runs) Runs.Add(Tuple.Create(DateTime.Now, request));
        }

        public WebflowServices.GetInitialTaskListToMonitorJSONGenericResponse GetInitialTaskListToMonitorJSON(WebflowServices.GetInitialTaskListToMonitorJSONGenericRequest request) { throw new NotSupportedException(); }
        public WebflowServices.UpdateServiceSettingsJSONResponse UpdateServiceSettingsJSON(WebflowServices.UpdateServiceSettingsJSONRequest request) { throw new NotSupportedException(); }
        public DORLERIA.FortisBlue.DataContracts.AuthenticateAdminResponse GetValidAuthenticationToken() { throw new NotSupportedException(); }
    }

    public class SchedulerTests : IClassFixture<SchedulerServiceFixture>
    {
        readonly SchedulerServiceFixture fixture;

        public SchedulerTests(SchedulerServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Every array is set to an empty one rather than left null, and all values are sent as
        /// strings.
        /// </summary>
        FB.SaveScheduleJSONRequest NewDaily(string token, string name)
        {
            // As the Connector fills a new daily schedule (ServiceOperations.11).
            return new FB.SaveScheduleJSONRequest
            {
                UserInfo = fixture.Caller(token), Action = "New", Name = name, Scope = "Webflow", Description = "",
                Enabled = "True", StartOn = "2026-01-05T09:00:00", ScheduleType = "Daily", DailyRecurEveryDays = "2",
                WeeklyRecurEveryWeeks = "", WeeklyRecurEveryWeeksOn = new string[0], MonthlyType = "",
                MonthlyDaysOfMonth = new string[0], MonthlyOnThe = new string[0], MonthlyOnTheDaysOfWeek = new string[0],
                MonthlyMonths = new string[0], AdvancedRepeat = "False", AdvancedRepeatEvery = "", AdvancedRepeatDuration = "",
                AdvancedStop = "False", AdvancedStopOn = ""
            };
        }

        FB.GetAllSchedulesJSONResponse Schedules(string guid)
        {
            return (FB.GetAllSchedulesJSONResponse)fixture.Site.Call("GetAllSchedulesJSON",
                new FB.GetAllSchedulesJSONRequest { UserInfo = fixture.Caller(fixture.Token), GUID = guid, Scopes = new[] { "Webflow" } });
        }

        [Fact]
        public void DailyScheduleIsSavedGivesItsNextRunsAndIsDeleted()
        {
            // ResultCode "0" means the call succeeded; "1" is what a refused caller gets.
            var saved = (FB.SaveScheduleJSONResponse)fixture.Site.Call("SaveScheduleJSON", NewDaily(fixture.Token, "Nightly"));
            Assert.Equal("0", saved.ResultInfo.ResultCode);
            Assert.Equal("Nightly", Schedules(saved.GUID).SSettings[0].strName);

            // Every 2 days from 2026-01-05 9:00 gives the 5th, 7th, 9th, 11th, 13th and 15th. From
            // the 10th at noon the next three are the 11th, 13th and 15th, and the last of them is
            // LastRunTimeTick.
            var next = (FB.GetMultipleNextRunTimesJSONResponse)fixture.Site.Call("GetMultipleNextRunTimesJSON", new FB.GetMultipleNextRunTimesJSONRequest
            {
                UserInfo = fixture.Caller(fixture.Token), GUID = saved.GUID, NumberToGet = 3, StartTimeTick = new DateTime(2026, 1, 10, 12, 0, 0).Ticks
            });
            Assert.Equal("0", next.ResultInfo.ResultCode);
            // run[0][0] is the date and run[0][1] the time, both as en-US display strings.
            Assert.Equal(new[] { "1/11/2026 9:00:00 AM", "1/13/2026 9:00:00 AM", "1/15/2026 9:00:00 AM" },
                Array.ConvertAll(next.NextRunTimes, run => run[0][0] + " " + run[0][1]));
            Assert.Equal(new DateTime(2026, 1, 15, 9, 0, 0).Ticks, next.LastRunTimeTick);

            var deleted = (FB.DeleteScheduleJSONResponse)fixture.Site.Call("DeleteScheduleJSON",
                new FB.DeleteScheduleJSONRequest { UserInfo = fixture.Caller(fixture.Token), GUID = saved.GUID });
            Assert.Equal("Nightly", deleted.DeletedName);
            Assert.Empty(Schedules(saved.GUID).SSettings);
        }

        // A weekly schedule that starts on a Wednesday: the Monday of that week, before the start,
        // is no run.
        [Fact]
        public void WeeklyScheduleStartingMidWeekRunsFromItsStart()
        {
            FB.SaveScheduleJSONRequest weekly = NewDaily(fixture.Token, "Weekly");
            // 2026-01-07 is a Wednesday. Asked from 2026-01-01, Monday the 5th lies before the
            // start, so the first runs are Friday the 9th and Monday the 12th.
            weekly.StartOn = "2026-01-07T09:00:00";
            weekly.ScheduleType = "Weekly";
            weekly.WeeklyRecurEveryWeeks = "1";
            weekly.WeeklyRecurEveryWeeksOn = new[] { "Mon.", "Fri." };
            var saved = (FB.SaveScheduleJSONResponse)fixture.Site.Call("SaveScheduleJSON", weekly);

            var next = (FB.GetMultipleNextRunTimesJSONResponse)fixture.Site.Call("GetMultipleNextRunTimesJSON", new FB.GetMultipleNextRunTimesJSONRequest
            {
                UserInfo = fixture.Caller(fixture.Token), GUID = saved.GUID, NumberToGet = 2, StartTimeTick = new DateTime(2026, 1, 1, 12, 0, 0).Ticks
            });
            Assert.Equal(new[] { "1/9/2026 9:00:00 AM", "1/12/2026 9:00:00 AM" },
                Array.ConvertAll(next.NextRunTimes, run => run[0][0] + " " + run[0][1]));
        }

        [Fact]
        public void RequestWithAWrongKeyIsRefused()
        {
            // A fresh GUID was never stored as a token, so the caller is refused.
            var refused = (FB.SaveScheduleJSONResponse)fixture.Site.Call("SaveScheduleJSON", NewDaily(Guid.NewGuid().ToString(), "Refused"));

            Assert.Equal("1", refused.ResultInfo.ResultCode);
            Assert.Null(refused.GUID);
            // The refused schedule must not have been stored.
            Assert.DoesNotContain(Schedules("").SSettings, schedule => schedule.strName == "Refused");
        }

        // A Webflow process saved with a schedule that runs once, a few seconds ahead: at that time
        // the scheduler asks the Webflow service to run it, once.
        [Fact]
        public void TaskIsRunOnceWhenATimeOfItsScheduleComes()
        {
            // The scheduler's configuration points its Webflow client at WebflowAddress, so this
            // host receives the runs it asks for.
            var host = new ServiceHost(typeof(ScheduledRunRecorder));
            host.AddServiceEndpoint(typeof(WebflowServices.IWebflowScheduledWebServices), new NetTcpBinding(), fixture.WebflowAddress);
            host.Open();
            try
            {
                DateTime at = DateTime.Now.AddSeconds(5);
                // StartOn holds whole seconds, so the time is cut to the second: 10:00:05.7
                // becomes 10:00:05. Run times are compared with that value.
                at = at.AddTicks(-(at.Ticks % TimeSpan.TicksPerSecond));
                FB.SaveScheduleJSONRequest once = NewDaily(fixture.Token, "Once ahead");
                once.ScheduleType = "Once";
                once.StartOn = at.ToString("yyyy-MM-ddTHH:mm:ss");
                var saved = (FB.SaveScheduleJSONResponse)fixture.Site.Call("SaveScheduleJSON", once);
                var created = (FB.CreateMonitoringTaskJSONResponse)fixture.Site.Call("CreateMonitoringTaskJSON", new FB.CreateMonitoringTaskJSONRequest
                {
                    UserInfo = fixture.Caller(fixture.Token),
                    Task = new FB.SchedulerWindowsServiceTask { GUID = Guid.NewGuid().ToString(), TaskType = FB.enumTaskType.WebflowProcess, Name = "Invoices", Description = "", Options = new object[] { "Invoices" }, Schedules = new object[] { saved.GUID } }
                });
                Assert.Equal("0", created.ResultInfo.ResultCode);

                // This waits until five seconds after the run time. If saving took more than ten
                // seconds, the span is negative and Sleep throws.
                System.Threading.Thread.Sleep(at.AddSeconds(5) - DateTime.Now);

                // Runs is static and shared, so exactly one run, from any test, may have been
                // recorded by now.
                var run = Assert.Single(ScheduledRunRecorder.Runs);
                // The run must come no earlier than its time and at most three seconds later.
                Assert.InRange(run.Item1, at, at.AddSeconds(3));
                Assert.Equal(WebflowServices.enumProcessStartType.New, run.Item2.ProcessStartType);
                Assert.Equal(new[] { "Invoices", "Scheduled", "Once ahead", saved.GUID },
                    new[] { run.Item2.Name, run.Item2.RunType, run.Item2.RunScheduleName, run.Item2.RunScheduleGUID });
            }
            finally
            {
                host.Close();
            }
        }

        // With no administration service to confirm the caller, the request is refused.
        [Fact]
        public void SchedulerServiceRefusesACallerTheAdministrationServiceDoesNotConfirm()
        {
            // This host gets a free port of its own; it is not the fixture's scheduler service.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "net.tcp://127.0.0.1:" + port + "/SchedulerWebServices";

            // This host lives in the test domain, not under the scheduler's configuration.
            var host = new ServiceHost(typeof(SchedulerWebServices));
            host.AddServiceEndpoint(typeof(ISchedulerWebServices), new NetTcpBinding(), address);
            host.Open();
            try
            {
                var client = new ChannelFactory<ISchedulerWebServices>(new NetTcpBinding(), address).CreateChannel();
                var request = new SaveScheduleJSONRequest
                {
                    UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo("admin", "wrong password", ""),
                    Action = "New",
                    Name = "Refused",
                    Enabled = "True",
                    ScheduleType = "Daily",
                    DailyRecurEveryDays = "1"
                };

                SaveScheduleJSONResponse response = client.SaveScheduleJSON(request);

                Assert.NotEqual("0", response.ResultInfo.ResultCode);
                Assert.Null(response.GUID);
                // Settings here reads the test domain's folder, not the fixture's scheduler
                // folder, so nothing may have been stored there.
                Assert.Empty(new SchedulerLib.Settings().GetAllSchedules());
            }
            finally
            {
                // Abort closes at once, without waiting on the client channel that is still open.
                host.Abort();
            }
        }
    }
}

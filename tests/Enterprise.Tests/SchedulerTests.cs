using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using DORLERIA.FortisBlue.SchedulerService;
using Xunit;

namespace Enterprise.Tests
{
    public class SchedulerTests
    {
        // SchedulerLib keeps its settings file under the application folder, so its calls run in
        // an AppDomain whose application folder is a temp folder.
        static T InTempAppDomain<T>(string dir) where T : MarshalByRefObject
        {
            foreach (string dll in new[] { typeof(SchedulerTests).Assembly.Location, typeof(SchedulerLib.Settings).Assembly.Location })
            {
                File.Copy(dll, Path.Combine(dir, Path.GetFileName(dll)));
            }
            AppDomain domain = AppDomain.CreateDomain(dir, null, new AppDomainSetup { ApplicationBase = dir });
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        public class SchedulerLibRun : MarshalByRefObject
        {
            public string SaveDaily(string guid, string startOn, string everyDays)
            {
                // Every field is set, as the scheduler's SaveScheduleJSON sets them.
                var settings = new SchedulerLib.Settings();
                string[] fields = { "Name", "Nightly", "Scope", "Webflow", "Description", "", "Enabled", "True", "StartOn", startOn,
                    "ScheduleType", "Daily", "DailyRecurEveryDays", everyDays, "WeeklyRecurEveryWeeks", "", "WeeklyRecurEveryWeeksOn", "",
                    "MonthlyType", "", "MonthlyDaysOfMonth", "", "MonthlyOnThe", "", "MonthlyOnTheDaysOfWeek", "", "MonthlyMonths", "",
                    "AdvancedRepeat", "False", "AdvancedRepeatEvery", "", "AdvancedRepeatDuration", "", "AdvancedStop", "False", "AdvancedStopOn", "" };
                for (int i = 0; i < fields.Length; i += 2)
                {
                    settings.SetScheduleValue(guid, fields[i], fields[i + 1]);
                }
                return settings.GetSchedule(guid).strName;
            }

            // As the scheduler's GetMultipleNextRunTimesJSON asks: each next run is looked for
            // from one tick after the previous one.
            public long[] NextRunTimes(string guid, long fromTicks, int count)
            {
                var schedule = new SchedulerLib.Settings().GetSchedule(guid);
                var date = new SchedulerLib.Schedule.ScheduleDate();
                long[] result = new long[count];
                for (int i = 0; i < count; i++)
                {
                    result[i] = date.GetNextScheduledTimes(schedule, fromTicks)[0];
                    fromTicks = result[i] + 1;
                }
                return result;
            }

            public string Delete(string guid)
            {
                string deletedName;
                return new SchedulerLib.Settings().DeleteSchedule(guid, out deletedName) ? deletedName : null;
            }

            public bool Exists(string guid)
            {
                return new SchedulerLib.Settings().ScheduleExists(guid);
            }
        }

        [Fact]
        public void DailyScheduleIsSavedGivesItsNextRunsAndIsDeleted()
        {
            var run = InTempAppDomain<SchedulerLibRun>(TestPaths.NewFolder());
            string guid = Guid.NewGuid().ToString();

            Assert.Equal("Nightly", run.SaveDaily(guid, "2026-01-05T09:00:00", "2"));
            long[] next = run.NextRunTimes(guid.ToUpper(), new DateTime(2026, 1, 10, 12, 0, 0).Ticks, 3);
            Assert.Equal(new[] { new DateTime(2026, 1, 11, 9, 0, 0).Ticks, new DateTime(2026, 1, 13, 9, 0, 0).Ticks, new DateTime(2026, 1, 15, 9, 0, 0).Ticks }, next);
            Assert.Equal("Nightly", run.Delete(guid));
            Assert.False(run.Exists(guid));
            Assert.Null(run.Delete(guid));
        }

        // The scheduler checks every caller through AdministrationService.AuthenticateAdminJSON;
        // with no administration service to confirm the caller, the request is refused.
        [Fact]
        public void SchedulerServiceRefusesACallerTheAdministrationServiceDoesNotConfirm()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "net.tcp://127.0.0.1:" + port + "/SchedulerWebServices";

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
                Assert.Empty(new SchedulerLib.Settings().GetAllSchedules());
            }
            finally
            {
                host.Abort();
            }
        }
    }
}

extern alias WebflowLib;

using System;
using System.IO;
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
        // AdministrationService answers at the configured address.
        static AppDomain NewDomain()
        {
            string folder = TestPaths.NewFolder() + "/";
            string config = Path.Combine(folder, "webflow.config");
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
                "    <add key=\"WebflowSettingsBasePath\" value=\"" + folder + "\" />\n" +
                "  </appSettings>\n  <system.serviceModel>\n    <client>\n" +
                "      <endpoint name=\"BasicHttpBinding_IAdministrationService\" address=\"http://127.0.0.1:9/FortisBlueServices/AdministrationService.svc\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IAdministrationService\" />\n" +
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
    }
}

using System;
using System.Reflection;
using FormItWindowsService;
using Xunit;

namespace Enterprise.Tests
{
    public class FormItServiceTests
    {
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

        [Fact]
        public void StartStopsWhenFortisBlueCannotBeReached()
        {
            FormItTests.Domain.DoCallBack(StartWithoutFortisBlue);
            Assert.Equal(new[] { "EndpointNotFoundException", "False", "False" }, (string[])FormItTests.Domain.GetData("items"));
        }
    }
}

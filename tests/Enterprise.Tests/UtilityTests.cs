using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Customer_License_Utility;
using DORLERIA.FortisBlue;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// An X display for the WinForms programs: the one the run has, else an Xvfb started for the tests.
    /// </summary>
    public class XDisplayFixture : IDisposable
    {
        readonly Process xvfb;

        public XDisplayFixture()
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                return;
            xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp -screen 0 1024x768x24")
                { UseShellExecute = false, RedirectStandardOutput = true });
            Environment.SetEnvironmentVariable("DISPLAY", ":" + xvfb.StandardOutput.ReadLine().Trim());
        }

        public void Dispose()
        {
            if (xvfb != null)
                xvfb.Kill();
        }
    }

    public class UtilityTests : IClassFixture<XDisplayFixture>
    {
        // The utility reads LicenseFileLocation from the running program's configuration, so the
        // form opens in an application domain whose configuration names an empty temp folder.
        [Fact]
        public void LicenseUtilityOpensAndShowsNoInstalledLicenseWithoutLicenseFile()
        {
            string folder = TestPaths.NewFolder();
            string config = Path.Combine(folder, "license-utility.config");
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
                "    <add key=\"LicenseFileLocation\" value=\"" + Path.Combine(folder, "license") + "\" />\n  </appSettings>\n</configuration>\n");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("LicenseUtility", null, setup);
            domain.DoCallBack(OpenUpgradeForm);
            string[] shown = (string[])domain.GetData("shown");

            Assert.StartsWith("Customer License Utility - v", shown[0]);
            Assert.Equal(new[] { LicenseManager.getMachineID().ToString(), "No License file has been selected", "Installed License",
                "Not Activated", "-", "-", "-", "False", "False" }, shown.Skip(1));
            Assert.Equal(new[] { config }, Directory.GetFileSystemEntries(folder));
        }

        // The AdministrationService does not answer: the switch's error is logged and the
        // program still ends, with the exit code of a run that ended normally.
        [Fact]
        public void TaskUtilityLogsAnUnreachableServiceAndExits()
        {
            string folder = TestPaths.NewFolder();
            string exe = Path.Combine(folder, "FortisBlue.TaskUtility.exe");
            string log = Path.Combine(folder, "taskutility.log");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FortisBlue.TaskUtility.exe"), exe);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FortisBlueServices/";
            listener.Stop();
            File.WriteAllText(exe + ".config", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
                "    <section name=\"DORLERIA.Fortis.Log.Settings\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />\n" +
                "  </configSections>\n  <DORLERIA.Fortis.Log.Settings>\n    <add key=\"LogFilePath\" value=\"" + log + "\" />\n  </DORLERIA.Fortis.Log.Settings>\n" +
                "  <appSettings>\n    <add key=\"processUserName\" value=\"admin\" />\n  </appSettings>\n  <system.serviceModel>\n    <client>\n" +
                "      <endpoint address=\"" + address + "DocumentService.svc\" binding=\"basicHttpBinding\" contract=\"WCFService.IDocumentService\" name=\"BasicHttpBinding_IDocumentService\" />\n" +
                "      <endpoint address=\"" + address + "AdministrationService.svc\" binding=\"basicHttpBinding\" contract=\"WCFAdminService.IAdministrationService\" name=\"BasicHttpBinding_IAdministrationService\" />\n" +
                "    </client>\n  </system.serviceModel>\n</configuration>\n");

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" /FULLTEXTID " + Guid.NewGuid()) { UseShellExecute = false };
            start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            using (Process program = Process.Start(start))
            {
                Assert.True(program.WaitForExit(60000));
                Assert.Equal(0, program.ExitCode);
            }
            Assert.Contains("EndpointNotFoundException", File.ReadAllText(log));
        }

        static void OpenUpgradeForm()
        {
            using (Upgrade form = new Upgrade())
            {
                form.Show();
                Application.DoEvents();
                Func<string, Control> find = name => form.Controls.Find(name, true)[0];
                AppDomain.CurrentDomain.SetData("shown", new[] { form.Text, find("labelMachineIDValue").Text, find("labelLicenseTypeValue").Text,
                    find("groupBoxActKey").Text, find("labelInstalledActivationKey").Text, find("labelInstalledSerial").Text,
                    find("labelInstalledSeatCount").Text, find("labelInstalledTime").Text,
                    find("buttonSubmitActivate").Enabled.ToString(), find("buttonSubmitAdd").Enabled.ToString() });
                form.Close();
            }
        }
    }
}

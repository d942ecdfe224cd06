using System.Collections;
using System.IO;
using DORLERIA.Fortis;
using Xunit;

namespace Enterprise.Tests
{
    public class CommonTests
    {
        const string Config =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
            "    <section name=\"DORLERIA.Fortis.Settings\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />\n" +
            "  </configSections>\n  <DORLERIA.Fortis.Settings>\n    <add key=\"SaaS\" value=\"false\" />\n  </DORLERIA.Fortis.Settings>\n" +
            "  <appSettings>\n    <add key=\"interval\" value=\"5\" />\n  </appSettings>\n</configuration>\n";

        static string WriteProgram()
        {
            string exe = Path.Combine(TestPaths.NewFolder(), "Program.exe");
            File.WriteAllBytes(exe, new byte[0]);
            File.WriteAllText(exe + ".config", Config);
            return exe;
        }

        [Fact]
        public void ConfigurationManagerCopiesSectionsBetweenProgramFiles()
        {
            string source = WriteProgram();
            ArrayList rows = ConfigurationManager.GetAllSectionsAndItems(source,
                new[] { FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "appSettings", FortisConstants.CONFIG_SECTION_OAL_CACHE });
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "DORLERIA.Fortis.Settings", "SaaS", "false" }, (string[])rows[0]);
            Assert.Equal(new[] { "appSettings", "interval", "5" }, (string[])rows[1]);

            // the target lacks the section OAL.Cache: it is added
            rows.Add(new[] { "OAL.Cache", "DocumentCacheSize", "50" });
            ((string[])rows[0])[2] = "true";
            string target = WriteProgram();
            ConfigurationManager.SetAllSectionsAndItems(target, rows);
            ArrayList written = ConfigurationManager.GetAllSectionsAndItems(target, new[] { "DORLERIA.Fortis.Settings", "OAL.Cache" });
            Assert.Equal(new[] { "DORLERIA.Fortis.Settings", "SaaS", "true" }, (string[])written[0]);
            Assert.Equal(new[] { "OAL.Cache", "DocumentCacheSize", "50" }, (string[])written[1]);
        }

        [Fact]
        public void ConfigurationManagerGivesNullForAMissingKey()
        {
            // callers test the result against null before they use it
            Assert.Null(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath"));
            Assert.Null(ConfigurationManager.Item("processUserName"));
        }
    }
}

using System.Collections;
using System.Globalization;
using System.Threading;
using System.IO;
using DORLERIA.Fortis;
using DORLERIA.FortisBlue;
using DORLERIA.FortisBlue.Util;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Covers configuration, encryption, licence loading, Rowver, format masks, global-variable
    /// checks and error logging.
    /// </summary>
    public class CommonTests
    {
        const string Config =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
            "    <section name=\"DORLERIA.Fortis.Settings\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />\n" +
            "  </configSections>\n  <DORLERIA.Fortis.Settings>\n    <add key=\"SaaS\" value=\"false\" />\n  </DORLERIA.Fortis.Settings>\n" +
            "  <appSettings>\n    <add key=\"interval\" value=\"5\" />\n  </appSettings>\n</configuration>\n";

        /// <summary>
        /// Each call gets its own folder, so source and target never share a file. The executable
        /// is left empty; the tests read and write only the .config beside it.
        /// </summary>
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
            // OAL.Cache is asked for but absent from the file, so it gives no row: two rows, not
            // three. Each row is section, key, value.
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
            // Only two sections are asked for, so appSettings is not read back and the rows sit at
            // 0 and 1.
            ArrayList written = ConfigurationManager.GetAllSectionsAndItems(target, new[] { "DORLERIA.Fortis.Settings", "OAL.Cache" });
            Assert.Equal(new[] { "DORLERIA.Fortis.Settings", "SaaS", "true" }, (string[])written[0]);
            Assert.Equal(new[] { "OAL.Cache", "DocumentCacheSize", "50" }, (string[])written[1]);
        }

        [Fact]
        public void ConfigurationManagerGivesNullForAMissingKey()
        {
            // callers test the result against null before they use it
            Assert.Null(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath"));
            // The one-argument overload also gives null, not an empty string, for an absent key.
            Assert.Null(ConfigurationManager.Item("processUserName"));
        }

        [Fact]
        public void EncryptionHelperReadsBackWhatItStored()
        {
            // Only the round trip is pinned, not the stored form.
            string stored = EncryptionHelper.Encrypt("Server=db;Password=s3cret");
            Assert.NotEqual("Server=db;Password=s3cret", stored);
            Assert.Equal("Server=db;Password=s3cret", EncryptionHelper.Decrypt(stored));
            // an empty password in a fresh configuration stays empty
            Assert.Equal("", EncryptionHelper.Decrypt(""));
        }

        [Fact]
        public void AesEncryptionRefusesAWrongPassword()
        {
            string file = Path.Combine(TestPaths.NewFolder(), "page.tif");
            File.WriteAllText(file, "page content");
            string encrypted, decrypted;
            // The encrypted copy is written beside the input with .fbenc appended.
            Assert.True(AesEncryption.EncryptFile_Aes(file, out encrypted, "right"));
            Assert.Equal(file + ".fbenc", encrypted);

            // A wrong password gives false rather than an exception.
            Assert.False(AesEncryption.DecryptFile_Aes(encrypted, out decrypted, "wrong", true));
            Assert.True(AesEncryption.DecryptFile_Aes(encrypted, out decrypted, "right", true));
            Assert.Equal("page content", File.ReadAllText(decrypted));
        }

        [Fact]
        public void LicenseManagerRefusesWithoutALicenceFile()
        {
            string missing = Path.Combine(TestPaths.NewFolder(), "FortisBlue.license");
            Assert.Throws<FileNotFoundException>(() => LicenseManager.GetInstance(missing));
        }

        [Fact]
        public void RowverComparesTimestampsByValue()
        {
            // concurrency checks compare the stored timestamp with the one the caller holds
            Rowver stored = new byte[] { 0, 0, 0, 0, 0, 0, 7, 209 };
            // A separate array with the same bytes compares equal, so == compares contents, not
            // references.
            Assert.True(stored == (Rowver)new byte[] { 0, 0, 0, 0, 0, 0, 7, 209 });
            Assert.True(stored != (Rowver)new byte[] { 0, 0, 0, 0, 0, 0, 7, 210 });
            Assert.True(new Rowver() == new Rowver(8));
        }

        [Fact]
        public void PhpFormatMasksConvertBackToNetPatterns()
        {
            string net = "M/d/yyyy h:mm:ss tt";
            // The round trip must give back the .NET pattern exactly, including the single-letter
            // M, d and h and the tt designator.
            Assert.Equal(net, StringUtils.ConvertPHPToNet(StringUtils.ConvertNetToPHP(net)));
            // PHP d and m are zero-padded day and month, so they map to dd and MM; H:i maps to
            // HH:mm.
            Assert.Equal("dd.MM.yyyy HH:mm", StringUtils.ConvertPHPToNet("d.m.Y H:i"));
        }

        [Fact]
        public void GlobalVariableNumbersAreRoundedOrRefused()
        {
            // The decimal separator comes from the current culture; en-US fixes it to a point.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            string value = "123.456";
            // With 2 and 5, 123.456 rounds to 123.46, five digits in all.
            Utils.CheckScalePrecisionForGV(ref value, 2, 5);
            Assert.Equal("123.46", value);
            // 1234.5 at two decimals is 1234.50, six digits, more than 5, so value becomes the
            // string "error" rather than an exception.
            value = "1234.5";
            Utils.CheckScalePrecisionForGV(ref value, 2, 5);
            Assert.Equal("error", value);
            Assert.False("12a".CheckCompatibility("Integer", "10"));
            // "too long" has 8 characters, more than the limit of 3.
            Assert.False("too long".CheckCompatibility("Text", "3"));
        }

        [Fact]
        public void LogErrorWithReThrowHandsOnTheErrorCode()
        {
            // the fault providers report ErrorCode to the caller
            OALSafeException safe = Assert.Throws<OALSafeException>(
                () => LogManager.LogErrorWithReThrow(new OALSafeException("No view permission"), "ADM:901"));
            // An OALSafeException comes back as OALSafeException, carrying the code given.
            Assert.Equal("ADM:901", safe.ErrorCode);
            // Any other exception is wrapped in OALException, with the original kept as
            // InnerException.
            OALException wrapped = Assert.Throws<OALException>(
                () => LogManager.LogErrorWithReThrow(new System.IO.IOException("disk"), "DOC:131"));
            Assert.Equal("DOC:131", wrapped.ErrorCode);
            Assert.IsType<System.IO.IOException>(wrapped.InnerException);
        }
    }
}

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// Reads and writes the name/value sections of a configuration file: appSettings and the
    /// sections declared with type System.Configuration.AppSettingsSection
    /// (DORLERIA.Fortis.Settings, OAL.Settings, OAL.Cache ...). Item and Items read the running
    /// program's file; the methods that take an application path open another program's file,
    /// either a virtual path of a web application ("/FortisBlueServices") or the path of an
    /// executable, whose file is the path plus ".config".
    /// Rows of the ArrayLists are string[3] { section, key, value }.
    /// </summary>
    public class ConfigurationManager
    {
        const string AppSettings = "appSettings";
        const string SmtpSectionName = "system.net/mailSettings/smtp";

        // The sections that hold LogManager's settings.
        static readonly string[] logSections = { LogManager.CONFIG_SECTION_LOG_SETTINGS };

        /// <summary>
        /// A key of appSettings; null when it is not there.
        /// </summary>
        public static string Item(string key)
        {
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// A key of a section; null when the section or the key is not there.
        /// </summary>
        public static string Item(string section, string key)
        {
            NameValueCollection items = Items(section);
            return items == null ? null : items[key];
        }

        /// <summary>
        /// All keys of a section; null when the section is not there.
        /// </summary>
        public static NameValueCollection Items(string section)
        {
            if (section == AppSettings)
            {
                return System.Configuration.ConfigurationManager.AppSettings;
            }
            return System.Configuration.ConfigurationManager.GetSection(section) as NameValueCollection;
        }

        /// <summary>
        /// Writes a key of a section into the running program's file. A key that is not there is
        /// added only when addIfMissing is true.
        /// </summary>
        public static void SetItem(string section, string key, string value, bool addIfMissing)
        {
            System.Configuration.Configuration config = HostingEnvironment.IsHosted
                ? WebConfigurationManager.OpenWebConfiguration("~")
                : System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationCollection settings = GetSettings(config, section, addIfMissing);
            if (settings == null || (settings[key] == null && !addIfMissing))
            {
                return;
            }
            SetSetting(settings, key, value);
            config.Save(ConfigurationSaveMode.Modified);
            System.Configuration.ConfigurationManager.RefreshSection(section);
        }

        /// <summary>
        /// The configuration of a web application (virtual path) or of an executable (file path).
        /// In a web application a virtual path is opened as the web.config file of its own: that of
        /// the running application in its folder, another's in the folder of its name beside it
        /// (run/services.sh lays the sites out so); the running application's loaded configuration
        /// would answer stale values and, saved, lose what the runtime loaded.
        /// </summary>
        public static System.Configuration.Configuration GetConfig(string appPath)
        {
            if (File.Exists(appPath))
            {
                return System.Configuration.ConfigurationManager.OpenExeConfiguration(appPath);
            }
            if (HostingEnvironment.IsHosted)
            {
                string folder = appPath == HostingEnvironment.ApplicationVirtualPath ? HttpRuntime.AppDomainAppPath : Path.Combine(HttpRuntime.AppDomainAppPath, ".." + appPath);
                return System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(folder, "web.config") }, ConfigurationUserLevel.None);
            }
            return WebConfigurationManager.OpenWebConfiguration(appPath);
        }

        /// <summary>
        /// The keys of the given sections of an application's file, as string[3] rows; sections
        /// that the file does not hold are left out.
        /// </summary>
        public static ArrayList GetAllSectionsAndItems(string appPath, string[] sections)
        {
            System.Configuration.Configuration config = GetConfig(appPath);
            ArrayList rows = new ArrayList();
            foreach (string section in sections)
            {
                KeyValueConfigurationCollection settings = GetSettings(config, section, false);
                if (settings == null)
                {
                    continue;
                }
                foreach (KeyValueConfigurationElement element in settings)
                {
                    rows.Add(new string[] { section, element.Key, element.Value });
                }
            }
            return rows;
        }

        /// <summary>
        /// Writes string[3] rows into an application's file, adding the sections and keys that
        /// it does not hold.
        /// </summary>
        public static void SetAllSectionsAndItems(string appPath, ArrayList items)
        {
            System.Configuration.Configuration config = GetConfig(appPath);
            foreach (string[] row in items)
            {
                SetSetting(GetSettings(config, row[0], true), row[1], row[2]);
            }
            config.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// The keys of the logging sections of an application's file.
        /// </summary>
        public static ArrayList GetAllLogSectionsAndItems(string appPath)
        {
            return GetAllSectionsAndItems(appPath, logSections);
        }

        /// <summary>
        /// Writes rows into the logging sections of an application's file.
        /// </summary>
        public static void SetAllLogSectionsAndItems(string appPath, ArrayList items)
        {
            SetAllSectionsAndItems(appPath, items);
        }

        /// <summary>
        /// The system.net/mailSettings/smtp section of an application's file.
        /// </summary>
        public static SmtpSection GetSmtpSection(string appPath)
        {
            return GetConfig(appPath).GetSection(SmtpSectionName) as SmtpSection;
        }

        /// <summary>
        /// Writes the given values into the system.net/mailSettings/smtp section of an
        /// application's file.
        /// </summary>
        public static void SetSmtpSection(string appPath, SmtpSection smtp)
        {
            System.Configuration.Configuration config = GetConfig(appPath);
            SmtpSection target = (SmtpSection)config.GetSection(SmtpSectionName);
            target.DeliveryMethod = smtp.DeliveryMethod;
            target.From = smtp.From;
            target.Network.DefaultCredentials = smtp.Network.DefaultCredentials;
            target.Network.Host = smtp.Network.Host;
            target.Network.Port = smtp.Network.Port;
            target.Network.UserName = smtp.Network.UserName;
            target.Network.Password = smtp.Network.Password;
            target.SpecifiedPickupDirectory.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
            config.Save(ConfigurationSaveMode.Modified);
        }

        static KeyValueConfigurationCollection GetSettings(System.Configuration.Configuration config, string section, bool add)
        {
            if (section == AppSettings)
            {
                return config.AppSettings.Settings;
            }
            AppSettingsSection appSection = config.GetSection(section) as AppSettingsSection;
            if (appSection == null && add)
            {
                appSection = new AppSettingsSection();
                config.Sections.Add(section, appSection);
            }
            return appSection == null ? null : appSection.Settings;
        }

        static void SetSetting(KeyValueConfigurationCollection settings, string key, string value)
        {
            if (settings[key] == null)
            {
                settings.Add(key, value);
            }
            else
            {
                settings[key].Value = value;
            }
        }
    }
}

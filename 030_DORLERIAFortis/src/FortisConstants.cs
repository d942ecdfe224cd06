namespace DORLERIA.Fortis
{
    /// <summary>
    /// Names of the configuration sections and keys that ConfigurationManager reads.
    /// </summary>
    public class FortisConstants
    {
        // Sections
        public const string CONFIG_SECTION_FORTIS_SETTINGS = "DORLERIA.Fortis.Settings";
        /// <summary>
        /// Each section name must match the section name declared in the config file exactly. A
        /// mismatch means the section is simply not found when it is read.
        /// </summary>
        public const string CONFIG_SECTION_FORTIS_DB_SETTINGS = "DORLERIA.Fortis.DB.Settings";
        public const string CONFIG_SECTION_OAL_SETTINGS = "OAL.Settings";
        public const string CONFIG_SECTION_OAL_CACHE = "OAL.Cache";
        public const string CONFIG_SECTION_IMAGE_SERVICE = "DORLERIA.Image.Processing";
        public const string CONFIG_SECTION_OCR_SERVICE = "DORLERIA.ImageReadingLibrary.Support";

        // DORLERIA.Fortis.Settings
        public const string CONFIG_KEY_SAAS = "SaaS";
        public const string CONFIG_KEY_USER_GROUP_CLASS = "UserGroupClass";

        // DORLERIA.Fortis.DB.Settings
        public const string CONFIG_KEY_INDEXFILE_PATH = "IndexFilePath";
        public const string CONFIG_KEY_IDDFILE_PATH = "IDDFilePath";
        public const string CONFIG_KEY_BATCHIMPORT_PATH = "BatchImportPath";
        public const string CONFIG_KEY_INBOX_PATH = "InboxPath";

        // OAL.Settings
        public const string CONFIG_KEY_DEFAULT_DBSERVER = "DefaultDBServer";
        public const string CONFIG_KEY_LICENSE_FILE_LOCATION = "LicenseFileLocation";

        // DORLERIA.Image.Processing
        public const string CONFIG_KEY_IMAGE_CACHEPATH = "cacheBasePath";
        public const string CONFIG_KEY_IMAGE_CACHEQUALITY = "cacheQuality";
        public const string CONFIG_KEY_IMAGE_FULLTEXTPATH = "fullTextPath";
        public const string CONFIG_KEY_CACHE_MAXDURATION = "cacheMaxDuration";
        public const string CONFIG_KEY_CACHE_MAXSIZE = "cacheMaxSize";
        public const string CONFIG_KEY_HTML_TO_PDF = "convertHtmlToPdf";
        public const string CONFIG_KEY_PDFTRON_RES_PATH = "pdfResourcePath";
        public const string CONFIG_KEY_SKIPRENDERFILETYPES = "skipRenderFileTypes";

        // DORLERIA.ImageReadingLibrary.Support
        public const string CONFIG_KEY_OCR_DLL_PATH = "OcrEnginePath";
        public const string CONFIG_KEY_OCR_LIC_PATH = "OcrLicenseFile";
        /// <summary>
        /// The OCR license password is read as a plain config value under this key, in the same
        /// section as the engine and license paths.
        /// </summary>
        public const string CONFIG_KEY_OCR_PASS = "OcrLicensePassword";
        public const string CONFIG_KEY_OCR_LANGUAGE = "OcrLanguages";

        // The URL under which the application-wide view state is stored.
        public const string APPLICATIONVIEWSTATE = "ApplicationViewState";
    }
}

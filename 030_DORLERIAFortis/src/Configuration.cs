namespace DORLERIA.Fortis
{
    /// <summary>
    /// The server settings of the section DORLERIA.Fortis.Settings; null when a key is not set.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// The assembly holding the IUserGrpInfo implementation of the user directory.
        /// </summary>
        public static string UserGroupAssembly
        {
            get { return Setting("UserGroupAssembly"); }
        }

        /// <summary>
        /// The class in UserGroupAssembly that implements IUserGrpInfo.
        /// </summary>
        public static string UserGroupClass
        {
            get { return Setting(FortisConstants.CONFIG_KEY_USER_GROUP_CLASS); }
        }

        /// <summary>
        /// Minutes of inactivity after which a session token expires.
        /// </summary>
        public static string InactivityTimeout
        {
            get { return Setting("InactivityTimeout"); }
        }

        /// <summary>
        /// Hours after which a session token expires.
        /// </summary>
        public static string SessionExpiredTimeout
        {
            get { return Setting("SessionExpiredTimeout"); }
        }

        /// <summary>
        /// The directory group whose members are the users of the product.
        /// </summary>
        public static string FortisGroupName
        {
            get { return Setting("FortisGroupName"); }
        }

        /// <summary>
        /// The directory group whose members administer the product.
        /// </summary>
        public static string FortisAdminGroupName
        {
            get { return Setting("FortisAdminGroupName"); }
        }

        private static string Setting(string key)
        {
            return ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, key);
        }
    }
}

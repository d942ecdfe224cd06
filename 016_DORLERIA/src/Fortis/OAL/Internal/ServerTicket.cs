using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    public class ServerTicket
    {
        // set in ticket file, not set by LanratraCashe
        string _licenseName = null;
        // server license types
        public Guid license = Guid.Empty;

        // client/cache licence types
        public Guid ticket = Guid.Empty;

        public Guid userID = Guid.Empty;
        // username set in ticket file, not from LanratraCache
        public string UserName = null;
        public ushort type;
        
        public DateTime created = DateTime.MinValue;
        public DateTime lastActivity = DateTime.MinValue;
        

        public string hostName;
        public string ipAddr;

        #region licensing

        /// <summary>
        /// Setting the name also resets type, so the two always agree.
        /// </summary>
        public string LicenseName
        {
            get
            {
                return this._licenseName;
            }
            set
            {
                this._licenseName = value;
                this.type = MapNameToType(_licenseName);
            }
        }

        // convert a license name to a license type
        // server tickets are made of name value pairs
        // the oal needs a type value to do efficient comparisons
        // we map the name to the type used in the cache
        // and that is used everywhere during the session
        public static ushort MapNameToType(string licenseName)
        {
            // Input is trimmed and lower-cased, so " Edit " maps like "edit". Unknown names give
            // Other. A null name throws on Trim.
            ushort type = (ushort)LicenseType.Other;
            switch (licenseName.Trim().ToLower())
            {
                case "administrator": type = (ushort)LicenseType.Admin; break;
                case "edit": type = (ushort)LicenseType.Lic; break;
                case "view": type = (ushort)LicenseType.Iview; break;
                case "scan": type = (ushort)LicenseType.Scan; break;
                case "none": type = (ushort)LicenseType.None; break;
                // Blank or whitespace-only names count as no license, the same as "none".
                case "": type = (ushort)LicenseType.None; break;
                default: type = (ushort)LicenseType.Other; break;
            }
            return type;
        }

        // when you need to write out the information to the send xml 
        //  stream - is used to map the numeric license to the string
        public static string MapTypeToName(LicenseType type)
        {

            // Other and any unlisted value write "other", which MapNameToType reads back as Other,
            // so names survive a round trip.
            string name = "none";
            switch (type)
            {
                case LicenseType.Admin: name = "administrator"; break;
                case LicenseType.Lic: name = "edit"; break;
                case LicenseType.Iview: name = "view"; break;
                case LicenseType.Scan: name = "scan"; break;
                case LicenseType.None: name = "none"; break;
                default: name = "other"; break;
            }
            return name;
        }

        #endregion licensing
        
    }
}

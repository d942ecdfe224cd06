using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The dates and InactivityTime are strings; no format or time zone is fixed here.
    /// </summary>
    [Serializable]
    public class LoggedInUserInfo
    {
        public string InactivityTime { get; set; }
        public string LastActivityDate { get; set; }
        public string LoggedInDate { get; set; }
        public string ProductID { get; set; }
        public string ReservedLicenseGroup { get; set; }
        public string SessionID { get; set; }
        public Guid TokenID { get; set; }
        public string UserName { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class SharePointRepository
    {
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string SPAddress { get; set; }
        public string SPAdminName { get; set; }
        public string SPAdminPassword { get; set; }
        public Guid SPID { get; set; }
        public string SPIntegrationEPAddress { get; set; }
        public Guid SPServerID { get; set; }
        /// <summary>
        /// The port is a string, so nothing here checks that it is numeric.
        /// </summary>
        public string SPServerPortNumber { get; set; }
        public string SPSharedFolder { get; set; }
        public string SPVersion { get; set; }
        /// <summary>
        /// Raw bytes rather than the Rowver type used by the settings contracts; null when unset.
        /// </summary>
        public byte[] TimeStamp { get; set; }
    }
}

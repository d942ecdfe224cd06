using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DatabaseProperties
    {
        public string ConnectionOptions { get; set; }
        public string DBMSName { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        /// <summary>
        /// DbAdminID and DbUserID sit beside their names, and nothing here keeps each pair in step.
        /// </summary>
        public Guid DbAdminID { get; set; }
        public string DbAdminName { get; set; }
        public Guid DbUserID { get; set; }
        public string DbUserName { get; set; }
        public string Description { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Owner { get; set; }
        public string Provider { get; set; }
        public string RootFolderArchivePath { get; set; }
        public Guid RootFolderSecurityPolicyID { get; set; }
        public string ServerName { get; set; }
        /// <summary>
        /// Defaults to Offline, the zero member, when not set.
        /// </summary>
        public DatabaseStatus Status { get; set; }
        public byte[] Timestamp { get; set; }
        public string Version { get; set; }
    }
}

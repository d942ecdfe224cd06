/*
 * Full settings contract for an inbox monitor, built from the same domain object as its base
 * class. The base constructor runs first and fills ID, Name, Description, interval, enabled flag
 * and account label. This constructor then copies the server, credentials, destination and filter
 * settings from AccountInfo and its MailSettings. The mapping entries are flattened into an array
 * of EmailInboxMonitorMapping pairs so they can be serialized. Request contracts in this document
 * also embed this type, so it travels in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorData object.</summary>
    [DataContract]
    public class EmailInboxMonitorData : EmailInboxMonitor
    {
        private Guid database;
        private Guid docType;
        private Guid captureTemplate;
        private Guid folder;
        private string user;
        /// <summary>
        /// Holds the decrypted password; as a DataMember it is serialized in that form.
        /// </summary>
        private string password;
        private string incomingMailServer;
        private bool incomingMailServerSecure;
        private bool downloadExternalImages;
        private int incomingMailServerPort;
        private Guid[] scheduleIds;
        private bool importAttachmentsOnly;
        private EmailInboxMonitorMapping[] emailMapping;
        private string mailFolder;
        private string subjectFilter;
        private bool deleteServerMessage;

        /// <summary>
        /// AccountInfo, MailSettings and Mappings are dereferenced without checks; a null one
        /// throws partway through, after the base members are already set.
        /// </summary>
        public EmailInboxMonitorData(DORLERIA.FortisBlue.EmailInboxMonitor emailInboxMonitor) : base(emailInboxMonitor) {
            this.incomingMailServer = emailInboxMonitor.AccountInfo.MailSettings.IncomingNameMailServer;
            this.incomingMailServerPort = emailInboxMonitor.AccountInfo.MailSettings.PortIncomingServer;
            this.incomingMailServerSecure = emailInboxMonitor.AccountInfo.MailSettings.IsIncomeSecureConnection;
            // EmailAddress and Password pass through EncryptionHelper.Decrypt, so the contract's
            // User and Password hold the decrypted values, not the stored ones.
            this.user = EncryptionHelper.Decrypt(emailInboxMonitor.AccountInfo.MailSettings.EmailAddress);
            this.password = EncryptionHelper.Decrypt(emailInboxMonitor.AccountInfo.MailSettings.Password);
            this.Description = emailInboxMonitor.AccountInfo.MailSettings.Description;
            // Destination folder, database, document type and capture template ids are copied as
            // given; nothing here checks that they exist.
            this.Folder = emailInboxMonitor.AccountInfo.DestFolderId;
            this.Database = emailInboxMonitor.AccountInfo.DestDatabaseId;
            this.DocType = emailInboxMonitor.AccountInfo.DocType;
            this.CaptureTemplate = emailInboxMonitor.AccountInfo.CaptureTemplate;
            this.ScheduleIDs = emailInboxMonitor.AccountInfo.ScheduleIDs;
            this.ImportAttachmentsOnly = emailInboxMonitor.AccountInfo.MailSettings.ImportAttachmentsOnly;
            this.MailFolder = emailInboxMonitor.AccountInfo.MailSettings.MailFolder;
            this.SubjectFilter = emailInboxMonitor.AccountInfo.MailSettings.SubjectFilter;
            this.DeleteServerMessage = emailInboxMonitor.AccountInfo.MailSettings.DeleteServerMessage;
            this.DownloadExternalImages = emailInboxMonitor.AccountInfo.MailSettings.DownloadExternalImages;
            // Each entry becomes one mapping object: its Key becomes FieldID and its Value becomes
            // MappingID. Example: two entries yield a two-element array in enumeration order; no
            // entries yield an empty array, not null.
            var mappingList = new List<EmailInboxMonitorMapping>();
            foreach (var mapping in emailInboxMonitor.Mappings) {
                var entry = new EmailInboxMonitorMapping();
                entry.FieldID = mapping.Key;
                entry.MappingID = mapping.Value;
                mappingList.Add(entry);
            }
            // ToArray snapshots the list, so later changes to Mappings do not alter EmailMapping.
            this.EmailMapping = mappingList.ToArray<EmailInboxMonitorMapping>();
        }

        [DataMember]
        public Guid Database { get { return this.database; } set { this.database = value; } }

        [DataMember]
        public Guid DocType { get { return this.docType; } set { this.docType = value; } }

        [DataMember]
        public Guid CaptureTemplate { get { return this.captureTemplate; } set { this.captureTemplate = value; } }

        [DataMember]
        public Guid Folder { get { return this.folder; } set { this.folder = value; } }

        /// <summary>
        /// User holds the account's email address after decryption, not a separate login name.
        /// </summary>
        [DataMember]
        public string User { get { return this.user; } set { this.user = value; } }

        [DataMember]
        public string Password { get { return this.password; } set { this.password = value; } }

        [DataMember]
        public string IncomingMailServer { get { return this.incomingMailServer; } set { this.incomingMailServer = value; } }

        [DataMember]
        public bool IncomingMailServerSecure { get { return this.incomingMailServerSecure; } set { this.incomingMailServerSecure = value; } }

        [DataMember]
        public bool DownloadExternalImages { get { return this.downloadExternalImages; } set { this.downloadExternalImages = value; } }

        [DataMember]
        public int IncomingMailServerPort { get { return this.incomingMailServerPort; } set { this.incomingMailServerPort = value; } }

        [DataMember]
        public Guid[] ScheduleIDs { get { return this.scheduleIds; } set { this.scheduleIds = value; } }

        [DataMember]
        public bool ImportAttachmentsOnly { get { return this.importAttachmentsOnly; } set { this.importAttachmentsOnly = value; } }

        [DataMember]
        public EmailInboxMonitorMapping[] EmailMapping { get { return this.emailMapping; } set { this.emailMapping = value; } }

        [DataMember]
        public string MailFolder { get { return this.mailFolder; } set { this.mailFolder = value; } }

        [DataMember]
        public string SubjectFilter { get { return this.subjectFilter; } set { this.subjectFilter = value; } }

        [DataMember]
        public bool DeleteServerMessage { get { return this.deleteServerMessage; } set { this.deleteServerMessage = value; } }
    }
}

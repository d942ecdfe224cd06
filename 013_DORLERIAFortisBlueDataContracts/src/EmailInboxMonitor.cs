/*
 * Summary contract for one inbox monitor, built by copying fields from the domain object
 * DORLERIA.FortisBlue.EmailInboxMonitor. The display name and description come from its
 * AccountInfo.MailSettings, and the account kind is flattened to a text label.
 * EmailInboxMonitorData extends it with the full settings.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitor object.</summary>
    [DataContract]
    public class EmailInboxMonitor {
        private int id;
        private string name;
        private string type;
        private string description;
        private int checkInterval;
        private bool checkEnabled;

        /// <summary>
        /// Dereferences AccountInfo and MailSettings without checks, so the monitor and both of
        /// these must be non-null. No parameterless constructor is declared.
        /// </summary>
        public EmailInboxMonitor(DORLERIA.FortisBlue.EmailInboxMonitor emailInboxMonitor) {
            this.ID = emailInboxMonitor.ID;
            this.Name = emailInboxMonitor.AccountInfo.MailSettings.DisplayName;
            this.Description = emailInboxMonitor.AccountInfo.MailSettings.Description;
            this.CheckInterval = emailInboxMonitor.CheckInterval;
            this.CheckEnabled = emailInboxMonitor.CheckEnabled;
            // Only the default AccountType value maps to "POP3"; every other value becomes "IMAP".
            this.AccountType = emailInboxMonitor.AccountInfo.MailSettings.AccType == default(AccountType) ? "POP3" : "IMAP";
        }

        [DataMember]
        public int ID { get { return this.id; } set { this.id = value; } }

        [DataMember]
        public string Name { get { return this.name; } set { this.name = value; } }

        [DataMember]
        public string AccountType { get { return this.type; } set { this.type = value; } }

        [DataMember]
        public string Description { get { return this.description; } set { this.description = value; } }

        [DataMember]
        public int CheckInterval { get { return this.checkInterval; } set { this.checkInterval = value; } }

        [DataMember]
        public bool CheckEnabled { get { return this.checkEnabled; } set { this.checkEnabled = value; } }
    }
}

using System;
using System.Collections.Generic;

namespace DORLERIA.FortisBlue
{
    /// <summary>
    /// A mailbox that the server checks for new messages to import. The OAL loads it from
    /// FTBEmailInboxMonitor, with AccountInfo stored there in binary form.
    /// </summary>
    [Serializable]
    public class EmailInboxMonitor
    {
        public int ID { get; set; }
        public AccountSettings AccountInfo { get; set; }
        public int CheckInterval { get; set; }
        public bool CheckEnabled { get; set; }
        /// <summary>Field ID to the ID of the EmailMappingType that fills it.</summary>
        public Dictionary<Guid, int> Mappings { get; set; }
        /// <summary>The unique ids of the messages in the mailbox, as the reader loaded them.</summary>
        public List<string> UniqueIDs { get; set; }

        public int GetUniqueCount()
        {
            return UniqueIDs == null ? 0 : UniqueIDs.Count;
        }

        public string GetUniqueID(int index)
        {
            return UniqueIDs[index];
        }
    }

    /// <summary>
    /// Where the messages of a mailbox go, and how the mailbox is reached.
    /// </summary>
    [Serializable]
    public class AccountSettings
    {
        public Guid DestDatabaseId { get; set; }
        public Guid DestFolderId { get; set; }
        public Guid DocType { get; set; }
        public Guid CaptureTemplate { get; set; }
        public Guid[] ScheduleIDs { get; set; }
        public AccountInfo MailSettings { get; set; }

        [Serializable]
        public class AccountInfo
        {
            public string DisplayName { get; set; }
            public string Description { get; set; }
            /// <summary>Stored encrypted.</summary>
            public string EmailAddress { get; set; }
            /// <summary>Stored encrypted.</summary>
            public string Password { get; set; }
            public AccountType AccType { get; set; }
            public string IncomingMailServer { get; set; }
            public string IncomingNameMailServer { get; set; }
            public int PortIncomingServer { get; set; }
            public bool PortIncomingChecked { get; set; }
            public bool IsIncomeSecureConnection { get; set; }
            public bool DeleteServerMessage { get; set; }
            public bool DownloadExternalImages { get; set; }
            public bool ImportAttachmentsOnly { get; set; }
            public string MailFolder { get; set; }
            public string SubjectFilter { get; set; }
        }
    }

    public enum AccountType
    {
        POP3,
        IMAP
    }

    /// <summary>
    /// A part of a message (To, Cc, Subject ...) that can fill a document field.
    /// </summary>
    [Serializable]
    public class EmailMappingType
    {
        public EmailMappingType(int id, string value)
        {
            ID = id;
            Value = value;
        }

        public int ID { get; set; }
        public string Value { get; set; }
    }
}

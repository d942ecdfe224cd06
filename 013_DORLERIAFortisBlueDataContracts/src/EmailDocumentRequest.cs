using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class used to define the EmailDocumentRequest object.</summary>
    [DataContract]
    public class EmailDocumentRequest : RequestBase
    {
        /// <summary>
        /// Every flag defaults to false and every string or array to null. An omitted option
        /// therefore reads as switched off or absent, not as an error in the contract.
        /// </summary>
        private Guid databaseId;
        private Guid[] versionIds;
        private bool includeData;
        private bool includeHyperLinks;
        private bool encryptDocuments;
        private string encryptDocumentsPassword;
        private bool attachDocuments;
        private OutputFormat attachDocumentsFormat;
        private string[] links;
        /// <summary>
        /// ToAddress, FromAddress, Subject and Body are single strings. How several recipients are
        /// written in ToAddress is left to whatever reads this request.
        /// </summary>
        private string toAddress;
        private string fromAddress;
        private string subject;
        private string body;

        /// <summary>Format of the attached documents</summary>
        [DataMember]
        public OutputFormat AttachDocumentsFormat { get { return attachDocumentsFormat; } set { attachDocumentsFormat = value; } }

        /// <summary>Password to encrypt documents</summary>
        [DataMember]
        public string EncryptDocumentsPassword { get { return encryptDocumentsPassword; } set { encryptDocumentsPassword = value; } }

        /// <summary>Show Hyperlink of the documents, only valid if IncludeData is true</summary>
        [DataMember]
        public bool IncludeHyperLinks { get { return includeHyperLinks; } set { includeHyperLinks = value; } }

        /// <summary>Encrypt documents with password</summary>
        [DataMember]
        public bool EncryptDocuments { get { return encryptDocuments; } set { encryptDocuments = value; } }

        /// <summary>Attach Documents</summary>
        [DataMember]
        public bool AttachDocuments { get { return attachDocuments; } set { attachDocuments = value; } }

        /// <summary>Include Data fields</summary>
        [DataMember]
        public bool IncludeData { get { return includeData; } set { includeData = value; } }

        /// <summary>Database / cabinet name for retrieving Document</summary>
        [DataMember]
        public Guid DatabaseId { get { return databaseId; } set { databaseId = value; } }

        /// <summary>VersionID to retrieve the Document</summary>
        [DataMember]
        public Guid[] VersionIds { get { return versionIds; } set { versionIds = value; } }

        /// <summary>Links to the documents</summary>
        [DataMember]
        public string[] Links { get { return links; } set { links = value; } }

        /// <summary>Email address to send email. (To:)</summary>
        [DataMember]
        public string ToAddress { get { return toAddress; } set { toAddress = value; } }

        /// <summary>Email address to send email. (From:)</summary>
        [DataMember]
        public string FromAddress { get { return fromAddress; } set { fromAddress = value; } }

        /// <summary>Email Subject</summary>
        [DataMember]
        public string Subject { get { return subject; } set { subject = value; } }

        /// <summary>Email Body. Must be HTML.</summary>
        [DataMember]
        public string Body { get { return body; } set { body = value; } }
    }
}

using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{
    /// <summary>
    /// Contains information related to a request to get a document link from the Viewer Integration service.
    /// </summary>
    public class ViewerIntegrationDocumentLinkRequestInfo
    {
        /// <summary>
        /// This class lacks [DataContract], so the data contract serializer does not honor the
        /// [DataMember] attributes below as an opt-in member list.
        /// </summary>
        private Guid documentId;
        private Guid versionId;
        private Guid databaseId;
        private Guid typeId;
        /// <summary>
        /// LinkText defaults to null.
        /// </summary>
        private string linkText;

        /// <summary>
        /// Gets and sets the document id for which to get the link
        /// </summary>
        [DataMember]
        public Guid DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }

        /// <summary>
        /// Gets and sets the version id for which to get the link
        /// </summary>
        [DataMember]
        public Guid VersionId
        {
            get { return versionId; }
            set { versionId = value; }
        }

        /// <summary>
        /// Gets and sets the database id for which to get the link
        /// </summary>
        [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        /// <summary>
        /// Gets and sets the type id for which to get the link
        /// </summary>
        [DataMember]
        public Guid TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        /// <summary>
        /// Gets and sets the text of the link.
        /// </summary>
        [DataMember]
        public string LinkText
        {
            get { return linkText; }
            set { linkText = value; }
        }
    }
}

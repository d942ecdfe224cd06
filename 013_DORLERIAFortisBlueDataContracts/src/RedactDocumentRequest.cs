using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the RedactDocumentRequest object.</summary>
    [DataContract]
    public class RedactDocumentRequest : RequestBase
    {
        /// <summary>
        /// Redactions defaults to null when the client omits it. VersionID selects the stored
        /// version the redactions apply to.
        /// </summary>
        private Guid databaseId;
        private Guid versionID;
        private PageAnnotations[] redactions;

        /// <summary>Database / cabinet name for retrieving Document</summary>
        [DataMember]
        public Guid DatabaseID { get { return databaseId; } set { databaseId = value; } }

        /// <summary>VersionID to retrieve the Document</summary>
        [DataMember]
        public Guid VersionID { get { return versionID; } set { versionID = value; } }

        /// <summary>Redactions</summary>
        [DataMember]
        public PageAnnotations[] Redactions { get { return redactions; } set { redactions = value; } }

    }
}

using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the OutputDocumentRequest object.</summary>
    [DataContract]
    public class OutputDocumentRequest : RequestBase
    {
        /// <summary>
        /// Guid members default to Guid.Empty and reference members to null, so a request without
        /// RequestedOutput or AnnotationsToBurn still deserializes.
        /// </summary>
        private Guid databaseId;
        private Guid versionID;
        private OutputRequest outputRequest;
        private PageAnnotations[] annotationsToBurn;
        private bool excludeAnnotations;

        /// <summary>
        /// Unlike the other members, this one has no summary. A client that omits it gets false.
        /// </summary>
        [DataMember]
        public bool ExcludeAnnotations { get { return excludeAnnotations; } set { excludeAnnotations = value; } }

        /// <summary>Database / cabinet name for retrieving Document</summary>
        [DataMember]
        public Guid DatabaseID { get { return databaseId; } set { databaseId = value; } }

        /// <summary>VersionID to retrieve the Document</summary>
        [DataMember]
        public Guid VersionID { get { return versionID; } set { versionID = value; } }

        /// <summary>Output Request object.</summary>
        [DataMember]
        public OutputRequest RequestedOutput { get { return outputRequest; } set { outputRequest = value; } }

        /// <summary>Annotations and Redactions to be burn to pages</summary>
        [DataMember]
        public PageAnnotations[] AnnotationsToBurn { get { return annotationsToBurn; } set { annotationsToBurn = value; } }
    }
}

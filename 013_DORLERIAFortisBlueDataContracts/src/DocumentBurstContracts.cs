/*
 * Carries a document burst call: the request names a database and a version by Guid, lists file
 * identifiers as strings and attaches an ImportInfo, and the response only forwards user and
 * result information to RespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Burst
    [DataContract]
    public class DocumentBurstRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;
        private string[] fileIDs;
        private ImportInfo import;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid VersionID
        {
            get { return versionId; }
            set { versionId = value; }
        }

        /// <summary>
        /// File identifiers travel here as strings, unlike the Guid arrays in the merge and reorder
        /// requests; an omitted list arrives as null, not as an empty array.
        /// </summary>
        [DataMember]
        public string[] FileIDs
        {
            get { return fileIDs; }
            set { fileIDs = value; }
        }

        [DataMember]
        public ImportInfo Import
        {
            get { return import; }
            set { import = value; }
        }
    }

    [DataContract]
    public class DocumentBurstResponse : RespondBase
    {
        public DocumentBurstResponse()
        {
        }

        public DocumentBurstResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentBurstResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

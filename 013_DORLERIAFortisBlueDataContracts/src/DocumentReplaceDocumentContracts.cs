/*
 * Carries a request to replace a whole document version with new files, given as strings, located
 * by database and version Guids; the response passes user and result information to RespondBase
 * only.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{

    //Document ReplaceDocument
    [DataContract]
    public class DocumentReplaceDocumentRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;
        private string[] fileInfo;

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
        /// Null when the sender leaves it out; the array is passed through as received, so its
        /// contents and order are for the service to interpret.
        /// </summary>
        [DataMember]
        public string[] FileInfo
        {
            get { return fileInfo; }
            set { fileInfo = value; }
        }
    }

    [DataContract]
    public class DocumentReplaceDocumentResponse : RespondBase
    {
        public DocumentReplaceDocumentResponse()
        {
        }

        public DocumentReplaceDocumentResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentReplaceDocumentResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

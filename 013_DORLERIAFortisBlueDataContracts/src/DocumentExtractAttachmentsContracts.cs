/*
 * Request and response contracts for extracting attachments from a page of a document version: the
 * request locates the page by database Guid, version Guid and page number, and the response passes
 * user and result information to RespondBase without adding members.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Extract Attachments
    [DataContract]
    public class DocumentExtractAttachmentsRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;
        private int pageNumber;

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
        /// Defaults to 0 when the member is absent from the message, as nothing initializes the
        /// field.
        /// </summary>
        [DataMember]
        public int PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }
    }

    [DataContract]
    public class DocumentExtractAttachmentsResponse : RespondBase
    {
        public DocumentExtractAttachmentsResponse()
        {
        }

        public DocumentExtractAttachmentsResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentExtractAttachmentsResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

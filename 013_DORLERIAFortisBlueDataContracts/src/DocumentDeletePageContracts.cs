/*
 * Describes a request to delete one page from a document version, located by database Guid,
 * version Guid and an integer page number, with an IsIndex flag; the response holds nothing beyond
 * RespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Delete Page
    [DataContract]
    public class DocumentDeletePageRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;
        private int pageNumber;
        private bool isIndex;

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
        /// No range is checked here: zero, negative or out-of-range page numbers reach the service
        /// as sent, and an omitted value deserializes as 0.
        /// </summary>
        [DataMember]
        public int PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }

        [DataMember]
        public bool IsIndex
        {
            get { return isIndex; }
            set { isIndex = value; }
        }
    }

    [DataContract]
    public class DocumentDeletePageResponse : RespondBase
    {
        public DocumentDeletePageResponse()
        {
        }

        public DocumentDeletePageResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentDeletePageResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

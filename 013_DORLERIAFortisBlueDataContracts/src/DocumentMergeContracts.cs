/*
 * Carries a merge of documents or pages from a source into a target. The request names target and
 * source by database and version Guids, can also list several source versions and file Guids, and
 * adds page numbers, a PageLocation from the DORLERIA.Fortis namespace, and flags for appending at
 * the end, deleting from the source and page-level operation. The response only forwards user and
 * result information to RespondBase. Which fields apply to a given call is decided by the service,
 * not by this class.
 */
using System;
using System.Runtime.Serialization;
using DORLERIA.Fortis;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Merge
    [DataContract]
    public class DocumentMergeRequest : RequestBase
    {
        private Guid databaseId;
        private Guid sourceDatabaseId;
        private Guid versionId;
        private Guid sourceVersionId;
        /// <summary>
        /// Both the single SourceVersionID and this array are serialized; nothing here makes them
        /// exclusive of each other.
        /// </summary>
        private Guid[] sourceVersionIds;
        private Guid[] fileIDs;
        private int pageNumber;
        private int destPageNumber;
        private PageLocation pageLocation;
        private bool insertAtEnd;
        private bool deleteFromSource;
        private bool pageOperation;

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

        [DataMember]
        public Guid SourceDatabaseID
        {
            get { return sourceDatabaseId; }
            set { sourceDatabaseId = value; }
        }

        [DataMember]
        public Guid SourceVersionID
        {
            get { return sourceVersionId; }
            set { sourceVersionId = value; }
        }

        [DataMember]
        public Guid[] SourceVersionIDs
        {
            get { return sourceVersionIds; }
            set { sourceVersionIds = value; }
        }

        /// <summary>
        /// The property is named FileIds while the field is fileIDs; the serialized element takes
        /// the property name, so renaming the property changes the contract.
        /// </summary>
        [DataMember]
        public Guid[] FileIds
        {
            get { return fileIDs; }
            set { fileIDs = value; }
        }

        [DataMember]
        public bool InsertAtEnd
        {
            get { return insertAtEnd; }
            set { insertAtEnd = value; }
        }

        [DataMember]
        public bool DeleteFromSource
        {
            get { return deleteFromSource; }
            set { deleteFromSource = value; }
        }

        /// <summary>
        /// PageNumber and DestPageNumber both default to 0 when absent; no validation happens in
        /// this class.
        /// </summary>
        [DataMember]
        public int PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }

        [DataMember]
        public int DestPageNumber
        {
            get { return destPageNumber; }
            set { destPageNumber = value; }
        }

        [DataMember]
        public PageLocation PageLocation
        {
            get { return pageLocation; }
            set { pageLocation = value; }
        }

        [DataMember]
        public bool PageOperation
        {
            get { return pageOperation; }
            set { pageOperation = value; }
        }
    }

    [DataContract]
    public class DocumentMergeResponse : RespondBase
    {
        private DocumentResults document;

        public DocumentMergeResponse()
        {
        }

        public DocumentMergeResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentMergeResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

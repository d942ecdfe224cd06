/*
 * Describes moving a range of pages within a document. The request names the database and the
 * document by Guid, rather than a version as the other page requests do, lists page file Guids,
 * gives start, end and destination page numbers, and says whether to place the range before the
 * destination. The response adds nothing to RespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document ReorderPages
    [DataContract]
    public class DocumentReorderPagesRequest : RequestBase
    {
        private Guid databaseId;
        private Guid documentId;
        /// <summary>
        /// Page files are identified by Guid here, whereas the burst request sends file IDs as
        /// strings.
        /// </summary>
        private Guid[] fileIDs;
        private int startPageNumber;
        private int endPageNumber;
        private int destPageNumber;
        private bool reorderBefore;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        [DataMember]
        public Guid DocumentID
        {
            get { return documentId; }
            set { documentId = value; }
        }

        [DataMember]
        public Guid[] FileIDs
        {
            get { return fileIDs; }
            set { fileIDs = value; }
        }

        /// <summary>
        /// Start, end and destination pages all default to 0 when absent; no ordering between start
        /// and end is enforced in this class.
        /// </summary>
        [DataMember]
        public int StartPageNumber
        {
            get { return startPageNumber; }
            set { startPageNumber = value; }
        }

        [DataMember]
        public int EndPageNumber
        {
            get { return endPageNumber; }
            set { endPageNumber = value; }
        }

        [DataMember]
        public int DestPageNumber
        {
            get { return destPageNumber; }
            set { destPageNumber = value; }
        }

        [DataMember]
        public bool ReorderBefore
        {
            get { return reorderBefore; }
            set { reorderBefore = value; }
        }
    }

    [DataContract]
    public class DocumentReorderPagesResponse : RespondBase
    {
        public DocumentReorderPagesResponse()
        {
        }

        public DocumentReorderPagesResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentReorderPagesResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

/*
 * Models inserting pages into a document version: the request gives the target version, the files
 * to insert as strings, a page number as the anchor and whether to insert before it, and the
 * response can return DocumentResults alongside the RespondBase data.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Insert Page
    [DataContract]
    public class DocumentInsertPageRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;
        private string[] fileInfo;
        private int insertPage;
        private bool insertBefore;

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
        public string[] FileInfo
        {
            get { return fileInfo; }
            set { fileInfo = value; }
        }

        [DataMember]
        public int InsertPage
        {
            get { return insertPage; }
            set { insertPage = value; }
        }

        /// <summary>
        /// False by default, so a caller that omits this member gets the not-before placement
        /// relative to InsertPage.
        /// </summary>
        [DataMember]
        public bool InsertBefore
        {
            get { return insertBefore; }
            set { insertBefore = value; }
        }
    }

    [DataContract]
    public class DocumentInsertPageResponse : RespondBase
    {
        private DocumentResults document;

        public DocumentInsertPageResponse()
        {
        }

        public DocumentInsertPageResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentInsertPageResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Unlike most responses in this group, this one returns document data; it stays null
        /// unless the service sets it.
        /// </summary>
        [DataMember]
        public DocumentResults DocumentInfo
        {
            get { return document; }
            set { document = value; }
        }
    }
}

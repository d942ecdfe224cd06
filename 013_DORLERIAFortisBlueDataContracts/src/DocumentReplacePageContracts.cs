/*
 * Holds two ways to replace a page in a document version: one request picks the page by its
 * integer position, the other by the page file's Guid. Both send the replacement files as strings
 * together with database and version Guids, and both responses carry nothing beyond RespondBase.
 * The two pairs share no base class of their own, so a member added to one does not appear in the
 * other.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Replace Page
    [DataContract]
    public class DocumentReplacePageRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;
        private string[] fileInfo;
        private int insertPage;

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

        /// <summary>
        /// Position-based selection: 0 if omitted, with no range check in this class; the name
        /// matches the insert request's field even though this request replaces a page.
        /// </summary>
        [DataMember]
        public int InsertPage
        {
            get { return insertPage; }
            set { insertPage = value; }
        }
    }

    [DataContract]
    public class DocumentReplacePageResponse : RespondBase
    {
        public DocumentReplacePageResponse()
        {
        }

        public DocumentReplacePageResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentReplacePageResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }

    //Document Replace Page By ID
    [DataContract]
    public class DocumentReplacePageByIDRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;
        private string[] fileInfo;
        private Guid pageFileId;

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

        /// <summary>
        /// Identifies the page by file Guid rather than by position; Guid.Empty if omitted.
        /// </summary>
        [DataMember]
        public Guid PageFileID
        {
            get { return pageFileId; }
            set { pageFileId = value; }
        }
    }

    [DataContract]
    public class DocumentReplacePageByIDResponse : RespondBase
    {
        public DocumentReplacePageByIDResponse()
        {
        }

        public DocumentReplacePageByIDResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentReplacePageByIDResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

/*
 * Request and response for purging one document version, identified by database Guid and version
 * Guid; the response carries only what RespondBase holds through its user and result constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Purge
    [DataContract]
    public class DocumentPurgeRequest : RequestBase
    {
        private Guid databaseId;
        private Guid versionId;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        /// <summary>
        /// An omitted version deserializes as Guid.Empty rather than failing, since the field is a
        /// value type.
        /// </summary>
        [DataMember]
        public Guid VersionID
        {
            get { return versionId; }
            set { versionId = value; }
        }
    }

    [DataContract]
    public class DocumentPurgeResponse : RespondBase
    {
        public DocumentPurgeResponse()
        {
        }

        public DocumentPurgeResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentPurgeResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

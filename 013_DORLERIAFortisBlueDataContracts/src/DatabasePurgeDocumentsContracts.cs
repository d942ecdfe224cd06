/*
 * Defines the wire shapes for purging the documents of one database: the request names the
 * database by Guid, and the response adds no members, only handing user and result information to
 * the RespondBase constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Database PurgeDocuments
    [DataContract]
    public class DatabasePurgeDocumentsRequest : RequestBase
    {
        private Guid databaseId;

        /// <summary>
        /// Serialized under the property name DatabaseID; a request sent without it deserializes
        /// with Guid.Empty, since the field has no initializer.
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
    }

    [DataContract]
    public class DatabasePurgeDocumentsResponse : RespondBase
    {
        public DatabasePurgeDocumentsResponse()
        {
        }

        public DatabasePurgeDocumentsResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DatabasePurgeDocumentsResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

/*
 * Sends updated document properties for one database: the request pairs a database Guid with a
 * DocumentResults payload, and the response adds nothing to RespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Properties
    [DataContract]
    public class DocumentPropertiesUpdateRequest : RequestBase
    {
        private Guid databaseId;
        private DocumentResults documentPropertiesResults;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }

        /// <summary>
        /// Reuses the DocumentResults type that the query and insert responses return, so the same
        /// shape flows out of searches and back into updates; null if omitted.
        /// </summary>
        [DataMember]
        public DocumentResults DocumentPropertiesResults
        {
            get { return documentPropertiesResults; }
            set { documentPropertiesResults = value; }
        }
    }

    [DataContract]
    public class DocumentPropertiesUpdateResponse : RespondBase
    {
        public DocumentPropertiesUpdateResponse()
        {
        }

        public DocumentPropertiesUpdateResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentPropertiesUpdateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

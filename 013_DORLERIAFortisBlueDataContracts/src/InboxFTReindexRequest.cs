/*
 * Request contract identifying one inbox by the database Guid and the inbox Guid together; both
 * are plain serialized members with no validation, and RequestBase supplies the rest.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the InboxFTReindexRequest object.</summary>
    [DataContract]
    public class InboxFTReindexRequest : RequestBase
    {
        private Guid databaseId;
        private Guid inboxID;

        /// <summary>DatabaseId</summary>
        [DataMember]
        public Guid DatabaseID { get { return databaseId; } set { databaseId = value; } }

        /// <summary>InboxID</summary>
        [DataMember]
        public Guid InboxID { get { return inboxID; } set { inboxID = value; } }
    }
}

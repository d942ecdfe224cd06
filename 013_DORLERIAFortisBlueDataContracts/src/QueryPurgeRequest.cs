/*
 * Request contract that names a stored query by database and query GUIDs. It is shaped exactly
 * like QueryDeleteRequest, so only the contract type name tells the two apart.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryPurgeRequest : RequestBase
    {
        private Guid databaseId;
        private Guid queryId;

         [DataMember]
        public Guid DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
        [DataMember]
        public Guid QueryId
        {
            get { return queryId; }
            set { queryId = value; }
        }
    }
}

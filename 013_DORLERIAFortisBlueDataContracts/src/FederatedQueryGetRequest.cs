/*
 * Request contract that names a stored federated query by a database GUID and a query GUID.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class FederatedQueryGetRequest : RequestBase
    {
        private Guid databaseId;
        private Guid queryId;

        /// <summary>
        /// This member is spelled DatabaseId here but DatabaseID on the document requests, so
        /// callers must match each contract's exact casing.
        /// </summary>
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

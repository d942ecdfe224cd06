/*
 * Request contract that names a stored query by database and query GUIDs, the same two members as
 * QueryGetRequest. Its response returns the QueryPrompts type that the run and export requests
 * accept.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryPromptsGetRequest : RequestBase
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

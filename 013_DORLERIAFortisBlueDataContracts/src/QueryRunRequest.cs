/*
 * Request contract for running a stored query by database and query GUIDs with prompt values.
 * Unlike the run-by-type requests, it has no inline definition, type filter, row window or flags.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryRunRequest : RequestBase
    {
        private Guid databaseId;
        private Guid queryId;
        private QueryPrompts queryPrompts;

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
        [DataMember]
        public QueryPrompts QueryPrompts
        {
            get { return queryPrompts; }
            set { queryPrompts = value; }
        }
    }
}

/*
 * Request contract that names a stored query by database and query GUIDs, plus prompt values. It
 * has the same three members as QueryRunRequest, but its wire names DatabaseID and QueryID use a
 * capital ID instead of Id.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryFTReindexRequest : RequestBase
    {
        private Guid databaseId;
        private Guid queryID;
        private QueryPrompts queryPrompts;

        [DataMember]
        public Guid DatabaseID
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
        [DataMember]
        public Guid QueryID
        {
            get { return queryID; }
            set { queryID = value; }
        }
        [DataMember]
        public QueryPrompts QueryPrompts
        {
            get { return queryPrompts; }
            set { queryPrompts = value; }
        }
    }
}

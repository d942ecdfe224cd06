/*
 * Request and response for creating a saved query, plus a parallel pair for federated queries:
 * each request carries the new query object, and each response holds a query object of the same
 * type alongside the RespondBase data. The two pairs differ only in the payload type, Query versus
 * FederatedQuery.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryCreateRequest : RequestBase
    {
        private Query newQuery;

        [DataMember]
        public Query NewQuery
        {
            get { return newQuery; }
            set { newQuery = value; }
        }
    }

    [DataContract]
    public class QueryCreateResponse : RespondBase
    {
        private Query newQuery;

        public QueryCreateResponse()
        {

        }

        public QueryCreateResponse(UserInfo userInfo)
            : base(userInfo)
        {

        }

        public QueryCreateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {

        }

        /// <summary>
        /// A separate field from the request's NewQuery; after deserialization the caller receives
        /// a new object, not the instance it sent.
        /// </summary>
        [DataMember]
        public Query NewQuery
        {
            get { return newQuery; }
            set { newQuery = value; }
        }

    }
    #region New datacontracts for Universal Folder Redesign 2011

    [DataContract]
    public class FederatedQueryCreateRequest : RequestBase
    {
        private FederatedQuery newQuery;

        [DataMember]
        public FederatedQuery NewQuery
        {
            get { return newQuery; }
            set { newQuery = value; }
        }

    }

    [DataContract]
    public class FederatedQueryCreateResponse : RespondBase
    {
        private FederatedQuery newQuery;

        public FederatedQueryCreateResponse()
        {

        }

        public FederatedQueryCreateResponse(UserInfo userInfo)
            : base(userInfo)
        {

        }

        public FederatedQueryCreateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {

        }

        /// <summary>
        /// Uses the same wire name, NewQuery, as the plain query response, so clients read both the
        /// same way apart from the type.
        /// </summary>
        [DataMember]
        public FederatedQuery NewQuery
        {
            get { return newQuery; }
            set { newQuery = value; }
        }

    }

    #endregion
}

/*
 * Request and response for updating a saved query, with a federated counterpart: the request sends
 * the query under NewQuery and the response returns it under UpdatedQuery, so the two sides use
 * different element names for the same kind of object.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class QueryUpdateRequest : RequestBase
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
    public class QueryUpdateResponse : RespondBase
    {
        private Query newQuery;

        public QueryUpdateResponse()
        {
        }

        public QueryUpdateResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public QueryUpdateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// The field is still called newQuery, but the serialized name comes from the property,
        /// UpdatedQuery; client code has to read this name, not NewQuery.
        /// </summary>
        [DataMember]
        public Query UpdatedQuery
        {
            get { return newQuery; }
            set { newQuery = value; }
        }
    }

    #region New datacontracts for Universal Folder Redesign 2011

    [DataContract]
    public class FederatedQueryUpdateRequest : RequestBase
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
    public class FederatedQueryUpdateResponse : RespondBase
    {
        private FederatedQuery newQuery;

        public FederatedQueryUpdateResponse()
        {
        }

        public FederatedQueryUpdateResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public FederatedQueryUpdateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Mirrors the plain update response: FederatedQuery is sent in, and a FederatedQuery comes
        /// back under UpdatedQuery.
        /// </summary>
        [DataMember]
        public FederatedQuery UpdatedQuery
        {
            get { return newQuery; }
            set { newQuery = value; }
        }
    }

    #endregion
}

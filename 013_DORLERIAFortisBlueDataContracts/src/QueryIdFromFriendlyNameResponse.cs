/*
 * Returns a query's Guid under the member name QueryID, and the three constructors pass user and
 * result details to RespondBase without adding logic.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts     
{
    /// <summary>
    /// Data contract for the query id given for a friendly name response.
    /// </summary>
    [DataContract]
    public class QueryIdFromFriendlyNameResponse : RespondBase
    {
        public QueryIdFromFriendlyNameResponse():base()
        {
        }
        public QueryIdFromFriendlyNameResponse(UserInfo userInfo) : base(userInfo)
        {
        }
        public QueryIdFromFriendlyNameResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
        {
        }


        /// <summary>
        /// Defaults to Guid.Empty, so an unset value looks the same on the wire as an explicit
        /// empty Guid.
        /// </summary>
        Guid queryid;
        [DataMember]
        public Guid QueryID
        {
            get { return queryid; }
            set { queryid = value; }
        }
    }
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{
    /// <summary>
    /// Data contract for the query id given for a friendly name request.
    /// </summary>
    [DataContract]
    public class QueryIdFromFriendlyNameRequest: RequestBase
    {
        /// <summary>
        /// Path is null until assigned.
        /// </summary>
        string path;
        [DataMember]
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public QueryIdFromFriendlyNameRequest():base()
        {
        }
        public QueryIdFromFriendlyNameRequest(UserInfo userInfo) : base(userInfo)
        {
        }

    }
}

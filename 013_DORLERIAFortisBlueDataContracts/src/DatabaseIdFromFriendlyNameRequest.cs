using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{
    /// <summary>
    /// Data contract for the database id given for a friendly name request.
    /// </summary>
    [DataContract]
    public class DatabaseIdFromFriendlyNameRequest: RequestBase
    {
        /// <summary>
        /// The field is named path but it backs DatabaseName, and the property name is what goes on
        /// the wire.
        /// </summary>
        string path;
        [DataMember]
        public string DatabaseName
        {
            get { return path; }
            set { path = value; }
        }

        public DatabaseIdFromFriendlyNameRequest():base()
        {
        }
        public DatabaseIdFromFriendlyNameRequest(UserInfo userInfo) : base(userInfo)
        {
        }

    }
}

/*
 * Request with a single serialized flag, AllUsers, on top of RequestBase. The parameterless and
 * UserInfo constructors only pass through to the base.
 */
using System.Runtime.Serialization;
using DORLERIA.Fortis;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for DocumentGetUsersCheckedOutDocumentsRequest
    /// </summary>
    [DataContract]
    public class DocumentGetUsersCheckedOutDocumentsRequest : RequestBase
    {
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        bool allUsers;
        public DocumentGetUsersCheckedOutDocumentsRequest():base()
        {
        }
        public DocumentGetUsersCheckedOutDocumentsRequest(UserInfo userInfo):base(userInfo)
        {
        }

        [DataMember]
        public bool AllUsers
        {
            get { return allUsers; }
            set { allUsers = value; }
        }

    }
}

/*
 * Defines the message pair for fetching the admin database folder tree. The request adds nothing
 * beyond what RequestBase carries. The response returns the databases as a DatabaseInfo array on
 * top of RespondBase. Only members marked DataMember travel in either message.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    #region Admin.DatabaseFolderTree

    #region GetList

    [DataContract]
    public class DatabaseFolderTreeAdminGetListRequest : RequestBase
    {
        public DatabaseFolderTreeAdminGetListRequest()
        {
        }

        public DatabaseFolderTreeAdminGetListRequest(UserInfo userInfo)
            : base(userInfo)
        {
        }
    }

    [DataContract]
    public class DatabaseFolderTreeAdminGetListResponse : RespondBase
    {
        private DatabaseInfo[] databases;

        public DatabaseFolderTreeAdminGetListResponse()
        {
        }

        public DatabaseFolderTreeAdminGetListResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DatabaseFolderTreeAdminGetListResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// The member goes over the wire under the property name Databases, so renaming the
        /// property changes the contract. It stays null until assigned.
        /// </summary>
        [DataMember]
        public DatabaseInfo[] Databases
        {
            get
            {
                return (databases);
            }
            set
            {
                databases = value;
            }
        }
    }

    #endregion
    #endregion
}

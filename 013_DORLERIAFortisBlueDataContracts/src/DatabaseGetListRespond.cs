/*
 * Carries the result of listing databases as a DatabaseInfo array and a SharePointRepository
 * array, both serialized as data members on top of RespondBase. The three constructors only
 * forward user and result info to RespondBase, so both arrays must be assigned separately.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    #region Admin.Database
    [DataContract]
    public class DatabaseGetListRespond : RespondBase
    {
        private DatabaseInfo[] databases;
        private SharePointRepository[] sharePointRepositories;

        public DatabaseGetListRespond()
        {
        }

        public DatabaseGetListRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DatabaseGetListRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }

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

        /// <summary>
        /// This array is independent of Databases. Neither getter builds an array, so an unset one
        /// reads as null.
        /// </summary>
        [DataMember]
        public SharePointRepository[] SharePointRepositories
        {
            get 
            { 
                return sharePointRepositories; 
            }
            set 
            { 
                sharePointRepositories = value; 
            }
        }

    }
    #endregion
}

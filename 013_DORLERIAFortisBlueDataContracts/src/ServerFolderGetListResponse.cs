/*
 * Returns the folder tree found under a base path: an array of ServerFolder entries, each nesting
 * its own subfolders and files, plus the BasePath string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace DORLERIA.FortisBlue.DataContracts 
{    
    [DataContract]
    public class ServerFolderGetListResponse : RespondBase
    {
        /// <summary>
        /// Null until assigned, and DataContractSerializer then writes it as nil rather than as an
        /// empty array.
        /// </summary>
        ServerFolder[] serverFolders;
        string basePath;

        public ServerFolderGetListResponse() : base()
        {
        }
        public ServerFolderGetListResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public ServerFolderGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }

        [DataMember]
        public ServerFolder[] ServerFolders
        {
            get { return serverFolders; }
            set { serverFolders = value; }
        }

        [DataMember]
        public string BasePath
        {
            get { return basePath; }
            set { basePath = value; }
        }
    }
}

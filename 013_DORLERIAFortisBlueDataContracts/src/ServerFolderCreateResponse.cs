/*
 * Returns a serialized array of ServerFolder trees and a base path string after a folder is
 * created. The constructors pass user and result details to RespondBase.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Data contract for the Server Folder Create response.
	/// </summary>
	[DataContract]
	public class ServerFolderCreateResponse : RespondBase
	{
        ServerFolder[] serverFolders;
        /// <summary>
        /// Returned as BasePath. The paths inside ServerFolders are separate strings, and no code
        /// here links them.
        /// </summary>
        string basePath;

        FileInfo[] files;


        public ServerFolderCreateResponse() : base()
		{
		}
        public ServerFolderCreateResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public ServerFolderCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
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

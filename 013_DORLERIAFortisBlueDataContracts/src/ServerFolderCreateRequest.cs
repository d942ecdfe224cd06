/*
 * Request that asks for a server folder at the given FullPath. Its constructors only pass through
 * to RequestBase, and the second one passes the caller's UserInfo.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using DORLERIA.Fortis;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Specifies a DataContract for ServerFolderCreateRequest
	/// </summary>
	[DataContract] 
    public class ServerFolderCreateRequest : RequestBase
	{
        /// <summary>
        /// Null until set, and no path checks happen here.
        /// </summary>
        string fullPath;

        public ServerFolderCreateRequest()
            : base()
        {
        }

        public ServerFolderCreateRequest(UserInfo userInfo)
            : base(userInfo)
        {
        }

        [DataMember]
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }


	}
}

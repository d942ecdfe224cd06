/*
 * Request whose one member, BasePathType, picks a BaseFilePath value for the listing. Both
 * constructors defer to RequestBase.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using DORLERIA.Fortis;


namespace DORLERIA.FortisBlue.DataContracts 
{
	/// <summary>
	/// Specifies a DataContract for ServerFolderGetListRequest
	/// </summary>
	[DataContract] 
    public class ServerFolderGetListRequest : RequestBase
	{
        /// <summary>
        /// An enum that is not set serializes as its zero value.
        /// </summary>
        BaseFilePath basePathType;

        public ServerFolderGetListRequest()
            : base()
        {
        }
        public ServerFolderGetListRequest(UserInfo userInfo)
            : base(userInfo)
        {
        }

        [DataMember]
        public BaseFilePath BasePathType
        {
            get { return basePathType; }
            set { basePathType = value; }
        }
       
	}
}

/*
 * Abstract WCF data-contract base for request messages; each derived request inherits one
 * serialized UserInfo member.
 */
using System.Runtime.Serialization;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServices
{
    [DataContract]
    public abstract class CBaseRequest
    {
        private UserInfo uiUserInfo;
        [DataMember]
        public UserInfo UserInfo
        {
            get { return uiUserInfo; }
            set { uiUserInfo = value; }
        }
    }
}

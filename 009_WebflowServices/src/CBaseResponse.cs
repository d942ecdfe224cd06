/*
 * Abstract WCF data-contract base for response messages; each derived response inherits one
 * serialized ResultInfo member.
 */
using System.Runtime.Serialization;
using WebflowServiceProxy.FBAdministrationService;
using DORLERIA.FortisBlue.DataContracts;

namespace WebflowServices
{
    [DataContract]
    public abstract class CBaseResponse
    {
        private ResultInfo riResultInfo;
        [DataMember]
        public ResultInfo ResultInfo
        {
            get { return riResultInfo; }
            set { riResultInfo = value; }
        }
    }
}

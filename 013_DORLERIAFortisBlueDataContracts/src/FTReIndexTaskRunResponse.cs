using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the Full text reindex task run response.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskRunResponse : RespondBase
    {
        public FTReIndexTaskRunResponse() : base()
        {
        }
        public FTReIndexTaskRunResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public FTReIndexTaskRunResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }
        
    }
}

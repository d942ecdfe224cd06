using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {    
    /// <summary>
    /// Data contract for the Full text reindex task update response.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskUpdateResponse : RespondBase
    {
        /// <summary>
        /// Only forwards to RespondBase; the outcome travels in whatever ResultInfo the base
        /// carries.
        /// </summary>
        public FTReIndexTaskUpdateResponse() : base()
        {
        }
        public FTReIndexTaskUpdateResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public FTReIndexTaskUpdateResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }
        
    }
}

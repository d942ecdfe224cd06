using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {    
    /// <summary>
    /// Data contract for the full text re-index task delete response.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskDeleteResponse : RespondBase
    {
        /// <summary>
        /// Each overload only forwards to the matching RespondBase constructor; this type adds no
        /// members of its own.
        /// </summary>
        public FTReIndexTaskDeleteResponse() : base()
        {
        }
        public FTReIndexTaskDeleteResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public FTReIndexTaskDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }
        
    }
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the Full text reindex job create response.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskCreateResponse : RespondBase
    {
        /// <summary>
        /// Parameterless constructor lets the data contract serializer and callers build an empty
        /// response that is filled in afterwards.
        /// </summary>
        public FTReIndexTaskCreateResponse() : base()
        {
        }
        public FTReIndexTaskCreateResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public FTReIndexTaskCreateResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }

    }
}

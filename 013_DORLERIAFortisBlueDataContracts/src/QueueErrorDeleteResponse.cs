/*
 * Adds no data to RespondBase and is a separate contract type. Its three constructors pass any
 * user and result information straight to the base.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the QueueError delete response.
    /// </summary>
    [DataContract]
    public class QueueErrorDeleteResponse : RespondBase
    {
        public QueueErrorDeleteResponse() : base()
        {
        }
        public QueueErrorDeleteResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public QueueErrorDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }
        
    }
}

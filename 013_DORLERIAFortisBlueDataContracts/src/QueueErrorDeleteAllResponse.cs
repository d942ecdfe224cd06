/*
 * Response with no members of its own, so the serialized message carries only what RespondBase
 * declares. The constructors pass user and result details on unchanged.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the QueueError delete all response.
    /// </summary>
    [DataContract]
    public class QueueErrorDeleteAllResponse : RespondBase
    {
        public QueueErrorDeleteAllResponse() : base()
        {
        }
        public QueueErrorDeleteAllResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public QueueErrorDeleteAllResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }
        
    }
}

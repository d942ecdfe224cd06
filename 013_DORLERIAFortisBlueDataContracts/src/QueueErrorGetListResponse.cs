using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the QueueError get list response.
    /// </summary>
    [DataContract]
    public class QueueErrorGetListResponse : RespondBase
    {
        /// <summary>
        /// Not marked as a DataMember itself; it is serialized through the QueueErrorInfos
        /// property.
        /// </summary>
        QueueErrorInfo[] queueErrorInfo;
        public QueueErrorGetListResponse() : base()
        {
        }
        public QueueErrorGetListResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public QueueErrorGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Gets or sets Queue Error information
        /// </summary>
        [DataMember]
        public QueueErrorInfo[] QueueErrorInfos
        {
            // Null until assigned, because no constructor creates the array.
            get { return queueErrorInfo; }
            set { queueErrorInfo = value; }
        }
    }
}

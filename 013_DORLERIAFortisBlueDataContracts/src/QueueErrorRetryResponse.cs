using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the QueueError retry response.
    /// </summary>
    [DataContract]
    public class QueueErrorRetryResponse : RespondBase
    {
        /// <summary>
        /// Serialized through ResponseText; stays null unless a value is assigned.
        /// </summary>
        private string responseText;

        public QueueErrorRetryResponse() : base()
        {
        }
        public QueueErrorRetryResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public QueueErrorRetryResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Gets or sets the response text.
        /// </summary>
        [DataMember]
        public string ResponseText
        {
            // Plain pass-through; null and empty strings are stored unchanged.
            get { return responseText; }
            set { responseText = value; }
        }
    }
}

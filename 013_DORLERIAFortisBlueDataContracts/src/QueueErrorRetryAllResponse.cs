using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the QueueError retry all response.
    /// </summary>
    [DataContract]
    public class QueueErrorRetryAllResponse : RespondBase
    {
        /// <summary>
        /// Serialized through ResponseText; stays null unless set.
        /// </summary>
        private string responseText;

        public QueueErrorRetryAllResponse() : base()
        {
        }
        public QueueErrorRetryAllResponse(UserInfo userInfo)  : base (userInfo)
        {
        }
        public QueueErrorRetryAllResponse(UserInfo userInfo, ResultInfo resultInfo) : base (userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Gets or sets the response text.
        /// </summary>
        [DataMember]
        public string ResponseText
        {
            // Plain pass-through with no validation.
            get { return responseText; }
            set { responseText = value; }
        }
    }
}

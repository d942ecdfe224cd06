using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the full text re-index task get response.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskGetResponse : RespondBase
    {
        /// <summary>
        /// Information of the re-indexign task
        /// </summary>
        FullTextIndexInfo indexTaskInfo;

        /// <summary>
        /// The response declares IndexTaskInfo but no constructor sets it, so it stays null until
        /// assigned.
        /// </summary>
        public FTReIndexTaskGetResponse() : base()
        {
        }
        public FTReIndexTaskGetResponse(UserInfo userInfo) : base(userInfo)
        {
        }
        public FTReIndexTaskGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Gets or sets Full text reindex task information
        /// </summary>
        [DataMember]
        public FullTextIndexInfo IndexTaskInfo
        {
            // Returns null when no task information was assigned; callers should check before
            // reading its members.
            get { return indexTaskInfo; }
            set { indexTaskInfo = value; }
        }
    }
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {    
    /// <summary>
    /// Data contract for the full text re-index task get list response.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskGetListResponse : RespondBase
    {
        /// <summary>
        /// Information of the re-indexing task
        /// </summary>
        FullTextIndexInfo[] indexTaskInfo;

        /// <summary>
        /// IndexTaskInfo starts as null, not an empty array; no constructor allocates it.
        /// </summary>
        public FTReIndexTaskGetListResponse() : base()
        {
        }
        public FTReIndexTaskGetListResponse(UserInfo userInfo) : base(userInfo)
        {
        }
        public FTReIndexTaskGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Gets or sets Full text reindex task information
        /// </summary>
        [DataMember]
        public FullTextIndexInfo[] IndexTaskInfo
        {
            // Callers must tell a null array, where nothing was assigned, apart from an empty
            // array, which is a list with no entries.
            get { return indexTaskInfo; }
            set { indexTaskInfo = value; }
        }
    }
}

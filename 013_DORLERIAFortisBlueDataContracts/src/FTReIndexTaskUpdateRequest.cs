using System.Runtime.Serialization;
using DORLERIA;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the Full text reindex task update request.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskUpdateRequest : RequestBase
    {

        /// <summary>
        /// Information of the re-indexing task
        /// </summary>
        FullTextIndexInfo indexTaskInfo;

        /// <summary>
        /// Gets or sets Full text reindex task information
        /// </summary>
        [DataMember]
        public FullTextIndexInfo IndexTaskInfo
        {
            // Stores the reference as given; null is accepted and sent on the wire as is.
            get { return indexTaskInfo; }
            set { indexTaskInfo = value; }
        }

    }
}

using System.Runtime.Serialization;
using DORLERIA;

namespace DORLERIA.FortisBlue.DataContracts {
    /// <summary>
    /// Data contract for the Full text reindex task create request.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskCreateRequest : RequestBase
    {
        /// <summary>
        /// Information for full text index
        /// </summary>
        FullTextIndexInfo ftIndex;


        /// <summary>
        /// Gets or sets Full text reindex task information
        /// </summary>
        [DataMember]
        public FullTextIndexInfo IndexTaskInfo
        {
            // Holds whatever the caller assigns, including null; the getter hands back the same
            // reference rather than a copy, so later changes to it are seen.
            get { return ftIndex; }
            set { ftIndex = value; }
        }

    }
}

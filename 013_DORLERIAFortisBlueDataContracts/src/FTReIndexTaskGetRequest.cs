using System;
using System.Runtime.Serialization;
using DORLERIA;

namespace DORLERIA.FortisBlue.DataContracts {

    /// <summary>
    /// Data contract for the Full text reindex task get request.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskGetRequest : RequestBase
    {

        /// <summary>
        /// Reindexign task ID
        /// </summary>
        Guid taskID;

        /// <summary>
        /// Gets or sets Reindexing task ID
        /// </summary>
        [DataMember]
        public Guid TaskID
        {
            // Left unset, TaskID stays Guid.Empty, because Guid is a value type and cannot be
            // null.
            get { return taskID; }
            set { taskID = value; }
        }


    }
}

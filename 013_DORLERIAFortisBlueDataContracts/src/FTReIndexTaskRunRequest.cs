using System;
using System.Runtime.Serialization;
using DORLERIA;

namespace DORLERIA.FortisBlue.DataContracts {


    /// <summary>
    /// Data contract for the Full text reindex task run request.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskRunRequest : RequestBase
    {

        /// <summary>
        /// Reindexing task ID
        /// </summary>
        Guid indexTaskID;

        /// <summary>
        /// Gets or sets Reindexing task ID
        /// </summary>
        [DataMember]
        public Guid IndexTaskID
        {
            // Unset, IndexTaskID is Guid.Empty, since the field is a value type.
            get { return indexTaskID; }
            set { indexTaskID = value; }
        }

    }
}

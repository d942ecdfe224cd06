using System;
using System.Runtime.Serialization;
using DORLERIA;

namespace DORLERIA.FortisBlue.DataContracts {

    /// <summary>
    /// Data contract for the Full text reindex task delete request.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskDeleteRequest : RequestBase
    {

        /// <summary>
        /// Reindexing task ID
        /// </summary>
        Guid reIndexID;

        /// <summary>
        /// Gets or sets Reindexing task ID
        /// </summary>
        [DataMember]
        public Guid TaskID
        {
            // A Guid field defaults to Guid.Empty, so a request sent without setting TaskID
            // carries the all-zero identifier.
            get { return reIndexID; }
            set { reIndexID = value; }
        }


    }
}

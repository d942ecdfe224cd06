using System;
using System.Runtime.Serialization;
using DORLERIA;

namespace DORLERIA.FortisBlue.DataContracts {


    /// <summary>
    /// Data contract for the Full text reindex task get list request.
    /// </summary>
    [DataContract]
    public class FTReIndexTaskGetListRequest : RequestBase
    {

        /// <summary>
        /// Database ID
        /// </summary>
        Guid databaseId;

        /// <summary>
        /// Gets or sets Database ID
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            // An unset DatabaseID serializes as Guid.Empty rather than being left out of the
            // message.
            get { return databaseId; }
            set { databaseId = value; }
        }


    }
}

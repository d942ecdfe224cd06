using System;
using System.Runtime.Serialization;
using DORLERIA;

namespace DORLERIA.FortisBlue.DataContracts {

    /// <summary>
    /// Data contract for the Queue Error delete request.
    /// </summary>
    [DataContract]
    public class QueueErrorDeleteRequest : RequestBase
    {
        /// <summary>
        /// Queue Error ID 
        /// </summary>
        Guid queueErrorID;

        /// <summary>
        /// Gets or sets the queue Error id.
        /// </summary>
        [DataMember]
        public Guid QueueErrorID
        {
            // QueueErrorID defaults to Guid.Empty when the caller never sets it.
            get { return queueErrorID; }
            set { queueErrorID = value; }
        }

    }
}

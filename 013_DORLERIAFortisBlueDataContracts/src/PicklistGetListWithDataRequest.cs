using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the Picklist WithData object.</summary>
    [DataContract]
    public class PickListGetListWithDataRequest : RequestBase
    {
        /// <summary>
        /// A null or empty array is accepted by the contract. What the service returns then is
        /// decided elsewhere.
        /// </summary>
        private Guid[] pickListIds;


        /// <summary>Picklist IDs</summary>
        [DataMember]
        public Guid[] PickListIds { get { return pickListIds; } set { pickListIds = value; } }

    }
}

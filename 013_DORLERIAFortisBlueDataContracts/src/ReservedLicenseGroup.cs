/*
 * Serializable record that pairs a group's Guid and name with an integer reserved count. It has no
 * base class and no validation.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Contains information returned from a Group Give Reserved License.
    /// </summary>
    [DataContract]
    public class ReservedLicenseGroup
    {
        Guid groupID;

        [DataMember]
        public Guid GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        string groupName;

        [DataMember]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// Accepts any int, including negatives, and a count that is not set serializes as 0.
        /// </summary>
        int reservedCount;
        [DataMember]
        public int ReservedCount
        {
            get { return reservedCount; }
            set { reservedCount = value; }
        }
    }
}

/*
 * Request that sends an array of ReservedLicenseGroup entries, the same type the get response
 * returns, so a caller can send back groups it received.
 */
using System.Runtime.Serialization;
using DORLERIA.Fortis;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for ReservedLicensesSetRequest
    /// </summary>
    [DataContract]
    public class ReservedLicensesSetRequest : RequestBase
    {
        ReservedLicenseGroup[] reservedLicenseGroups;
        [DataMember]
        public ReservedLicenseGroup[] ReservedLicenseGroups
        {
            get { return reservedLicenseGroups; }
            set { reservedLicenseGroups = value; }
        }

        /// <summary>
        /// This is the only constructor, so no UserInfo can be supplied when the object is built.
        /// </summary>
        public ReservedLicensesSetRequest()
            : base()
        {
        }
    }
}

/*
 * Returns a list of ReservedLicenseGroup entries together with an integer SeatCount. The
 * constructors pass user and result details to RespondBase and set nothing else.
 */
using System.Runtime.Serialization;
using DORLERIA.Fortis;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Data contract for the reserved licenses get response.
    /// </summary>
    [DataContract]
    public class ReservedLicensesGetResponse: RespondBase
    {
        public ReservedLicensesGetResponse():base()
        {
        }
        public ReservedLicensesGetResponse(UserInfo userInfo) : base(userInfo)
        {
        }
        public ReservedLicensesGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
        {
        }

        /// <summary>
        /// Null until assigned, and each element carries its own group ID, name and reserved count.
        /// </summary>
        ReservedLicenseGroup[] reservedLicenseGroups;
        [DataMember]
        public ReservedLicenseGroup[] ReservedLicenseGroups
        {
            get { return reservedLicenseGroups; }
            set { reservedLicenseGroups = value; }
        }

        /// <summary>
        /// Holds 0 unless the service sets it.
        /// </summary>
        int seatCount;

        [DataMember]
        public int SeatCount
        {
            get { return seatCount; }
            set { seatCount = value; }
        }
    }
}

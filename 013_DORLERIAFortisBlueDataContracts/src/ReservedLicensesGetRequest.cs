using System.Runtime.Serialization;
using DORLERIA.Fortis;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for ReservedLicensesGetRequest
    /// </summary>
    [DataContract]
    public class ReservedLicensesGetRequest : RequestBase
    {
        /// <summary>
        /// No members beyond RequestBase.
        /// </summary>
        public ReservedLicensesGetRequest():base()
        {
        }
    }
}

/*
 * Response that carries an array of DatabaseLookupRecord results back from the service, along with
 * whatever user and result details RespondBase holds.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Data contract for the database lookup values get response.
    /// </summary>
    [DataContract]
    public class DatabaseLookupValuesGetResponse : RespondBase
    {
        /// <summary>
        /// Null until filled, and a null array still appears in the serialized message as a nil
        /// element.
        /// </summary>
        private DatabaseLookupRecord[] records;

        [DataMember]
        public DatabaseLookupRecord[] Records
        {
            get { return records; }
            set { records = value; }
        }

        public DatabaseLookupValuesGetResponse() : base()
        {
        }

        public DatabaseLookupValuesGetResponse(UserInfo userInfo) : base(userInfo)
        {
        }

        public DatabaseLookupValuesGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
        {
        }
    }
}

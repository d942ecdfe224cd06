/*
 * Request contract carrying only the integer ID of the inbox monitor to run, on top of the
 * RequestBase members.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorExecuteRequest object.</summary>
    [DataContract]
    public class EmailInboxMonitorExecuteRequest : RequestBase {
        private int id;

        [DataMember]
        public int ID { get { return this.id; } set { this.id = value; } }
    }
}

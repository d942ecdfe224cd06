/*
 * Request contract holding only the integer ID of the inbox monitor to initialise, alongside the
 * RequestBase members.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorInitRequest object.</summary>
    [DataContract]
    public class EmailInboxMonitorInitRequest : RequestBase {
        private int id;

        [DataMember]
        public int ID { get { return this.id; } set { this.id = value; } }
    }
}
